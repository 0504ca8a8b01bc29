using System.IO.Compression;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common;
using obsario.Manager;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.WebServices;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.Server;

/// <summary>
/// The backend stand-in (stubs/Server) running on 127.0.0.1, and the app's data layer (010) on the
/// database it hands out: the provider opens it, logs the app's calls into sync packages and runs
/// the packages the server sends back.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public sealed class ServerSyncTests : IAsyncLifetime
{
    const string Mail = "anna@northwind.test", Device = "device-anna";
    readonly string dataDir = Path.Combine(Path.GetTempPath(), "obsario_server_" + Guid.NewGuid().ToString("N"));
    readonly HttpClient http = new HttpClient();
    readonly IDCContainer previous = ZendaNo.DefaultContainer;
    WebApplication server;
    string baseUrl, token, dbPath;
    IDCContainer app;

    public async Task InitializeAsync()
    {
        server = obsario.Server.Program.Build(new[] { "--port", "0", "--data", dataDir });
        await server.StartAsync();
        baseUrl = server.Urls.First().TrimEnd('/');

        // Sign-in and the initial database, as SyncMobileHelper.Connect and GetInitialDatabase ask for them.
        var device = new DeviceInfo { UniqueID = Device, Platform = obsarioPlatform.Android };
        Assert.True((await post<ValidateUserResult>("Auth/ValidateUser", new AuthRequest { Mail = Mail, Password = "anna-pass", DeviceInfo = device })).Success);
        token = (await post<AuthTokenResult>("Auth/GetAuthentificationToken", new AuthRequest { Mail = Mail, DeviceInfo = device })).AuthentificationToken;
        var initial = await post<InitialResult>("Sync/PrepareInitialDatabase", auth());
        var zip = await http.PostAsync(baseUrl + "/services//Sync/DownloadInitialDatabase", json(new DownloadInitialRequest { Auth = auth(), DbKey = initial.DbKey }));
        dbPath = Path.Combine(dataDir, "OBSARIO_app.db");
        using (var archive = new ZipArchive(await zip.Content.ReadAsStreamAsync()))
            archive.Entries[0].ExtractToFile(dbPath);

        // The app's registrations of its data layer (008 DCRegistration, 009 Setup).
        if (obsario.Mobile.Provider.AutoMapper.DefaultMapper.Mapper == null)
            obsario.Mobile.Provider.AutoMapper.DefaultMapper.Initialize();
        app = ZendaNo.Install<DCCoreInstanceCreator>(null);
        app.Register<IDbProvider>().LifestyleSingleton().ConstructedBy(() => new SQLiteDbProvider(() => dbPath));
        app.Register<ConnectedUser>().LifestyleSingleton().ConstructedBy(() => new ConnectedUser { ID = 101, AccountID = 1, CompanyID = 10, Culture = "en-US" });
        app.Register<In2fContext>().LifestyleSingleton().ConstructedBy(() => new MobileContext(new ObsarioContextOptions()));
        app.Register<ITraceService>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<ITraceService, Defaults>());
        app.Register<IAppManager>().LifestyleSingleton().ConstructedBy(() => DispatchProxy.Create<IAppManager, Defaults>());
        app.Register<ISyncTransaction>().ImplementedBy<SyncLogTransaction>().LifestylePerCall();
        app.Register<SyncMobileProvider>().ImplementedBy<SyncMobileProvider>().LifestyleSingleton();
        app.Register<IApplicationProvider>().ImplementedBy<ApplicationProvider>().LifestyleSingleton();
        app.Register<IReportProvider>().ImplementedBy<ReportProvider>().LifestyleSingleton();
        app.Register<MobileManager>().ImplementedBy<MobileManager>().LifestyleSingleton();
        ((MobileContext)app.Resolve<In2fContext>()).MobileDeviceID = app.Resolve<SyncMobileProvider>().GetDeviceID(Device);
    }

    public async Task DisposeAsync()
    {
        app?.Resolve<IDbProvider>().ReleaseConnection();
        ZendaNo.DefaultContainer = previous;
        await server.StopAsync();
        await server.DisposeAsync();
        http.Dispose();
        Directory.Delete(dataDir, true);
    }

    [Fact]
    public void Initial_database_is_the_signed_in_users_and_skips_every_upgrade_script()
    {
        var sync = app.Resolve<SyncMobileProvider>();

        sync.CheckIfDatabaseIsAccessible();
        Assert.False(sync.IsInitialRequired());
        Assert.Equal(obsario.Mobile.Core.DbUpdate.Scripts.Count + 1, app.Resolve<MobileManager>().GetDbVersion());
        Assert.Equal(Mail, db.ExecuteScalar<string>("select Mail from Entities_User where ID = 101"));
    }

    [Fact]
    public async Task Sync_round_trip_carries_the_submitted_report_up_and_the_managers_approval_down()
    {
        var reports = app.Resolve<IReportProvider>();
        var report = new ExpenseReportModel
        {
            UniqueID = Guid.NewGuid().ToString(), Name = "Trip to Lyon", CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101,
            ExpenseReportTypeID = 1, CompanyID = 10,
            ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel> { new ExpenseReportValidationStepModel { UniqueID = Guid.NewGuid().ToString(), StatusID = 2, IsActualStatus = true, CreationDate = DateTime.Now, CreationUserID = 101 } }
        };
        // As ReportManager.Save and Submit log them (SyncManager serializes the arguments when the transaction opens).
        logged("ReportManager", "Save", new object[] { report }, () => reports.Save(report));
        logged("ReportManager", "Submit", new object[] { new ReportIDModel { ID = report.ID } }, () => reports.ChangeActualStatus(report.ID, 3));

        await syncAsync();
        Assert.Equal(((int)StatusCode.Waiting, 104), currentStep(report.ID));

        var cookie = await signInToWebAppAsync("david@northwind.test", "david-pass");
        var waiting = JArray.Parse(await send(HttpMethod.Get, "/app/api/expensereport/list?Validation=true", cookie, null));
        Assert.Equal(report.ID, (int)Assert.Single(waiting)["ID"]);
        await send(HttpMethod.Post, "/app/api/expensereport/validate/", cookie, new { reportID = report.ID, stepID = (int?)null });

        await syncAsync();
        Assert.Equal(((int)StatusCode.Validated, (int?)null), currentStep(report.ID));
    }

    SQLite.SQLiteConnection db => (SQLite.SQLiteConnection)app.Resolve<IDbProvider>().GetConnection();

    (int, int?) currentStep(int reportId) =>
        db.Query<E.ExpenseReportValidationStep>("select * from ExpenseReportValidationSteps where ExpenseReportID = ? and IsActualStatus = 1", reportId)
            .Select(s => ((int)db.Find<E.Status>(s.StatusID).Code, s.HaveToBeValidatedUserID)).Single();

    void logged(string className, string methodName, object[] args, Action providerCall)
    {
        using var transaction = app.Resolve<ISyncTransaction>();
        transaction.ClassName = className;
        transaction.MethodName = methodName;
        transaction.Json = JsonConvert.SerializeObject(args);
        transaction.Transaction = app.Resolve<IDbProvider>().BeginTransaction();
        providerCall();
        transaction.Commit();
    }

    /// <summary>SyncHandler's exchange: the pending changes go up as one package, the server's packages come down and are run.</summary>
    async Task syncAsync()
    {
        var sync = app.Resolve<SyncMobileProvider>();
        var changes = sync.GetDataToSync();
        if (changes.Count > 0)
        {
            sync.Save(new SyncClientPackageModel { UniqueID = Guid.NewGuid().ToString(), Json = StringCompressorService.Compress(JsonConvert.SerializeObject(changes)), DateCreation = DateTime.Now });
            sync.Delete(changes);
        }
        var result = await post<SyncResult>("Sync/Sync", new SyncRequest
        {
            Auth = auth(),
            Packages = sync.GetPendingClientPackages().Select(p => new SyncPackage { UniqueID = p.UniqueID, Json = p.Json }).ToList()
        });
        Assert.True(result.Success, result.ErrorMessage);
        Assert.Empty(result.SyncErrors);
        sync.SetClientPackagesProcessed(result.PackagesProcessed);
        sync.Save(result.Packages);
        foreach (var package in sync.GetPendingServerPackages())
        {
            sync.RunScript(JsonConvert.DeserializeObject<List<obsario.Sync.SqlLine>>(StringCompressorService.Decompress(package.Json)));
            sync.SetServerPackageProcessed(package.ID);
        }
        await post<WebServiceResult>("Sync/NotifyPackagesProcessed", new PackagesProcessedRequest { Auth = auth(), Packages = result.Packages.Select(p => p.UniqueID).ToList() });
    }

    async Task<string> signInToWebAppAsync(string mail, string password)
    {
        var device = new DeviceInfo { UniqueID = "device-" + mail };
        await post<ValidateUserResult>("Auth/ValidateUser", new AuthRequest { Mail = mail, Password = password, DeviceInfo = device });
        var managerToken = (await post<AuthTokenResult>("Auth/GetAuthentificationToken", new AuthRequest { Mail = mail, DeviceInfo = device })).AuthentificationToken;
        var response = await http.PostAsync(baseUrl + "/app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = mail, ["MobileAuthToken"] = managerToken, ["Culture"] = "en-US" }));
        response.EnsureSuccessStatusCode();
        return JObject.Parse(await response.Content.ReadAsStringAsync())["cookie"].ToString().Split(';')[0];
    }

    async Task<string> send(HttpMethod method, string path, string cookie, object body)
    {
        using var request = new HttpRequestMessage(method, baseUrl + path) { Content = body == null ? null : json(body) };
        request.Headers.Add("Cookie", cookie);
        var response = await http.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    OBSARIOAuthentification auth() => new OBSARIOAuthentification { AuthentificationToken = token, Culture = "en-US" };

    static StringContent json(object body)
    {
        var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8);
        content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
        return content;
    }

    async Task<T> post<T>(string action, object body)
    {
        var response = await http.PostAsync(baseUrl + "/services//" + action, json(body));
        response.EnsureSuccessStatusCode();
        return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
    }

    public class Defaults : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args)
            => targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }
}
