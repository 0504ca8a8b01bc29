using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.Text;
using System;

namespace telveTor.Pdf.Pcl
{
    /// <summary>
    /// PdfText is Text class for PdfFlow. 
    /// </summary>
    public class PdfText : PdfFlowable
    {
        /// <summary>
        /// Measures string
        /// </summary>
        /// <param name="font">Font used to measure</param>
        /// <param name="text">Text to measure</param>
        /// <param name="width">Available width</param>
        /// <returns>Height of the text</returns>
        public static double MeasureText(PdfFont font, string text, double width)
        {
            // A null text is measured as an empty string rather than passed on to the text engine.
            if (text == null)
                text = string.Empty;
            return PdfTextEngine.GetStringHeight(text, font, width);
        }

        /// <summary>
        /// A String value to put into PDF.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Flowable Height, If 0 the height is measured from the text automatically
        /// </summary>
        public double Height { get; set; }


        /// <summary>
        /// Space of lines
        /// </summary>
        public double LineSpacing { get; set; }

        public PdfStringVerticalAlign VerticalAlign { get; set; }
        public PdfStringHorizontalAlign HorizontalAlign { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">Text to draw</param>
        public PdfText(string text) : base()
        {
            this.Text = text;
            HorizontalAlign = PdfStringHorizontalAlign.Left;
            VerticalAlign = PdfStringVerticalAlign.Middle;
        }

        /// <summary>
        /// Derived class use this method to implement its drawing code.
        /// </summary>
        /// <param name="document">Flow document to draw into</param>
        /// <param name="x">Horizontal position</param>
        /// <param name="y">Vertical position</param>
        /// <param name="option">Draw option</param>
        /// <returns>position after to draw, or the height when measuring</returns>
        public override double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option)
        {
            var text = Text;
            if (document != null)
            {
                if (text == null)
                    text = string.Empty;
                // Placeholders are replaced before measuring, so the height reflects the final
                // text. The page number is shown one-based from MarginPage.
                text = text.Replace("[PAGE]", (document.MarginPage + 1).ToString());
                // The count is the number of pages created so far, so a block drawn before later
                // pages exist shows a smaller total.
                text = text.Replace("[PAGECOUNT]", document.Document.Pages.Count.ToString());
            }

            PdfStringAppearanceOptions appearanceOptions = new PdfStringAppearanceOptions();
            appearanceOptions.Brush = FontBrush;
            appearanceOptions.Font = Font;

            PdfStringLayoutOptions op = new PdfStringLayoutOptions();

            op.HorizontalAlign = HorizontalAlign;
            op.VerticalAlign = VerticalAlign;

            op.LineSpacingAdjustment = this.LineSpacing;
            op.X = x + Left;
            op.Y = y;

            // With no fixed height, drawing first calls itself in Measure mode so the layout box
            // gets the measured text height.
            if (this.Height > 0)
                op.Height = this.Height;
            else if (option.HasFlag(PdfFlowableDrawOption.Draw))
                op.Height = this.OnDraw(document, x, y, PdfFlowableDrawOption.Measure);

            if (this.Width > 0)
                op.Width = this.Width;
            else
            {
                // Without a fixed width the block extends from x to the right edge of the
                // available area, e.g. 500 - (60 - 40) = 480.
                op.Width = document.Settings.AvailableWidh - (x - document.Settings.HorizontalPageMargin);
            }

            double height = Height;
            // A measure request always measures the text, even when a fixed height is set.
            if ((Height <= 0) || (option == PdfFlowableDrawOption.Measure))
                height = MeasureText(Font, text, op.Width);
            if (option == PdfFlowableDrawOption.Measure)
                return height;

            // Blocks that would run past the bottom of the usable area move to a new page unless
            // SkipPageControl is set.
            if (y + height > (document.Settings.AvailableHeight + document.Settings.VerticalPageMargin) && (!option.HasFlag(PdfFlowableDrawOption.SkipPageControl)))
            {
                document.NewPage();
                y = document.FlowY;
                op.Y = y;
            }

            // Middle alignment is kept only with a fixed height; otherwise the box fits the
            // measured text and top alignment is used.
            op.VerticalAlign = PdfStringVerticalAlign.Top;
            if ((this.VerticalAlign == PdfStringVerticalAlign.Middle) && (Height > 0))
                op.VerticalAlign = this.VerticalAlign;
            else if (this.VerticalAlign == PdfStringVerticalAlign.Bottom)
                op.VerticalAlign = this.VerticalAlign;


            document.CurrentPage.Graphics.DrawString(text, appearanceOptions, op);
            return y + height;
        }
    }
}
