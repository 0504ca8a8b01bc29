/*
 * Tests the mobile data providers against a throwaway SQLite file. ProviderDb creates the file
 * with a schema, swaps in a fresh global container and registers providers and helper proxies on
 * it. It restores the previous container and deletes the file on Dispose. Each test builds its own
 * ProviderDb, resolves providers or writes rows directly through Db, then checks results through
 * the providers or raw SQL. Warnings sent to the tracer are captured so tests can assert on them.
 */
using System.Reflection;
using obsario.Manager;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.Provider;

/// <summary>
/// A database file made by SQLiteSchema.Create and the obsario.Mobile.Provider providers registered the way obsario.Mobile.Core
/// DCRegistration and obsario.Mobile.Droid Setup register them.
/// </summary>
public sealed class ProviderDb : IDisposable
{
    /// <summary>
    /// The registered ConnectedUser and MobileContext use these IDs, and tests reuse them so their
    /// rows belong to the connected user and device.
    /// </summary>
    public const int UserID = 1, AccountID = 1, CompanyID = 1, DeviceID = 7;
    /// <summary>
    /// A new GUID per instance gives every test its own database file; Dispose deletes it.
    /// </summary>
    public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obsario_provider_" + Guid.NewGuid().ToString("N") + ".db");
    public readonly IDCContainer Container;
    /// <summary>
    /// DispatchProxy.Create returns an object that implements ITraceService and derives from
    /// TraceRecorder, so every call lands in TraceRecorder.Invoke. This is also why Warnings can
    /// cast it back through object.
    /// </summary>
    public readonly ITraceService Tracer = DispatchProxy.Create<ITraceService, TraceRecorder>();
    public List<string> Warnings => ((TraceRecorder)(object)Tracer).Warnings;
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the container that was
    /// global before Install ran, and Dispose puts it back.
    /// </summary>
    readonly IDCContainer previous = ZendaNo.DefaultContainer;

    public ProviderDb()
    {
        // Creates the schema at version 178; the schema test reads that value back from
        // DB_VERSION.
        SQLiteSchema.Create(Path, 178);
        // As obsario.Mobile.Core App does at start.
        obsario.Mobile.Provider.AutoMapper.DefaultMapper.Initialize();
        Container = ZendaNo.Install<DCCoreInstanceCreator>(null);
        // The path is passed as a lambda that returns this instance's file, so every connection
        // opens the same database.
        Container.Register<IDbProvider>().LifestyleSingleton().ConstructedBy(() => new SQLiteDbProvider(() => Path));
        Container.Register<ConnectedUser>().LifestyleSingleton().ConstructedBy(() => new ConnectedUser { ID = UserID, AccountID = AccountID, CompanyID = CompanyID, Culture = "en" });
        Container.Register<In2fContext>().LifestyleSingleton().ConstructedBy(() => new MobileContext(new ObsarioContextOptions()) { MobileDeviceID = DeviceID });
        Container.Register<ITraceService>().LifestyleSingleton().ConstructedBy(() => Tracer);
        // The managers (obsario.Manager) are not part of this test build: IAppManager answers defaults.
        Container.Register<IAppManager>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IAppManager, DefaultAnswers>());
        // Per-call lifestyle: the sync test resolves it twice and uses each object in its own
        // using block.
        Container.Register<ISyncTransaction>().ImplementedBy<SyncLogTransaction>().LifestylePerCall();
        Container.Register<IApplicationProvider>().ImplementedBy<ApplicationProvider>().LifestyleSingleton();
        Container.Register<IReportProvider>().ImplementedBy<ReportProvider>().LifestyleSingleton();
        Container.Register<IExpenseProvider>().ImplementedBy<ExpenseProvider>().LifestyleSingleton();
    }

    /// <summary>
    /// Each access resolves the provider and casts its connection to sqlite-net's SQLiteConnection,
    /// so raw inserts and queries share the providers' database.
    /// </summary>
    public SQLite.SQLiteConnection Db => (SQLite.SQLiteConnection)Container.Resolve<IDbProvider>().GetConnection();

    /// <summary>
    /// The connection is released before the file is deleted, since an open connection keeps the
    /// file in use.
    /// </summary>
    public void Dispose()
    {
        Container.Resolve<IDbProvider>().ReleaseConnection();
        ZendaNo.DefaultContainer = previous;
        File.Delete(Path);
    }

    public class DefaultAnswers : DispatchProxy
    {
        /// <summary>
        /// Value-typed returns get a default instance (false, 0) and everything else gets null,
        /// including void. For example, a bool method answers false.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
            => targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }

    /// <summary>Records the tracer's warnings.</summary>
    public class TraceRecorder : DispatchProxy
    {
        public readonly List<string> Warnings = new();
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // Only Warning calls are recorded, taking the first argument as the message; every
            // call returns null.
            if (targetMethod.Name == "Warning")
                Warnings.Add((string)args[0]);
            return null;
        }
    }
}

/// <summary>
/// The shared collection keeps these tests from running in parallel with others in it, because
/// ProviderDb replaces the global container.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class ProviderTests
{
    [Fact]
    public void Schema_creates_the_entity_tables_and_sets_the_version_so_no_script_runs()
    {
        using var p = new ProviderDb();
        // sqlite_master lists every table the schema created.
        var tables = p.Db.QueryScalars<string>("select name from sqlite_master where type = 'table'");
        Assert.Contains("Expenses", tables);
        Assert.Contains("AxeValeurs_PaymentMethod", tables);
        Assert.Contains("AxeValeurs_Client", tables);
        // The stored version equals the one passed to SQLiteSchema.Create.
        Assert.Equal("178", p.Db.ExecuteScalar<string>("select Value from MobileDeviceParameters where Key = 'DB_VERSION'"));
    }

    [Fact]
    public void Expense_is_saved_and_read_back_with_its_taxes_and_axe_values()
    {
        using var p = new ProviderDb();
        var expenses = p.Container.Resolve<IExpenseProvider>();
        // One tax and two axis values: axis 3 points at value ID 30, and axis 4 carries free text
        // instead.
        var expense = new ExpenseModel
        {
            UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ProviderDb.UserID, CreationUserID = ProviderDb.UserID, CreationDate = DateTime.Now,
            ExpenseDate = DateTime.Today, AmountTTC = 120m, DeviseID = 1, UserDeviseID = 1, ImputCompanyDeviseID = 1, ExpenseReportTypeID = 1, Description = "Hotel",
            ExpenseTaxes = new List<ExpenseTaxeModel> { new ExpenseTaxeModel { Rate = 20m, Amount = 20m, AmountTTC = 120m } },
            ExpensesAxesValeurs = new List<ExpensesAxesValeurModel> { new ExpensesAxesValeurModel { AxeID = 3, AxeValeurID = 30 }, new ExpensesAxesValeurModel { AxeID = 4, Value = "Project X" } },
        };

        expenses.Save(expense);
        var read = expenses.GetExpenses(new ExpenseQueryOptions { UserID = ProviderDb.UserID }).Single();

        Assert.Equal(expense.ID, read.ID);
        Assert.Equal(120m, read.AmountTTC);
        Assert.Equal(20m, Assert.Single(read.ExpenseTaxes).Amount);
        // Ordered by AxeID, each value reads "id:" when it has a value ID, or "axe:text"
        // otherwise, so the expected pair is "30:" for axis 3 and "4:Project X".
        Assert.Equal(new[] { "30:", "4:Project X" }, read.ExpensesAxesValeurs.OrderBy(v => v.AxeID).Select(v => v.AxeValeurID != null ? v.AxeValeurID + ":" : v.AxeID + ":" + v.Value));
    }

    [Fact]
    public void Expenses_filtered_by_category_type_and_id_keep_their_own_ids()
    {
        using var p = new ProviderDb();
        // The category row lets the CategoryType "Fuel" filter reach both expenses through their
        // ExpenseCategoryID 5.
        p.Db.Insert(new E.ExpenseCategory { ID = 5, Type = "Fuel" });
        var expenses = p.Container.Resolve<IExpenseProvider>();
        var saved = new List<ExpenseModel>();
        foreach (var amount in new[] { 40m, 55m })
        {
            var expense = new ExpenseModel
            {
                UniqueID = Guid.NewGuid().ToString(), AffectedUserID = ProviderDb.UserID, CreationUserID = ProviderDb.UserID, CreationDate = DateTime.Now,
                ExpenseDate = DateTime.Today, AmountTTC = amount, DeviseID = 1, UserDeviseID = 1, ImputCompanyDeviseID = 1, ExpenseReportTypeID = 1, ExpenseCategoryID = 5, Description = "Fuel",
            };
            expenses.Save(expense);
            saved.Add(expense);
        }

        var all = expenses.GetExpenses(new ExpenseQueryOptions { UserID = ProviderDb.UserID, CategoryType = "Fuel" });
        var second = expenses.GetExpenses(new ExpenseQueryOptions { UserID = ProviderDb.UserID, CategoryType = "Fuel", IDs = new List<long> { saved[1].ID } });

        // The read IDs are sorted before comparing, so the query's order does not matter. The
        // comparison does expect the IDs in save order to be ascending.
        Assert.Equal(saved.Select(e => e.ID), all.Select(e => e.ID).OrderBy(id => id));
        Assert.Equal(55m, Assert.Single(second).AmountTTC);
        // Filtering by ID must return the stored row with its own ID, not some other one.
        Assert.Equal(saved[1].ID, second[0].ID);
    }

    [Fact]
    public void Saving_an_expense_that_is_not_stored_fails()
    {
        using var p = new ProviderDb();
        // ID 99 is not in the table, and the message names it.
        var error = Assert.Throws<NullReferenceException>(() => p.Container.Resolve<IExpenseProvider>().Save(new ExpenseModel { ID = 99 }));
        Assert.Contains("99", error.Message);
    }

    [Fact]
    public void Report_list_filters_by_status_and_counts_remaining_steps_only_past_draft()
    {
        using var p = new ProviderDb();
        var db = p.Db;
        db.Insert(new E.Entity { ID = ProviderDb.UserID, Name = "Ada Lovelace", AccountID = ProviderDb.AccountID });
        db.Insert(new E.UserSave { ID = ProviderDb.UserID, Mail = "user@example.test", FirstName = "Ada", LastName = "Lovelace", CompanyID = ProviderDb.CompanyID });
        db.Insert(new E.ExpenseReportType { ID = 1, MasterType = "Reports", AccountID = ProviderDb.AccountID });
        db.Insert(new E.Status { ID = 1, Code = StatusCode.Draft, AccountID = ProviderDb.AccountID });
        db.Insert(new E.Status { ID = 2, Code = StatusCode.Submitted, AccountID = ProviderDb.AccountID });
        // Report 1's current step is Draft and report 2's is Submitted; each also gets a later
        // Submitted step that is not current.
        foreach (var (reportID, statusID) in new[] { (1, 1), (2, 2) })
        {
            db.Insert(new E.ExpenseReport { ID = reportID, Name = "R" + reportID, AffectedUserID = ProviderDb.UserID, CreationUserID = ProviderDb.UserID, CompanyID = ProviderDb.CompanyID, ExpenseReportTypeID = 1, CreationDate = DateTime.Now });
            db.Insert(new E.ExpenseReportValidationStep { ID = reportID * 10, ExpenseReportID = reportID, StatusID = statusID, IsActualStatus = true, CreationDate = DateTime.Now });
            // A later step still to validate.
            db.Insert(new E.ExpenseReportValidationStep { ID = reportID * 10 + 1, ExpenseReportID = reportID, StatusID = 2, IsActualStatus = false, CreationDate = DateTime.Now });
        }
        var reports = p.Container.Resolve<IReportProvider>();

        var all = reports.GetModels(new ExpenseReportQueryOptions { UserID = ProviderDb.UserID });
        // The status filter takes the numeric StatusCode values.
        var submitted = reports.GetModels(new ExpenseReportQueryOptions { UserID = ProviderDb.UserID, Status = new List<int> { (int)StatusCode.Submitted } });

        Assert.Equal(2, all.Count);
        // Report 1 still has a step pending, but being in Draft it gets no count. Report 2, past
        // draft, counts its one pending step.
        Assert.Null(all.Single(r => r.ID == 1).ValidationStepRemaining);
        Assert.Equal(2, Assert.Single(submitted).ID);
        Assert.Equal(1, submitted[0].ValidationStepRemaining);
    }

    [Fact]
    public void Committed_sync_transaction_logs_the_call_and_a_rolled_back_one_logs_nothing()
    {
        using var p = new ProviderDb();
        var dbProvider = p.Container.Resolve<IDbProvider>();

        // The first block commits. The second is disposed without Commit, which should roll back
        // and warn instead of logging.
        using (var tran = p.Container.Resolve<ISyncTransaction>())
        {
            tran.ClassName = "ExpenseManager"; tran.MethodName = "Save"; tran.Json = "[1]";
            tran.Transaction = dbProvider.BeginTransaction();
            tran.Commit();
        }
        using (var tran = p.Container.Resolve<ISyncTransaction>())
        {
            tran.ClassName = "ExpenseManager"; tran.MethodName = "Delete"; tran.Json = "[2]";
            tran.Transaction = dbProvider.BeginTransaction();
        }

        // Only the committed call leaves a row. Its Parameters come from Json, and MobileDeviceID
        // comes from the context registered with DeviceID.
        var log = Assert.Single(p.Db.Table<E.SyncClientData>().ToList());
        Assert.Equal(("ExpenseManager", "Save", "[1]", ProviderDb.DeviceID), (log.ClassName, log.MethodName, log.Parameters, log.MobileDeviceID));
        // The rollback warning names the class and method set on the transaction.
        Assert.Equal("Rollback ExpenseManager.Delete", Assert.Single(p.Warnings));
    }

    [Fact]
    public void Transaction_left_without_commit_rolls_back_the_provider_writes()
    {
        using var p = new ProviderDb();
        var dbProvider = p.Container.Resolve<IDbProvider>();
        var expenses = p.Container.Resolve<IExpenseProvider>();

        // The transaction is disposed without a commit, so the metadata written inside it must not
        // survive.
        using (dbProvider.BeginTransaction())
        {
            expenses.SetMetadata(1, "RejectDate", "2026-01-01");
        }

        Assert.Null(expenses.GetMetadata(1, "RejectDate"));
        Assert.False(dbProvider.InTransaction);
    }
    /// <summary>
    /// Upgrade scripts as MobileManager runs them on a local database: the plan's user quantity column is replaced
    /// keeping its value, and a per diem's step, a category's default split and a card transaction link to their
    /// parent rows once foreign keys are enforced.
    /// </summary>
    [Fact]
    public void Upgrade_scripts_keep_the_plan_quantity_and_link_rows_to_their_parent_tables()
    {
        using var p = new ProviderDb();
        // MobileManager is not registered by ProviderDb, so it is added here before being
        // resolved.
        p.Container.Register<MobileManager>().LifestyleSingleton();
        var mobile = p.Container.Resolve<MobileManager>();
        p.Db.Insert(new E.PlanSubscription { ID = 1, AccountID = ProviderDb.AccountID, UserQty = 12 });

        // Single picks the one script containing the rename line and throws if none or several
        // match.
        mobile.RunScript(obsario.Mobile.Core.DbUpdate.Scripts.Single(s => s.Any(l => l.Contains("RENAME COLUMN UserQty"))));
        Assert.Equal(12, p.Db.ExecuteScalar<int>("select UserQty from PlanSubscriptions where ID = 1"));

        foreach (var table in new[] { "ExpensePerDiemSteps", "ExpenseCategorieDefaultSplits", "CardTransactions" })
        {
            // Each table is dropped and rebuilt from its upgrade script, so the checks below run
            // against the script's definition rather than the one SQLiteSchema made.
            p.Db.Execute("drop table " + table);
            mobile.RunScript(obsario.Mobile.Core.DbUpdate.Scripts.Single(s => s.Any(l => l.StartsWith("CREATE TABLE [" + table + "]"))));
        }
        p.Db.Execute("PRAGMA foreign_keys = ON");
        // Per diem 7 is the parent the step row below refers to.
        p.Db.Insert(new E.ExpensePerDiem { ID = 7, UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = ProviderDb.UserID, AffectedUserID = ProviderDb.UserID, AccountID = ProviderDb.AccountID });
        p.Db.Execute("insert into ExpensePerDiemSteps (StepOrder, Date, PlaceLabel, ExpensePerDiemID, PlaceID, UtcOffset, Latitude, Longitude, AddressComponent) values (0, ?, 'Lyon', 7, 'Lyon', 0, 45.76, 4.83, '[]')", DateTime.Now);
        Assert.Equal(7, p.Db.ExecuteScalar<int>("select ExpensePerDiemID from ExpensePerDiemSteps"));
        p.Db.Insert(new E.ExpenseCategory { ID = 5, Type = "Fuel" });
        p.Db.Insert(new E.ExpenseCategory { ID = 6, Type = "Toll" });
        // Categories 5 and 6 are inserted first because the split refers to both.
        p.Db.Insert(new E.ExpenseCategorieDefaultSplit { ExpenseCategoryParentID = 5, ExpenseCategoryIDToSplit = 6 });
        // The currency 1 and card 3 rows are the parents for the transaction's DeviseID and
        // IssuedCardId.
        p.Db.Insert(new E.Devise { ID = 1, Code = "EUR", Sigle = "€", Libelle = "Euro", CodeISO = "978" });
        p.Db.Insert(new E.IssuedCard { Id = 3, CardHolderName = "Anna", Status = "Active" });
        p.Db.Execute("insert into CardTransactions (UniqueID, Reference, ExternalID, CreationDate, Source, Status, SequenceNumber, JustificationStatus, IssuedCardId, BalanceAccountId, DeviseID) values ('t1', 'r1', 'e1', ?, 'Card', 'Booked', 1, 'Missing', 3, 1, 1)", DateTime.Now);
        Assert.Equal(3, p.Db.ExecuteScalar<int>("select IssuedCardId from CardTransactions"));
    }
}
