// Stand-in for the Mivoza.Pdf SDK's page graphics (PdfGraphics): every call is drawn on the page by
// PdfSharpCore's XGraphics, in the SDK's coordinates (points, origin at the top-left corner).
using System.Text;
using Mivoza.Pdf.Graphics.OptionalContent;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace Mivoza.Pdf.Graphics
{
    public class PdfGraphics
    {
        readonly PdfPage page;
        XGraphics gfx;

        internal PdfGraphics(PdfPage page)
        {
            this.page = page;
        }

        /// <summary>Opened on first use; later openings append to the page's content.</summary>
        XGraphics Gfx => gfx ??= XGraphics.FromPdfPage(page.SharpPage, XGraphicsPdfPageOptions.Append);

        public void DrawString(string text, PdfFont font, PdfBrush brush, double x, double y)
        {
            var xfont = PdfTextEngine.FontOrDefault(font);
            var state = slant(xfont, y);
            Gfx.DrawString(text ?? string.Empty, xfont, (brush ?? new PdfBrush()).ToXBrush(), x, y, XStringFormats.TopLeft);
            if (state != null) Gfx.Restore(state);
        }

        /// <summary>
        /// Slants what follows by 12 degrees around the baseline of a line whose top is at y, when
        /// the italic font has no slanted face installed; returns the state to restore, or null.
        /// </summary>
        XGraphicsState slant(XFont font, double y)
        {
            if (!StandardFontResolver.MustSlant(font)) return null;
            var state = Gfx.Save();
            var k = System.Math.Tan(12 * System.Math.PI / 180);
            var baseline = y + font.Size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
            Gfx.MultiplyTransform(new XMatrix(1, 0, -k, 1, k * baseline, 0));
            return state;
        }

        /// <summary>
        /// Draws the text wrapped in the layout width, aligned in the layout box: horizontally in the
        /// width (around X when the width is 0) and vertically in the height (when it is set).
        /// </summary>
        public void DrawString(string text, PdfStringAppearanceOptions appearance, PdfStringLayoutOptions layout)
        {
            var font = PdfTextEngine.FontOrDefault(appearance.Font);
            var height = PdfTextEngine.Layout(text, appearance.Font, layout.Width, layout.LineSpacingAdjustment, out var lines);
            var y = layout.Y;
            if (layout.Height > 0)
            {
                if (layout.VerticalAlign == PdfStringVerticalAlign.Middle) y += (layout.Height - height) / 2;
                else if (layout.VerticalAlign == PdfStringVerticalAlign.Bottom) y += layout.Height - height;
            }
            var brush = appearance.Brush?.ToXBrush();
            var pen = appearance.Pen?.ToXPen();
            foreach (var line in lines)
            {
                var lineWidth = Gfx.MeasureString(line, font).Width;
                var x = layout.X;
                if (layout.HorizontalAlign == PdfStringHorizontalAlign.Center) x += (layout.Width - lineWidth) / 2;
                else if (layout.HorizontalAlign == PdfStringHorizontalAlign.Right) x += layout.Width - lineWidth;
                if (pen != null)
                {
                    var path = new XGraphicsPath();
                    path.AddString(line, font.FontFamily, font.Style, font.Size, new XPoint(x, y), XStringFormats.TopLeft);
                    if (brush != null) Gfx.DrawPath(pen, brush, path); else Gfx.DrawPath(pen, path);
                }
                else if (brush != null)
                {
                    var state = slant(font, y);
                    Gfx.DrawString(line, font, brush, x, y, XStringFormats.TopLeft);
                    if (state != null) Gfx.Restore(state);
                }
                y += font.GetHeight() + layout.LineSpacingAdjustment;
            }
        }

        public void DrawLine(PdfPen pen, double x1, double y1, double x2, double y2)
        {
            Gfx.DrawLine(pen.ToXPen(), x1, y1, x2, y2);
        }

        public void DrawRectangle(PdfBrush brush, double x, double y, double width, double height)
        {
            Gfx.DrawRectangle(brush.ToXBrush(), x, y, width, height);
        }

        public void DrawImage(PdfImage image, double x, double y, double width, double height)
        {
            DrawImage(image, x, y, width, height, 0);
        }

        /// <summary>
        /// Draws the image in the box whose top-left corner is (x, y), turned counter-clockwise by
        /// rotation degrees around that corner.
        /// </summary>
        public void DrawImage(PdfImage image, double x, double y, double width, double height, double rotation)
        {
            var state = Gfx.Save();
            if (rotation != 0) Gfx.RotateAtTransform(-rotation, new XPoint(x, y));
            Gfx.DrawImage(image.Image, x, y, width, height);
            Gfx.Restore(state);
        }

        /// <summary>Draws a page taken from another PDF, scaled into the box.</summary>
        public void DrawFormXObject(PdfPageContent content, double x, double y, double width, double height)
        {
            Gfx.DrawImage(content.CreateForm(), x, y, width, height);
        }

        /// <summary>What is drawn from here to EndOptionalContentGroup belongs to the group (a layer).</summary>
        public void BeginOptionalContentGroup(PdfOptionalContentGroup group)
        {
            var name = page.Document.RegisterOptionalContentGroup(group, page.SharpPage);
            appendContent("/OC /" + name + " BDC\n");
        }

        public void EndOptionalContentGroup()
        {
            appendContent("EMC\n");
        }

        /// <summary>Ends the drawing on the page; its content streams are compressed on saving.</summary>
        public void CompressAndClose()
        {
            Close();
        }

        internal void Close()
        {
            gfx?.Dispose();
            gfx = null;
        }

        /// <summary>Closes the open drawing, so the operator lands after it as a content stream of its own.</summary>
        void appendContent(string operators)
        {
            Close();
            page.SharpPage.Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes(operators));
        }
    }
}
