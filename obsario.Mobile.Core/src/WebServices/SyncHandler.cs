using ZendaNoFramework;
using IdentityModel;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using MvvmCross;
using MvvmCross.Base;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Galratix;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using obsario.Sync;
using obsario.WebServices;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using obsario.common;
using obsario.Model.Enum;
using obsario.SharedConfiguration;

namespace obsario.Mobile.Core.WebServices
{
    public class SyncHandler : IDCObject, ISyncEvent
    {
        // webservice "ping" timeout
        private const int webServicePingTimeout = 3000;

        // duration of the webservice access preparation task
        private const int syncPreparationTaskValidity = 15000;

        // set to true when a package is currently being processed
        private static bool processing;

        // assigned by injection
        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private IConnectivity connectivity;
        [InjectField] private IDbProvider dbProvider;

        // non-null if the last ProcessPendingPackages() call did not succeed
        private WebServiceResult lastSyncFailureError;

        // assigned by injection
        [InjectField] private SyncMobileHelper mobileHelper;

        // prerequisite task launched before any webservice call
        private Task preparationTask;
        private DateTime preparationValidityTime = DateTime.MinValue;

        // assigned by injection
        [InjectField] private SyncMobileProvider syncProvider;

        // assigned by injection
        [InjectField] private ITraceService tracer;

        // the authentification object used for webservice calls
        private OBSARIOAuthentification wsAuth;

        /// <summary>
        /// false if the last sync failed
        /// </summary>
        public bool LastSyncResult { get; set; } = true;

        /// <summary>
        /// errors that occurred during last sync
        /// </summary>
        public List<string> SyncErrors { get; set; } = new List<string>();

        public event EventHandler LastSyncStateChange;

        /// <summary>
        /// raised when the last auto/manual sync succeeded in processing server packages
        /// </summary>
        public event EventHandler SyncDone;

        /// <summary>
        /// raised when the sync state changes
        /// </summary>
        public event EventHandler<StateUpdateEventArgs> StateUpdated;

        /// <summary>
        /// current state of synchronization
        /// </summary>
        public SyncState SyncState { get; set; }

        private Task PreparationTask
        {
            get
            {
                // The prepared state is reused until its validity window passes after completion,
                // so several sync calls within about 15 seconds share one connectivity check and
                // token check. A faulted task is always replaced so the next caller retries
                // instead of rethrowing the old failure.
                if (preparationTask == null || preparationTask.IsFaulted ||
                    (preparationTask.IsCompleted && preparationValidityTime < DateTime.Now))
                    preparationTask = Task.Run(prepareWebAccess);
                return preparationTask;
            }
        }

        public IDCContainer DC { get; set; }

        /// <summary>
        /// process pending imported packages from server that are not processed yet
        /// </summary>
        public async Task ProcessPendingPackages(bool informViewModel = true)
        {
            // Cheap early exit before taking the lock, so a call made while a package run or a
            // database transaction is active returns at once instead of queuing behind it.
            if (processing || dbProvider.InTransaction || AsyncLocker.Locked)
                return;

            using (var locker = new AsyncLocker())
            {
                await locker.Lock();
                // Checked again under the lock, because another caller may have started processing
                // or a transaction while this one waited.
                if (processing || dbProvider.InTransaction)
                    return;

                tracer.Info("====== ProcessPendingPackages ======");

                processing = true;
                try
                {
                    if (lastSyncFailureError != null)
                    {
                        // A changed configuration is not shown to the user; refreshing the
                        // database version is enough for the pending packages to be applied
                        // afterwards.
                        if (lastSyncFailureError.ErrorCode == obsarioErrorCode.UserErrSyncConfigChanged)
                        {
                            // configuration has changed, schema was updated => must refresh the database version
                            await mobileHelper.UpdateDatabaseVersion();
                        }
                        else if (!handleError(lastSyncFailureError, true))
                        {
                            // The stored error could not be handled, so processing stops here; the
                            // error is dropped so that the next call does not stop on it again.
                            lastSyncFailureError = null;
                            processing = false;
                            return;
                        }
                    }

                    //if errors were handled, removes the last error
                    lastSyncFailureError = null;

                    try
                    {
                        // ConfigureAwait(false) means the code after this await may run off the UI
                        // thread, so view model work is routed through RunOnActiveViewModel.
                        if (await processPendingPackagesAsync().ConfigureAwait(false)) // pending packages were processed
                        {
                            if (informViewModel)
                                // show report and inform sync was OK
                                BaseViewModel.RunOnActiveViewModel(vm => vm.onSyncDone());
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // notify synchronization is finished
                        BaseViewModel.RunOnActiveViewModel(vm => vm.onSyncDone(true));
                    }
                }
                catch (Exception ex)
                {
                    // Server errors go through handleError with display on, because this path is
                    // reached from user-facing package processing.
                    if (ex is WebServiceException)
                        handleError((ex as WebServiceException).SyncResult, true);
                    else
                        CoreHelper.HandleException(ex);
                }
                finally
                {
                    tracer.Info("====== ProcessPendingPackages DONE ======");
                    processing = false;
                }
            }
        }

        /// <summary>
        /// triggers a sync with background notifications
        /// </summary>
        public void RequestAutoSync()
        {
            // Sets the flag before starting the background work, so a sync that cannot complete
            // leaves it set; only a successful startSync clears it.
            if (!dbProvider.Connected || !AppSettings.AutoSyncEnabled) return;

            AppSettings.IsSyncRequired = true;

            // Fire and forget: the caller does not wait, and startSync handles its own exceptions,
            // so none escape this task.
            Task.Run(async () =>
            {
                using (new SyncDialogNotifier(this, true))
                {
                    raiseStateChange(SyncState.Syncing);
                    await startSync(false, true).ConfigureAwait(false);
                }
            });
        }

        /// <summary>
        /// display "Syncing" dialog while sync is occurring (with error reporting)
        /// </summary>
        public async Task RequestManualSync()
        {
            if (!dbProvider.Connected) return;

            using (new SyncDialogNotifier(this, false).SetMessage(CoreHelper.MobileStrings("SYNC_STATE_SYNCING")))
            {
                raiseStateChange(SyncState.Syncing);

                // The order matters: local changes are sent and server packages received first,
                // then the received packages are applied, then translations are fetched, which may
                // have been marked stale during the sync.
                await startSync(true, false).ConfigureAwait(false);
                await ProcessPendingPackages(true).ConfigureAwait(false);
                await UpdateCommonTraductions().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// display "Syncing" dialog while sync is occurring (with no error reporting)
        /// </summary>
        public async Task RequestProcessPendingPackages(bool informViewModel = true)
        {
            using (var n = new SyncDialogNotifier(this, true))
                await ProcessPendingPackages(informViewModel).ConfigureAwait(false);
        }

        /// <summary>
        /// updates the authentification database version
        /// </summary>
        public void UpdateAuthDbVersion(int dbVersion)
        {
            // Before the first successful preparation there is no auth object yet; the new version
            // is then taken from CreateOBSARIOAuth when preparation runs.
            if (wsAuth != null)
                wsAuth.DbVersion = dbVersion;
        }

        /// <summary>
        /// handles the specified webservice error
        /// </summary>
        /// <param name="error">webservice error</param>
        /// <param name="displayError">true in manual sync mode, to display the error</param>
        /// <returns>true if the error could be handled and synchronization could continue</returns>
        private bool handleError(WebServiceResult error, bool displayError)
        {
            var appManager = DC.Resolve<IAppManager>();
            var dispatcher = Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>();

            // Return value: false only for sync errors in silent mode and for a configuration
            // change; the caller stops processing on false. Alerts are sent to the main thread
            // without waiting, so this method returns before the user answers.
            switch (error.ErrorCode.Value)
            {
                // network unreachable
                case obsarioErrorCode.CoreSynConnectivity:

                    if (displayError)
                        // display alert
                        dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            UserDialogs.Instance.Alert("NetworkUnreachable");
                        });

                    break;

                // authentification errors
                case obsarioErrorCode.WsErrAuthAccessDenied:
                case obsarioErrorCode.WsErrAuthAccountLocked:
                    if (displayError)
                        // display alert
                        dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            UserDialogs.Instance.Alert(error.ErrorMessage);
                        });
                    break;

                // synchronization errors
                case obsarioErrorCode.WsErrSyncUnknown:
                case obsarioErrorCode.WsErrSyncCreationFailure:
                case obsarioErrorCode.WsErrSyncPreparationFailure:
                case obsarioErrorCode.WsErrSyncProcessingFailure:
                case obsarioErrorCode.WsErrSyncSubscriptionFailure:
                case obsarioErrorCode.WsErrSyncServerSchemaError:
                case obsarioErrorCode.WsErrSyncNotAllowed:
                case obsarioErrorCode.WsErrSyncContractExpired:
                    // In silent mode the error is kept in lastSyncFailureError and returns false,
                    // so the next ProcessPendingPackages call stops without processing.
                    if (displayError)
                    {
                        var message = error.ErrorMessage;

                        // Example of the result: the "account expired" text, a blank line, then
                        // the server message.
                        if (error.ErrorCode == obsarioErrorCode.WsErrSyncContractExpired)
                            message = CoreHelper.MobileStrings("ACCOUNT_EXPIRED") + "\n" + "\n" + message;

                        // display alert
                        dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            if (error.ErrorCode == obsarioErrorCode.WsErrSyncContractExpired)
                            {
                                // propose to subscribe
                                UserDialogs.Instance.Confirm(new ConfirmConfig
                                {
                                    Message = message,
                                    CancelText = appManager.Translate("CLOSE"),
                                    OkText = appManager.Translate("SUBSCRIBE"),
                                    OnAction = openSubscription =>
                                    {
                                        // remove client database
                                        var dbFileName = $"OBSARIO_{AppSettings.UserID}.db";
                                        var fileProvider = DC.Resolve<IFileSystemService>();

                                        // The connection is released before the delete because the
                                        // database file is still held open by the provider.
                                        if (fileProvider.FileExists(dbFileName))
                                        {
                                            DC.Resolve<IDbProvider>().ReleaseConnection();
                                            fileProvider.DeleteFile(dbFileName);
                                        }

                                        // Runs whether the user picks subscribe or close; in both
                                        // cases the local database and the user are reset and the
                                        // login page is shown.
                                        CoreHelper.ResetConnectedUser();

                                        // open the subscription page
                                        if (openSubscription)
                                        {
                                            // The subscription URL is built from the configured
                                            // app URL and the user's UniqueID.
                                            var subscriptionUrl = GlobalSettings.Instance.Urls.ObsarioApp + "Home/RedirectViaMail?uniqueID=" +
                                                                  connectedUser.UniqueID + "&ReturnUrl=#/SP/Subscription";
                                            DC.Resolve<IShareService>().OpenWebBrowser(subscriptionUrl);
                                        }

                                        // return to login window
                                        BaseViewModel.RunOnActiveViewModel(vm => vm.onGoToLogin());
                                    }
                                });
                                // Stops the lambda so that the plain alert below is not shown as
                                // well.
                                return;
                            }

                            UserDialogs.Instance.Alert(
                                new AlertConfig
                                {
                                    Message = message,
                                    OnAction = () =>
                                    {
                                        // remove client database
                                        var dbFileName = $"OBSARIO_{AppSettings.UserID}.db";
                                        var fileProvider = DC.Resolve<IFileSystemService>();

                                        if (fileProvider.FileExists(dbFileName))
                                        {
                                            DC.Resolve<IDbProvider>().ReleaseConnection();
                                            fileProvider.DeleteFile(dbFileName);
                                        }

                                        // return to login window
                                        CoreHelper.ResetConnectedUser();
                                        BaseViewModel.RunOnActiveViewModel(vm => vm.onGoToLogin());
                                    }
                                });
                        });
                    }
                    else
                    {
                        lastSyncFailureError = error;
                        return false;
                    }

                    break;

                // application must be updated (mandatory version exception)
                case obsarioErrorCode.WsErrSyncVersionMandatory:
                    if (displayError)
                        // display alert
                        dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            UserDialogs.Instance.Confirm(new ConfirmConfig
                            {
                                Message = error.ErrorMessage,
                                OkText = CoreHelper.MobileStrings("APP_UPDATE"),
                                CancelText = appManager.Translate("CLOSE"),
                                OnAction = r =>
                                {
                                    if (r)
                                        CoreHelper.OpenStore();
                                }
                            });
                        });
                    else
                    {
                        // A mandatory update in silent mode is stored but returns true, so
                        // processing goes on; the next manual run shows it.
                        lastSyncFailureError = error;
                        return true;
                    }

                    break;

                case obsarioErrorCode.WsErrAuthTokenInvalid:
                    // force the invalidity of the auth token
                    AppSettings.AuthToken = string.Empty;
                    AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.AddDays(-1);
                    preparationTask = null;
                    preparationValidityTime = DateTime.MinValue;

                    if (displayError)
                        dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            UserDialogs.Instance.Alert(error.ErrorMessage);
                        });
                    break;

                case obsarioErrorCode.UserErrSyncQueueCleared:
                    // package queue was cleared => initial database must be downloaded
                    syncProvider.SetInitialRequired();

                    // aggregate errors from SyncResult
                    if ((error as SyncResult)?.SyncErrors != null)
                        foreach (var errorMessage in (error as SyncResult).SyncErrors)
                            if (!SyncErrors.Contains(errorMessage))
                                SyncErrors.Add(errorMessage);

                    break;

                case obsarioErrorCode.UserErrSyncConfigChanged:
                    // Stored so that ProcessPendingPackages refreshes the database version on its
                    // next call.
                    lastSyncFailureError = error;
                    return false;

                default:
                    if (displayError)
                        // display alert
                        dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            UserDialogs.Instance.Alert(error.ErrorMessage);
                        });
                    break;
            }

            return true;
        }

        private void onSyncException(Exception ex, bool displayError)
        {
            // A timed-out web call is treated as a packet timeout, which silent mode does not log.
            if (ex is TaskCanceledException)
                ex = new WebServiceException(new WebServiceResult(false).SetError(obsarioErrorCode.WebExPacketTimeout));

            if (ex is WebServiceException)
            {
                handleError((ex as WebServiceException).SyncResult, displayError);
                return;
            }

            if (ex is obsarioException obsarioExceptionType
                && obsarioExceptionType.ErrorCode == obsarioErrorCode.CoreIMacCountMismatch)
            {
                // A mismatch here always sends the user to the login page, whether errors are
                // shown or not.
                MainViewMessenger.RaiseGoToLogin();
                return;
            }

            if (!displayError)
            {
                if (ex is SyncException sex)
                {
                    // Connectivity and timeout failures are expected in background syncs and are
                    // not logged remotely.
                    if (sex.ErrorCode == obsarioErrorCode.CoreSynConnectivity ||
                        sex.ErrorCode == obsarioErrorCode.WebExPacketTimeout)
                        return;

                    RemoteLogging.Error(sex, "[HIDDEN] onSyncException : " + sex.ErrorCode);
                    return;
                }

                RemoteLogging.Error(ex, "[HIDDEN] onSyncException");
                return;
            }

            CoreHelper.HandleException(ex);
        }

        /// <summary>
        /// create and save a sync package containing changes made on client-side
        /// </summary>
        private void preparePackage()
        {
            var _dbProvider = DC.Resolve<IDbProvider>();

            try
            {
                // Saving the package and deleting the change list share one transaction, so a
                // change is never both sent and kept, or lost without a package.
                using (var transaction = _dbProvider.BeginTransaction())
                {
                    var context = (MobileContext)DC.Resolve<In2fContext>();

                    var changeList = syncProvider.GetDataToSync();
                    // Returning inside the using block without Commit ends the transaction with
                    // nothing written.
                    if (changeList.Count < 1) // no change to save => cancel package save
                        return;

                    // create the new package object
                    var package = new SyncClientPackageModel
                    {
                        UniqueID = context.NewGuid(),
                        MobileDeviceID = context.MobileDeviceID,
                        Json = StringCompressorService.Compress(JsonConvert.SerializeObject(changeList)),
                        DateCreation = DateTime.Now
                    };

                    // save package to database
                    syncProvider.Save(package);

                    // update status of items, so they don't send their data twice
                    syncProvider.Delete(changeList);

                    transaction.Commit();
                }
            }
            catch (SqliteTransactionException)
            {
            }
        }

        /// <summary>
        /// prepares conditions for calling sync webservices
        /// </summary>
        private async Task prepareWebAccess()
        {
            // checks connectivity with webservice before calling it
            await CheckConnectivity();
            // When OIDC is used, its access token is checked before the app token, because the app
            // token request may depend on it.
            if (AppSettings.AuthUsingOidc)
                await mobileHelper.EnsureOidcAccessTokenValidity();
            // ensure a valid authentification token is provided before calling webservice
            await ensureAuthTokenValidity();

            wsAuth = mobileHelper.CreateOBSARIOAuth();
            // Set last, so the validity window starts only after every step has succeeded; a throw
            // above leaves the task faulted, and the next access retries.
            preparationValidityTime = DateTime.Now.AddMilliseconds(syncPreparationTaskValidity);
        }

        private bool processPendingPackage(SyncServerPackageModel package)
        {
            var provider = DC.Resolve<SyncMobileProvider>();
            var dbProvider = DC.Resolve<IDbProvider>();

            try
            {
                // get SQL lines from json data
                var sqlLines = JsonConvert.DeserializeObject<List<SqlLine>>(
                    StringCompressorService.Decompress(package.Json));

                // Running the script and marking the package processed share one transaction, so a
                // package is applied only once, or not at all.
                using (var transaction = dbProvider.BeginTransaction())
                {
                    // execute SQL lines
                    var shouldReloadUser = provider.RunScript(sqlLines);

                    // set package as processed in database
                    provider.SetServerPackageProcessed(package.ID);

                    transaction.Commit();

                    return shouldReloadUser;
                }
            }
            catch (SqliteTransactionException)
            {
            }

            // A transaction failure leaves the package unprocessed, so it is tried again on a
            // later run, and reports no user reload.
            return false;
        }

        /// <summary>
        ///     processes pending packages for this device
        ///     returns true if packages were processed
        /// </summary>
        private async Task<bool> processPendingPackagesAsync(bool forceNoUserReload = false)
        {
            if (dbProvider == null || !dbProvider.Connected) return false;

            var processed = new List<string>();
            var initialMode = false;
            var shouldReloadUser = false;

            if (syncProvider.IsInitialRequired()) // create initial database mode
            {
                raiseStateChange(SyncState.PreparingInitialDatabase);

                // create initial data
                initialMode = true;
                await mobileHelper.GetInitialDatabase().ConfigureAwait(false);

                this.LastSyncResult = true;

                // toggle the sync report modal on the active view model
                if (SyncErrors.Any() && BaseViewModel.CurrentViewModel.AutoSync)
                    BaseViewModel.RunOnActiveViewModel(vm => vm.onShowSyncReport());

                await UpdateCommonTraductions();
            }
            else
            {
                // get server packages not imported yet
                var serverPackages = syncProvider.GetPendingServerPackages();

                // nothing to process => return code
                if (serverPackages == null || !serverPackages.Any())
                {
                    // SyncDone is raised even when there is nothing to process, so subscribers
                    // always hear about the end of a run.
                    SyncDone?.Invoke(this, EventArgs.Empty);
                    return false;
                }

                try
                {
                    // apply all changes to local database
                    foreach (var p in serverPackages)
                    {
                        // evaluate if we have to reload user at the end (reset mode)
                        if (processPendingPackage(p))
                            shouldReloadUser = true;

                        // Packages whose transaction failed are still listed as processed.
                        if (!processed.Contains(p.UniqueID)) processed.Add(p.UniqueID);
                    }
                }
                catch (Exception e)
                {
                    RemoteLogging.Error(e, "SyncHandler.processPendingPackagesAsync");
                    // Any failure while applying packages falls back to downloading the whole
                    // initial database, and the packages already listed are no longer reported.
                    raiseStateChange(SyncState.PreparingInitialDatabase);
                    processed.Clear();
                    initialMode = true;
                    await mobileHelper.GetInitialDatabase().ConfigureAwait(false);

                    this.LastSyncResult = true;
                }
            }

            // set last synchro date
            AppSettings.LastSyncv2 = DateTime.Now;

            // After an initial download the reload step is skipped; the OperationCanceledException
            // thrown below makes the caller show sync done.
            if (!initialMode)
                await CoreHelper.OnSyncDone(shouldReloadUser && !forceNoUserReload);

            SyncDone?.Invoke(this, EventArgs.Empty);

            if (processed.Any())
            {
                // notify server packages are processed
                Task.Run(async () =>
                {
                    // The notification needs the auth object from preparation; without it the
                    // server is not told, and the packages may be sent again.
                    if (wsAuth == null)
                    {
                        tracer.Warning("processPendingPackagesAsync().notifyPackagesProcessed() canceled : Auth invalid");
                        return;
                    }

                    using (var ws = new SyncWebServiceClient())
                    {
                        try
                        {
                            // Uses the short ping timeout (3000 ms) on purpose; the call is not
                            // awaited, and a failure is ignored.
                            await ws.NotifyPackagesProcessedAsync(new PackagesProcessedRequest()
                            {
                                Auth = wsAuth,
                                Packages = processed
                            }, webServicePingTimeout);
                        }
                        catch
                        {
                            // This is non-critical, do not throw (fails silently)
                        }
                    }
                });

                return true; // true if something has been processed
            }

            // Reached only when nothing was listed as processed; the exception tells the caller to
            // treat the run as finished and refill cached data.
            if (initialMode) // init database was loaded, OperationCanceled to fill cached data
                throw new OperationCanceledException("Initial database downloaded");

            return false;
        }

        /// <summary>
        /// updates webservice sync state and raises a state change to subscribers (Sync dialog modal)
        /// </summary>
        private void raiseStateChange(SyncState state)
        {
            SyncState = state;
            // The state is stored even when nobody listens; the message is built only for
            // subscribers.
            if (StateUpdated != null)
            {
                string message = null;
                switch (state)
                {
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

                    case obsario.Mobile.Core.Helpers.SyncState.Authentification:
                        message = CoreHelper.MobileStrings("SYNC_STATE_AUTHENTIFICATION");
                        break;

                    case obsario.Mobile.Core.Helpers.SyncState.CreatingAccount:
                        message = CoreHelper.MobileStrings("SYNC_STATE_CREATING_ACCOUNT");
                        break;

                    // Idle sends a null message, unlike unknown states, which send an empty one.
                    case SyncState.Idle:
                        break;
                    default:
                        message = string.Empty;
                        break;
                }

                StateUpdated.Invoke(this, new StateUpdateEventArgs
                {
                    Message = message,
                    State = state
                });
            }
        }

        // exchange packages containing client changes with the server
        private async Task startSync(bool displayError, bool raisePushDataDone = true)
        {
            tracer.Info($"====== SYNCING {(displayError ? "(MANUAL)" : "(AUTO)")} ======");

            // Shares the static AsyncLocker with ProcessPendingPackages, so sending and applying
            // packages never overlap.
            using var locker = new AsyncLocker();
            await locker.Lock();
            try
            {
                // ensure preparation task is complete, and auth token is valid
                var prepTask = PreparationTask;

                await prepTask;

                // Kept as a guard; a faulted task throws at the await above, so it is caught below
                // as a plain exception.
                if (prepTask.IsFaulted)
                    throw prepTask.Exception;

                if (wsAuth == null)
                {
                    tracer.Warning("startSync() canceled : Auth invalid");
                    return;
                }

                tracer.Info("====== SENDING PACKAGE ======");

                await sync();

                tracer.Info("====== SENDING PACKAGE DONE ======");

                // A successful send clears any stored failure and the sync-required flag.
                lastSyncFailureError = null;
                AppSettings.IsSyncRequired = false;
                LastSyncResult = true;
            }
            catch (AggregateException ex)
            {
                LastSyncResult = false;

                // Each inner exception is handled on its own and marked handled, so nothing is
                // thrown again.
                ex.Handle(iex =>
                {
                    onSyncException(iex, displayError);
                    return true;
                });
            }
            catch (Exception ex)
            {
                LastSyncResult = false;

                onSyncException(ex, displayError);
            }
            finally
            {
                // Always goes back to Idle, even on failure, so the dialog notifier and the
                // settings screen do not show "syncing" forever.
                raiseStateChange(SyncState.Idle);

                // raise state change event, so Settings ViewModel can update "Last Synced xx ago" texts
                LastSyncStateChange?.Invoke(this, null);
            }

            // raises push data done task on active ViewModel, at startup only.
            if (raisePushDataDone)
                BaseViewModel.RunOnActiveViewModel(async vm =>
                {
                    if (vm.AutoSync)
                    {
                        // Waits for the lock to be free, so this runs after any package processing
                        // still going on.
                        await AsyncLocker.WaitUnlock();
                        await vm.onPushDataDone();
                    }
                });

            tracer.Info("====== SYNCING DONE ======");
        }

        // exchange packages containing client changes with the server
        private async Task sync()
        {
            // The package is built on a worker thread before the send, so this run's changes go
            // out with older unsent packages.
            await Task.Run(() => { preparePackage(); }).ConfigureAwait(false);

            // get all pending packages waiting to be sent
            var packageList = syncProvider.GetPendingClientPackages();

            SyncResult syncResult;

            // use webservice to send pending package
            using (var ws = new SyncWebServiceClient())
            {
                syncResult = await ws.SyncAsync(new SyncRequest
                {
                    Auth = wsAuth,
                    Packages = packageList.Select(p => new SyncPackage
                    {
                        UniqueID = p.UniqueID,
                        Json = p.Json
                    })
                }, AppSettings.SyncTimeout * 1000).ConfigureAwait(false);
            }

            if (syncResult.Success)
            {
                // Only the packages the server confirms are marked sent; the others stay pending
                // and are sent again next time.
                syncProvider.SetClientPackagesProcessed(syncResult.PackagesProcessed);
                syncProvider.Save(syncResult.Packages);
                mobileHelper.StartDocumentUpload();

                AppSettings.LastSyncv2 = DateTime.Now;

                var commonTraductionsHashEntity = syncResult.SyncCommonEntities.FirstOrDefault(sce => sce.Key == "CommonTraductionsHash");

                if (commonTraductionsHashEntity != null)
                {
                    var mobileManager = DC.Resolve<MobileManager>();

                    // Only a change of hash marks translations stale; the fetch itself happens
                    // later in UpdateCommonTraductions.
                    if (mobileManager.GetParam("CommonTraductionsHash") != commonTraductionsHashEntity.Value)
                        mobileManager.SetParam("MustUpdateCommonTraductions", "true");
                }
            }
            else
                throw new WebServiceException(syncResult);
        }

        /// <summary>
        /// fetches the common translations when they are stale, one caller at a time: the follow-up of an auto sync
        /// and a manual sync may overlap, and two writes of the translations on the one connection break its
        /// transactions
        /// </summary>
        public async Task UpdateCommonTraductions()
        {
            await commonTraductionsUpdate.WaitAsync();
            try
            {
                await updateCommonTraductions();
            }
            finally
            {
                commonTraductionsUpdate.Release();
            }
        }

        readonly SemaphoreSlim commonTraductionsUpdate = new SemaphoreSlim(1, 1);

        private async Task updateCommonTraductions()
        {
            var mobileManager = DC.Resolve<MobileManager>();
            var mustUpdateCommonTraductions = mobileManager.GetParam("MustUpdateCommonTraductions");

            // A missing flag counts as stale, so translations are always fetched on first use.
            if ((string.IsNullOrWhiteSpace(mustUpdateCommonTraductions) || mustUpdateCommonTraductions == "true"))
            {
                using (var ws = new SyncWebServiceClient())
                {
                    var auth = await getAuthSafeAsync();
                    if (auth == null)
                    {
                        tracer.Warning("Auth token could not be created during UpdateCommonTraductions");
                        return;
                    }

                    var response = await ws.GetCommonTraductionsAsync(auth).ConfigureAwait(false);
                    if (!response.Success)
                    {
                        tracer.Warning("Fetch of common translations failed from service with error : " + response.ErrorMessage);
                        return;
                    }

                    DC.Resolve<ITranslationProvider>().SetCommonTranslations(response.CommonTraductions);
                    mobileManager.SetParam("CommonTraductionsHash", response.CommonTraductionsHash);
                }

                // Reached only after a successful fetch; an early return keeps the flag, so the
                // fetch is retried.
                mobileManager.SetParam("MustUpdateCommonTraductions", "false");
            }
        }

        /// <summary>
        /// tries to create authentification object; if it fails, try refreshing the auth token and getting a new one
        /// </summary>
        private async Task<OBSARIOAuthentification> getAuthSafeAsync()
        {
            try
            {
                // The cached auth object is used first; a new one is made only when no preparation
                // has run yet.
                return wsAuth ?? mobileHelper.CreateOBSARIOAuth();
            }
            catch (SyncException)
            {
                try
                {
                    // A failure to create auth is retried once after refreshing the token; if that
                    // fails too, null is returned and the caller skips its work.
                    await mobileHelper.RefreshAuthToken();
                    return mobileHelper.CreateOBSARIOAuth();
                }
                catch (Exception) 
                {
                    return null;
                }
            }
        }

        public async Task RefreshFcmToken()
        {
            using (var ws = new AuthWebServiceClient())
            {
                await ws.RefreshFcmTokenAsync(new AuthRequest
                {
                    DeviceInfo = await mobileHelper.CreateDeviceInfo(),
                    Culture = connectedUser.Culture,
                    Mail = connectedUser.Mail
                }, AppSettings.SyncTimeout * 1000).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// checks connectivity with webservice
        /// </summary>
        public async Task CheckConnectivity()
        {
            // checks connectivity with webservice before calling it
            var tokenSource = new CancellationTokenSource(5000);
            // The web service host is tried first with a 5 s limit; if it is unreachable, a public
            // host is tried after 500 ms with the 3 s ping limit. Only when both fail is it a
            // connectivity error; if only the service is down, the later call fails with its own
            // error.
            if (!(await connectivity.GetHostReachableAsync(WebServiceClient.WebServiceUrl, tokenSource.Token)))
            {
                await Task.Delay(500);

                tokenSource = new CancellationTokenSource(webServicePingTimeout);
                if (!(await connectivity.GetHostReachableAsync("https://www.google.com", tokenSource.Token)))
                    throw new SyncException(obsarioErrorCode.CoreSynConnectivity);
            }
        }

        /// <summary>
        /// If token will expires in the next 5 minutes, ask a new one from webservice
        /// </summary>
        internal async Task ensureAuthTokenValidity()
        {
            // "Debug workflow"
            // Do not ask authentification token to webservice in debug mode
            // You must set "DEBUG_TOKEN" in token field on login page, but to do this
            // you MUST have set AppSettings.AuthToken to null or empty first
            // SingleToken mode is meant to be transparent for you
            if (AppSettings.AuthToken.StartsWith("DEBUG_TOKEN;"))
                return;

            // token expires in 5 minutes => request a new one
            if (string.IsNullOrEmpty(AppSettings.AuthToken) ||
                AppSettings.AuthTokenExpirationDatev2 == new DateTime()
                || DateTime.Now.ToUniversalTime().AddMinutes(5) > AppSettings.AuthTokenExpirationDatev2)
            {
                AuthTokenResult response = null;
                // At most two attempts; after two failures the last server result is thrown as a
                // WebServiceException.
                for (var i = 0; i < 2; i++)
                {
                    using (var ws = new AuthWebServiceClient())
                    {
                        tracer.Info("==== GetAuthentificationToken ====");

                        response = await ws.GetAuthentificationTokenAsync(new AuthRequest
                        {
                            Culture = connectedUser.Culture,

                            DeviceInfo = await mobileHelper.CreateDeviceInfo(),
                            Mail = connectedUser.Mail,
                            GalratixId = AppSettings.GalratixID
                        }).ConfigureAwait(false);

                        if (response.Success)
                        {
                            AppSettings.AuthToken = response.AuthentificationToken;
                            AppSettings.AuthTokenExpirationDatev2 =
                                DateTime.Now.ToUniversalTime().AddMinutes(response.Validity);

                            tracer.Debug("token valid until " + AppSettings.AuthTokenExpirationDatev2);
                            return;
                        }
                    }
                }
                throw new WebServiceException(response);
            }


        }
    }
}
