using System.Reflection;
using MvvmCross.Views;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Tests.Managers;
using telveTor.MvvmCross.MvxPlugins.Connectivity;

namespace obsario.Tests.MobileCore;

/// <summary>
/// Screens opened as the app opens them: through its NavigationService over the MvvmCross
/// stand-in, on a signed-in app (CoreHelper's start-up has run) whose phone is offline.
/// </summary>
static class Screens
{
    public static MobileCoreHost Open()
    {
        var host = new MobileCoreHost();
        // The phone's part (obsario.Mobile.Droid Setup): offline, no camera, scan or analytics at hand.
        phone<IConnectivity>(host);
        phone<telveTor.MvvmCross.MvxPlugins.Analytics.IAnalyticsService>(host);
        phone<obsario.common.SmartScan.ISmartScanService>(host);
        phone<MvvmCross.Plugins.PictureChooser.IMvxPictureChooserTask>(host);
        phone<obsario.Services.IImageService>(host);
        phone<ICameraService>(host);
        // Its user has turned auto sync off: a sync asked for by a screen would end on after the test, in this host's
        // database, which holds no phone parameters.
        obsario.Mobile.Core.AppSettings.AutoSyncEnabled = false;
        typeof(CoreHelper).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        return host;
    }

    static void phone<T>(MobileCoreHost host) where T : class
    {
        var answer = DispatchProxy.Create<T, ManagerDb.DefaultAnswers>();
        host.Db.Container.Register<T>().LifestyleSingleton().ConstructedBy(() => answer);
    }

    public static NavigationService Navigation => (NavigationService)global::MvvmCross.Mvx.IoCProvider.Resolve<INavigationService>();

    public static T Current<T>() => (T)((MvxViewDispatcher)global::MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewDispatcher>()).Current;

    /// <summary>
    /// The screen a tap opened (the tap does not wait for it), once its start has run.
    /// </summary>
    public static async Task<T> Started<T>() where T : obsario.Mobile.Core.ViewModels.BaseViewModel
    {
        for (int i = 0; i < 200; i++)
        {
            if (((MvxViewDispatcher)global::MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewDispatcher>()).Current is T screen && screen.IsViewModelStarted)
                return screen;
            await Task.Delay(25);
        }
        throw new TimeoutException(typeof(T).Name + " did not start");
    }

    public static async Task Until(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++)
            await Task.Delay(25);
        Xunit.Assert.True(condition());
    }
}
