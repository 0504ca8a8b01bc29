using System.Collections.Generic;
using System.Linq;
using Mivoza.Pdf.Graphics;


namespace telveTor.Pdf.Pcl
{
    /// <summary>
    /// Represents a table element within a PDF document.
    /// </summary>
    public sealed class PdfTable : PdfFlowable
    {
        #region Fields
        private readonly List<PdfRow> headerRows;
        private readonly List<PdfRow> rows;
        private readonly PdfColumn[] columns;
        private PdfRgbColor backcolor;
        internal readonly PdfFlowDocument Document;
        /// <summary>
        /// Set back to true at each page break by OnDraw. drawRow clears it after the first row.
        /// </summary>
        private bool firstRow = true;
        #endregion

        #region Properties
        public PdfPadding CellPadding // Default is 2
        {
            get;
            set;
        }
        public PdfBorderType Borders // Default is none
        {
            get;
            set;
        }

        public PdfPen ExteriorBorderPen // Default is a black pen
        {
            get;
            set;
        }

        public PdfPen HorizontalBorderPen // Default is a black pen
        {
            get;
            set;
        }

        public PdfPen VerticalBorderPen // Default is a black pen
        {
            get;
            set;
        }
        public PdfRgbColor Backcolor
        {
            get { return backcolor; }
        }
        #endregion

        #region Constructors and Initialization
        /// <summary>
        /// Create and initialize a PdfTable object with column specification.
        /// </summary>
        /// <param name="parent">A parent object, you should pass in the FlowDocument object or the table's container (such as a cell of another table).</param>
        /// <param name="columns">An array of <see cref="PdfColumn"/>.</param>
        public PdfTable(PdfEntity parent, params PdfColumn[] columns)
        {
            this.Parent = parent;
            // Climbs the Parent chain, so a table nested in a cell finds the outer document.
            // Document is null if no PdfFlowDocument is found.
            while (parent != null && !(parent is PdfFlowDocument))
                parent = parent.Parent;
            this.Document = parent as PdfFlowDocument;

            this.columns = columns;

            this.Width = -1; // use space from left to right margin
            this.Left = 0; // begin from left of the page
            this.CellPadding = new PdfPadding(2); // 2 points to the top, bottom, left, and right of cell content
            this.Borders = PdfBorderType.None; // no border by default
            this.HorizontalBorderPen = new PdfPen(PdfRgbColor.Black, 0.5);
            this.VerticalBorderPen = new PdfPen(PdfRgbColor.Black, 0.5);
            this.ExteriorBorderPen = new PdfPen(PdfRgbColor.Black, 1);

            this.headerRows = new List<PdfRow>(); // empty header
            this.rows = new List<PdfRow>();

        }
        #endregion

        /// <summary>
        /// Free this object and its sub-items (header rows and rows).
        /// </summary>
        public override void Dispose()
        {
            // Only rows added to the table are disposed here; a row from CreateRow that was never
            // added is not.
            if (this.rows != null)
            {
                foreach (var row in this.rows)
                    row.Dispose();
                this.rows.Clear();
            }
            if (this.headerRows != null)
            {
                foreach (var row in this.headerRows)
                    row.Dispose();
                this.headerRows.Clear();
            }
            base.Dispose();
        }

        #region Methods
        /// <summary>
        /// Helper function for creating a table row.<br />
        /// You should manually add it to the table with <see cref="AddRow"/> or <see cref="AddHeaderRow"/>.
        /// </summary>
        /// <returns>A <see cref="PdfRow"/> created according to the table'(this) columns.</returns>
        public PdfRow CreateRow()
        {
            // The row is not added to the table.
            return new PdfRow(this, this.columns);
        }

        /// <summary>
        /// Create a row and add it to the table (this).
        /// </summary>
        /// <returns>A PdfRow.</returns>
        public PdfRow AddNewRow()
        {
            var row = new PdfRow(this, this.columns);
            this.AddRow(row);
            return row;
        }

        /// <summary>
        /// Add a new row to the table.
        /// </summary>
        /// <param name="row">A row with (at least) the same number of cells as the table columns.</param>
        public void AddRow(PdfRow row)
        {
            this.rows.Add(row);
        }

        /// <summary>
        /// Add a new header row to the table.<br />
        /// When the table reaches a new page, the header rows will be drawn again, according to the order you added them.
        /// </summary>
        /// <param name="row">A row object.</param>
        public void AddHeaderRow(PdfRow row)
        {
            // Header rows are drawn in added order at the table start and after each page break.
            this.headerRows.Add(row);
        }

        /// <summary>
        /// Requests all child rows and cells to update their Size
        /// </summary>
        /// <param name="offset">Offset added to the size of a row</param>
        public void AutoSizeRows(double offset = 0)
        {
            // Header rows are sized before body rows, with the same offset.
            foreach (var row in this.headerRows)
                row.AutoSize(offset);
            foreach (var row in this.rows)
                row.AutoSize(offset);
        }


        /// <summary>
        /// Measure or draw the table on the document.<br />
        /// When the page doesn't have enough space the table/row drawing will be discard, a new page will be created and the table/row will be redrawn.
        /// </summary>
        /// <param name="document">A PdfFlowDocument object, this is the documen that contains the table.</param>
        /// <param name="x">Horizontal position that 'document' should be drawn on.</param>
        /// <param name="y">Vertical position that 'document' should be drawn on.</param>
        /// <param name="option">Draw or measure the object, or skip page control (don't move to a new page if needed).</param>
        /// <returns>Vertical position of next flowable object of the document. If measure option is set, the next vertical position is calculated without drawing the object.</returns>
        public override double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option)
        {
            // -1 means full available width. Once replaced, Width keeps that value for later
            // draws.
            if (this.Width == -1) // use space from left to right margin?
                this.Width = document.Settings.AvailableWidh;
            var left = x + this.Left;
            var top = y;
            PdfRow nextRow = null;
            if (this.rows.Count > 0)
            {
                // In pure Measure mode nextRow stays null, so the first call adds no row height to
                // the header height.
                if (option != PdfFlowableDrawOption.Measure)
                    nextRow = this.rows[0];
            }
            top = drawHeaderRows(document, left, top, option, nextRow);
            var bottom = top;
            foreach (var row in this.rows)
            {
                // A row that would end below AvailableHeight plus VerticalPageMargin moves the
                // table to a new page. For example, with 700 and 50, a row of height 25 at top 730
                // ends at 755 and breaks. With SkipPageControl set, rows run past the page end
                // instead.
                if ((top + row.Height > (document.Settings.AvailableHeight + document.Settings.VerticalPageMargin)) && ((option & PdfFlowableDrawOption.SkipPageControl) == 0))
                {
                    // Closes the table on the old page before NewPage switches CurrentPage.
                    if (((option & PdfFlowableDrawOption.Draw) == PdfFlowableDrawOption.Draw) && ((this.Borders & PdfBorderType.ExteriorHorizontal) == PdfBorderType.ExteriorHorizontal))
                        document.CurrentPage.Graphics.DrawLine(this.ExteriorBorderPen, left, top, left + this.Width, top);
                    document.NewPage();
                    top = document.FlowY;
                    if (((option & PdfFlowableDrawOption.Draw) == PdfFlowableDrawOption.Draw) && ((this.Borders & PdfBorderType.ExteriorHorizontal) == PdfBorderType.ExteriorHorizontal))
                        document.CurrentPage.Graphics.DrawLine(this.ExteriorBorderPen, left, top, left + this.Width, top);
                    // The first row on the new page gets the exterior line instead of an inner
                    // horizontal line.
                    this.firstRow = true;
                    // Header rows repeat at the top of every page the table continues on.
                    top = drawHeaderRows(document, left, top, option, row);
                    bottom = top;
                }
                if ((option & PdfFlowableDrawOption.Draw) == PdfFlowableDrawOption.Draw)
                    this.drawRow(document, row, left, top);
                top += row.Height;
                // top only grows after the reset at a page break, so bottom ends equal to the
                // final top.
                if (bottom < top)
                    bottom = top;
            }
            if (((option & PdfFlowableDrawOption.Draw) == PdfFlowableDrawOption.Draw) && ((this.Borders & PdfBorderType.ExteriorHorizontal) == PdfBorderType.ExteriorHorizontal))
                document.CurrentPage.Graphics.DrawLine(this.ExteriorBorderPen, left, top, left + this.Width, top);
            return bottom;
        }



        /// <summary>
        /// Helper function for drawing header rows.
        /// </summary>
        /// <param name="document">A PdfFlowDocument object, this is the documen that contains the table.</param>
        /// <param name="x">Horizontal position that 'document' should be drawn on.</param>
        /// <param name="y">Vertical position that 'document' should be drawn on.</param>
        /// <param name="option">Draw or measure the object, or skip page control (don't move to a new page if needed).</param>
        /// <param name="nextRow">Optional next row</param>
        /// <returns>Vertical position of next flowable object of the document. If measure option is set, the next vertical position is calculated without drawing the object.</returns>
        private double drawHeaderRows(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option, PdfRow nextRow)
        {
            double paddingTop = y;
            foreach (var row in this.headerRows)
            {
                if ((option & PdfFlowableDrawOption.Draw) == PdfFlowableDrawOption.Draw)
                    this.drawRow(document, row, x, y);
                y += row.Height;
            }
            if (option == PdfFlowableDrawOption.Measure)
            {
                double nextRowHeight = 0;
                if (nextRow != null)
                    nextRowHeight = nextRow.Height;
                // When option is exactly Measure, the result is counted from y, not from the page:
                // header height plus nextRow's height. For example, headers of 20 and 15 and a
                // next row of 30 give 65, whatever y is.
                return y - paddingTop + nextRowHeight;
            }
            return y;
        }

        /// <summary>
        /// Helper function for the OnDraw method (to aid in clarity so heads off the illusion that this can all be done in OnDraw with out huge levels of indentation).
        /// </summary>
        private void drawRow(PdfFlowDocument document, PdfRow r, double x, double y)
        {
            // Draw the row background.
            if (r.Backcolor != null)
                document.CurrentPage.Graphics.DrawRectangle(new PdfBrush(r.Backcolor), x, y, this.Width, r.Height);
            else if (this.Backcolor != null)
                document.CurrentPage.Graphics.DrawRectangle(new PdfBrush(this.Backcolor), x, y, this.Width, r.Height);
            // Row start
            if (this.firstRow)
            {
                // firstRow is true for the first row drawn on each page. It draws the exterior top
                // line instead of the inner horizontal line.
                if ((this.Borders & PdfBorderType.ExteriorHorizontal) == PdfBorderType.ExteriorHorizontal)
                    document.CurrentPage.Graphics.DrawLine(this.ExteriorBorderPen, x, y, x + this.Width, y);
                this.firstRow = false;
            }
            else
            {
                if ((this.Borders & PdfBorderType.Horizontal) == PdfBorderType.Horizontal)
                    document.CurrentPage.Graphics.DrawLine(this.HorizontalBorderPen, x, y, x + this.Width, y);
            }

            // Where to start drawing
            double left = x;
            int i = 0;
            // c counts the columns still covered by a spanning cell. Those columns are skipped,
            // but i still advances so cell indexes keep matching column indexes. A row therefore
            // needs a cell for every column, spanned ones included.
            int c = 0;
            foreach (var col in this.columns)
            {
                if (c > 0)
                {
                    c--;
                    i++;
                    continue;
                }

                // Hidden columns get no border and no width, but they still use up a cell index.
                if (!col.Visible)
                {
                    i++;
                    continue;
                }

                // Draw vertical border
                if (i == 0)
                {
                    if ((this.Borders & PdfBorderType.ExteriorVertical) == PdfBorderType.ExteriorVertical)
                        document.CurrentPage.Graphics.DrawLine(this.ExteriorBorderPen, left, y, left, y + r.Height);
                }
                else
                {
                    if ((this.Borders & PdfBorderType.Vertical) == PdfBorderType.Vertical)
                        document.CurrentPage.Graphics.DrawLine(this.VerticalBorderPen, left, y, left, y + r.Height);
                }

                // Draw cell
                r.Cells(i).PrepareDraw(CellPadding, r, col);
                // The value returned is the number of following columns this cell covers. For
                // example, a ColSpan of 3 skips the next two columns.
                c = r.Cells(i).CalculateWidth(this, this.columns, i);
                // Cells never start a page break; only whole rows are moved by OnDraw.
                r.Cells(i).OnDraw(document, left, y, PdfFlowableDrawOption.Draw | PdfFlowableDrawOption.SkipPageControl);
                // The width is read after CalculateWidth, so a spanning cell moves left across all
                // the columns it covers.
                left += r.Cells(i).Width;
                i++;
            }
            // Right exterior edge, drawn at the end of the last visible cell.
            if ((this.Borders & PdfBorderType.ExteriorVertical) == PdfBorderType.ExteriorVertical)
                document.CurrentPage.Graphics.DrawLine(this.ExteriorBorderPen, left, y, left, y + r.Height);

        }
        #endregion
    }
}
