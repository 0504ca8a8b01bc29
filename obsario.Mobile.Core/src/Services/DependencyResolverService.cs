/*
 * Forwards every resolution request to the DC container, so DC must be assigned before any call.
 */
using ZendaNoFramework;
using obsario.Services;
using System;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// Service de résolution des dépendances.
    /// </summary>
    public class DependencyResolverService : IDCObject, IDependencyResolverService
    {
        /// <summary>
        /// Null until someone assigns it; each method below dereferences it directly.
        /// </summary>
        public IDCContainer DC { get; set; }

        public bool CanResolve<T>() where T : class => DC.CanResolve<T>();

        public T Resolve<T>() where T : class => DC.Resolve<T>();

        public object Resolve(Type type) => DC.Resolve(type);
    }
}
