/*
 * Creates objects for a DCCoreContainer and is told about each registration and about install.
 * SettingsType, CreateInstance and both hooks are virtual, so a subclass can change them.
 * CreateInstance resolves constructor arguments through DCContainer, which the container sets when
 * it is built.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace ZendaNoFramework
{
    /// <summary>
    /// Builds the objects of a container: ConstructedBy when given, otherwise the public
    /// constructor with the most parameters that can all be resolved (a parameter with a default
    /// value counts as resolved).
    /// </summary>
    [RegisterInstanceCreator(InstanceCreatorPriority.Core)]
    public class DCCoreInstanceCreator
    {
        public IDCContainer DCContainer { get; internal set; }

        /// <summary>
        /// The settings class each registration is made of.
        /// </summary>
        public virtual Type SettingsType
        {
            get { return typeof(DCCoreSettings); }
        }

        public virtual object CreateInstance(IDCSettings setting)
        {
            // ConstructedBy takes precedence over ImplementationType, so an abstract or interface
            // registration that has a delegate still builds.
            var constructor = (setting as DCCoreSettings)?.Constructor;
            if (constructor != null)
            {
                return constructor();
            }

            var type = setting.ImplementationType;
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            {
                throw new InvalidOperationException("ZendaNo cannot build " + type.FullName + " registered for " + setting.ServiceType.FullName + ": it needs ImplementedBy or ConstructedBy");
            }

            // Example: with only ILog registered, constructors (ILog, IDb) and (ILog, int retries
            // = 3) are tried in that order. IDb does not resolve, so the second runs with the
            // resolved log and 3.
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = ctor.GetParameters();
                if (!parameters.All(p => p.HasDefaultValue || DCContainer.CanResolve(p.ParameterType)))
                {
                    continue;
                }
                // A parameter that can be resolved is resolved even when it has a default value.
                var args = parameters.Select(p => DCContainer.CanResolve(p.ParameterType) ? DCContainer.Resolve(p.ParameterType) : p.DefaultValue).ToArray();
                try
                {
                    return ctor.Invoke(args);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    // Rethrows the constructor's own exception with its stack trace; the throw
                    // after it is never reached.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }

            throw new InvalidOperationException("ZendaNo cannot build " + type.FullName + ": no public constructor has parameters that all resolve");
        }

        /// <summary>
        /// Runs from register before any fluent call, so only ServiceType is final here.
        /// </summary>
        public virtual void onTypeRegistered(IDCSettings setting)
        {
            ZendaNo.Trace("Registered " + setting.ServiceType.FullName);
        }

        /// <summary>
        /// Runs once, after the configure callback, with the newest registration on top of the
        /// stack.
        /// </summary>
        public virtual void onInstall(ZendaNoFramework.Collections.Concurrent.ConcurrentStack<IDCSettings> settings)
        {
            ZendaNo.Trace("Installed " + GetType().Name + " with " + settings.Count + " registrations");
        }
    }
}
