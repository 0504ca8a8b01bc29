using System;
using System.Net.Http;
using obsario.Mobile.Core.Helpers.Http;
using obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    /// <summary>
    /// The one HttpClient the web app API clients share: relative routes resolve against
    /// Urls.ObsarioApp, and every request passes logging, security header, real-user cookie,
    /// session cookie and MFA header handlers before the platform handler.
    /// </summary>
    public class WebAppHttpClient : IWebAppHttpClient
    {
        private readonly IDependencyResolverService dependencyResolverService;
        private readonly object locker = new object();
        private HttpClient client;

        public WebAppHttpClient(IDependencyResolverService dependencyResolverService)
        {
            this.dependencyResolverService = dependencyResolverService;
        }

        public HttpClient Client
        {
            get
            {
                lock (locker)
                {
                    // Built on first use, once App has applied the environment's addresses; the
                    // API clients keep this one instance, and its handlers join one chain only.
                    return client ??= new HttpClientBuilder(dependencyResolverService, new Uri(GlobalSettings.Instance.Urls.ObsarioApp.TrimEnd('/') + "/"))
                        .AddDelegatingHandler<HttpLoggingDelegatingHandler>()
                        .AddDelegatingHandler<SecurityHeaderDelegatingHandler>()
                        .AddDelegatingHandler<RealUserCookieDelegatingHandler>()
                        .AddDelegatingHandler<AuthCookieDelegatingHandler>()
                        .AddDelegatingHandler<MfaHeaderDelegatingHandler>()
                        .Build();
                }
            }
        }
    }
}
