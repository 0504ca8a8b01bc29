/*
 * Sets up the app at startup. The constructor picks the server URL from the saved setting, or
 * falls back to production if that setting is not a known environment key. Initialize then sets up
 * mapping, registers services, sets toast defaults, clears the avatars folder and registers the
 * custom app start.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using Humanizer;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Provider.AutoMapper;

namespace obsario.Mobile.Core
{
	public class App : MvxApplication
	{
		/// <summary>
		/// Builds a new array on every read, so callers never share one instance.
		/// </summary>
		public static string[] DevAccount => new[]
		{
			"appstore.reviewer@example.com",
			"developer.account@example.com"
		};

		public App()
		{
			if (CoreHelper.EnvironmentsUrls.ContainsKey(AppSettings.ServerUrl))
			{
				CoreHelper.SwitchToEnvironmentUrl(AppSettings.ServerUrl);
				// Returning here keeps a known environment from being replaced by the production
				// fallback below.
				return;
			}

			CoreHelper.SwitchToProdUrl();
		}

		public override void Initialize()
		{
			DefaultMapper.Initialize();

			//Register all Services Interfaces
			CreatableTypes()
				.EndingWith("Service")
				.Except(typeof(MobileTraceService))
				.AsInterfaces()
				.RegisterAsLazySingleton();

			// The fingerprint plugin is only fetched when first resolved, then reused as a
			// singleton.
			Mvx.IoCProvider.LazyConstructAndRegisterSingleton(() => Plugin.Fingerprint.CrossFingerprint.Current);
			Mvx.IoCProvider.RegisterType<INavigationService, NavigationService>();

			ToastConfig.DefaultDuration = TimeSpan.FromSeconds(3.5);
        	ToastConfig.DefaultBackgroundColor = CoreHelper.FromHex(CoreHelper.ColorInfo);
        	ToastConfig.DefaultMessageTextColor = CoreHelper.FromHex(CoreHelper.ColorWhite);

			CoreHelper.CleanAvatarsFolder();
			RegisterCustomAppStart<AppStart>();
		}
	}
}
