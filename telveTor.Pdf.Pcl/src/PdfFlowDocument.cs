/*
 * Lays flowables onto pages of a fixed-layout PDF from top to bottom, tracking the vertical
 * position in FlowY. Draw hands each element the current FlowX and FlowY and stores the returned y
 * as the new FlowY. NewPage appends a page, resets FlowY to the top margin and redraws the page
 * header. EndDoc then revisits every page, pinning CurrentPage to it through MarginPage so the top
 * and bottom margin flowables land there, and closes each page's graphics. ToMemoryStream runs
 * EndDoc before saving.
 */
using System.Collections.Generic;
using System.IO;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;

namespace telveTor.Pdf.Pcl;

public class PdfFlowDocument : PdfEntity
{
    public PdfFixedDocument Document { get; set; }
    internal double FlowY { get; set; }
    internal double FlowX { get; set; }
    private PdfFlowable _pageHeader;
    public PdfFlowable PageHeader => _pageHeader;
    public PdfFlowable PageMarginTop { get; set; }
    public PdfFlowable PageMarginBottom { get; set; }
    public PdfFlowDocumentSettings Settings { get; }
    public PdfFlowDocument() : this(new PdfFlowDocumentSettings(PdfOrientation.Portrait)) { }
    readonly List<PdfFlowable> elements = new();
    public PdfFlowDocument(PdfFlowDocumentSettings settings)
    {
        Settings = settings;
        Document = new PdfFixedDocument();
        FlowY = Settings.VerticalPageMargin;
        FlowX = Settings.HorizontalPageMargin;
        FontBrush = new PdfBrush();
        Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, 11);
        // -1 means no page is pinned, so CurrentPage returns the last page.
        MarginPage = -1;
    }
    public override void Dispose()
    {
        foreach (var item in elements)
        {
            item.Dispose();
        }
        elements.Clear();
        Document = null;
        base.Dispose();
    }
    public void Draw(PdfFlowable element)
    {
        element.Parent = this;
        // Drawn elements are kept so that Dispose can release them.
        FlowY = element.OnDraw(this, FlowX, FlowY, PdfFlowableDrawOption.Draw);
        elements.Add(element);
    }
    public void Save(Stream stream) => Document.Save(stream);

    /// <summary>
    /// Puts a picture (JPEG, PNG...) on a new page of its own, fitted into the content area with
    /// its aspect ratio kept.
    /// </summary>
    public void AddPictureAsNewPage(Stream picture)
    {
        NewPage();
        Draw(new PdfImageFlowable(picture, Settings.AvailableWidh, Settings.AvailableHeight, PdfImageType.Auto));
    }

    /// <summary>
    /// Closes the pages and returns the saved document, rewound to its start.
    /// </summary>
    public MemoryStream ToMemoryStream()
    {
        EndDoc();
        var stream = new MemoryStream();
        Save(stream);
        stream.Seek(0, SeekOrigin.Begin);
        return stream;
    }

    public void StartDoc()
    {
        // Clearing the pages lets StartDoc restart the flow on a fresh first page.
        Document.Pages.Clear();
        NewPage();
    }

    internal int MarginPage { get; set; }

    public void EndDoc()
    {
        for (var i = 0; i < Document.Pages.Count; i++)
        {
            MarginPage = i;
            if (PageMarginTop != null)
            {
                PageMarginTop.Parent = this;
                PageMarginTop.Width = Settings.PageWidh - 20;
                // SkipPageControl stops panels from adding pages while drawing into the margin at
                // y 0.
                PageMarginTop.OnDraw(this, 10, 0, PdfFlowableDrawOption.Draw | PdfFlowableDrawOption.SkipPageControl);
            }
            // With default portrait settings this puts FlowY at 782 + 30 = 812, the bottom of the
            // content area.
            FlowY = Settings.AvailableHeight + Settings.VerticalPageMargin;
            if (PageMarginBottom != null)
            {
                PageMarginBottom.Parent = this;
                PageMarginBottom.Width = Settings.PageWidh - 20;
                PageMarginBottom.OnDraw(this, 10, Settings.PageHeight - 15, PdfFlowableDrawOption.Draw | PdfFlowableDrawOption.SkipPageControl);
            }
            Document.Pages[i].Graphics.CompressAndClose();
        }
        MarginPage = -1;
    }
    public PdfPage NewPage()
    {
        var page = new PdfPage();
        Document.Pages.Add(page);
        // Pages are always 595 by 842; landscape is expressed by a 90 degree rotation rather than
        // by swapped sizes.
        page.Width = 595f;
        page.Height = 842f;
        if (Settings.Orientation == PdfOrientation.Landscape) page.Rotation = 90;
        FlowY = Settings.VerticalPageMargin;
        if (PageHeader != null)
        {
            Draw(PageHeader);
        }
        return page;
    }
    public PdfPage CurrentPage
    {
        get
        {
            // While EndDoc runs, drawing targets the pinned page instead of the last one.
            if (MarginPage > -1) return Document.Pages[MarginPage];
            // Reading CurrentPage on an empty document creates the first page, which also draws
            // the header.
            if (Document.Pages.Count == 0)
            {
                NewPage();
            }
            return Document.Pages[Document.Pages.Count - 1];
        }
    }
}
