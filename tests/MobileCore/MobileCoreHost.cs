using System.Reflection;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Services;
using obsario.Services;
using obsario.Tests.Managers;
using TinyMessenger;
using ZendaNoFramework;

namespace obsario.Tests.MobileCore;

/// <summary>
/// The managers' test database and container, with what the screens take besides: the
/// MvvmCross stand-in (IoC, dispatcher, loader) with the app's NavigationService, and the
/// registrations of obsario.Mobile.Core DCRegistration. Platform services of obsario.Mobile.Droid (trace, secure view, file
/// system, platform info) answer defaults.
/// </summary>
public sealed class MobileCoreHost : IDisposable
{
    public readonly ManagerDb Db = new ManagerDb();

    public MobileCoreHost()
    {
        Db.Seed();
        var c = Db.Container;
        // The app's own registrations, over the managers' defaults.
        obsario.Mobile.Core.DCRegistration.Register(c);
        // The signed-in user, as sign-in fills the ConnectedUser that DCRegistration registers.
        c.Register<obsario.Provider.ConnectedUser>().LifestyleSingleton().ConstructedBy(() => new obsario.Provider.ConnectedUser { ID = ManagerDb.UserID, AccountID = ManagerDb.AccountID, CompanyID = ManagerDb.CompanyID, UserProfileID = 1, Culture = "en", DeviseID = ManagerDb.Euro, DateFormatID = 1, DbName = "test", Mail = "ada@example.test" });
        defaultAnswer<ITraceService>(c);
        defaultAnswer<ISecureViewService>(c);
        defaultAnswer<IAvailableAccountService>(c);
        defaultAnswer<IPlatformInfoService>(c);
        defaultAnswer<IFileSystemService>(c);
        defaultAnswer<IOidcAuthenticationService>(c);
        defaultAnswer<obsario.Mobile.Core.Services.Authentication.IOidcAuthenticationStorageService>(c);

        // A fresh process: CoreHelper keeps the context and tracer it first resolves.
        foreach (var name in new[] { "context", "tracer" })
            typeof(obsario.Mobile.Core.Helpers.CoreHelper).GetField(name, BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, null);

        // Sign-in fills the connected user from the user's record, and the context's account.
        var users = c.Resolve<obsario.Manager.IUserManager>();
        Newtonsoft.Json.JsonConvert.PopulateObject(
            Newtonsoft.Json.JsonConvert.SerializeObject(users.GetUser(ManagerDb.UserID), new Newtonsoft.Json.JsonSerializerSettings { ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore }),
            c.Resolve<obsario.Provider.ConnectedUser>());
        c.Resolve<obsario.Provider.ConnectedUser>().ConfidentialAccountCurrencyID = ManagerDb.Euro;
        obsario.Mobile.Core.Helpers.CoreHelper.Context.Me = new obsario.Model.MeModel
        {
            ID = ManagerDb.UserID,
            CompanyID = ManagerDb.CompanyID,
            AccountType = "Corporate",
            Account = new obsario.Model.AccountModel { ID = ManagerDb.AccountID },
            AxePrefills = new List<obsario.Model.AxePreFillModel>()
        };

        var ioc = MvxIoCProvider.Initialize();
        var dispatcher = new MvxViewDispatcher();
        ioc.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
        ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
        ioc.LazyConstructAndRegisterSingleton<IMvxViewModelLoader, MvxViewModelLoader>();
        ioc.RegisterSingleton<INavigationService>(() => new NavigationService(ioc.Resolve<IMvxViewModelLoader>(), dispatcher, ioc));
    }

    /// <summary>
    /// The web app stack as DCRegistration builds it, over the given handler in place of the
    /// network (IHttpClientHandlerFactory is the Android setup's); the user holds a valid token.
    /// </summary>
    public void UseWebApp(HttpMessageHandler server)
    {
        var c = Db.Container;
        c.Register<IHttpClientHandlerFactory>().LifestyleSingleton().ConstructedBy(() => new HandlerFactory(server));
        AppSettings.AuthToken = "token-1";
        AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.ToUniversalTime().AddHours(1);
    }

    sealed class HandlerFactory : IHttpClientHandlerFactory
    {
        readonly HttpMessageHandler server;
        public HandlerFactory(HttpMessageHandler server) => this.server = server;
        public HttpMessageHandler GetHttpClientHandler() => server;
    }

    static void defaultAnswer<T>(IDCContainer c) where T : class
    {
        var proxy = DispatchProxy.Create<T, ManagerDb.DefaultAnswers>();
        c.Register<T>().LifestyleSingleton().ConstructedBy(() => proxy);
    }

    public void Dispose() => Db.Dispose();
}
