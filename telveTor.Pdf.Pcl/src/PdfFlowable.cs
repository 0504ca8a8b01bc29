/*
 * Base for items that PdfFlowDocument and PdfPanel lay out vertically.
 */
namespace telveTor.Pdf.Pcl;

public abstract class PdfFlowable : PdfEntity
{
    /// <summary>
    /// The flowables shown return their height when option is Measure, and the y just below their
    /// content otherwise.
    /// </summary>
    public abstract double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option);

    public virtual double Width { get; set; }
    public double Left { get; set; }
}
