/*
 * Posts a C2paRequest to the Check action under the C2pa path and returns the C2paResult. It uses
 * a 10000 timeout unless the caller passes one.
 */
using Newtonsoft.Json;
using obsario.WebServices;
using obsario.Mobile.Core.Services;
using obsario.Model.Models;

namespace obsario.Mobile.Core.WebServices;

public class C2paWebServiceClient : WebServiceClient
{
    protected override string BaseUrl => $"{WebServiceUrl}\\C2pa";

    #region Service Method 

    public async Task<C2paResult> CheckAsync(C2paRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<C2paResult>("Check", request, headersParams).ConfigureAwait(false);
    }

    #endregion
}
