/*
 * Entry screen offering two paths, login or the setup wizard. Each command shows its view model
 * and then closes this one. Start only sets the translated app name as the title, and
 * IsLoggedViewModel returns false here.
 */
using System.Windows.Input;

using MvvmCross.Commands;

using obsario.Manager;
using obsario.Mobile.Core.ViewModels.Account;

using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels
{
    public class WelcomeViewModel : BaseViewModel
    {
        #region Members

        [InjectField]
        private IAppManager appManager;

        #endregion

        #region Properties

        public override bool IsLoggedViewModel => false;

        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new command around its handler.
        /// </summary>
        public ICommand NavigateToLogin
        {
            get { return new MvxCommand(onNavigateToLogin); }
        }
        public ICommand NavigateToWizard
        {
            get { return new MvxCommand(onNavigateToWizard); }
        }

        #endregion
        #region Methods 

        public override void Start()
        {
            base.Start();
            Title = appManager.Translate("APP_NAME");
        }

        private void onNavigateToLogin()
        {
            // Shows the next view model before closing this one.
            ShowViewModel<LoginViewModel>();
            Close(this);
        }
        private void onNavigateToWizard()
        {
            ShowViewModel<WizardViewModel>();
            Close(this);
        }
        #endregion
    }
}
