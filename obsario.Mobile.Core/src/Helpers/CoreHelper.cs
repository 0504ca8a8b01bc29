/*
 * Static helper for the mobile app core. It keeps the table of server environments and switches
 * the global URLs between them. It starts and ends the signed-in session: database connection,
 * cached user JSON files, avatar and OCR settings. It also turns errors into dialogs or bug-report
 * mails. Most methods resolve their collaborators from ZendaNo.DefaultContainer at call time and
 * talk to the user through UserDialogs.Instance. Shared state lives in static fields: the
 * initialized flag, the lazily resolved Context and Tracer, the OCR task and document ID, the
 * update-check task and a one-shot exercise cache. Code that reads Context.Me needs
 * initApplication to have run first, through EnsureAppIsInitialized or ReinitApplication, and
 * DisconnectCore undoes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Model;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Provider;
using obsario.Mobile.Provider.AutoMapper;
using obsario.common.Helpers;
using obsario.common.SmartScan;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Resources;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Services;
using obsario.SharedConfiguration;
using obsario.WebServices;
using obsario.WebAppApiClient.Model.Enum;
using static obsario.common.Helpers.CommonHelper;

namespace obsario.Mobile.Core.Helpers
{
    public static class CoreHelper
    {
        /// <summary>
        /// Used as the divisor 100 that turns whole percentages into fractions. ToFraction and the
        /// per-diem ratio code divide by it, and the ratio-limit text multiplies by it to print the
        /// percentage again.
        /// </summary>
        public const int MaxAxeValeurCount = 100;
        /// <summary>
        /// Service-provider identifier that SwitchToEnvironmentUrl hands to GlobalSettings as the
        /// GalratixAuthApi username. The prod, sprint and sandbox entries use this constant and the
        /// qa entries use OBSARIO_SPID_QA.
        /// </summary>
        private const string OBSARIO_SPID = "<SERVICE_PROVIDER_ID>";
        private const string OBSARIO_SPID_QA = "<SERVICE_PROVIDER_ID_QA>";
        
        /// <summary>
        /// Backing field for Context, filled on the first read of the property. ToastOBSARIOCustom
        /// and the server export methods read this field directly rather than the property, so it
        /// must already have been filled by an earlier read of Context.
        /// </summary>
        private static MobileContext context;


        
        /// <summary>
        /// Backing field for Tracer, resolved from the container on first use and then kept.
        /// </summary>
        private static ITraceService tracer;

        /// <summary>
        /// Set true when initApplication starts and false again by DisconnectCore or a failed
        /// start. EnsureAppIsInitialized tests it, and DisconnectCore deletes the avatar file only
        /// while it is still true.
        /// </summary>
        private static bool initialized = false;


        /// <summary>
        /// Resource readers queried with an explicit culture on every lookup: MobileStrings uses
        /// mobileStrings, and HandleException and the server export methods use errResx.
        /// </summary>
        private static readonly MobileStringsResource mobileStrings = new MobileStringsResource();
        private static readonly ErrorMessagesResource errResx = new ErrorMessagesResource();

        /// <summary>
        /// Colour values are hex strings with a leading '#', meant for FromHex or GetColor, which
        /// both strip the '#' before parsing.
        /// </summary>
        public static string ColorWhite
        {
            get
            {
                return "#FFFFFF";
            }
        }

        public static string ColorBlack
        {
            get
            {
                return "#000000";
            }
        }

        public static string ColorDanger
        {
            get
            {
                return "#E25331";
            }
        }

        public static string ColorInfo
        {
            get
            {
                return "#1e7ee6";
            }
        }

        //Gold
        public static string ColorWarning
        {
            get
            {
                return "#EAAC00";
            }
        }

        public static string ColorSuccess
        {
            get
            {
                return "#55bc75";
            }
        }

        public static string ColorGray
        {
            get
            {
                return "#999999";
            }
        }

        public static string ColorLightGray
        {
            get
            {
                return "#EEEEEE";
            }
        }

        public static string ColorPrimary
        {
            get
            {
                return "#ee6f24";
            }
        }

        public static string AvatarDirectory
        {
            get
            {
                return "avatar";
            }
        }

        public static string SharedReceiptDirectory
        {
            get
            {
                return "share";
            }
        }

        /// <summary>
        /// The environment-name properties are the keys of EnvironmentsUrls and the value that
        /// SwitchToEnvironmentUrl stores in AppSettings.ServerUrl.
        /// </summary>
        public static string DevEnvironment
        {
            get
            {
                return "dev";
            }
        }

        public static string SprintEnvironment
        {
            get
            {
                return "sprint";
            }
        }

        public static string ProdEnvironment
        {
            get
            {
                return "prod";
            }
        }

        public static string QaEnvironment
        {
            get
            {
                return "qa";
            }
        }

        public static string Qa1Environment
        {
            get
            {
                return "qa1";
            }
        }

        public static string Qa2Environment
        {
            get
            {
                return "qa2";
            }
        }

        public static string Qa3Environment
        {
            get
            {
                return "qa3";
            }
        }

        public static string Qa4Environment
        {
            get
            {
                return "qa4";
            }
        }

        

        public static string SandBoxEnvironment
        {
            get
            {
                return "sandbox";
            }
        }

        /// <summary>
        /// Resolves the registered In2fContext once and keeps it. If the resolved object is not a
        /// MobileContext, the 'as' cast yields null, nothing is cached, and every read resolves
        /// again.
        /// </summary>
        public static MobileContext Context
        {
            get
            {
                return context ?? (context = ZendaNo.DefaultContainer.Resolve<In2fContext>() as MobileContext);
            }
        }

        /// <summary>
        /// Resolved once and cached; GetTraces casts it to MobileTraceService.
        /// </summary>
        public static ITraceService Tracer
        {
            get
            {
                return tracer ?? (tracer = ZendaNo.DefaultContainer.Resolve<ITraceService>());
            }
        }

        /// <summary>
        /// Maps an environment name to its URL set. The static constructor fills it once and
        /// SwitchToEnvironmentUrl reads it; the indexer there throws KeyNotFoundException for any
        /// name other than the nine keys added in initEnvironmentsUrls.
        /// </summary>
        public static Dictionary<string, EnvironmentSettings> EnvironmentsUrls { get; }

        /// <summary>
        /// One-shot cache written by RenvedorAxesApiFilter when it gets two or more parent values,
        /// and emptied by RenvedorApiGetAndClearCache.
        /// </summary>
        private static RenvedorExerciceModel renvedorApiResultCache { get; set; }

        /// <summary>
        /// Runs once before the class is first used, so EnvironmentsUrls is complete before any
        /// switch. Dictionary.Add would throw here if two entries shared a name.
        /// </summary>
        static CoreHelper()
        {
            EnvironmentsUrls = new Dictionary<string, EnvironmentSettings>();

            initEnvironmentsUrls();
        }

        /// <summary>
        /// Builds one EnvironmentSettings per environment and registers it under the matching name
        /// property. Every non-prod entry points C2paCheckUrl at the same dev checker host, while
        /// prod has its own. None of the entries sets VisionUrl, so SwitchToEnvironmentUrl copies
        /// whatever EnvironmentSettings holds for it by default.
        /// </summary>
        private static void initEnvironmentsUrls()
        {
            EnvironmentSettings devEnvironment = new EnvironmentSettings() 
            { 
                AppUrl = "https://wwwdev.expenses.example/app/",
                FrontUrl = "https://wwwdev.expenses.example/", 
                ServicesUrl = "https://wwwdev.expenses.example/services/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                GalratixAuthUrl = "",
                ObsarioServiceProviderId = "",
            };

            EnvironmentSettings sprintEnvironment = new EnvironmentSettings()
            {
                AppUrl = "https://sprint.expenses.example/app/",
                FrontUrl = "https://sprint.expenses.example/front/",
                ServicesUrl = "https://sprint.expenses.example/services/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                GalratixAuthUrl = "https://sprint.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID,
            };

            EnvironmentSettings prodEnvironment = new EnvironmentSettings()
            {
                AppUrl = "https://www.expenses.example/app/",
                FrontUrl = "https://www.expenses.example/",
                ServicesUrl = "https://www.expenses.example/services/",
                GalratixAuthUrl = "https://auth.expenses.example/",
                C2paCheckUrl = "https://c2pa-check.corp.expenses.example/",
                ObsarioServiceProviderId = OBSARIO_SPID,
            };

            // The qa and qa1 to qa4 entries differ only in host name, and all of them use
            // OBSARIO_SPID_QA as the service-provider ID.
            EnvironmentSettings qaEnvironment = new EnvironmentSettings()
            {
                AppUrl = "https://qa.expenses.example/app/",
                FrontUrl = "https://qa.expenses.example/front/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                ServicesUrl = "https://qa.expenses.example/services/",
                GalratixAuthUrl = "https://qa.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID_QA,
            };

            EnvironmentSettings qa1Environment = new EnvironmentSettings()
            {
                AppUrl = "https://qa1.expenses.example/app/",
                FrontUrl = "https://qa1.expenses.example/front/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                ServicesUrl = "https://qa1.expenses.example/services/",
                GalratixAuthUrl = "https://qa1.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID_QA,
            };

            EnvironmentSettings qa2Environment = new EnvironmentSettings()
            {
                AppUrl = "https://qa2.expenses.example/app/",
                FrontUrl = "https://qa2.expenses.example/front/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                ServicesUrl = "https://qa2.expenses.example/services/",
                GalratixAuthUrl = "https://qa2.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID_QA,
            };

            EnvironmentSettings qa3Environment = new EnvironmentSettings()
            {
                AppUrl = "https://qa3.expenses.example/app/",
                FrontUrl = "https://qa3.expenses.example/front/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                ServicesUrl = "https://qa3.expenses.example/services/",
                GalratixAuthUrl = "https://qa3.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID_QA,
            };

            EnvironmentSettings qa4Environment = new EnvironmentSettings()
            {
                AppUrl = "https://qa4.expenses.example/app/",
                FrontUrl = "https://qa4.expenses.example/front/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                ServicesUrl = "https://qa4.expenses.example/services/",
                GalratixAuthUrl = "https://qa4.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID_QA,
            };

            // Sandbox is the entry that loadConnectedUser switches listed developer accounts to
            // after a server reload.
            EnvironmentSettings sandboxEnvironment = new EnvironmentSettings()
            {
                AppUrl = "https://sandbox.expenses.example/app/",
                FrontUrl = "https://sandbox.expenses.example/",
                C2paCheckUrl = "https://c2pa-check.corp.dev.expenses.example/",
                ServicesUrl = "https://sandbox.expenses.example/services/",
                GalratixAuthUrl = "https://sandbox.expenses.example/auth/",
                ObsarioServiceProviderId = OBSARIO_SPID,
            };

            // PROD
            EnvironmentsUrls.Add(CoreHelper.ProdEnvironment, prodEnvironment);

            // DEV
            EnvironmentsUrls.Add(CoreHelper.DevEnvironment, devEnvironment);

            // SPRINT
            EnvironmentsUrls.Add(CoreHelper.SprintEnvironment, sprintEnvironment);

            // SANDBOX
            EnvironmentsUrls.Add(CoreHelper.SandBoxEnvironment, sandboxEnvironment);

            // QA
            EnvironmentsUrls.Add(CoreHelper.QaEnvironment, qaEnvironment);

            // QA1
            EnvironmentsUrls.Add(CoreHelper.Qa1Environment, qa1Environment);

            // QA2
            EnvironmentsUrls.Add(CoreHelper.Qa2Environment, qa2Environment);

            // QA3
            EnvironmentsUrls.Add(CoreHelper.Qa3Environment, qa3Environment);

            // QA4
            EnvironmentsUrls.Add(CoreHelper.Qa4Environment, qa4Environment);
        }
        

        

        /// <summary>
        /// Signs the user out locally. It clears identifiers and tokens in AppSettings, deletes the
        /// user's two JSON cache files and the avatar image, clears stored OIDC data and the
        /// web-app cookie, and points the URLs back to prod. initApplication also calls it after a
        /// failed start; initialized is already false then, so the avatar step is skipped.
        /// </summary>
        public static void DisconnectCore()
        {
            // Remove user Mobile Device ID
            Context.MobileDeviceID = 0;

            // Zeroes UserID, clears GalratixID and turns off the OIDC flag; see
            // ResetConnectedUser.
            ResetConnectedUser();

            AppSettings.RealUserID = 0;
            AppSettings.AuthToken = string.Empty;

            // The expiry is moved to a date before today rather than cleared, so the stored value
            // already lies in the past.
            AppSettings.AuthTokenExpirationDatev2 = DateTime.Today.AddDays(-1);

            // ClearAsync is started but not awaited, so the OIDC storage may still be clearing
            // after this method returns.
            ZendaNo.DefaultContainer.Resolve<IOidcAuthenticationStorageService>().ClearAsync();

            // The cache file name below must be built from connectedUser.ID before the next
            // mapping resets the object to an empty UserModel. After that reset the ID would no
            // longer match the files that loadConnectedUser wrote.
            ConnectedUser connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
            //Supression du fichier cache utilisateur en cours
            string userFileName = "user_" + connectedUser.ID + ".json_v2";

            //Réinitialisation de l'utilisateur connecté
            DefaultMapper.Mapper.MapToConnectedUser(new UserModel(), connectedUser);
            // With Me cleared, MobileStrings and HandleException fall back to the device's culture
            // until a new user is loaded.
            Context.Me = null;
            IFileSystemService fileSystemService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();
            fileSystemService.DeleteFile(userFileName, true);
            // The 'w'-prefixed file is the serialized MeModel that loadConnectedUser writes next
            // to the user file.
            fileSystemService.DeleteFile("w" + userFileName, true);//supprime le cache webapp

            // Dropping the web-app authentication cookie keeps the web-app session from carrying
            // over to the next sign-in.
            ZendaNo.DefaultContainer.Resolve<IWebAppAuthenticationService>().ClearCookie();

            // Clean avatar
            if (!string.IsNullOrEmpty(AppSettings.AvatarID) && initialized)
            {
                // Reached only while initialized is still true, because it is set false further
                // down. A failed initApplication clears it before calling here, so the document
                // lookup is skipped in that case.
                DocumentModel avatarDoc = ZendaNo.DefaultContainer.Resolve<IDocumentManager>().Get(AppSettings.AvatarID);
                if (avatarDoc != null)
                {
                    fileSystemService.DeleteFile(avatarDoc.Filename);
                }
            }

            // Clearing AvatarID and resetting the upload date to MinValue makes the next
            // loadConnectedUser reload see a changed avatar and fetch its file again.
            AppSettings.AvatarID = null;
            AppSettings.AvatarUpdateDatev2 = DateTime.MinValue;

            //Toujours se déconnecter en terminant sur l'environnement de PROD
            SwitchToProdUrl();

            // SwitchToProdUrl has just stored "prod" in ServerUrl. This line overwrites that with
            // an empty string, while the global URLs stay on prod.
            AppSettings.ServerUrl = string.Empty;

            AppSettings.AvailableAccounts = null;

            // Reset last, so every step above still sees the value it had during the session.
            initialized = false;

            Tracer.Info("Déconnection de l'application");
        }

        public static bool Initialized { get => initialized; }

        /// <summary>
        /// Opens the local database, applies pending schema scripts and loads the user, then
        /// finishes set-up: device ID, culture, optional auto-sync and an OCR-settings migration.
        /// initialized is set true first, so a concurrent EnsureAppIsInitialized doesn't start a
        /// second run. Any exception in the database or user steps undoes this: the flag is rolled
        /// back, the user's database file is deleted as corrupt, and DisconnectCore signs the user
        /// out. The method then returns without rethrowing.
        /// </summary>
        private static async Task initApplication()
        {
            Tracer.Info("Initialisation de l'application");
            initialized = true;
            
            var timer = Stopwatch.StartNew();

            try
            {
                ZendaNo.DefaultContainer.Resolve<IDbProvider>().Connect();
                // DbUpdate.Scripts brings the opened database up to the expected version before
                // any user data is read from it.
                ZendaNo.DefaultContainer.Resolve<MobileManager>().EnsureDatabaseVersion(DbUpdate.Scripts);
                await loadConnectedUser();
            }
            catch (Exception)
            {
                // Rolled back before DisconnectCore runs, so that DisconnectCore skips its avatar
                // step.
                initialized = false;
                ZendaNo.DefaultContainer.Resolve<IDbProvider>().ReleaseConnection();

                // Supression du fichier de base (corrompue)
                if (ZendaNo.DefaultContainer.Resolve<IFileSystemService>().FileExists("OBSARIO_" + AppSettings.UserID.ToString() + ".db", true))
                {
                    // The file name uses AppSettings.UserID, read here before DisconnectCore
                    // resets it to 0. For user 42 the file is OBSARIO_42.db, the same name that
                    // IsUserConnected checks.
                    ZendaNo.DefaultContainer.Resolve<IFileSystemService>().DeleteFile("OBSARIO_" + AppSettings.UserID.ToString() + ".db", true);
                }

                DisconnectCore();

                return;
            }

            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            // The server-side device ID is looked up from the device's unique ID and kept on the
            // shared context; DisconnectCore sets it back to 0.
            Context.MobileDeviceID = syncHelper.GetDeviceID(syncHelper.DeviceUniqueID);

            // Called without a culture, so it uses the culture of the user loaded just above.
            Localize();

            if (AppSettings.AutoSyncEnabled)
            {
                var handler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();
                // Pending outgoing packages are processed first. The auto-sync request follows
                // once that task ends, whether it succeeded or failed. The chain isn't awaited, so
                // initialisation finishes without waiting for the network.
                handler.ProcessPendingPackages(true).ContinueWith(t =>
                {
                    // Requête de synchronisation une fois que les données ont été envoyées
                    handler.RequestAutoSync();
                });
            }

            // One-time migration towards cloud OCR, keyed on OcrOfflineChangeToCloud. If both
            // flags are false, both become true. If only cloud OCR was already on, just the marker
            // is set. Once the marker is true nothing changes on later starts, so a user who turns
            // cloud OCR off afterwards keeps that choice.
            if (!AppSettings.OcrOfflineChangeToCloud && !AppSettings.OcrCloudEnabled)
            {
                AppSettings.OcrOfflineChangeToCloud = true;
                AppSettings.OcrCloudEnabled = true;
            }
            else if (!AppSettings.OcrOfflineChangeToCloud && AppSettings.OcrCloudEnabled)
            {
                AppSettings.OcrOfflineChangeToCloud = true;
            }

            timer.Stop();
            Tracer.Debug("application initialisée en " + timer.ElapsedMilliseconds + "ms");
        }

        /// <summary>
        /// Full restart of session data. The translation cache and every mobile cache entry are
        /// dropped, initApplication runs again, and the main menu is asked to rebuild. The menu
        /// reset also happens when initApplication fails, because that method doesn't throw. The
        /// direct cast to TranslationProvider throws InvalidCastException if the registered
        /// ITranslationProvider is another type.
        /// </summary>
        public static async Task ReinitApplication()
        {
            ((TranslationProvider)ZendaNo.DefaultContainer.Resolve<ITranslationProvider>()).ClearCache();
            MobileCacheProvider.ClearAllCachedData();

            await initApplication();
            MainViewMessenger.RaiseResetMainMenu();
        }

        /// <summary>
        /// Runs initApplication when it hasn't run yet, or when the shared ConnectedUser still has
        /// ID 0; otherwise it returns at once.
        /// </summary>
        public static async Task EnsureAppIsInitialized()
        {
            var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
            if (!initialized || connectedUser.ID == 0)
            {
                await initApplication();
            }
        }

        /// <summary>
        /// Fills the shared ConnectedUser and Context.Me for AppSettings.UserID. Without
        /// forceReload and with the 'user_&lt;id&gt;.json_v2' file present, it reads both objects
        /// from that file and its 'w'-prefixed twin. Otherwise it asks IUserManager, rewrites both
        /// files, and runs the per-user settings migrations and the avatar refresh. Both paths end
        /// by copying account options from Me.Account onto ConnectedUser, so Me must be set by
        /// then.
        /// </summary>
        private static async Task loadConnectedUser(bool forceReload = false)
        {
            var fileSystemService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();
            var userId = AppSettings.UserID;
            var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
            var userFileName = "user_" + userId + ".json_v2";

            // A device that has never had IsVolumeMeasureUnitInitialized set goes through one
            // server reload. The flag then stays true, and later calls use the file cache again.
            if (AppSettings.IsVolumeMeasureUnitInitialized == false)
            {
                forceReload = true;
                AppSettings.IsVolumeMeasureUnitInitialized = true;
            }

            var timerObjectGetUser = Stopwatch.StartNew();
            if (!forceReload && fileSystemService.FileExists(userFileName, true))
            {
                // Cache hit: no server call is made. User and account data stay as they were at
                // the last reload until forceReload or a missing file triggers a new one.
                var json = fileSystemService.ReadAllText(userFileName, true);
                var user1 = JsonConvert.DeserializeObject<ConnectedUser>(json);
                DefaultMapper.Mapper.MapToConnectedUser(user1, connectedUser);
                
                CoreHelper.Context.Me = JsonConvert.DeserializeObject<MeModel>(fileSystemService.ReadAllText("w" + userFileName, true));
            }
            else
            {
                // Mise à jour du cache du modèle utilisateur et du cache WebApp
                var user = ZendaNo.DefaultContainer.Resolve<IUserManager>().GetUser(userId, false);
                // Computed before Me is replaced below, so it compares the fresh user with the
                // previous Me. It is true when the IDs match but the new mail differs from the
                // previous Username, and then triggers the mail update in AvailableAccounts.
                var isSameUser = user.ID == CoreHelper.Context.Me?.ID && user.Mail != CoreHelper.Context.Me?.Username;

                //génère le l'utilisateur connecté avec les infos du user à partir du file db
                DefaultMapper.Mapper.MapToConnectedUser(user, connectedUser);

                // WhoAmI supplies the MeModel whose Account and Company options are copied at the
                // end of this method.
                CoreHelper.Context.Me = ZendaNo.DefaultContainer.Resolve<IUserManager>().WhoAmI();

                // The cache stores the UserModel from GetUser. The cache branch above reads the
                // same JSON back as a ConnectedUser before mapping it.
                using (MemoryStream userStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(user))))
                {
                    fileSystemService.WriteFile(userFileName, userStream, true);
                }

                using (MemoryStream meStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(CoreHelper.Context.Me))))
                {
                    fileSystemService.WriteFile("w" + userFileName, meStream, true);
                }

                // The mail is lowercased before the lookup in App.DevAccount; matching accounts
                // are moved to the sandbox URLs.
                if (App.DevAccount.Contains(connectedUser.Mail.ToLower()))
                {
                    SwitchToSandboxUrl();
                }

                // Reset les settings de reconnaissance optique pour utilisateur ayant eu le setting à off
                if (!AppSettings.IsOcrEnabledSet)
                {
                    AppSettings.IsOcrEnabledSet = true;
                    if (!AppSettings.OcrEnabled)
                    {
                        // First migration: if OCR is off, it is switched on only for the cultures
                        // fr, it and de.
                        AppSettings.OcrEnabled = connectedUser.Culture == "fr" || connectedUser.Culture == "it" || connectedUser.Culture == "de";
                    }
                }
                //Paramétrage du teste pour ce reset
                if (!AppSettings.IsNewOcrEnabledSet)
                {
                    AppSettings.IsNewOcrEnabledSet = true;
                    // Second migration, run once on its own flag: OCR is switched on for the
                    // remaining cultures. Traced for a first reload with OcrEnabled false and
                    // Culture "en": the first block leaves it false and this one sets it true. For
                    // "fr", the first block sets it true and this one does nothing.
                    if (!AppSettings.OcrEnabled && connectedUser.Culture != "fr" && connectedUser.Culture != "it" && connectedUser.Culture != "de")
                    {
                        AppSettings.OcrEnabled = true;
                    }
                }

                if (isSameUser)
                {
                    // Only reached when the user kept its ID but its mail changed; see isSameUser.
                    _UpdateAvalaibleAccountInfos(user);
                }

                var documentManager = ZendaNo.DefaultContainer.Resolve<IDocumentManager>();
                // A changed avatar ID deletes the old avatar's file before the new ID is stored.
                if (AppSettings.AvatarID != user.AvatarID)
                {
                    if (!string.IsNullOrEmpty(AppSettings.AvatarID))
                    {
                        DocumentModel avatarDoc = documentManager.Get(AppSettings.AvatarID);
                        if (avatarDoc != null)
                        {
                            fileSystemService.DeleteFile(avatarDoc.Filename);
                        }
                    }

                    AppSettings.AvatarID = user.AvatarID;
                }

                if (!string.IsNullOrEmpty(AppSettings.AvatarID))
                {
                    DocumentModel avatarDoc = documentManager.Get(AppSettings.AvatarID);
                    // A new upload date means the local file is out of date. The date is recorded
                    // and the file deleted, so the check below downloads it again.
                    if (avatarDoc != null && AppSettings.AvatarUpdateDatev2 != avatarDoc.UploadDate)
                    {
                        AppSettings.AvatarUpdateDatev2 = avatarDoc.UploadDate;
                        if (avatarDoc != null)
                        {
                            fileSystemService.DeleteFile(avatarDoc.Filename);
                        }
                    }

                    // Downloads the avatar whenever its file is missing, whether it was never
                    // fetched or was just deleted above.
                    if (avatarDoc != null && !fileSystemService.FileExists(avatarDoc.Filename))
                    {
                        await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().DownloadReceipt(avatarDoc.ID, "");
                    }
                }
            }

            // Runs after both branches. Missing account data gives null flags. The account params
            // fall back to an empty list and SmartScanExcludedTermActivated to false; it is true
            // only for a param with key SmartScanExcludedTerm and value "1". The currency falls
            // back to the user's own DeviseID when Me has no company.
            var account = CoreHelper.Context.Me.Account;
            connectedUser.MissionOrderSingularNameTradCode = account?.MissionOrderSingularNameTradCode;
            connectedUser.MissionOrderPluralNameTradCode = account?.MissionOrderPluralNameTradCode;
            connectedUser.MissionOrderActivated = account?.MissionOrderActivated;
            connectedUser.InternalMailActivated = account?.InternalMailActivated;
            connectedUser.PythonLayerActivated = account?.AccountParams?.IsPythonLayerActivated();
            connectedUser.ConfidentialAccountCurrencyID = CoreHelper.Context.Me.Company?.DeviseID ?? connectedUser.DeviseID;
            connectedUser.SmartScanExcludedTermActivated = account?.AccountParams?.Any(ap => ap.Key == "SmartScanExcludedTerm" && ap.Value == "1") ?? false;
            connectedUser.AccountParams = account?.AccountParams ?? new List<AccountParamModel>();

            timerObjectGetUser.Stop();
            Tracer.Debug("utilisateur chargé [" + CoreHelper.Context.Me.Username + $"] in {timerObjectGetUser.ElapsedMilliseconds}ms");
        }

        /// <summary>
        /// Updates the stored mail of the matching entry in the AvailableAccounts JSON list and
        /// writes the list back. An empty or whitespace setting, or no entry with this UserID,
        /// leaves the setting untouched.
        /// </summary>
        private static void _UpdateAvalaibleAccountInfos(UserModel user)
        {
            if (!string.IsNullOrWhiteSpace(AppSettings.AvailableAccounts))
            {
                var availableAccounts = JsonConvert.DeserializeObject<List<AvailableAccount>>(AppSettings.AvailableAccounts);
                var accountToUpdate = availableAccounts.Find(a => a.UserID == user.ID);
                if (accountToUpdate != null)
                {
                    accountToUpdate.Mail = user.Mail;
                    AppSettings.AvailableAccounts = JsonConvert.SerializeObject(availableAccounts);
                }
            }
        }

        /// <summary>
        /// Looks up the document for the avatar ID and loads its image bytes from the file's native
        /// path. It returns null for an empty ID, an unknown document or no bytes. Otherwise the
        /// caller gets a new MemoryStream over the bytes and owns it.
        /// </summary>
        public static MemoryStream GetAvatar(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                DocumentModel doc = ZendaNo.DefaultContainer.Resolve<IDocumentManager>().Get(id);
                if (doc != null)
                {
                    var fileSystemService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();
                    var bytes = ZendaNo.DefaultContainer.Resolve<IImageService>().LoadImage(fileSystemService.NativePath(doc.Filename));

                    if (bytes != null)
                    {
                        return new MemoryStream(bytes);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Deletes every file listed in the avatar folder, combining each listed name with
        /// AvatarDirectory to build its path.
        /// </summary>
        public static void CleanAvatarsFolder()
        {
            IFileSystemService fileSystemService = ZendaNo.Resolve<IFileSystemService>();

            List<string> files = fileSystemService.GetFileListFromFolder(AvatarDirectory);
            foreach (string avatarFile in files)
            {
                fileSystemService.DeleteFile(Path.Combine(AvatarDirectory, avatarFile));
            }
        }

        /// <summary>
        /// Sets the translated default messages of the validator rules and, when needed, the
        /// default thread cultures. An empty culture argument means the connected user's culture.
        /// The cultures are replaced only when the name differs from the current two-letter
        /// language. With current "fr" and culture "fr" nothing changes; with culture "de" both
        /// default cultures become de.
        /// </summary>
        public static void Localize(string culture = "")
        {
            IAppManager service = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            if (culture == string.Empty)
            {
                culture = ZendaNo.DefaultContainer.Resolve<ConnectedUser>().Culture;
            }

            telveTor.MvvmCross.Validator.RequiredRule.DefaultMessage = service.Translate(NameTradCode.REQUIRED_FIELD, culture);
            telveTor.MvvmCross.Validator.MinLengthRule.DefaultMessage = service.Translate(NameTradCode.MIN_LENGTH_REQUIRED, culture);
            telveTor.MvvmCross.Validator.MaxLengthRule.DefaultMessage = service.Translate(NameTradCode.MIN_LENGTH_REQUIRED, culture);
            telveTor.MvvmCross.Validator.EqualsToRule.DefaultMessage = service.Translate(NameTradCode.NOT_EQUALS, culture);
            telveTor.MvvmCross.Validator.MinRule.DefaultMessage = service.Translate(NameTradCode.POSTIVE_NUMBER_REQUIRED, culture);
            telveTor.MvvmCross.Validator.MaxRule.DefaultMessage = service.Translate(NameTradCode.NUMBER_OVERFLOW, culture);

            // DefaultThreadCurrentCulture is null until something sets it, so the current culture
            // serves as the fallback.
            var currentCulture = CultureInfo.DefaultThreadCurrentCulture?.TwoLetterISOLanguageName.ToLower();
            if (string.IsNullOrEmpty(currentCulture)) currentCulture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();

            if (currentCulture != culture)
            {
                // new CultureInfo throws ArgumentNullException if the culture resolved above is
                // null.
                CultureInfo newCulture = new CultureInfo(culture);
                CultureInfo.DefaultThreadCurrentCulture = newCulture;
                CultureInfo.DefaultThreadCurrentUICulture = newCulture;
            }

            Tracer.Debug("application localisée [" + culture + "]");
        }

        /// <summary>
        /// Looks up a mobile string in Me's culture. It falls back to the device's two-letter
        /// language when no user is loaded or Me has no culture.
        /// </summary>
        public static string MobileStrings(string key)
        {
            string culture;
            if (Context.Me != null && !string.IsNullOrEmpty(Context.Me.Culture))
            {
                culture = Context.Me.Culture;
            }
            else
            {
                culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }

            return mobileStrings.GetString(key, culture);
        }

        /// <summary>
        /// Extension that shows an exception to the user. An obsarioException becomes a translated
        /// alert, with its ReplacementValues filling the placeholders. Any other exception is
        /// logged locally and remotely, then shown as a generic error with an option to mail a bug
        /// report.
        /// </summary>
        public static void HandleException(this Exception ex, bool allowDisconnect = true)
        {
            // The device language is the fallback; Me's culture takes over whenever a user with a
            // culture is loaded.
            string currentCulture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if (Context.Me != null && !string.IsNullOrEmpty(Context.Me.Culture))
            {
                currentCulture = Context.Me.Culture;
            }

            obsarioException obsarioEx = ex as obsarioException;
            if (obsarioEx != null)
            {
                string msgTradCode = obsarioEx.MessageTradCode;

                // For sync errors and the two-factor prompt, the ErrorCode enum name replaces
                // MessageTradCode as the translation key.
                if (obsarioEx is SyncException || obsarioEx.ErrorCode == obsarioErrorCode.TwoFactorCodeNeeded)
                {
                    msgTradCode = obsarioEx.ErrorCode.ToString();
                }

                // AppTradCode picks the app translation table; otherwise the code is looked up in
                // the error resource.
                string msg = obsarioEx.AppTradCode ? ZendaNo.DefaultContainer.Resolve<IAppManager>().Translate(msgTradCode, currentCulture) : errResx.GetString(msgTradCode, currentCulture);

                if (obsarioEx.ReplacementValues?.Any() == true)
                {
                    foreach (var replacementValue in obsarioEx.ReplacementValues)
                    {
                        string tmpReplace;
                        // Numeric keys fill positional placeholders and other keys fill named
                        // ones: key "0" replaces "{0}", and key "name" replaces "{{name}}".
                        if (int.TryParse(replacementValue.Key, out int result))
                            tmpReplace = "{" + replacementValue.Key + "}";
                        else
                            tmpReplace = "{{" + replacementValue.Key + "}}";
            
                        msg = msg.Replace(tmpReplace, replacementValue.Value);
                    }
                }

                BaseViewModel.RunOnActiveViewModel(vm => 
                {
                    UserDialogs.Instance.Alert(msg);
                });
            }
            else
            {
                IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

                // Debug
                Tracer.Error(ex);
                RemoteLogging.Error(ex, "UnhandleException");

                BaseViewModel.RunOnActiveViewModel(vm =>
                {
                    UserDialogs.Instance.Confirm(new ConfirmConfig()
                        {
                            Title = "Oops!",
                            Message = MobileStrings("UNEXPECTED_ERROR_OCCURRED"),
                            OkText = MobileStrings("SEND_BUG_REPORT"),
                            CancelText = appManager.Translate("CLOSE", currentCulture),
                            OnAction = (r) =>
                            {
                                // r is true for the OK button, which starts sendErrorReport for
                                // this exception without awaiting it.
                                if (r)
                                {
                                    sendErrorReport(ex);
                                }
                            }
                        });
                });
            }
        }

        /// <summary>
        /// Opens the platform mail composer addressed to support, with a fixed subject and a body
        /// of app version, device and connectivity details. If collecting a detail throws, the
        /// lines appended so far are kept and the mail is still composed.
        /// </summary>
        public static async Task SendEmptyBugReport()
        {
            var platformInfo = ZendaNo.DefaultContainer.Resolve<IPlatformInfoService>();
            var deviceInfo = await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().CreateDeviceInfo();
            var capability = ZendaNo.DefaultContainer.Resolve<telveTor.MvvmCross.MvxPlugins.Capability.ICapability>();
            var connectivity = ZendaNo.DefaultContainer.Resolve<telveTor.MvvmCross.MvxPlugins.Connectivity.IConnectivity>();

            StringBuilder mailBody = new StringBuilder();
            try
            {
                //OBSARIO Version
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("----------- DEVICE INFO -----------");
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("OBSARIO Version : " + platformInfo.GetAppVersion());
                mailBody.AppendLine("Platform : " + deviceInfo.Platform);
                mailBody.AppendLine("Brand : " + deviceInfo.Brand);
                mailBody.AppendLine("Model : " + deviceInfo.Model);
                mailBody.AppendLine("OS : " + deviceInfo.OS);
                mailBody.AppendLine("Readable Name : " + deviceInfo.ReadableName);
                mailBody.AppendLine("Unique identifier : " + deviceInfo.UniqueID);
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("Camera : " + (capability.CameraAvailable() ? "Yes" : "No"));
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("Connected : " + (connectivity.IsConnected ? "Yes" : "No"));
                mailBody.AppendLine("Cellular : " + (connectivity.IsCellular ? "Yes" : "No"));
                mailBody.AppendLine("Wifi : " + (connectivity.IsWifi ? "Yes" : "No"));
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("");
                mailBody.AppendLine("");
            }
            catch { }

            //Envoi d'un mail au support technique
            ZendaNo.DefaultContainer.Resolve<IShareService>().Mail(new MailInfo()
            {
                To = "support@expenses.example",
                Subject = "[BUG REPORT] - ",
                Body = mailBody.ToString()
            });
        }

        /// <summary>
        /// Sends a support message through the server rather than the phone's mail app, with a user
        /// and device summary attached. Under an indeterminate progress dialog it checks
        /// connectivity, builds authentication with one token refresh and retry, then calls the web
        /// service. Each failure shows SEND_HELP_MAIL_ERROR and stops. Success formats
        /// sendMailOkMessage with the user's mail as {0}.
        /// </summary>
        public static async Task SendHelpEmail(string title, string message, string sendMailOkMessage)
        {
            var platformInfo = ZendaNo.DefaultContainer.Resolve<IPlatformInfoService>();
            var deviceInfo = await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().CreateDeviceInfo();
            var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();


            var deviceInfoText = new StringBuilder();
            // A failure while building the summary keeps whatever lines were already appended, and
            // the request is still sent.
            try
            {
                deviceInfoText.AppendLine("-----------------------------------");
                deviceInfoText.AppendLine("------------ USER INFO ------------");
                deviceInfoText.AppendLine("-----------------------------------");
                deviceInfoText.AppendLine("Mail : " + connectedUser.Mail);
                deviceInfoText.AppendLine("Name : " + connectedUser.DisplayName());
                deviceInfoText.AppendLine("Device : " + deviceInfo.ReadableName);
                deviceInfoText.AppendLine("Platform : " + deviceInfo.Platform);
                deviceInfoText.AppendLine("OBSARIO Version : " + platformInfo.GetAppVersion());
                deviceInfoText.AppendLine("-----------------------------------");
                deviceInfoText.AppendLine();
            }
            catch { }

            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            //Envoi d'un mail au support technique
            using (var dlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                IsDeterministic = false,
                AutoShow = true,
                Title = string.Empty
            }))
            {
                // Check connectivity
                try
                {
                    // CheckConnectivity reports a missing network by throwing SyncException, which
                    // ends the method with the error alert.
                    await syncHandler.CheckConnectivity();
                }
                catch (SyncException)
                {
                    UserDialogs.Instance.Alert(MobileStrings("SEND_HELP_MAIL_ERROR"));
                    return;
                }

                // Create auth
                OBSARIOAuthentification auth;
                try
                {
                    // If CreateOBSARIOAuth throws SyncException, the token is refreshed and the
                    // authentication built once more. A second failure of any kind ends the
                    // method.
                    auth = syncHelper.CreateOBSARIOAuth();
                }
                catch (SyncException)
                {
                    try
                    {
                        // Force token refresh
                        await syncHelper.RefreshAuthToken();
                        auth = syncHelper.CreateOBSARIOAuth();
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.Alert(MobileStrings("SEND_HELP_MAIL_ERROR"));
                        return;
                    }
                }

                // Send request to server
                try
                {
                    using (var ws = new ReceiptWebServiceClient())
                    {
                        await ws.SendSupportMailAsync(new SendSupportMailRequest()
                        {
                            Auth = auth,
                            Title = title,
                            Message = message,
                            DeviceInfos = deviceInfoText.ToString()
                        }, 10000).ConfigureAwait(false);
                    }

                    // Reached only when the request completed without an exception.
                    UserDialogs.Instance.Alert(string.Format(sendMailOkMessage, connectedUser.Mail));
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Alert(MobileStrings("SEND_HELP_MAIL_ERROR"));
                    return;
                }
            }
        }

        /// <summary>
        /// Builds a bug-report body with device details, the local database version and the
        /// exception chain. It then opens the mail composer with the exception type and message as
        /// the subject.
        /// </summary>
        private static async Task sendErrorReport(Exception ex)
        {
            var platformInfo = ZendaNo.DefaultContainer.Resolve<IPlatformInfoService>();
            var deviceInfo = await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().CreateDeviceInfo();
            var capability = ZendaNo.DefaultContainer.Resolve<telveTor.MvvmCross.MvxPlugins.Capability.ICapability>();
            var connectivity = ZendaNo.DefaultContainer.Resolve<telveTor.MvvmCross.MvxPlugins.Connectivity.IConnectivity>();
            var mobileManager = ZendaNo.DefaultContainer.Resolve<MobileManager>();

            StringBuilder mailBody = new StringBuilder();
            try
            {
                //OBSARIO Version
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("----------- DEVICE INFO -----------");
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("OBSARIO Version : " + platformInfo.GetAppVersion());
                mailBody.AppendLine("DB Version : " + mobileManager.GetDbVersion().ToString());
                mailBody.AppendLine("Platform : " + deviceInfo.Platform);
                mailBody.AppendLine("Brand : " + deviceInfo.Brand);
                mailBody.AppendLine("Model : " + deviceInfo.Model);
                mailBody.AppendLine("OS : " + deviceInfo.OS);
                mailBody.AppendLine("Readable Name : " + deviceInfo.ReadableName);
                mailBody.AppendLine("Unique identifier : " + deviceInfo.UniqueID);
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("Camera : " + (capability.CameraAvailable() ? "Yes" : "No"));
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("Connected : " + (connectivity.IsConnected ? "Yes" : "No"));
                mailBody.AppendLine("Cellular : " + (connectivity.IsCellular ? "Yes" : "No"));
                mailBody.AppendLine("Wifi : " + (connectivity.IsWifi ? "Yes" : "No"));
                mailBody.AppendLine("-----------------------------------");
                mailBody.AppendLine("");
                mailBody.AppendLine("");
            }
            catch { }

            //Erreur
            mailBody.AppendLine("-----------------------------------");
            mailBody.AppendLine("-------------- ERROR -------------");
            mailBody.AppendLine("-----------------------------------");
            // Walks the InnerException chain and stops after 50 entries even if the chain is
            // longer. The outer exception has no header; the first inner one is headed INNER
            // EXCEPTION [1], the next [2], and so on.
            int counter = 0;
            Exception exception = ex;
            while (exception != null && counter < 50)
            {
                if (counter > 0)
                {
                    mailBody.AppendLine();
                    mailBody.AppendLine("INNER EXCEPTION [" + counter + "] -> ");
                }

                mailBody.AppendLine(exception.GetType() + " : " + exception.Message);
                mailBody.AppendLine("STACKTRACE :");
                mailBody.AppendLine(exception.StackTrace);

                counter++;

                exception = exception.InnerException;
            }

            //Envoi d'un mail au support technique
            ZendaNo.DefaultContainer.Resolve<IShareService>().Mail(new MailInfo()
                {
                    To = "support@expenses.example",
                    Subject = "[BUG REPORT] - " + ex.GetType() + " : " + ex.Message,
                    Body = mailBody.ToString()
                });
        }

        /// <summary>
        /// Parses a six-digit RGB hex string, with or without a leading '#', into an opaque colour;
        /// "#FF8000" gives red 255, green 128, blue 0. Any other length throws, and int.Parse
        /// throws FormatException for a pair that isn't hex.
        /// </summary>
        public static System.Drawing.Color FromHex(this string hex)
        {
            if (hex.StartsWith("#"))
            {
                hex = hex.Substring(1);
            }

            if (hex.Length != 6)
            {
                throw new Exception("Color not valid");
            }

            return System.Drawing.Color.FromArgb(
                int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber),
                int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber),
                int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber));
        }

        /// <summary>
        /// Parses an integer after turning both '.' and ',' into the current culture's decimal
        /// separator. "42" gives 42. A value that still holds a separator, such as "4.2", is
        /// rejected by int.Parse and gives null. Null input and any other text that fails also give
        /// null.
        /// </summary>
        public static int? ToInt(string value)
        {
            try
            {
                return int.Parse(value.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Converts a whole-number percentage to a fraction: 25 gives 0.25, and null stays null
        /// through lifted division.
        /// </summary>
        public static decimal? ToFraction(decimal? value) => value / MaxAxeValeurCount;

        /// <summary>
        /// Removes every matching item. The matches are copied to a list first, because removing
        /// items while enumerating the collection itself would throw. Each removal raises its own
        /// change notification.
        /// </summary>
        public static void RemoveAll<T>(this ObservableCollection<T> coll, Func<T, bool> condition)
        {
            foreach (T item in coll.Where(condition).ToList())
            {
                coll.Remove(item);
            }
        }

        /// <summary>
        /// Cache of parsed colours keyed by the normalized hex string; entries are never removed.
        /// </summary>
        private static readonly Dictionary<string, System.Drawing.Color> colors = new Dictionary<string, System.Drawing.Color>();
        private static readonly object colorLocker = new object();
        /// <summary>
        /// Returns a cached colour for a hex string. A leading '#' is stripped and six digits get
        /// an opaque "FF" alpha prefix, so "#1e7ee6" and "1e7ee6" share the key "FF1e7ee6".
        /// Eight-digit input keeps its own alpha. Keys are case-sensitive, so upper- and lower-case
        /// spellings are parsed and cached separately.
        /// </summary>
        public static System.Drawing.Color GetColor(string hex)
        {
            if (hex.StartsWith("#"))
            {
                hex = hex.Substring(1);
            }

            if (hex.Length == 6)
            {
                hex = "FF" + hex;
            }

            // Insertion is locked so two threads can't both add the same key, which Dictionary.Add
            // would reject.
            lock (colorLocker)
            {
                if (!colors.ContainsKey(hex))
                {
                    // Convert.ToInt32 with base 16 reads the digits as one 32-bit ARGB value; a
                    // non-hex character makes it throw FormatException.
                    colors.Add(hex, System.Drawing.Color.FromArgb(Convert.ToInt32(hex, 16)));
                }
            }

            return colors[hex];
        }

        /// <summary>
        /// Maps a report status to its colour. Statuses not listed keep "000000", which GetColor
        /// turns into opaque black.
        /// </summary>
        public static System.Drawing.Color GetStatusColor(StatusCode code)
        {
            string hex = "000000";

            switch (code)
            {
                case StatusCode.Saved:
                    hex = "1e7ee6";
                    break;

                case StatusCode.WaitingForApproval:
                    hex = "F9A825";
                    break;

                case StatusCode.Transferred:
                    hex = "607D8B";
                    break;

                case StatusCode.Locked:
                    hex = "7B1FA2";
                    break;

                case StatusCode.Payed:
                    hex = "55bc75";
                    break;
            }

            return GetColor(hex);
        }

        /// <summary>
        /// Makes sure the company logo file is on disk, downloading it through the same
        /// DownloadReceipt call used for avatars when the document is known but its file is
        /// missing. With no logo ID or no local document record, nothing is done.
        /// </summary>
        private static async Task ensureCompanyLogoIsLoadedAsync(int companyID)
        {
            // Load company logo on disk
            var company = ZendaNo.DefaultContainer.Resolve<IAppManager>().GetCompany(companyID);
            if (!string.IsNullOrEmpty(company.LogoID))
            {
                var fileSystemService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();
                DocumentModel avatarDoc = ZendaNo.DefaultContainer.Resolve<IDocumentManager>().Get(company.LogoID);
                if (avatarDoc != null && !fileSystemService.FileExists(avatarDoc.Filename))
                {
                    await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().DownloadReceipt(avatarDoc.ID, "");
                }
            }
        }

        /// <summary>
        /// Exports the given report to PDF
        /// if preview = true, displays the PDF in an external PDF viewer
        /// else, displays the mailbox composer 
        /// </summary>
        public static async Task ExportToPdf(int reportID, bool preview = true)
        {
            var exportManager = ZendaNo.DefaultContainer.Resolve<IExportManager>();
            var fileSystem = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();
            var userProvider = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();

            // Display "Download missing receipts -> yes/no" if there are missing receipts
            var downloadMissing = false;
            var missings = new List<DocumentModel>();
            // Receipts with no local file are collected first, so the user can be offered a
            // download before the PDF is built.
            foreach (var receipt in exportManager.GetReceipts(reportID))
            {
                if (!fileSystem.FileExists(receipt.Filename))
                {
                    missings.Add(receipt);
                }
            }

            // The prompt appears only when the user's ShowProofs parameter is the exact string
            // "true"; otherwise downloadMissing stays false and nothing is fetched.
            if (missings.Count > 0 && userProvider.GetParameter(UserParameters.ShowProofs) == "true")
            {
                var appMgr = ZendaNo.DefaultContainer.Resolve<IAppManager>();
                downloadMissing = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                {
                    Message = string.Format(MobileStrings("DOWNLOAD_MISSING_RECEIPTS"), missings.Count),
                    OkText = appMgr.Translate(NameTradCode.YES),
                    CancelText = appMgr.Translate(NameTradCode.NO)
                });
            }

            // Build report
            using (var pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                AutoShow = true,
                Title = string.Empty
            }))
            {
                // The export runs on a pool task so the progress dialog stays responsive. The
                // dialog is disposed when the using block ends, after the task completes.
                await Task.Run(async () =>
                {
                    IReportManager reportManager = ZendaNo.DefaultContainer.Resolve<IReportManager>();

                    // Download missing receipts from server
                    if (downloadMissing)
                    {
                        pDlg.Title = MobileStrings("DOWNLOADING");
                        // Download errors are ignored, so the PDF is still produced from the files
                        // that are on disk.
                        try
                        {
                            await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().DownloadReceipts(missings.Select(d => d.ID).ToList());
                        }
                        catch
                        {
                        }

                        pDlg.Title = string.Empty;
                    }

                    // Load data from database
                    ExpenseReportModel report = reportManager.Get(reportID);

                    await ensureCompanyLogoIsLoadedAsync(report.CompanyID);

                    // Generate and write PDF to file system
                    ExportStream export = exportManager.GetPDFReports(new List<int>() { reportID }).FirstOrDefault();
                    // Only the first stream for the single requested ID is used. The exports
                    // folder is created before the file is written into it.
                    fileSystem.MakeDir("exports");
                    fileSystem.WriteFile("/exports/" + export.Filename, export.Stream);

                    if (preview)
                    {
                        // Without a PDF reader for the file, the user is told and a toast shows
                        // the exported file name instead.
                        if (!ZendaNo.DefaultContainer.Resolve<telveTor.MvvmCross.MvxPlugins.Capability.ICapability>().PdfReaderAvailable(fileSystem.NativePath("/exports/" + export.Filename)))
                        {
                            UserDialogs.Instance.Alert(MobileStrings("UNAVAILABLE_PDF_READER"));
                            UserDialogs.Instance.Toast(new ToastConfig(string.Format(MobileStrings("FILE_EXPORTED"), export.Filename))
                                {
                                    BackgroundColor = FromHex(ColorInfo)
                                });
                        }
                        else
                        {
                            // If sharing fails, the same alert-and-toast fallback shows where the
                            // file was saved.
                            if (!ZendaNo.DefaultContainer.Resolve<IShareService>().SharePDF("/exports/" + export.Filename))
                            {
                                UserDialogs.Instance.Alert(MobileStrings("FAILED_TO_OPEN_PDF"));
                                UserDialogs.Instance.Toast(new ToastConfig(string.Format(MobileStrings("FILE_EXPORTED"), export.Filename))
                                {
                                    BackgroundColor = FromHex(ColorInfo)
                                });
                            }
                        }
                    }
                    else
                    {
                        var appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
                        // Subject choice. A regular report uses EXPORT_MAIL_SUBJECT with its name.
                        // Any other master type uses the MY_MENU text with {{custom}} filled from
                        // the account's plural name. In German that name is capitalised and no
                        // report name follows; in other cultures it is lowercased and " - <report
                        // name>" is appended.
                        var mailInfo = new MailInfo()
                        {
                            To = ZendaNo.DefaultContainer.Resolve<ConnectedUser>().Mail,
                            Subject = report.ReportMasterType == ReportMasterTypes.Reports ? string.Format(MobileStrings("EXPORT_MAIL_SUBJECT"), report.Name) :
                                Context.Me.Culture == "de" ? 
                                appManager.Translate(obsarioNameTradCode.MY_MENU).Replace("{{custom}}", appManager.Translate(Context.Me.Account.MissionOrderPluralNameTradCode)?.CapitalizeFirstLetter()) :
                                appManager.Translate(obsarioNameTradCode.MY_MENU).Replace("{{custom}}", appManager.Translate(Context.Me.Account.MissionOrderPluralNameTradCode)?.ToLower()) + " - " + report.Name,
                            Body = report.ReportMasterType != ReportMasterTypes.Reports ? string.Format(MobileStrings("EXPORT_MAIL_ELEMENT_BODY"), appManager.Translate(Context.Me.Account.MissionOrderSingularNameTradCode)) : MobileStrings("EXPORT_MAIL_BODY"),
                            Files = new List<string>() { "/exports/" + export.Filename }
                        };

                        ZendaNo.DefaultContainer.Resolve<IShareService>().Mail(mailInfo, report.UniqueID);
                    }
                });
            }
        }
        /// <summary>
        /// Exports the given report to XLS as a mail
        /// </summary>
        public static async Task ExportToXls(string reportUniqueId)
        {
            // Asks the server to mail an XLS export of the report to the user, using the same
            // connectivity, authentication-with-refresh and request steps as SendHelpEmail under a
            // progress dialog. Every failure, including a server error, shows the
            // NetworkUnreachable text in Me's culture.
            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            using (var dlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                IsDeterministic = false,
                AutoShow = true,
                Title = string.Empty
            }))
            {
                // Check connectivity
                try
                {
                    await syncHandler.CheckConnectivity();
                }
                catch (SyncException)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }

                // Create auth
                OBSARIOAuthentification auth;
                try
                {
                    auth = syncHelper.CreateOBSARIOAuth();
                }
                catch (SyncException)
                {
                    try
                    {
                        // Force token refresh
                        await syncHelper.RefreshAuthToken();
                        auth = syncHelper.CreateOBSARIOAuth();
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                        return;
                    }
                }

                // Send request to server
                try
                {
                    using (var ws = new ReceiptWebServiceClient())
                    {
                        await ws.ExportReportToXlsAsync(new ExportReportToXlsRequest()
                        {
                            Auth = auth,
                            ExpenseReportUniqueID = reportUniqueId
                        }, 10000).ConfigureAwait(false);
                    }

                    var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
                    UserDialogs.Instance.Alert(string.Format(MobileStrings("EXPORT_XLS_OK"), connectedUser.Mail));
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as ExportToXls, but asks the server to mail a PDF export to the user, reusing
        /// ExportReportToXlsRequest to carry the report's unique ID, so the phone's own mail app
        /// isn't involved. Success shows EXPORT_PDF_OK with the user's mail, and any failure shows
        /// NetworkUnreachable.
        /// </summary>
        public static async Task ExportToPdfWithoutPhoneMailbox(string reportUniqueId)
        {
            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            using (var dlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                IsDeterministic = false,
                AutoShow = true,
                Title = string.Empty
            }))
            {
                // Check connectivity
                try
                {
                    await syncHandler.CheckConnectivity();
                }
                catch (SyncException)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }

                // Create auth
                OBSARIOAuthentification auth;
                try
                {
                    auth = syncHelper.CreateOBSARIOAuth();
                }
                catch (SyncException)
                {
                    try
                    {
                        // Force token refresh
                        await syncHelper.RefreshAuthToken();
                        auth = syncHelper.CreateOBSARIOAuth();
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                        return;
                    }
                }

                // Send request to server
                try
                {
                    using (var ws = new ReceiptWebServiceClient())
                    {
                        await ws.ExportReportToPdfAsync(new ExportReportToXlsRequest()
                        {
                            Auth = auth,
                            ExpenseReportUniqueID = reportUniqueId
                        }, 10000).ConfigureAwait(false);
                    }

                    var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
                    UserDialogs.Instance.Alert(string.Format(MobileStrings("EXPORT_PDF_OK"), connectedUser.Mail));
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as ExportToXls for the report's rebillable export; success shows
        /// EXPORT_REBILLABLE_OK with the user's mail.
        /// </summary>
        public static async Task ExportRebillable(string reportUniqueId)
        {
            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            using (var dlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                IsDeterministic = false,
                AutoShow = true,
                Title = string.Empty
            }))
            {
                // Check connectivity
                try
                {
                    await syncHandler.CheckConnectivity();
                }
                catch (SyncException)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }

                // Create auth
                OBSARIOAuthentification auth;
                try
                {
                    auth = syncHelper.CreateOBSARIOAuth();
                }
                catch (SyncException)
                {
                    try
                    {
                        // Force token refresh
                        await syncHelper.RefreshAuthToken();
                        auth = syncHelper.CreateOBSARIOAuth();
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                        return;
                    }
                }

                // Send request to server
                try
                {
                    using (var ws = new ReceiptWebServiceClient())
                    {
                        await ws.ExportReportRebillableAsync(new ExportReportToXlsRequest()
                        {
                            Auth = auth,
                            ExpenseReportUniqueID = reportUniqueId
                        }, 10000).ConfigureAwait(false);
                    }

                    var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
                    UserDialogs.Instance.Alert(string.Format(MobileStrings("EXPORT_REBILLABLE_OK"), connectedUser.Mail));
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }
            }
        }

        /// <summary>
        /// Same server-side flow for a vehicle report over the from/to range. The dates are sent as
        /// given, and success shows EXPORT_VEHICLE_REPORT_OK with the user's mail.
        /// </summary>
        public static async Task ExportVehicleToPdf(string vehicleUniqueID, DateTime from, DateTime to)
        {
            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            using (var dlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                IsDeterministic = false,
                AutoShow = true,
                Title = string.Empty
            }))
            {
                // Check connectivity
                try
                {
                    await syncHandler.CheckConnectivity();
                }
                catch (SyncException)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }

                // Create auth
                OBSARIOAuthentification auth;
                try
                {
                    auth = syncHelper.CreateOBSARIOAuth();
                }
                catch (SyncException)
                {
                    try
                    {
                        // Force token refresh
                        await syncHelper.RefreshAuthToken();
                        auth = syncHelper.CreateOBSARIOAuth();
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                        return;
                    }
                }

                // Send request to server
                try
                {
                    using (var ws = new ReceiptWebServiceClient())
                    {
                        await ws.ExportVehicleReportToPdfAsync(new ExportVehicleReportToPdfRequest()
                        {
                            Auth = auth,
                            VehicleUniqueID = vehicleUniqueID,
                            From = from,
                            To = to
                        }, 10000).ConfigureAwait(false);
                    }

                    var connectedUser = ZendaNo.DefaultContainer.Resolve<ConnectedUser>();
                    UserDialogs.Instance.Alert(string.Format(MobileStrings("EXPORT_VEHICLE_REPORT_OK"), connectedUser.Mail));
                }
                catch (Exception)
                {
                    UserDialogs.Instance.Alert(errResx.GetString("NetworkUnreachable", context.Me.Culture));
                    return;
                }
            }
        }

        // Envoi du mail de contrôle véhicule :: Order Checks -> Vehicule
        public static async Task SendCheckVehiculeMail(string reportUniqueId, string vehicleUid)
        {
            // Quiet variant of the server-request flow: no progress dialog and no message in any
            // case. Connectivity or authentication failures return early, and request errors are
            // swallowed.
            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            // Check connectivity
            try
            {
                await syncHandler.CheckConnectivity();
            }
            catch (SyncException)
            {
                return;
            }

            // Create auth
            OBSARIOAuthentification auth;
            try
            {
                auth = syncHelper.CreateOBSARIOAuth();
            }
            catch (SyncException)
            {
                try
                {
                    // Force token refresh
                    await syncHelper.RefreshAuthToken();
                    auth = syncHelper.CreateOBSARIOAuth();
                }
                catch (Exception)
                {
                    return;
                }
            }

            // Send request to server
            try
            {
                using (var ws = new ReceiptWebServiceClient())
                {
                    await ws.SendCheckVehicleMailV2Async(new SendCheckVehicleMailRequest2()
                    {
                        Auth = auth,
                        ExpenseReportUniqueID = reportUniqueId,
                        VehicleUniqueID = vehicleUid
                    }, 10000).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                //La gestion dans la WS logue déja l'info
            }
        }

        /// <summary>
        /// Synchronize Firebase Cloud Messaging token (FCM)
        /// </summary>
        public static async Task RefreshFcmToken()
        {
            // The token refresh is skipped when offline or when no user is stored (UserID 0).
            // Errors thrown by syncHelper.RefreshFcmToken itself reach the caller.
            var syncHelper = ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>();
            var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();

            try
            {
                await syncHandler.CheckConnectivity();
            }
            catch (SyncException)
            {
                return;
            }

            if (AppSettings.UserID == 0)
            {
                return;
            }

            await syncHelper.RefreshFcmToken();
        }

        /// <summary>
        /// Deletes a report after checks and confirmation. A status above Saved blocks deletion
        /// with a message about submitted items. A report type whose CanDeleteReport is false or
        /// unset also blocks it. Otherwise the user confirms a message with {{name}} and {{count}}
        /// filled from the report. On Yes the report is deleted and deletedCallback runs; errors go
        /// to HandleException.
        /// </summary>
        public static void DeleteReport(int reportID, Action deletedCallback = null, int? expensePerDiemExpenseID = null)
        {
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            IReportManager reportManager = ZendaNo.DefaultContainer.Resolve<IReportManager>();

            ReportDisplayModel report = reportManager.GetModel(reportID);
            // Relies on the StatusCode ordering: any value above Saved counts as submitted.
            if (report.StatusCode > StatusCode.Saved)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                    {
                        Message = report.ReportMasterType == ReportMasterTypes.MissionOrders ? appManager.Translate("ELEMENT_DELETE_SUBMITTED") : appManager.Translate("EXPENSE_REPORT_DELETE_SUBMITTED"),
                        OkText = appManager.Translate("OK"),
                    });
            }
            else if (!ZendaNo.DefaultContainer.Resolve<IReportTypeProvider>().Get(report.ExpenseReportTypeID).CanDeleteReport.GetValueOrDefault())
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = appManager.Translate("EXPENSE_REPORT_DELETE_NOT_ALLOWED_BY_REPORTTYPE_V2"),
                    OkText = appManager.Translate("OK"),
                });
            }
            else
            {
                // Mission orders use the element wording and other reports the expense-report
                // wording.
                string deleteTradCode = report.ReportMasterType == ReportMasterTypes.MissionOrders ? "ELEMENT_DELETE_MESSAGE" : "EXPENSE_REPORT_DELETE_MESSAGE";
                UserDialogs.Instance.Confirm(new ConfirmConfig()
                {
                    OkText = appManager.Translate("YES"),
                    CancelText = appManager.Translate("NO"),
                    Message = appManager.Translate(deleteTradCode).Replace("{{name}}", report.Name).Replace("{{count}}", report.ExpensesCount.ToString()),
                    OnAction = b =>
                    {
                        if (b)
                        {
                            try
                            {
                                reportManager.Delete(new ReportIDModel() { ID = reportID });
                                deletedCallback?.Invoke();
                            }
                            catch (Exception ex)
                            {
                                HandleException(ex);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Maps period names to translation keys: "Week" gives "WEEK". Any other input, including
        /// null, is returned unchanged.
        /// </summary>
        public static string GetPeriodName(string period)
        {
            switch (period)
            {
                case "Day":
                    return "DAY";
                case "Week":
                    return "WEEK";
                case "Month":
                    return "MONTH";
                case "Year":
                    return "YEAR";
            }

            return period;
        }

        /* Expense axe */
        public static string GetExpenseCategoryAxeSepecificsTitle(string categoryType)
        {
            // Returns the translated section title for a category type. Unknown types come back as
            // the raw type string, untranslated.
            IAppManager service = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            switch (categoryType)
            {
                case "Plane":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_PLANE);
                case "Fuel":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_FUEL);
                case "CarRent":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_RENTAL);
                case "Resto":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_MEAL);
                case "Train":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_TRAIN);
                case "Hotel":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_HOTEL);
                case "CarMaintenance":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_CARMAINTENANCE);
                case "Toll":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_TOLL);
                case "Parking":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_MORE_PARKING);
                case "PerDiem":
                    return service.Translate(NameTradCode.EXPENSE_CATEGORY_TYPE_PERDIEM);
            }

            return categoryType;
        }
        
        /// <summary>
        /// Stores a selected value ID in the expense field for one of the three vehicle axis codes;
        /// any other code is ignored. GetField and SetAxeSpecificValueFromExpense use the same
        /// code-to-field pairs.
        /// </summary>
        public static void SetAxeSpecificValue(ExpenseModel expense, string axeCategSpecificCode, int? axeValeurID)
        {
            switch (axeCategSpecificCode)
            {
                case "AxeCatSpeFuelVehicule":
                    expense.FuelVehiculeID = axeValeurID;
                    break;
                case "AxeCatSpeRoadVehicule":
                    expense.MileageVehiculeID = axeValeurID;
                    break;
                case "AxeCatSpeVehicule":
                    expense.AxeVehiculeID = axeValeurID;
                    break;
            }
        }

        /// <summary>
        /// Fetches axis values for a chain of parent values. Any null or empty parent returns an
        /// empty list before the API is called. With one parent, the result lists every exercise
        /// code. With two or more, the first exercise is cached for RenvedorApiGetAndClearCache,
        /// and the result lists the missions of the exercise whose Code equals the last parent
        /// value. Errors are logged and give an empty list.
        /// </summary>
        public static async Task<List<RenvedorApiResult>> RenvedorAxesApiFilter(List<string> parentAxeValues)
        {
            if (parentAxeValues.Any(x => string.IsNullOrEmpty(x)))
            {
                return new List<RenvedorApiResult>();
            }

            try
            {
                var client = ZendaNo.DefaultContainer.Resolve<AxeApiClient>();
                var axeValuesModel = await client.GetAxeValuesFilter(parentAxeValues);
                
                if(parentAxeValues.Count == 1)
                {
                    // If Exercises is null, the ?? returns an empty list.
                    return axeValuesModel.Exercises?
                        .Select(x => new RenvedorApiResult() 
                        {
                            Value = x.Code,
                        })
                        .ToList() ?? new List<RenvedorApiResult>();
                }

                // Stores the first exercise for RenvedorApiGetAndClearCache. It is replaced on
                // every call that has two or more parent values.
                renvedorApiResultCache = axeValuesModel.Exercises.FirstOrDefault();

                // Aggregate ignores its accumulator and returns each matching exercise's mission
                // list, so the result comes from the last match. With parents ["P", "E1"] and
                // exercise E1 holding missions M1 and M2, the result is M1 and M2. Each label
                // comes from E1's SpecificLabels, or is null where no entry has that code.
                return axeValuesModel.Exercises?
                    .Where(x => x.Code == parentAxeValues.Last())
                    .Aggregate(new List<RenvedorApiResult>(), (s, d) => d.Missions
                        .Select(m =>
                        {
                            return new RenvedorApiResult()
                            {
                                Value = m,
                                Label = d.SpecificLabels?.FirstOrDefault(l => l.Code == m)?.Label
                            };
                        })
                        .ToList())
                    .ToList() ?? new List<RenvedorApiResult>();
            }
            catch(Exception ex)
            {
                Tracer.Error(ex);
                return new List<RenvedorApiResult>();
            }
        }

        /// <summary>
        /// Read-once: a second call returns null until RenvedorAxesApiFilter fills the cache again.
        /// </summary>
        public static RenvedorExerciceModel RenvedorApiGetAndClearCache()
        {
            var result = renvedorApiResultCache;
            renvedorApiResultCache = null;
            return result;
        }

        /// <summary>
        /// For the twenty-four-hours per-diem rule, hides the first applied-rate axis of the
        /// category by setting its status to Hidden; other rules return at once. The category
        /// object is changed in place, and the ref parameter itself is not reassigned.
        /// </summary>
        public static void HideAxeCatSpeAppliedRateOnTwentyFourHoursPerDiem(string perdiemType, ref ExpenseCategoryModel category)
        {
            if(perdiemType != AccountPerDiemTypes.TwentyFourHoursRule)
            {
                return;
            }

            var axe = category.AxeStatus.FirstOrDefault(s => 
                        s.Axe.CategTypeSpecific == CategTypeSpecific.PerDiem &&
                        s.Axe.CategTypeSpecificCode == CategTypeSpecificCode.AxeCatSpeAppliedRate);
            if(axe != null)
            {
                axe.Status = CategAxesStatus.Hidden;
            }
        }

        /// <summary>
        /// Maps an axis type to an icon class string. A dropdown uses a task icon when the trad
        /// code is the task axis one. A Specific axis chooses by its specific code, with a star as
        /// the fallback. An unknown type gives "inconnu".
        /// </summary>
        public static string GetCategTypeSpecificIcon(string type, string specificCode, string tradCode)
        {
            string iconeName = string.Empty;

            switch (type)
            {
                case CategTypeSpecific.Checkbox:
                    iconeName = "fa-check-square";
                    break;
                case CategTypeSpecific.DecimalInput:
                    iconeName = "n2fi n2fi-decimal";
                    break;
                case CategTypeSpecific.IntegerInput:
                    iconeName = "n2fi n2fi-integer";
                    break;
                case CategTypeSpecific.StringInput:
                    iconeName = "fa-font";
                    break;
                case CategTypeSpecific.Dropdown:
                    if(tradCode == obsarioNameTradCode.AxeGen2Task)
                    {
                        iconeName = "fa fa-tasks";
                        break;
                    }

                    iconeName = "fa-list-ul";
                    break;
                case CategTypeSpecific.Specific:
                    if (specificCode == CategTypeSpecificCode.Receipt)
                    {
                        iconeName = "fa-camera";
                    }
                    else if (specificCode == CategTypeSpecificCode.Tax)
                    {
                        iconeName = "fa-gavel";
                    }
                    else if (specificCode == CategTypeSpecificCode.Comment)
                    {
                        iconeName = "fa-comment";
                    }
                    else if (specificCode == CategTypeSpecificCode.Client)
                    {
                        iconeName = "fa-users";
                    }
                    else if (specificCode == CategTypeSpecificCode.PaymentMethod)
                    {
                        iconeName = "fa-cc-mastercard";
                    }
                    else if (specificCode == CategTypeSpecificCode.Project)
                    {
                        iconeName = "fa-file-text";
                    }
                    else if (specificCode == CategTypeSpecificCode.AmountTTC)
                    {
                        iconeName = "fa-money";
                    }
                    else if (specificCode == CategTypeSpecificCode.Date)
                    {
                        iconeName = "fa-calendar-o";
                    }
                    else if (specificCode == CategTypeSpecificCode.VehicleProofFenraren)
                    {
                        iconeName = "fa-id-card";
                    }
                    else
                    {
                        iconeName = "fa-star";
                    }
                    break;
                case CategTypeSpecific.DateInput:
                    iconeName = "fa-calendar-o";
                    break;
                case CategTypeSpecific.TimeInput:
                    iconeName = "fa-clock-o";
                    break;
                default:
                    iconeName = "inconnu";
                    break;
            }

            return iconeName;
        }

        /// <summary>
        /// Gives the autocomplete key for an axis. An axis with a specific type maps its code to an
        /// ExpenseAutocomplete key, or to an empty string when the code has no autocomplete. A
        /// plain axis uses its numeric ID, so axis 42 gives "42".
        /// </summary>
        public static string GetTypeaheadPropertyName(AxeModel axe)
        {
            if (!string.IsNullOrEmpty(axe.CategTypeSpecific))
            {
                switch (axe.CategTypeSpecificCode)
                {
                    case CategTypeSpecificCode.AxeCatSpeFlightNumber:
                        return ExpenseAutocomplete.PlaneFlightNumber;
                    case CategTypeSpecificCode.AxeCatSpeFlightStart:
                        return ExpenseAutocomplete.PlaneDeparture;
                    case CategTypeSpecificCode.AxeCatSpeFlightEnd:
                        return ExpenseAutocomplete.PlaneArrival;
                    case CategTypeSpecificCode.AxeCatSpeFlightCompany:
                        return ExpenseAutocomplete.PlaneCompany;
                    case CategTypeSpecificCode.AxeCatSpeCarRentMarque:
                        return ExpenseAutocomplete.RentalCarBrand;
                    case CategTypeSpecificCode.AxeCatSpeCarRentModel:
                        return ExpenseAutocomplete.RentalCarModel;
                    case CategTypeSpecificCode.AxeCatSpeCarRentCompany:
                        return ExpenseAutocomplete.RentalCarCompany;
                    case CategTypeSpecificCode.AxeCatSpeTrainNumTrain:
                        return ExpenseAutocomplete.TrainNumber;
                    case CategTypeSpecificCode.AxeCatSpeTrainStart:
                        return ExpenseAutocomplete.TrainDeparture;
                    case CategTypeSpecificCode.AxeCatSpeTrainEnd:
                        return ExpenseAutocomplete.TrainArrival;
                    case CategTypeSpecificCode.AxeCatSpeFlightStartTime:
                        return ExpenseAutocomplete.PlaneDepartureTime;
                    case CategTypeSpecificCode.AxeCatSpeFlightEndTime:
                        return ExpenseAutocomplete.PlaneArrivalTime;
                    case CategTypeSpecificCode.AxeCatSpeTrainStartTime:
                        return ExpenseAutocomplete.TrainDepartureTime;
                    case CategTypeSpecificCode.AxeCatSpeTrainEndTime:
                        return ExpenseAutocomplete.TrainArrivalTime;
                    case CategTypeSpecificCode.AxeCatSpeCarRentStart:
                        return ExpenseAutocomplete.RentalCarDeparture;
                    case CategTypeSpecificCode.AxeCatSpeCarRentEnd:
                        return ExpenseAutocomplete.RentalCarArrival;
                    case CategTypeSpecificCode.AxeCatSpeCarRentStartTime:
                        return ExpenseAutocomplete.RentalCarDepartureTime;
                    case CategTypeSpecificCode.AxeCatSpeCarRentEndTime:
                        return ExpenseAutocomplete.RentalCarArrivalTime;
                    case CategTypeSpecificCode.AxeCatSpeCompteur:
                        return ExpenseAutocomplete.AxeVehiculeMileage;
                }
            }
            else
            {
                return axe.ID.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Writes a text value to the expense field that matches the axis code. Codes without a
        /// dedicated field go to ExpensesAxesValeurs, where the axis entry is created on the first
        /// write and updated afterwards, so that list must not be null.
        /// </summary>
        public static void SetAxeSpecificValue(ExpenseModel expense, AxeModel axe, string value)
        {
            switch (axe.CategTypeSpecificCode)
            {
                case CategTypeSpecificCode.AxeCatSpeFlightNumber:
                    expense.PlaneFlightNumber = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightStart:
                    expense.PlaneDeparture = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightEnd:
                    expense.PlaneArrival = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightCompany:
                    expense.PlaneCompany = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFuelVolume:
                    expense.FuelVolume = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFuelCompteur:
                    expense.FuelMileage = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeHotelCheckInDate:
                    expense.HotelCheckInDate = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeHotelNbNights:
                    expense.HotelNights = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeHotelTaxAmount:
                    expense.HotelTaxAmount = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTipAmount:
                    expense.TipAmount = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentMarque:
                    expense.RentalCarBrand = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentModel:
                    expense.RentalCarModel = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentCompany:
                    expense.RentalCarCompany = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeRestoInternalGuests:
                    expense.MealInternalGuests = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeRestoMealType:
                    // An empty value clears MealType. Anything else must parse as a byte, so text
                    // or a number above 255 throws.
                    expense.MealType = !string.IsNullOrEmpty(value) ? byte.Parse(value) : (byte?)null;
                    break;
                case CategTypeSpecificCode.AxeCatSpeRestoExternalGuests:
                    expense.MealExternalGuests = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainNumTrain:
                    expense.TrainNumber = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainStart:
                    expense.TrainDeparture = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainEnd:
                    expense.TrainArrival = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeVisitedPlace:
                    expense.VisitedPlace = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeChosenPlace:
                    expense.ChosenPlace = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeAppliedRate:
                    expense.AppliedRate = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightStartTime:
                    expense.PlaneDepartureTime = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightEndTime:
                    expense.PlaneArrivalTime = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainStartTime:
                    expense.TrainDepartureTime = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainEndTime:
                    expense.TrainArrivalTime = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentStart:
                    expense.RentalCarDeparture = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentEnd:
                    expense.RentalCarArrival = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentStartTime:
                    expense.RentalCarDepartureTime = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentEndTime:
                    expense.RentalCarArrivalTime = value;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCompteur:
                    expense.AxeVehiculeMileage = value;
                    break;
                default:
                    var valeur = expense.ExpensesAxesValeurs.FirstOrDefault(av => av.AxeID == axe.ID);
                    if (valeur == null)
                    {
                        valeur = new ExpensesAxesValeurModel()
                        {
                            AxeID = axe.ID
                        };
                        expense.ExpensesAxesValeurs.Add(valeur);
                    }
                    valeur.Value = value;
                    break;
            }
        }
        
        /// <summary>
        /// Returns a new list of the three vehicle axis codes on each call.
        /// </summary>
        public static List<string> GetAxesSpecificVehicleCodes(AxeDrawer drawer)
        {
            return new List<string>()
                    {
                        CategTypeSpecificCode.AxeCatSpeFuelVehicule,
                        CategTypeSpecificCode.AxeCatSpeRoadVehicule,
                        CategTypeSpecificCode.AxeCatSpeVehicule
                    };
        }

        /// <summary>
        /// True when the drawer's axis code is one of the three vehicle codes, whose values are
        /// stored as AxeValeurID rather than as text.
        /// </summary>
        public static bool IsAxeSpecificVehicle(AxeDrawer drawer)
        {
            return GetAxesSpecificVehicleCodes(drawer).Contains(drawer.AxeStatus.Axe.CategTypeSpecificCode);
        }

        /// <summary>
        /// Reverse of SetAxeSpecificValue: loads the drawer from the expense field that matches the
        /// drawer's axis code. Vehicle codes fill AxeValeurID and others fill Value. Codes without
        /// a field read the ExpensesAxesValeurs entry for the given axe, giving null when the list
        /// or the entry is missing.
        /// </summary>
        public static void SetAxeSpecificValueFromExpense(AxeDrawer drawer, ExpenseModel expense, AxeModel axe)
        {
            switch (drawer.AxeStatus.Axe.CategTypeSpecificCode)
            {
                case CategTypeSpecificCode.AxeCatSpeFuelVehicule:
                    drawer.AxeValeurID = expense.FuelVehiculeID;
                    break;
                case CategTypeSpecificCode.AxeCatSpeRoadVehicule:
                    drawer.AxeValeurID = expense.MileageVehiculeID;
                    break;
                case CategTypeSpecificCode.AxeCatSpeVehicule:
                    drawer.AxeValeurID = expense.AxeVehiculeID;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightNumber:
                    drawer.Value = expense.PlaneFlightNumber;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightStart:
                    drawer.Value = expense.PlaneDeparture;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightEnd:
                    drawer.Value = expense.PlaneArrival;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightCompany:
                    drawer.Value = expense.PlaneCompany;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFuelVolume:
                    drawer.Value = expense.FuelVolume;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFuelCompteur:
                    drawer.Value = expense.FuelMileage;
                    break;
                case CategTypeSpecificCode.AxeCatSpeHotelCheckInDate:
                    drawer.Value = expense.HotelCheckInDate;
                    break;
                case CategTypeSpecificCode.AxeCatSpeHotelNbNights:
                    drawer.Value = expense.HotelNights;
                    break;
                case CategTypeSpecificCode.AxeCatSpeHotelTaxAmount:
                    drawer.Value = expense.HotelTaxAmount;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTipAmount:
                    drawer.Value = expense.TipAmount;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentMarque:
                    drawer.Value = expense.RentalCarBrand;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentModel:
                    drawer.Value = expense.RentalCarModel;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentCompany:
                    drawer.Value = expense.RentalCarCompany;
                    break;
                case CategTypeSpecificCode.AxeCatSpeRestoInternalGuests:
                    drawer.Value = expense.MealInternalGuests;
                    break;
                case CategTypeSpecificCode.AxeCatSpeRestoMealType:
                    // A missing meal type shows as "1".
                    drawer.Value = (expense.MealType ?? 1).ToString();
                    break;
                case CategTypeSpecificCode.AxeCatSpeRestoExternalGuests:
                    drawer.Value = expense.MealExternalGuests;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainNumTrain:
                    drawer.Value = expense.TrainNumber;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainStart:
                    drawer.Value = expense.TrainDeparture;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainEnd:
                    drawer.Value = expense.TrainArrival;
                    break;
                case CategTypeSpecificCode.AxeCatSpeVisitedPlace:
                    drawer.Value = expense.VisitedPlace;
                    break;
                case CategTypeSpecificCode.AxeCatSpeChosenPlace:
                    drawer.Value = expense.ChosenPlace;
                    break;
                case CategTypeSpecificCode.AxeCatSpeAppliedRate:
                    drawer.Value = expense.AppliedRate;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightStartTime:
                    drawer.Value = expense.PlaneDepartureTime;
                    break;
                case CategTypeSpecificCode.AxeCatSpeFlightEndTime:
                    drawer.Value = expense.PlaneArrivalTime;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainStartTime:
                    drawer.Value = expense.TrainDepartureTime;
                    break;
                case CategTypeSpecificCode.AxeCatSpeTrainEndTime:
                    drawer.Value = expense.TrainArrivalTime;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentStart:
                    drawer.Value = expense.RentalCarDeparture;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentEnd:
                    drawer.Value = expense.RentalCarArrival;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentStartTime:
                    drawer.Value = expense.RentalCarDepartureTime;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCarRentEndTime:
                    drawer.Value = expense.RentalCarArrivalTime;
                    break;
                case CategTypeSpecificCode.AxeCatSpeCompteur:
                    drawer.Value = expense.AxeVehiculeMileage;
                    break;
                default:
                    drawer.Value = expense.ExpensesAxesValeurs?.FirstOrDefault(av => av.AxeID == axe.ID)?.Value;
                    break;
            }
        }

        /// <summary>
        /// Returns the ExpenseModel property name for an axis code, or null for codes without a
        /// dedicated field. CopyMissionOrderAnalyticsToExpense uses the name to read the same
        /// property from the mission-order analytics by reflection, so a field is copied only if
        /// the name exists on both types.
        /// </summary>
        public static string GetField(string axeCategSpecificCode)
        {
            switch (axeCategSpecificCode)
            {
                case CategTypeSpecificCode.AxeCatSpeFuelVehicule:
                    return nameof(ExpenseModel.FuelVehiculeID);
                case CategTypeSpecificCode.AxeCatSpeRoadVehicule:
                    return nameof(ExpenseModel.MileageVehiculeID);
                case CategTypeSpecificCode.AxeCatSpeVehicule:
                    return nameof(ExpenseModel.AxeVehiculeID);
                case CategTypeSpecificCode.AxeCatSpeFlightNumber:
                    return nameof(ExpenseModel.PlaneFlightNumber);
                case CategTypeSpecificCode.AxeCatSpeFlightStart:
                    return nameof(ExpenseModel.PlaneDeparture);
                case CategTypeSpecificCode.AxeCatSpeFlightEnd:
                    return nameof(ExpenseModel.PlaneArrival);
                case CategTypeSpecificCode.AxeCatSpeFlightCompany:
                    return nameof(ExpenseModel.PlaneCompany);
                case CategTypeSpecificCode.AxeCatSpeFuelVolume:
                    return nameof(ExpenseModel.FuelVolume);
                case CategTypeSpecificCode.AxeCatSpeFuelCompteur:
                    return nameof(ExpenseModel.FuelMileage);
                case CategTypeSpecificCode.AxeCatSpeHotelCheckInDate:
                    return nameof(ExpenseModel.HotelCheckInDate);
                case CategTypeSpecificCode.AxeCatSpeHotelNbNights:
                    return nameof(ExpenseModel.HotelNights);
                case CategTypeSpecificCode.AxeCatSpeHotelTaxAmount:
                    return nameof(ExpenseModel.HotelTaxAmount);
                case CategTypeSpecificCode.AxeCatSpeTipAmount:
                    return nameof(ExpenseModel.TipAmount);
                case CategTypeSpecificCode.AxeCatSpeCarRentMarque:
                    return nameof(ExpenseModel.RentalCarBrand);
                case CategTypeSpecificCode.AxeCatSpeCarRentModel:
                    return nameof(ExpenseModel.RentalCarModel);
                case CategTypeSpecificCode.AxeCatSpeCarRentCompany:
                    return nameof(ExpenseModel.RentalCarCompany);
                case CategTypeSpecificCode.AxeCatSpeRestoInternalGuests:
                    return nameof(ExpenseModel.MealInternalGuests);
                case CategTypeSpecificCode.AxeCatSpeRestoMealType:
                    return nameof(ExpenseModel.MealType);
                case CategTypeSpecificCode.AxeCatSpeRestoExternalGuests:
                    return nameof(ExpenseModel.MealExternalGuests);
                case CategTypeSpecificCode.AxeCatSpeTrainNumTrain:
                    return nameof(ExpenseModel.TrainNumber);
                case CategTypeSpecificCode.AxeCatSpeTrainStart:
                    return nameof(ExpenseModel.TrainDeparture);
                case CategTypeSpecificCode.AxeCatSpeTrainEnd:
                    return nameof(ExpenseModel.TrainArrival);
                case CategTypeSpecificCode.AxeCatSpeVisitedPlace:
                    return nameof(ExpenseModel.VisitedPlace);
                case CategTypeSpecificCode.AxeCatSpeChosenPlace:
                    return nameof(ExpenseModel.ChosenPlace);
                case CategTypeSpecificCode.AxeCatSpeAppliedRate:
                    return nameof(ExpenseModel.AppliedRate);
                case CategTypeSpecificCode.AxeCatSpeFlightStartTime:
                    return nameof(ExpenseModel.PlaneDepartureTime);
                case CategTypeSpecificCode.AxeCatSpeFlightEndTime:
                    return nameof(ExpenseModel.PlaneArrivalTime);
                case CategTypeSpecificCode.AxeCatSpeTrainStartTime:
                    return nameof(ExpenseModel.TrainDepartureTime);
                case CategTypeSpecificCode.AxeCatSpeTrainEndTime:
                    return nameof(ExpenseModel.TrainArrivalTime);
                case CategTypeSpecificCode.AxeCatSpeCarRentStart:
                    return nameof(ExpenseModel.RentalCarDeparture);
                case CategTypeSpecificCode.AxeCatSpeCarRentEnd:
                    return nameof(ExpenseModel.RentalCarArrival);
                case CategTypeSpecificCode.AxeCatSpeCarRentStartTime:
                    return nameof(ExpenseModel.RentalCarDepartureTime);
                case CategTypeSpecificCode.AxeCatSpeCarRentEndTime:
                    return nameof(ExpenseModel.RentalCarArrivalTime);
                case CategTypeSpecificCode.AxeCatSpeCompteur:
                    return nameof(ExpenseModel.AxeVehiculeMileage);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a receipt-size constant to its translation key; unknown values pass through
        /// unchanged.
        /// </summary>
        public static string GetReceiptSizeName(string receiptSize)
        {
            switch (receiptSize)
            {
                case ExpenseCategoryReceiptSize.Full:
                    return "RECEIPT_SIZE_FULL";
                case ExpenseCategoryReceiptSize.Half:
                    return "RECEIPT_SIZE_HALF";
                case ExpenseCategoryReceiptSize.Quarter:
                    return "RECEIPT_SIZE_QUARTER";
                case ExpenseCategoryReceiptSize.Hidden:
                    return "RECEIPT_SIZE_HIDDEN";
            }

            return receiptSize;
        }

        /// <summary>
        /// Opens the platform app store page. When the share service reports that it can't, an
        /// alert names the store using the service's StoreNameTradCode.
        /// </summary>
        public static void OpenStore(bool update = false)
        {
            IShareService shareService = ZendaNo.DefaultContainer.Resolve<IShareService>();
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

            if (!shareService.OpenStore(update))
            {
                UserDialogs.Instance.Alert(new AlertConfig() 
                { 
                    OkText = appManager.Translate(NameTradCode.OK), 
                    Message = MobileStrings("STORE_NOT_AVAILABLE").Replace("{{store}}", MobileStrings(shareService.StoreNameTradCode)) 
                });
            }
        }

        /// <summary>
        /// Called after a sync. Cached data is always dropped; a user reload also clears
        /// translations.
        /// </summary>
        public static async Task OnSyncDone(bool shouldReloadUser)
        {
            MobileCacheProvider.ClearAllCachedData();

            
            if (shouldReloadUser)
            {
                ((TranslationProvider)ZendaNo.DefaultContainer.Resolve<ITranslationProvider>())?.ClearCache();
                // shouldReloadUser is always true inside this branch, so the reload bypasses the
                // file cache.
                await loadConnectedUser(shouldReloadUser);
            }
        }

        public static string GetTraces()
        {
            // The cast throws InvalidCastException if the resolved trace service is not a
            // MobileTraceService.
            return ((MobileTraceService)CoreHelper.Tracer).GetTraces();
        }
        
        /// <summary>
        /// Task of the latest OCR run. StartOcrProcessing replaces it, ClearOcrTask clears it, and
        /// ShowLastOcrResult reads it.
        /// </summary>
        private static Task<SmartScanResult> currentOcrTask;
        public static Task<SmartScanResult> CurrentOcrTask
        {
            get
            {
                return currentOcrTask;
            }
        }

        /// <summary>
        /// Starts OCR processing in background & save result in global variable, to be used elsewhere
        /// </summary>
        public static void StartOcrProcessing(DocumentFile documentFile, int reportTypeID, string obsarioDocumentID = "")
        {
            // Replaces any previous task without waiting for it or cancelling it.
            currentOcrTask = _StartOcrProcessingAsync(documentFile, reportTypeID, obsarioDocumentID);
        }

        /// <summary>
        /// Clears the OCR task and the document ID together. A task that is still running keeps
        /// going and can set OcrDocumentID again.
        /// </summary>
        public static void ClearOcrTask()
        {
            currentOcrTask = null;
            OcrDocumentID = string.Empty;
        }

        /// <summary>
        /// Text set by callers and shown first by ShowLastOcrResult.
        /// </summary>
        public static string LastOcrResult { get; set; }
        /// <summary>
        /// Set by the OCR task once the receipt is stored and before scanning, so it is available
        /// even when the scan later fails.
        /// </summary>
        public static string OcrDocumentID { get; private set; }

        /// <summary>
        /// Creates and starts the OCR task. The body stores the receipt through IDocumentManager,
        /// then blocks on the scan service's task. Any exception is turned into a SmartScanResult
        /// by getResultFromException, carrying the document ID if the receipt was stored, so errors
        /// from the body come back as a result.
        /// </summary>
        private static Task<SmartScanResult> _StartOcrProcessingAsync(DocumentFile documentFile, int reportTypeID, string existingObsarioDocumentID = "")
        {
            Task<SmartScanResult> t = new Task<SmartScanResult>(() =>
                    {
                        DocumentModel doc = null;
                        try
                        {
                            // Move back to start position after reading to do the scan
                            if(documentFile.File?.CanSeek ?? false)
                            {
                                // Rewinding lets AddReceipt read from the start even if the stream
                                // was read before this task ran.
                                documentFile.File.Position = 0;
                            }

                            IDocumentManager documentManager = ZendaNo.DefaultContainer.Resolve<IDocumentManager>();

                            // Add to OBSARIO
                            doc = documentManager.AddReceipt(documentFile.File, documentFile.Type, existingObsarioDocumentID, null, "", documentFile.Source,
                                documentFile.FileName, documentFile.OriginalFileStream);

                            // Move back to start position twice after reading to do the OCR
                            if (documentFile.File?.CanSeek ?? false)
                            {
                                // AddReceipt may have moved the stream position, so the stream is
                                // rewound again before the scan reads it.
                                documentFile.File.Position = 0;
                            }

                            OcrDocumentID = doc.ID;
                            Tracer.Debug("OCRing...");

                            // Result blocks this worker thread. A failure arrives wrapped in
                            // AggregateException, which getResultFromException unwraps.
                            SmartScanResult result = ZendaNo.DefaultContainer.Resolve<ISmartScanService>().Scan(new SmartScanSource()
                            {
                                Stream = documentFile.File,
                                DocumentID = doc.ID,
                                ReportTypeID = reportTypeID,
                                Type = documentFile.Type == DocumentTypes.Pdf ? SmartScanSourceType.PDF : SmartScanSourceType.Jpg
                            }).Result;
                            result.DocumentID = doc.ID;
                            Tracer.Debug("OCR done.");
                            return result;
                        }
                        catch (Exception x)
                        {
                            var result = getResultFromException(x);
                            // doc is null when storing failed, so the result then has no document
                            // ID.
                            result.DocumentID = doc?.ID;
                            return result;
                        }
                    });
           
            t.ConfigureAwait(false);
            // Start queues the body on TaskScheduler.Current, which is the thread pool unless the
            // caller runs under another scheduler.
            t.Start();
            return t;
        }

        /// <summary>
        /// Turns an exception into a failed SmartScanResult. An OcrException is wrapped as is. An
        /// AggregateException is unwrapped to its first inner exception and checked again.
        /// Out-of-memory gives the generic scan-failed text. Timeouts and cancellations give the
        /// bad-network text with ErrorCode "BadNetwork". Anything else is logged locally and
        /// remotely, then gives the generic text.
        /// </summary>
        private static SmartScanResult getResultFromException(Exception ex)
        {
            if (ex is OcrException ocrEx) { return new SmartScanResult(ocrEx); }

            if (ex is AggregateException aEx) { return getResultFromException(aEx.InnerExceptions.First()); }
            if (ex is OutOfMemoryException) { return new SmartScanResult(new OcrException(MobileStrings("OCR_SCAN_FAILED"))); }
            if (ex is TimeoutException || ex is TaskCanceledException) { return new SmartScanResult(new OcrException(MobileStrings("OCR_SCAN_FAILED_BAD_NETWORK")) { ErrorCode = "BadNetwork" }); }

            Tracer.Error(ex);
            RemoteLogging.Error(ex, "");
            return new SmartScanResult(new OcrException(MobileStrings("OCR_SCAN_FAILED")));
        }

        /// <summary>
        /// Shows LastOcrResult, followed by the fields of the OCR result once the current task has
        /// completed. While the task runs, or with no task, only LastOcrResult is shown. Optional
        /// fields appear only when they are set.
        /// </summary>
        public static void ShowLastOcrResult()
        {
            string msg = LastOcrResult;

            if (CurrentOcrTask != null && CurrentOcrTask.IsCompleted)
            {
                msg += "\n\n-------------------------------------\n\nResult :";
                // Amounts use the "0.00" pattern, so 12.5 prints as 12.50 with the current
                // culture's decimal separator.
                msg += "\nAmount: " + CurrentOcrTask.Result.AmountTTC.ToString("0.00") + " " + CurrentOcrTask.Result.Currency;
                msg += "\nDescription: " + CurrentOcrTask.Result.Description;
                if (CurrentOcrTask.Result.ExpenseCategories != null)
                {
                    msg += "\nExpenseCategories: " + string.Join(" / ", CurrentOcrTask.Result.ExpenseCategories);
                }

                if (CurrentOcrTask.Result.Date.HasValue)
                {
                    msg += "\nDate: " + CurrentOcrTask.Result.Date.Value.ToString("dd/MM/yyyy");
                }

                if (CurrentOcrTask.Result.FuelVolume.HasValue)
                {
                    msg += "\nFuelVolume: " + CurrentOcrTask.Result.FuelVolume.Value.ToString("0.00");
                }

                if (CurrentOcrTask.Result.ExpenseTime.HasValue)
                {
                    msg += "\nExpenseTime: " + CurrentOcrTask.Result.ExpenseTime.Value.ToString("HH:mm:ss");
                }

                if (!string.IsNullOrEmpty(CurrentOcrTask.Result.Siren))
                {
                    msg += "\nSiren: " + CurrentOcrTask.Result.Siren;
                }

                if (!string.IsNullOrEmpty(CurrentOcrTask.Result.Siret))
                {
                    msg += "\nSiret: " + CurrentOcrTask.Result.Siret;
                }

                if (!string.IsNullOrEmpty(CurrentOcrTask.Result.VatNumber))
                {
                    msg += "\nVatNumber: " + CurrentOcrTask.Result.VatNumber;
                }

                if (CurrentOcrTask.Result.Taxes != null && CurrentOcrTask.Result.Taxes.Any())
                {
                    foreach (var tax in CurrentOcrTask.Result.Taxes)
                    {
                        msg += "\nTaxe (" + tax.Rate.ToString("0.00") + "): " + tax.Amount.ToString("0.00");
                    }
                }
            }

            UserDialogs.Instance.Alert(msg);
        }

        /// <summary>
        /// Toast helper. The default duration is 3500 ms. On iOS the message gets two line breaks
        /// and a non-breaking space above and below, padding the toast text.
        /// </summary>
        public static IDisposable ToastOBSARIOCustom(this IUserDialogs instance, string message, TimeSpan? duration = null)
        {
            if (!duration.HasValue)
            {
                duration = TimeSpan.FromMilliseconds(3500);
            }

            if (context.Platform == obsarioPlatform.Ios)
            {
                message = "\u00A0" + "\n" + "\n" + message + "\n" + "\n" + "\u00A0";
            }
            return instance.Toast(message, duration);
        }

        /// <summary>
        /// Config overload: on iOS only one line break and a non-breaking space are added on each
        /// side, and the caller's ToastConfig is changed in place.
        /// </summary>
        public static IDisposable ToastOBSARIOCustom(this IUserDialogs instance, ToastConfig toastConfig)
        {
            if (context.Platform == obsarioPlatform.Ios)
            {
                toastConfig.Message = "\u00A0" + "\n" + toastConfig.Message + "\n" + "\u00A0";
            }
            return instance.Toast(toastConfig);
        }

        public static void SwitchToProdUrl()
        {
            SwitchToEnvironmentUrl(CoreHelper.ProdEnvironment);
        }

        public static void SwitchToDevUrl()
        {
            SwitchToEnvironmentUrl(CoreHelper.DevEnvironment);
        }

        public static void SwitchToSandboxUrl()
        {
            SwitchToEnvironmentUrl(CoreHelper.SandBoxEnvironment);
        }

        /// <summary>
        /// Points all global URLs at the named environment. ServerUrl records the name. The
        /// settings entry supplies the front, app, services, C2PA and auth URLs, and the
        /// service-provider ID used as the auth API username. Every environment other than prod
        /// turns GlobalSettings.Debug on.
        /// </summary>
        public static void SwitchToEnvironmentUrl(string envName)
        {
            AppSettings.ServerUrl = envName;
            // A name missing from EnvironmentsUrls throws KeyNotFoundException here, after
            // ServerUrl has already been written.
            EnvironmentSettings envSettings = CoreHelper.EnvironmentsUrls[envName];

            GlobalSettings.Instance.Urls.ObsarioFront = envSettings.FrontUrl;
            GlobalSettings.Instance.Urls.ObsarioApp = envSettings.AppUrl;
            GlobalSettings.Instance.Urls.Services = envSettings.ServicesUrl;
            GlobalSettings.Instance.Urls.Vision = envSettings.VisionUrl;

            GlobalSettings.Instance.GalratixAuthUrl = envSettings.GalratixAuthUrl;

            GlobalSettings.Instance.C2pa.C2paServerAddress = envSettings.C2paCheckUrl;

            GlobalSettings.Instance.GalratixAuthApi = new GlobalSettings.StandardCredential()
            {
                Username = envSettings.ObsarioServiceProviderId
            };
            // Must follow the assignment of Urls.Services above, because it copies that value into
            // the web-service client.
            WebServiceClient.WebServiceUrl = GlobalSettings.Instance.Urls.Services;
            GlobalSettings.Instance.Debug = envName != ProdEnvironment;
        }

        /// <summary>
        /// Builds the expense action sheet from the callbacks that are set, in a fixed order; Clone
        /// is added unconditionally. In the dark theme the icons switch to white variants, except
        /// the delete icon.
        /// </summary>
        public static void ShowExpenseActions(ExpenseActionConfiguration expenseActionConfiguration)
        {
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

            var options = new List<ActionSheetOption>();

            if (expenseActionConfiguration.DeleteCallback != null)
            {
                // Each option pairs a translated label, the callback to run and an icon file name.
                options.Add(new ActionSheetOption(appManager.Translate(NameTradCode.DELETE), expenseActionConfiguration.DeleteCallback, "ic_delete.png"));
            }

            if (expenseActionConfiguration.ReportChangeCallback != null)
            {
                string deleteTradCode = expenseActionConfiguration.ReportMasterType == ReportMasterTypes.MissionOrders ? "EXPENSE_SWITCH_ELEMENT" : "EXPENSE_SWITCH_REPORT";
                options.Add(new ActionSheetOption(appManager.Translate(deleteTradCode), expenseActionConfiguration.ReportChangeCallback, AppSettings.Theme == AppTheme.Dark ? "ic_exchange_white.png" : "ic_exchange.png"));
            }

            options.Add(new ActionSheetOption(appManager.Translate(NameTradCode.EXPENSE_CLONE), expenseActionConfiguration.CloneCallback, AppSettings.Theme == AppTheme.Dark ? "ic_clone_white.png" : "ic_clone.png"));

            if (expenseActionConfiguration.CategChangeCallback != null)
            {
                options.Add(new ActionSheetOption(appManager.Translate(NameTradCode.EXPENSE_SWITCH_CATEGORY), expenseActionConfiguration.CategChangeCallback, AppSettings.Theme == AppTheme.Dark ? "ic_th_large_white.png" : "ic_th_large.png"));
            }

            if (expenseActionConfiguration.EditPerDiemCallback != null)
            {
                options.Add(new ActionSheetOption(appManager.Translate(NameTradCode.EXPENSE_PERDIEM_EDIT), expenseActionConfiguration.EditPerDiemCallback, AppSettings.Theme == AppTheme.Dark ? "ic_suitcase_white.png" : "ic_suitcase.png"));
            }

            if (expenseActionConfiguration.LinkTransaction != null)
            {
                options.Add(new ActionSheetOption(appManager.Translate(NameTradCode.EXPENSE_LINK_TO_TRANSACTION), expenseActionConfiguration.LinkTransaction, AppSettings.Theme == AppTheme.Dark ? "ic_link_white_24.png" : "ic_link_24.png"));
            }

            if(expenseActionConfiguration.EditExchangeRateCallback != null)
            {
                options.Add(new ActionSheetOption(appManager.Translate(obsarioNameTradCode.CORRECT_EXCHANGE_RATE), expenseActionConfiguration.EditExchangeRateCallback, AppSettings.Theme == AppTheme.Dark ? "ic_usd_white.png" : "ic_usd.png"));
            }

            UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
                {
                    Title = appManager.Translate("EXPENSE_ACTIONS"),
                    Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                    Options = options
                });
        }

        /// <summary>
        /// Shows a two-option sheet for advance payments, assign and request, each labelled as new
        /// or edit according to its flag.
        /// </summary>
        public static void ShowAdvancePaymentActions(Action assignmentCallback, Action requestCallback, bool isNewAssignment, bool isNewRequest)
        {
            var appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            var tradCodeAssignment = isNewAssignment ? MobileStrings("ADVANCE_PAYMENT_ACTIONS_MANUAL_ASSIGN_NEW") : MobileStrings("ADVANCE_PAYMENT_ACTIONS_MANUAL_ASSIGN_EDIT");
            var tradCodeRequest = isNewRequest ? MobileStrings("ADVANCE_PAYMENT_ACTIONS_REQUEST_ADD") : MobileStrings("ADVANCE_PAYMENT_ACTIONS_REQUEST_EDIT");
            var options = new List<ActionSheetOption> {
                new ActionSheetOption(tradCodeAssignment, assignmentCallback, "ic_link.png"),
                new ActionSheetOption(tradCodeRequest, requestCallback, "ic_reply.png")
            };

            UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
            {
                Title = MobileStrings("ADVANCE_PAYMENT_ACTIONS"),
                Cancel = new ActionSheetOption(appManager.Translate(NameTradCode.CANCEL)),
                Options = options
            });
        }

        /// <summary>
        /// checkUpdateTask and updateLastCheck keep the store version check for a day; updateLock
        /// guards the prompt, which is shown at most once per period.
        /// </summary>
        private static Task<bool> checkUpdateTask = null;
        private static DateTime? updateLastCheck = null;
        private static object updateLock = new object();
        /// <summary>
        /// Returns whether the store offers a newer version than the installed one and, if so, may
        /// show an update prompt. The check runs on a pool task created on the first call, or when
        /// the last check started more than a day ago; otherwise the cached task's result is
        /// reused. The caller blocks on that result.
        /// </summary>
        public static bool IsVersionUpdateNeeded()
        {
            bool result;
            // A null updateLastCheck compares false with <, so the first call is caught by the
            // null-task test instead.
            if (checkUpdateTask == null || updateLastCheck < DateTime.Now.AddDays(-1))
            {
                checkUpdateTask = Task.Run(async () =>
                {
                    IPlatformInfoService platformInfoService = ZendaNo.DefaultContainer.Resolve<IPlatformInfoService>();
                    Version current = new Version(platformInfoService.GetAppVersion());
                    // System.Version compares its components as numbers, so a store version 2.10.0
                    // against installed 2.9.3 gives true.
                    return await platformInfoService.GetLatestAvailableAppVersionFromStoreAsync() > current;
                });
                updateLastCheck = DateTime.Now;
            }
            result =  checkUpdateTask.Result;
            lock (updateLock)
            {
                if (result)
                {
                    // The stored date is today's local midnight converted to UTC, and the prompt
                    // needs it to be older than one day before that. Shown on day T, the prompt is
                    // skipped on T+1 because T is not earlier than T, and returns on T+2.
                    if (AppSettings.DateUpdateAvailableLastShownv2 < DateTime.Today.ToUniversalTime().AddDays(-1))
                    {
                        AppSettings.DateUpdateAvailableLastShownv2 = DateTime.Today.ToUniversalTime();
                        UserDialogs.Instance.Confirm(new ConfirmConfig()
                        {
                            Message = MobileStrings("APP_UPDATE_AVAILABLE_MESSAGE"),
                            Title = MobileStrings("APP_UPDATE_AVAILABLE_TITLE"),
                            OkText = MobileStrings("APP_UPDATE_AVAILABLE_UPDATE_BUTTON"),
                            CancelText = MobileStrings("APP_UPDATE_AVAILABLE_LATER_BUTTON"),
                            OnAction = (r) =>
                            {
                                if (r)
                                {
                                    OpenStore(true);
                                }
                            }
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Extension that maps an expense category type to an icon class; unknown types give
        /// "fa-question".
        /// </summary>
        public static string GetCategoryTypeIcon(this string input)
        {
            switch (input)
            {
                case ExpenseCategoryTypes.Resto:
                    return "fa-cutlery";
                case ExpenseCategoryTypes.CarRent:
                    return "n2fi-location-car";
                case ExpenseCategoryTypes.Fuel:
                    return "n2fi-fuel";
                case ExpenseCategoryTypes.Hotel:
                    return "fa-bed";
                case ExpenseCategoryTypes.Internet:
                    return "fa-wifi";
                case ExpenseCategoryTypes.Km:
                    return "n2fi-mileage";
                case ExpenseCategoryTypes.Parking:
                    return "n2fi-parking";
                case ExpenseCategoryTypes.Phone:
                    return "fa-phone";
                case ExpenseCategoryTypes.Plane:
                    return "fa-plane";
                case ExpenseCategoryTypes.Taxi:
                    return "fa-taxi";
                case ExpenseCategoryTypes.Tc:
                    return "fa-bus";
                case ExpenseCategoryTypes.Toll:
                    return "n2fi-electronic-tolling";
                case ExpenseCategoryTypes.CarMaintenance:
                    return "fa-wrench";
                case ExpenseCategoryTypes.Train:
                    return "fa-subway";
                case ExpenseCategoryTypes.Avance:
                    return "fa-money";
                case ExpenseCategoryTypes.PerDiem:
                    return "fa-suitcase";
                default:
                    return "fa-question";
            };
        }

        /// <summary>
        /// Copies analytics from a mission-order expense into the axis drawers of a new expense.
        /// The category's CopyAxeValuesFromMissionOrder setting decides: YesAll overwrites values
        /// already in a drawer, and otherwise only empty drawers are filled. Specific axes read the
        /// mission-order field named by GetField through reflection. Complementary axes take the
        /// mission order's value entry for the same axis.
        /// </summary>
        public static void CopyMissionOrderAnalyticsToExpense(ExpenseCategoryModel categ, long missionOrderExpenseID, List<AxeDrawer> axeSpecifics, List<AxeDrawer> axeComplementaires, long expenseID)
        {
            var expenseManager = ZendaNo.DefaultContainer.Resolve<IExpenseManager>();
            var missionOrderExpenseAnalytics = expenseManager.GetMissionOrderExpenseAnalytics(missionOrderExpenseID);
            // The analytics are mapped to an ExpenseModel so that SetAxeSpecificValueFromExpense
            // can read them the same way as a normal expense.
            var expenseModel = DefaultMapper.Mapper.MapToExpenseModel(missionOrderExpenseAnalytics);

            if (axeSpecifics != null)
            {
                foreach (var item in axeSpecifics)
                {
                    var propertyName = GetField(item.AxeStatus.Axe.CategTypeSpecificCode);
                    // Axes without a dedicated field, or whose field the analytics type lacks, are
                    // skipped.
                    if (string.IsNullOrEmpty(propertyName) || typeof(ExpenseMissionOrderAnalyticsModel).GetProperty(propertyName) == null)
                    {
                        continue;
                    }

                    var value = typeof(ExpenseMissionOrderAnalyticsModel).GetProperty(propertyName)?.GetValue(missionOrderExpenseAnalytics);

                    // Copies when the mission-order value isn't null and either YesAll is set, the
                    // drawer has no AxeValeurID, or its Value is empty.
                    if (((categ.CopyAxeValuesFromMissionOrder == CopyMissionOrderAnalyticsConfigurationEnum.YesAll || !item.AxeValeurID.HasValue) && value != null) ||
                        ((categ.CopyAxeValuesFromMissionOrder == CopyMissionOrderAnalyticsConfigurationEnum.YesAll || string.IsNullOrEmpty(item.Value)) && value != null))
                    {
                        SetAxeSpecificValueFromExpense(item, expenseModel, item.AxeStatus.Axe);

                        if (item.AxeValeurID.HasValue)
                        {
                            item.AxeCombo.SetSelectedAxeValeurID(item.AxeValeurID.Value);
                        }

                        // Predefined dropdowns keep the ID as text. int.Parse throws on
                        // non-numeric text, and First throws InvalidOperationException if no
                        // predefined value has that ID.
                        if (item.ShowDefinedDropdown && !string.IsNullOrEmpty(item.Value))
                        {
                            int id = int.Parse(item.Value);
                            item.SelectedPredefinedValue = item.PredefinedValues.First(i => i.ID == id);
                        }
                    }
                    else if(missionOrderExpenseAnalytics.ExpensesAxesValeurs?.Any(av => av.AxeID == item.AxeStatus.AxeID) == true)
                    {
                        // Otherwise the drawer is still loaded from the mapped expense when the
                        // mission order has a value entry with this axis ID.
                        SetAxeSpecificValueFromExpense(item, expenseModel, item.AxeStatus.Axe);
                    }
                }
            }

            if (axeComplementaires != null)
            {
                // Axes without a parent sort first, because false orders before true; then rank
                // and ID decide. Parent axes therefore get their values before their children.
                foreach (var item in axeComplementaires.OrderBy(o => o.AxeStatus.Axe.ParentAxeID != null).ThenBy(o => o.AxeStatus.Axe.RankOrder).ThenBy(o => o.AxeStatus.AxeID))
                {
                    var missionOrderAxisValue = missionOrderExpenseAnalytics.ExpensesAxesValeurs.FirstOrDefault(a => a.AxeID == item.AxeStatus.AxeID);
                    // Skipped unless the mission order has an entry with both an AxeValeurID and a
                    // Value. Without YesAll, a drawer that already has an AxeValeurID or a Value
                    // is left alone.
                    if ((categ.CopyAxeValuesFromMissionOrder != CopyMissionOrderAnalyticsConfigurationEnum.YesAll && item.AxeValeurID.HasValue)
                        || (missionOrderAxisValue == null || !missionOrderAxisValue.AxeValeurID.HasValue)
                        || (categ.CopyAxeValuesFromMissionOrder != CopyMissionOrderAnalyticsConfigurationEnum.YesAll && !string.IsNullOrEmpty(item.Value))
                        || missionOrderAxisValue?.Value == null
                        )
                    {
                        continue;
                    }

                    // Ties the drawer's value record to the expense being edited.
                    item.Valeur.ExpenseID = expenseID;
                    // Combo axes take the value ID and update the combo's selection; other axes
                    // take the text.
                    if (item.AxeStatus.Axe.IsCombo())
                    {
                        if ((categ.CopyAxeValuesFromMissionOrder == CopyMissionOrderAnalyticsConfigurationEnum.YesAll || !item.AxeValeurID.HasValue)
                            && missionOrderAxisValue != null && missionOrderAxisValue.AxeValeurID.HasValue)
                        {
                            item.AxeValeurID = missionOrderAxisValue.AxeValeurID.Value;
                            item.AxeCombo.SetSelectedAxeValeurID(item.AxeValeurID.Value);
                        }
                    }
                    else
                    {
                        if ((categ.CopyAxeValuesFromMissionOrder == CopyMissionOrderAnalyticsConfigurationEnum.YesAll || string.IsNullOrEmpty(item.Value)) && missionOrderAxisValue?.Value != null)
                        {
                            item.Value = missionOrderAxisValue.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the real-formula section: the label line, the formatted rates, then " - amount
        /// currency x count (name)" for each deduction whose count is neither empty nor "0". A
        /// deduction with calculated amount 12, count "2" and name Lunch adds " - 12 EUR x 2
        /// (Lunch)". The amount falls back to the base PerDiemAmount when AmountCalculated is null.
        /// </summary>
        private static string _ComputePerDiemCalculationDetailRealFormula(
            string ratesFormatted,
            IReadOnlyCollection<CoreHelper.OptionalVariable> deductions,
            string currency)
        {
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            var tmpTotal = new StringBuilder($"{MobileStrings("EXPENSE_PERDIEM_DETAIL_REALFORMULA_LABEL")} : {"\n"}");

            tmpTotal.AppendFormat("{0}", ratesFormatted);

            var activatedDeductions = deductions?.Any() != true ? null : deductions.Where(element => !string.IsNullOrEmpty(element.PerDiemDeductionCount) && element.PerDiemDeductionCount != "0");
            if (activatedDeductions == null || !activatedDeductions.Any())
            {
                return tmpTotal.ToString();
            }

            foreach (var deduction in activatedDeductions)
            {
                tmpTotal.AppendFormat(" - {0} {1} x {2} ({3})",
                    deduction.ExpensePerDiemVariableAmount.AmountCalculated ?? deduction.ExpensePerDiemVariableAmount.PerDiemAmount.Amount,
                    currency,
                    deduction.PerDiemDeductionCount,
                    appManager.Translate(deduction.ExpensePerDiemVariableAmount.PerDiemVariable.ProvisionalName));
            }

            return tmpTotal.ToString();
        }

        /// <summary>
        /// Builds the computed-formula section: the label line and the final rate amount, then "+
        /// amount currency x count (name)" for each overnight whose count is neither empty nor "0".
        /// </summary>
        private static string _ComputePerDiemCalculationDetailWithOvernights(
            decimal rateAmount,
            string currency,
            IReadOnlyCollection<CoreHelper.OptionalVariable> overnights)
        {
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            var tmpTotal = new StringBuilder($"{MobileStrings("EXPENSE_PERDIEM_DETAIL_COMPUTED_FORMULA_LABEL")} : {"\n"}");

            tmpTotal.AppendFormat("{0} {1} ", rateAmount, currency);

            var activatedOvernights = overnights?.Any() != true ? null : overnights.Where(element => !string.IsNullOrEmpty(element.PerDiemDeductionCount) && element.PerDiemDeductionCount != "0");
            if (activatedOvernights == null || !activatedOvernights.Any())
            {
                return tmpTotal.ToString();
            }

            foreach (var overnight in activatedOvernights)
            {
                tmpTotal.AppendFormat("+ {0} {1} x {2} ({3})",
                    overnight.ExpensePerDiemVariableAmount.AmountCalculated ?? overnight.ExpensePerDiemVariableAmount.PerDiemAmount.Amount,
                    currency,
                    overnight.PerDiemDeductionCount,
                    appManager.Translate(overnight.ExpensePerDiemVariableAmount.PerDiemVariable.ProvisionalName));
            }

            return tmpTotal.ToString();
        }
        
        /// <summary>
        /// Builds the ratio-limit section as "adjusted currency = rates x percent%". The fraction
        /// is multiplied back by 100, so a limit of 0.4 is shown as 40 percent.
        /// </summary>
        private static string _ComputePerDiemCalculationDetailWithDeductionRatioLimitApplied(
            decimal rateAdjusted,
            string ratesFormatted,
            string currency,
            decimal deductionRatioLimit)
        {
            var tmpTotal = new StringBuilder($"{MobileStrings("EXPENSE_PERDIEM_DETAIL_DEDUCTIONRATIOLIMIT_FORMULA_LABEL")} : {"\n"}");

            tmpTotal.AppendFormat("{0} {1} = ", rateAdjusted, currency);
            tmpTotal.AppendFormat("{0} x {1}%", ratesFormatted, deductionRatioLimit * MaxAxeValeurCount);

            return tmpTotal.ToString();
        }

        /// <summary>
        /// Groups the rates by per-diem variable and writes one "amount currency x count (name)"
        /// term per group, joined with " + ", using the first rate's AmountCalculated for the
        /// group. Two rates of variable A at 20 and one of B at 15 give "(20 EUR x 2 (A) + 15 EUR x
        /// 1 (B))". A single group has no brackets, and a null or empty list gives null.
        /// </summary>
        private static string _ComputePerDiemCalculationDetailRates(
            List<ExpensePerDiemVariableAmountModel> rates,
            string currency)
        {
            if(rates?.Any() != true)
            {
                return null;
            }
            var groupedRatesByVariableID = rates.GroupBy(s => s.PerDiemVariable.ID).ToList();
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

            var totalGroups = groupedRatesByVariableID.Count;
            var hasMultipleGroups = totalGroups > 1;
            var groupFormattedCalculation = new StringBuilder();

            for(var i = 0; i < totalGroups; i++)
            {
                var currentGroup = groupedRatesByVariableID[i];
                var totalElements = currentGroup.Count();
                var variableProvisonalName = appManager.Translate(currentGroup.FirstOrDefault()?.PerDiemVariable.ProvisionalName);
                var variableAmount = currentGroup.FirstOrDefault()?.AmountCalculated;
                groupFormattedCalculation.Append($"{variableAmount} {currency} x {totalElements} ({variableProvisonalName})");

                if(i != totalGroups - 1)
                {
                    groupFormattedCalculation.Append($" + ");
                }
            }

            if(!hasMultipleGroups)
            {
                return groupFormattedCalculation.ToString();
            }

            return $"{"("}{groupFormattedCalculation}{")"}";
        }

        /// <summary>
        /// Builds the calculation text for the twenty-four-hours rule, where ratio-limited
        /// deductions may not exceed a share of the rate total. The share is DeductionRatioLimit
        /// divided by 100, or 1 when unset. Rates of 100 with limit 40 give a cap of 40. Deductions
        /// of 2 x 25 = 50 exceed it, so the final rate is 100 - 40 = 60 and the ratio-limit section
        /// is added. Deductions of 30 leave the final rate at 100. rates and deductions must not be
        /// null.
        /// </summary>
        public static string GetPerDiemCalculationDetailTwentyFourHours(
            ExpensePerDiemExpenseModel expensePerDiemExpense,
            List<ExpensePerDiemVariableAmountModel> rates,
            List<OptionalVariable> deductions,
            List<OptionalVariable> overnights,
            string currency)
        {
            var totalDeductionAmountCalculated = deductions.Where(s => s.ExpensePerDiemVariableAmount.PerDiemVariable.DeductionIsRatioLimited.GetValueOrDefault() == true)
                .Sum(v =>
                {
                    // A count that doesn't parse is treated as 0, so that deduction adds nothing.
                    int.TryParse(v.PerDiemDeductionCount, out int deductionCount);
                    var amount = v.ExpensePerDiemVariableAmount.AmountCalculated ?? v.ExpensePerDiemVariableAmount.PerDiemAmount.Amount;
                    return amount * deductionCount;
                });

            var totalRateAmountCalculated = rates.Sum(v => v.AmountCalculated ?? v.PerDiemAmount.Amount);
            var ratesFormatted = _ComputePerDiemCalculationDetailRates(rates, currency);

            var deductionRatioLimit = decimal.One;
            if(expensePerDiemExpense.DeductionRatioLimit.HasValue)
            {
                deductionRatioLimit = expensePerDiemExpense.DeductionRatioLimit.Value / MaxAxeValeurCount;
            }

            var deductionRatioLimitWithRateComputed = totalRateAmountCalculated * deductionRatioLimit;
            // The cap goes through Fix(2) before it is used, so the comparison and the subtraction
            // below both use the returned value.
            var rateWithDeductionRatioLimitComputed = deductionRatioLimitWithRateComputed.Fix(2);
            var withDeductionRatioLimitApplied = totalDeductionAmountCalculated > rateWithDeductionRatioLimitComputed;

            // Only the cap is subtracted, not the deduction total. Without the limit, the full
            // rate total carries into the overnight section.
            var rateFinalAmount = withDeductionRatioLimitApplied ? totalRateAmountCalculated - rateWithDeductionRatioLimitComputed : totalRateAmountCalculated;

            // Sections are separated by blank lines. The real formula always appears, the
            // ratio-limit section only when the cap applies, and the overnight section always.
            var tmpTotal = new StringBuilder(_ComputePerDiemCalculationDetailRealFormula(ratesFormatted, deductions, currency));

            if (withDeductionRatioLimitApplied)
            {
                var deductionsLimitedCalculationDetail = _ComputePerDiemCalculationDetailWithDeductionRatioLimitApplied(rateFinalAmount, ratesFormatted, currency, deductionRatioLimit);
                tmpTotal.Append($"{"\n"}{"\n"}{deductionsLimitedCalculationDetail}");
            }

            tmpTotal.Append($"{"\n"}{"\n"}{_ComputePerDiemCalculationDetailWithOvernights(rateFinalAmount, currency, overnights)}");
            
            return tmpTotal.ToString();
        }

        /// <summary>
        /// Builds the per-diem calculation line. Under the calendar-day rule, each rate is shown as
        /// a fraction in twelfths of its base amount with the place name. Grouped deductions are
        /// then subtracted per place and activated grouped overnights added. Other rules show the
        /// sum of rates under the first rate's variable name, then subtract and add the activated
        /// deductions and overnights. An additional reimbursement above zero is appended last in
        /// every case.
        /// </summary>
        public static string GetPerDiemCalculationDetail(
            ExpensePerDiemExpenseModel expensePerDiemExpense,
            List<ExpensePerDiemVariableAmountModel> rates,
            List<OptionalVariable> deductions,
            List<OptionalGroupedVariable> groupedDeductions,
            List<OptionalVariable> overnights,
            List<OptionalGroupedVariable> groupedOvernights,
            string currency,
            string expensePerDiemType)
        {
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

            // Twelfths: a base amount of 60 with 45 calculated gives 45 / 60 x 12 = 9 after
            // Fix(0), shown as "9/12 x 60 EUR (place)". A zero base amount drops the fraction
            // prefix. The non-calendar branch calls First, so rates must not be empty.
            var text = expensePerDiemType == AccountPerDiemTypes.CalendarDayRule ?
                string.Join(" + ", rates.Select(r => $"{(r.PerDiemAmount.Amount > 0M ? $"{(r.AmountCalculated / r.PerDiemAmount.Amount * 12M).Fix(0)}/12 x " : string.Empty)}{r.PerDiemAmount.Amount} {currency} ({r.PerDiemAmount.InputPlaceName})")) :
                $"{rates.Sum(v => v.AmountCalculated ?? v.PerDiemAmount.Amount)} {currency} ({appManager.Translate(rates.First().PerDiemVariable.ProvisionalName)})";

            if(expensePerDiemType == AccountPerDiemTypes.CalendarDayRule)
            {
                if (groupedDeductions != null && rates != null)
                {
                    foreach (var r in rates)
                    {
                        // For each rate, keeps the activated grouped deductions at that rate's
                        // place whose variable condition is unset or names the rate's variable. Of
                        // those it keeps the ones in the host place, or ones that share their
                        // place with another activated non-host deduction with a different
                        // UniqueID. It then groups them by place.
                        var activatedDeductions = groupedDeductions.Where(d => d.IsActivated && r.PerDiemAmount.PerDiemPlaceID == d.SelectedPlace.PerDiemPlaceID && (d.SelectedPlace.DeductionApplyIfApplyPerDiemVariableID == null || (d.SelectedPlace.DeductionApplyIfApplyPerDiemVariableID == r.PerDiemVariable.ID)))
                            .Where(d => d.SelectedPlace.IsInHostPlace || groupedDeductions.Any(o => o.IsActivated && !o.SelectedPlace.IsInHostPlace && o.SelectedPlace.PerDiemPlaceID == d.SelectedPlace.PerDiemPlaceID && o.UniqueID != d.UniqueID))
                            .Select(variable => variable)
                            .GroupBy(v => v.SelectedPlace.PerDiemPlaceID)
                            .ToList();

                        foreach (var g in activatedDeductions)
                        {
                            // Each group subtracts the summed AmountCalculated of its members'
                            // entries for their selected place, labelled with the first member's
                            // place name.
                            var totalDeductionAmountCalculated = g.Sum(a => a.ExpensePerDiemVariableAmounts.First(o => o.PerDiemAmount.PerDiemPlaceID == a.SelectedPlace.PerDiemPlaceID).AmountCalculated);
                            var enabledDeduction = g.First().ExpensePerDiemVariableAmounts.First(o => o.PerDiemAmount.PerDiemPlaceID == g.Key);

                            text += $" - {totalDeductionAmountCalculated} {currency} ({enabledDeduction.PerDiemAmount.InputPlaceName})";
                        }
                    }
                }

                // groupedOvernights must not be null here. Only activated entries with a selected
                // place add their base amount.
                foreach (var groupOvernight in groupedOvernights)
                {
                    if (groupOvernight.IsActivated 
                        && groupOvernight.SelectedPlace != null)
                    {
                        var enabledOvernight = groupOvernight.ExpensePerDiemVariableAmounts.First(o => o.PerDiemAmount.PerDiemPlaceID == groupOvernight.SelectedPlace.PerDiemPlaceID);
                        text += $" + {enabledOvernight.PerDiemAmount.Amount} {currency} ({enabledOvernight.PerDiemAmount.InputPlaceName})";
                    }
                }
            }
            else
            {
                // Non-calendar rules use the base PerDiemAmount of each activated deduction and
                // overnight, not AmountCalculated.
                foreach (var deduction in deductions.Where(d => d.IsActivated))
                {
                    text += $" - {deduction.ExpensePerDiemVariableAmount.PerDiemAmount.Amount} {currency} ({deduction.ExpensePerDiemVariableAmount.PerDiemAmount.InputPlaceName})";
                }

                foreach (var overnight in overnights.Where(d => d.IsActivated))
                {
                    text += $" + {overnight.ExpensePerDiemVariableAmount.PerDiemAmount.Amount} {currency} ({overnight.ExpensePerDiemVariableAmount.PerDiemAmount.InputPlaceName})";
                }
            }

            if(expensePerDiemExpense.AdditionalReimbursmentVariable != null
                && expensePerDiemExpense.AdditionalReimbursmentAmountCalculated > decimal.Zero)
            {
                text += $" + {expensePerDiemExpense.AdditionalReimbursmentAmountCalculated} {currency} ({appManager.Translate(expensePerDiemExpense.AdditionalReimbursmentVariable.ProvisionalName)})";
            }

            return text;
        }

        /// <summary>
        /// True when Me's account ID is in either of the two ID lists in CommonHelper; Me and its
        /// Account must be loaded.
        /// </summary>
        internal static bool IsFenraren()
        {
            return CommonHelper.FenrarenAccountId.Contains(Context.Me.Account.ID) || CommonHelper.FenrarenAccountTestId.Contains(Context.Me.Account.ID);
        }

        /// <summary>
        /// The environment name is the part after "obsario" in the last dot-separated segment of
        /// the login. For example, "a.b.obsarioqa1" gives "qa1". A login that does not match gives
        /// an empty string.
        /// </summary>
        internal static string GetEnvironmentName(string login)
        {
            string environmentName = string.Empty;
            // Lowercasing first means "a.OBSARIOQA1" also gives "qa1". Replace removes every
            // occurrence of "obsario" in the segment, not only the leading one.
            var domain = login?.ToLower()?.Split('.')?.LastOrDefault();
            if (domain?.StartsWith("obsario") == true)
            {
                environmentName = domain?.Replace("obsario", string.Empty);
            }

            return environmentName;
        }

        /// <summary>
        /// Returns false and asks the user to complete their settings when Me requires archiving
        /// through the module named in the check, compared case-insensitively, but has no taxpayer
        /// identification number. In every other case it returns true without a dialog. On
        /// confirmation the callback runs first, and the settings page is requested 250 ms later.
        /// </summary>
        internal static bool ValidateArchivingInfos(Action callBackAction)
        {
            IAppManager appManager = ZendaNo.DefaultContainer.Resolve<IAppManager>();
            if (Context.Me.ProbatingArchiving)
            {
                if (Context.Me.ProbatingArchivingModule?.ToLower() == "Aruba".ToLower() && string.IsNullOrEmpty(Context.Me.TaxpayerIdentificationNumber))
                {
                    UserDialogs.Instance.Confirm(new ConfirmConfig()
                    {
                        Title = appManager.Translate("NEEDED_INFORMATIONS"),
                        Message = appManager.Translate("USER_TAX_PAYER_IDENTIFICATION_MISSING"),
                        CancelText = appManager.Translate("CANCEL"),
                        OkText = appManager.Translate("MAPS_DEFINE"),
                        OnAction = r =>
                        {
                            if (r)
                            {
                                callBackAction.Invoke();
                                Task.Delay(250).ContinueWith(t => MainViewMessenger.RaiseGoToSettings());
                            }
                        }
                    });
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Treats the user as connected when a UserID is stored and its local database file exists.
        /// DisconnectCore resets the UserID, and initApplication deletes the file when the database
        /// can't be opened.
        /// </summary>
        public static bool IsUserConnected()
        {
            IFileSystemService fileSystemService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();
            if (AppSettings.UserID != 0)
            {
                return fileSystemService.FileExists($"OBSARIO_{AppSettings.UserID}.db", true);
            }

            return false;
        }

        /// <summary>
        /// Keeps the current culture's names and formats but forces the Gregorian calendar, for
        /// devices whose culture uses another calendar. The change is applied to the current thread
        /// and to the defaults for new threads. Does nothing when the calendar is already
        /// Gregorian.
        /// </summary>
        public static void FixDefaultCalendar()
        {
            if (CultureInfo.CurrentCulture.Calendar is GregorianCalendar)
            {
                return;
            }

            CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.Name);
            culture.DateTimeFormat.Calendar = new GregorianCalendar();
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>
        /// Clears the stored user identity: the OIDC flag, UserID and GalratixID. DisconnectCore
        /// calls it as one step of signing out.
        /// </summary>
        public static void ResetConnectedUser()
        {
            AppSettings.AuthUsingOidc = false;
            AppSettings.UserID = 0;
            AppSettings.GalratixID = null;
        }

        /// <summary>
        /// Place option for a grouped per-diem variable; GetPerDiemCalculationDetail matches it
        /// against rate places by PerDiemPlaceID.
        /// </summary>
        public class OptionalGroupedVariablePlace : MvxViewModel
        {
            public string InputPlaceName { get; set; }
            public int PerDiemPlaceID { get; set; }
            public bool IsInHostPlace { get; set; }
            public int? DeductionApplyIfApplyPerDiemVariableID { get; set; }
        }

        /// <summary>
        /// View model for a per-diem option that can apply to several places. Setting SelectedPlace
        /// or IsActivated calls OnOptionalVariableChecked, with null event args, before the
        /// property-change notice, even when the value is unchanged.
        /// </summary>
        public class OptionalGroupedVariable : MvxViewModel
        {
            private OptionalGroupedVariablePlace selectedPlace;
            private bool isActivated;
            private string title;

            public EventHandler OnOptionalVariableChecked { get; set; }

            public List<ExpensePerDiemVariableAmountModel> ExpensePerDiemVariableAmounts { get; set; }

            public List<OptionalGroupedVariablePlace> Places { get; set; }

            public OptionalGroupedVariablePlace SelectedPlace
            {
                get => selectedPlace;
                set
                {
                    selectedPlace = value;
                    OnOptionalVariableChecked?.Invoke(this, null);
                    RaisePropertyChanged(() => SelectedPlace);
                }
            }

            public string UniqueID { get; set; }
            public string Type { get; set; }
            public bool IsActivated
            {
                get => isActivated;
                set
                {
                    isActivated = value;
                    OnOptionalVariableChecked?.Invoke(this, null);
                    RaisePropertyChanged(() => IsActivated);
                }
            }
            public string Title
            {
                get => title;
                set
                {
                    title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        /// <summary>
        /// View model for a single per-diem deduction or overnight. The count is stored on
        /// ExpensePerDiemVariableAmount, which must be set before PerDiemDeductionCount is read or
        /// written.
        /// </summary>
        public class OptionalVariable : MvxViewModel
        {
            private bool isActivated;
            private string title;

            public EventHandler OnOptionalVariableChecked { get; set; }
            public ExpensePerDiemVariableAmountModel ExpensePerDiemVariableAmount { get; set; }
            public string UniqueID { get; set; }
            public bool IsActivated
            {
                get => isActivated;
                set
                {
                    isActivated = value;
                    OnOptionalVariableChecked?.Invoke(this, EventArgs.Empty);
                    RaisePropertyChanged(() => IsActivated);
                }
            }
            public bool IsTwentyFourHoursPerdiem { get; set; }
            public decimal? DeductionRatioLimit { get; set; }
            /// <summary>
            /// Text view of DeductionCount: null reads as "0". Writing "3" stores 3, while an
            /// empty, non-numeric or "0" value stores null. Each write calls
            /// OnOptionalVariableChecked but raises no property change.
            /// </summary>
            public string PerDiemDeductionCount
            {
                get => ExpensePerDiemVariableAmount.DeductionCount.HasValue ? ExpensePerDiemVariableAmount.DeductionCount.ToString() : "0";
                set
                {
                    if (string.IsNullOrEmpty(value) || !int.TryParse(value, out int result) || value == "0")
                    {
                        ExpensePerDiemVariableAmount.DeductionCount = null;
                    }
                    else
                    {
                        ExpensePerDiemVariableAmount.DeductionCount = result;
                    }

                    OnOptionalVariableChecked?.Invoke(this, EventArgs.Empty);
                }
            }

            public string Title
            {
                get => title;
                set
                {
                    title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        /// <summary>
        /// Row for a report that an advance payment is assigned to.
        /// </summary>
        public class AdvancePaymentReportAffected : MvxViewModel
        {
            private string title;
            public int ExpenseReportID { get; set; }
            /// <summary>
            /// The setter prefixes "N°", so setting "12" reads back as "N°12". Assigning the read
            /// value back would give "N°N°12", so write only the raw number.
            /// </summary>
            public string Title
            {
                get => title;
                set
                {
                    title = "N°" + value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        /// <summary>
        /// Value with an optional label, returned by RenvedorAxesApiFilter; results built from
        /// exercises carry only Value.
        /// </summary>
        public class RenvedorApiResult
        {
            public string Value { get; set; }
            public string Label { get; set; }
        }
    }
}
