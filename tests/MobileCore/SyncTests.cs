/*
 * Two end-to-end tests that pair a running backend with the app host. Each test signs in through
 * ServerAppHost and then changes data on both sides. On the server side it calls web app HTTP
 * endpoints with a session cookie. On the app side it goes through a view model or inserts SQLite
 * rows directly. It then polls until synchronization has carried every change across. Each polling
 * loop runs at most 200 rounds of 50 ms, about ten seconds, before the final assert.
 */
using System.Net.Http;
using System.Net.Http.Json;
using Newtonsoft.Json.Linq;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Provider;
using telveTor.MvvmCross.Preference;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

/// <summary>
/// Sharing this xUnit collection with the other tests that touch ZendaNo.DefaultContainer keeps
/// xUnit from running them at the same time.
/// </summary>
[Collection("ZendaNo.DefaultContainer")]
public class SyncTests
{
    [Fact]
    public async Task SynchronizeNowCarriesTheAppsChangeUpAndTheServersChangeDown()
    {
        // Disposing the host at the end of the test shuts down the backend it started.
        await using var host = await ServerAppHost.StartAsync();
        // SignInAsync hands back the main view model, whose commands open the other pages.
        var main = await host.SignInAsync();
        // Only the screen's command syncs here.
        AppSettings.AutoSyncEnabled = false;

        // On the server: the user suspends her card in the web app.
        using (var http = new HttpClient())
        {
            // The web app session is opened with the phone's own auth token as MobileAuthToken, so
            // the server change is made as the same user the phone is signed in as.
            var login = await http.PostAsync(host.BaseUrl + "app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = ServerAppHost.Mail, ["MobileAuthToken"] = AppSettings.AuthToken, ["Culture"] = "en" }));
            // The JSON answer carries a full cookie string. Only the part before the first ';' is
            // kept, the name=value pair, so it can be sent back as a Cookie header.
            var cookie = JObject.Parse(await login.Content.ReadAsStringAsync())["cookie"].ToString().Split(';')[0];
            // The card suspended here has ID 1, which is the IssuedCard row the app's database is
            // read for below.
            using var suspend = new HttpRequestMessage(HttpMethod.Post, host.BaseUrl + "app/api/card-issuing/my-cards/1/suspend");
            suspend.Headers.Add("Cookie", cookie);
            (await http.SendAsync(suspend)).EnsureSuccessStatusCode();
        }
        // In the app: her mobile number, saved when the settings page stops.
        main.NavigateToSettings.Execute();
        // The settings page must be open for its Preferences collection to exist.
        var settings = (SettingsViewModel)await ServerAppHost.ScreenAsync<SettingsViewModel>();
        ServerAppHost.Preference<MvxStringPreference>(settings.Preferences, "USER_PHONE_MOBILE").Value = "+33612345678";
        // The number is only written when the page's view stops. Calling that hook directly saves
        // it before the sync runs, without navigating away.
        settings.OnPreferenceViewDestroy();

        // A single sync carries the pending phone change up and the card suspension down.
        ServerAppHost.Preference<MvxActionPreference>(settings.Preferences, "SYNCHRONIZE_NOW").Action();

        // This is the app's own connection, shared with its data layer, so the poll sees rows as
        // soon as the sync writes them.
        var app = (SQLite.SQLiteConnection)ZendaNo.DefaultContainer.Resolve<IDbProvider>().GetConnection();
        string phone = null, status = null;
        // The loop keeps going until both sides hold the expected values, up to 200 passes of 50
        // ms.
        for (var i = 0; i < 200 && (phone == null || status != "Suspended"); i++)
        {
            await Task.Delay(50);
            // Each pass opens the server's per-user database for user 101 afresh and reads the
            // current row.
            using (var server = new SQLite.SQLiteConnection(host.ServerDatabase(101)))
                phone = server.Find<E.User>(101).PhoneNumberMobile;
            status = app.Find<E.IssuedCard>(1).Status;
        }
        // Comparing a tuple reports both values in a single failure message.
        Assert.Equal(("+33612345678", "Suspended"), (phone, status));
    }

    /// <summary>
    /// Anna's report waits for David; she opens it in the report editor and goes back to her list. His approval on the
    /// server pushes an AutoSync to the token her sign-in gave (through the Firebase stand-in to the app's messaging
    /// service), and the sync it starts shows the report approved in her list with no touch.
    /// </summary>
    [Fact]
    public async Task AnAutoSyncPushShowsTheManagersApprovalWithNoTouch()
    {
        // This test does not rely on any manual sync command, so only the pushed sync can change
        // the list.
        await using var host = await ServerAppHost.StartAsync();
        await host.SignInAsync();
        // Right after sign-in the current screen is the report list.
        var list = (ReportListViewModel)ServerAppHost.Screen;
        var app = (SQLite.SQLiteConnection)ZendaNo.DefaultContainer.Resolve<IDbProvider>().GetConnection();
        // Fresh unique IDs let the same report and step rows go into both databases without
        // clashing with earlier runs.
        string report = Guid.NewGuid().ToString(), step = Guid.NewGuid().ToString();
        // Writing identical rows into the server and the phone puts both sides in step without a
        // sync. The validation step waits on user 104.
        using (var server = new SQLite.SQLiteConnection(host.ServerDatabase(101), false))
            foreach (var db in new[] { server, app })
            {
                db.Insert(new E.ExpenseReport { ID = 1, Name = "Trip to Lyon", UniqueID = report, CreationDate = DateTime.Now, CreationUserID = 101, AffectedUserID = 101, ExpenseReportTypeID = 1, CompanyID = 10 });
                // The status ID is looked up in each database's own Status table by code, not
                // hard-coded.
                db.Insert(new E.ExpenseReportValidationStep { ID = 1, ExpenseReportID = 1, UniqueID = step, CreationDate = DateTime.Now, CreationUserID = 101, IsActualStatus = true, HaveToBeValidatedUserID = 104,
                    StatusID = db.ExecuteScalar<int>("select ID from Status where Code = ?", (int)obsario.Model.StatusCode.WaitingApproval) });
            }
        // Executing the command with ID 1 opens the report inserted above in the report editor.
        list.NewExpense.Execute(1L);
        // The wait holds until the editor has started and is the current view model, so the back
        // press below leaves the editor and not a page still on its way in.
        await Screens.Until(() => ServerAppHost.Activity is obsario.Mobile.Core.ViewModels.Report.ReportEditViewModel editor && editor.IsViewModelStarted && obsario.Mobile.Core.ViewModels.BaseViewModel.CurrentViewModel == editor);
        // Pressing back brings the list in front again, and the loop below then watches that list.
        Android.App.ActivityThread.Current.PerformBackPressed();
        await Screens.Until(() => obsario.Mobile.Core.ViewModels.BaseViewModel.CurrentViewModel == list);

        // David approves it in the web app.
        using (var http = new HttpClient())
        {
            // The same device info must be sent to ValidateUser and to GetAuthentificationToken.
            var device = new { UniqueID = "david-browser", Platform = "Android" };
            (await http.PostAsJsonAsync(host.BaseUrl + "services//Auth/ValidateUser", new { Mail = "david@northwind.test", Password = "david-pass", DeviceInfo = device })).EnsureSuccessStatusCode();
            // The token comes from the AuthentificationToken field of the JSON answer and then
            // opens a web app session.
            var token = (string)JObject.Parse(await (await http.PostAsJsonAsync(host.BaseUrl + "services//Auth/GetAuthentificationToken", new { Mail = "david@northwind.test", DeviceInfo = device })).Content.ReadAsStringAsync())["AuthentificationToken"];
            var login = await http.PostAsync(host.BaseUrl + "app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = "david@northwind.test", ["MobileAuthToken"] = token }));
            // The request approves report 1, the report inserted above.
            using var approve = new HttpRequestMessage(HttpMethod.Post, host.BaseUrl + "app/api/expensereport/validate") { Content = JsonContent.Create(new { reportID = 1 }) };
            approve.Headers.Add("Cookie", JObject.Parse(await login.Content.ReadAsStringAsync())["cookie"].ToString().Split(';')[0]);
            (await http.SendAsync(approve)).EnsureSuccessStatusCode();
        }

        // The loop waits for exactly one report whose status code is past WaitingApproval. No
        // command is run here, so only the pushed sync can refresh the list.
        for (var i = 0; i < 200 && !(list.Reports.Count == 1 && list.Reports[0].StatusCode > obsario.Model.StatusCode.WaitingApproval); i++)
            await Task.Delay(50);
        Assert.True(Assert.Single(list.Reports).StatusCode > obsario.Model.StatusCode.WaitingApproval);
    }
}
