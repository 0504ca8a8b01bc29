using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using System.Text;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    /// <summary>
    /// Base class for the physical card activation process.
    /// </summary>
    public class MyCardActivateViewModel : BaseViewModel<MyCardActivateViewModel.NavigationParameter, MyCardActivateViewModel.NavigationResult>
    {
        #region Injected fields

        [InjectField]
        protected IUserDialogs userDialogs;
        [InjectField]
        protected IAppManager appManager;
        [InjectField]
        protected IConnectivity connectivity;
        [InjectField]
        protected MyCardApiClient MyCardApiClient;
        /// <summary>
        /// Used only to reveal the card PIN in ConfirmPhysicalCardActivationAsync.
        /// </summary>
        [InjectField]
        protected AdyenSecureHandler adyenSecureHandler;

        #endregion

        #region Navigation parameters

        public class NavigationParameter
        {
            /// <summary>
            /// Information about the physical card to be activated.
            /// </summary>
            public MyCardItem CurrentCard { get; set; }

            /// <summary>
            /// Indicates if this is a reconfiguration of an already configured card.
            /// </summary>
            public bool IsReconfiguration { get; set; }
        }

        #endregion

        #region Navigation results

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }

            public string CardStatus { get; set; }

            public bool IsReconfiguration { get; set; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Param must be set before these are read; both throw if it is null.
        /// </summary>
        public MyCardItem CurrentCard => Param.CurrentCard;

        public bool IsReconfiguration => Param.IsReconfiguration;

        #endregion

        #region Step 2: Display PIN and activate

        /// <summary>
        /// Displays the card PIN and waits for user confirmation to activate.
        /// </summary>
        protected async Task<bool> ConfirmPhysicalCardActivationAsync(int id, string paymentInstrumentId)
        {
            // Disposed in a finally block, so the dialog also closes when RevealPinAsync throws.
            var progress = userDialogs.Progress(new ProgressDialogConfig
            {
                Title = string.Empty,
                AutoShow = true,
                IsDeterministic = false,
            });
            string cardPin;
            try
            {
                cardPin = await adyenSecureHandler.RevealPinAsync(id, paymentInstrumentId);
            }
            finally
            {
                // The progress dialog must be gone before the confirm dialog below is shown.
                progress.Dispose();  // Close the progress dialog
            }

            // The translated message is expected to hold a {{pin}} placeholder; without it the PIN
            // is never shown.
            StringBuilder messageBuilder = new(appManager.Translate(nameof(MobileStrings.DISPLAY_CARD_PIN_MESSAGE)).Replace("{{pin}}", cardPin));
            messageBuilder.Append("\n\n");
            messageBuilder.Append(appManager.Translate(nameof(MobileStrings.ACTIVATE_MY_CARD_SUCCES)));

            // Display the PIN and ask for confirmation
            var result = await userDialogs.ConfirmAsync(new ConfirmConfig
            {
                Message = messageBuilder.ToString(),
                OkText = appManager.Translate(nameof(MobileStrings.ACTIVATE_MY_CARD)),
                CancelText = appManager.Translate(nameof(MobileStrings.NO))
            });

            // True only when the user pressed the activate button; cancel returns false.
            return result;
        }
        #endregion
    }
}
