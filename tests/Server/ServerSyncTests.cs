/*
 * The backend program runs in process on a local port with a temporary data directory. An app-side
 * container is built from the app's data layer and web service registrations. Before each test the
 * app signs in through its web service clients and downloads the initial database, and xUnit's
 * IAsyncLifetime gives each test its own instance. Tests write through providers wrapped in
 * logged(), which records the call as a sync log row, and syncAsync() then replays the app's
 * exchange with the server. Manager actions go through web app API calls with a session cookie
 * from signInToWebAppAsync.
 */
extern alias server;
using System.IO.Compression;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common;
using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.AuthMfa;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using obsario.Tests.MobileCore;
using obsario.WebServices;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.Server;

/// <summary>
/// The backend stand-in (stubs/Server) running on 127.0.0.1 and the app talking to it: its web
/// service clients (obsario.Mobile.Core) sign in, download the initial database and sync; its data layer (obsario.Mobile.Provider)
/// opens the database, logs the app's calls into sync packages and runs the packages the server
/// sends back. The manager's side is the web app API, called as the manager's phone would.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public sealed class ServerSyncTests : IAsyncLifetime
{
    /// <summary>
    /// Device is the UniqueID given at sign-in. The MobileDevice row looked up by it supplies the
    /// context's MobileDeviceID.
    /// </summary>
    const string Mail = "anna@northwind.test", Device = "device-anna";
    /// <summary>
    /// The data directory is unique per test instance, so each backend starts on its own files.
    /// DisposeAsync deletes it.
    /// </summary>
    readonly string dataDir = Path.Combine(Path.GetTempPath(), "obsario_server_" + Guid.NewGuid().ToString("N"));
    readonly HttpClient http = new HttpClient();
    /// <summary>
    /// This is the global container before this class installs its own. DisposeAsync puts it back.
    /// </summary>
    readonly IDCContainer previous = ZendaNo.DefaultContainer;
    WebApplication backend;
    string baseUrl, token, dbPath;
    IDCContainer app;

    public async Task InitializeAsync()
    {
        // The server assembly is reached through the extern alias. Its Build takes the data
        // directory where the shared and per-user SQLite databases are kept.
        backend = server::obsario.Server.Program.Build(new[] { "--port", "0", "--data", dataDir });
        await backend.StartAsync();
        // The address the server actually bound is read back after start. The trailing slash is
        // trimmed so paths that begin with "/" join cleanly.
        baseUrl = backend.Urls.First().TrimEnd('/');
        // This is the phone's database file. Both initialDatabaseAsync and the provider registered
        // below use this path.
        dbPath = Path.Combine(dataDir, "OBSARIO_app.db");

        // The app's registrations of its data layer and web service clients (obsario.Mobile.Core DCRegistration, obsario.Mobile.Droid Setup).
        if (obsario.Mobile.Provider.AutoMapper.DefaultMapper.Mapper == null)
            obsario.Mobile.Provider.AutoMapper.DefaultMapper.Initialize();
        app = ZendaNo.Install<DCCoreInstanceCreator>(null);
        // The path is passed as a delegate, so the provider reads dbPath when it opens the file.
        app.Register<IDbProvider>().LifestyleSingleton().ConstructedBy(() => new SQLiteDbProvider(() => dbPath));
        // The connected user matches the server's user 101, account 1 and company 10 that the test
        // rows refer to.
        app.Register<ConnectedUser>().LifestyleSingleton().ConstructedBy(() => new ConnectedUser { ID = 101, AccountID = 1, CompanyID = 10, Culture = "en-US", Mail = Mail });
        app.Register<In2fContext>().LifestyleSingleton().ConstructedBy(() => new MobileContext(new ObsarioContextOptions()));
        // Services built on Defaults answer each call with the return type's default value (0,
        // false, null), so these dependencies need no implementation here.
        app.Register<ITraceService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<ITraceService, Defaults>());
        app.Register<IAppManager>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IAppManager, Defaults>());
        app.Register<IHttpClientHandlerFactory>().LifestyleSingleton().ConstructedBy(() => new HandlerFactory());
        app.Register<IFileSystemService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IFileSystemService, Defaults>());
        app.Register<IPlatformInfoService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IPlatformInfoService, Defaults>());
        app.Register<IOidcAuthenticationService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IOidcAuthenticationService, Defaults>());
        app.Register<IOidcAuthenticationStorageService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IOidcAuthenticationStorageService, Defaults>());
        app.Register<SyncMobileHelper>().LifestyleSingleton();
        // LifestylePerCall gives each logged() call a fresh transaction object.
        app.Register<ISyncTransaction>().ImplementedBy<SyncLogTransaction>().LifestylePerCall();
        app.Register<SyncMobileProvider>().ImplementedBy<SyncMobileProvider>().LifestyleSingleton();
        app.Register<IApplicationProvider>().ImplementedBy<ApplicationProvider>().LifestyleSingleton();
        app.Register<IReportProvider>().ImplementedBy<ReportProvider>().LifestyleSingleton();
        app.Register<MobileManager>().ImplementedBy<MobileManager>().LifestyleSingleton();
        app.Register<In2fRateService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<In2fRateService, Defaults>());
        app.Register<IUserProvider>().ImplementedBy<UserProvider>().LifestyleSingleton();
        app.Register<IExpenseProvider>().ImplementedBy<ExpenseProvider>().LifestyleSingleton();
        // The web service clients read this static URL. Every client created below talks to this
        // backend.
        WebServiceClient.WebServiceUrl = baseUrl + "/services/";

        // Sign-in and the initial database, through the app's web service clients as SyncMobileHelper.Connect and GetInitialDatabase call them.
        var device = new DeviceInfo { UniqueID = Device, Platform = obsarioPlatform.Android };
        using (var auth = new AuthWebServiceClient())
        {
            // ValidateUser must succeed before a token is asked for. The token is kept both in
            // AppSettings and in the field that auth() sends.
            Assert.True((await auth.ValidateUserAsync(new AuthRequest { Mail = Mail, Password = "anna-pass", DeviceInfo = device })).Success);
            AppSettings.AuthToken = token = (await auth.GetAuthentificationTokenAsync(new AuthRequest { Mail = Mail, DeviceInfo = device })).AuthentificationToken;
        }
        // The initial database is downloaded before the device lookup below, so GetDeviceID reads
        // the downloaded database.
        await initialDatabaseAsync();
        ((MobileContext)app.Resolve<In2fContext>()).MobileDeviceID = app.Resolve<SyncMobileProvider>().GetDeviceID(Device);
    }

    public async Task DisposeAsync()
    {
        // Releasing the connection first means the file is no longer held open when the directory
        // is deleted. The null check covers an InitializeAsync that failed before app was set.
        app?.Resolve<IDbProvider>().ReleaseConnection();
        ZendaNo.DefaultContainer = previous;
        await backend.StopAsync();
        await backend.DisposeAsync();
        http.Dispose();
        Directory.Delete(dataDir, true);
    }

    /// <summary>
    /// No sync runs in this test. It only checks what the initial download left in the phone's
    /// database.
    /// </summary>
    [Fact]
    public void Initial_database_is_the_signed_in_users_and_skips_every_upgrade_script()
    {
        var sync = app.Resolve<SyncMobileProvider>();

        // The accessibility check runs before IsInitialRequired is asked.
        sync.CheckIfDatabaseIsAccessible();
        Assert.False(sync.IsInitialRequired());
        // The downloaded database must already be at the newest version, the script count plus
        // one. For example, with 5 scripts it must report 6, so no upgrade script has to run.
        Assert.Equal(obsario.Mobile.Core.DbUpdate.Scripts.Count + 1, app.Resolve<MobileManager>().GetDbVersion());
        // What the app's start reads (loadConnectedUser): the user with their role.
        var user = app.Resolve<IUserProvider>().GetUser(101);
        // User 104 is the manager, the same one who later approves in these tests.
        Assert.Equal((Mail, 104, 1), (user.Mail, user.ManagerID, user.AccountID));
        Assert.NotNull(user.UserRole);
    }

    /// <summary>
    /// Report changes go up to the server and the manager's decision comes back down in one test.
    /// </summary>
    [Fact]
    public async Task Sync_round_trip_carries_the_submitted_report_up_and_the_managers_approval_down()
    {
        // Save and Submit are logged in that order, and the server replays them in that order.
        var reports = app.Resolve<IReportProvider>();
        var report = new ExpenseReportModel
        {
            UniqueID = Guid.NewGuid().ToString(), Name = "Trip to Lyon", CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101,
            ExpenseReportTypeID = 1, CompanyID = 10,
            ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel> { new ExpenseReportValidationStepModel { UniqueID = Guid.NewGuid().ToString(), StatusID = 2, IsActualStatus = true, CreationDate = DateTime.Now, CreationUserID = 101 } }
        };
        // As ReportManager.Save and Submit log them (SyncManager serializes the arguments when the transaction opens).
        logged("ReportManager", "Save", new object[] { report }, () => reports.Save(report));
        // The logged argument reads report.ID, so Save must already have assigned the ID.
        logged("ReportManager", "Submit", new object[] { new ReportIDModel { ID = report.ID } }, () => reports.ChangeActualStatus(report.ID, 3));

        // After this sync the server has replayed both calls, and its answer brings back the new
        // current step, waiting on user 104.
        await syncAsync();
        Assert.Equal(((int)StatusCode.WaitingApproval, 104), currentStep(report.ID));

        var cookie = await signInToWebAppAsync("david@northwind.test", "david-pass");
        // The Validation=true list holds the reports waiting on this manager. It must contain only
        // this one.
        var waiting = JArray.Parse(await send(HttpMethod.Get, "/app/api/expensereport/list?Validation=true", cookie, null));
        Assert.Equal(report.ID, (int)Assert.Single(waiting)["ID"]);
        await send(HttpMethod.Post, "/app/api/expensereport/validate/", cookie, new { reportID = report.ID, stepID = (int?)null });

        // A second sync brings the approval down. The current step then shows Validated and waits
        // on no one.
        await syncAsync();
        Assert.Equal(((int)StatusCode.Validated, (int?)null), currentStep(report.ID));
    }

    [Fact]
    public async Task Expense_payment_method_reaches_the_server()
    {
        // The expense carries one axis value, so the server has one ExpensesAxesValeurs row to
        // check.
        var expense = savedExpense(new ExpensesAxesValeurModel { AxeID = 1, AxeValeurID = 1 });

        await syncAsync();

        // The server keeps each user's data in users/OBSARIO_<user id>.db under its data
        // directory.
        using var server = new SQLite.SQLiteConnection(Path.Combine(dataDir, "users", "OBSARIO_101.db"));
        var axe = Assert.Single(server.Query<E.ExpensesAxesValeur>("select * from ExpensesAxesValeurs where ExpenseID = ?", expense.ID));
        Assert.Equal((1, (int?)1), (axe.AxeID, axe.AxeValeurID));
    }

    [Fact]
    public async Task Deleted_advance_request_leaves_its_report_on_the_server()
    {
        // Only this test registers the advance payment provider.
        app.Register<IAdvancePaymentProvider>().ImplementedBy<AdvancePaymentProvider>().LifestyleSingleton();
        var advances = app.Resolve<IAdvancePaymentProvider>();
        // The request is tied to the report that savedExpense just created.
        var reportId = savedExpense().ExpenseReportID.Value;
        var request = new AdvancePaymentRequestModel { AmountRequested = 150m, RequestDate = DateTime.Now, RequestUserID = 101, ExpenseReportID = reportId, DeviseID = 1 };
        // As AdvancePaymentManager.RequestAdvancePayment and DeleteAdvancePaymentRequest log and store them.
        logged("AdvancePaymentManager", "RequestAdvancePayment", new object[] { request, StatusCode.Draft }, () => advances.RequestAdvancePayment(request, StatusCode.Draft));
        // The deletion is logged with the report ID, the same key the provider deletes by.
        logged("AdvancePaymentManager", "DeleteAdvancePaymentRequest", new object[] { new ReportIDModel { ID = reportId } }, () => advances.DeleteAdvancePaymentRequest(reportId));

        await syncAsync();

        using var server = new SQLite.SQLiteConnection(Path.Combine(dataDir, "users", "OBSARIO_101.db"));
        // The report row must outlive the deletion unmarked. Only the request row gets a Deleted
        // value.
        Assert.Null(server.Find<E.ExpenseReport>(reportId).Deleted);
        Assert.NotNull(Assert.Single(server.Query<E.AdvancePaymentRequest>("select * from AdvancePaymentRequests where ExpenseReportID = ?", reportId)).Deleted);
    }

    [Fact]
    public async Task Added_vehicle_with_its_granting_comes_back_to_its_owner_from_the_servers_rows()
    {
        app.Register<IVehicleProvider>().ImplementedBy<VehicleProvider>().LifestyleSingleton();
        ((MobileContext)app.Resolve<In2fContext>()).Me = new MeModel();
        var vehicles = app.Resolve<IVehicleProvider>();
        // RestreintGrantings with a single granting to entity 101 should leave the car visible to
        // user 101 only.
        var car = new VehiculeModel
        {
            UniqueID = Guid.NewGuid().ToString(), Marque = "Peugeot", Modele = "308", CompanyID = 10, IsVehiculePerso = true, RestreintGrantings = true,
            VehiculeClassificationID = 1, VehiculeBaremKmID = 1, IndemniteDeviseID = 1, Grantings = new List<GrantingsModel> { new GrantingsModel { EntityID = 101 } }
        };
        // As VehicleManager.Save logs and stores it.
        logged("VehicleManager", "Save", new object[] { car }, () => vehicles.Save(car));
        // The car has to be on the server before the database is downloaded again.
        await syncAsync();

        // Signed in again: the phone's database is the server's rows.
        app.Resolve<IDbProvider>().ReleaseConnection();
        await initialDatabaseAsync();
        // Querying as user 101 and as user 104 shows that the grantings came back with the
        // server's rows.
        Assert.Contains("Peugeot", vehicles.Get(new VehicleQueryOptions { CompanyID = 10, UserID = 101 }).Select(v => v.Marque));
        Assert.DoesNotContain("Peugeot", vehicles.Get(new VehicleQueryOptions { CompanyID = 10, UserID = 104 }).Select(v => v.Marque));
    }

    [Fact]
    public async Task Refused_expense_comes_back_to_its_owner_in_a_new_draft_report()
    {
        // The expense has to be on the server before the manager can refuse it.
        var expense = savedExpense();
        await syncAsync();

        // The refusal screen's "add in a new report" sends destination 0.
        var cookie = await signInToWebAppAsync("david@northwind.test", "david-pass");
        await send(HttpMethod.Post, "/app/api/expense/refuse", cookie, new { id = expense.ID, destinationReportId = 0, reason = "Not a business trip" });

        await syncAsync();
        // The expense's new report ID comes from the row the second sync wrote on the phone.
        var reportId = db.Find<E.Expense>(expense.ID).ExpenseReportID.Value;
        // The refused expense must sit in a different report from the one it was saved in, owned
        // by user 101 and back in Draft with no validator.
        Assert.NotEqual(expense.ExpenseReportID, reportId);
        Assert.Equal(101, db.Find<E.ExpenseReport>(reportId).AffectedUserID);
        Assert.Equal(((int)StatusCode.Draft, (int?)null), currentStep(reportId));
    }

    [Fact]
    public async Task Failed_package_reaches_the_apps_sync_errors_and_its_sync_report()
    {
        // This test starts its own ServerAppHost, separate from the backend this class started,
        // and uses its global container as the phone.
        await using var host = await ServerAppHost.StartAsync();
        await host.SignInAsync();
        // A package the server can't apply: a call no manager has.
        var call = new SyncClientDataModel { ID = 1, ClassName = "ReportManager", MethodName = "Unknown", Parameters = "[]" };
        var phone = ZendaNo.DefaultContainer;
        // The package is stored compressed, in the same shape syncAsync() builds, so the real sync
        // sends it as it is.
        phone.Resolve<SyncMobileProvider>().Save(new SyncClientPackageModel { UniqueID = "failing-package", Json = StringCompressorService.Compress(JsonConvert.SerializeObject(new[] { call })), DateCreation = DateTime.Now });

        // The sync runs through the app's own SyncHandler instead of syncAsync(), so the failure
        // goes through the app's error handling.
        await phone.Resolve<SyncHandler>().RequestManualSync();

        var report = (SyncReportViewModel)await ServerAppHost.ScreenAsync<SyncReportViewModel>();
        // The error's Context is the failing package's UniqueID.
        Assert.Equal("failing-package", Assert.Single(report.Errors).Context);
    }

    [Fact]
    public async Task Card_pan_and_pin_the_server_reveals_are_read_back_by_the_app()
    {
        // The web app's HTTP stack and card clients, as DCRegistration registers them.
        app.Register<IDependencyResolverService>().ImplementedBy<DependencyResolverService>().LifestylePerCall();
        app.Register<IWebAppAuthenticationService>().ImplementedBy<WebAppAuthenticationService>().LifestyleSingleton();
        app.Register<AuthCookieDelegatingHandler>().LifestyleSingleton();
        app.Register<RealUserCookieDelegatingHandler>().LifestyleSingleton();
        app.Register<SecurityHeaderDelegatingHandler>().LifestyleSingleton();
        app.Register<MfaHeaderDelegatingHandler>().LifestyleSingleton();
        app.Register<HttpLoggingDelegatingHandler>().LifestyleSingleton();
        app.Register<MfaStorageHandler>().LifestyleSingleton();
        app.Register<ISecureStorage>().ImplementedBy<DeviceSecureStorage>().LifestyleSingleton();
        app.Register<IWebAppHttpClient>().ImplementedBy<WebAppHttpClient>().LifestyleSingleton();
        app.Register<MyCardApiClient>().LifestyleSingleton();
        app.Register<AdyenSecureHandler>().LifestyleSingleton();
        // The web app URL points at this backend's /app/ path.
        GlobalSettings.Instance.Urls.ObsarioApp = baseUrl + "/app/";
        // The token expiry is set 30 minutes ahead, in UTC.
        AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.ToUniversalTime().AddMinutes(30);

        // Anna's account has exactly one issued card. Its Id and PaymentInstrumentId are passed to
        // both reveal calls.
        var card = Assert.Single(await app.Resolve<MyCardApiClient>().GetMyIssuedCardsAsync());
        var adyen = app.Resolve<AdyenSecureHandler>();
        var revealed = await adyen.RevealPanAsync(card.Id, card.PaymentInstrumentId);
        var pin = await adyen.RevealPinAsync(card.Id, card.PaymentInstrumentId);

        // The expiration month and year come back as two-digit strings.
        Assert.Equal(("5555 4444 3333 1111", "12", "28", "737"), (revealed.Pan, revealed.Expiration.Month, revealed.Expiration.Year, revealed.Cvc));
        Assert.Equal("1234", pin);
    }

    /// <summary>A report of Anna's with one expense, as ReportManager.Save and ExpenseManager.Save log and store them.</summary>
    ExpenseModel savedExpense(params ExpensesAxesValeurModel[] axes)
    {
        // The report starts with one current validation step, the same shape as the report in the
        // round-trip test.
        var report = new ExpenseReportModel
        {
            UniqueID = Guid.NewGuid().ToString(), Name = "Trip to Lyon", CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101, ExpenseReportTypeID = 1, CompanyID = 10,
            ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel> { new ExpenseReportValidationStepModel { UniqueID = Guid.NewGuid().ToString(), StatusID = 2, IsActualStatus = true, CreationDate = DateTime.Now, CreationUserID = 101 } }
        };
        // The report is saved first so that report.ID is set before the expense refers to it.
        logged("ReportManager", "Save", new object[] { report }, () => app.Resolve<IReportProvider>().Save(report));
        var expense = new ExpenseModel
        {
            UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, ExpenseDate = DateTime.Today, AmountTTC = 12m, DeviseID = 1, UserDeviseID = 1, ImputCompanyDeviseID = 1,
            AffectedUserID = 101, ExpenseReportID = report.ID, ExpenseCategoryID = 1, Description = "Taxi", ExpensesAxesValeurs = axes.ToList()
        };
        // Logging the expense after its report keeps the server's replay order valid.
        logged("ExpenseManager", "Save", new object[] { expense }, () => app.Resolve<IExpenseProvider>().Save(expense));
        return expense;
    }

    /// <summary>
    /// The connection is resolved from the provider on each access, so the property follows the
    /// provider whenever it hands out a new connection.
    /// </summary>
    SQLite.SQLiteConnection db => (SQLite.SQLiteConnection)app.Resolve<IDbProvider>().GetConnection();

    (int, int?) currentStep(int reportId) =>
        db.Query<E.ExpenseReportValidationStep>("select * from ExpenseReportValidationSteps where ExpenseReportID = ? and IsActualStatus = 1", reportId)
            .Select(s => ((int)db.Find<E.Status>(s.StatusID).Code, s.HaveToBeValidatedUserID)).Single();

    /// <summary>
    /// Records a provider call the way the app's managers do, as a sync log row with class, method
    /// and JSON arguments.
    /// </summary>
    void logged(string className, string methodName, object[] args, Action providerCall)
    {
        // Disposing the sync transaction at the end of using closes it. If providerCall throws,
        // Commit is skipped.
        using var transaction = app.Resolve<ISyncTransaction>();
        transaction.ClassName = className;
        transaction.MethodName = methodName;
        // The arguments are serialized before the provider runs, so the log keeps them as they
        // were passed.
        transaction.Json = JsonConvert.SerializeObject(args);
        // The database transaction is opened before the provider writes, so its rows and the log
        // row commit together.
        transaction.Transaction = app.Resolve<IDbProvider>().BeginTransaction();
        providerCall();
        transaction.Commit();
    }

    /// <summary>The server's rows as the app takes them at sign-in: its initial database.</summary>
    async Task initialDatabaseAsync()
    {
        // The server first prepares the database and returns a DbKey, which the download request
        // then names.
        using var sync = new SyncWebServiceClient();
        var initial = await sync.PrepareInitialDatabaseAsync(auth());
        using var zip = new ZipArchive(await sync.DownloadInitialDatabaseAsync(new DownloadInitialRequest { Auth = auth(), DbKey = initial.DbKey }));
        // The archive's first entry is the database. It overwrites the phone's file at dbPath.
        zip.Entries[0].ExtractToFile(dbPath, true);
    }

    /// <summary>SyncHandler's exchange: the pending changes go up as one package, the server's packages come down and are run.</summary>
    async Task syncAsync()
    {
        // The steps follow the app's sync exchange, as in the summary above.
        var sync = app.Resolve<SyncMobileProvider>();
        var changes = sync.GetDataToSync();
        // A package is only made when there are logged changes, so no empty package is sent.
        if (changes.Count > 0)
        {
            sync.Save(new SyncClientPackageModel { UniqueID = Guid.NewGuid().ToString(), Json = StringCompressorService.Compress(JsonConvert.SerializeObject(changes)), DateCreation = DateTime.Now });
            // Once the log rows are copied into the package they are deleted, so the next sync
            // does not send them again.
            sync.Delete(changes);
        }
        using var client = new SyncWebServiceClient();
        // Every client package still pending goes up, including ones left from an earlier sync.
        var result = await client.SyncAsync(new SyncRequest
        {
            Auth = auth(),
            Packages = sync.GetPendingClientPackages().Select(p => new SyncPackage { UniqueID = p.UniqueID, Json = p.Json }).ToList()
        });
        // On failure the server's ErrorMessage is shown in the assert message.
        Assert.True(result.Success, result.ErrorMessage);
        Assert.Empty(result.SyncErrors);
        // Packages the server confirms are marked done before the server's own packages are
        // stored.
        sync.SetClientPackagesProcessed(result.PackagesProcessed);
        sync.Save(result.Packages);
        foreach (var package in sync.GetPendingServerPackages())
        {
            // Each server package is decompressed and its SQL lines are run against the phone's
            // database, then the package is marked processed.
            sync.RunScript(JsonConvert.DeserializeObject<List<obsario.Sync.SqlLine>>(StringCompressorService.Decompress(package.Json)));
            sync.SetServerPackageProcessed(package.ID);
        }
        // Telling the server which packages were applied is the last step of the exchange.
        await client.NotifyPackagesProcessedAsync(new PackagesProcessedRequest { Auth = auth(), Packages = result.Packages.Select(p => p.UniqueID).ToList() });
    }

    async Task<string> signInToWebAppAsync(string mail, string password)
    {
        // The device ID is built from the mail, so each manager signs in on its own device.
        var device = new DeviceInfo { UniqueID = "device-" + mail };
        await post<ValidateUserResult>("Auth/ValidateUser", new AuthRequest { Mail = mail, Password = password, DeviceInfo = device });
        var managerToken = (await post<AuthTokenResult>("Auth/GetAuthentificationToken", new AuthRequest { Mail = mail, DeviceInfo = device })).AuthentificationToken;
        var response = await http.PostAsync(baseUrl + "/app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = mail, ["MobileAuthToken"] = managerToken, ["Culture"] = "en-US" }));
        response.EnsureSuccessStatusCode();
        // As in the other web app logins, only the name=value part of the returned cookie is kept.
        return JObject.Parse(await response.Content.ReadAsStringAsync())["cookie"].ToString().Split(';')[0];
    }

    async Task<string> send(HttpMethod method, string path, string cookie, object body)
    {
        // A null body sends no content, which is how the GET call uses this method.
        using var request = new HttpRequestMessage(method, baseUrl + path) { Content = body == null ? null : json(body) };
        request.Headers.Add("Cookie", cookie);
        var response = await http.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// A new authentication object is built for each call, always with the token from
    /// InitializeAsync.
    /// </summary>
    OBSARIOAuthentification auth() => new OBSARIOAuthentification { AuthentificationToken = token, Culture = "en-US" };

    static StringContent json(object body)
    {
        var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8);
        // Assigning ContentType replaces the StringContent default header, so it reads exactly
        // "application/json".
        content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
        return content;
    }

    async Task<T> post<T>(string action, object body)
    {
        // The path joins the services root with the action name.
        var response = await http.PostAsync(baseUrl + "/services//" + action, json(body));
        response.EnsureSuccessStatusCode();
        return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
    }

    sealed class HandlerFactory : IHttpClientHandlerFactory
    {
        /// <summary>
        /// Each call gets a new plain handler, so the clients talk straight to the local backend.
        /// </summary>
        public HttpMessageHandler GetHttpClientHandler() => new HttpClientHandler();
    }

    public class Defaults : DispatchProxy
    {
        /// <summary>
        /// Value-type returns other than void get a new default instance, such as 0 or false.
        /// Everything else gets null.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
            => targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }
}
