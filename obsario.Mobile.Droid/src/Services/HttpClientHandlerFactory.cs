/*
 * Builds the HTTP handler for the app's requests: cookies off, TLS 1.2 only, and the JVM proxy
 * settings applied when a proxy host is set.
 */
using System;
using System.Net.Http;
using System.Security.Authentication;
using Java.Lang;
using Console = System.Console;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class HttpClientHandlerFactory : obsario.Services.IHttpClientHandlerFactory
    {
        public HttpMessageHandler GetHttpClientHandler()
        {
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                UseCookies = false,
                SslProtocols = SslProtocols.Tls12
            };

            try
            {
                // The proxy is given as "host:port"; any exception reading these properties is
                // swallowed and the handler is returned without a proxy.
                string proxy = JavaSystem.GetProperty("http.proxyHost");
                string port = JavaSystem.GetProperty("http.proxyPort");
                if (!string.IsNullOrEmpty(proxy))
                {
                    httpClientHandler.Proxy = new System.Net.WebProxy(proxy + ":" + port);
                    httpClientHandler.UseProxy = true;
                    return httpClientHandler;
                }
            }
            catch (System.Exception)
            {
            }

            return httpClientHandler;
        }
    }
}
