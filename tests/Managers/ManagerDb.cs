/*
 * Builds a throwaway SQLite database in the temp folder and a dependency container holding the
 * real managers and providers, so tests can resolve a manager and run it against that file. The
 * constructor creates the schema, resets the mapper and the static cache, and installs a new
 * container. It then registers the database provider, the connected user, the context, and each
 * manager and provider, and finally fills every remaining gap by reflection. Seed inserts the
 * reference rows most tests need. Dispose releases the connection, clears the cache, restores the
 * container that was the default before construction, and deletes the file.
 */
using System.Reflection;
using obsario.Manager;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.Managers;

/// <summary>
/// A database file made by SQLiteSchema.Create, the obsario.Manager managers registered as obsario.Mobile.Droid Setup
/// registers them and the obsario.Mobile.Provider providers as obsario.Mobile.Core DCRegistration does. Services of the app and
/// platform parts (obsario.Mobile.Core, obsario.Mobile.Droid), which this build lacks, answer defaults.
/// </summary>
public sealed class ManagerDb : IDisposable
{
    /// <summary>
    /// These IDs are shared by the registered ConnectedUser, the MobileContext and the rows Seed
    /// inserts, so a test changing one must keep the other sides matching.
    /// </summary>
    public const int UserID = 101, AccountID = 1, CompanyID = 1, DeviceID = 7, ReportTypeID = 1, Euro = 1;
    /// <summary>
    /// A new GUID per instance gives each ManagerDb its own database file.
    /// </summary>
    public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obsario_managers_" + Guid.NewGuid().ToString("N") + ".db");
    public readonly IDCContainer Container;
    /// <summary>
    /// Captured by the field initializer, before the constructor installs a new container, so
    /// Dispose can put the earlier default back.
    /// </summary>
    readonly IDCContainer previous = ZendaNo.DefaultContainer;

    public ManagerDb()
    {
        // Creates the full schema at Path; the second argument is passed through as it stands.
        SQLiteSchema.Create(Path, 178);
        // As the app does at start (obsario.Mobile.Core App) and at sign-in (CoreHelper).
        obsario.Mobile.Provider.AutoMapper.DefaultMapper.Initialize();
        // Clears static cached data, so rows cached by an earlier instance are not served against
        // this new file.
        MobileCacheProvider.ClearAllCachedData();
        // The container must exist before the registrations below, which all go into it.
        Container = ZendaNo.Install<DCCoreInstanceCreator>(null);
        var c = Container;
        // The provider reads the path through a delegate, and as a singleton it is the one
        // instance both Db and Dispose reach.
        c.Register<IDbProvider>().LifestyleSingleton().ConstructedBy(() => new SQLiteDbProvider(() => Path));
        // These values match what Seed inserts: user 101 of account 1 and company 1, currency Euro
        // (1), date format 1, and profile 1, which is the profile the report type is opened to.
        c.Register<ConnectedUser>().LifestyleSingleton().ConstructedBy(() => new ConnectedUser { ID = UserID, AccountID = AccountID, CompanyID = CompanyID, UserProfileID = 1, Culture = "en", DeviseID = Euro, DateFormatID = 1, DbName = "test" });
        // DeviceID is set on the MobileContext here, so it is the device this context carries.
        c.Register<In2fContext>().LifestyleSingleton().ConstructedBy(() => new MobileContext(new ObsarioContextOptions { Platform = obsarioPlatform.ANDROID }) { MobileDeviceID = DeviceID });
        c.Register<IGlobalSettingsService>().ImplementedBy<GlobalSettingsService>().LifestyleSingleton();

        // obsario.Mobile.Droid Setup
        c.Register<ISyncManager>().ImplementedBy<SyncManager>();
        c.Register<IUserManager>().ImplementedBy<UserManager>().LifestyleSingleton();
        c.Register<IAppManager>().ImplementedBy<AppManager>().LifestyleSingleton();
        c.Register<IWorkflowManager>().ImplementedBy<WorkflowManager>().LifestyleSingleton();
        c.Register<ICompanyManager>().ImplementedBy<CompanyManager>().LifestyleSingleton();
        c.Register<IReportManager>().ImplementedBy<ReportManager>().LifestyleSingleton();
        c.Register<IExportManager>().ImplementedBy<ExportManager>().LifestyleSingleton();
        c.Register<IExpenseManager>().ImplementedBy<ExpenseManager>().LifestyleSingleton();
        c.Register<ICategoryManager>().ImplementedBy<CategoryManager>().LifestyleSingleton();
        c.Register<IExpensePeriodManager>().ImplementedBy<ExpensePeriodManager>().LifestyleSingleton();
        c.Register<IAxeManager>().ImplementedBy<AxeManager>().LifestyleSingleton();
        c.Register<ITaxManager>().ImplementedBy<TaxManager>().LifestyleSingleton();
        c.Register<IDocumentManager>().ImplementedBy<DocumentManager>().LifestyleSingleton();
        c.Register<IVehicleManager>().ImplementedBy<VehicleManager>().LifestyleSingleton();
        c.Register<IExpensePendingManager>().ImplementedBy<ExpensePendingManager>().LifestyleSingleton();
        c.Register<IDailyAllowanceManager>().ImplementedBy<DailyAllowanceManager>().LifestyleSingleton();
        c.Register<IExpenseLimitManager>().ImplementedBy<ExpenseLimitManager>().LifestyleSingleton();
        c.Register<IAdvancePaymentManager>().ImplementedBy<AdvancePaymentManager>().LifestyleSingleton();
        c.Register<IInternalMailManager>().ImplementedBy<InternalMailManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.ICardTransactionManager>().ImplementedBy<obsario.Manager.CardIssuing.CardTransactions.CardTransactionManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.IMyCardTransactionManager>().ImplementedBy<obsario.Manager.CardIssuing.IssuedCards.MyCardTransactionManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.IRelayedAuthorizationManager>().ImplementedBy<obsario.Manager.CardIssuing.RelayedAuthorizationProvider.RelayedAuthorizationManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.IRelayedAuthorizationHttpClient>().ImplementedBy<obsario.Manager.CardIssuing.RelayedAuthorizationProvider.RelayedAuthorizationHttpClient>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.IBudgetManager>().ImplementedBy<BudgetManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.IIssuedCardManager>().ImplementedBy<obsario.Manager.CardIssuing.IssuedCards.IssuedCardManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.IMyCardManager>().ImplementedBy<obsario.Manager.CardIssuing.IssuedCards.MyCardManager>().LifestyleSingleton();
        c.Register<ICategoryAccountingAccountsManager>().ImplementedBy<CategoryAccountingAccountsManager>().LifestyleSingleton();
        c.Register<obsario.Model.Manager.ICategoryPaymentMethodSettingsManager>().ImplementedBy<CategoryPaymentMethodSettingsManager>().LifestyleSingleton();
        // Registered as its own type, with no interface.
        c.Register<obsario.Validation.BusinessLogic>().LifestyleSingleton();
        c.Register<obsario.common.Services.C2paClient>().LifestyleSingleton();

        // obsario.Mobile.Core DCRegistration: the services the managers take, and the obsario.Mobile.Provider providers
        c.Register<obsario.common.Services.DrawableInfoService>().LifestyleSingleton();
        c.Register<obsario.common.Services.CacheService>().LifestyleSingleton();
        // Per-call lifestyle: every resolve builds a new transaction, unlike the singletons around
        // it.
        c.Register<ISyncTransaction>().ImplementedBy<SyncLogTransaction>().LifestylePerCall();
        c.Register<IDependencyResolverService>().ImplementedBy<obsario.Mobile.Core.Services.DependencyResolverService>().LifestylePerCall();
        c.Register<ITranslationProvider>().ImplementedBy<TranslationProvider>().LifestyleSingleton();
        c.Register<IApplicationProvider>().ImplementedBy<ApplicationProvider>().LifestyleSingleton();
        c.Register<IUserProvider>().ImplementedBy<UserProvider>().LifestyleSingleton();
        c.Register<ICompanyProvider>().ImplementedBy<CompanyProvider>().LifestyleSingleton();
        c.Register<IReportTypeProvider>().ImplementedBy<ReportTypeProvider>().LifestyleSingleton();
        c.Register<IWorkflowProvider>().ImplementedBy<WorkflowProvider>().LifestyleSingleton();
        c.Register<IReportProvider>().ImplementedBy<ReportProvider>().LifestyleSingleton();
        c.Register<IExpenseProvider>().ImplementedBy<ExpenseProvider>().LifestyleSingleton();
        c.Register<ICategoryProvider>().ImplementedBy<CategoryProvider>().LifestyleSingleton();
        c.Register<IVehicleProvider>().ImplementedBy<VehicleProvider>().LifestyleSingleton();
        c.Register<IAxeProvider>().ImplementedBy<AxeProvider>().LifestyleSingleton();
        c.Register<IDocumentProvider>().ImplementedBy<DocumentProvider>().LifestyleSingleton();
        c.Register<ITaxProvider>().ImplementedBy<TaxProvider>().LifestyleSingleton();
        c.Register<IAdvancePaymentProvider>().ImplementedBy<AdvancePaymentProvider>().LifestyleSingleton();
        c.Register<IInternalMailProvider>().ImplementedBy<InternalMailProvider>().LifestyleSingleton();
        c.Register<ICacheProvider>().ImplementedBy<CacheProvider>().LifestyleSingleton();
        c.Register<IBankProvider>().ImplementedBy<BankProvider>().LifestyleSingleton();
        c.Register<IDailyAllowanceProvider>().ImplementedBy<DailyAllowanceProvider>().LifestyleSingleton();
        c.Register<ICategoryLimitsProvider>().ImplementedBy<CategoryLimitsProvider>().LifestyleSingleton();
        c.Register<obsario.Model.Provider.ICategoryPaymentMethodSettingsProvider>().ImplementedBy<CategoryPaymentMethodSettingsProvider>().LifestyleSingleton();
        c.Register<obsario.Model.Provider.IExpensePendingProvider>().ImplementedBy<ExpensePendingProvider>().LifestyleSingleton();
        c.Register<IIssuedCardProvider>().ImplementedBy<IssuedCardProvider>().LifestyleSingleton();
        c.Register<IMyCardProvider>().ImplementedBy<MyCardProvider>().LifestyleSingleton();
        c.Register<ICardTransactionProvider>().ImplementedBy<CardTransactionProvider>().LifestyleSingleton();
        c.Register<IMyCardTransactionProvider>().ImplementedBy<MyCardTransactionProvider>().LifestyleSingleton();
        c.Register<In2fRateService>().ImplementedBy<obsarioRateService>().LifestyleSingleton();

        // Must run after all the registrations above, since it only fills what CanResolve still
        // reports missing.
        registerDefaultsForTheRest(c);
    }

    /// <summary>
    /// Each access resolves the provider and asks it for a connection. The cast holds because the
    /// registered provider is SQLiteDbProvider.
    /// </summary>
    public SQLite.SQLiteConnection Db => (SQLite.SQLiteConnection)Container.Resolve<IDbProvider>().GetConnection();

    public T Resolve<T>() => Container.Resolve<T>();

    /// <summary>
    /// A user of company 1 paying in euros, a report type with its draft and submitted statuses,
    /// and an expense category of that type.
    /// </summary>
    public void Seed(Action<E.ExpenseCategory> category = null)
    {
        // Seed inserts rows with fixed IDs, so it is meant to run once per instance.
        var db = Db;
        // The euro row takes ID Euro, the currency the ConnectedUser and the company use; a second
        // currency (ID 2) exists for tests that convert.
        db.Insert(new E.Devise { ID = Euro, Code = "EUR", Sigle = "€", Libelle = "Euro", CodeISO = "978" });
        db.Insert(new E.Devise { ID = 2, Code = "USD", Sigle = "$", Libelle = "Dollar", CodeISO = "840" });
        db.Insert(new E.DateFormat { ID = 1, Format = "dd/MM/yyyy", FormatLong = "dddd dd MMMM yyyy" });
        db.Insert(new E.Account { ID = AccountID, Type = "Corporate", CreationDate = DateTime.Now });
        db.Insert(new E.Entity { ID = CompanyID, AccountID = AccountID, Name = "ACME", UniqueID = Guid.NewGuid().ToString() });
        // The company-specific columns live in Entities_Company under the same ID as the Entity
        // row, filled by raw SQL.
        db.Execute("insert into Entities_Company (ID, DeviseID, CountryID, DateFormatID) values (?, ?, ?, ?)", CompanyID, Euro, 1, 1);
        db.Insert(new E.Entity { ID = UserID, AccountID = AccountID, Name = "Ada Lovelace", UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.Role { ID = 1, AccountID = AccountID, CanApprove = true, CanValidate = true, CanComptabiliser = true });
        // Inserts the user under the same ID as its Entity row.
        db.Insert(new E.UserSave { RoleID = 1, ID = UserID, Mail = "ada@example.test", FirstName = "Ada", LastName = "Lovelace", CompanyID = CompanyID, DeviseID = Euro, Culture = "en", DateFormatID = 1, CreationDate = DateTime.Now });
        // UserSave leaves the role and company to the Entities_User columns set here.
        db.Execute("update Entities_User set RoleID = ?, CompanyID = ?, UserProfileID = ?, DeviseID = ?, DateFormatID = ? where ID = ?", 1, CompanyID, 1, Euro, 1, UserID);
        // The report type the seeded category and the workflow profile below both point to through
        // ReportTypeID.
        db.Insert(new E.ExpenseReportType { ID = ReportTypeID, MasterType = "Reports", AccountID = AccountID, TaxActivated = true, TaxName = "VAT", TradCode = "EXPENSE_REPORT", DefaultNameFormat = "Expenses {yyyy-MM}" });
        // The type is open to the user's company and profile.
        db.Insert(new E.ExpenseReportTypeWfProfile { ID = 1, ExpenseReportTypeID = ReportTypeID, CompanyID = CompanyID, UserProfileID = 1 });
        // Draft takes status ID 1 and Submitted ID 2.
        db.Insert(new E.Status { ID = 1, Code = StatusCode.Draft, AccountID = AccountID });
        db.Insert(new E.Status { ID = 2, Code = StatusCode.Submitted, AccountID = AccountID });
        // Category 1 is the category that later test rows reference.
        var categ = new E.ExpenseCategory { ID = 1, Activated = true, TradCode = "HOTEL", Type = "Hotel", ExpenseReportTypeID = ReportTypeID, LimitOrForfeitOrNone = "None", CreationDate = DateTime.Now };
        // The callback runs before Insert, so a test can change any field of the category (a
        // limit, a flag) and the changed row is what gets stored.
        category?.Invoke(categ);
        db.Insert(categ);
    }

    public void Dispose()
    {
        // The connection is released before File.Delete, which can fail while the file is still
        // open.
        Container.Resolve<IDbProvider>().ReleaseConnection();
        MobileCacheProvider.ClearAllCachedData();
        // Restores the default container captured at construction, so later code does not keep
        // resolving from this instance's container.
        ZendaNo.DefaultContainer = previous;
        File.Delete(Path);
    }

    /// <summary>
    /// Every constructor parameter or [InjectField] field of a registered class that nothing
    /// registers: a class of the program is registered as itself, an interface answers defaults.
    /// </summary>
    static void registerDefaultsForTheRest(IDCContainer c)
    {
        // Starts from every concrete, non-generic class in the two assemblies, if they are loaded
        // in the current AppDomain. From obsario.Manager it takes every such class. From
        // obsario.Mobile.Provider it takes only those that implement an interface the container
        // can already resolve.
        var types = new Queue<Type>(AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => a.GetName().Name is "obsario.Manager" or "obsario.Mobile.Provider")
            .SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && (t.Assembly.GetName().Name == "obsario.Manager" || t.GetInterfaces().Any(i => c.CanResolve(i)))));
        // The queue can receive the same type more than once, and this set makes each type's needs
        // be scanned only once.
        var seen = new HashSet<Type>();
        while (types.Count > 0)
        {
            var type = types.Dequeue();
            if (!seen.Add(type))
                continue;
            // Needs are the parameter types of every public constructor, plus the types of fields
            // carrying an attribute named InjectFieldAttribute. The attribute is matched by name
            // only, whatever its namespace.
            var needs = type.GetConstructors().SelectMany(k => k.GetParameters()).Select(p => p.ParameterType)
                .Concat(type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                    .Where(f => f.GetCustomAttributes().Any(a => a.GetType().Name == "InjectFieldAttribute")).Select(f => f.FieldType));
            // Value types, strings, open generics and anything already resolvable are skipped. A
            // type registered earlier in this loop now resolves, so it is never registered twice.
            foreach (var need in needs.Where(n => !n.IsValueType && n != typeof(string) && !n.ContainsGenericParameters && !c.CanResolve(n)))
            {
                // Example: a manager taking an unregistered IFoo and an unregistered class Bar
                // gets a proxy for IFoo. Bar is registered as itself and queued, so its own needs
                // are scanned in a later turn.
                if (need.IsInterface)
                {
                    // Calls DispatchProxy.Create with the interface and DefaultAnswers. The
                    // interface type is known only at run time, so the generic overload with two
                    // type parameters and no arguments is bound by reflection.
                    var proxy = typeof(DispatchProxy).GetMethod(nameof(DispatchProxy.Create), 2, Type.EmptyTypes).MakeGenericMethod(need, typeof(DefaultAnswers)).Invoke(null, null);
                    // The proxy is registered as a singleton, so every consumer of that interface
                    // shares the same default-answering object.
                    typeof(ManagerDb).GetMethod(nameof(registerInstance), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(need).Invoke(null, new[] { c, proxy });
                }
                else if (!need.IsAbstract && (need.Assembly.GetName().Name?.StartsWith("obsario") ?? false))
                {
                    // Only non-abstract classes from assemblies whose name starts with "obsario"
                    // are registered as themselves. Other classes stay unregistered.
                    typeof(ManagerDb).GetMethod(nameof(registerSelf), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(need).Invoke(null, new object[] { c });
                    types.Enqueue(need);
                }
            }
        }
    }

    /// <summary>
    /// A generic helper so that Register&lt;T&gt; can be called for a type known only at run time.
    /// The lambda hands back the same object on every resolve.
    /// </summary>
    static void registerInstance<T>(IDCContainer c, object instance) => c.Register<T>().LifestyleSingleton().ConstructedBy(() => instance);
    /// <summary>
    /// Registers T as its own implementation, a singleton built by the container.
    /// </summary>
    static void registerSelf<T>(IDCContainer c) => c.Register<T>().LifestyleSingleton();

    /// <summary>
    /// Every call on a proxy of this class returns a default and does nothing else.
    /// </summary>
    public class DefaultAnswers : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var type = targetMethod.ReturnType;
            // A plain Task is answered with one already completed, so awaiting callers continue at
            // once.
            if (type == typeof(Task))
                return Task.CompletedTask;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var inner = type.GetGenericArguments()[0];
                // For Task<T> the result is default(T): zero or false for value types, null for
                // references. For example, Task<int> completes with 0 and Task<string> with null.
                var value = inner.IsValueType ? Activator.CreateInstance(inner) : null;
                // Task.FromResult is closed over the inner type by reflection; it is the only
                // method of Task with that name.
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(inner).Invoke(null, new[] { value });
            }
            // Value-type returns get their default instance (for example, false for bool). Void
            // and reference types get null.
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
