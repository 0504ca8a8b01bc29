using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Forms
{
	/// <summary>
	/// Specifies PDF field widget visibility.
	/// </summary>
	public enum PdfFieldWidgetVisibility
	{
		/// <summary>
		/// Widget is visible and printable.
		/// </summary>
		Visible = 4,
		/// <summary>
		/// Widget is visible but not printable.
		/// </summary>
		VisibleNonPrintable = 0,
		/// <summary>
		/// Widget is hidden and printable.
		/// </summary>
		HiddenPrintable = 36,
		/// <summary>
		/// Widget is hidden and non printable.
		/// </summary>
		Hidden = 6
	}

	/// <summary>
	/// Specifies the layout of the icon relative to the caption of a push button.
	/// </summary>
	public enum PdfPushButtonIconLayout
	{
		/// <summary>
		/// No icon, caption only.
		/// </summary>
		NoIcon = 0,
		/// <summary>
		/// Icon only, no caption.
		/// </summary>
		IconOnly = 1,
		/// <summary>
		/// Icon above the caption.
		/// </summary>
		IconTop = 2,
		/// <summary>
		/// Icon below the caption.
		/// </summary>
		IconBottom = 3,
		/// <summary>
		/// Icon to the left of the caption.
		/// </summary>
		IconLeft = 4,
		/// <summary>
		/// Icon to the right of the caption.
		/// </summary>
		IconRight = 5,
		/// <summary>
		/// Caption overlaid on the icon.
		/// </summary>
		IconOverlay = 6
	}
}
