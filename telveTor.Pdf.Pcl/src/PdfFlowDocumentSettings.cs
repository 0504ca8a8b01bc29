/*
 * Page geometry for a flow document: fixed 30-unit margins and page sizes that swap with
 * orientation.
 */
namespace telveTor.Pdf.Pcl;

public class PdfFlowDocumentSettings
{
    private int _horizontalPageMargin = 30;
    private int _verticalPageMargin = 30;

    public PdfFlowDocumentSettings(PdfOrientation orientation = PdfOrientation.Portrait)
    {
        Orientation = orientation;
    }

    public PdfOrientation Orientation { get; set; }
    public int HorizontalPageMargin => _horizontalPageMargin;
    public int VerticalPageMargin => _verticalPageMargin;
    public int PageWidh => Orientation == PdfOrientation.Portrait ? 595 : 842;
    public int PageHeight => Orientation == PdfOrientation.Portrait ? 842 : 595;
    /// <summary>
    /// Portrait defaults give 595 - 60 = 535 wide and 842 - 60 = 782 high; landscape gives 782 wide
    /// and 535 high.
    /// </summary>
    public int AvailableWidh => PageWidh - HorizontalPageMargin * 2;
    public int AvailableHeight => PageHeight - HorizontalPageMargin * 2;
}
