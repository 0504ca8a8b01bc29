/*
 * Runs the server program in process on a port chosen at start, with its own temporary data
 * folder, and points the app under test at it. StartAsync builds and starts the web app and
 * records its address. It must run before SignInAsync or Db, since both build on that address or
 * folder. SignInAsync signs in through the server's endpoints with a plain HttpClient, then sets
 * the token, user and base URLs the app reads. DisposeAsync stops the server and deletes its
 * folder.
 */
extern alias server;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.WebServices;
using obsario.SharedConfiguration;

namespace obsario.Tests.MobileCore;

/// <summary>
/// The backend stand-in on 127.0.0.1, in process, and the phone signed in to it: its token, the
/// base URLs the app reads, and a new network handler per client (obsario.Mobile.Droid HttpClientHandlerFactory).
/// </summary>
sealed class Backend : IAsyncDisposable
{
    /// <summary>
    /// A new GUID per instance gives each backend its own data folder.
    /// </summary>
    readonly string dataDir = Path.Combine(Path.GetTempPath(), "obsario_backend_" + Guid.NewGuid().ToString("N"));
    WebApplication app;
    string url;

    public static async Task<Backend> StartAsync()
    {
        var backend = new Backend();
        // Port 0 leaves the choice of a free port to the system; the bound address is read back
        // after start.
        backend.app = server::obsario.Server.Program.Build(new[] { "--port", "0", "--data", backend.dataDir });
        await backend.app.StartAsync();
        // The trailing slash is trimmed because every path appended below starts with "/".
        backend.url = backend.app.Urls.First().TrimEnd('/');
        return backend;
    }

    /// <summary>
    /// Signs the user in on the host's phone; the server makes the databases of the user's team.
    /// </summary>
    public async Task SignInAsync(MobileCoreHost host, int userId, string mail, string password)
    {
        using var http = new HttpClient();
        var device = new { UniqueID = "device-" + userId, Platform = "Android" };
        (await http.PostAsJsonAsync(url + "/services//Auth/ValidateUser", new { Mail = mail, Password = password, DeviceInfo = device })).EnsureSuccessStatusCode();
        var token = (string)JObject.Parse(await (await http.PostAsJsonAsync(url + "/services//Auth/GetAuthentificationToken", new { Mail = mail, DeviceInfo = device })).Content.ReadAsStringAsync())["AuthentificationToken"];
        var login = await http.PostAsync(url + "/app/Home/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = mail, ["MobileAuthToken"] = token }));
        using (var list = new HttpRequestMessage(HttpMethod.Get, url + "/app/api/expensereport/list?Validation=true"))
        {
            // Only the first segment of the returned cookie (before ';') is sent back. A failed
            // list request throws through EnsureSuccessStatusCode.
            list.Headers.Add("Cookie", ((string)JObject.Parse(await login.Content.ReadAsStringAsync())["cookie"]).Split(';')[0]);
            (await http.SendAsync(list)).EnsureSuccessStatusCode();
        }

        host.UseWebApp(null);
        // Gives the app a handler factory that builds a new HttpClientHandler on each call.
        host.Db.Container.Register<obsario.Services.IHttpClientHandlerFactory>().LifestyleSingleton().ConstructedBy(() => new Network());
        AppSettings.AuthToken = token;
        host.Db.Resolve<obsario.Provider.ConnectedUser>().Mail = mail;
        CoreHelper.Context.Me.ID = userId;
        // Both base URLs end with "/", so the app appends relative paths to them.
        GlobalSettings.Instance.Urls.ObsarioApp = url + "/app/";
        WebServiceClient.WebServiceUrl = url + "/services/";
    }

    /// <summary>
    /// The user's database on the server.
    /// </summary>
    public SQLite.SQLiteConnection Db(int userId) => new SQLite.SQLiteConnection(Path.Combine(dataDir, "users", $"OBSARIO_{userId}.db"), false);

    public async ValueTask DisposeAsync()
    {
        await app.StopAsync();
        await app.DisposeAsync();
        // Deleted only after the server is stopped and disposed.
        Directory.Delete(dataDir, true);
    }

    sealed class Network : obsario.Services.IHttpClientHandlerFactory
    {
        public HttpMessageHandler GetHttpClientHandler() => new HttpClientHandler();
    }
}
