/*
 * Inner spacing of a table cell, with one value per side.
 */
namespace telveTor.Pdf.Pcl;

public class PdfPadding
{
    public double Top { get; set; }
    public double Bottom { get; set; }
    public double Left { get; set; }
    public double Right { get; set; }
    /// <summary>
    /// All is write-only and sets all four sides at once.
    /// </summary>
    public double All { set { Left = value; Right = value; Top = value; Bottom = value; } }
    public PdfPadding(double all)
    {
        All = all;
    }
}
