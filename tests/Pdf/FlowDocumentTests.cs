/*
 * Tests a PDF flow-layout library. The report helper builds a document with a page-number footer,
 * lets each test draw into it, saves it and hands back the stream. Most tests then reopen the
 * bytes with PdfPig and check page counts, word text and positions, or image bounds. The picture
 * test builds its document directly with AddPictureAsNewPage and ToMemoryStream. The rendering
 * test reloads the saved PDF into the library's own fixed document, renders page one to PNG and
 * checks pixels with ImageSharp.
 */
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using telveTor.Pdf.Pcl;
using Xunit;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace obsario.Tests.Pdf;

public class FlowDocumentTests
{
    static MemoryStream report(Action<PdfFlowDocument> fill)
    {
        var ms = new MemoryStream();
        using (var doc = new PdfFlowDocument())
        {
            // The [PAGE] and [PAGECOUNT] placeholders come back filled in on every page, which the
            // table test reads as "Page 1 / 2" and "Page 2 / 2".
            doc.PageMarginBottom = new PdfText("Page [PAGE] / [PAGECOUNT]") { HorizontalAlign = PdfStringHorizontalAlign.Right };
            doc.StartDoc();
            fill(doc);
            doc.EndDoc();
            doc.Save(ms);
        }
        // Rewound so a caller that reads the stream starts at its first byte rather than at the
        // end, where Save left it.
        ms.Position = 0;
        return ms;
    }

    [Fact]
    public void A_report_table_flows_over_pages_and_reads_back()
    {
        var ms = report(doc =>
        {
            doc.Draw(new PdfText("Expense report") { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, 16) });
            // Column widths are fractions of the table width, 0.7 and 0.3 here, and the amount
            // column is right-aligned.
            var table = new PdfTable(doc, new PdfColumn { Width = 0.7 }, new PdfColumn { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right }) { Borders = PdfBorderType.All };
            var header = table.CreateRow();
            header.Cells(0).Text = "Description";
            header.Cells(1).Text = "Amount";
            // Registered as a header rather than added as a row, which is what makes it repeat on
            // the second page.
            table.AddHeaderRow(header);
            // Sixty rows are enough to run past the first page but not past a second, so the test
            // can assert exactly two pages.
            for (var i = 1; i <= 60; i++)
            {
                var row = table.CreateRow();
                row.Cells(0).Text = "Taxi " + i;
                row.Cells(1).Text = i + ",00";
                table.AddRow(row);
            }
            table.AutoSizeRows();
            doc.Draw(table);
        });

        using var pdf = PigDocument.Open(ms.ToArray());
        Assert.Equal(2, pdf.NumberOfPages);
        var first = string.Join(" ", pdf.GetPage(1).GetWords().Select(w => w.Text));
        var second = string.Join(" ", pdf.GetPage(2).GetWords().Select(w => w.Text));
        Assert.Contains("Expense report", first);
        Assert.Contains("Taxi 1 1,00", first);
        Assert.Contains("Page 1 / 2", first);
        // The header row is repeated on the page the table continues on.
        Assert.Contains("Description Amount", second);
        Assert.Contains("Taxi 60 60,00", second);
        Assert.Contains("Page 2 / 2", second);
    }

    [Fact]
    public void A_cell_spanning_two_columns_leaves_the_third_column_drawn()
    {
        var ms = report(doc =>
        {
            // The fractions add up to 1: with a 535-point table the first two columns are 133.75
            // points each and the third is 267.5.
            var table = new PdfTable(doc, new PdfColumn { Width = 0.25 }, new PdfColumn { Width = 0.25 }, new PdfColumn { Width = 0.5 });
            var row = table.CreateRow();
            row.Cells(0).Text = "Spanning";
            // Cell 0 now covers columns 0 and 1, and cell 1 is left empty; cell 2 must still start
            // at the third column's own offset.
            row.Cells(0).ColSpan = 2;
            row.Cells(2).Text = "Third";
            table.AddRow(row);
            table.AutoSizeRows();
            doc.Draw(table);
        });

        using var pdf = PigDocument.Open(ms.ToArray());
        var third = pdf.GetPage(1).GetWords().Single(w => w.Text == "Third");
        // Column 3 starts half way across the 535-point table: 30 + 267.5, plus the 2-point padding.
        Assert.Equal(299.5, third.BoundingBox.Left, 0.5);
    }

    [Fact]
    public void A_block_too_tall_at_its_panel_width_moves_whole_to_the_next_page()
    {
        var ms = report(doc =>
        {
            // With a 782-point content area, this 730-point space leaves 52 points on page one
            // (782 - 730).
            doc.Draw(new PdfSpace(730));
            // The outer panel's 150-point width forces the texts to wrap. Nesting them in one
            // inner block makes them a single unit that moves to the next page together.
            var panel = new PdfPanel { Width = 150 };
            var block = new PdfPanel();
            block.Items.Add(new PdfText("Hotel night in Lyon with breakfast and parking included"));
            block.Items.Add(new PdfText("Taxi from the railway station to the hotel in the old town"));
            panel.Items.Add(block);
            doc.Draw(panel);
        });

        using var pdf = PigDocument.Open(ms.ToArray());
        // The block is three lines a text at 150 points, too tall for the 52 points left on the first page.
        var second = string.Join(" ", pdf.GetPage(2).GetWords().Select(w => w.Text));
        // Both texts must be found on page two, which shows the block was not split across the
        // break.
        Assert.Contains("Hotel", second);
        Assert.Contains("Taxi", second);
    }

    [Fact]
    public void Pictures_taken_for_a_receipt_become_one_page_each()
    {
        using var doc = new PdfFlowDocument();
        foreach (var color in new[] { Color.Red, Color.Blue })
        {
            using var picture = new MemoryStream();
            // A 300 x 400 picture has a 3:4 ratio. It is encoded to JPEG in memory and rewound
            // before the document reads it.
            using (var image = new Image<Rgb24>(300, 400, color.ToPixel<Rgb24>())) image.SaveAsJpeg(picture);
            picture.Position = 0;
            doc.AddPictureAsNewPage(picture);
        }

        using var ms = doc.ToMemoryStream();
        using var pdf = PigDocument.Open(ms.ToArray());
        Assert.Equal(2, pdf.NumberOfPages);
        var image1 = Assert.Single(pdf.GetPage(1).GetImages());
        // Fitted into the 535 x 782 content area with the 3:4 ratio kept.
        Assert.Equal(535, image1.Bounds.Width, 0.5);
        // The width is the limit: 535 / 300 ≈ 1.783, and 400 × 1.783 ≈ 713.3, which stays under
        // the 782-point height.
        Assert.Equal(713.3, image1.Bounds.Height, 0.5);
        Assert.Single(pdf.GetPage(2).GetImages());
    }

    [Fact]
    public void A_report_page_renders_to_an_image()
    {
        var ms = report(doc => doc.Draw(new PdfText("RECEIPT") { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, 40) }));
        // The saved bytes are reloaded into the library's fixed document because the renderer
        // works on its pages.
        var pdf = new Mivoza.Pdf.PdfFixedDocument(ms);

        using var png = new MemoryStream();
        // At 72 DPI one pixel is one point, so an A4 page of 595 x 842 points becomes a 595 x 842
        // image.
        new PdfPageRenderer(pdf.Pages[0]).ConvertPageToImage(png, PdfPageImageFormat.Png, new PdfRendererSettings { DpiX = 72, DpiY = 72 });

        png.Position = 0;
        using var image = Image.Load<Rgb24>(png);
        Assert.Equal((595, 842), (image.Width, image.Height));
        // The title is drawn black in the top-left corner; the rest of the paper stays white.
        Assert.True(image[40, 45].R < 64);
        Assert.Equal(new Rgb24(255, 255, 255), image[400, 400]);
    }
}
