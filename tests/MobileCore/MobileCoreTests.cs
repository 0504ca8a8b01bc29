using System.Net;
using System.Net.Http;
using System.Text;
using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.Tests.Managers;
using Xunit;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class MobileCoreTests
{
    [Fact]
    public void ReportListShowsTheUsersReportsAndFiltersPaidOnes()
    {
        using var host = new MobileCoreHost();
        var reportManager = host.Db.Resolve<IReportManager>();
        var report = reportManager.CreateReport(ManagerDb.UserID, null, ManagerDb.CompanyID, ManagerDb.ReportTypeID, false);
        reportManager.Save(report);

        var list = new ReportListViewModel();
        list.Filter = "ALL";

        Assert.Single(list.Reports);
        Assert.Equal(report.ID, list.Reports[0].ID);

        list.Filter = "PAID";
        Assert.Empty(list.Reports);
    }

    /// <summary>
    /// The web app answers a session cookie on sign-in, then the card list to requests carrying
    /// it; the cookie is asked for once for several calls.
    /// </summary>
    [Fact]
    public async Task CardListGoesThroughTheWebAppSession()
    {
        using var host = new MobileCoreHost();
        var server = new WebAppServer();
        var c = host.Db.Container;
        c.Register<IHttpClientHandlerFactory>().LifestyleSingleton().ConstructedBy(() => new HandlerFactory(server));
        c.Register<obsario.Mobile.Core.Helpers.SyncMobileHelper>().LifestyleSingleton();
        c.Register<IWebAppAuthenticationService>().ImplementedBy<WebAppAuthenticationService>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler.AuthCookieDelegatingHandler>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler.RealUserCookieDelegatingHandler>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler.SecurityHeaderDelegatingHandler>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler.MfaHeaderDelegatingHandler>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler.HttpLoggingDelegatingHandler>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.AuthMfa.MfaStorageHandler>().LifestyleSingleton();
        c.Register<obsario.Mobile.Core.Helpers.ISecureStorage>().ImplementedBy<obsario.Mobile.Core.Helpers.DeviceSecureStorage>().LifestyleSingleton();
        c.Register<IWebAppHttpClient>().ImplementedBy<WebAppHttpClient>().LifestyleSingleton();
        c.Register<MyCardApiClient>().LifestyleSingleton();
        AppSettings.AuthToken = "token-1";
        AppSettings.AuthTokenExpirationDatev2 = DateTime.Now.ToUniversalTime().AddHours(1);

        var api = c.Resolve<MyCardApiClient>();
        var cards = await api.GetMyIssuedCardsAsync();
        var card = await api.GetMyCardAsync(cards[0].Id);

        Assert.Equal("Physical", cards[0].Type);
        Assert.Equal(cards[0].Id, card.Id);
        Assert.Equal(1, server.Logins);
    }

    sealed class HandlerFactory : IHttpClientHandlerFactory
    {
        readonly WebAppServer server;
        public HandlerFactory(WebAppServer server) => this.server = server;
        public HttpMessageHandler GetHttpClientHandler() => server;
    }

    /// <summary>
    /// Plays the web app: Home/Login gives the session cookie, the card routes want it.
    /// </summary>
    sealed class WebAppServer : HttpMessageHandler
    {
        public int Logins;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            string path = request.RequestUri.AbsolutePath;
            if (path.EndsWith("/Home/Login"))
            {
                string form = await request.Content.ReadAsStringAsync(cancellationToken);
                Logins++;
                return form.Contains("MobileAuthToken=token-1")
                    ? json("{\"cookie\":\".ASPXAUTH=session-1; path=/; HttpOnly\"}")
                    : new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }

            bool signedIn = request.Headers.TryGetValues("Cookie", out var cookies) && cookies.Any(v => v.Contains(".ASPXAUTH=session-1"));
            if (!signedIn)
                return new HttpResponseMessage(HttpStatusCode.Unauthorized);

            if (path.EndsWith("/api/card-issuing/my-cards"))
                return json("[{\"Id\":7,\"Type\":\"Physical\",\"Status\":\"Activated\"}]");
            if (path.EndsWith("/api/card-issuing/my-cards/7"))
                return json("{\"Id\":7,\"Type\":\"Physical\",\"Status\":\"Activated\"}");
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        }

        static HttpResponseMessage json(string body) => new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
    }
}
