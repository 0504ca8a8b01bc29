// Stands in for MvvmCross.IoC.MvxIoCProvider: a container of transient types, singletons and lazy
// singletons, with open generic registrations and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, Type> _openGenerics = new Dictionary<Type, Type>();

        /// <summary>
        /// Creates the container, makes it Mvx.IoCProvider and registers it as IMvxIoCProvider.
        /// </summary>
        public static IMvxIoCProvider Initialize()
        {
            // Each call builds a new container and replaces Mvx.IoCProvider, whereas MvvmCross's
            // Initialize returns the existing instance when there is one.
            var provider = new MvxIoCProvider();
            provider.RegisterSingleton<IMvxIoCProvider>(provider);
            Mvx.IoCProvider = provider;
            return provider;
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
            {
                return _resolvers.ContainsKey(type)
                    || (type.IsGenericType && _openGenerics.ContainsKey(type.GetGenericTypeDefinition()));
            }
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (!TryResolve(type, out var resolved))
            {
                throw new MvxIoCResolveException($"Failed to resolve type {type.FullName}");
            }
            return resolved;
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var obj);
            resolved = obj as T;
            return found && resolved != null;
        }

        /// <summary>
        /// MvvmCross detects circular dependencies and throws MvxIoCResolveException, but this stub
        /// has no such check. A cycle of transient types recurses until the stack overflows, and a
        /// lazy singleton whose constructor resolves itself gets Lazy's InvalidOperationException.
        /// </summary>
        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            Type openImplementation = null;
            lock (_lock)
            {
                if (!_resolvers.TryGetValue(type, out resolver)
                    && type.IsGenericType)
                {
                    _openGenerics.TryGetValue(type.GetGenericTypeDefinition(), out openImplementation);
                }
            }

            if (resolver != null)
            {
                resolved = resolver();
                return true;
            }

            if (openImplementation != null)
            {
                resolved = IoCConstruct(openImplementation.MakeGenericType(type.GetGenericArguments()));
                return true;
            }

            resolved = null;
            return false;
        }

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Builds the type with the public constructor taking the most parameters that can all be
        /// resolved (or have a default value).
        /// </summary>
        public object IoCConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public)
                .OrderByDescending(c => c.GetParameters().Length);

            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var arguments = new object[parameters.Length];
                var resolvedAll = true;
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (TryResolve(parameters[i].ParameterType, out var argument))
                    {
                        arguments[i] = argument;
                    }
                    else if (parameters[i].HasDefaultValue)
                    {
                        arguments[i] = parameters[i].DefaultValue;
                    }
                    else
                    {
                        resolvedAll = false;
                        break;
                    }
                }

                if (resolvedAll)
                {
                    try
                    {
                        return constructor.Invoke(arguments);
                    }
                    catch (TargetInvocationException ex) when (ex.InnerException != null)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    }
                }
            }

            throw new MvxIoCResolveException($"Failed to construct {type.FullName}: no public constructor whose parameters can all be resolved");
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
            => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type fromType, Type toType)
        {
            lock (_lock)
            {
                if (fromType.IsGenericTypeDefinition)
                {
                    _openGenerics[fromType] = toType;
                }
                else
                {
                    _resolvers[fromType] = () => IoCConstruct(toType);
                }
            }
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
            => RegisterSingleton(typeof(TInterface), theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
            => RegisterSingleton(typeof(TInterface), () => theConstructor());

        public void RegisterSingleton(Type interfaceType, object theObject)
        {
            lock (_lock)
            {
                _resolvers[interfaceType] = () => theObject;
            }
        }

        /// <summary>
        /// The constructor runs once, at the first resolve.
        /// </summary>
        public void RegisterSingleton(Type interfaceType, Func<object> theConstructor)
        {
            var lazy = new Lazy<object>(theConstructor, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            lock (_lock)
            {
                _resolvers[interfaceType] = () => lazy.Value;
            }
        }

        public void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
            => RegisterSingleton(constructor);

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));

        public void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton(typeof(TInterface), IoCConstruct(typeof(TType)));
    }
}
