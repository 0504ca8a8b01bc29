/*
 * Client for the Receipt web service. The two download methods return the response as a Stream
 * from SendStreamRequestAsync rather than as a parsed result. The export and mail methods post a
 * request and get a WebServiceResult back. Every method first writes the shared Timeout property,
 * using the caller's value or a default of 10000, except DownloadAll, which defaults to 60000. The
 * PDF and rebillable exports take the same ExportReportToXlsRequest type as the XLS export and
 * differ only in the action name they post to.
 */
using Newtonsoft.Json;
using obsario.WebServices;
using obsario.Mobile.Core.Services;


namespace obsario.Mobile.Core.WebServices;

public class ReceiptWebServiceClient : WebServiceClient
{
    protected override string BaseUrl => $"{WebServiceUrl}\\Receipt";

    #region Service Method 

    /// <summary>
    /// Returns a Stream, not a deserialized object, so the caller reads the response body directly.
    /// </summary>
    public async Task<Stream> DownloadAsync(DownloadReceiptRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendStreamRequestAsync("Download", request, headersParams).ConfigureAwait(false);
    }

    public async Task<Stream> DownloadAllAsync(DownloadAllReceiptRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        // Six times the single-download default: 60000 against 10000.
        Timeout = timeout ?? 60000;
        return await SendStreamRequestAsync("DownloadAll", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> ExportReportToXlsAsync(ExportReportToXlsRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("ExportReportToXls", request, headersParams).ConfigureAwait(false);
    }

    /// <summary>
    /// Reuses ExportReportToXlsRequest. Only the action name, ExportReportToPdf, differs from the
    /// XLS export.
    /// </summary>
    public async Task<WebServiceResult> ExportReportToPdfAsync(ExportReportToXlsRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("ExportReportToPdf", request, headersParams).ConfigureAwait(false);
    }

    /// <summary>
    /// Same request type and default timeout as the XLS and PDF exports, posted to
    /// ExportReportRebillable.
    /// </summary>
    public async Task<WebServiceResult> ExportReportRebillableAsync(ExportReportToXlsRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("ExportReportRebillable", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> SendCheckVehicleMailAsync(SendCheckVehicleMailRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("SendCheckVehicleMail", request, headersParams).ConfigureAwait(false);
    }

    /// <summary>
    /// Posts a SendCheckVehicleMailRequest2 to its own V2 action. SendCheckVehicleMailAsync remains
    /// available with the older request type.
    /// </summary>
    public async Task<WebServiceResult> SendCheckVehicleMailV2Async(SendCheckVehicleMailRequest2 request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("SendCheckVehicleMailV2", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> SendSupportMailAsync(SendSupportMailRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("SendSupportMail", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> ExportVehicleReportToPdfAsync(ExportVehicleReportToPdfRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("ExportVehicleReportToPdf", request, headersParams).ConfigureAwait(false);
    }
    #endregion
}
