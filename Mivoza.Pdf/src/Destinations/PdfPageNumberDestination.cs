using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Destinations
{
	/// <summary>
	/// Represents a PDF page by its 0 - based page number.
	/// </summary>
	public class PdfPageNumberDestination : PdfPageDestination
	{
		/// <summary>
		/// The array is kept as given and the destination type is set, so a later reader can tell a
		/// page-number target from other page targets.
		/// </summary>
		internal PdfPageNumberDestination(PdfCosArray cosArray)
		{
			this.ChangeToolbar = cosArray;
			this.type = PdfDestinationType.PageNumberDestination;
		}
	}
}
