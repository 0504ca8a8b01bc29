/*
 * Builds the "my account" screen and runs the account switching behind it. StartSafeAsync calls
 * loadPreferences, which rebuilds three preference categories: the connected account with its
 * connectivity and last-sync summary, the other stored and delegated accounts, and logout. Account
 * buttons lead to onAccountSelected. From there, onSwitchToAccount or _OnDeleteAccount runs, and
 * the "add" button runs onAddNewAccount. Both connect flows share one order: sync, prompt,
 * snapshot and clear the session (clearCurrentUserSession), connect, load the database, then
 * reinitialise the app. Any failure after the snapshot goes through restorePreviousUserSession,
 * which relies on the shared previousUserSession, previousRealUserId and previousServerUrl fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Provider;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using Acr.UserDialogs;
using System.Windows.Input;
using telveTor.MvvmCross.Preference;
using System.Threading.Tasks;
using MvvmCross.Commands;
using obsario.Model.Models;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Provider;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Services;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Exceptions;
using obsario.Model.Enum;
using obsario.Mobile.Core.Services;
using System.Globalization;
using ZendaNoFramework;
using Microsoft.Maui.ApplicationModel;
using obsario.common.Helpers;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public class MyAccountViewModel : BaseViewModel
    {
        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private In2fContext context;

        [InjectField]
        private MobileManager mobileManager;

        [InjectField]
        private SyncHandler syncHandler;

        [InjectField]
        private SyncMobileHelper sync;

        [InjectField]
        private IUserDialogs userDialogs;

        [InjectField]
        private IOidcAuthenticationStorageService oidcAuthenticationStorageService;

        [InjectField]
        private IAvailableAccountService availableAccountService;

        /// <summary>
        /// A new command is created on every read of this property, and it navigates to the main
        /// view.
        /// </summary>
        public ICommand NavigateToReportList { get { return new MvxCommand(NavigateToMainView); } }

        /// <summary>
        /// Set from outside, and handed to PictureHandler.TakeNewPicture when the avatar is tapped,
        /// so the picture flow can request the permission for the chosen PictureMode.
        /// </summary>
        public Func<PictureMode, Task<bool>> GetPermissionFunc { get; set; }

        private void choosePictureForAvatar(Func<PictureMode, Task<bool>> GetPermissions = null)
        {
            // The callback wraps the returned DocumentFile in a MediaFile whose stream factory
            // returns documentFile.File, so loadPhotoAsync can read it like any picked photo.
            DC.Resolve<PictureHandler>().TakeNewPicture(PictureContext.Avatar, (Model.Models.DocumentFile documentFile) =>
            {
                Plugin.Media.Abstractions.MediaFile document = new Plugin.Media.Abstractions.MediaFile(string.Empty,
                    () => { return documentFile.File; }, null, null, null);
                loadPhotoAsync(document);
                return;
            }, GetPermissions);
        }

        public ICommand AvatarClick
        {
            get
            {
                return new MvxCommand(() =>
                {
                    choosePictureForAvatar(this.GetPermissionFunc);
                });
            }
        }

        /// <summary>
        /// Stores the picture as the new avatar, passing the current AvatarID to AddAvatar, then
        /// keeps the returned document ID in AppSettings, asks the view to refresh and requests a
        /// manual sync to upload it.
        /// </summary>
        private void loadPhotoAsync(Plugin.Media.Abstractions.MediaFile photo)
        {
            if (photo == null)
            {
                return;
            }
            using (var stream = photo.GetStream())
            {
                AppSettings.AvatarID = DC.Resolve<IDocumentManager>().AddAvatar(stream, connectedUser.AvatarID).ID;
                ViewCommand.Invoke("RefreshAvatar");
                DC.Resolve<SyncHandler>().RequestManualSync();
                photo.Dispose();
            }
            return;
        }

        private bool initialized;

        public bool Initialized
        {
            get
            {
                return initialized;
            }

            set
            {
                SetProperty(ref initialized, value, nameof(Initialized));
            }
        }

        /// <summary>
        /// Created once and reused; loadPreferences empties and refills it rather than replacing
        /// it, so bindings to Preferences stay valid.
        /// </summary>
        private readonly IMvxPreferenceGroup preferences = new MvxPreferenceGroup();
        public IMvxPreferenceGroup Preferences
        {
            get
            {
                return preferences;
            }
        }

        /// <summary>
        /// Initialized stays false until StartSafeAsync has built the preference list.
        /// </summary>
        public override void Prepare()
        {
            Initialized = false;

            // Set title
            Title = CoreHelper.MobileStrings("MY_ACCOUNTS");
        }



        protected override void StartSafeAsync()
        {
            loadPreferences();

            Initialized = true;
        }

        private MvxActionPreference namePref;
        MvxPreferenceCategory catAccounts;
        /// <summary>
        /// Rebuilds the whole screen from scratch on each call, so the categories appear in
        /// insertion order: connected account, other accounts, logout.
        /// </summary>
        private void loadPreferences()
        {
            ClearAllValidation();

            bool isConnected = DC.Resolve<IConnectivity>().IsConnected;

            // Starts with a line break so the last-sync time shows on its own line under the
            // online/offline state, converted from the stored value to local time.
            string message = "\r\n" + CoreHelper.MobileStrings("LAST_SYNC") + ": "
                + AppSettings.LastSyncv2.ToLocalTime().ToString();

            preferences.ClearPreferences();

            MvxPreferenceCategory categoryConnected = new MvxPreferenceCategory()
            {
                Title = CoreHelper.MobileStrings("CONNECTED_ACCOUNT")
            };
            preferences.AddPreference(categoryConnected);

            namePref = new MvxActionPreference()
            {
                Title = appManager.Translate("USER_MAIL"),
                Action = () => { }
            };
            string viaAccount = string.Empty;
            // A non-null real user means the session is acting for someone else, and the summary
            // then reads "<connected mail> via <real account mail>".
            AvailableAccount realAccount = availableAccountService.GetRealUser();
            if (realAccount != null)
            {
                viaAccount = " " + StringHelper.Parameterize(CoreHelper.MobileStrings("VIA_ACCOUNT"), new { realAccount.Mail });
            }
            namePref.Summary = connectedUser.Mail + viaAccount;

            categoryConnected.AddPreference(namePref);

            MvxActionPreference refreshDateSync = new MvxActionPreference()
            {
                Title = CoreHelper.MobileStrings("INTERNET_STATE"),
                Action = () => { }
            };
            refreshDateSync.Summary = (isConnected ? CoreHelper.MobileStrings("INTERNET_ONLINE") : CoreHelper.MobileStrings("INTERNET_OFFLINE")) + message;
            categoryConnected.AddPreference(refreshDateSync);

            catAccounts = new MvxPreferenceCategory()
            {
                Title = CoreHelper.MobileStrings("OTHER_ACCOUNTS")
            };
            preferences.AddPreference(catAccounts);

            string accountsJson = AppSettings.AvailableAccounts;
            List<AvailableAccount> accounts = null;
            if (!string.IsNullOrWhiteSpace(accountsJson))
            {
                accounts = JsonConvert.DeserializeObject<List<AvailableAccount>>(accountsJson);
                // Entries without a GalratixID are dropped from the list shown on screen; the stored
                // JSON is left untouched here.
                accounts?.RemoveAll(a => !a.GalratixID.HasValue);
            }
            if (accounts == null)
            {
                // With no stored or parsable list, the current account alone is used and written
                // back, so later add and delete calls find a list to deserialize.
                accounts = new List<AvailableAccount>() { new AvailableAccount { Mail = connectedUser.Mail, UserID = AppSettings.UserID, Url = AppSettings.ServerUrl, GalratixID = AppSettings.GalratixID } };
                AppSettings.AvailableAccounts = JsonConvert.SerializeObject(accounts, Formatting.None);
            }
            // RealUserID is 0 only when not acting through a delegated account (see
            // setUserSession), so delegated mailboxes are listed only for the user's own session.
            if (AppSettings.RealUserID == 0)
            {
                //Explicitement relu pour avoir les adresses mail à jour
                foreach (var item in mobileManager.GetPadawanMails())
                {
                    // Delegated entries get a negated ID as their marker: an item with ID 42 is
                    // stored as UserID -42, shown with the wingman label, and switched to with
                    // Math.Abs, giving 42 again.
                    accounts.Add(new AvailableAccount { Mail = item.Mail, UserID = (item.ID * -1), Url = AppSettings.ServerUrl, GalratixID = item.GalratixID });
                }
            }

            // The connected account is already shown in the first category, so it is left out of
            // the buttons.
            var configuredAccounts = accounts.Where(m => m.UserID != connectedUser.ID).ToList();

            List<MvxActionPreference> preferenceButtons = new List<MvxActionPreference>();

            foreach (AvailableAccount acc in configuredAccounts)
            {
                string accountLabel = string.Empty;

                // The server URL is added to the label only for accounts on another server than
                // the current one.
                if (acc.Url != AppSettings.ServerUrl)
                {
                    accountLabel = $" [{acc.Url}]";
                }

                var isDelegatedAccount = acc.UserID < 0;
                if (isDelegatedAccount)
                {
                    accountLabel += $" ({appManager.Translate("WINGMAN_TITLE_LIST")})";
                }

                MvxActionPreference accountButton = new MvxActionPreference()
                {
                    Title = acc.Mail + accountLabel,
                    Action = () => { onAccountSelected(acc); }
                };
                preferenceButtons.Add(accountButton);
            }

            MvxActionPreference addAccountButton = new MvxActionPreference()
            {
                Title = CoreHelper.MobileStrings("ADD_NEW_ACCOUNT"),
                Action = () => { onAddNewAccount(); }
            };
            preferenceButtons.Add(addAccountButton);
            catAccounts.AddPreferences(preferenceButtons.AsEnumerable());

            // Disconnection
            MvxPreferenceCategory categoryLogout = new MvxPreferenceCategory()
            {
                Title = appManager.Translate("LOGOUT")
            };
            preferences.AddPreference(categoryLogout);

            MvxActionPreference buttonLogout = new MvxActionPreference()
            {
                Title = appManager.Translate("LOGOUT"),
                Action = () =>
                {
                    // The user is sent to login only when the confirm dialog returns OK; cancel
                    // does nothing.
                    UserDialogs.Instance.Confirm(new ConfirmConfig()
                    {
                        CancelText = appManager.Translate("CANCEL"),
                        OkText = appManager.Translate("OK"),
                        Message = CoreHelper.MobileStrings("LOGOUT_MESSAGE"),
                        OnAction = (r) =>
                        {
                            if (r)
                            {
                                MainViewMessenger.RaiseGoToLogin();
                            }
                        }
                    });
                }
            };
            categoryLogout.AddPreference(buttonLogout);

            // Raised on the main thread so the bound view picks up the rebuilt list even when this
            // runs off the UI thread.
            InvokeOnMainThread(() => { RaiseAllPropertiesChanged(); });
        }

        /// <summary>
        /// Flow: sync, ask for the email, pick the environment, fetch the auth method, ask for a
        /// password unless OIDC applies, then clear the session and connect. An empty or cancelled
        /// email, or one without both '@' and '.', stops it before anything changes.
        /// </summary>
        private async Task onAddNewAccount()
        {
            await doSync();
            string email = await askEmail();
            if (string.IsNullOrWhiteSpace(email) || !email.Contains('@') || !email.Contains('.'))
            {
                return;
            }

            // Saved before _SelectTargetEnvironment may switch servers, so every abort path can
            // switch back.
            previousServerUrl = AppSettings.ServerUrl;
            email = _SelectTargetEnvironment(email);

            try
            {
                AvailableAuthMethodResult authMethod;
                using (new SyncDialogNotifier(sync, false))
                {
                    authMethod = await sync.GetAuthMethodAsync(email);
                    // No session has been cleared at this point, so only the server URL is
                    // reverted.
                    if (authMethod == null)
                    {
                        CoreHelper.SwitchToEnvironmentUrl(previousServerUrl);
                        return;
                    }
                }

                // OIDC is used when the method is SSO but not integrated; every other case goes
                // through a password.
                bool isOidcAuth = authMethod.Sso && !authMethod.Integrated;
                string password = string.Empty;
                if (!isOidcAuth)
                {
                    password = await askPassword(email);
                    if (string.IsNullOrWhiteSpace(password))
                    {
                        CoreHelper.SwitchToEnvironmentUrl(previousServerUrl);
                        return;
                    }
                }

                // The current session is cleared only after every prompt has been answered, so
                // cancelling the email, auth-method or password step leaves the user signed in, on
                // the server they were on.
                await clearCurrentUserSession();
                using (new SyncDialogNotifier(sync, false))
                {
                    bool connected;
                    if (isOidcAuth)
                    {
                        var cultureCode = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                        // Unlike the switch flow, the add flow passes ignoreDeviceValidation: true
                        // to OidcConnect.
                        connected = await sync.OidcConnect(cultureCode,
                            email, authMethod.Authority, authMethod.ClientId, authMethod.Scope, ignoreDeviceValidation: true);
                    }
                    else
                    {
                        connected = await sync.Connect(CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower(),
                            email, password, false, true);
                    }

                    if (!connected)
                    {
                        // A failed connect puts the snapshot taken by clearCurrentUserSession
                        // back, along with the server URL.
                        await restorePreviousUserSession();
                        return;
                    }

                    // UserID and GalratixID are read from AppSettings because a successful connect
                    // has just filled them in for the new account.
                    AvailableAccount account = new AvailableAccount { Mail = email, UserID = AppSettings.UserID, Url = AppSettings.ServerUrl, GalratixID = AppSettings.GalratixID };
                    // The account is recorded before connectToAccount;
                    // _AddAccountToAvailableAccounts leaves delegated entries out of the stored
                    // JSON.
                    _AddAccountToAvailableAccounts(account);
                    await connectToAccount(account);
                }

                // previousUserSession still holds the account that was left, so its cached files
                // are deleted only after the new account is connected.
                clearPreviousUserSessionDiskCache(previousUserSession.UserId);
                await reloadMainView();
            }
            catch (Exception ex)
            {
                // Failures from the connect, the account switch or the initial database download
                // end here, and the old session is restored before the error is reported.
                await restorePreviousUserSession();
                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// Delegated accounts (see IsDelegatedAccount) get only the login option; other accounts
        /// can also be deleted from the list.
        /// </summary>
        private void onAccountSelected(AvailableAccount acc)
        {
            List<ActionSheetOption> optionList = new List<ActionSheetOption>();

            optionList.Add(new ActionSheetOption(appManager.Translate("LOGIN"), () => { onSwitchToAccount(acc); }));
            if (!acc.IsDelegatedAccount())
            {
                optionList.Add(new ActionSheetOption(appManager.Translate("DELETE"), () => { _OnDeleteAccount(acc); }));
            }
            userDialogs.ActionSheet(new ActionSheetConfig()
            {
                Title = acc.Mail,
                Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                Options = optionList
            });
        }

        /// <summary>
        /// Removes every stored entry whose Mail equals the selected one, then saves only entries
        /// with a positive UserID, so negated delegated IDs are never written back.
        /// </summary>
        private static void _OnDeleteAccount(AvailableAccount acc)
        {
            var list = JsonConvert.DeserializeObject<List<AvailableAccount>>(AppSettings.AvailableAccounts);
            try
            {
                list.RemoveAll(a => a.Mail == acc.Mail);
                // Avoid save of delegated account into available accounts list because
                // WingMann account is readded by sync
                AppSettings.AvailableAccounts = JsonConvert.SerializeObject(list.Where(a => a.UserID > 0), Formatting.None);
            }
            catch { }
        }

        /// <summary>
        /// Unlike the add flow, the session is cleared right after confirmation, before the auth
        /// method is fetched. Every failure inside the try therefore goes through
        /// restorePreviousUserSession.
        /// </summary>
        private async Task onSwitchToAccount(AvailableAccount targetAccount)
        {
            // Always sync for security reasons
            await doSync();
            if (!await confirmSwitchToAccount(targetAccount))
            {
                return;
            }
            previousServerUrl = AppSettings.ServerUrl;
            try
            {
                await clearCurrentUserSession();
                using (new SyncDialogNotifier(sync, false))
                {
                    // Delegated accounts skip authentication here: they are reached through the
                    // current user's access, and setUserSession records that user as RealUserID.
                    if (!targetAccount.IsDelegatedAccount())
                    {
                        AvailableAuthMethodResult authMethod = await sync.GetAuthMethodAsync(targetAccount.Mail);
                        if(authMethod == null)
                        {
                            await restorePreviousUserSession();
                            return;
                        }

                        bool isOidc = authMethod.Sso && !authMethod.Integrated;
                        if (isOidc)
                        {
                            var cultureCode = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                            // Reuses isOidc: after this call it is true only when OIDC was
                            // required and the connect failed. Password accounts move on without a
                            // new login.
                            isOidc = !await sync.OidcConnect(cultureCode,
                                targetAccount.Mail, authMethod.Authority, authMethod.ClientId, authMethod.Scope);
                        }
                        
                        if (isOidc)
                        {
                            await restorePreviousUserSession();
                            return;
                        }
                    }

                    // The stored URL selects a known environment when it is a key of
                    // EnvironmentsUrls; any other value falls back to production.
                    if (CoreHelper.EnvironmentsUrls.ContainsKey(targetAccount.Url))
                    {
                        CoreHelper.SwitchToEnvironmentUrl(targetAccount.Url);
                    }
                    else
                    {
                        CoreHelper.SwitchToProdUrl();
                    }
                    // Must run while previousUserSession is set, because a delegated account reads
                    // the previous user ID from it.
                    setUserSession(targetAccount);
                    await connectToAccount(targetAccount);
                }

                clearPreviousUserSessionDiskCache(previousUserSession.UserId);
                await reloadMainView();
            }
            catch (Exception ex)
            {
                await restorePreviousUserSession();
                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// A snapshot of every AppSettings value and the OIDC data that clearCurrentUserSession
        /// wipes, so a failed switch can be undone.
        /// </summary>
        private sealed record UserSession(int UserId, Guid? GalratixId, string AuthToken, DateTime AuthTokenExpiration, bool AuthUsingOidc, OidcAuthenticationInfo OidcAuthenticationInfo);

        private UserSession previousUserSession { get; set; }

        /// <summary>
        /// Kept apart from the snapshot, because clearCurrentUserSession resets RealUserID to 0 as
        /// well.
        /// </summary>
        private int previousRealUserId;

        /// <summary>
        /// The server setting before an account's environment was selected.
        /// </summary>
        private string previousServerUrl;

        /// <summary>
        /// Switches back to the previous server, then undoes clearCurrentUserSession field by field
        /// and drops the snapshot, so it can run only once per clear. A failure before the clear
        /// (no snapshot yet) only switches back the server.
        /// </summary>
        private async Task restorePreviousUserSession()
        {
            CoreHelper.SwitchToEnvironmentUrl(previousServerUrl);
            if (previousUserSession == null)
            {
                return;
            }
            AppSettings.AuthToken = previousUserSession.AuthToken;
            AppSettings.AuthTokenExpirationDatev2 = previousUserSession.AuthTokenExpiration;
            AppSettings.UserID = previousUserSession.UserId;
            AppSettings.GalratixID = previousUserSession.GalratixId;
            AppSettings.AuthUsingOidc = previousUserSession.AuthUsingOidc;
            AppSettings.RealUserID = previousRealUserId;
            await oidcAuthenticationStorageService.SaveAsync(previousUserSession.OidcAuthenticationInfo);
            previousUserSession = null;
        }

        /// <summary>
        /// Must run before any connect attempt: it snapshots the current session into
        /// previousUserSession, which restorePreviousUserSession and
        /// clearPreviousUserSessionDiskCache both read afterwards. Calling restore without a prior
        /// clear only switches back the server.
        /// </summary>
        private async Task clearCurrentUserSession()
        {
            var oidcInfo = await oidcAuthenticationStorageService.GetAsync();
            // The snapshot is taken before anything is cleared; taking it afterwards would make
            // restore write back the cleared values.
            previousUserSession = new UserSession(AppSettings.UserID, AppSettings.GalratixID, AppSettings.AuthToken, AppSettings.AuthTokenExpirationDatev2, AppSettings.AuthUsingOidc, oidcInfo);
            previousRealUserId = AppSettings.RealUserID;
            AppSettings.RealUserID = 0;
            AppSettings.AuthToken = string.Empty;
            // An empty token with an expiry one day in the past leaves the old credentials
            // unusable for any request made before the new connect.
            AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.AddDays(-1);
            oidcAuthenticationStorageService.ClearAsync();
            DC.Resolve<IWebAppAuthenticationService>().ClearCookie();
            CoreHelper.ResetConnectedUser();
        }

        private async Task connectToAccount(AvailableAccount account)
        {
            (DC.Resolve<IDbProvider>() as SQLiteDbProvider).Dispose();
            // Math.Abs turns a negated delegated ID back into the real user ID; positive IDs pass
            // unchanged.
            bool gotSync = await sync.SwitchToAccount(account.Mail, Math.Abs(account.UserID));

            if (!gotSync)
            {
                // Throwing hands the failure to the caller's catch, which restores the previous
                // session and reports the error.
                throw new SyncException(obsarioErrorCode.ERR_InfoIncorrect);
            }

            await sync.GetInitialDatabase(false, false, account.Mail);
        }

        private void clearPreviousUserSessionDiskCache(int userId)
        {
            // For user 17 this deletes "user_17.json_v2" and "wuser_17.json_v2".
            string fileName = $"user_{userId}.json_v2";
            IFileSystemService fileSystem = DC.Resolve<IFileSystemService>();
            fileSystem.DeleteFile(fileName, true);
            fileSystem.DeleteFile("w" + fileName, true);
        }

        private async Task<string> askEmail()
        {
            // The prompt answers through a callback, so a TaskCompletionSource turns it into an
            // awaitable result. Cancel yields an empty string, which the caller treats as abort.
            var tcs = new TaskCompletionSource<string>();
            await InvokeOnMainThreadAsync(() =>
            {
                userDialogs.Prompt(new PromptConfig()
                {
                    Title = appManager.Translate("USER_MAIL"),
                    Placeholder = appManager.Translate("USER_MAIL"),
                    InputType = InputType.Email,
                    CancelText = appManager.Translate("CANCEL"),
                    OkText = appManager.Translate("NEXT") + " >",
                    OnAction = result => tcs.SetResult(result.Ok ? result.Text : string.Empty)
                });
            });
            return await tcs.Task;
        }

        private async Task<string> askPassword(string email)
        {
            // Same pattern as askEmail, with the email shown as the message and masked input;
            // cancel also yields an empty string.
            var tcs = new TaskCompletionSource<string>();
            await InvokeOnMainThreadAsync(() =>
            {
                userDialogs.Prompt(new PromptConfig
                {
                    Title = appManager.Translate("PASSWORD"),
                    Placeholder = appManager.Translate("PASSWORD"),
                    Message = email,
                    InputType = InputType.Password,
                    CancelText = appManager.Translate("CANCEL"),
                    OkText = appManager.Translate("LOGIN"),
                    OnAction = result => tcs.SetResult(result.Ok ? result.Text : string.Empty)
                });
            });
            return await tcs.Task;
        }

        /// <summary>
        /// Shows the syncing dialog while a manual sync runs. Exceptions propagate, and in
        /// onAddNewAccount this call sits outside the try, so a failed sync aborts before any
        /// session change.
        /// </summary>
        private async Task doSync()
        {
            using (new SyncDialogNotifier(sync, false))
            {
                sync.DisplayDialog(SyncState.Syncing);
                try
                {
                    await syncHandler.RequestManualSync();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the stored JSON, appends the account and saves the list without delegated entries.
        /// </summary>
        private static void _AddAccountToAvailableAccounts(AvailableAccount account)
        {
            var list = JsonConvert.DeserializeObject<List<AvailableAccount>>(AppSettings.AvailableAccounts);
            list.Add(account);
            // Avoid save of delegated account into available accounts list because
            // WingMann account is readded by sync
            AppSettings.AvailableAccounts = JsonConvert.SerializeObject(list.Where(a => !a.IsDelegatedAccount()), Formatting.None);
        }

        /// <summary>
        /// When the login names a known environment, that environment is selected and its
        /// ".obsario{env}" marker is removed from the login before it is used; dev accounts switch
        /// to the sandbox instead. The URL change happens before any network call for this login.
        /// </summary>
        private static string _SelectTargetEnvironment(string login)
        {
            string env = CoreHelper.GetEnvironmentName(login);
            if (!string.IsNullOrEmpty(env) && CoreHelper.EnvironmentsUrls.ContainsKey(env))
            {
                CoreHelper.SwitchToEnvironmentUrl(env);
                // For a hypothetical env "qa", the pattern ".obsarioqa" is removed wherever it
                // appears in the login, in any letter case.
                login = Regex.Replace(login, $".obsario{env}", string.Empty, RegexOptions.IgnoreCase);
            }
            else if (App.DevAccount.Contains(login.ToLower()))
            {
                // The dev account check compares the lower-cased login.
                CoreHelper.SwitchToSandboxUrl();
            }

            return login;
        }

        private void setUserSession(AvailableAccount account)
        {
            // For a delegated account the user who was signed in becomes RealUserID and the
            // target's ID is made positive; for own accounts RealUserID goes back to 0.
            AppSettings.RealUserID = account.IsDelegatedAccount() ? previousUserSession.UserId : 0;
            AppSettings.UserID = Math.Abs(account.UserID);
            AppSettings.GalratixID = account.GalratixID;
        }

        private async Task reloadMainView()
        {
            await CoreHelper.ReinitApplication();
            // Waits 150 ms after ReinitApplication before navigating to the main view.
            await Task.Delay(150);
            NavigateToMainView();
        }

        private Task<bool> confirmSwitchToAccount(AvailableAccount acc)
        {
            // The confirm dialog runs on the main thread, and the task completes with true only
            // when YES is chosen.
            return MainThread.InvokeOnMainThreadAsync(() => 
            {
                return userDialogs.ConfirmAsync(new ConfirmConfig
                {
                    Title = appManager.Translate("LOGIN"),
                    Message = string.Format(CoreHelper.MobileStrings("SWITCH_ACCOUNT_MESSAGE"), acc.Mail),
                    CancelText = appManager.Translate("NO"),
                    OkText = appManager.Translate("YES")
                });
            });
        }
    }
}
