extern alias server;
using System.Reflection;
using Android.App;
using Microsoft.AspNetCore.Builder;
using Microsoft.Maui.Storage;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Views;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid;
using telveTor.MvvmCross.Preference;
using ZendaNoFramework;

namespace obsario.Tests.MobileCore;

/// <summary>
/// The Android app as the launcher starts it (Setup, App, AppStart; its data in a fresh folder),
/// pointed through a "local" environment (and the static map picture's address) at the backend stand-in running
/// in-process on 127.0.0.1.
/// </summary>
public sealed class ServerAppHost : IAsyncDisposable
{
    public const string Mail = "anna@northwind.test", Password = "anna-pass";
    readonly IDCContainer previous = ZendaNo.DefaultContainer;
    readonly string data = Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N"));
    WebApplication backend;

    public string BaseUrl { get; private set; }

    public static async Task<ServerAppHost> StartAsync()
    {
        var host = new ServerAppHost();
        host.backend = server::obsario.Server.Program.Build(new[] { "--port", "0", "--data", Path.Combine(host.data, "server") });
        await host.backend.StartAsync();
        host.BaseUrl = host.backend.Urls.First().TrimEnd('/') + "/";

        Application.DataDirectory = host.data;
        FileSystem.AppDataDirectory = Path.Combine(host.data, "files");
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
        ZendaNo.DefaultContainer = null;
        // A fresh process: CoreHelper keeps the context and tracer it first resolves, and whether the app started.
        foreach (var name in new[] { "context", "tracer", "initialized" })
            typeof(CoreHelper).GetField(name, BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, name == "initialized" ? false : null);
        CoreHelper.EnvironmentsUrls["local"] = new EnvironmentSettings
        {
            FrontUrl = host.BaseUrl,
            AppUrl = host.BaseUrl + "app/",
            ServicesUrl = host.BaseUrl + "services/",
            C2paCheckUrl = host.BaseUrl + "c2pa/",
            GalratixAuthUrl = host.BaseUrl + "auth/",
            VisionUrl = host.BaseUrl + "vision/",
        };
        AppSettings.ServerUrl = "local";
        GoogleApi.Entities.Maps.StaticMaps.Request.StaticMapsRequest.BaseUrl = host.BaseUrl + "maps/api/staticmap";

        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        await splash.AppStartTask;
        return host;
    }

    /// <summary>The view model of the screen on top (an activity or a page in one), as the setup's presenter shows them.</summary>
    public static object Screen => (MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewDispatcher>() as MvxAndroidViewPresenter)?.Current;

    /// <summary>The view model of the activity on top (the one hosting the screen when that is a page).</summary>
    public static object Activity => (ActivityThread.Current as IMvxView)?.ViewModel;

    /// <summary>The screen on top once it is a started T other than the one it replaces (the presenter shows screens on the UI thread), or the one on top after 10 s.</summary>
    public static async Task<object> ScreenAsync<T>(object replacing = null)
    {
        for (var i = 0; i < 200 && !(Screen is T && Screen != replacing && (!(Screen is BaseViewModel started) || started.IsViewModelStarted)); i++)
            await Task.Delay(50);
        return Screen;
    }

    /// <summary>Welcome, then the Login screen's e-mail and password steps, as the user signs in; the main screen once it shows its first page (the report list).</summary>
    public async Task<MainViewModel> SignInAsync(string mail = Mail, string password = Password)
    {
        ((WelcomeViewModel)await ScreenAsync<WelcomeViewModel>()).NavigateToLogin.Execute(null);
        var login = (LoginViewModel)await ScreenAsync<LoginViewModel>();
        login.Login = mail;
        await ((IMvxAsyncCommand)login.Continue).ExecuteAsync();
        login.Password = password;
        await ((IMvxAsyncCommand)login.Connect).ExecuteAsync();
        await ScreenAsync<ReportListViewModel>();
        // As the user waits for the sign-in's sync to hand the list its follow-up work (the common translations).
        await translationsUpdated();
        return (MainViewModel)Activity;
    }

    /// <summary>Once a user is signed in, until the sync's follow-up work has stored the common translations (10 s at most).</summary>
    static async Task translationsUpdated()
    {
        var mobile = ZendaNo.DefaultContainer.Resolve<obsario.Mobile.Provider.MobileManager>();
        for (int i = 0; i < 200 && CoreHelper.IsUserConnected() && mobile.GetParam("MustUpdateCommonTraductions") != "false"; i++)
            await Task.Delay(50);
    }

    /// <summary>The preference of a settings screen with that title, in any of its groups.</summary>
    public static T Preference<T>(IMvxPreferenceGroup group, string title) where T : IMvxPreference
        => all(group).OfType<T>().First(p => p.Title?.StartsWith(title) == true);

    static IEnumerable<IMvxPreference> all(IMvxPreferenceGroup group)
        => group.SelectMany(p => p is IMvxPreferenceGroup inner ? all(inner).Prepend(p) : new[] { p });

    /// <summary>The backend's copy of a user's database.</summary>
    public string ServerDatabase(int userId) => Path.Combine(data, "server", "users", $"OBSARIO_{userId}.db");

    /// <summary>The mails the backend sent (an MFA code...), one a line.</summary>
    public string MailLog => Path.Combine(data, "server", "mails.log");

    public async ValueTask DisposeAsync()
    {
        // What the sign-in's sync hands to the screen on top (pending packages, common
        // translations) runs on after the test; it ends before the process is reset under it.
        await AsyncLocker.WaitUnlock();
        await translationsUpdated();
        await Task.Delay(1000);
        await AsyncLocker.WaitUnlock();
        ActivityThread.Reset();
        MvxAndroidSetupSingleton.Reset();
        ZendaNo.DefaultContainer = previous;
        CoreHelper.EnvironmentsUrls.Remove("local");
        await backend.StopAsync();
        await backend.DisposeAsync();
        if (Directory.Exists(data))
            Directory.Delete(data, true);
    }
}
