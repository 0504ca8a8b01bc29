using System.Net.Http;
using Newtonsoft.Json.Linq;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Provider;
using telveTor.MvvmCross.Preference;
using Xunit;
using ZendaNoFramework;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class SyncTests
{
    [Fact]
    public async Task SynchronizeNowCarriesTheAppsChangeUpAndTheServersChangeDown()
    {
        await using var host = await ServerAppHost.StartAsync();
        var main = await host.SignInAsync();
        // Only the screen's command syncs here.
        AppSettings.AutoSyncEnabled = false;

        // On the server: the user suspends her card in the web app.
        using (var http = new HttpClient())
        {
            var login = await http.PostAsync(host.BaseUrl + "app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = ServerAppHost.Mail, ["MobileAuthToken"] = AppSettings.AuthToken, ["Culture"] = "en" }));
            var cookie = JObject.Parse(await login.Content.ReadAsStringAsync())["cookie"].ToString().Split(';')[0];
            using var suspend = new HttpRequestMessage(HttpMethod.Post, host.BaseUrl + "app/api/card-issuing/my-cards/1/suspend");
            suspend.Headers.Add("Cookie", cookie);
            (await http.SendAsync(suspend)).EnsureSuccessStatusCode();
        }
        // In the app: her mobile number, saved when the settings page stops.
        main.NavigateToSettings.Execute();
        var settings = (SettingsViewModel)await ServerAppHost.ScreenAsync<SettingsViewModel>();
        ServerAppHost.Preference<MvxStringPreference>(settings.Preferences, "USER_PHONE_MOBILE").Value = "+33612345678";
        settings.OnPreferenceViewDestroy();

        ServerAppHost.Preference<MvxActionPreference>(settings.Preferences, "SYNCHRONIZE_NOW").Action();

        var app = (SQLite.SQLiteConnection)ZendaNo.DefaultContainer.Resolve<IDbProvider>().GetConnection();
        string phone = null, status = null;
        for (var i = 0; i < 200 && (phone == null || status != "Suspended"); i++)
        {
            await Task.Delay(50);
            using (var server = new SQLite.SQLiteConnection(host.ServerDatabase(101)))
                phone = server.Find<E.User>(101).PhoneNumberMobile;
            status = app.Find<E.IssuedCard>(1).Status;
        }
        Assert.Equal(("+33612345678", "Suspended"), (phone, status));
    }
}
