/*
 * Keeps a document security store dictionary and builds one item collection for each of its Certs,
 * OCSPs and CRLs arrays, so each collection edits the array it was built from.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.DigitalSignatures
{
	/// <summary>
	/// Represents a Document security store.
	/// </summary>
	public class PdfDocumentSecurityStore
	{
		private PdfCosDictionary storeDictionary;
		private PdfDocumentSecurityStoreItemCollection certificates;
		private PdfDocumentSecurityStoreItemCollection ocspResponses;
		private PdfDocumentSecurityStoreItemCollection revocationLists;

		/// <exclude /> 
		public PdfDocumentSecurityStore (PdfCosDictionary cosDocumentSecurityStore)
		{
			this.storeDictionary = cosDocumentSecurityStore;

			// A missing key, or a value that is not an array, leaves the matching collection null
			// rather than empty, so code reading these fields must check for null.
			PdfCosArray certs = cosDocumentSecurityStore[PdfNames.Certs] as PdfCosArray;
			if (certs != null)
			{
				this.certificates = new PdfDocumentSecurityStoreItemCollection (certs);

			}
			PdfCosArray ocsps = cosDocumentSecurityStore[PdfNames.OCSPs] as PdfCosArray;
			if (ocsps != null)
			{
				this.ocspResponses = new PdfDocumentSecurityStoreItemCollection (ocsps);

			}
			PdfCosArray crls = cosDocumentSecurityStore[PdfNames.CRLs] as PdfCosArray;
			if (crls != null)
			{
				this.revocationLists = new PdfDocumentSecurityStoreItemCollection (crls);
			}
		}
	}
}
