/*
 * Keeps the registrations of one container and builds, caches and injects the objects they
 * describe. Register and RegisterTypes create a settings object of the instance creator's
 * SettingsType, store it by service type and push it onto Registrations. Resolve looks the type up
 * and lets InstanceCreator build the object, whose constructor parameters resolve back through
 * this container. It then fills the object's [InjectField] fields with further Resolve calls.
 * Singletons are created and cached under one lock per container; per-call registrations are built
 * without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZendaNoFramework.Collections.Concurrent;

namespace ZendaNoFramework
{
    internal class DCCoreContainer : IDCContainer, IDCContainerInternal
    {
        /// <summary>
        /// Field lists per concrete type, shared by every container; each list is computed on a
        /// type's first injection and reused after that.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> injectFields = new ConcurrentDictionary<Type, FieldInfo[]>();

        private readonly ConcurrentDictionary<Type, DCCoreSettings> registrations = new ConcurrentDictionary<Type, DCCoreSettings>();
        /// <summary>
        /// A lock the same thread already holds does not block it again. So a singleton whose
        /// constructor resolves another singleton re-enters here, and Constructing, not the lock,
        /// is what catches cycles.
        /// </summary>
        private readonly object singletonLock = new object();

        /// <summary>
        /// Keeps every registration in order, replaced ones included, for
        /// InstanceCreator.onInstall.
        /// </summary>
        internal readonly ConcurrentStack<IDCSettings> Registrations = new ConcurrentStack<IDCSettings>();

        public DCCoreInstanceCreator InstanceCreator { get; }

        public DCCoreContainer(DCCoreInstanceCreator instanceCreator)
        {
            InstanceCreator = instanceCreator;
            // The creator resolves constructor parameters through this back reference, so one
            // creator serves one container.
            instanceCreator.DCContainer = this;
        }

        public IDCSettings Register<T>()
        {
            return register(typeof(T));
        }

        public DCSettingsList RegisterTypes(IEnumerable<Type> types)
        {
            // Select is lazy, but DCSettingsList copies it to a list at once, so every type is
            // registered before this returns.
            return new DCSettingsList(types.Select(register));
        }

        /// <summary>
        /// A later registration of the same service replaces the earlier one. Each registration
        /// holds its own singleton, so one implementation registered under two services gives two
        /// objects.
        /// </summary>
        private IDCSettings register(Type serviceType)
        {
            // SettingsType must name DCCoreSettings or a subclass with a parameterless
            // constructor; otherwise the creation or this cast throws.
            var setting = (DCCoreSettings)Activator.CreateInstance(InstanceCreator.SettingsType);
            setting.ServiceType = serviceType;
            setting.ImplementationType = serviceType;
            registrations[serviceType] = setting;
            Registrations.Push(setting);
            // The creator hears of the registration before any fluent call, so ImplementationType
            // and Lifestyle still hold their defaults here.
            InstanceCreator.onTypeRegistered(setting);
            return setting;
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            if (!registrations.TryGetValue(type, out var setting))
            {
                // Unregistered types are never built on the fly, concrete classes included.
                throw new InvalidOperationException("ZendaNo has no registration for " + type.FullName);
            }

            if (setting.Lifestyle == DCLifestyle.PerCall)
            {
                // Per-call objects are built outside the lock and never cached.
                return build(setting);
            }

            lock (singletonLock)
            {
                if (setting.Instance == null)
                {
                    // Only a constructor cycle comes back here before the instance is cached.
                    if (setting.Constructing)
                    {
                        // Example: A's constructor needs B and B's constructor needs A. Resolving
                        // A marks it Constructing; building B then resolves A again and lands
                        // here.
                        throw new InvalidOperationException("ZendaNo constructor cycle on " + setting.ImplementationType.FullName);
                    }
                    setting.Constructing = true;
                    object instance;
                    try
                    {
                        ZendaNo.Trace("Create " + setting.ImplementationType.FullName + " for " + type.FullName);
                        instance = InstanceCreator.CreateInstance(setting);
                    }
                    finally
                    {
                        // Cleared even when construction throws, so a later Resolve can try again.
                        setting.Constructing = false;
                    }
                    // Cached before its fields are filled, so singletons whose fields point at
                    // each other resolve.
                    setting.Instance = instance;
                    try
                    {
                        PerformInjection(instance);
                    }
                    catch
                    {
                        // A half-injected singleton is dropped, so the next Resolve builds it
                        // anew.
                        setting.Instance = null;
                        throw;
                    }
                }
                return setting.Instance;
            }
        }

        private object build(DCCoreSettings setting)
        {
            ZendaNo.Trace("Create " + setting.ImplementationType.FullName + " for " + setting.ServiceType.FullName);
            var instance = InstanceCreator.CreateInstance(setting);
            PerformInjection(instance);
            return instance;
        }

        public bool CanResolve<T>()
        {
            return CanResolve(typeof(T));
        }

        public bool CanResolve(Type type)
        {
            return registrations.ContainsKey(type);
        }

        public void PerformInjection(object instance)
        {
            if (instance == null)
            {
                return;
            }
            if (instance is IDCObject dcObject)
            {
                dcObject.DC = this;
            }
            foreach (var field in injectFields.GetOrAdd(instance.GetType(), findInjectFields))
            {
                // A static field gets null as its target and is assigned again on every injection
                // of its type. A field whose type is unregistered makes Resolve throw, and the
                // fields set before it stay set.
                field.SetValue(field.IsStatic ? null : instance, Resolve(field.FieldType));
            }
        }

        private static FieldInfo[] findInjectFields(Type type)
        {
            var fields = new List<FieldInfo>();
            // Type.GetFields does not return a base class's private fields, so each level is read
            // separately with DeclaredOnly, which also lists each field once.
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => f.IsDefined(typeof(InjectFieldAttribute), false)));
            }
            return fields.ToArray();
        }
    }
}
