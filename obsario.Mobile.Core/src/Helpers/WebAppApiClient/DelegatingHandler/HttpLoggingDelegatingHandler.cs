/*
 * Writes one debug trace line for each request that passes through it. The line carries the
 * method, URI, numeric status and elapsed milliseconds, or the exception message when sending
 * throws. The exception is rethrown afterwards.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using obsario.Services;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler
{
    /// <summary>
    /// Traces each web app call: method, route, status and duration.
    /// </summary>
    public class HttpLoggingDelegatingHandler : System.Net.Http.DelegatingHandler
    {
        private readonly ITraceService tracer;

        public HttpLoggingDelegatingHandler(ITraceService tracer)
        {
            this.tracer = tracer;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Started before the inner handlers run, so the time includes everything after this
            // handler, network included.
            var watch = Stopwatch.StartNew();
            try
            {
                var response = await base.SendAsync(request, cancellationToken);
                // Error statuses such as 404 are logged here too, because only exceptions take the
                // other branch.
                tracer.Debug($"{request.Method} {request.RequestUri} -> {(int)response.StatusCode} in {watch.ElapsedMilliseconds} ms");
                return response;
            }
            catch (System.Exception e)
            {
                tracer.Debug($"{request.Method} {request.RequestUri} failed after {watch.ElapsedMilliseconds} ms: {e.Message}");
                // A bare throw keeps the original stack trace; cancellations are also logged as
                // failures before they propagate.
                throw;
            }
        }
    }
}
