/*
 * Blank vertical gap in the flow: it measures as Height and advances y by Height when drawn.
 */
namespace telveTor.Pdf.Pcl;

public class PdfSpace : PdfFlowable
{
    public double Height { get; set; }

    public PdfSpace(double height = 20)
    {
        Height = height;
    }

    public override double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option)
    {
        if (option == PdfFlowableDrawOption.Measure) return Height;
        return y + Height;
    }
}
