using System;

namespace ZendaNoFramework
{
    /// <summary>
    /// Process-wide entry point: Install builds the default container once, and the other members
    /// hand on to it.
    /// </summary>
    public static class ZendaNo
    {
        public static IDCContainer DefaultContainer { get; set; }

        /// <summary>
        /// Receives one line for each registration, install and object the containers build.
        /// </summary>
        public static DCActionTrace Tracer { get; set; }

        /// <summary>
        /// Builds a container around a new TCreator, makes it the default container, runs the
        /// optional configuration on it and returns it.
        /// </summary>
        public static IDCContainer Install<TCreator>(Action<IDCContainer> configure) where TCreator : DCCoreInstanceCreator, new()
        {
            var container = new DCCoreContainer(new TCreator());
            DefaultContainer = container;
            configure?.Invoke(container);
            container.InstanceCreator.onInstall(container.Registrations);
            return container;
        }

        public static T Resolve<T>()
        {
            return installed.Resolve<T>();
        }

        public static bool CanResolve<T>()
        {
            return DefaultContainer != null && DefaultContainer.CanResolve<T>();
        }

        public static void PerformInjection(object instance)
        {
            installed.PerformInjection(instance);
        }

        internal static void Trace(string message)
        {
            Tracer?.Trace(message);
        }

        private static IDCContainer installed
        {
            get
            {
                var container = DefaultContainer;
                if (container == null)
                {
                    throw new InvalidOperationException("ZendaNo.Install has not been called");
                }
                return container;
            }
        }
    }

    public class DCActionTrace
    {
        private readonly Action<string> action;

        public DCActionTrace(Action<string> action)
        {
            this.action = action;
        }

        public void Trace(string message)
        {
            action?.Invoke(message);
        }
    }
}
