/*
 * A table row holding one cell per column, with a height, a vertical alignment and a background
 * colour. AutoSize walks the cells, giving each its padding, row and column and sizing it from the
 * column fractions. It skips cells covered by a span and measures the rest, then sets Height to
 * the tallest measure plus vertical padding.
 */
using System.Collections.Generic;
using Mivoza.Pdf.Graphics;

namespace telveTor.Pdf.Pcl;

public class PdfRow : PdfEntity
{
    private List<PdfCell> cells;
    public double Height { get; set; }
    public PdfStringVerticalAlign VerticalAlign { get; set; }
    public PdfRgbColor Backcolor { get; set; }
    private PdfColumn[] columns;

    internal PdfRow(PdfTable parent, PdfColumn[] columns)
    {
        Parent = parent;
        // Default height of 20 until AutoSize replaces it.
        Height = 20;
        VerticalAlign = PdfStringVerticalAlign.Middle;
        cells = new List<PdfCell>();
        this.columns = columns;
        for (var i = 0; i < columns.Length; i++)
        {
            cells.Add(new PdfCell(this));
        }
    }

    public override void Dispose()
    {
        if (cells != null)
        {
            foreach (var pdfCell in cells)
            {
                pdfCell.Dispose();
            }
            cells.Clear();
        }
        base.Dispose();
    }

    public PdfCell Cells(int index)
    {
        return cells[index];
    }
    public void AutoSize(double offset = 0)
    {
        double h = 0;
        var table = (PdfTable)Parent;
        // -1 marks an unset table width, which is replaced by the document's available width.
        if (table.Width == -1)
        {
            table.Width = table.Document.Settings.AvailableWidh;
        }
        var col = 0;
        var skip = 0;
        foreach (var pdfCell in cells)
        {
            if (skip > 0)
            {
                skip--;
            }
            else
            {
                pdfCell.PrepareDraw(table.CellPadding, this, columns[col]);
                // CalculateWidth returns the number of following cells this one covers, which are
                // skipped: a span of 2 skips the next cell.
                skip = pdfCell.CalculateWidth(table, columns, col);
                var cellHeight = pdfCell.OnDraw(table.Document, 0, 0, PdfFlowableDrawOption.Measure);
                if (cellHeight > h) h = cellHeight;
            }
            // col advances for skipped cells too, so cells and columns stay aligned by index.
            col++;
        }
        // With padding 2 and measured heights 14 and 28, Height becomes 28 + 4 + offset.
        Height = h + (table.CellPadding.Top + table.CellPadding.Bottom) + offset;
    }
}
