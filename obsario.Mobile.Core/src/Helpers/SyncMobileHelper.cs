/*
 * Drives the mobile app's exchanges with the server. It signs users in by password, OIDC or
 * pairing token, creates accounts and refreshes tokens. It downloads either a full replacement
 * database or incremental database scripts, and moves receipt files both ways as zip archives.
 * Most public operations probe connectivity, report progress through raiseStateChange (returning
 * to Idle in a finally block), call a web-service client, and pass a failed result to handleError,
 * which shows a main-thread dialog and may delete the per-user database and send the user to
 * login. Auth state lives in AppSettings (token, UTC expiry, UserID, GalratixID), and
 * CreateOBSARIOAuth throws unless IsAuthTokenValid holds, so callers refresh the token first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using ZendaNoFramework.Exceptions;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using MvvmCross;
using obsario.common;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using obsario.SharedConfiguration;
using obsario.WebServices;
using Newtonsoft.Json;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Core.Helpers
{
    public partial class SyncMobileHelper : IDCObject, ISyncEvent
    {
        /// <summary>
        /// Used only by DeviceUniqueID, as the source of a new GUID when the platform reports no
        /// device ID.
        /// </summary>
        private In2fContext context;
        private IFileSystemService fileSystem;
        private IPlatformInfoService platformInfoService;
        private IOidcAuthenticationService oidcAuthenticationService;
        private IOidcAuthenticationStorageService oidcAuthenticationStorageService;

        /// <summary>
        /// Last state given to raiseStateChange. State reads it back, and raiseStateChange uses it
        /// to drop ConnectingToServer messages unless the helper is Idle.
        /// </summary>
        private SyncState currentState;
        /// <summary>
        /// Cache for DeviceUniqueID. While it is empty, the next read loads (and if needed creates)
        /// deviceUID.obsario.
        /// </summary>
        private string deviceUID;

        /// <summary>
        /// Static, so it blocks a second GetInitialDatabase on any instance while one is running.
        /// Only GetInitialDatabase sets and clears it.
        /// </summary>
        private static bool initialSyncRunning = false;

        /// <summary>
        /// Per-instance guard: StartDocumentUpload returns at once while an earlier call on this
        /// instance is still uploading, and clears the flag in its finally block.
        /// </summary>
        private bool documentUploading;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncMobileHelper"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="fileSystem">The file system.</param>
        /// <param name="platformInfoService">An instance of <see cref="IPlatformInfoService"/>.</param>
        /// <param name="oidcAuthenticationService">An instance of <see cref="IOidcAuthenticationService"/>.</param>
        /// <param name="oidcAuthenticationStorageService">An instance of <see cref="IOidcAuthenticationStorageService"/>.</param>
        public SyncMobileHelper(In2fContext context, IFileSystemService fileSystem, IPlatformInfoService platformInfoService, IOidcAuthenticationService oidcAuthenticationService, IOidcAuthenticationStorageService oidcAuthenticationStorageService)
        {
            this.context = context;
            this.fileSystem = fileSystem;
            this.platformInfoService = platformInfoService;
            this.oidcAuthenticationService = oidcAuthenticationService;
            this.oidcAuthenticationStorageService = oidcAuthenticationStorageService;

            // Starting at Idle lets the first ConnectingToServer message through raiseStateChange.
            // An empty deviceUID makes the first DeviceUniqueID read go to the file.
            this.currentState = SyncState.Idle;
            this.deviceUID = string.Empty;
        }

        ///<inherited />
        public IDCContainer DC { get; set; }

        /// <inherited />
        public event EventHandler<StateUpdateEventArgs> StateUpdated;

        /// <summary>
        /// First probes the web-service host with a 5-second timeout. If it does not answer, the
        /// method waits 0.5 seconds and probes a general public host with a 3-second timeout. It
        /// throws SyncException SERVER_NOT_REACHABLE only when both probes fail. If only the
        /// service host is down, it returns normally.
        /// </summary>
        private async Task checkConnectivity()
        {
            var connectivity = this.DC.Resolve<telveTor.MvvmCross.MvxPlugins.Connectivity.IConnectivity>();
            var cancelToken = new CancellationTokenSource(5000);

            if (!await connectivity.GetHostReachableAsync(WebServices.WebServiceClient.WebServiceUrl, cancelToken.Token).ConfigureAwait(false))
            {
                await Task.Delay(500).ConfigureAwait(false);
                cancelToken = new CancellationTokenSource(3000);
                if (!await connectivity.GetHostReachableAsync("https://www.google.com", cancelToken.Token).ConfigureAwait(false))
                {
                    throw new SyncException(obsarioErrorCode.SERVER_NOT_REACHABLE);
                }
            }
        }

        /// <summary>
        /// Maps a sync state to a localized message and raises StateUpdated with it, then records
        /// the state in currentState. States without a case here are still raised, with an empty
        /// message.
        /// </summary>
        private void raiseStateChange(SyncState state)
        {
            if (this.StateUpdated != null)
            {
                string message = string.Empty;

                switch (state)
                {
                    case SyncState.ConnectingToServer:
                        // A ConnectingToServer request while another state is current returns
                        // before currentState is touched. An ongoing Syncing or Authentification
                        // message therefore stays in place.
                        if (currentState != SyncState.Idle)
                        {
                            return;
                        }

                        message = CoreHelper.MobileStrings("SYNC_STATE_CONNECTING");
                        break;
                    case SyncState.Syncing:
                        message = CoreHelper.MobileStrings("SYNC_STATE_SYNCING");
                        break;
                    case SyncState.AssociatingDevice:
                        message = CoreHelper.MobileStrings("SYNC_STATE_ASSOCIATING");
                        break;
                    case SyncState.PreparingInitialDatabase:
                        message = CoreHelper.MobileStrings("SYNC_STATE_PREPARING_DB");
                        break;
                    case SyncState.DownloadingInitialDatabase:
                        message = CoreHelper.MobileStrings("SYNC_STATE_DOWNLOADING");
                        break;
                    case SyncState.Authentification:
                        message = CoreHelper.MobileStrings("SYNC_STATE_AUTHENTIFICATION");
                        break;
                    case SyncState.CreatingAccount:
                        message = CoreHelper.MobileStrings("SYNC_STATE_CREATING_ACCOUNT");
                        break;
                }

                // Idle only resets the state. Listeners get no event for it, so they are expected
                // to close their progress display by other means.
                if (state != SyncState.Idle)
                {
                    this.StateUpdated(this, new StateUpdateEventArgs() { Message = message });
                }
            }

            // Runs even when StateUpdated has no subscribers, so State stays accurate without
            // listeners.
            this.currentState = state;
        }

        /// <summary>
        /// Shows the server error matching error.ErrorCode to the user. allowDisconnect decides
        /// whether account failures also wipe the local session. Every dialog is queued on the main
        /// thread without being awaited, so this method returns before the user has seen or
        /// answered anything.
        /// </summary>
        private void handleError(WebServiceResult error, bool allowDisconnect = true)
        {
            var appManager = DC.Resolve<IAppManager>();
            var dispatcher = Mvx.IoCProvider.Resolve<MvvmCross.Base.IMvxMainThreadAsyncDispatcher>();

            // Precondition: error.ErrorCode must have a value. Reading .Value on an empty nullable
            // throws InvalidOperationException.
            switch (error.ErrorCode.Value)
            {
                case obsarioErrorCode.SERVER_NOT_REACHABLE:
                    // The text shown here is the literal key passed to Alert, not a translated
                    // string.
                    dispatcher.ExecuteOnMainThreadAsync(new Action(() =>
                    {
                        UserDialogs.Instance.Alert("NetworkUnreachable");
                    }));
                    break;
                case obsarioErrorCode.APP_VERSION_NOT_SUPPORTED:
                case obsarioErrorCode.SYNC_VERSION_NOT_SUPPORTED:
                    dispatcher.ExecuteOnMainThreadAsync(new Action(() =>
                    {
                        UserDialogs.Instance.Alert(error.ErrorMessage);
                    }));
                    break;
                // Account and login failures. After the user dismisses the dialog, and unless
                // allowDisconnect is false, the app drops the local per-user database, resets the
                // connected user and goes back to the login screen.
                case obsarioErrorCode.CONTEXT_NOT_INITIALIZED:
                case obsarioErrorCode.USER_NOT_FOUND:
                case obsarioErrorCode.USER_INACTIVE:
                case obsarioErrorCode.AUTH_BAD_PASSWORD:
                case obsarioErrorCode.USER_LOCKED:
                case obsarioErrorCode.COMPANY_INACTIVE:
                case obsarioErrorCode.DEVICE_LIMIT_REACHED:
                case obsarioErrorCode.ACCOUNT_EXPIRED:
                    var message = error.ErrorMessage;
                    // For ACCOUNT_EXPIRED the localized ACCOUNT_EXPIRED text comes first, then a
                    // blank line, then the server message, e.g. "<expired text>\n\n<server
                    // message>".
                    if (error.ErrorCode == obsarioErrorCode.ACCOUNT_EXPIRED)
                    {
                        message = CoreHelper.MobileStrings("ACCOUNT_EXPIRED") + "\n" +
                            "\n" + message;
                    }

                    dispatcher.ExecuteOnMainThreadAsync(new Action(() =>
                    {
                        if (error.ErrorCode == obsarioErrorCode.ACCOUNT_EXPIRED)
                        {
                            UserDialogs.Instance.Confirm(new ConfirmConfig
                            {
                                Message = message,
                                CancelText = appManager.Translate("CLOSE"),
                                OkText = appManager.Translate("SUBSCRIBE"),
                                OnAction = openSubscription =>
                                {
                                    // With allowDisconnect false, both buttons only close the
                                    // dialog and the session and database stay as they are.
                                    if (!allowDisconnect)
                                    {
                                        return;
                                    }
                                    // The local database file is named per user, for example
                                    // OBSARIO_12.db for UserID 12, matching the name
                                    // GetInitialDatabase moves into place.
                                    var db = $"OBSARIO_{AppSettings.UserID}.db";
                                    // The provider's connection is released before the delete so
                                    // that the database file is no longer held open when it is
                                    // removed.
                                    var fileSystem = DC.Resolve<IFileSystemService>();
                                    if (fileSystem.FileExists(db))
                                    {
                                        DC.Resolve<IDbProvider>().ReleaseConnection();
                                        fileSystem.DeleteFile(db);
                                    }

                                    CoreHelper.ResetConnectedUser();
                                    // OnAction runs for both buttons. openSubscription is true
                                    // only for the Subscribe button, which also opens the
                                    // subscription page; Close still disconnects.
                                    if (openSubscription)
                                    {
                                        string url = $"{GlobalSettings.Instance.Urls.ObsarioApp}/#/Subscription";

                                        this.DC.Resolve<IShareService>().OpenWebBrowser(url);
                                    }

                                    // Navigation goes through whichever view model is active,
                                    // since this callback runs outside any view model.
                                    BaseViewModel.RunOnActiveViewModel(vm =>
                                    {
                                        vm.onGoToLogin();
                                    });
                                }
                            });
                        }
                        else
                        {
                            UserDialogs.Instance.Alert(new AlertConfig
                            {
                                Message = message,
                                OnAction = () =>
                                {
                                    // Same disconnect sequence as the expired-account branch,
                                    // without the subscription option.
                                    if (!allowDisconnect)
                                    {
                                        return;
                                    }
                                    var db = $"OBSARIO_{AppSettings.UserID}.db";
                                    var fileSystem = DC.Resolve<IFileSystemService>();
                                    if (fileSystem.FileExists(db))
                                    {
                                        DC.Resolve<IDbProvider>().ReleaseConnection();
                                        fileSystem.DeleteFile(db);
                                    }

                                    CoreHelper.ResetConnectedUser();

                                    BaseViewModel.RunOnActiveViewModel(vm =>
                                    {
                                        vm.onGoToLogin();
                                    });
                                }
                            });
                        }
                    }));

                    break;
                case obsarioErrorCode.APP_UPDATE_NEEDED:
                    dispatcher.ExecuteOnMainThreadAsync(new Action(() =>
                    {
                        // An OK tap opens the app store through CoreHelper.OpenStore; Close does
                        // nothing more.
                        Acr.UserDialogs.UserDialogs.Instance.Confirm(new ConfirmConfig
                        {
                            Message = error.ErrorMessage,
                            OkText = CoreHelper.MobileStrings("APP_UPDATE"),
                            CancelText = appManager.Translate("CLOSE"),
                            OnAction = (r) =>
                            {
                                if (r)
                                {
                                    CoreHelper.OpenStore(true);
                                }
                            }
                        });
                    }));
                    break;
                case obsarioErrorCode.SYNC_VERSION_MISMATCH:
                    // Clearing the token and setting its expiry a day in the past makes
                    // IsAuthTokenValid false, so the next sync has to obtain a fresh token.
                    AppSettings.AuthToken = string.Empty;
                    AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.AddDays(-1);
                    dispatcher.ExecuteOnMainThreadAsync(new Action(() =>
                    {
                        UserDialogs.Instance.Alert(error.ErrorMessage);
                    }));
                    break;
                case obsarioErrorCode.USER_ALREADY_PAIRED:
                    {
                        // Device already paired: instead of showing an error, the local database
                        // is brought up to date through UpdateDatabaseVersion on the main thread.
                        dispatcher.ExecuteOnMainThreadAsync(async () =>
                        {
                            await this.UpdateDatabaseVersion().ConfigureAwait(false);
                        });

                        break;
                    }
                default:

                    // Falls back to a generic text when the server gave no message.
                    dispatcher.ExecuteOnMainThreadAsync(new Action(() =>
                    {
                        if (string.IsNullOrEmpty(error.ErrorMessage))
                        {
                            UserDialogs.Instance.Alert("Unknown error");
                        }
                        else
                        {
                            UserDialogs.Instance.Alert(error.ErrorMessage);
                        }
                    }));
                    break;
            }
        }

        internal async Task<DeviceInfo> CreateDeviceInfo()
        {
            // Gathers the platform's brand, model, OS, name, push ID and app version, plus the
            // sync version and the persistent DeviceUniqueID. Reading DeviceUniqueID can create
            // the deviceUID.obsario file on first use.
            var platform = DC.Resolve<IPlatformInfoService>();
            var result = new DeviceInfo()
            {
                Brand = platform.GetBrand(),
                Model = platform.GetModel(),
                OS = platform.GetOsVersion(),
                SyncVersion = GlobalSettings.Instance.MobileSyncVersion,
                Platform = DC.Resolve<In2fContext>().Platform,
                UniqueID = DeviceUniqueID,
                ReadableName = platform.GetDeviceName(),
                PushID = await platform.GetPushID(),
                AppVersion = platform.GetAppVersion()
            };

            return result;
        }

        public OBSARIOAuthentification CreateOBSARIOAuth()
        {
            // Builds the auth object sent with sync and receipt calls. Throws SyncException
            // AUTH_TOKEN_NOT_VALID when IsAuthTokenValid is false, so callers refresh the token
            // beforehand.
            var user = DC.Resolve<ConnectedUser>();
            if (!IsAuthTokenValid())
            {
                throw new SyncException(obsarioErrorCode.AUTH_TOKEN_NOT_VALID);
            }

            var result = new OBSARIOAuthentification()
            {
                AuthentificationToken = AppSettings.AuthToken,
                Culture = user.Culture,
                SyncVersion = GlobalSettings.Instance.MobileSyncVersion
            };

            var provider = DC.Resolve<IDbProvider>();

            // DbVersion is filled only when the database is connected. Otherwise it keeps its
            // default value, which UpdateDatabaseVersion treats as having nothing to update.
            if (provider.Connected)
            {
                result.DbVersion = result.DbVersion = this.DC.Resolve<MobileManager>().GetDbVersion();
            }


            return result;
        }

        ///<inherited />
        public string DeviceUniqueID
        {
            get
            {
                // Once read, the value is cached for the life of this instance.
                if (!string.IsNullOrEmpty(this.deviceUID))
                {
                    return this.deviceUID;
                }

                // The file holds the identifier across launches, so the server sees the same
                // device each time.
                if (!this.fileSystem.FileExists("deviceUID.obsario", true))
                {
                    // Generate a UID
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The platform device ID is preferred. An empty one is replaced by a new
                        // GUID from the context.
                        string deviceId = this.platformInfoService.GetDeviceID();

                        if (string.IsNullOrEmpty(deviceId))
                        {
                            deviceId = this.context.NewGuid().ToString();
                        }

                        using (StreamWriter sw = new StreamWriter(ms))
                        {
                            sw.Write(deviceId);
                            sw.Flush();

                            // The writer is flushed before WriteFile so that the memory stream
                            // holds the whole ID.
                            this.fileSystem.WriteFile("deviceUID.obsario", ms, true);
                        }
                    }
                }

                // The value is always read back from the file rather than taken from deviceId, so
                // a fresh and a stored identifier follow the same path.
                this.deviceUID = this.fileSystem.ReadAllText("deviceUID.obsario", true);

                return this.deviceUID;
            }
        }

        ///<inherited />
        public SyncState State
        {
            get
            {
                return currentState;
            }
        }

        ///<inherited />
        public async Task<bool> Connect(string culture, string mail, string password, bool allowDisconnect = true, bool ignoreDeviceValidation = false)
        {
            // Password login: validates the user and device with the server and, on success,
            // stores the user IDs. A connectivity failure propagates as SyncException, and the
            // finally block still resets the state to Idle.
            raiseStateChange(SyncState.Authentification);
            try
            {
                await this.checkConnectivity().ConfigureAwait(false);

                using (var ws = new WebServices.AuthWebServiceClient())
                {
                    var request = new AuthRequest()
                    {
                        Culture = culture,
                        Mail = mail,
                        Password = password,
                        DeviceInfo = await this.CreateDeviceInfo(),
                        IgnoreDeviceValidation = ignoreDeviceValidation
                    };

                    var result = await ws.ValidateUserAsync(request).ConfigureAwait(false);

                    if (!result.Success)
                    {
                        // An unregistered device is thrown to the caller as obsarioException
                        // instead of being shown, so the caller can start its own registration or
                        // pairing flow.
                        if (result.ErrorCode == obsarioErrorCode.DEVICE_NOT_REGISTERED)
                        {
                            throw new obsarioException(obsarioErrorCode.DEVICE_NOT_REGISTERED, result.ErrorMessage);
                        }
                        else
                        {
                            // All other failures go to handleError with the caller's
                            // allowDisconnect, and the method reports false.
                            this.handleError(result, allowDisconnect);
                            return false;
                        }
                    }

                    // Marks the session as password-based, as opposed to OidcConnect, which sets
                    // this flag to true.
                    AppSettings.AuthUsingOidc = false;
                    AppSettings.UserID = result.UserID;
                    AppSettings.GalratixID = result.GalratixID;

                    return true;
                }
            }
            finally
            {
                raiseStateChange(SyncState.Idle);
            }
        }

        /// <summary>
        /// Connect using Galratix
        /// </summary>
        /// <param name="culture">Culture</param>
        /// <param name="mail">Mail</param>
        /// <param name="authority">Authority</param>
        /// <param name="clientId">Client id</param>
        /// <param name="scope">Scope</param>
        /// <param name="ignoreDeviceValidation">True to ignore the device verification step</param>
        /// <returns>the result</returns>
        public async Task<bool> OidcConnect(string culture, string mail, string authority, string clientId, string scope, bool ignoreDeviceValidation = false)
        {
            raiseStateChange(SyncState.Authentification);
            try
            {
                await this.checkConnectivity().ConfigureAwait(false);

                var oidcAuthenticationResult = await this.oidcAuthenticationService.AuthenticateAsync(authority, clientId, scope);

                // A failed interactive sign-in, or no stored token afterwards, returns false
                // without any dialog.
                if (oidcAuthenticationResult.IsFailure)
                {
                    return false;
                }

                // The access token is read from storage, where AuthenticateAsync is expected to
                // have left it, and not from the authentication result.
                var oidcAuth = await this.oidcAuthenticationStorageService.GetAsync();

                if (oidcAuth == null)
                {
                    return false;
                }

                using (var ws = new WebServices.AuthWebServiceClient())
                {
                    var request = new OidcAuthRequest()
                    {
                        Culture = culture,
                        Mail = mail,
                        Token = oidcAuth.AccessToken,
                        DeviceInfo = await this.CreateDeviceInfo(),
                        IgnoreDeviceValidation = ignoreDeviceValidation
                    };

                    var result = await ws.ValidateOidcUserAsync(request).ConfigureAwait(false);

                    if (result.Success)
                    {
                        AppSettings.AuthUsingOidc = true;
                        AppSettings.UserID = result.UserID;
                        AppSettings.GalratixID = result.GalratixID;
                        
                        return true;
                    }
                    else
                    {
                        // handleError is called with its default allowDisconnect of true, so
                        // account errors here always wipe the local session.
                        this.handleError(result);
                        return false;
                    }
                }
            }
            finally
            {
                raiseStateChange(SyncState.Idle);
            }
        }

        public async Task EnsureOidcAccessTokenValidity()
        {
            // Throws obsarioException OIDC_TOKEN_TIMEOUT when the OIDC service cannot keep the
            // access token valid. It never returns a failure value.
            var result = await this.oidcAuthenticationService.EnsureAccessTokenValidity();

            if (!result)
            {
                throw new obsarioException(obsarioErrorCode.OIDC_TOKEN_TIMEOUT);
            }
        }

        ///<inherited />
        public void DisplayDialog(SyncState state)
        {
            // Public entry to raiseStateChange, so the ConnectingToServer suppression and the
            // silent Idle also apply here.
            this.raiseStateChange(state);
        }

        public async Task<bool> PairDevice(string culture, string pairingToken)
        {
            // Pairs this device with a pairing token and stores the returned user IDs. Unlike the
            // login methods, it leaves AppSettings.AuthUsingOidc unchanged.
            raiseStateChange(SyncState.Authentification);
            try
            {
                await this.checkConnectivity().ConfigureAwait(false);

                using (var ws = new WebServices.AuthWebServiceClient())
                {
                    var request = new PairingRequest()
                    {
                        PairingToken = pairingToken,
                        DeviceInfo = await this.CreateDeviceInfo()
                    };
                    request.Culture = culture;

                    var result = await ws.PairDeviceAsync(request).ConfigureAwait(false);

                    if (!result.Success)
                    {
                        this.handleError(result);
                        return false;
                    }

                    AppSettings.UserID = result.UserID;
                    AppSettings.GalratixID = result.GalratixID;

                    return true;
                }
            }
            finally
            {
                raiseStateChange(SyncState.Idle);
            }
        }

        public async Task<bool> RefreshFcmToken()
        {
            // Sends the current device info, which includes the push ID from CreateDeviceInfo, so
            // the server can update its push registration. Returns false without a network call
            // when no user is connected (null or ID 0), and it does not probe connectivity first.
            var connectedUser = this.DC.Resolve<ConnectedUser>();

            if (connectedUser == null || connectedUser.ID == 0)
            {
                return false;
            }

            using (var ws = new WebServices.AuthWebServiceClient())
            {
                var request = new AuthRequest()
                {
                    Culture = connectedUser.Culture,
                    DeviceInfo = await this.CreateDeviceInfo()
                };

                var result = await ws.RefreshFcmTokenAsync(request).ConfigureAwait(false);

                if (result.Success)
                {
                    return true;
                }
                else
                {
                    this.handleError(result);
                    return false;
                }
            }
        }

        ///<inherited />
        public bool IsAuthTokenValid()
        {
            try
            {
                // A token with the DEBUG_TOKEN; prefix is accepted without any expiry check.
                if (AppSettings.AuthToken.StartsWith("DEBUG_TOKEN;"))
                {
                    return true;
                }

                // A token is valid when it is non-empty and either has no recorded expiry or
                // expires at least 5 minutes from now in UTC. Example: at 10:00 UTC with an expiry
                // of 10:04, 10:05 is later than 10:04, so the token counts as invalid.
                if (!string.IsNullOrEmpty(AppSettings.AuthToken) &&
                    (AppSettings.AuthTokenExpirationDatev2 == default(DateTime) ||
                    DateTime.Now.ToUniversalTime().AddMinutes(5) <= AppSettings.AuthTokenExpirationDatev2))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal int GetDeviceID(string deviceUniqueID)
        {
            // Looks up the device's numeric ID through SyncMobileProvider for the unique ID passed
            // in.
            return this.DC.Resolve<SyncMobileProvider>().GetDeviceID(deviceUniqueID);
        }

        internal async Task<bool> RefreshAuthToken(string forceUserMail = null)
        {
            // Requests a new auth token for the connected user, or for forceUserMail when one is
            // given. On success it stores the token and its UTC expiry. On failure it shows the
            // error through handleError and returns false.
            var user = this.DC.Resolve<ConnectedUser>();

            using (var ws = new WebServices.AuthWebServiceClient())
            {
                var request = new AuthRequest()
                {
                    Culture = user.Culture,
                    DeviceInfo = await this.CreateDeviceInfo(),
                    Mail = forceUserMail ?? user.Mail,
                    GalratixId = AppSettings.GalratixID
                };

                var result = await ws.GetAuthentificationTokenAsync(request).ConfigureAwait(false);

                if (result.Success)
                {
                    AppSettings.AuthToken = result.AuthentificationToken;
                    // Validity is in minutes. Example: Validity 60 obtained at 10:00 UTC gives an
                    // expiry of 11:00 UTC, and IsAuthTokenValid then stays true until 10:55
                    // because of its 5-minute margin.
                    AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.ToUniversalTime().AddMinutes(result.Validity);

                    return true;
                }

                this.handleError(result);
                return false;
            }
        }

        internal async Task<bool> SwitchToAccount(string mail, int userId)
        {
            // Asks the server to move the session to another account, identified by mail and user
            // ID, and sends the current user's mail as the source.
            var user = this.DC.Resolve<ConnectedUser>();

            using (var ws = new WebServices.AuthWebServiceClient())
            {
                var request = new SwitchAccountRequest()
                {
                    Culture = user.Culture,
                    Mail = user.Mail,
                    DeviceInfo = await this.CreateDeviceInfo(),
                    DestinationMail = mail,
                    DestinationUserID = userId
                };

                var result = await ws.SwitchAccountAsync(request).ConfigureAwait(false);

                if (result.Success)
                {
                    // The server may not return a token. In that case the current token and expiry
                    // are kept.
                    if (result.AuthToken != null)
                    {
                        // Update local auth token and validity
                        AppSettings.AuthToken = result.AuthToken.AuthentificationToken;
                        AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.ToUniversalTime().AddMinutes(result.AuthToken.Validity);
                    }

                    return true;
                }

                this.handleError(result);
                return false;
            }
        }

        internal async Task<AvailableAuthMethodResult> GetAuthMethodAsync(string mail)
        {
            // Asks the server which sign-in method applies to a mail address, and returns the
            // integrated flag and the OIDC authority, client ID and scope.
            this.raiseStateChange(SyncState.Authentification);

            try
            {
                await this.checkConnectivity().ConfigureAwait(false);

                using (var ws = new WebServices.AuthWebServiceClient())
                {
                    var request = new AuthMethodRequest()
                    {
                        Mail = mail
                    };

                    var result = await ws.GetAuthMethodAsync(request).ConfigureAwait(false);

                    if (result.Success)
                    {
                        return new AvailableAuthMethodResult(result.Integrated, result.Authority, result.ClientId, result.Scope);

                    }

                    this.handleError(result);
                    // A null result means the server reported an error, which handleError has
                    // already shown.
                    return null;
                }
            }
            finally
            {
                this.raiseStateChange(SyncState.Idle);
            }
        }

        ///<inherited />
        public async Task GetInitialDatabase(bool debug = false, bool reloadUser = true, string forceUserMail = null)
        {
            // Replaces the local database with a fresh copy from the server. The server prepares
            // it and returns a key, the zip is downloaded with that key, and its first entry is
            // moved into place as OBSARIO_<UserID>.db. The server is then told the download is
            // complete. debug skips the initial-required and initial-done markers, the token check
            // and the server notification.
            if (initialSyncRunning)
            {
                return;
            }

            var syncProvider = this.DC.Resolve<SyncMobileProvider>();
            this.raiseStateChange(SyncState.PreparingInitialDatabase);
            // The flag is set before the try, and its finally always clears it, including after
            // the early returns below.
            initialSyncRunning = true;

            try
            {
                await this.checkConnectivity().ConfigureAwait(false);
                DC.Resolve<ITraceService>().Info("====== GET INITIAL DATABASE ======");

                // Marking the initial sync as required first means a download that fails before
                // SetInitialDone leaves that marker in place.
                if (!debug && this.DC.Resolve<IDbProvider>().Connected && CoreHelper.Initialized)
                {
                    syncProvider.SetInitialRequired();
                }

                if (!debug && !IsAuthTokenValid())
                {
                    // A failed refresh has already been reported through handleError, so the
                    // method just stops. The finally block still resets state and the flag.
                    if (!await RefreshAuthToken(forceUserMail).ConfigureAwait(false))
                    {
                        return;
                    }
                }

                using (var ws = new WebServices.SyncWebServiceClient())
                {
                    var auth = CreateOBSARIOAuth();
                    var result = await ws.PrepareInitialDatabaseAsync(auth).ConfigureAwait(false);

                    if (!result.Success)
                    {
                        this.handleError(result);
                        return;
                    }

                    // Raised again after PrepareInitialDatabase succeeds; since the state is
                    // unchanged, listeners receive the same preparing message a second time.
                    this.raiseStateChange(SyncState.PreparingInitialDatabase);

                    Stream dbStream = await ws.DownloadInitialDatabaseAsync(new DownloadInitialRequest() { Auth = auth, DbKey = result.DbKey }).ConfigureAwait(false);
                    DC.Resolve<ITraceService>().Debug("Initial database downloaded");

                    // Extracting and swapping the file runs on a worker thread so that the zip
                    // copy stays off the calling thread.
                    await Task.Run(() =>
                    {
                        var zip = new ZipFile(dbStream);
                        try
                        {
                            var fileSystem = this.DC.Resolve<IFileSystemService>();
                            // Any leftover temp file from an earlier attempt is deleted before the
                            // new copy is written.
                            fileSystem.DeleteFile("temp_OBSARIO.db", true);

                            // The archive is expected to hold the database as its only or first
                            // entry; no other entry is read.
                            var zipEntry = zip[0];
                            var zipStream = zip.GetInputStream(zipEntry);
                            MemoryStream ms = new MemoryStream();

                            StreamUtils.Copy(zipStream, ms, new byte[4096]);  // 4K is optimum
                            fileSystem.WriteFile("temp_OBSARIO.db", ms, true);

                            SQLiteDbProvider provider = this.DC.Resolve<IDbProvider>() as SQLiteDbProvider;
                            try
                            {
                                // The provider is locked while its connection is released and the
                                // file swapped, and the finally block always unlocks it.
                                provider.Lock();

                                // Now release DB
                                if (!provider.ReleaseConnection())
                                {
                                    // If the connection cannot be released, this return ends the
                                    // worker lambda. The move, the accessibility check and
                                    // SetInitialDone are skipped, but OnSyncDone and the steps
                                    // after it still run.
                                    return;
                                }

                                // Moving the temp file over the per-user name makes the new
                                // database appear in a single step, under the name handleError
                                // deletes on disconnect.
                                fileSystem.Move("temp_OBSARIO.db", "OBSARIO_" + AppSettings.UserID + ".db", true);
                            }
                            finally
                            {
                                provider.Unlock();
                            }
                        }
                        finally
                        {
                            // IsStreamOwner makes Close also close the downloaded dbStream.
                            zip.IsStreamOwner = true;
                            zip.Close();
                        }

                        // Runs before SetInitialDone, so a database that cannot be opened leaves
                        // the initial sync marked as required.
                        syncProvider.CheckIfDatabaseIsAccessible();

                        if (!debug)
                        {
                            syncProvider.SetInitialDone();
                        }
                    }).ConfigureAwait(false);

                    // Runs once the new file is in place, with reloadUser passed through from the
                    // caller.
                    await CoreHelper.OnSyncDone(reloadUser);

                    if (!debug)
                    {
                        await ws.NotifyInitialDoneAsync(auth).ConfigureAwait(false);
                    }

                    // The last-sync time is local time, not UTC.
                    AppSettings.LastSyncv2 = DateTime.Now;

                    if(!AppSettings.IsForcedInitialSyncDone)
                    {
                        AppSettings.IsForcedInitialSyncDone = true;
                    }

                    DC.Resolve<ITraceService>().Info("====== GET INITIAL DATABASE DONE ======");
                }
            }
            finally
            {
                this.raiseStateChange(SyncState.Idle);
                initialSyncRunning = false;
            }
        }

        ///<inherited />
        public async Task DownloadReceipt(string documentID, string type = "")
        {
            // Downloads one receipt and stores it at its document's path, or at
            // Temp/<documentID><type> when no local document exists. An empty or null stream
            // writes nothing.
            try
            {
                await this.checkConnectivity().ConfigureAwait(false);

                // Check authtoken
                if (!IsAuthTokenValid())
                {
                    // The refresh result is ignored. If the token is still invalid,
                    // CreateOBSARIOAuth below throws SyncException AUTH_TOKEN_NOT_VALID, which the
                    // catch logs.
                    await this.RefreshAuthToken().ConfigureAwait(false);
                }

                var docManager = DC.Resolve<IDocumentManager>();

                docManager.EnsureUserDirsExists();

                Stream receiptStream;

                using (var ws = new WebServices.ReceiptWebServiceClient())
                {
                    receiptStream = await ws.DownloadAsync(new DownloadReceiptRequest()
                    {
                        Auth = this.CreateOBSARIOAuth(),
                        DocumentID = documentID
                    }).ConfigureAwait(false);
                }

                // Null or empty responses are ignored without any error.
                if (receiptStream != null && receiptStream.Length > 0)
                {
                    var docModel = docManager.Get(documentID);
                    var fileManager = DC.Resolve<IFileSystemService>();

                    if (docModel != null)
                    {
                        // There is an associated document
                        int lastDirSeparatorIndex = docModel.Filename.LastIndexOfAny(new char[] { '/', '\\' });
                        // The filename must contain a '/' or '\' separator, and the part before
                        // the last one is created as the folder. Example: "Docs/abc.jpg" creates
                        // "Docs".
                        fileManager.MakeDir(docModel.Filename.Substring(0, lastDirSeparatorIndex));
                        fileManager.WriteFile(docModel.Filename, receiptStream);
                    }
                    else
                    {
                        // This is our temp document request  
                        fileManager.MakeDir("Temp");
                        // Example: documentID "42" with type ".pdf" is written to Temp/42.pdf.
                        fileManager.WriteFile($"Temp/{documentID}{type}", receiptStream);
                    }

                    receiptStream.Dispose();
                }
            }
            catch (SyncException ex)
            {
                // A missing document or an unreachable server ends the call silently. Other sync
                // errors are logged but not rethrown, unlike the general catch below.
                if (ex.ErrorCode == obsarioErrorCode.DOCUMENT_NOT_FOUND || ex.ErrorCode == obsarioErrorCode.SERVER_NOT_REACHABLE)
                {
                    return;
                }

                RemoteLogging.Error(ex, $"DownloadReceipt : {ex.ErrorCode}");
            }
            catch (Exception ex)
            {
                // Anything other than SyncException is logged and rethrown to the caller.
                RemoteLogging.Error(ex, $"DownloadReceipt");
                throw;
            }
        }

        ///<inherited />
        public async Task DownloadReceipts(List<string> documentIDs)
        {
            // Downloads several receipts at once as a zip in which each entry is named by its
            // document ID, the same naming Upload uses. Error handling matches DownloadReceipt.
            try
            {
                await this.checkConnectivity().ConfigureAwait(false);

                // Check authtoken
                if (!IsAuthTokenValid())
                {
                    await this.RefreshAuthToken().ConfigureAwait(false);
                }

                var docManager = DC.Resolve<IDocumentManager>();

                docManager.EnsureUserDirsExists();

                Stream receiptStream = null;

                using (var ws = new WebServices.ReceiptWebServiceClient())
                {
                    receiptStream = await ws.DownloadAllAsync(new DownloadAllReceiptRequest()
                    {
                        Auth = this.CreateOBSARIOAuth(),
                        DocumentIDs = documentIDs
                    }).ConfigureAwait(false);
                }

                if (receiptStream != null && receiptStream.Length > 0)
                {
                    var zip = new ZipFile(receiptStream);
                    try
                    {
                        var fileManager = DC.Resolve<IFileSystemService>();

                        foreach (ZipEntry zipEntry in zip)
                        {
                            // Entries with no matching local document are skipped and nothing is
                            // written for them.
                            var documentID = zipEntry.Name;
                            var docModel = docManager.Get(documentID);

                            if (docModel != null)
                            {
                                // There is an associated document
                                var zipStream = zip.GetInputStream(zipEntry);
                                MemoryStream ms = new MemoryStream();

                                StreamUtils.Copy(zipStream, ms, new byte[4096]);  // 4K is optimum
                                fileManager.WriteFile(docModel.Filename, ms);
                                // Each receipt written locally is marked as uploaded through the
                                // document manager.
                                docManager.SetUploaded(docModel.ID);
                            }
                        }
                    }
                    finally
                    {
                        zip.IsStreamOwner = true;
                        zip.Close();
                    }
                }
            }
            catch (SyncException ex)
            {
                if (ex.ErrorCode == obsarioErrorCode.DOCUMENT_NOT_FOUND || ex.ErrorCode == obsarioErrorCode.SERVER_NOT_REACHABLE)
                {
                    return;
                }

                RemoteLogging.Error(ex, $"DownloadReceipts : {ex.ErrorCode}");
            }
            catch (Exception ex)
            {
                RemoteLogging.Error(ex, $"DownloadReceipts");
                throw;
            }
        }


        ///<inherited />
        public async Task StartDocumentUpload()
        {
            // Sends the connected user's missing documents in batches. Each batch holds at most 3
            // files and about 4,000,000 bytes, except that a single larger file goes alone. Errors
            // on a document are swallowed, and so are errors in the method as a whole.
            if (this.documentUploading)
            {
                return;
            }
            
            this.documentUploading = true;

            try
            {
                var docManager = this.DC.Resolve<IDocumentManager>();
                var fs = this.DC.Resolve<IFileSystemService>();

                var docIds = docManager.GetMissingDocuments(this.DC.Resolve<ConnectedUser>().ID);
                List<DocumentModel> docs = new List<DocumentModel>();
                int length = 0;

                // i is decremented when a file would overflow a non-empty batch, so the same file
                // is retried after that batch is sent.
                for (int i = 0; i < docIds.Count; i++)
                {
                    try
                    {
                        var doc = docManager.Get(docIds[i]);

                        if (fs.FileExists(doc.Filename))
                        {
                            MemoryStream ms = new MemoryStream(fs.Read(doc.Filename));
                            // Example: sizes of 1.5 MB, 2 MB and 1 MB. The first two are added,
                            // giving 3.5 MB. The third raises length to 4.5 MB with size 3.5 MB,
                            // so it is held back, the first two are uploaded, and the third starts
                            // the next batch from 0.
                            int size = length;
                            length += (int)ms.Length;
                            ms.Dispose();

                            // Prevent uploading more than 4Mo
                            if (size != 0 && length > 4000000)
                            {
                                // Mark this document as not handled yet
                                i--;
                            }
                            else
                            {
                                // A file larger than 4,000,000 bytes arrives with size 0, so it is
                                // added and then sent on its own by the check below.
                                docs.Add(doc);
                            }
                        }

                        // Also checked when the file was missing on disk, so a batch of 3 is
                        // flushed even if that iteration added nothing.
                        if (docs.Count == 3 || length > 4000000)
                        {
                            await this.Upload(docs).ConfigureAwait(false);

                            docs.Clear();
                            length = 0;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // Sends whatever is left after the loop, since a final batch may hold fewer than 3
                // files.
                if (docs.Any())
                {
                    await this.Upload(docs).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.documentUploading = false;
            }
        }

        ///<inherited />
        public async Task Upload(IEnumerable<DocumentModel> documents)
        {
            // Zips the given documents, each entry named by document ID, and posts the archive
            // with the auth token in a header. Only the IDs the server reports back are marked as
            // uploaded. Any failure is swallowed, leaving those documents unmarked.
            var fs = this.DC.Resolve<IFileSystemService>();

            MemoryStream receiptsStream = new MemoryStream();

            using (ZipOutputStream zipOutputStream = new ZipOutputStream(receiptsStream))
            {
                // Level 9 is the strongest compression, trading CPU time for a smaller upload.
                zipOutputStream.SetLevel(9);

                foreach (var document in documents)
                {
                    using (var docStream = new MemoryStream(fs.Read(document.Filename)))
                    {
                        ZipEntry newEntry = new ZipEntry(document.ID);

                        zipOutputStream.PutNextEntry(newEntry);
                        StreamUtils.Copy(docStream, zipOutputStream, new byte[4096]);  // 4K is optimum
                        zipOutputStream.CloseEntry();
                    }
                }

                // Disposing the zip stream finishes the archive, and clearing IsStreamOwner keeps
                // receiptsStream open so it can be rewound and sent.
                zipOutputStream.IsStreamOwner = false;
            }

            // Rewinds to the start so the upload sends the whole archive.
            receiptsStream.Position = 0;

            try
            {
                using (var sync = new WebServices.SyncWebServiceClient())
                {
                    var headers = new Dictionary<string, string>();
                    // The token is sent as it stands, and its validity is not checked here.
                    headers.Add("AuthToken", AppSettings.AuthToken);

                    var result = await sync.UploadAsync(receiptsStream, null, headers).ConfigureAwait(false);

                    if (result.Success)
                    {
                        var docManager = this.DC.Resolve<IDocumentManager>();

                        foreach (var id in result.UploadedDocumentIDs)
                        {
                            docManager.SetUploaded(id);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public async Task<bool> CreateAccount(string culture, string mail, string password, int countryID, int deviseID, string accountType, string entitiesSize, string companyName, string phoneNumber)
        {
            // Registers a new account with the given details and the current device info. On
            // success it stores the returned IDs and caches the mail and culture on the connected
            // user, so later calls that read ConnectedUser have them before a full sync.
            raiseStateChange(SyncState.CreatingAccount);
            try
            {
                await this.checkConnectivity().ConfigureAwait(false);
                using (var ws = new WebServices.AuthWebServiceClient())
                {
                    var request = new RegisterRequest()
                    {
                        Culture = culture,
                        Mail = mail,
                        Password = password,
                        DeviceInfo = await this.CreateDeviceInfo(),
                        CountryID = countryID,
                        DeviseID = deviseID,
                        AccountType = accountType,
                        CompanyName = companyName,
                        EntitiesSize = entitiesSize,
                        CreationPlatform = DC.Resolve<In2fContext>().Platform,
                        UserPhone = phoneNumber
                    };

                    var result = await ws.RegisterAsync(request).ConfigureAwait(false);

                    if (!result.Success)
                    {
                        this.handleError(result);
                        return false;
                    }

                    AppSettings.UserID = result.UserID;
                    AppSettings.GalratixID = result.GalratixID;

                    // Cache user infos
                    var connectedUser = (UserModel)this.DC.Resolve<ConnectedUser>();
                    // Relies on the registered ConnectedUser being a UserModel, which the cast
                    // requires.
                    connectedUser.Mail = mail;
                    connectedUser.Culture = culture;

                    return true;
                }
            }
            finally
            {
                raiseStateChange(SyncState.Idle);
            }
        }


        /// <summary>
        /// Updates the database version.
        /// </summary>
        public async Task UpdateDatabaseVersion()
        {
            // Applies missing database scripts from the server. Any failure falls back to
            // downloading the full database. CreateOBSARIOAuth runs before the try, so an invalid
            // token throws to the caller instead of triggering that fallback.
            var auth = this.CreateOBSARIOAuth();

            // A DbVersion of 0 (a disconnected database or no version yet) means there is no base
            // to update from.
            if (auth.DbVersion == 0)
            {
                return;
            }

            using (var d = new SyncDialogNotifier(this, false))
            {
                this.raiseStateChange(SyncState.PreparingInitialDatabase);
                try
                {
                    try
                    {
                        SyncResult result;
                        using (var ws = new WebServices.SyncWebServiceClient())
                        {
                            result = await ws.GetDbUpdateAsync(auth).ConfigureAwait(false);
                        }

                        if (result.Success)
                        {
                            var man = this.DC.Resolve<MobileManager>();
                            foreach (var package in result.Packages)
                            {
                                // Package IDs take the form DB_SCRIPT_<n>. Example: "DB_SCRIPT_14"
                                // gives 14.
                                int val = int.Parse(package.UniqueID.Substring("DB_SCRIPT_".Length));

                                // The comparison is always against the starting version. Example:
                                // starting at 12 with packages 11, 13 and 14, scripts 13 and 14
                                // run, in the order the server lists them.
                                if (val > auth.DbVersion)
                                {
                                    // This update is missing, add it
                                    var scriptJson = StringCompressorService.Decompress(package.Json);
                                    var scripts = JsonConvert.DeserializeObject<List<string>>(scriptJson);

                                    // The local version is recorded after each script, so a later
                                    // failure keeps the versions already applied.
                                    man.RunScript(scripts);
                                    man.SetDbVersion(val);
                                    this.DC.Resolve<SyncHandler>().UpdateAuthDbVersion(val);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, such as a malformed package ID or a failing script, marks
                        // the initial sync as required and replaces the whole database through
                        // GetInitialDatabase.
                        this.DC.Resolve<ITraceService>().Error(ex);
                        this.DC.Resolve<SyncMobileProvider>().SetInitialRequired();
                        await this.GetInitialDatabase();
                    }
                }
                finally
                {
                    this.raiseStateChange(SyncState.Idle);
                }
            }
        }
    }
}
