/*
 * Declares asynchronous calls that download receipts as streams, plus report exports and mail
 * requests that return a WebServiceResult. DownloadAllAsync has a Timeout of 60000, and every
 * other call has 10000.
 */
namespace obsario.WebServices
{
	using System.IO;
	using System.Threading.Tasks;

	using obsario.Attributes;

	public interface IReceiptWebService
	{
		[Timeout(10000)]
		Task<Stream> DownloadAsync(DownloadReceiptRequest request);

		[Timeout(60000)]
		Task<Stream> DownloadAllAsync(DownloadAllReceiptRequest request);

		#region Report

		[Timeout(10000)]
		Task<WebServiceResult> ExportReportToXlsAsync(ExportReportToXlsRequest request);

		/// <summary>
		/// The PDF and rebillable exports take the same ExportReportToXlsRequest type as the XLS
		/// export.
		/// </summary>
		[Timeout(10000)]
		Task<WebServiceResult> ExportReportToPdfAsync(ExportReportToXlsRequest request);

		[Timeout(10000)]
		Task<WebServiceResult> ExportReportRebillableAsync(ExportReportToXlsRequest request);

		[Timeout(10000)]
		Task<WebServiceResult> SendCheckVehicleMailAsync(SendCheckVehicleMailRequest request);

		/// <summary>
		/// The V2 variant takes SendCheckVehicleMailRequest2 instead of
		/// SendCheckVehicleMailRequest; both return a WebServiceResult.
		/// </summary>
		[Timeout(10000)]
		Task<WebServiceResult> SendCheckVehicleMailV2Async(SendCheckVehicleMailRequest2 request);

		[Timeout(10000)]
		Task<WebServiceResult> SendSupportMailAsync(SendSupportMailRequest request);

		[Timeout(10000)]
		Task<WebServiceResult> ExportVehicleReportToPdfAsync(ExportVehicleReportToPdfRequest request);

		#endregion Report
	}
}
