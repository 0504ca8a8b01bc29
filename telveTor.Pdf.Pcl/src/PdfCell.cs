/*
 * A table cell that draws either a nested flowable or its Text inside padding. PdfRow first calls
 * PrepareDraw to hand over the padding, row and column. It then calls CalculateWidth to size the
 * cell from column fractions, and finally OnDraw to measure or draw. OnDraw reads the row and
 * column stored by PrepareDraw, so that call must come first.
 */
using Mivoza.Pdf.Graphics;

namespace telveTor.Pdf.Pcl;

public class PdfCell : PdfFlowable
{
    public string Text { get; set; }
    private double _textLineSpacing;
    public double TextLineSpacing
    {
        get => _textLineSpacing;
    }
    public PdfFlowable Element { get; set; }
    private PdfStringHorizontalAlign _horizontalAlign;
    public PdfStringHorizontalAlign HorizontalAlign
    {
        get => _horizontalAlign;
        set { HorizontalAlignIsSet = true; _horizontalAlign = value; }
    }
    private PdfStringVerticalAlign _verticalAlign;
    public PdfStringVerticalAlign VerticalAlign => _verticalAlign;
    private bool HorizontalAlignIsSet { get; set; }
    private bool _verticalAlignIsSet;
    private bool VerticalAlignIsSet => _verticalAlignIsSet;
    public int ColSpan { get; set; }

    /// <summary>
    /// Default padding of 2 on every side, replaced by the table's padding in PrepareDraw.
    /// </summary>
    private PdfPadding cellPadding = new(2);
    private PdfColumn col;
    private PdfRow row;

    internal PdfCell(PdfRow parent)
    {
        Parent = parent;
        Text = string.Empty;
        ColSpan = 1;
    }

    public override void Dispose()
    {
        Element?.Dispose();
        Element = null;
        base.Dispose();
    }

    internal void PrepareDraw(PdfPadding cellPadding, PdfRow row, PdfColumn col)
    {
        this.cellPadding = cellPadding;
        this.row = row;
        this.col = col;
    }

    internal int CalculateWidth(PdfTable parent, PdfColumn[] columns, int idx)
    {
        // Returns 0 for a single-column cell, or ColSpan - 1: the number of following cells this
        // one covers, which the caller skips.
        var ret = 0;
        // Column widths are fractions of the table width. With columns of 0.25 and 0.5 and a table
        // 400 wide, a cell at index 0 with ColSpan 2 gets 100 + 200 = 300 and returns 1. idx +
        // ColSpan - 1 must be a valid column index.
        Width = columns[idx].Width * parent.Width;
        if (ColSpan > 1)
        {
            for (var i = 1; i < ColSpan; i++)
            {
                Width += columns[idx + i].Width * parent.Width;
            }
            ret = ColSpan - 1;
        }
        return ret;
    }

    public override double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option)
    {
        double height;
        if (Element != null)
        {
            Element.Parent = this;
            // The nested element is narrowed by both side paddings and by its own Left offset, and
            // is placed inside the top-left padding.
            Element.Width = Width - cellPadding.Left - cellPadding.Right - Element.Left;
            height = Element.OnDraw(document, x + cellPadding.Left, y + cellPadding.Top, option);
        }
        else
        {
            var flowText = new PdfText(Text)
            {
                LineSpacing = TextLineSpacing,
                Parent = this
            };
            // Alignment is resolved only when drawing. A value set on the cell wins over the
            // column's horizontal alignment and the row's vertical alignment.
            if (option.HasFlag(PdfFlowableDrawOption.Draw))
            {
                flowText.HorizontalAlign = HorizontalAlignIsSet ? HorizontalAlign : col.HorizontalAlign;
                flowText.VerticalAlign = VerticalAlignIsSet ? VerticalAlign : row.VerticalAlign;
            }
            // The text box takes the row's current height less vertical padding, so the row height
            // at the time of the call shapes the result.
            flowText.Height = row.Height - cellPadding.Top - cellPadding.Bottom;
            flowText.Width = Width - cellPadding.Left - cellPadding.Right;
            height = flowText.OnDraw(document, x + cellPadding.Left, y + cellPadding.Top, option);
        }

        return height;
    }
}
