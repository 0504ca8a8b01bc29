/*
 * Declares asynchronous calls for preparing, downloading and acknowledging an initial database,
 * for incremental sync and upload, and for a few lookups. Most take an OBSARIOAuthentification or
 * a request object. Timeout values range from 5000 for NotifyInitialDoneAsync to 120000 for
 * PrepareInitialDatabaseAsync and UploadAsync.
 */
namespace obsario.WebServices
{
	using System.IO;
	using System.Threading.Tasks;

	using obsario.Attributes;

	public interface ISyncWebService
	{
		[Timeout(120000)]
		Task<InitialResult> PrepareInitialDatabaseAsync(OBSARIOAuthentification auth);

		[Timeout(60000)]
		Task<Stream> DownloadInitialDatabaseAsync(DownloadInitialRequest request);

		[Timeout(5000)]
		Task<WebServiceResult> NotifyInitialDoneAsync(OBSARIOAuthentification auth);

		[Timeout(30000)]
		Task<SyncResult> SyncAsync(SyncRequest request);

		[Timeout(10000)]
		Task<WebServiceResult> NotifyPackagesProcessedAsync(PackagesProcessedRequest request);

		/// <summary>
		/// UploadAsync takes a raw Stream named zip rather than a request object, so it has no
		/// OBSARIOAuthentification parameter.
		/// </summary>
		[Timeout(120000)]
		Task<UploadResult> UploadAsync(Stream zip);
		
		[Timeout(10000)]
		Task<IsSyncAwaitedResult> IsSyncAwaitedAsync(OBSARIOAuthentification auth);

		/// <summary>
		/// Returns the same SyncResult type as SyncAsync, but takes only the authentication object.
		/// </summary>
		[Timeout(30000)]
		Task<SyncResult> GetDbUpdateAsync(OBSARIOAuthentification auth);

		[Timeout(10000)]
		Task<PractitionerGuestResult> GetPractitionerGuestCountAsync(PractitionerGuestRequest request);

		[Timeout(10000)]
		Task<SyncCommonTraductionsResult> GetCommonTraductionsAsync(OBSARIOAuthentification auth);
	}
}
