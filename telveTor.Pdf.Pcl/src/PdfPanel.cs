/*
 * Stacks child flowables vertically and pushes its width down to them. When drawing, each child is
 * measured first, and a new page is started if the child would cross the bottom of the content
 * area. When measuring, the children's heights are summed starting from y 0.
 */
using System.Collections.Generic;
namespace telveTor.Pdf.Pcl;

public class PdfPanel : PdfFlowable
{
    public List<PdfFlowable> Items { get; set; }
    public PdfPanel()
    {
        Items = new List<PdfFlowable>();
    }

    public override void Dispose()
    {
        if (Items != null)
        {
            foreach (var item in Items)
            {
                item.Dispose();
            }
            Items.Clear();
        }
        base.Dispose();
    }
    /// <summary>
    /// Setting the width overwrites the width of every current child.
    /// </summary>
    public override double Width
    {
        get => base.Width;
        set
        {
            base.Width = value;
            foreach (var item in Items)
            {
                item.Width = value;
            }
        }
    }
    public override double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option)
    {
        double H = 0;
        if (option == PdfFlowableDrawOption.Measure) y = 0;
        foreach (var flowable in Items)
        {
            flowable.Parent = this;
            // A child with no width inherits the panel's width, before it is measured.
            if (flowable.Width == 0)
            {
                flowable.Width = Width;
            }
            if (option.HasFlag(PdfFlowableDrawOption.Draw))
            {
                var m = flowable.OnDraw(document, x, y, PdfFlowableDrawOption.Measure);
                // The limit is AvailableHeight + VerticalPageMargin, which is 812 with default
                // portrait settings. After NewPage, y resumes at FlowY, which lies below any page
                // header.
                if (y + m > document.Settings.AvailableHeight + document.Settings.VerticalPageMargin && !option.HasFlag(PdfFlowableDrawOption.SkipPageControl))
                {
                    document.NewPage();
                    y = document.FlowY;
                }
            }
            // Left shifts the children only in this call, not in the measurement above.
            var h = flowable.OnDraw(document, x + Left, y, option);
            // Measuring sums the heights, while drawing chains each child's returned y into the
            // next child's start.
            if (option == PdfFlowableDrawOption.Measure) H += h; else y = h;
        }
        return option == PdfFlowableDrawOption.Measure ? H : y;
    }
}
