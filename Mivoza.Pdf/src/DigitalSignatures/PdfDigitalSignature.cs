/*
 * Wraps a signature dictionary in a ToolbarEditor and reads its Location, Reason and ContactInfo
 * entries as strings, passing an empty string as the default value for each lookup.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Pcl;

namespace Mivoza.Pdf.DigitalSignatures
{
	/// <summary>
	/// Represents a digital signature.
	/// </summary>
	/// <seealso cref="Mivoza.Pdf.Core.Cos.PdfCosObject" />
	public class PdfDigitalSignature : PdfCosObject
	{
		private ToolbarEditor signatureDictionary = null;
		private int namesID = 4;

		/// <exclude />
		internal PdfDigitalSignature (PdfCosDictionary cosDictionary)
		{
			// The wrapper is built once here, and SignatureDictionary returns this same instance
			// rather than a new wrapper on each call.
			this.signatureDictionary = new ToolbarEditor (cosDictionary);
			this.signatureDictionary.FreeXmlFile = false;
		}

		internal ToolbarEditor SignatureDictionary
		{
			get { return this.signatureDictionary; }
		}

		public string Location
		{
			get { return this.signatureDictionary.GetKeyValueAsString (PdfNames.Location, ""); }
		}

		public string Reason
		{
			get { return this.signatureDictionary.GetKeyValueAsString (PdfNames.Reason, ""); }
		}

		public string ContactInfo
		{
			get { return this.signatureDictionary.GetKeyValueAsString (PdfNames.ContactInfo, ""); }
		}
	}
}
