/*
 * Backs the About screen. It shows the app and database version, holds toggles for sync, OCR,
 * camera and theme options, and exposes commands for support mail, bug reports, the store,
 * external documentation and resetting tutorials. Start loads every value on a background task,
 * writing backing fields directly, and then notifies bindings. Toggles the user changes later go
 * through setters that persist to AppSettings or to the connected user's parameters, which are
 * saved through the user manager. Tapping the version quickly several times can unlock developer
 * options after a text prompt. Private helpers copy the local database, download a database for a
 * given UserID and MobileID, and probe network reachability.
 */
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using obsario.Mobile.Provider;
using obsario.Provider;
using obsario.Mobile.Core.Services;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using System.Threading.Tasks;
using System.Net.Http;
using obsario.SharedConfiguration;
using System.IO;
using obsario.Services;
using System.Windows.Input;
using obsario.Model;
using obsario;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public class AboutViewModel : BaseViewModel
    {
        /// <summary>
        /// Defaults until Start's background task overwrites them. Both sync flags start true, and
        /// both documentation strings start empty, so ShowDocumentation is false before loading.
        /// </summary>
        string _AppVersion = string.Empty;
        bool _AutoSync = true;
        bool _LogSyncTime = true;
        string _DocumentationName = string.Empty;
        string _DocumentationUrl = string.Empty;

        public string AppVersion
        {
            get
            {
                return _AppVersion;
            }
            set
            {
                _AppVersion = value;
                RaisePropertyChanged(() => AppVersion);
            }
        }

        bool _ShowDevOptions;
        public bool ShowDevOptions
        {
            get
            {
                return _ShowDevOptions;
            }
            set
            {
                _ShowDevOptions = value;
                RaisePropertyChanged(() => ShowDevOptions);
            }
        }

        /// <summary>
        /// Persists to AppSettings only when the value actually changes, so binding the same value
        /// again writes nothing.
        /// </summary>
        public bool AutoSyncEnabled
        {
            get
            {
                return _AutoSync;
            }
            set
            {
                if (value != _AutoSync)
                {
                    _AutoSync = value;
                    RaisePropertyChanged(() => AutoSyncEnabled);
                    AppSettings.AutoSyncEnabled = value;
                }
            }
        }

        /// <summary>
        /// Same guard as AutoSyncEnabled: only a changed value reaches AppSettings.LogSyncTime.
        /// </summary>
        public bool LogSyncTime
        {
            get
            {
                return _LogSyncTime;
            }
            set
            {
                if (value != _LogSyncTime)
                {
                    _LogSyncTime = value;
                    RaisePropertyChanged(() => LogSyncTime);
                    AppSettings.LogSyncTime = value;
                }
            }
        }

        bool _SyncRequired;
        /// <summary>
        /// Only a changed value is written to AppSettings.IsSyncRequired and raised to bindings.
        /// </summary>
        public bool SyncRequired
        {
            get
            {
                return _SyncRequired;
            }
            set
            {
                if (value != _SyncRequired)
                {
                    _SyncRequired = value;
                    RaisePropertyChanged(() => SyncRequired);
                    AppSettings.IsSyncRequired = value;
                }
            }
        }

        public string DocumentationName
        {
            get
            {
                return _DocumentationName;
            }
            set
            {
                _DocumentationName = value;
                RaisePropertyChanged(() => DocumentationName);
            }
        }

        public string DocumentationUrl
        {
            get
            {
                return _DocumentationUrl;
            }
            set
            {
                _DocumentationUrl = value;
                RaisePropertyChanged(() => DocumentationUrl);
            }
        }

        /// <summary>
        /// Computed, with no change notification of its own; the Documentation setters raise only
        /// their own names, so it refreshes through the RaiseAllPropertiesChanged calls in Start.
        /// Null and empty count alike, so a null URL from the company hides the entry.
        /// </summary>
        public bool ShowDocumentation
        {
            get
            {
                return !string.IsNullOrEmpty(DocumentationUrl) && !string.IsNullOrEmpty(DocumentationName);
            }
        }

        /// <summary>
        /// Start and the camera setters use connectedUser, and the dialogs and Start use
        /// appManager, without null checks.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IUserManager userManager;

        [InjectField]
        private obsario.Manager.IAppManager appManager;

        [InjectField]
        private In2fContext context;

        /// <summary>
        /// Within this class only getDatabase reads UserID and MobileID, to build the auth token
        /// and to set AppSettings.UserID.
        /// </summary>
        int _UserID;
        public int UserID
        {
            get { return _UserID; }
            set
            {
                _UserID = value;
                RaisePropertyChanged(() => UserID);
            }
        }
        int _MobileID;
        public int MobileID
        {
            get { return _MobileID; }
            set
            {
                _MobileID = value;
                RaisePropertyChanged(() => MobileID);
            }
        }

        /// <summary>
        /// Each read builds a new command. It opens ContactSupportViewModel with a localized title
        /// and a hint into which the support contact from GlobalSettings is formatted, then waits
        /// for that screen's result.
        /// </summary>
        public ICommand ContactUs
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    ContactSupportViewModel.NavigationParameter parameter = new ContactSupportViewModel.NavigationParameter
                    {
                        Title = CoreHelper.MobileStrings("CONTACT_US_ITEM_TITLE"),
                        Hint = string.Format(CoreHelper.MobileStrings("CONTACT_US_ITEM_SUBTITLE_2"), GlobalSettings.Instance.ExpeditorSupport),
                    };
                    // The callback sends result.Object and result.Message as a help email. A
                    // failure goes to HandleException instead of escaping the command.
                    await this.ShowViewModelForResult<ContactSupportViewModel, ContactSupportViewModel.NavigationParameter, ContactSupportViewModel.NavigationResult>(parameter, async result =>
                    {
                        try
                        {
                            await CoreHelper.SendHelpEmail(result.Object, result.Message, CoreHelper.MobileStrings("SEND_HELP_MAIL_OK"));
                        }
                        catch (Exception ex)
                        {
                            ex.HandleException();
                        }
                    });
                });
            }
        }

        /// <summary>
        /// Like the other command properties, each read returns a new command instance.
        /// </summary>
        public ICommand BugReport
        {
            get
            {
                return new MvxCommand(() => { CoreHelper.SendEmptyBugReport(); });
            }
        }

        public ICommand OpenStore
        {
            get
            {
                return new MvxCommand(onOpenStore);
            }
        }

        public ICommand ExternalDocumentation
        {
            get
            {
                return new MvxCommand(onExternalDocumentation);
            }
        }

        public ICommand VersionClick
        {
            get
            {
                return new MvxCommand(onVersionClick);
            }
        }

        public ICommand ShowOcrHelp
        {
            get
            {
                return new MvxCommand(() => { ShowViewModel<OcrHelpViewModel>(); });
            }
        }

        public ICommand ResetTutorials
        {
            get
            {
                return new MvxCommand(onResetTutorials);
            }
        }

        public ICommand ShowLastOctResult
        {
            get
            {
                return new MvxCommand(() => { CoreHelper.ShowLastOcrResult(); });
            }
        }

        public ICommand SelectCameraMode
        {
            get
            {
                return new MvxCommand(onSelectCameraMode);
            }
        }

        /// <summary>
        /// Unlike the guarded toggles, this setter writes AppSettings and raises the change on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        bool _DisplayOcrResultInExpense;
        public bool DisplayOcrResultInExpense
        {
            get
            {
                return _DisplayOcrResultInExpense;
            }
            set
            {
                _DisplayOcrResultInExpense = value;
                AppSettings.OcrDisplayResultInExpense = value;
                RaisePropertyChanged(() => DisplayOcrResultInExpense);
            }
        }

        bool _UseLegacyCamera;
        /// <summary>
        /// Stored as a user parameter through bool.ToString, giving "True" or "False", and read
        /// back in Start with GetBooleanParameter. Each real change saves the whole connected user
        /// through userManager.
        /// </summary>
        public bool UseLegacyCamera
        {
            get
            {
                return _UseLegacyCamera;
            }
            set
            {
                if (value != _UseLegacyCamera)
                {
                    _UseLegacyCamera = value;
                    connectedUser.SetParameter(UserParameters.UseLegacyCamera, value.ToString());
                    userManager.Save(connectedUser);
                    RaisePropertyChanged(() => UseLegacyCamera);
                }
            }
        }

        string _CameraMode;
        /// <summary>
        /// Holds the mode name chosen in onSelectCameraMode. A different value is saved to the
        /// user's parameters at once; an equal one is ignored, so choosing the current mode again
        /// saves nothing.
        /// </summary>
        public string CameraMode
        {
            get
            {
                return _CameraMode;
            }
            set
            {
                if (value != _CameraMode)
                {
                    _CameraMode = value;
                    connectedUser.SetParameter(UserParameters.CameraMode, value);
                    userManager.Save(connectedUser);
                    RaisePropertyChanged(() => CameraMode);
                }
            }
        }

        /// <summary>
        /// Guarded like AutoSyncEnabled: only a change reaches AppSettings.OcrCloudEnabled.
        /// </summary>
        bool _CloudOcrEnabled;
        public bool CloudOcrEnabled
        {
            get
            {
                return _CloudOcrEnabled;
            }
            set
            {
                if (value != _CloudOcrEnabled)
                {
                    _CloudOcrEnabled = value;
                    AppSettings.OcrCloudEnabled = value;
                    RaisePropertyChanged(() => CloudOcrEnabled);
                }
            }
        }

        /// <summary>
        /// Only a change is written to AppSettings.ThemeOverlayEnabled and raised.
        /// </summary>
        bool _ThemeOverlayEnabled;
        public bool ThemeOverlayEnabled
        {
            get
            {
                return _ThemeOverlayEnabled;
            }
            set
            {
                if (value != _ThemeOverlayEnabled)
                {
                    _ThemeOverlayEnabled = value;
                    AppSettings.ThemeOverlayEnabled = value;
                    RaisePropertyChanged(() => ThemeOverlayEnabled);
                }
            }
        }

        /// <summary>
        /// State for the hidden tap sequence on the version. clickDelay is the largest gap in
        /// milliseconds between taps that still counts, clickLast holds Environment.TickCount at
        /// the last tap, and clickCount holds the taps that followed within that gap.
        /// </summary>
        const int clickDelay = 1000;
        int clickLast;
        int clickCount;
        public override void Start()
        {
            base.Start();
            this.Title = CoreHelper.MobileStrings("ABOUT");

            // Loading runs off the UI thread. Only AppVersion goes through its setter. The other
            // values are written straight to their fields, and bindings are then notified of all
            // properties at once.
            Task.Run(() =>
            {
                // For example, platform version "2.3.1" with database version 42 gives "2.3.1 (db
                // 42)".
                AppVersion = DC.Resolve<IPlatformInfoService>().GetAppVersion() + " (db " + DC.Resolve<MobileManager>().GetDbVersion().ToString() + ")";
                // Writing fields rather than properties keeps the guarded setters from sending the
                // loaded values back to AppSettings or saving the user again.
                this._ShowDevOptions = AppSettings.DevSettings;
                this._AutoSync = AppSettings.AutoSyncEnabled;
                this._LogSyncTime = AppSettings.LogSyncTime;
                this._SyncRequired = AppSettings.IsSyncRequired;
                this._DisplayOcrResultInExpense = AppSettings.OcrDisplayResultInExpense;
                this._UseLegacyCamera = connectedUser.GetBooleanParameter(UserParameters.UseLegacyCamera);
                this._CloudOcrEnabled = AppSettings.OcrCloudEnabled;
                this._ThemeOverlayEnabled = AppSettings.ThemeOverlayEnabled;
                this._CameraMode = connectedUser.GetParameter(UserParameters.CameraMode);
                // The first notification shows the local settings without waiting for the company
                // lookup below.
                RaiseAllPropertiesChanged();
                // connectedUser.CompanyID must have a value. Value on an empty nullable throws,
                // and the documentation fields then keep their empty defaults.
                CompanyModel companyModel = appManager.GetCompany(connectedUser.CompanyID.Value, null);
                // The name falls back to empty, but the URL may stay null. The second notification
                // below is what refreshes ShowDocumentation.
                this._DocumentationName = companyModel.ExternalDocumentationName ?? string.Empty;
                this._DocumentationUrl = companyModel.ExternalDocumentationUrl;
                RaiseAllPropertiesChanged();
            });
        }

        void onOpenStore()
        {
            CoreHelper.OpenStore(false);
        }

        void onExternalDocumentation()
        {
            // Passes DocumentationUrl as loaded in Start, which is null if the company provided
            // none.
            DC.Resolve<IShareService>().OpenWebBrowser(this.DocumentationUrl);
        }

        void onVersionClick()
        {
            // Taps are ignored once developer options are on.
            if (!_ShowDevOptions)
            {
                // A tap within clickDelay of the previous one extends the sequence; a slower tap
                // restarts the count at zero, so the first tap of a burst counts as 0. Trace:
                // eleven taps, each under one second after the last, give counts 0, 1, … 10, and
                // the prompt opens on the eleventh.
                if (clickLast + clickDelay > Environment.TickCount)
                {
                    clickCount++;
                }
                else
                {
                    clickCount = 0;
                }
                clickLast = Environment.TickCount;

                // The test is equality, so further taps in the same burst (counts 11, 12, …) do
                // not reopen the prompt. Only a pause and a new burst can reach 10 again.
                if (clickCount == 10)
                {
                    UserDialogs.Instance.Prompt(new PromptConfig()
                    {
                        InputType = InputType.Default,
                        IsCancellable = true,
                        OkText = appManager.Translate("OK"),
                        CancelText = appManager.Translate("CANCEL"),
                        OnAction = r =>
                        {
                            // Developer options turn on only when the prompt is confirmed and the
                            // text matches the fixed value exactly, case included. The flag is
                            // also saved in AppSettings, so Start shows the options on later
                            // visits.
                            if (r.Ok && r.Text == "DEV_OPTIONS_PASSWORD")
                            {
                                this.ShowDevOptions = true;
                                AppSettings.DevSettings = true;
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Copies the current user's database file, named from AppSettings.UserID, to a fixed-name
        /// file. It reads the whole file into memory and writes it back out from a stream.
        /// </summary>
        void onBackupDB()
        {
            var fs = DC.Resolve<IFileSystemService>();

            using (var stream = new MemoryStream(fs.Read("OBSARIO_" + AppSettings.UserID + ".db", true)))
            {
                fs.WriteFile("OBSARIO_DB.db", stream, false);
            }
        }

        /// <summary>
        /// Clears each listed first-run hint flag and zeroes the expense and OCR-failure counters,
        /// so hints tied to those flags and counts can appear again.
        /// </summary>
        void onResetTutorials()
        {
            AppSettings.IsTutoFirstExpenseShown = false;
            AppSettings.IsTutoOcrDoneShown = false;
            AppSettings.IsTutoReportsWelcomeShown = false;
            AppSettings.IsTutoThirdExpenseShown = false;
            AppSettings.ExpenseCount = 0;
            AppSettings.OcrFailureCount = 0;
            AppSettings.IsPleaseCommentShown = false;
            AppSettings.OcrBadNetworkShown = false;
            AppSettings.IsOcrHintStadardExpenseShown = false;
            AppSettings.IsTutoAdvancePaymentShow = false;
            AppSettings.IsTutoExpensePendingsShow = false;
            AppSettings.IsTutoNotificationOptinsTabShown = false;
        }

        /// <summary>
        /// Downloads an initial database as the user given by UserID and MobileID. Automatic sync
        /// is switched off first and is not turned back on here.
        /// </summary>
        async Task getDatabase()
        {
            AppSettings.AutoSyncEnabled = false;

            // The token is a fixed prefix followed by UserID and MobileID, separated by
            // semicolons; UserID 12 and MobileID 7 give "prefix;12;7".
            AppSettings.AuthToken = "DEBUG_TOKEN;" + this.UserID + ";" + this.MobileID;

            try
            {
                var syncHelper = DC.Resolve<SyncMobileHelper>();
                // AppSettings.UserID is switched inside the notifier's using block, right before
                // the download. The dialog notifier is disposed whether the download succeeds or
                // throws.
                using (var syncDialog = new SyncDialogNotifier(syncHelper))
                {
                    AppSettings.UserID = this.UserID;
                    await syncHelper.GetInitialDatabase(true, true);
                }
            }
            catch (Exception ex)
            {
                CoreHelper.HandleException(ex);
            }
        }

        /// <summary>
        /// Probes two addresses one after the other: the configured front URL and then a fixed
        /// public site. Each probe has its own 5-second timeout, and the second runs whatever the
        /// first returned.
        /// </summary>
        async Task onCheckInternet()
        {
            string url = GlobalSettings.Instance.Urls.ObsarioFront;
            try
            {
                using (var http = new HttpClient(DC.Resolve<IHttpClientHandlerFactory>().GetHttpClientHandler()))
                {
                    // Any HTTP status, error codes included, reaches the success alert. Only
                    // failures to get a response, including the timeout, which surfaces as a
                    // cancellation exception, reach the catch block.
                    var response = await http.GetAsync(url, new System.Threading.CancellationTokenSource(TimeSpan.FromMilliseconds(5000)).Token);
                    // The success alert is marshalled to the main thread; the failure alert in the
                    // catch is shown directly from whichever thread the await resumed on.
                    InvokeOnMainThread(() =>
                    {
                        UserDialogs.Instance.Alert(new AlertConfig
                        {
                            Message = "Response: " + response.StatusCode.ToString(),
                            OkText = "OK",
                            Title = url
                        });
                    });

                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    Message = ex.GetType().Name + " : " + ex.Message,
                    OkText = "OK",
                    Title = url
                });

            }
            // url is reassigned, so the alerts below use the second address as their title.
            url = "https://www.google.fr";
            try
            {
                using (var http = new HttpClient(DC.Resolve<IHttpClientHandlerFactory>().GetHttpClientHandler()))
                {
                    var response = await http.GetAsync(url, new System.Threading.CancellationTokenSource(TimeSpan.FromMilliseconds(5000)).Token);
                    InvokeOnMainThread(() =>
                    {
                        UserDialogs.Instance.Alert(new AlertConfig
                        {
                            Message = "Response: " + response.StatusCode.ToString(),
                            OkText = "OK",
                            Title = url
                        });
                    });
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    Message = ex.GetType().Name + " : " + ex.Message,
                    OkText = "OK",
                    Title = url
                });

            }


        }

        /// <summary>
        /// Legacy and Cropping are offered on every platform, Camera2 only on Android. Picking one
        /// assigns CameraMode, whose setter saves it to the user's parameters when it differs.
        /// </summary>
        void onSelectCameraMode()
        {
            List<ActionSheetOption> buttonsConfig = new List<ActionSheetOption>()
            {
                new ActionSheetOption("Legacy", () => CameraMode = "Legacy"),
                new ActionSheetOption("Cropping", () => CameraMode = "Cropping"),
            };

            if (CoreHelper.Context.Platform == obsarioPlatform.Android)
            {
                buttonsConfig.Add(new ActionSheetOption("Camera2", () => CameraMode = "Camera2"));
            }


            // The destructive button has no action, so it only closes the sheet and leaves the
            // mode as it was.
            UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
            {
                Options = buttonsConfig,
                Title = "Camera Mode",
                Destructive = new ActionSheetOption("Fermer", null),
            });
        }
    }
}
