/*
 * Builds the app's dependency graph at startup. View model classes found by reflection in App's
 * assembly go into the ZendaNo default container as singletons, while every other service is
 * registered on the container passed in. Most of those map an interface to a mobile implementation
 * and keep one shared instance. A few are per call and hand out a fresh object on each resolve,
 * and SirenService is left on the container's default lifestyle. The method ends by resolving
 * CacheService and turning its memory cache off. That step sits after all registrations so the
 * container can build the service, and because CacheService is a singleton the setting holds for
 * later resolves from the same container.
 */
using System.Reflection;
using TinyMessenger;

using obsario.Mobile.Core.Services;
using obsario.Mobile.Provider;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.Linking;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Core.Helpers.AuthMfa;
using obsario.Provider;
using obsario.Manager;
using obsario.Services;
using obsario.common.Services;
using ZendaNoFramework;
using obsario.Model.Services.Storage;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler;
using obsario.SharedConfiguration;
using Acr.UserDialogs;

namespace obsario.Mobile.Core;
public static class DCRegistration
{
    /// <summary>
    /// Lists every type defined in the assembly that holds T, converted from TypeInfo to Type. For
    /// assemblyTypes&lt;App&gt;() that means every class, interface and other type compiled
    /// alongside App, public or not.
    /// </summary>
    static IEnumerable<Type> assemblyTypes<T>()
    {
        return typeof(T).GetTypeInfo().Assembly.DefinedTypes.Select(ti => ti.AsType());
    }

    /// <summary>
    /// Writes to two containers. The view models always go to ZendaNo.DefaultContainer, whatever is
    /// passed in, and every other service goes to container.
    /// </summary>
    public static void Register(IDCContainer container)
    {
        // Picks types by name suffix alone. A class named LoginViewModel matches, while
        // ViewModelBase does not because it ends in Base. Each match is a singleton, so resolving
        // the same view model type from that container returns the same instance.
        ZendaNo.DefaultContainer
            .RegisterTypes(assemblyTypes<App>().Where(t => t.Name.EndsWith("ViewModel")))
            .LifestyleSingleton();
        // Hands out the library's static UserDialogs.Instance through a factory instead of letting
        // the container construct one, so every consumer shares that object.
        container.Register<IUserDialogs>().ConstructedBy(() => UserDialogs.Instance).LifestyleSingleton();
        
        // The screens' NavigationService is the one App.Initialize registers in MvvmCross's IoC;
        // some screens ask this container for it.
        container.Register<NavigationService>().ConstructedBy(() => MvvmCross.Mvx.IoCProvider.Resolve<INavigationService>()).LifestylePerCall();
        // From here on, ImplementedBy names the class the container builds for the interface on
        // the left, and LifestyleSingleton keeps the built instance for later resolves.
        container.Register<IGlobalSettingsService>().ImplementedBy<GlobalSettingsService>().LifestyleSingleton();
        container.Register<ITraceService>().ImplementedBy<MobileTraceService>().LifestyleSingleton();
        container.Register<ITraceServiceFactory>().ImplementedBy<MobileTraceServiceFactory>().LifestyleSingleton();
        container.Register<ICardIssuingTraceService>().ImplementedBy<MobileCardIssuingTraceService>().LifestyleSingleton();
        container.Register<obsario.Model.Services.IC2paClient>().ImplementedBy<MobileC2paClient>().LifestyleSingleton();
        // Mail, notification and translation resolve to the Dummy classes here, so code written
        // against these interfaces still receives an object on mobile.
        container.Register<IMailService>().ImplementedBy<DummyMailService>().LifestyleSingleton();
        container.Register<obsario.Model.Services.INotificationService>().ImplementedBy<DummyNotificationService>().LifestyleSingleton();
        container.Register<IGoogleTranslateService>().ImplementedBy<DummyGoogleTranslateService>().LifestyleSingleton();
        // Built through a factory lambda rather than by the container. As a singleton, the one
        // TinyMessengerHub is shared, so publishers and subscribers that resolve ITinyMessengerHub
        // reach each other through it.
        container.Register<ITinyMessengerHub>().LifestyleSingleton().ConstructedBy(() => new TinyMessengerHub());
        // ExchangeRateWebServiceClient, defined among the web service clients, backs
        // IExchangeRateWebServiceClient. Its instance is shared, so every caller's Timeout write
        // lands on the same object.
        container.Register<IExchangeRateWebServiceClient>().ImplementedBy<ExchangeRateWebServiceClient>().LifestyleSingleton();
        container.Register<In2fRateService>().ImplementedBy<obsarioRateService>().LifestyleSingleton();
        container.Register<IExchangeRateService>().ImplementedBy<ExchangeRateService>().LifestyleSingleton();
        // Concrete classes registered without an interface: consumers ask for the class itself,
        // and all of them get the same instance.
        container.Register<ReceiptHandler>().LifestyleSingleton();
        container.Register<PictureHandler>().LifestyleSingleton();
        container.Register<VehicleDocumentHandler>().LifestyleSingleton();
        container.Register<OcrAssistant>().LifestyleSingleton();
        container.Register<SharedReceiptHandler>().LifestyleSingleton();
        container.Register<AppLinkHandler>().LifestyleSingleton();
        container.Register<AdyenSecureHandler>().LifestyleSingleton();
        container.Register<AuthMfaHandler>().LifestyleSingleton();
        container.Register<MfaStorageHandler>().LifestyleSingleton();
        // A single ConnectedUser object is shared by every component that resolves it from this
        // container.
        container.Register<ConnectedUser>().LifestyleSingleton();
        container.Register<SyncHandler>().LifestyleSingleton();
        container.Register<SyncMobileHelper>().LifestyleSingleton();
        container.Register<SyncMobileProvider>().LifestyleSingleton();
        // Per call: each resolve of ISyncTransaction builds a new SyncLogTransaction, unlike the
        // sync handler, helper and provider above, which are shared.
        container.Register<ISyncTransaction>().ImplementedBy<SyncLogTransaction>().LifestylePerCall();
        // Also per call, so each resolve yields a fresh DependencyResolverService.
        container.Register<IDependencyResolverService>().ImplementedBy<DependencyResolverService>().LifestylePerCall();
        container.Register<MobileManager>().LifestyleSingleton();
        // Data providers: each interface maps to one provider class, kept as a singleton.
        container.Register<ITranslationProvider>().ImplementedBy<TranslationProvider>().LifestyleSingleton();
        container.Register<IApplicationProvider>().ImplementedBy<ApplicationProvider>().LifestyleSingleton();
        container.Register<IUserProvider>().ImplementedBy<UserProvider>().LifestyleSingleton();
        container.Register<ICompanyProvider>().ImplementedBy<CompanyProvider>().LifestyleSingleton();
        // CompanyProvider is registered a second time, under ISmartScanExcludedTermProvider. These
        // are two separate registrations, so whether they yield one shared object or two is up to
        // the container.
        container.Register<ISmartScanExcludedTermProvider>().ImplementedBy<CompanyProvider>().LifestyleSingleton();
        container.Register<IReportTypeProvider>().ImplementedBy<ReportTypeProvider>().LifestyleSingleton();
        container.Register<IWorkflowProvider>().ImplementedBy<WorkflowProvider>().LifestyleSingleton();
        container.Register<IReportProvider>().ImplementedBy<ReportProvider>().LifestyleSingleton();
        container.Register<obsario.Model.Provider.IInvoiceProvider>().ImplementedBy<InvoiceProvider>().LifestyleSingleton();
        container.Register<ISupplierProvider>().ImplementedBy<SupplierProvider>().LifestyleSingleton();
        container.Register<IExpenseProvider>().ImplementedBy<ExpenseProvider>().LifestyleSingleton();
        container.Register<ICategoryProvider>().ImplementedBy<CategoryProvider>().LifestyleSingleton();
        container.Register<IVehicleProvider>().ImplementedBy<VehicleProvider>().LifestyleSingleton();
        container.Register<IGalratixAuthProvider>().ImplementedBy<GalratixAuthProvider>().LifestyleSingleton();
        container.Register<IAxeProvider>().ImplementedBy<AxeProvider>().LifestyleSingleton();
        container.Register<IDocumentProvider>().ImplementedBy<DocumentProvider>().LifestyleSingleton();
        container.Register<ITaxProvider>().ImplementedBy<TaxProvider>().LifestyleSingleton();
        container.Register<IAdvancePaymentProvider>().ImplementedBy<AdvancePaymentProvider>().LifestyleSingleton();
        container.Register<IInternalMailProvider>().ImplementedBy<InternalMailProvider>().LifestyleSingleton();
        container.Register<ICacheProvider>().ImplementedBy<CacheProvider>().LifestyleSingleton();
        // Has no lifestyle call, unlike its neighbours, so the container's default lifestyle
        // decides how often SirenService is built.
        container.Register<obsario.Model.Services.In2fSirenService>().ImplementedBy<SirenService>();
        container.Register<IWingmanProvider>().ImplementedBy<WingmanProvider>().LifestyleSingleton();
        container.Register<IBaseRepositoryProvider>().ImplementedBy<BaseRepositoryProvider>().LifestyleSingleton();
        container.Register<IIssuedCardProvider>().ImplementedBy<IssuedCardProvider>().LifestyleSingleton();
        container.Register<IMyCardProvider>().ImplementedBy<MyCardProvider>().LifestyleSingleton();
        container.Register<IIssuedCardLimitIncreaseRequestProvider>().ImplementedBy<IssuedCardLimitIncreaseRequestProvider>().LifestyleSingleton();
        container.Register<obsario.Model.Provider.IBudgetProvider>().ImplementedBy<BudgetProvider>().LifestyleSingleton();
        container.Register<ICardTransactionProvider>().ImplementedBy<CardTransactionProvider>().LifestyleSingleton();
        container.Register<IMyCardTransactionProvider>().ImplementedBy<MyCardTransactionProvider>().LifestyleSingleton();
        container.Register<IBalanceAccountProvider>().ImplementedBy<BalanceAccountProvider>().LifestyleSingleton();
        container.Register<IBalanceAccountReportProvider>().ImplementedBy<BalanceAccountReportProvider>().LifestyleSingleton();
        container.Register<IIssuedCardUnjustifiedTransactionRuleAlertProvider>().ImplementedBy<IssuedCardUnjustifiedTransactionRuleAlertProvider>().LifestyleSingleton();
        container.Register<ICardIssuingSubscriptionProvider>().ImplementedBy<CardIssuingSubscriptionProvider>().LifestyleSingleton();
        container.Register<ICardCountryConfigurationProvider>().ImplementedBy<CardCountryConfigurationProvider>().LifestyleSingleton();
        container.Register<ICategoryLimitsProvider>().ImplementedBy<CategoryLimitsProvider>().LifestyleSingleton();
        container.Register<ICategoryAccountingAccountsProvider>().ImplementedBy<CategoryAccountingAccountsProvider>().LifestyleSingleton();
        container.Register<obsario.Model.Provider.ICategoryPaymentMethodSettingsProvider>().ImplementedBy<CategoryPaymentMethodSettingsProvider>().LifestyleSingleton();
        container.Register<IProbatingTracer>().ImplementedBy<EmptyProbatingTrace>().LifestyleSingleton();
        container.Register<IBankProvider>().ImplementedBy<BankProvider>().LifestyleSingleton();
        container.Register<obsario.Model.Provider.IExpensePendingProvider>().ImplementedBy<ExpensePendingProvider>().LifestyleSingleton();
        container.Register<IDailyAllowanceProvider>().ImplementedBy<DailyAllowanceProvider>().LifestyleSingleton();

        container.Register<In2fVatNumberService>().ImplementedBy<VatNumberService>().LifestyleSingleton();
        container.Register<obsario.Model.Services.IClockService>().ImplementedBy<ClockService>().LifestyleSingleton();
        container.Register<IFileStorage>().ImplementedBy<FileStorageService>().LifestyleSingleton();
        container.Register<IWebAppAuthenticationService>().ImplementedBy<WebAppAuthenticationService>().LifestyleSingleton();
        // The delegating handlers are registered by class rather than by interface, and each is
        // kept as one shared instance.
        container.Register<AuthCookieDelegatingHandler>().LifestyleSingleton();
        container.Register<RealUserCookieDelegatingHandler>().LifestyleSingleton();
        container.Register<SecurityHeaderDelegatingHandler>().LifestyleSingleton();
        container.Register<MfaHeaderDelegatingHandler>().LifestyleSingleton();
        container.Register<HttpLoggingDelegatingHandler>().LifestyleSingleton();
        container.Register<IWebAppHttpClient>().ImplementedBy<WebAppHttpClient>().LifestyleSingleton();
        // API clients for areas of the web app, registered as concrete classes and shared.
        container.Register<DocumentApiClient>().LifestyleSingleton();
        container.Register<ExpenseReportApiClient>().LifestyleSingleton();
        container.Register<ExpenseApiClient>().LifestyleSingleton();
        container.Register<AdvancePaymentApiClient>().LifestyleSingleton();
        container.Register<AxeApiClient>().LifestyleSingleton();
        container.Register<InternalMailApiClient>().LifestyleSingleton();
        container.Register<CategoryApiClient>().LifestyleSingleton();
        container.Register<MyCardApiClient>().LifestyleSingleton();
        container.Register<IssuedCardLimitIncreaseApiClient>().LifestyleSingleton();
        container.Register<AuthMfaApiClient>().LifestyleSingleton();
        container.Register<AnalyticsProvider>().LifestyleSingleton();
        container.Register<DrawableInfoService>().LifestyleSingleton();
        container.Register<CacheService>().LifestyleSingleton();
        container.Register<obsario.Model.Services.IReceiptProviderService>().ImplementedBy<ReceiptProviderService>()
            .LifestyleSingleton();
        container.Register<ISecureStorage>().ImplementedBy<DeviceSecureStorage>().LifestyleSingleton();

        container.Register<IOidcAuthenticationService>().ImplementedBy<OidcAuthenticationService>().LifestyleSingleton();
        container.Register<IOidcAuthenticationStorageService>().ImplementedBy<OidcAuthenticationStorageService>().LifestyleSingleton();
        
        container.Register<IAvailableAccountService>().ImplementedBy<AvailableAccountService>().LifestyleSingleton();
        
        container.Register<IStringHelperService>().ImplementedBy<common.Helpers.StringHelperService>().LifestyleSingleton();

        // Deactivate memory cache for the Cache service. We do not need that for mobile at the moment.
        container.Resolve<CacheService>().UseCache = false;
    }
}
