extern alias server;
using Android.App;
using Microsoft.AspNetCore.Builder;
using Microsoft.Maui.Storage;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Views;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Droid;
using ZendaNoFramework;

namespace obsario.Tests.MobileCore;

/// <summary>
/// The Android app as the launcher starts it (Setup, App, AppStart; its data in a fresh folder),
/// pointed through a "local" environment at the backend stand-in running in-process on 127.0.0.1.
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

        var splash = (SplashScreen)ActivityThread.LaunchMain(typeof(Setup).Assembly);
        await splash.AppStartTask;
        return host;
    }

    /// <summary>The view model of the screen on top.</summary>
    public static object Screen => (ActivityThread.Current as IMvxView)?.ViewModel;

    /// <summary>The screen on top once it is a T (the presenter shows screens on the UI thread), or the one on top after 10 s.</summary>
    public static async Task<object> ScreenAsync<T>()
    {
        for (var i = 0; i < 200 && !(Screen is T); i++)
            await Task.Delay(50);
        return Screen;
    }

    public async ValueTask DisposeAsync()
    {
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
