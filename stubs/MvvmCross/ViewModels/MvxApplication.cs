// Stands in for MvvmCross.ViewModels.IMvxApplication, MvxApplication, IMvxAppStart and MvxAppStart:
// the app registers its services and its app start, which opens the first screen.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public abstract class MvxApplication : IMvxApplication
    {
        /// <summary>
        /// Registers the app's services; called once by the setup.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// The creatable classes of the assembly the application class lives in.
        /// </summary>
        protected IEnumerable<Type> CreatableTypes()
        {
            return GetType().Assembly.CreatableTypes();
        }

        /// <summary>
        /// Registers the app start; it is built, with its constructor's dependencies, when the
        /// host first asks for IMvxAppStart.
        /// </summary>
        protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart
        {
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
        }
    }

    public interface IMvxAppStart
    {
        bool IsStarted { get; }

        Task StartAsync(object hint = null);
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        private int _isStarted;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        protected IMvxApplication Application { get; }

        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted => _isStarted != 0;

        /// <summary>
        /// Opens the first screen once; later calls (the launcher activity created again) do nothing.
        /// </summary>
        public async Task StartAsync(object hint = null)
        {
            if (Interlocked.Exchange(ref _isStarted, 1) != 0)
            {
                return;
            }

            try
            {
                await NavigateToFirstViewModel(hint);
            }
            catch
            {
                _isStarted = 0;
                throw;
            }
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }
}
