/*
 * Chooses the first screen when MvvmCross starts the app. NavigateToFirstViewModel sets a
 * process-wide started flag, then goes to MainViewModel when CoreHelper.IsUserConnected() returns
 * true and to WelcomeViewModel otherwise. The constructor only logs, through an ILogger resolved
 * from the Mvx IoC container.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using Microsoft.Extensions.Logging;

namespace obsario.Mobile.Core
{
    public class AppStart : MvxAppStart
    {



        /// <summary>
        /// The flag is static, so it outlives any single AppStart instance and stays true for the
        /// rest of the process once set; no shown code resets it.
        /// </summary>
        static bool alreadyStarted;
        public static bool AlreadyStarted
        {
            get
            {
                return alreadyStarted;
            }
        }
        static void setAppStarted()
        {
            alreadyStarted = true;
        }



        public AppStart(IMvxApplication application, IMvxNavigationService navigationService) : base(application, navigationService)
        {
            Mvx.IoCProvider.Resolve<ILogger<AppStart>>().LogInformation("#### AppStart.cs AppStart()");
        }


        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            try
            {

                if (!alreadyStarted)
                {
                    setAppStarted();
                }


                if (CoreHelper.IsUserConnected())
                    NavigationService.Navigate<MainViewModel>();
                else
                    NavigationService.Navigate<WelcomeViewModel>();
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
