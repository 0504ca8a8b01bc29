/*
 * Drives activation of a physical card in two steps on top of the base activation view model.
 * StartSafeAsync builds a rule that the entered value is exactly four digits, and this must happen
 * before Save runs. Save sends a valid entry to the card API, and a mismatch shows an alert and
 * stops. If the card can be configured with activation, the view returns Ok at once without
 * showing the PIN. Otherwise the base class reveals the PIN for confirmation, and on acceptance
 * the card is activated and Ok is returned with an "Activated" status.
 */
using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Resources;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    /// <summary>
    /// ViewModel for physical card activation, providing the 2-step validation process:
    /// - Step 1: Last 4 digits of the card number verification
    /// - Step 2: PIN display and card activation
    /// </summary>
    public partial class MyCardActivatePhysicalViewModel : MyCardActivateViewModel
    {
        #region Properties

        /// <summary>
        /// Validation errors of the last 4 digits entered by the user.
        /// </summary>
        public IValidationErrors LastFourNumberErrors { get; set; }

        /// <summary>
        /// Backing field for the user's entry; the setter raises a change notification only when
        /// the text actually differs.
        /// </summary>
        private string lastFourNumber;
        public string LastFourNumber
        {
            get { return lastFourNumber; }
            set
            {
                if (lastFourNumber == value)
                {
                    return;
                }

                lastFourNumber = value;
                RaisePropertyChanged(() => LastFourNumber);
            }
        }

        /// <summary>
        /// Accepts exactly four digit characters and nothing else: "1234" passes, while "123",
        /// "12345" and " 1234" fail.
        /// </summary>
        [GeneratedRegex("^\\d{4}$")]
        private static partial Regex LastFourNumberRegex();

        /// <summary>
        /// Command to save and verify the last 4 digits.
        /// </summary>
        public virtual ICommand Save => new MvxCommand(onSaveAsync);

        #endregion

        #region Initialization

        /// <summary>
        /// Sets the translated title and builds the validation rules that onSaveAsync depends on.
        /// </summary>
        protected override void StartSafeAsync()
        {
            Title = appManager.Translate(nameof(MobileStrings.ACTIVATE_MY_CARD));
            createValidationRules();
        }

        private void createValidationRules()
        {
            // Clears existing rules first, so running this again does not stack duplicate rules on
            // LastFourNumber.
            ClearAllValidation();

            AddValidationFor(() => LastFourNumber)
                .WithErrorProperty(() => LastFourNumberErrors)
                .Required()
                .CustomValidation(value =>
                {
                    // The validator passes the value as an object; null or empty fails here as
                    // well as in Required.
                    var validFormat = (string)value;
                    return !string.IsNullOrEmpty(validFormat) &&
                             LastFourNumberRegex().IsMatch(validFormat);
                }, appManager.Translate("FORMAT_INVALID"));
        }

        #endregion

        #region Step 1: Verify last 4 digits

        private async void onSaveAsync()
        {
            // Turns validation on so the rules built at start are applied before the error check
            // below.
            EnableValidation();

            // Any validation error ends the save before a network call is made.
            if (AllErrors.HasAnyRealError())
            {
                return;
            }

            try
            {
                if (!connectivity.IsConnected)
                {
                    UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.CommunicationFailure)
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                        Duration = ToastConfig.DefaultDuration
                    });
                }

                // The progress dialog is disposed when this block ends, including on the early
                // returns and on exceptions.
                using (userDialogs.Progress(new ProgressDialogConfig
                {
                    Title = string.Empty,
                    AutoShow = true,
                    IsDeterministic = false,
                }))
                {
                    // The server decides whether the four digits match the card; the entry is only
                    // compared remotely.
                    var isCorrectLastFourNumber = await MyCardApiClient.CheckLastFourNumberAsync(CurrentCard.Id, LastFourNumber);

                    if (!isCorrectLastFourNumber)
                    {
                        await userDialogs.AlertAsync(new AlertConfig
                        {
                            Message = appManager.Translate(nameof(MobileStrings.ACTIVATE_MY_CARD_ERROR)),
                            OkText = appManager.Translate("OK")
                        });
                        return;
                    }

                    // These cards finish here with an Ok result that has no CardStatus, and the
                    // PIN step is skipped.
                    if (CurrentCard.CanBeConfiguredWithActivation)
                    {
                        var result = new NavigationResult { Result = ViewModelResult.Ok };
                        ReturnResult(result);
                        return;
                    }
                }

                // Runs after the progress scope, so its progress dialog is closed before the PIN
                // reveal opens its own and the PIN confirmation is shown.
                await displayPinAsync();
            }
            catch (Exception ex)
            {
                // Errors from either step end up here, so displayPinAsync failures are logged and
                // handled too.
                LogSelf();
                CoreHelper.HandleException(ex, true);
            }
        }

        #endregion

        #region Step 2: Display PIN and activate

        /// <summary>
        /// Reveals the PIN through the base class, then activates the card only if the user
        /// confirms the dialog.
        /// </summary>
        private async Task displayPinAsync()
        {
            var userConfirmed = await ConfirmPhysicalCardActivationAsync(CurrentCard.Id, CurrentCard.ExternalId);

            // If the user declines, nothing is activated and no result is returned, so the screen
            // stays open.
            if (!userConfirmed)
            {
                return;
            }

            using (userDialogs.Progress(new ProgressDialogConfig
            {
                Title = string.Empty,
                AutoShow = true,
                IsDeterministic = false,
            }))
            {
                var activationResult = await MyCardApiClient.ActivateMyCardAsync(CurrentCard.Id);

                // On success the screen closes with the "Activated" status; on failure a toast is
                // shown and the user stays on the screen.
                if (activationResult.IsSuccess)
                {
                    var result = new NavigationResult { Result = ViewModelResult.Ok, CardStatus = "Activated" };
                    ReturnResult(result);
                    return;
                }

                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
            }
        }
        #endregion
    }
}
