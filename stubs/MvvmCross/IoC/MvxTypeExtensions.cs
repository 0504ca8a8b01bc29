// Stands in for MvvmCross.IoC.MvxTypeExtensions and ServiceTypeAndImplementationTypePair: the
// convention registration App.Initialize uses (CreatableTypes().EndingWith().Except().AsInterfaces()
// .RegisterAsLazySingleton()).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public List<Type> ServiceTypes { get; }

        public Type ImplementationType { get; }
    }

    public static class MvxTypeExtensions
    {
        /// <summary>
        /// Concrete, non-generic classes of the assembly that have a public constructor. Types
        /// whose dependencies cannot be loaded are skipped.
        /// </summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            return types
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters)
                .Where(t => t.GetConstructors(BindingFlags.Instance | BindingFlags.Public).Any());
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
        {
            return types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));
        }

        public static IEnumerable<Type> Except(this IEnumerable<Type> types, params Type[] except)
        {
            return types.Where(t => !except.Contains(t));
        }

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
        {
            return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
        }

        /// <summary>
        /// One instance per implementation type, built at the first resolve of any of its
        /// interfaces and shared by all of them.
        /// </summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            var provider = Mvx.IoCProvider;
            foreach (var pair in pairs)
            {
                if (!pair.ServiceTypes.Any())
                {
                    continue;
                }

                var implementationType = pair.ImplementationType;
                var instance = new Lazy<object>(() => provider.IoCConstruct(implementationType),
                    System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
                foreach (var serviceType in pair.ServiceTypes)
                {
                    provider.RegisterSingleton(serviceType, () => instance.Value);
                }
            }
        }
    }
}
