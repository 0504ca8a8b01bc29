using System.Reflection;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using obsario.Mobile.Core.Services;
using obsario.Services;
using obsario.Tests.Managers;
using TinyMessenger;
using ZendaNoFramework;

namespace obsario.Tests.MobileCore;

/// <summary>
/// The managers' test database and container, with what the screens take besides: the
/// MvvmCross stand-in (IoC, dispatcher, loader) with the app's NavigationService, and the
/// messenger hub DCRegistration registers. Platform services of 009 (trace, secure view) answer
/// defaults.
/// </summary>
public sealed class MobileCoreHost : IDisposable
{
    public readonly ManagerDb Db = new ManagerDb();

    public MobileCoreHost()
    {
        Db.Seed();
        var c = Db.Container;
        c.Register<ITinyMessengerHub>().LifestyleSingleton().ConstructedBy(() => new TinyMessengerHub());
        defaultAnswer<ITraceService>(c);
        defaultAnswer<ISecureViewService>(c);
        defaultAnswer<IAvailableAccountService>(c);
        defaultAnswer<IPlatformInfoService>(c);
        defaultAnswer<IFileSystemService>(c);
        defaultAnswer<IOidcAuthenticationService>(c);
        defaultAnswer<obsario.Mobile.Core.Services.Authentication.IOidcAuthenticationStorageService>(c);

        var ioc = MvxIoCProvider.Initialize();
        var dispatcher = new MvxViewDispatcher();
        ioc.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
        ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
        ioc.LazyConstructAndRegisterSingleton<IMvxViewModelLoader, MvxViewModelLoader>();
        ioc.RegisterSingleton<INavigationService>(() => new NavigationService(ioc.Resolve<IMvxViewModelLoader>(), dispatcher, ioc));
    }

    static void defaultAnswer<T>(IDCContainer c) where T : class
    {
        var proxy = DispatchProxy.Create<T, ManagerDb.DefaultAnswers>();
        c.Register<T>().LifestyleSingleton().ConstructedBy(() => proxy);
    }

    public void Dispose() => Db.Dispose();
}
