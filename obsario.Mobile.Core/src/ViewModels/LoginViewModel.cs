/*
 * Runs a two-step sign-in screen. Continue picks the server environment from the login, validates
 * it and asks sync which authentication methods the account has. The answer leads to a password
 * step, a direct OIDC sign-in or QR-code device pairing. Every connection path first clears the
 * stored auth token and connects through sync under a dialog notifier. It then downloads the
 * initial database, resetting the connected user if that fails, and opens the main view. The
 * authMethod field carries the Continue lookup to the OIDC path. The class also reacts to pending
 * app links and shared receipts when the view appears, and offers password reset by browser or by
 * a direct HTTP request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using Newtonsoft.Json;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.Linking;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Model;
using obsario.Services;
using obsario.SharedConfiguration;
using telveTor.MvvmCross.MvxPlugins.Analytics;

namespace obsario.Mobile.Core.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        #region Api
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private IHttpClientHandlerFactory httpHandlerFactory;
        [InjectField]
        private SharedReceiptHandler sharedReceiptHandler;
        [InjectField]
        private AppLinkHandler appLinkHandler;
        [InjectField]
        private SyncMobileHelper sync;
        [InjectField]
        private IAnalyticsService analyticsService;
        #endregion Api

        public override bool IsLoggedViewModel
        {
            get { return false; }
        }

        #region Properties
        private string _login = string.Empty;
        public string Login
        {
            get { return _login; }
            set
            {
                _login = value;
                RaisePropertyChanged(() => Login);
            }
        }

        private string _password = string.Empty;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        private bool oidcAuthAvailable;
        public bool OidcAuthAvailable
        {
            get { return oidcAuthAvailable; }
            set
            {
                oidcAuthAvailable = value;
                RaisePropertyChanged(() => OidcAuthAvailable);
            }
        }

        /// <summary>
        /// Derived from CurrentStep and has no backing field, so its change notification is raised
        /// by the CurrentStep setter.
        /// </summary>
        public bool ShowForgotPassword
        {
            get { return CurrentStep == LoginFormStep.Password; }
        }

        LoginFormStep currentStep;
        public LoginFormStep CurrentStep
        {
            get { return currentStep; }
            private set
            {
                // Both notifications are needed because ShowForgotPassword has no setter of its
                // own to raise them.
                currentStep = value;
                RaisePropertyChanged("CurrentStep");
                RaisePropertyChanged("ShowForgotPassword");
            }
        }

        /// <summary>
        /// Holds the result of the last GetAuthMethodAsync call made in onContinue; onOidcConnect
        /// reads Authority, ClientId and Scope from it, so the SSO path relies on Continue having
        /// run first.
        /// </summary>
        AvailableAuthMethodResult authMethod;
        #endregion Properties

        #region Actions
        /// <summary>
        /// Each read of a command property builds a new command instance around the same handler.
        /// </summary>
        public IMvxCommand Continue
        {
            get
            {
                return new MvxAsyncCommand(onContinue);
            }
        }

        public IMvxCommand Previous
        {
            get
            {
                return new MvxCommand(onPrevious);
            }
        }

        public IMvxCommand Connect
        {
            get
            {
                return new MvxAsyncCommand(onConnect);
            }
        }

        public IMvxCommand SsoConnect
        {
            get
            {
                return new MvxAsyncCommand(onOidcConnect);
            }
        }

        public IMvxCommand CreateAccount
        {
            get
            {
                return new MvxCommand(onCreateAccount);
            }
        }

        public IMvxCommand ResetPassword
        {
            get
            {
                return new MvxCommand(onResetPassword);
            }
        }

        public IMvxCommand ResetPasswordIos
        {
            get { return new MvxCommand(onResetPasswordIos); }
        }

        public IMvxCommand PairDevice
        {
            get
            {
                return new MvxCommand(pairDevice);
            }
        }
        #endregion Actions

        #region Methods
        /// <summary>
        /// Signs in with login and password from the password step; it ends quietly when Connect
        /// returns false.
        /// </summary>
        async Task onConnect()
        {
            // Stored token is emptied and its expiry set a day back so the new connection cannot
            // reuse a previous session.
            _ClearAuthToken();
            using (new SyncDialogNotifier(sync, false))
            {
                try
                {
                    // A missing password throws SyncException, which lands in the general catch
                    // below and is shown through HandleException.
                    ensureValidPassword();

                    //-- Try to connect
                    if (!await sync.Connect(CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower(), Login, Password))
                        return;

                    // Reached only when Connect returned true; if the initial database download
                    // fails, the connected user is reset before rethrowing so the app is not left
                    // signed in without data.
                    try
                    {
                        await sync.GetInitialDatabase();
                    }
                    catch (Exception)
                    {
                        CoreHelper.ResetConnectedUser();
                        throw;
                    }

                    // The method value distinguishes this password login from the OIDC path, which
                    // sends "oidc".
                    analyticsService.SendEvent("login", new Dictionary<string, string>
                    {
                        { "method", "integrated" }
                    });

                    navigateToMainView();
                }
                catch (obsarioException ex) when (ex.ErrorCode == obsarioErrorCode.CredentialsMaxLoginAttempts)
                {
                    // Too many login attempts is handled apart from other errors: the password is
                    // cleared and the exception's MessageTradCode is opened in the browser instead
                    // of being reported through HandleException.
                    Password = string.Empty;
                    var shareSvc = DC.Resolve<IShareService>();
                    shareSvc.OpenWebBrowser(ex.MessageTradCode);
                }
                catch (Exception e)
                {
                    CoreHelper.HandleException(e, true);
                }
            }
        }

        /// <summary>
        /// Static because it only touches AppSettings; used by the password, OIDC and pairing paths
        /// before they connect.
        /// </summary>
        static void _ClearAuthToken()
        {
            AppSettings.AuthToken = string.Empty;
            AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.AddDays(-1);
        }

        private void navigateToMainView()
        {
            // Password is cleared so it is not kept on the view model after a successful sign-in,
            // before the main view opens and this one closes.
            Password = string.Empty;

            ShowViewModel<Main.MainViewModel>();
            Close(this);
        }

        private void ensureValidPassword()
        {
            // Null and empty both count as missing.
            if (string.IsNullOrEmpty(Password))
                throw new SyncException(obsarioErrorCode.MissingPassword);
        }

        private void ensureValidLogin()
        {
            if (string.IsNullOrEmpty(Login))
                throw new SyncException(obsarioErrorCode.MissingLogin);

            // Only checks that '@' and '.' appear somewhere in the login; a login with '@' but no
            // dot fails with InvalidLogin, and their order is not checked.
            if (!Login.Contains('@') || !Login.Contains('.'))
                throw new SyncException(obsarioErrorCode.InvalidLogin);
        }

        /// <summary>
        /// Chooses the server URL in a fixed order: an environment name found in the login and
        /// known in EnvironmentsUrls, then a dev account going to sandbox, then the stored
        /// ServerUrl if it names a known environment, otherwise production.
        /// </summary>
        private void selectTargetEnvironment()
        {
            var env = CoreHelper.GetEnvironmentName(Login);
            if (!string.IsNullOrEmpty(env) && CoreHelper.EnvironmentsUrls.ContainsKey(env))
            {
                CoreHelper.SwitchToEnvironmentUrl(env);

                // After switching, the environment suffix is removed from Login, ignoring case, so
                // later lookups use the bare login; setting Login also updates the bound field.
                Login = Regex.Replace(Login, ".obsario" + env, string.Empty, RegexOptions.IgnoreCase);
                return;
            }

            //-- DevAccount/DevUrl
            if (App.DevAccount.Contains(Login.ToLower()))
            {
                // The login is lowercased before being checked against App.DevAccount.
                CoreHelper.SwitchToSandboxUrl();
                return;
            }

            // Same fallback that pairDevice uses before opening the scanner.
            if (CoreHelper.EnvironmentsUrls.ContainsKey(AppSettings.ServerUrl))
            {
                CoreHelper.SwitchToEnvironmentUrl(AppSettings.ServerUrl);
            }
            else
            {
                CoreHelper.SwitchToProdUrl();
            }
        }

        /// <summary>
        /// Goes back to the login step and hides the SSO button that the password step may have
        /// shown.
        /// </summary>
        void onPrevious()
        {
            OidcAuthAvailable = false;
            CurrentStep = LoginFormStep.Login;
        }

        /// <summary>
        /// Runs the first step: the environment is selected from the raw login before it is
        /// validated, so the suffix is already removed when GetAuthMethodAsync is called.
        /// </summary>
        async Task onContinue()
        {
            selectTargetEnvironment();

            try
            {
                // The dialog notifier covers only validation and the method lookup; it is disposed
                // before branching, and the OIDC path opens its own.
                using (new SyncDialogNotifier(sync, false))
                {
                    ensureValidLogin();

                    authMethod = await sync.GetAuthMethodAsync(Login);
                    // A null result ends the step quietly and leaves CurrentStep unchanged.
                    if (authMethod == null)
                        return;
                }

                // Integrated accounts go to the password step, with the SSO button shown if SSO is
                // also offered; SSO-only accounts go straight to OIDC; accounts with neither go to
                // QR pairing.
                if (authMethod.Integrated)
                {
                    CurrentStep = LoginFormStep.Password;
                    OidcAuthAvailable = authMethod.Sso;
                }
                else if (authMethod.Sso)
                {
                    await onOidcConnect();
                }
                else
                {
                    pairDevice();
                }
            }
            catch (Exception ex)
            {
                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// Follows the same connect, download, analytics and navigate sequence as onConnect, but
        /// authenticates with OidcConnect using the login and the authority, client id and scope
        /// from authMethod.
        /// </summary>
        async Task onOidcConnect()
        {
            _ClearAuthToken();
            using (new SyncDialogNotifier(sync, false))
            {
                try
                {
                    //-- Try to connect
                    if (!await sync.OidcConnect(CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower(), Login, authMethod.Authority, authMethod.ClientId, authMethod.Scope))
                        return;

                    try
                    {
                        await sync.GetInitialDatabase();
                    }
                    catch (Exception)
                    {
                        CoreHelper.ResetConnectedUser();
                        throw;
                    }

                    analyticsService.SendEvent("login", new Dictionary<string, string>
                    {
                        { "method", "oidc" }
                    });

                    navigateToMainView();
                }
                catch (obsarioException ex) when (ex.ErrorCode == obsarioErrorCode.CredentialsMaxLoginAttempts)
                {
                    Password = string.Empty;
                    var shareSvc = DC.Resolve<IShareService>();
                    shareSvc.OpenWebBrowser(ex.MessageTradCode);
                }
                catch (Exception e)
                {
                    CoreHelper.HandleException(e, true);
                }
            }
        }

        /// <summary>
        /// Resets the server URL from the stored setting or to production, then opens the QR
        /// scanner and passes its result to onScanQrResult.
        /// </summary>
        void pairDevice()
        {
            if (CoreHelper.EnvironmentsUrls.ContainsKey(AppSettings.ServerUrl))
            {
                CoreHelper.SwitchToEnvironmentUrl(AppSettings.ServerUrl);
            }
            else
            {
                CoreHelper.SwitchToProdUrl();
            }

            ShowViewModelForResult<ScanQrCodeViewModel, ScanQrCodeViewModel.NavigationResult>(onScanQrResult);
        }
        void onScanQrResult(ScanQrCodeViewModel.NavigationResult result)
        {

            // Any scanner result other than Ok, such as a cancel, leaves the screen unchanged.
            if (result.Result != ViewModelResult.Ok)
                return;

            _ClearAuthToken();
            // Pairs with the scanned token, then downloads and navigates with the same
            // reset-on-failure rule as the other paths; unlike them it sends no analytics event,
            // and all errors go to HandleException.
            Action act = (async () =>
            {
                using (new SyncDialogNotifier(sync, false))
                {
                    try
                    {
                        //-- Try to connect
                        if (!await sync.PairDevice(CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower(), result.PairingToken))
                            return;

                        try
                        {
                            await sync.GetInitialDatabase();
                        }
                        catch (Exception)
                        {
                            CoreHelper.ResetConnectedUser();
                            throw;
                        }
                        navigateToMainView();
                    }
                    catch (Exception e)
                    {
                        CoreHelper.HandleException(e, true);
                    }
                }
            });

            //i don't know why but when it's phone, acr needs to be launched after the scan code (but not with tablet)
            if (CoreHelper.Context.Platform == obsarioPlatform.Phone)
            {
                Task.Delay(500);
                // On phones the pairing action is invoked directly from this callback.
                act.Invoke();
            }
            else
            {
                // On other platforms the pairing action is run through RunOnView.
                RunOnView(() => { act.Invoke(); });
            }
        }

        /// <inheritdoc />
        public override void onGoToLogin()
        {
        }

        /// <inheritdoc />
        public override void ViewAppeared()
        {
            // Pending app links are handled before queued shared receipts, so both alerts can be
            // raised on one appearance.
            base.ViewAppeared();

            handleAppLink();
            handleSharedReceipt();
        }

        /// <summary>
        /// Called when the user tries to access a app link without being connected.
        /// </summary>
        void handleAppLink()
        {
            if (!this.appLinkHandler.HasAppLinkToProcess)
                return;

            var appLink = this.appLinkHandler.Process();

            // Only the CardIssuingPaymentReceived link type produces a message here; other
            // processed links get none.
            if (appLink.Type == "CardIssuingPaymentReceived")
            {
                UserDialogs.Instance.Alert(
                    Resources.MobileStrings.PAYMENT_RECEIVED_CONNECTION_REQUIRED_MESSAGE,
                    Resources.MobileStrings.SHARED_RECEIPT_CONNECTION_REQUIRED_TITLE);
            }
        }

        /// <summary>
        /// Called when the users is not connected and handle has queued a shared receipt.
        /// </summary>
        void handleSharedReceipt()
        {
            if (!this.sharedReceiptHandler.SharedReceiptsQueued)
                return;

            //-- alert user he is not connected
            UserDialogs.Instance.Alert(Resources.MobileStrings.SHARED_RECEIPT_CONNECTION_REQUIRED_MESSAGE, Resources.MobileStrings.SHARED_RECEIPT_CONNECTION_REQUIRED_TITLE);

            //-- clear queued receipts because we don't want to handle them when the user will connect
            this.sharedReceiptHandler.ClearSharedReceipts();
        }

        void onCreateAccount()
        {
            //-- specific to web country 
            if (CoreHelper.Context.Platform == obsarioPlatform.Phone)
            {
                // On phones with an "en" or "us" language code, sign-up goes to the Contact page
                // in the browser and this screen stays open; all other cases open the wizard and
                // close the login.
                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "en" ||
                    CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "us")
                {
                    DC.Resolve<IShareService>().OpenWebBrowser(obsario.SharedConfiguration.GlobalSettings.Instance.Urls.ObsarioFront + "Contact");
                    return;
                }
            }

            ShowViewModel<WizardViewModel>();
            Close(this);
        }

        void onResetPassword()
        {
            // Opens the lost-password page by appending its path to the configured auth URL.
            DC.Resolve<IShareService>().OpenWebBrowser(GlobalSettings.Instance.GalratixAuthUrl + "lostpassword");
        }

        void onResetPasswordIos()
        {
            // The prompt is prefilled with the current login, and an OK result starts the reset
            // request on the main thread without awaiting it.
            UserDialogs.Instance.Prompt(new PromptConfig()
            {
                InputType = InputType.Email,
                IsCancellable = true,
                OkText = appManager.Translate("PASSWORD_NEW"),
                CancelText = appManager.Translate("CANCEL"),
                Text = Login,
                Title = CoreHelper.MobileStrings("PASSWORD_LOST"),
                Message = appManager.Translate("USER_MAIL"),
                OnAction = (r) =>
                {
                    if (r.Ok)
                    {
                        InvokeOnMainThread(() =>
                        {
                            _ = this.resetPasswordIosAsync(r.Text);
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Asks the auth service to send a reset email. The progress dialog appears at once and is
        /// disposed in finally on success, error or exception.
        /// </summary>
        async Task resetPasswordIosAsync(string email)
        {
            var pDlg = Acr.UserDialogs.UserDialogs.Instance.Progress(new ProgressDialogConfig
            {
                AutoShow = true,
                IsDeterministic = false
            });
            try
            {
                // The client uses the handler from the injected factory and is disposed after the
                // request.
                using (var http = new System.Net.Http.HttpClient(this.httpHandlerFactory.GetHttpClientHandler()))
                {
                    var postData = new System.Net.Http.StringContent(JsonConvert.SerializeObject(new ResetPasswordRequest
                    {
                        username = email,
                        serviceProviderId = GlobalSettings.Instance.GalratixAuthApi.Username
                    }), Encoding.UTF8, "application/json");

                    // The 5000 ms limit is applied twice, as the client timeout and as a
                    // cancellation token on the POST; a timeout surfaces as an exception handled
                    // below.
                    http.Timeout = TimeSpan.FromMilliseconds(5000);

                    // Trailing slashes are trimmed from the base URL, so a base with or without a
                    // final slash gives exactly one slash before the path.
                    using var response = await http.PostAsync(GlobalSettings.Instance.GalratixAuthUrl.Trim('/') + "/account/requestpasswordreset", postData, new System.Threading.CancellationTokenSource(5000).Token);
                    // Success shows the localized EmailSent text for the current language code.
                    if (response.IsSuccessStatusCode)
                    {
                        var resourceUrs = new drasaVik.Resources.Localizable.LocalizableResourceProvider(typeof(obsario.Resources.obsarioFront));
                        UserDialogs.Instance.Alert(resourceUrs.GetString("EmailSent", CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower()), null, null);
                        return;
                    }

                    // On failure the body is read as a JSON error code; an empty body, or a code
                    // other than the two below, shows nothing.
                    var responseData = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(responseData))
                    {
                        var errorResponse = JsonConvert.DeserializeObject<ResetPasswordFailureResponse>(responseData);
                        switch (errorResponse.code)
                        {
                            case "SsoLoginError":
                                // Removes the " {{ssoname}}" placeholder, including its leading
                                // space, so no provider name appears in the message.
                                UserDialogs.Instance.Alert(this.appManager.Translate("SSO_YOU_CANT_CHANGE_PWD", CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower()).Replace(" {{ssoname}}", ""));
                                break;
                            case "FakeMailError":
                                UserDialogs.Instance.Alert(this.appManager.Translate("GENERATED_MAIL_YOU_CANT_CHANGE_PWD", CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower()));
                                break;
                        }
                    }
                }
            }
            catch (Exception te)
            {
                CoreHelper.HandleException(te, true);
            }
            finally
            {
                pDlg.Dispose();
            }


        }
        #endregion Methods

        #region Nested classes
        /// <summary>
        /// Property names are lowercase because Json.NET writes them as declared, and they form the
        /// request body fields.
        /// </summary>
        class ResetPasswordRequest
        {
            public string username { get; set; }
            public string serviceProviderId { get; set; }
        }

        /// <summary>
        /// Only the code field of an error reply is read, to choose which message to show.
        /// </summary>
        class ResetPasswordFailureResponse
        {
            public string code { get; set; }
        }
        #endregion Nested classes
    }
}
