/*
 * Common base for the app's view models. The constructor resolves the tracing, secure-view and
 * navigation services and injects dependencies. Initialize makes logged screens wait for app
 * initialization and then runs the subclass's StartSafeAsync on a worker thread. The view-appear
 * and view-disappear hooks subscribe to the sync handler's state events and set a static
 * current-view-model slot. Work that must touch the view goes through RunOnView, which queues it
 * until the view appears and then runs it. Navigation helpers wrap the navigation service and send
 * exceptions to CoreHelper.HandleException.
 */
using ZendaNoFramework;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Core.ViewModels.Validation;
using obsario.Mobile.Core.WebServices;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.MvvmCross.Validator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.ViewModels;
using Acr.UserDialogs;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Core.ViewModels
{
	public abstract class BaseViewModel : MvxValidationViewModel, IDCObject
	{
		[JsonIgnore]
		protected ITraceService tracer;
		[JsonIgnore]
		protected INavigationService navigationService;
		[JsonIgnore]
		protected ISecureViewService secureViewService;
		/// <summary>
		/// This static slot is shared by all view models. It holds the last one whose view
		/// appeared, and only that same instance clears it, so one screen disappearing cannot empty
		/// another screen's entry.
		/// </summary>
		private static BaseViewModel currentViewModel;

		/// <summary>
		/// True between viewAppeared and viewDisappeared. RunOnView reads it under the
		/// pendingActions lock to decide whether to run an action now or queue it.
		/// </summary>
		private bool viewIsRegistered;
		private string title = string.Empty;
		/// <summary>
		/// Starts true and is set to false in Initialize's finally block. IsViewModelStarted,
		/// OnViewStart and onPushDataDone read it to skip work while the screen is still starting.
		/// </summary>
		private bool loading = true;
		private bool syncing;
		private bool updateNeeded;
		private static JsonSerializerSettings jsonSettings;

		/// <summary>
		/// Subclasses return false for screens that open before login, and Initialize then skips
		/// the initialization check that would redirect to LoginViewModel.
		/// </summary>
		public virtual bool IsLoggedViewModel { get => true; }

		/// <summary>
		/// This is passed to the secure-view service when the view appears. ViewDisappeared applies
		/// false, so the setting lasts only while this screen is visible.
		/// </summary>
		protected virtual bool Secured => false;

		public string Title
		{
			get => this.title;
			set
			{
				this.title = value;
				this.RaisePropertyChanged(() => this.Title);
			}
		}

		public bool Syncing
		{
			get => this.syncing;
			set
			{
				this.syncing = value;
				this.RaisePropertyChanged(() => this.Syncing);
			}
		}

		public bool UpdateNeeded
		{
			get => this.updateNeeded;
			set
			{
				this.updateNeeded = value;
				this.RaisePropertyChanged(() => this.UpdateNeeded);
			}
		}

		[JsonIgnore]
		public IDCContainer DC { get; set; }

		public bool IsViewModelStarted
		{
			get
			{
				return !this.loading;
			}
		}

		/// <summary>
		/// The tracer is assigned first because the next line logs through it. Services come from
		/// both the ZendaNo container and the MvvmCross IoC provider, and then DC.PerformInjection
		/// fills this instance.
		/// </summary>
		protected BaseViewModel()
		{
			tracer = ZendaNo.Resolve<ITraceService>();
			tracer.Debug($"ViewModel [{this.GetType().Name}] ctor");

			this.secureViewService = (ISecureViewService)ZendaNo.Resolve<ISecureViewService>();

			this.navigationService = Mvx.IoCProvider.Resolve<INavigationService>();
			this.DC = ZendaNo.DefaultContainer;
			DC.PerformInjection(this);
		}

		/// <summary>
		/// Errors thrown by the navigation call go to CoreHelper.HandleException and do not reach
		/// the caller.
		/// </summary>
		protected void ShowViewModel<TViewModel>() where TViewModel : IMvxViewModel
		{
			try
			{
				navigationService.Navigate<TViewModel>();
			}
			catch (Exception ex)
			{
				CoreHelper.HandleException(ex);
			}
		}

		protected void ShowViewModel<TViewModel, TParam>(TParam param) where TViewModel : IMvxViewModel<TParam> where TParam : class
		{
			try
			{
				navigationService.Navigate<TViewModel, TParam>(param);
			}
			catch (Exception ex)
			{
				CoreHelper.HandleException(ex);
			}
		}

		/// <summary>
		/// Unlike ShowViewModel, this catches nothing. The task and the result callback come
		/// straight from NavigateAsync.
		/// </summary>
		protected Task<bool> ShowViewModelForResult<TViewModel, TParam, TResult>(TParam param, Action<TResult> onCompleteCallback) where TViewModel : IMvxViewModel<TParam, TResult> where TParam : class where TResult : class
		{
			return navigationService.NavigateAsync<TViewModel, TParam, TResult>(param, onCompleteCallback);
		}

		protected Task<bool> ShowViewModelForResult<TViewModel, TResult>(Action<TResult> onCompleteCallback) where TViewModel : IMvxViewModelResult<TResult> where TResult : class
		{
			return navigationService.NavigateAsync<TViewModel, TResult>(onCompleteCallback);
		}

		protected void Close(IMvxViewModel viewModel)
		{
			try
			{
				navigationService.CloseAsync(viewModel);
			}
			catch (Exception ex)
			{
				CoreHelper.HandleException(ex);
			}
		}

		/// <summary>
		/// For a logged screen, if initialization did not succeed, the screen queues a
		/// close-and-login redirect and returns early. That return happens before the try block, so
		/// loading stays true and StartSafeAsync never runs. Otherwise a version check runs in the
		/// background, pending sync packages are processed when auto sync is on, and then
		/// StartSafeAsync runs.
		/// </summary>
		public override async Task Initialize()
		{
			FieldInfo tParam = this.GetType().GetField("Param", BindingFlags.Instance);
			if (tParam != null)
			{
				object param = tParam.GetValue(this);
				tracer.Info($"ViewModel [{this.GetType().Name}] starting with param ({Newtonsoft.Json.JsonConvert.SerializeObject(param)})");
			}
			else
				tracer.Info($"ViewModel [{this.GetType().Name}] starting without param");

			if (this.IsLoggedViewModel)
			{
				await CoreHelper.EnsureAppIsInitialized();

				if (!CoreHelper.Initialized)
                {
					// After 250 ms the redirect goes through RunOnView, so it waits until the view
					// is registered if the view has not appeared yet.
					Task.Delay(250).ContinueWith(t =>
					{
						RunOnView(() =>
						{
							Close(this);
							this.ShowViewModel<LoginViewModel>();
						});
					});
					return;
				}
				// This task is not awaited, so Initialize does not wait for the version check.
				// UpdateNeeded raises its change notification once the result is known.
				Task.Factory.StartNew(() =>
				{
					bool needUpdate = CoreHelper.IsVersionUpdateNeeded();
					UpdateNeeded = needUpdate;
				},
				CancellationToken.None, TaskCreationOptions.PreferFairness, TaskScheduler.Current);
			}
			if (AutoSync && AppSettings.AutoSyncEnabled)
				await DC.Resolve<SyncHandler>().RequestProcessPendingPackages(false);

			try
			{
				tracer.Debug($"ViewModel [{this.GetType().Name}] start async...");
				// Task.Run moves the synchronous StartSafeAsync override off the calling thread.
				// Its exceptions come back through the await and are caught below.
				await Task.Run(() => this.StartSafeAsync());
				tracer.Debug($"ViewModel [{this.GetType().Name}] start async done");
			}
			catch (Exception ex)
			{
				CoreHelper.HandleException(ex);
			}
			finally
			{
				// This runs whether StartSafeAsync succeeded or threw, so the screen leaves the
				// loading state and bindings read every property again.
				this.loading = false;
				await this.RaiseAllPropertiesChanged();
			}
		}

		/// <summary>
		/// Override point for a screen's own loading. It runs on a worker thread after
		/// initialization and the pending-package sync, and any exception it throws goes to
		/// HandleException instead of failing Initialize.
		/// </summary>
		protected virtual void StartSafeAsync()
		{

		}

		/// <summary>
		/// Only a Yes answer closes the screen and discards the changes. No leaves the screen open.
		/// </summary>
		protected void ShowCloseChangeAlertDialog()
		{
			IAppManager iAppManager = DC.Resolve<IAppManager>();
			UserDialogs.Instance.Confirm(new ConfirmConfig
			{
				CancelText = iAppManager.Translate("NO"),
				OkText = iAppManager.Translate("YES"),
				Message = iAppManager.Translate("UNSAVED_CHANGE_NAVIGATE"),
				OnAction = (obj) =>
			  {
				  if (obj)
				  {
					  tracer.Info($"ViewModel [{this.GetType().Name}] closing");
					  Close(this);
				  }
			  }
			});
		}

		/// <summary>
		/// When there is saved state and it has changed, this shows the confirmation dialog and
		/// returns false, so the caller must not close the screen. Closing then happens from the
		/// dialog's Yes handler.
		/// </summary>
		public virtual bool OnClosing()
		{
			if (this.IsStateSaved && this.IsStateChanged)
			{
				this.ShowCloseChangeAlertDialog();
				return false;
			}
			else
			{
				tracer.Info($"ViewModel [{this.GetType().Name}] closing");
				return true;
			}
		}

		public bool CanClose()
		{
			return this.OnClosing();
		}

		public virtual void onShowSyncReport()
		{
			this.ShowViewModel<SyncReportViewModel>();
		}

		public virtual void onGoToLogin()
		{
			Close(this);
			this.ShowViewModel<LoginViewModel>();
		}

		/// <summary>
		/// On Desktop, navigation waits 500 ms on a pool thread before it starts. Other platforms
		/// navigate at once. In both cases the returned task is not observed.
		/// </summary>
		public void ShowViewModelForResultByPlatform<TViewModel, TParam, TResult>(TParam parameterValues, Action<TResult> onResult, obsarioPlatform platform) where TViewModel : IMvxViewModel<TParam, TResult> where TParam : class where TResult : class
		{
			if (platform == obsarioPlatform.Desktop)
			{
				Task.Run(async () =>
				{
					await Task.Delay(500);
					ShowViewModelForResult<TViewModel, TParam, TResult>(parameterValues, onResult);
				});
			}
			else
			{
				ShowViewModelForResult<TViewModel, TParam, TResult>(parameterValues, onResult);
			}
		}

		public static BaseViewModel CurrentViewModel { get => currentViewModel; }

		/// <summary>
		/// Does nothing when no view is currently visible.
		/// </summary>
		public static void RunOnActiveViewModel(Action<BaseViewModel> action)
		{
			if (currentViewModel != null)
				action(currentViewModel);
		}

		public override void ViewAppeared()
		{
			base.ViewAppeared();

			this.secureViewService?.Apply(this.Secured);

			this.viewAppeared();
		}

		public override void ViewDisappeared()
		{
			base.ViewDisappeared();

			this.secureViewService?.Apply(false);

			this.viewDisappeared();
		}

		/// <summary>
		/// This subscribes to sync state changes and at once replays the handler's current state,
		/// so Syncing is correct before the first event arrives. It then marks the view registered
		/// and runs the queued actions in the order they were added, clearing the queue under the
		/// same lock that RunOnView uses.
		/// </summary>
		private void viewAppeared()
        {
			DC.Resolve<SyncHandler>().StateUpdated += this.BaseViewModel_StateUpdated;
			BaseViewModel_StateUpdated(null, new StateUpdateEventArgs() { State = DC.Resolve<SyncHandler>().SyncState, Message = String.Empty });

			viewIsRegistered = true;

			lock (this.pendingActions)
			{
				foreach (var action in this.pendingActions)
				{
					action();
				}
				this.pendingActions.Clear();
			}
			currentViewModel = this;
			this.OnViewStart();
		}

		/// <summary>
		/// Only the Syncing and Idle states change the flag. Any other state leaves Syncing as it
		/// was.
		/// </summary>
		private void BaseViewModel_StateUpdated(object sender, StateUpdateEventArgs e)
		{
			switch (e.State)
			{
				case SyncState.Syncing:
					this.Syncing = true;
					break;
				case SyncState.Idle:
					this.Syncing = false;
					break;
			}
		}

		public virtual bool AutoSync { get => false; }

		/// <summary>
		/// While the screen is still loading, pending-package processing is skipped because
		/// Initialize already requests it under the same conditions. An auto sync starts only when
		/// a sync has been flagged as required and the async lock is free.
		/// </summary>
		protected async Task OnViewStart()
        {
			if (AutoSync && AppSettings.AutoSyncEnabled)
			{
				if (!this.loading)
					await this.DC.Resolve<SyncHandler>().RequestProcessPendingPackages(true);
				if (AppSettings.IsSyncRequired && !AsyncLocker.Locked)
					this.DC.Resolve<SyncHandler>().RequestAutoSync();
			}
		}

		public virtual void onSyncDone(bool initial = false)
		{
		}

		/// <summary>
		/// Nothing is done while the screen is still loading or when AutoSync is off. Otherwise
		/// pending packages are processed first and common translations are updated after that.
		/// </summary>
		public virtual async Task onPushDataDone()
        {
			if (AutoSync && !this.loading)
			{
				var syncHandler = DC.Resolve<SyncHandler>();
				await syncHandler.RequestProcessPendingPackages(true);
				await syncHandler.UpdateCommonTraductions();
			}
				
        }

		/// <summary>
		/// This removes the handler added in viewAppeared, so a hidden screen stops updating
		/// Syncing. Actions passed to RunOnView after this are queued until the view appears again.
		/// </summary>
		private void viewDisappeared()
		{
			this.viewIsRegistered = false;
			DC.Resolve<SyncHandler>().StateUpdated -= this.BaseViewModel_StateUpdated;
			if (currentViewModel == this)
				currentViewModel = null;
		}

		/// <summary>
		/// The required flag is set even when the lock is held, so OnViewStart on a later
		/// appearance can still start the sync.
		/// </summary>
		protected void RequestSync()
		{
			AppSettings.IsSyncRequired = true;
			if (!AsyncLocker.Locked)
				this.DC.Resolve<SyncHandler>().RequestAutoSync();
		}

		/// <summary>
		/// If the view is registered, the action runs immediately on the calling thread. Otherwise
		/// it waits in pendingActions until viewAppeared drains the list.
		/// </summary>
		public void RunOnView(Action action)
		{
			lock (this.pendingActions)
			{
				if (this.viewIsRegistered)
				{
					action();
				}
				else
				{
					this.pendingActions.Add(action);
				}
			}
		}

		private readonly List<Action> pendingActions = new List<Action>();

		protected void LogSelf()
		{
			try
			{
				if (jsonSettings == null)
				{
					var resolver = new obsario.common.IgnorableSerializerContractResolver();
					resolver.Ignore(typeof(IDCContainer));
					resolver.Ignore(typeof(MvvmCross.Commands.MvxCommandBase));
					resolver.Ignore(typeof(MvvmCross.Commands.MvxAsyncCommandBase));
					resolver.Ignore(typeof(MvvmCross.ViewModels.MvxViewModel));
					resolver.Ignore(typeof(System.Delegate));
					resolver.Ignore(typeof(System.Reflection.MethodInfo));
					resolver.Ignore(typeof(System.Reflection.MethodBase));
					resolver.Ignore(typeof(System.Byte[]));
					resolver.Ignore(typeof(ExpenseEditViewModel), "Devises", "PaymentMethods");

					jsonSettings = new JsonSerializerSettings()
					{
						ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
						ContractResolver = resolver,
					};
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// TempCache is cleared only when the view is finishing, not when it is destroyed to be
		/// recreated.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			if (viewFinishing)
			{
				TempCache.Clear();
			}

			base.ViewDestroy(viewFinishing);
		}

		public Action<string> ViewCommand { get; set; }

		/// <summary>
		/// Navigates to a new instance of this view model's runtime type.
		/// </summary>
		public virtual void Restart()
		{
			navigationService.Navigate(GetType());
		}

		/// <summary>
		/// The landing screen is the first rule that matches. A user with CanAddOBSARIO goes to the
		/// report list. Next comes mission orders for AdvancedCorporate accounts with the feature
		/// on, then validation for approvers on Corporate or AdvancedCorporate accounts, and
		/// otherwise the vehicle list. For example, a Corporate approver without add rights lands
		/// on ValidationViewModel.
		/// </summary>
		public void NavigateToMainView()
		{
			if (CoreHelper.Context.Me.CanAddOBSARIO)
			{
				this.ShowViewModel<ReportListViewModel>();
				return;
			}

			if (CoreHelper.Context.Me.Account.MissionOrderActivated == true && CoreHelper.Context.Me.CanAddMissionOrder && CoreHelper.Context.Me.AccountType == "AdvancedCorporate")
			{
				this.ShowViewModel<MissionOrderListViewModel>();
				return;
			}

			if (CoreHelper.Context.Me.CanApprove && (CoreHelper.Context.Me.AccountType == "AdvancedCorporate" || CoreHelper.Context.Me.AccountType == "Corporate"))
			{
				this.ShowViewModel<ValidationViewModel>();
				return;
			}

			this.ShowViewModel<VehicleListViewModel>();
		}

		/// <summary>
		/// Closes the screen without a result. Result-returning subclasses override this.
		/// </summary>
		public virtual void Cancel()
		{
			Close(this);
		}
	}
}
