/*
 * Posts LoggingRequest objects to the RemoteLogging service, with one action per level: Debug,
 * Info, Warn and Error. All four default to a 3000 timeout, the shortest of these clients. Like
 * the other clients, each call writes the instance's Timeout before sending.
 */
using Newtonsoft.Json;
using obsario.WebServices;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Core.WebServices;

public class RemoteLoggingWebServiceClient : WebServiceClient
{
    protected override string BaseUrl => $"{WebServiceUrl}\\RemoteLogging";
    #region Service Method 

    public async Task<WebServiceResult> DebugAsync(LoggingRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        // The 3000 default applies only when no timeout is passed, and a caller may give a longer
        // one.
        Timeout = timeout ?? 3000;
        return await SendPostRequestAsync<WebServiceResult>("Debug", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> InfoAsync(LoggingRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 3000;
        return await SendPostRequestAsync<WebServiceResult>("Info", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> WarnAsync(LoggingRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 3000;
        return await SendPostRequestAsync<WebServiceResult>("Warn", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> ErrorAsync(LoggingRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 3000;
        return await SendPostRequestAsync<WebServiceResult>("Error", request, headersParams).ConfigureAwait(false);
    }
    #endregion
}
