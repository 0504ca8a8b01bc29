// Stands in for MvvmCross.Core.MvxSetup, the platform-independent half of the start sequence that a
// platform setup (the Android one) derives from: the IoC container, logging, the view dispatcher and
// main-thread dispatcher, the view model loader and navigation service, the plugins, then the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Core
{
    public abstract class MvxSetup
    {
        protected ILogger SetupLog { get; private set; }

        /// <summary>
        /// Container, logging and dispatchers: what must exist before any screen is created.
        /// </summary>
        public virtual void InitializePrimary()
        {
            var iocProvider = MvxIoCProvider.Initialize();

            var loggerFactory = CreateLogFactory();
            var logProvider = CreateLogProvider();
            if (logProvider != null)
            {
                loggerFactory.AddProvider(logProvider);
            }
            iocProvider.RegisterSingleton<ILoggerFactory>(loggerFactory);
            iocProvider.RegisterType(typeof(ILogger<>), typeof(Logger<>));
            SetupLog = loggerFactory.CreateLogger(GetType().Name);

            var viewDispatcher = CreateViewDispatcher();
            iocProvider.RegisterSingleton<IMvxViewDispatcher>(viewDispatcher);
            iocProvider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(viewDispatcher);

            RegisterDefaultSetupDependencies(iocProvider);
        }

        /// <summary>
        /// Plugins, then the application: created, registered as IMvxApplication and initialized
        /// (it registers its services and its app start).
        /// </summary>
        public virtual void InitializeSecondary()
        {
            var iocProvider = Mvx.IoCProvider;
            LoadPlugins(iocProvider);

            var app = CreateApp(iocProvider);
            iocProvider.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();
            SetupLog?.LogInformation("Setup: application initialized");
        }

        /// <summary>
        /// The view model loader and the navigation service; the app may register its own
        /// navigation service over it.
        /// </summary>
        protected virtual void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            iocProvider.LazyConstructAndRegisterSingleton<IMvxViewModelLoader, MvxViewModelLoader>();
            iocProvider.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();
        }

        protected abstract ILoggerProvider CreateLogProvider();

        protected abstract ILoggerFactory CreateLogFactory();

        protected abstract IMvxApplication CreateApp(IMvxIoCProvider iocProvider);

        protected virtual IMvxViewDispatcher CreateViewDispatcher()
        {
            return new MvxViewDispatcher();
        }

        /// <summary>
        /// The assemblies searched for [MvxPlugin] classes: the loaded ones built against MvvmCross.
        /// </summary>
        protected virtual IEnumerable<Assembly> GetPluginAssemblies()
        {
            var mvvmCross = typeof(MvxSetup).Assembly.GetName().Name;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == mvvmCross));
        }

        private void LoadPlugins(IMvxIoCProvider iocProvider)
        {
            var pluginTypes = GetPluginAssemblies()
                .SelectMany(a => a.CreatableTypes())
                .Where(t => typeof(IMvxPlugin).IsAssignableFrom(t) && t.GetCustomAttribute<MvxPluginAttribute>() != null);
            foreach (var pluginType in pluginTypes)
            {
                ((IMvxPlugin)iocProvider.IoCConstruct(pluginType)).Load(iocProvider);
                SetupLog?.LogInformation("Setup: plugin {Plugin} loaded", pluginType.FullName);
            }
        }
    }
}
