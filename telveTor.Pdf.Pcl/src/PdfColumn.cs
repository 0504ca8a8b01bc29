/*
 * Per-column settings for a table: Width is a fraction of the table width, and new columns are
 * visible and left-aligned.
 */
using Mivoza.Pdf.Graphics;

namespace telveTor.Pdf.Pcl;

public class PdfColumn
{
    public PdfStringHorizontalAlign HorizontalAlign { get; set; }
    public double Width { get; set; }
    public bool Visible { get; set; }
    public PdfColumn()
    {
        HorizontalAlign = PdfStringHorizontalAlign.Left;
        Visible = true;
    }
}
