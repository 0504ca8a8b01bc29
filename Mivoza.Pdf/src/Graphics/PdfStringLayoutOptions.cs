namespace Mivoza.Pdf.Graphics
{
	///<summary>
	///Defines PDF string layout options.
	///</summary>
	public class PdfStringLayoutOptions
	{
		#region fields

		private PdfStringHorizontalAlign horizontalAlign;
		private PdfStringVerticalAlign verticalAlign;
		private double x;
		private double y;
		private double width;
		private double height;
		private double rotation;
		private double lineSpacingAdjustment;
		private bool forceLongWordsWrap;

		#endregion

		#region constructors

		///<summary>
		///Initializes a new instance of the PdfStringLayoutOptions class.
		///</summary>
		public PdfStringLayoutOptions()
		{
			// Defaults are left and top alignment with the anchor at the origin and a zero-sized
			// column.
			horizontalAlign = PdfStringHorizontalAlign.Left;
			verticalAlign = PdfStringVerticalAlign.Top;
			x = 0;
			y = 0;
			width = 0;
			height = 0;
			// Rotation has no setter, so it stays at zero for every instance built here.
			rotation = 0;
			// Long words are not broken unless asked; lineSpacingAdjustment keeps its default of
			// zero.
			forceLongWordsWrap = false;
		}

		#endregion

		#region properties

		///<summary>
		///Gets or sets string horizontal alignment.
		///</summary>
		public PdfStringHorizontalAlign HorizontalAlign
		{
			get { return horizontalAlign; }
			set { horizontalAlign = value; }
		}

		///<summary>
		///Gets or sets string vertical alignment.
		///</summary>
		public PdfStringVerticalAlign VerticalAlign
		{
			get { return verticalAlign; }
			set { verticalAlign = value; }
		}

		///<summary>
		///Gets or sets x coordinate of the PDF string anchor.
		///</summary>
		public double X
		{
			get { return x; }
			set { x = value; }
		}

		///<summary>
		///Gets or sets y coordinate of the PDF string anchor.
		///</summary>
		public double Y
		{
			get { return y; }
			set { y = value; }
		}

		///<summary>
		///Gets or sets width of the PDF text column.
		///</summary>
		public double Width
		{
			get { return width; }
			set { width = value; }
		}

		///<summary>
		///Gets or sets height of the PDF text column.
		///</summary>
		public double Height
		{
			get { return height; }
			set { height = value; }
		}

		///<summary>
		///Gets rotation in degrees of the PDF string.
		///</summary>
		public double Rotation
		{
			get { return rotation; }
		}

		///<summary>
		///Gets or sets line spacing adjustment.
		///</summary>
		public double LineSpacingAdjustment
		{
			get { return lineSpacingAdjustment; }
			set { lineSpacingAdjustment = value; }
		}

		///<summary>
		///Gets or sets value indicating whether long words without a space must be wrapped even when the width of the word is larger than the width of the column.
		///</summary>
		public bool ForceLongWordsWrap
		{
			get { return forceLongWordsWrap; }
			set { forceLongWordsWrap = value; }
		}
		#endregion
	}
}
