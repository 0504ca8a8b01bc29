/*
 * Drives the multi-factor verification screen. On start it asks authMfaHandler to send a code to
 * the user's verified mobile, then lets the user type the code, validate it or request a resend.
 * Each async step sets Loading around its handler call and writes any handler error into
 * ErrorMfaMessageText, whose setter also refreshes HasMfaError. A successful validation returns an
 * Ok NavigationResult to the caller, and Cancel returns a Cancel result. The action buttons stay
 * hidden until the first request succeeds or throws.
 */
using System;
using System.Threading.Tasks;
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.Helpers.AuthMfa;
using Acr.UserDialogs;
using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Core.ViewModels.Authentication
{
    public class MfaAuthenticationViewModel : BaseViewModel<MfaAuthenticationViewModel.NavigationParameter, MfaAuthenticationViewModel.NavigationResult>
    {
        [InjectField] private static IAppManager appManager;
        [InjectField] private AuthMfaHandler authMfaHandler;

        private string verificationCode;
        private bool loading;
        private bool canValidate;

        /// <summary>
        /// Each read builds a new command that wraps onValidateAsync, and Resend does the same with
        /// OnResendMfaAsync.
        /// </summary>
        public IMvxCommand Validate => new MvxAsyncCommand(async () => await onValidateAsync());
        public IMvxCommand Resend => new MvxAsyncCommand(async () => await OnResendMfaAsync());
        public string UserMail => CoreHelper.Context.Me.ObfuscatedUsername;

        private bool showActionButtons { get; set; }

        public bool ShowActionButtons
        {
            get { return showActionButtons; }
            set
            {
                if (showActionButtons == value) { return; }
                showActionButtons = value;
                RaisePropertyChanged(() => ShowActionButtons);
            }
        }
        /// <summary>
        /// True when the stored error text has any non-whitespace character. It has no setter of
        /// its own, so the ErrorMfaMessageText setter raises its change notification.
        /// </summary>
        public bool HasMfaError => !string.IsNullOrWhiteSpace(errorMessageText);

        private string errorMessageText { get; set; }
        
        public string ErrorMfaMessageText 
        {
            get { return errorMessageText; }
            set
            {
                if (errorMessageText == value) { return; }
                errorMessageText = value;
                RaisePropertyChanged(() => ErrorMfaMessageText);
                RaisePropertyChanged(() => HasMfaError);
            }
        }   

        public string VerificationCode 
        {
            get { return verificationCode; }
            set
            {
                if (verificationCode == value) { return; }
                verificationCode = value;
                // Validation is enabled only at exactly six characters: "12345" gives false,
                // "123456" gives true, and a seventh character turns it off again.
                CanValidate = verificationCode.Length == 6;
                RaisePropertyChanged(() => CanValidate);
            }
        }

        public bool Loading
        {
            get { return loading; }
            set
            {
                if (loading == value) { return; }
                loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        public bool CanValidate
        {
            get { return canValidate; }
            set
            {
                if (canValidate == value) { return; }
                canValidate = value;
                RaisePropertyChanged(() => CanValidate);
            }
        }

        public class NavigationParameter
        {
        }
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
        }

        /// <summary>
        /// Hands a Cancel result back to the view model that opened this screen.
        /// </summary>
        public override void Cancel()
        {
            var res = new MfaAuthenticationViewModel.NavigationResult()
            {
                Result = ViewModelResult.Cancel
            };
            this.ReturnResult(res);
        }

        protected override void StartSafeAsync()
        {
            this.Title = appManager.Translate("ACCOUNT_AUTHENTIFICATION");
            // This call is not awaited. Exceptions are handled inside requestMfaAsync.
            requestMfaAsync();
        }


        private async Task requestMfaAsync()
        {
            try
            {
                Loading = true;
                
                // A failed request with a blank error changes nothing on screen except Loading. A
                // non-blank error is shown untranslated, unlike on the validate and resend paths.
                var res = await authMfaHandler.RequestMfaForVerifiedMobileAsync();
                if (!res.IsSuccess)
                {
                    if(!string.IsNullOrWhiteSpace(res.Error))
                        ErrorMfaMessageText  = res.Error;
                    // Returning here skips ShowActionButtons, so a reported failure keeps the
                    // buttons hidden, while the finally block still clears Loading.
                    return;
                }

                ShowActionButtons = true;

            }
            catch (Exception e)
            {
                // A thrown exception, unlike a reported failure, shows its message and reveals the
                // buttons, so the user can still resend or enter a code.
                tracer.Error("mfa request error", e);
                ErrorMfaMessageText = e.Message;
                ShowActionButtons = true;
            }
            finally
            {
                Loading = false;
            } 
        }

        private async Task onValidateAsync()
        {
            try
            {
                Loading = true;
                // Sends the backing field, which holds whatever the VerificationCode setter last
                // stored.
                var mfaResponse = await authMfaHandler.ValidateMfaForMobileAsync(verificationCode);

                // Returning the Ok result does not end the method: a non-blank Error is still
                // translated and shown, and Loading is cleared below.
                if (mfaResponse.IsSuccess)
                    this.ReturnResult(new NavigationResult { Result = ViewModelResult.Ok });

                if (!string.IsNullOrWhiteSpace(mfaResponse.Error))
                    ErrorMfaMessageText = appManager.Translate(mfaResponse.Error);

                // There is no finally block, so Loading is reset here and again in the catch to
                // cover both exits.
                Loading = false;
            }
            catch (Exception e)
            {
                // A thrown exception is only logged, and no error text reaches the screen.
                tracer.Error("mfa validation error",e);
                Loading = false;
            }

        }

        /// <summary>
        /// Has no catch block, so an exception from the handler leaves the command after the
        /// finally block has cleared Loading.
        /// </summary>
        private async Task OnResendMfaAsync()
        {
            try
            {
                Loading = true;

                var mfaresponse = await authMfaHandler.ResendMfaForVerifiedMobileAsync();
                if (!mfaresponse.IsSuccess)
                {
                    if(!string.IsNullOrWhiteSpace(mfaresponse.Error))
                        ErrorMfaMessageText  = appManager.Translate(mfaresponse.Error);                   
                    return;
                }
                // On success, a confirmation toast with the success color and the default duration
                // is passed to RunOnView for display.
                RunOnView(new Action(() =>
                {
                    UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("MFA_REQUEST_SUCCESS")) { BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorSuccess), Duration = ToastConfig.DefaultDuration });
                }));

            }
            finally
            {
                Loading = false;
            }
        }
    }
}
