extern alias server;
using System.Net.Http.Json;
using Newtonsoft.Json.Linq;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Validation;
using obsario.Model;
using obsario.SharedConfiguration;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ApprovalJobTests
{
    /// <summary>
    /// The manager's approval screen, against the backend stand-in: the report waiting for him
    /// is listed, its expenses open, and Approve validates it on the owner's side.
    /// </summary>
    [Fact]
    public async Task ManagerApprovesTheReportWaitingForHim()
    {
        var dataDir = Path.Combine(Path.GetTempPath(), "obsario_approval_" + Guid.NewGuid().ToString("N"));
        var backend = server::obsario.Server.Program.Build(new[] { "--port", "0", "--data", dataDir });
        await backend.StartAsync();
        try
        {
            var baseUrl = backend.Urls.First().TrimEnd('/');
            using var http = new HttpClient();
            // David signs in on his phone; the server makes his team's databases.
            const string mail = "david@northwind.test";
            var device = new { UniqueID = "device-david", Platform = "Android" };
            (await http.PostAsJsonAsync(baseUrl + "/services//Auth/ValidateUser", new { Mail = mail, Password = "david-pass", DeviceInfo = device })).EnsureSuccessStatusCode();
            var token = (string)JObject.Parse(await (await http.PostAsJsonAsync(baseUrl + "/services//Auth/GetAuthentificationToken", new { Mail = mail, DeviceInfo = device })).Content.ReadAsStringAsync())["AuthentificationToken"];
            var login = await http.PostAsync(baseUrl + "/app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = mail, ["MobileAuthToken"] = token }));
            var cookie = ((string)JObject.Parse(await login.Content.ReadAsStringAsync())["cookie"]).Split(';')[0];
            using (var list = new HttpRequestMessage(HttpMethod.Get, baseUrl + "/app/api/expensereport/list?Validation=true"))
            {
                list.Headers.Add("Cookie", cookie);
                (await http.SendAsync(list)).EnsureSuccessStatusCode();
            }
            // Anna's report, submitted to David, as her sync left it on the server.
            using (var owner = new SQLite.SQLiteConnection(Path.Combine(dataDir, "users", "OBSARIO_101.db"), false))
            {
                owner.Insert(new E.ExpenseReport { ID = 1, Name = "Trip to Lyon", UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101, ExpenseReportTypeID = 1, CompanyID = 10 });
                owner.Insert(new E.ExpenseReportValidationStep { ID = 1, ExpenseReportID = 1, UniqueID = Guid.NewGuid().ToString(), CreationDate = DateTime.Now, CreationUserID = 101, IsActualStatus = true, HaveToBeValidatedUserID = 104,
                    StatusID = owner.ExecuteScalar<int>("select ID from Status where Code = ?", (int)StatusCode.Waiting) });
                owner.Insert(new E.Expense { ID = 1, ExpenseReportID = 1, UniqueID = Guid.NewGuid().ToString(), AffectedUserID = 101, ExpenseCategoryID = 2, ExpenseDate = DateTime.Today, AmountTTC = 32m, DeviseID = 1, Description = "Taxi to the station" });
            }

            using var host = Screens.Open();
            host.UseWebApp(null);
            // The phone's network: a new handler for each client (009 HttpClientHandlerFactory).
            host.Db.Container.Register<obsario.Services.IHttpClientHandlerFactory>().LifestyleSingleton().ConstructedBy(() => new Network());
            AppSettings.AuthToken = token;
            host.Db.Resolve<obsario.Provider.ConnectedUser>().Mail = mail;
            CoreHelper.Context.Me.ID = 104;
            GlobalSettings.Instance.Urls.ObsarioApp = baseUrl + "/app/";

            await Screens.Navigation.Navigate<ValidationViewModel, ValidationViewModel.NavigationParameter>(new ValidationViewModel.NavigationParameter());
            var approvals = Screens.Current<ValidationViewModel>();
            await until(() => approvals.Elements?.Count == 1);
            approvals.ItemSelected.Execute(approvals.Elements[0]);
            var report = await Screens.Started<ValidationExpenseListViewModel>();
            Assert.Equal("Taxi to the station", Assert.Single(report.Expenses).Line1);

            report.Approve.Execute(null);
            await until(() => approvals.Elements.Count == 0);
            using (var owner = new SQLite.SQLiteConnection(Path.Combine(dataDir, "users", "OBSARIO_101.db"), false))
                Assert.Equal(StatusCode.Validated, owner.FindWithQuery<E.Status>("select s.* from Status s join ExpenseReportValidationSteps v on v.StatusID = s.ID where v.ExpenseReportID = 1 and v.IsActualStatus = 1").Code);
        }
        finally
        {
            await backend.StopAsync();
            await backend.DisposeAsync();
            Directory.Delete(dataDir, true);
        }
    }

    sealed class Network : obsario.Services.IHttpClientHandlerFactory
    {
        public HttpMessageHandler GetHttpClientHandler() => new HttpClientHandler();
    }

    static async Task until(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++)
            await Task.Delay(25);
        Assert.True(condition());
    }
}
