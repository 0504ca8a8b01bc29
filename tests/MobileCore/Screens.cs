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
        var offline = DispatchProxy.Create<IConnectivity, ManagerDb.DefaultAnswers>();
        host.Db.Container.Register<IConnectivity>().LifestyleSingleton().ConstructedBy(() => offline);
        typeof(CoreHelper).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        return host;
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
}
