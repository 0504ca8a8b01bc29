namespace Mivoza.Pdf.Graphics
{
	///<summary>
	///Defines PDF string appearance options.
	///</summary>
	public class PdfStringAppearanceOptions
	{
		private PdfFont font;
		private PdfPen pen;
		private PdfBrush brush;

		///<summary>
		///Initializes a new instance of the PdfStringAppearanceOptions class.
		///</summary>
		public PdfStringAppearanceOptions()
		{
			font = null;
			pen = null;
			// By default text is filled in black with no outline, and Font stays null until set.
			brush = new PdfBrush(new PdfRgbColor(0, 0, 0));
		}

		///<summary>
		///Initializes a new instance of the PdfStringAppearanceOptions class.
		///</summary>
		///<param name="font">PdfFont font.</param>
		///<param name="pen">PdfPen pen.</param>
		///<param name="brush">PdfBrush brush.</param>
		public PdfStringAppearanceOptions(PdfFont font, PdfPen pen, PdfBrush brush)
		{
			// The arguments are stored as given, and any of them may be null.
			this.font = font;
			this.pen = pen;
			this.brush = brush;
		}

		///<summary>
		///Gets or sets the PdfFont object that defines the text font.
		///</summary>
		public PdfFont Font
		{
			get { return font; }
			set { font = value; }
		}

		///<summary>
		///Gets or sets the PdfPen object that defines the text outline color and properties. NULL for no outline.
		///</summary>
		public PdfPen Pen
		{
			get { return pen; }
			set { pen = value; }
		}

		///<summary>
		///Gets or sets the PdfBrush object that defines the text fill color and properties. NULL for no fill.
		///</summary>
		public PdfBrush Brush
		{
			get { return brush; }
			set { brush = value; }
		}
	}
}
