// Stand-in for the Mivoza.Pdf SDK's colour, colour space, brush, pen and point types: the bases the
// kept Mivoza.Pdf files (PdfRgbColor, PdfRgbColorSpace) derive from, and what the program draws with.
using PdfSharpCore.Drawing;

namespace Mivoza.Pdf.Graphics
{
    public abstract class PdfColorSpace
    {
        internal PdfColorSpaceType m_type;

        protected PdfColorSpace(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        public PdfColorSpaceType Type => m_type;

        internal virtual string DefaultColorSpaceName => Name;

        public abstract int ColorComponentCount { get; }

        public abstract void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset);

        internal abstract void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k);

        internal abstract PdfColor SetColorComponents(double[] colorComponents);
    }

    public abstract class PdfColor
    {
        protected PdfColor(PdfColorSpace colorSpace)
        {
            ColorSpace = colorSpace;
        }

        public PdfColorSpace ColorSpace { get; }

        internal abstract int WriteColorComponents(double[] colorComponents, int offset);

        /// <summary>The colour as the writer takes it, read through the colour space's RGB conversion.</summary>
        internal XColor ToXColor()
        {
            var components = new double[ColorSpace.ColorComponentCount];
            WriteColorComponents(components, 0);
            var rgb = new byte[3];
            ColorSpace.ConvertToRgb(components, 0, rgb, 0);
            return XColor.FromArgb(rgb[0], rgb[1], rgb[2]);
        }
    }

    public class PdfBrush
    {
        public PdfBrush() : this(new PdfRgbColor(0, 0, 0)) { }

        public PdfBrush(PdfColor color)
        {
            Color = color;
        }

        public PdfColor Color { get; set; }

        internal XBrush ToXBrush() => new XSolidBrush((Color ?? new PdfRgbColor()).ToXColor());
    }

    public class PdfPen
    {
        public PdfPen(PdfColor color, double width)
        {
            Color = color;
            Width = width;
        }

        public PdfColor Color { get; set; }

        public double Width { get; set; }

        /// <summary>
        /// Dash and gap lengths, in line widths; null draws a solid line.
        /// </summary>
        public double[] DashPattern { get; set; }

        internal XPen ToXPen()
        {
            var pen = new XPen((Color ?? new PdfRgbColor()).ToXColor(), Width);
            if (DashPattern != null && DashPattern.Length > 0)
            {
                pen.DashPattern = DashPattern;
            }
            return pen;
        }
    }

    public class PdfPoint
    {
        public PdfPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
