/*
 * Describes one registration: the service it is keyed by, the type or delegate that builds it, its
 * lifestyle, and the singleton cache the container keeps on it. Each fluent method sets one value
 * and returns the same object. DCSettingsList applies LifestyleSingleton to a batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendaNoFramework
{
    public enum DCLifestyle
    {
        Singleton,
        PerCall,
    }

    public interface IDCSettings
    {
        Type ServiceType { get; }
        Type ImplementationType { get; }
        DCLifestyle Lifestyle { get; }

        IDCSettings ImplementedBy<TImpl>();
        IDCSettings ConstructedBy(Func<object> constructor);
        IDCSettings LifestyleSingleton();
        IDCSettings LifestylePerCall();
    }

    /// <summary>
    /// One registration; the fluent calls may come in any order.
    /// </summary>
    public class DCCoreSettings : IDCSettings
    {
        public Type ServiceType { get; internal set; }
        public Type ImplementationType { get; internal set; }
        /// <summary>
        /// Singleton unless LifestylePerCall is called.
        /// </summary>
        public DCLifestyle Lifestyle { get; internal set; } = DCLifestyle.Singleton;

        internal Func<object> Constructor;
        /// <summary>
        /// Instance is the cached singleton, and Constructing marks one being built. They are
        /// written by the container and by LifestylePerCall.
        /// </summary>
        internal object Instance;
        internal bool Constructing;

        public IDCSettings ImplementedBy<TImpl>()
        {
            ImplementationType = typeof(TImpl);
            return this;
        }

        public IDCSettings ConstructedBy(Func<object> constructor)
        {
            // The delegate runs on every build; for a singleton that is once, unless a failed
            // injection clears the cache.
            Constructor = constructor;
            return this;
        }

        public IDCSettings LifestyleSingleton()
        {
            Lifestyle = DCLifestyle.Singleton;
            return this;
        }

        public IDCSettings LifestylePerCall()
        {
            Lifestyle = DCLifestyle.PerCall;
            // Dropping a cached instance means a registration switched to per call never hands out
            // the old singleton again.
            Instance = null;
            return this;
        }
    }

    public class DCSettingsList
    {
        private readonly List<IDCSettings> settings;

        public DCSettingsList(IEnumerable<IDCSettings> settings)
        {
            // Copied at once, so a lazy sequence is enumerated, and its registrations made,
            // exactly once.
            this.settings = settings.ToList();
        }

        public IEnumerable<IDCSettings> Settings
        {
            get { return settings; }
        }

        public DCSettingsList LifestyleSingleton()
        {
            foreach (var setting in settings)
            {
                setting.LifestyleSingleton();
            }
            return this;
        }
    }
}
