/*
 * Setup prepares the process when the Android app starts. Its constructor installs the ZendaNo
 * container once, registers the Android services and the managers, and configures icon fonts,
 * dialogs, fingerprint prompts and picture-chooser tracing. The MvvmCross overrides add custom
 * bindings, validation-error display, Serilog logging and color/visibility converters.
 * SplashScreen is the launcher activity. In OnCreate it starts Sentry, loads partner settings into
 * GlobalSettings.Instance and sets TLS rules. It closes itself on a duplicate launch, checks Play
 * Services and starts smart scan on a background task, requests network permissions and creates
 * the notification channel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.Graphics.Drawable;
using Google.Android.Material.TextField;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using Serilog.Extensions.Logging;
using ZendaNoFramework;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.UI;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.Plugin.Visibility.Platforms.Android;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Plugins.PictureChooser.Droid;
using telveTor.Iconify.Droid;
using telveTor.Iconify.Fonts;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using telveTor.MvvmCross.MvxPlugins.Capability;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using Acr.UserDialogs;
using Plugin.Fingerprint;
using obsario.Model;
using obsario.Model.Services;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Droid.Bindings;
using obsario.Mobile.Droid.Helpers;
using obsario.Mobile.Droid.Services;
using obsario.Services;
using obsario.Provider;
using obsario.Mobile.Provider;
using obsario.Manager;
using obsario.SharedConfiguration;

namespace obsario.Mobile.Droid
{
	/// <summary>
	/// Android side setup strategy.
	/// </summary>
	[Android.Runtime.PreserveAttribute(AllMembers = true)]
	public class Setup : MvxAndroidSetup<obsario.Mobile.Core.App>
	{
		/// <summary>
		/// Initialization runs in the constructor, so the container and platform services exist as
		/// soon as a Setup instance is built.
		/// </summary>
		public Setup()
		{
			initAndroidApp();
		}

		/// <summary>
		/// If a default container already exists, the method returns at once, so building another
		/// Setup does not reinstall handlers or register services twice.
		/// </summary>
		private void initAndroidApp()
		{
			if (ZendaNo.DefaultContainer != null)
			{
				return;
			}
			// The Java-side handler is set first, so exceptions from Java threads during the rest
			// of startup reach it.
			Java.Lang.Thread.DefaultUncaughtExceptionHandler = new AndroidUncaughtExceptionHandler();
			// This tracer drops every message it receives.
			ZendaNo.Tracer = new DCActionTrace(s => { return; });
			// Purpose: Store access functions for Android 30 Storage Authorisation
			AndroidFileSystem.MigrateDataForAndroid30(ApplicationContext);
			// Install creates the container. Android registrations then go into it before the Core
			// registrations at the end of DCRegistration.
			IDCContainer container = ZendaNo.Install<DCCoreInstanceCreator>(null);
			DCRegistration(container);
			// Four icon fonts are loaded from asset paths. Icon names used later, such as
			// "fa-exclamation-circle" in configureBindings, resolve against these registered
			// fonts.
			telveTor.Iconify.Droid.Iconify.With<FontAwesome6LightIcons>("iconify/android-iconify-fontawesome6-light.ttf")
				.With<FontAwesomeIcons>("iconify/android-iconify-fontawesome.ttf")
				.With<MaterialIcons>("iconify/android-iconify-material.ttf")
				.With<obsario.Mobile.Core.Iconify.Fonts.OBSARIOIcons>("iconify/obsario-Web-Font.ttf");
			// UserDialogs and the fingerprint plugin each get a delegate instead of an Activity.
			// The current top activity is resolved from the MvvmCross IoC each time a dialog or
			// prompt is shown, not at this point.
			UserDialogs.Init(() => Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
			CrossFingerprint.SetCurrentActivityResolver(() => Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
			// Prompts and action sheets get their default styles from the app's theme resources.
			PromptConfig.DefaultAndroidStyleId = Resource.Style.AppTheme_MaterialPrompt;
			ActionSheetConfig.DefaultAndroidStyleId = Resource.Style.AppTheme_MaterialActionSheet;
			// The closure captures the container and resolves ITraceService on every message, so
			// each picture-chooser warning goes to both the local trace and remote logging.
			MvxPictureChooserTask.TraceFunc = m =>
			{
				container.Resolve<ITraceService>().Warning(m);
				RemoteLogging.Warn(m);
			};
		}

		/// <summary>
		/// On failure, the exception is logged through SetupLog if a logger exists and then
		/// rethrown with `throw;`, which keeps its original stack.
		/// </summary>
		public override void InitializeSecondary()
		{
			try
			{
				base.InitializeSecondary();
			}
			catch (Exception ex)
			{
				SetupLog?.LogError(ex, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Android implementations of platform interfaces come first, then the business managers,
		/// then the Core registrations. AndroidImage backs both IImageService and ICameraService
		/// through two separate registrations.
		/// </summary>
		private void DCRegistration(IDCContainer container)
		{
			container.Register<In2fContext>().ImplementedBy<AndroidContext>().LifestyleSingleton();
			container.Register<IShareService>().ImplementedBy<AndroidShare>().LifestyleSingleton();
			container.Register<IFileSystemService>().ImplementedBy<AndroidFileSystem>().LifestyleSingleton();
			container.Register<IPlatformInfoService>().ImplementedBy<AndroidPlatformInfo>().LifestyleSingleton();
			container.Register<IAssetLoaderService>().ImplementedBy<AndroidAssetLoader>().LifestyleSingleton();
			container.Register<IDocumentLoaderService>().ImplementedBy<AndroidDocumentLoader>().LifestyleSingleton();
			container.Register<ISecureViewService>().ImplementedBy<AndroidSecureViewService>().LifestyleSingleton();
			container.Register<IImageService>().ImplementedBy<AndroidImage>().LifestyleSingleton();
			container.Register<ICameraService>().ImplementedBy<AndroidImage>().LifestyleSingleton();
			container.Register<IBarCodeService>().ImplementedBy<AndroidBarCode>().LifestyleSingleton();
			container.Register<obsario.common.SmartScan.ISmartScanService>().ImplementedBy<obsario.Mobile.Droid.Services.GoogleMobileVisionSmartScanService>().LifestyleSingleton();
			container.Register<IHttpClientHandlerFactory>().ImplementedBy<HttpClientHandlerFactory>().LifestyleSingleton();
			container.Register<IConnectivity>().ImplementedBy<telveTor.MvvmCross.MvxPlugins.Connectivity.Droid.Connectivity>().LifestyleSingleton();
			container.Register<ICapability>().ImplementedBy<telveTor.MvvmCross.MvxPlugins.Capability.Droid.Capability>().LifestyleSingleton();
			container.Register<IMvxPictureChooserTask>().ImplementedBy<MvxPictureChooserTask>().LifestyleSingleton();
			container.Register<IAnalyticsService>().ImplementedBy<telveTor.MvvmCross.MvxPlugins.Analytics.Droid.DroidAnalyticsService>().LifestyleSingleton();
			container.Register<obsario.Mobile.Core.Services.IClipboardService>().ImplementedBy<AndroidClipboard>().LifestyleSingleton();
			// The path is computed lazily, when the provider asks for it, so AppSettings.UserID is
			// read at that time and not at registration; each user gets their own database file,
			// e.g. user 42 gives "OBSARIO_42.db".
			container.Register<IDbProvider>().LifestyleSingleton().ConstructedBy(() => new SQLiteDbProvider(() =>
			{
				// If the current user's database file does not exist, the factory throws
				// FileNotFoundException instead of returning a path to a missing file.
				var fileSys = container.Resolve<IFileSystemService>();
				if (!fileSys.FileExists("OBSARIO_" + AppSettings.UserID + ".db", true))
				{
					throw new FileNotFoundException("Database file not found");
				}
				// The same name and flag go to NativePath, so the returned path is for the file
				// that was just checked.
				return container.Resolve<IFileSystemService>().NativePath("OBSARIO_" + AppSettings.UserID + ".db", true);
			}));
			// Unlike the registrations around it, SyncManager has no LifestyleSingleton call, so
			// it gets the container's default lifestyle.
			container.Register<ISyncManager>().ImplementedBy<SyncManager>();
			container.Register<IUserManager>().ImplementedBy<UserManager>().LifestyleSingleton();
			container.Register<IAppManager>().ImplementedBy<AppManager>().LifestyleSingleton();
			container.Register<IWorkflowManager>().ImplementedBy<WorkflowManager>().LifestyleSingleton();
			container.Register<ICompanyManager>().ImplementedBy<CompanyManager>().LifestyleSingleton();
			container.Register<IReportManager>().ImplementedBy<ReportManager>().LifestyleSingleton();
			container.Register<IExportManager>().ImplementedBy<ExportManager>().LifestyleSingleton();
			container.Register<IExpenseManager>().ImplementedBy<ExpenseManager>().LifestyleSingleton();
			container.Register<ICategoryManager>().ImplementedBy<CategoryManager>().LifestyleSingleton();
			container.Register<IExpensePeriodManager>().ImplementedBy<ExpensePeriodManager>().LifestyleSingleton();
			container.Register<IAxeManager>().ImplementedBy<AxeManager>().LifestyleSingleton();
			container.Register<ITaxManager>().ImplementedBy<TaxManager>().LifestyleSingleton();
			container.Register<IDocumentManager>().ImplementedBy<DocumentManager>().LifestyleSingleton();
			container.Register<IVehicleManager>().ImplementedBy<VehicleManager>().LifestyleSingleton();
			container.Register<IExpensePendingManager>().ImplementedBy<ExpensePendingManager>().LifestyleSingleton();
			container.Register<IDailyAllowanceManager>().ImplementedBy<DailyAllowanceManager>().LifestyleSingleton();
			container.Register<IExpenseLimitManager>().ImplementedBy<ExpenseLimitManager>().LifestyleSingleton();
			container.Register<obsario.Manager.IAdvancePaymentManager>().ImplementedBy<AdvancePaymentManager>().LifestyleSingleton();
			container.Register<obsario.Manager.IInternalMailManager>().ImplementedBy<InternalMailManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.ICardTransactionManager>().ImplementedBy<obsario.Manager.CardIssuing.CardTransactions.CardTransactionManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IMyCardTransactionManager>().ImplementedBy<obsario.Manager.CardIssuing.IssuedCards.MyCardTransactionManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IRelayedAuthorizationManager>().ImplementedBy<obsario.Manager.CardIssuing.RelayedAuthorizationProvider.RelayedAuthorizationManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IRelayedAuthorizationHttpClient>().ImplementedBy<obsario.Manager.CardIssuing.RelayedAuthorizationProvider.RelayedAuthorizationHttpClient>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IBudgetManager>().ImplementedBy<obsario.Manager.BudgetManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IIssuedCardManager>().ImplementedBy<obsario.Manager.CardIssuing.IssuedCards.IssuedCardManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IMyCardManager>().ImplementedBy<obsario.Manager.CardIssuing.IssuedCards.MyCardManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.IExternalCardIssuerManager>().ImplementedBy<obsario.Mobile.Core.Services.ExternalCardIssuerService>().LifestyleSingleton();
			container.Register<ICategoryAccountingAccountsManager>().ImplementedBy<CategoryAccountingAccountsManager>().LifestyleSingleton();
			container.Register<obsario.Model.Manager.ICategoryPaymentMethodSettingsManager>().ImplementedBy<CategoryPaymentMethodSettingsManager>().LifestyleSingleton();
			container.Register<IAccountingAllocationRuleManager>().ImplementedBy<AccountingAllocationRuleManager>().LifestyleSingleton();
			// BusinessLogic and C2paClient are registered as their own concrete classes, with no
			// separate interface.
			container.Register<obsario.Validation.BusinessLogic>().LifestyleSingleton();
			container.Register<obsario.common.Services.C2paClient>().LifestyleSingleton();
			// Core registration runs after the Android services and managers are in the container,
			// so any of them it relies on are already available.
			obsario.Mobile.Core.DCRegistration.Register(ZendaNo.DefaultContainer);
		}

		/// <summary>
		/// Gets the android view assemblies.
		/// </summary>
		/// <value>The android view assemblies.</value>
		protected override IEnumerable<Assembly> AndroidViewAssemblies => new List<Assembly>(base.AndroidViewAssemblies)
		{
			typeof(Google.Android.Material.Navigation.NavigationView).Assembly,
			typeof(Google.Android.Material.FloatingActionButton.FloatingActionButton).Assembly,
			typeof(Google.Android.Material.Internal.ScrimInsetsFrameLayout).Assembly,
			typeof(AndroidX.DrawerLayout.Widget.DrawerLayout).Assembly,
			typeof(AndroidX.AppCompat.Widget.Toolbar).Assembly,
			typeof(AndroidX.ViewPager.Widget.ViewPager).Assembly,
			typeof(MvvmCross.DroidX.MvxSwipeRefreshLayout).Assembly,
			typeof(MvvmCross.DroidX.RecyclerView.MvxRecyclerView).Assembly,
			typeof(telveTor.Iconify.Droid.Widget.IconTextView).Assembly,
			typeof(telveTor.Droid.Widget.RippleFrameLayout).Assembly
		};

		/// <summary>
		/// The base factories are filled first. Then three custom bindings are added, named
		/// "Chart", "IssuedCardStatus" and "ProgressBarIndicatorColor", each tied to its view type.
		/// After the shared helper's factories, configureBindings sets the error-display hooks.
		/// </summary>
		protected override void FillTargetFactories(MvvmCross.Binding.Bindings.Target.Construction.IMvxTargetBindingFactoryRegistry registry)
		{
			base.FillTargetFactories(registry);
			registry.RegisterFactory(new MvxCustomBindingFactory<Microcharts.Droid.ChartView>("Chart", chartView => new ChartBinding(chartView)));
			registry.RegisterFactory(new MvxCustomBindingFactory<global::Android.Widget.TextView>("IssuedCardStatus", x => new IssuedCardStatusBinding(x)));
			registry.RegisterFactory(new MvxCustomBindingFactory<Google.Android.Material.ProgressIndicator.LinearProgressIndicator>("ProgressBarIndicatorColor", x => new ProgressBarIndicatorColorBinding(x)));
			telveTor.MvvmCross.Droid.SetupHelper.FillTargetFactories(registry);
			configureBindings();
		}

		/// <summary>
		/// Both hooks are static delegates on ErrorMessageBinding, so they apply to every binding
		/// that uses that class.
		/// </summary>
		private void configureBindings()
		{
			telveTor.MvvmCross.Droid.Bindings.ErrorMessageBinding.OnSetErrorOnView = (errors, view) =>
			{
				// A non-null collection colors the field amber (#EAAC00) when every error is an
				// IWarningRule and red (#E25331) otherwise. One warning plus one error gives red.
				// An empty collection counts as all warnings, so it gives amber with an empty
				// message. Messages are joined with "\r\n", so "A" and "B" become "A\r\nB".
				if (errors != null)
				{
					var color = errors.All(e => e is obsario.Mobile.Core.ValidationRules.IWarningRule)
						? Android.Graphics.Color.ParseColor("#EAAC00")
						: Android.Graphics.Color.ParseColor("#E25331");
					var errorMessage = string.Join("\r\n", errors.Select(e => e.Message));
					view.SetError(errorMessage, (errors.All(e => e is obsario.Mobile.Core.ValidationRules.IWarningRule))
						? new telveTor.Iconify.Droid.IconDrawable(view.Context, "fa-exclamation-circle").SizeDp(16).Color(Android.Graphics.Color.ParseColor("#EAAC00"))
						: new telveTor.Iconify.Droid.IconDrawable(view.Context, "fa-exclamation-circle").SizeDp(16).Color(Android.Graphics.Color.ParseColor("#E25331")));
					// The tint goes on the enclosing TextInputLayout when the view's grandparent
					// is one. Otherwise it goes on the view itself.
					var textInputlayout = (view as View);
					if (view.Parent?.Parent is TextInputLayout)
					{
						textInputlayout = view.Parent.Parent as TextInputLayout;
					}
					// The original background is kept in Tag so it can be restored when errors are
					// cleared; Tag is set only on the first error, so repeated errors keep the
					// original background.
					var saveDrawble = textInputlayout.Background;
					if (textInputlayout.Tag == null)
					{
						textInputlayout.Tag = saveDrawble;
					}
					// The background is copied from its constant state and mutated before tinting,
					// so the tint does not change other views that share the same drawable state.
					// The untinted original in Tag stays unchanged.
					var background = textInputlayout.Background.GetConstantState().NewDrawable().Mutate();
					var wrap = DrawableCompat.Wrap(background);
					DrawableCompat.SetTint(wrap, (int)color);
					textInputlayout.Background = wrap;
					return;
				}
				else
				{
					// When errors are cleared, the same view is chosen as in the error branch, so
					// the background saved in Tag is restored to the view it came from. Tag stays
					// set, so a later error reuses it.
					var textInputlayout = (view as View);
					if (view.Parent?.Parent is TextInputLayout)
					{
						textInputlayout = view.Parent.Parent as TextInputLayout;
					}
					if (textInputlayout.Tag != null)
					{
						textInputlayout.Background = textInputlayout.Tag as Drawable;
					}
					view.Error = null;
					return;
				}
			};
			// Only a TextInputLayout is handled here, with its built-in error text. Null errors
			// switch error display off, and any other view type is left unchanged.
			telveTor.MvvmCross.Droid.Bindings.ErrorMessageBinding.OnSetErrorOnUnknownView = (errors, view) =>
			{
				if (view is TextInputLayout)
				{
					if (errors != null)
					{
						var errorMessage = string.Join("\r\n", errors.Select(e => e.Message));
						((view as TextInputLayout).Error) = errorMessage;
						((view as TextInputLayout).ErrorEnabled) = true;
						return;
					}
					else
					{
						((view as TextInputLayout).ErrorEnabled) = false;
					}
				}
			};
		}

		/// <summary>
		/// Logging providers created by MvvmCross are backed by Serilog.
		/// </summary>
		protected override ILoggerProvider CreateLogProvider()
		{
			return new SerilogLoggerProvider();
		}

		protected override ILoggerFactory CreateLogFactory()
		{
			// Log.Logger must be set before the factory is built. Passing null makes
			// SerilogLoggerFactory use this static logger, which writes every level from Verbose
			// up to debug output.
			Log.Logger = new LoggerConfiguration()
				.WriteTo.Debug(LogEventLevel.Verbose, "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
				.CreateLogger();
			return new SerilogLoggerFactory(null);
		}

		/// <summary>
		/// The native color and visibility converters are added as singletons on top of the base
		/// defaults.
		/// </summary>
		protected override void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
		{
			base.RegisterDefaultSetupDependencies(iocProvider);
			iocProvider.RegisterSingleton<IMvxNativeColor>(new MvxAndroidColor());
			iocProvider.RegisterSingleton<IMvxNativeVisibility>(new MvxDroidVisibility());
		}
	}

	/// <summary>
	/// Startup task activity which is "running" while the app is starting and gives user feedback about the app starting.
	/// Specifically this SplashScreen activity is handling permissions for the app.
	/// </summary>
	[Activity(Label = "@string/APP_NAME", MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashScreen : MvxStartActivity
	{
		/// <summary>
		/// This code marks the splash screen's own permission request, so its result can be told
		/// apart in OnRequestPermissionsResult.
		/// </summary>
		private const int PermissionRequestCode = 12345;

		private readonly string[] permissions = new string[] { Manifest.Permission.AccessNetworkState, Manifest.Permission.Internet };

		public SplashScreen() : base(Resource.Layout.activity_splashscreen)
		{
		}

		/// <summary>
		/// Results for this activity's own request are ignored. Every other request code goes to
		/// the MAUI platform, so permission requests made through it can complete.
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			if (requestCode != PermissionRequestCode)
			{
				Microsoft.Maui.ApplicationModel.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			}
		}

		protected override void OnCreate(Bundle bundle)
		{
			// Sentry starts before base.OnCreate, so failures in the rest of startup can be
			// reported.
			Sentry.SentrySdk.Init(options =>
			{
				options.Dsn = "https://PUBLIC_KEY@sentry.example/PROJECT_ID";
				options.AutoSessionTracking = true;
				// A rate of 1.0 samples every transaction and every profile.
				options.TracesSampleRate = 1.0;
				options.ProfilesSampleRate = 1.0;
				options.Android.LogCatIntegration = Sentry.Android.LogCatIntegrationType.Errors; // <- Enable LogCat integration
				options.Android.LogCatMaxLines = 1000; // <- Max lines sent with crash report
				options.Native.AnrEnabled = true; // <- Enable ANR tracking
				options.Environment = BuildInformation.SentryEnvironment;
			});
			base.OnCreate(bundle);
			Microsoft.Maui.ApplicationModel.Platform.Init(Application);
			// Load global settings (if needed)
			loadAndApplySettings();
			// Connections through ServicePointManager use TLS 1.2. The callback accepts a
			// certificate only when there are no SSL policy errors. It is added with +=, so each
			// OnCreate adds another handler.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			ServicePointManager.ServerCertificateValidationCallback += (o, certificate, chain, errors) => errors == SslPolicyErrors.None;
			// If this activity is not the task root and was started with the MAIN action and
			// LAUNCHER category, the app is already running in a task. Finishing here brings that
			// task forward instead of starting the app again.
			if (!IsTaskRoot)
			{
				var intentAction = Intent.Action;
				if (Intent.HasCategory("android.intent.category.LAUNCHER") && intentAction != null && intentAction.Equals("android.intent.action.MAIN"))
				{
					Finish();
					return;
				}
			}
			var tvVersion = FindViewById<TextView>(Resource.Id.TextView_splashscreen_version);
			// Alpha goes from 0 to 1 over 1000 ms, then back again, with no end: one second to
			// fade in, one second to fade out, repeating.
			var blinkAnimation = new AlphaAnimation(0, 1);
			blinkAnimation.Duration = 1000; // duration in milliseconds
			blinkAnimation.StartOffset = 0;
			blinkAnimation.RepeatMode = RepeatMode.Reverse;
			blinkAnimation.RepeatCount = Animation.Infinite;
			tvVersion.StartAnimation(blinkAnimation);
			// Note: Starting GoogleMobileVisionSmartScanService in the background
			Task.Run(() =>
			{
				try
				{
					// Errors from the Play Services check are swallowed, so smart-scan Init still
					// runs afterwards on this background task.
					checkPlayServicesAvailability();
				}
				catch
				{
					//Ignore
				}
				GoogleMobileVisionSmartScanService.Init();
			});
			// Request the permissions the application requires to start with
			AndroidHelper.RequestPermissions(this, permissions, null, PermissionRequestCode);
			// Density times 160 gives dpi. For example, a density of 2.0 gives 320.
			int dpi = (int)(Resources.DisplayMetrics.Density * 160);
			// Notification channel support
			initNotifChannel();
		}

		/// <summary>
		/// Runs the app start.
		/// </summary>
		/// <returns>The app start.</returns>
		/// <param name="bundle">Bundle.</param>
		protected override Task RunAppStartAsync(Bundle bundle)
		{
			// The call goes straight to the MvvmCross start logic without changes.
			return base.RunAppStartAsync(bundle);
		}

		/// <summary>
		/// Partner values are read from string resources through the application context. They are
		/// stored on the shared GlobalSettings.Instance, where they are available to code beyond
		/// this activity. Each key and salt array holds one entry. If Resources is null, that entry
		/// is null.
		/// </summary>
		private static void loadAndApplySettings()
		{
			GlobalSettings.Instance.GoogleApiKey = Android.App.Application.Context.Resources?.GetString(Resource.String.partner_googleapikey);
			GlobalSettings.Instance.EncryptionMasterKeys = new string[]
			{
				Android.App.Application.Context.Resources?.GetString(Resource.String.partner_encryptionkey0),
			};
			GlobalSettings.Instance.EncryptionSalts = new string[]
			{
				Android.App.Application.Context.Resources?.GetString(Resource.String.partner_encryptionsalt0),
			};
		}

		/// <summary>
		/// Creates the notification channel required for notifications on Android 8.0 and later.
		/// </summary>
		private void initNotifChannel()
		{
			// Notification channels exist only from Android 8.0 (API 26). Creating the "OBSARIO"
			// channel again with the same values on later launches does not add a duplicate.
			if ((int)Android.OS.Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
			{
				var notificationChannel = new Android.App.NotificationChannel("OBSARIO", "OBSARIO", NotificationImportance.Default);
				var notificationManager = (NotificationManager)GetSystemService(NotificationService);
				notificationManager.CreateNotificationChannel(notificationChannel);
			}
		}

		/// <summary>
		/// This runs on a background task. Success returns at once. An error the user can fix shows
		/// Google's dialog on the UI thread with request code 65432. Any other error is left
		/// without feedback.
		/// </summary>
		private void checkPlayServicesAvailability()
		{
			int result = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
			if (result == ConnectionResult.Success)
			{
				return;
			}
			if (GoogleApiAvailability.Instance.IsUserResolvableError(result))
			{
				RunOnUiThread(() =>
				{
					GoogleApiAvailability.Instance.GetErrorDialog(this, result, 65432).Show();
				});
			}
		}
	}
}
