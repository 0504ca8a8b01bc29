/*
 * Draws a horizontal rule across the flow, taking up the pen width plus a margin above and below.
 */
using Mivoza.Pdf.Graphics;

namespace telveTor.Pdf.Pcl;

public sealed class PdfHorizontalLine : PdfFlowable
{
    public PdfPen Pen { get; set; }
    public double Margin { get; set; }

    public PdfHorizontalLine(double width = 0.0)
    {
        Pen = new PdfPen(PdfRgbColor.Black, 0.5);
        Margin = 0.5;
        if (width > 0)
        {
            Width = width;
        }
        else
        {
            // -1 marks the width as unset; the first OnDraw replaces it with the document's
            // available width.
            Width = -1;
        }
    }
    public override double OnDraw(PdfFlowDocument document, double X, double Y, PdfFlowableDrawOption option)
    {
        if (Width == -1)
        {
            Width = document.Settings.AvailableWidh;
        }
        // Defaults give 0.5 + 0.5 * 2 = 1.5 as the measured height, and drawing advances y by the
        // same amount.
        if (option == PdfFlowableDrawOption.Measure) return Pen.Width + (Margin * 2);
        var page = document.CurrentPage;
        page.Graphics.DrawLine(Pen, X + Left, Y + Margin, X + Left + Width, Y + Margin);
        return Y + Pen.Width + (Margin * 2);
    }
}
