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
        private string clientBaseUrl;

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
                    // The environment can be switched at sign-in, so the client follows the
                    // current web app address.
                    string baseUrl = GlobalSettings.Instance.Urls.ObsarioApp.TrimEnd('/') + "/";
                    if (client == null || clientBaseUrl != baseUrl)
                    {
                        client = new HttpClientBuilder(dependencyResolverService, new Uri(baseUrl))
                            .AddDelegatingHandler<HttpLoggingDelegatingHandler>()
                            .AddDelegatingHandler<SecurityHeaderDelegatingHandler>()
                            .AddDelegatingHandler<RealUserCookieDelegatingHandler>()
                            .AddDelegatingHandler<AuthCookieDelegatingHandler>()
                            .AddDelegatingHandler<MfaHeaderDelegatingHandler>()
                            .Build();
                        clientBaseUrl = baseUrl;
                    }

                    return client;
                }
            }
        }
    }
}
