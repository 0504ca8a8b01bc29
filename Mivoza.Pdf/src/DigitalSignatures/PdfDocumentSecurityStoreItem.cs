using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Core.Security;

namespace Mivoza.Pdf.DigitalSignatures
{
	/// <summary>
	/// Represents an a stream item in the Document Security Store of a PDF document.
	/// </summary>
	public class PdfDocumentSecurityStoreItem
	{
		/// <summary>
		/// The item wraps the stream it is given and keeps no copy, so edits to the collection
		/// change the store's array in place.
		/// </summary>
		private PdfCosStream itemStream = null;

		/// <exclude />
		internal PdfDocumentSecurityStoreItem (PdfCosStream itemStream)
		{
			this.itemStream = itemStream;
		}

		internal PdfCosStream CosStream
		{
			get { return this.itemStream; }
		}
	}
}
