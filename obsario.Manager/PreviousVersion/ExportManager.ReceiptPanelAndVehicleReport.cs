/*
 * Builds a vehicle expense report as a PDF and renders single receipts into a flow document, using
 * the Mivoza.Pdf flow and graphics API. GetPDFVehicleReport loads the vehicle, its company and
 * currency, and queries the vehicle's expenses in a date range. It then draws, in order, a header,
 * a title, the expense list, a category summary, a tax summary when any report type has tax, the
 * vehicle documents and optionally the receipts. The page margins and the footer panel must be set
 * before StartDoc, and EndDoc must run before Save. The header, title and footer helpers each
 * return a self-contained table or panel. GetPanelJustif renders one receipt, either as an image
 * inside a one-cell table or by appending the receipt PDF's pages straight to the document.
 */
using System;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using obsario.Model;
using Mivoza.Pdf.Core;
using System.IO;
using ZendaNoFramework;
using obsario.Provider;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Collections.Generic;
using obsario.Services;
using System.Linq;
using obsario.Model.Enum;
using obsario.common;
using telveTor.Pdf.Pcl;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Builds a caption of the form "Reference.Id - category - amount - date[ - description]"
        /// and shows the receipt under it. For image receipts the returned table holds the caption
        /// and the image. For PDF receipts the pages are added directly to doc.Document and the
        /// returned table has no rows.
        /// </summary>
        private PdfFlowable GetPanelJustif(PdfFlowDocument doc, JustificatifPDFInfo nfo, string culture, int accountID, bool isRebillable = false)
        {
            var panelDetail = new PdfPanel();

            string trad = null;
            // The category translation is included only when the expense has a category.
            if (nfo.DisplayModel.Expense.ExpenseCategoryID != null)
            {
                trad = nfo.DisplayModel.CategoryTradCode;
            }

            var amount = nfo.DisplayModel.Expense.AmountTTC;
            // For rebillable output, MileageRebillablePrice wins when set. Otherwise AmountTTC
            // (null taken as 0) is multiplied by the company conversion rate and rounded to two
            // decimals, for example 12.345 × 1.1 = 13.5795 → 13.58.
            if (isRebillable)
            {
                amount = nfo.DisplayModel.MileageRebillablePrice ?? Math.Round((nfo.DisplayModel.Expense.AmountTTC ?? 0) * nfo.DisplayModel.CompanyConvertionRate, 2);
            }

            // First throws when the user's DateFormatID matches no known format. A null
            // ExpenseDate prints as the default DateTime.
            var txtOnJustificatif = nfo.DisplayModel.Expense.Reference + "." + nfo.Id + (trad != null ? " - " + translationProvider.GetUserTranslation(trad, culture, accountID) : "") + " - " + context.FormatAmount(connectedUser, amount, nfo.DisplayModel.Currency) + " - " + nfo.DisplayModel.Expense.ExpenseDate.GetValueOrDefault().ToString(this.appManager.DateFormats.First((df) => df.ID == connectedUser.DateFormatID).Format);
            if (!string.IsNullOrEmpty(nfo.DisplayModel.Expense.Description))
            {
                txtOnJustificatif = txtOnJustificatif + " - " + nfo.DisplayModel.Expense.Description;
            }
            panelDetail.Items.Add(new PdfText(txtOnJustificatif) {  Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
            panelDetail.Items.Add(new PdfHorizontalLine(0) { Margin = 3 });

            // The 30 points subtracted leave room for the caption and rule above the image. "Half"
            // and "Quarter" both halve the height, and "Quarter" also halves the width; any other
            // size keeps the full area. For example, with AvailableHeight 800, "Half" gives 370.
            var maxWidth = doc.Settings.AvailableWidh;
            var maxHeigth = doc.Settings.AvailableHeight - 30;
            switch (nfo.Justif.Size)
            {
                case "Half":
                    maxHeigth = doc.Settings.AvailableHeight / 2 - 30;
                    break;
                case "Quarter":
                    maxHeigth = doc.Settings.AvailableHeight / 2 - 30;
                    maxWidth = doc.Settings.AvailableWidh / 2 - 30;
                    break;
                case "Full":
                    break;
            }

            // A single column spanning the full width, so the panel occupies one full-width cell.
            var table = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 1 } });
            try
            {
                var imageService = DC.Resolve<IImageService>();
                // Image receipts are loaded as bytes through the image service and wrapped in a
                // memory stream.
                if (nfo.Justif.Document.Type == "Image")
                {
                    using (var m = new MemoryStream(imageService.LoadImage(nfo.Path)))
                    {
                        panelDetail.Items.Add(new PdfImageFlowable(m, maxWidth, maxHeigth));
                    }

                    var row = table.CreateRow();
                    row.Cells(0).Element = panelDetail;
                    table.AddRow(row);
                    table.AutoSizeRows();
                }
                else
                {
                    // Any non-image receipt is opened from nfo.Path as a PDF file. Each of its
                    // pages becomes one new page of the output, drawn as a form XObject.
                    using var pdfStream = new FileStream(nfo.Path, FileMode.Open, FileAccess.Read);
                    var pdff = new PdfFile(pdfStream);
                    // Extracts every page at once, so content[i] matches source page i.
                    var content = pdff.ExtractPageContent(0, pdff.PageCount - 1);
                    for (int i = 0; i < pdff.PageCount; i++)
                    {
                        var pdfPage = doc.Document.Pages.Add();
                        // Only the first imported page gets the caption at y=30 and a 0.5-point
                        // rule at y=43. The content itself always starts at y=45.
                        if (i == 0)
                        {
                            var font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
                            var brush = new PdfBrush();
                            pdfPage.Graphics.DrawString(txtOnJustificatif, font, brush, doc.Settings.HorizontalPageMargin / 2, 30);
                            var pen = new PdfPen(PdfRgbColor.Black, 0.5);
                            pdfPage.Graphics.DrawLine(pen, doc.Settings.HorizontalPageMargin / 2, 43, pdfPage.Width - doc.Settings.HorizontalPageMargin / 2, 43);
                        }
                        // Fits the page to the available width while keeping its aspect ratio,
                        // then shrinks it to the height if needed. For example, page 595×842 with
                        // a margin of 60 gives width 535; a 600×900 source (ratio 1.5) gives
                        // height 802.5 > 777, so height becomes 777 and width 518, centred at
                        // x=(595−518)/2=38.5.
                        var ratio = content[i].Height / content[i].Width;
                        var width = pdfPage.Width - doc.Settings.HorizontalPageMargin;
                        var height = width * ratio;
                        if (height > (pdfPage.Height - 65))
                        {
                            height = pdfPage.Height - 65;
                            width = height / ratio;
                        }
                        pdfPage.Graphics.DrawFormXObject(content[i], (pdfPage.Width - width) / 2, 45, width, height);
                    }
                }
            }
            catch (Exception)
            {
            }

            // Errors while loading or drawing the receipt are caught above, so the caller always
            // receives this table, possibly without rows.
            return table;
        }

        /// <summary>
        /// Returns the report in a rewound memory stream together with a sanitized file name.
        /// Non-administrators only see their own expenses.
        /// </summary>
        public ExportStream GetPDFVehicleReport(int vehicleID, DateTime from, DateTime to)
        {
            // First throws if the connected user's date format is not registered.
            var dateFormat = this.appManager.DateFormats.First((df) => df.ID == connectedUser.DateFormatID);

            appManager.GetAccount(connectedUser.AccountID);
            var vehicle = getVehicle(vehicleID);
            var company = this.companyProvider.Get(vehicle.CompanyID);
            var devise = this.appManager.Devises.First(d => d.ID == company.DeviseID).Sigle;

            var axes = axeProvider.GetAxes(vehicle.CompanyID);
            // Stores the company's "PaymentMethod" specific axis in the paymentAxe field, or null
            // when the company has none.
            this.paymentAxe = axes.FirstOrDefault(a => a.Type == "Specific" && a.SpecificCode == "PaymentMethod");

            MemoryStream stream = new MemoryStream();

            // The name is built as the date, then the model, then the brand. Model and brand are
            // lowercased, stripped of diacritics, have invalid filename characters replaced by
            // '-', are truncated to 50 characters and have dots turned into underscores, for
            // example "yyyyMMdd_OBSARIO_Vehicle_ab_c_xyz.pdf" for model "Ab.C" and brand "Xyz".
            var filename = DateTime.Now.ToString("yyyyMMdd") + "_OBSARIO_Vehicle_" + CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate(CommonHelper.RemoveDiacritics(vehicle.Modele.ToLower()), (current, c) => current.Replace(c, '-')), 50).Replace('.', '_') + "_" + CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate(CommonHelper.RemoveDiacritics(vehicle.Marque.ToLower()), (current, c) => current.Replace(c, '-')), 50).Replace('.', '_') + ".pdf";

            using (var doc = new PdfFlowDocument())
            {
                ExpenseQueryOptions options = new ExpenseQueryOptions()
                {
                    VehicleID = vehicleID,
                    DateMin = from,
                    DateMax = to
                };

                // Without account administration rights, the query is restricted to the connected
                // user's expenses.
                if (!connectedUser.UserRole.CanAdministrateAccount)
                {
                    options.UserID = connectedUser.ID;
                }

                var expenses = expenseManager.GetExpenseViews(options);

                if (expenses != null)
                {
                    // Sorts by date, then by the number after the reference's first character, so
                    // on the same date "E9" comes before "E12". This requires every reference to
                    // be one character followed by digits.
                    expenses = expenses.OrderBy(e => e.Date).ThenBy(e => int.Parse(e.Reference.Substring(1))).ToList();
                }

                // True when at least one distinct report type among the expenses has TaxActivated
                // set to true. A report type the provider does not return counts as untaxed.
                bool hasTax = expenses.Select(e => e.ReportTypeID).Distinct().Select(s => DC.Resolve<IReportTypeProvider>().Get(s)?.TaxActivated).Any(ta => ta == true);

                doc.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal);
                // Margins are computed before StartDoc. The bottom panel carries the page-number
                // placeholders used on every page.
                doc.PageMarginTop = this.getPDFMarginTopPanel(doc, connectedUser.Culture, dateFormat);
                doc.PageMarginBottom = this.getPDFVehicleMarginBottomPanel(doc, connectedUser.Culture);
                doc.StartDoc();

                doc.Draw(this.getPDFVehicleHeader(doc, connectedUser.Culture, expenses, vehicle, dateFormat));
                doc.Draw(new PdfSpace(20));
                doc.Draw(this.getPDFVehicleTitle(doc, connectedUser.Culture, from, to, dateFormat));
                doc.Draw(new PdfSpace(20));
                doc.Draw(this.getPDFVehicleExpenseList(doc, connectedUser.Culture, expenses, hasTax, dateFormat, devise));
                doc.Draw(new PdfSpace(20));

                //Double synthese
                PdfPanel p1 = new PdfPanel();
                // The category summary and a 20-point space sit in one auto-sized cell, so they
                // are laid out as a single block.
                PdfTable table = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 1 } });
                table.CellPadding = new PdfPadding(0);

                PdfPanel panel_1 = new PdfPanel();
                panel_1.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_CATEGORY_SUMMARIZE", connectedUser.Culture)) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
                panel_1.Items.Add(new PdfSpace(2));
                panel_1.Items.Add(this.GetPDFVehicleSyntheseCategorie(doc, connectedUser.Culture, expenses, hasTax, company.AccountID, devise));

                p1.Items.Add(panel_1);
                p1.Items.Add(new PdfSpace(20));

                var row = table.CreateRow();
                row.Cells(0).Element = p1;
                row.AutoSize();
                table.AddRow(row);

                doc.Draw(table);

                PdfRow rowSynthTaxe = null;
                PdfTable tableSynthTaxe = null;

                // With tax, the summary goes in the left 49% column, next to a 2% gutter and an
                // empty right column. Without tax, an empty two-column row is still drawn.
                if (hasTax)
                {
                    tableSynthTaxe = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 0.49 }, new PdfColumn { Width = 0.02 }, new PdfColumn { Width = 0.49 } });
                    tableSynthTaxe.CellPadding = new PdfPadding(0);
                    rowSynthTaxe = tableSynthTaxe.CreateRow();

                    panel_1 = new PdfPanel();
                    panel_1.Items.Add(new PdfText(string.Format(translationProvider.GetAppTranslation("PDF_TAXE_SUMMARIZE", connectedUser.Culture), translationProvider.GetAppTranslation("TAXES", connectedUser.Culture))) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
                    panel_1.Items.Add(new PdfSpace(2));
                    panel_1.Items.Add(this.getPDFVehicleSyntheseTaxe(doc, connectedUser.Culture, expenses, connectedUser.AccountID, company.ID, devise));
                    rowSynthTaxe.Cells(0).Element = panel_1;
                }
                else
                {
                    tableSynthTaxe = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 0.5 }, new PdfColumn { Width = 0.5 } });
                    tableSynthTaxe.CellPadding = new PdfPadding(0);
                    rowSynthTaxe = tableSynthTaxe.CreateRow();
                }

                rowSynthTaxe.AutoSize();
                tableSynthTaxe.AddRow(rowSynthTaxe);

                doc.Draw(tableSynthTaxe);

                this.drawVehicleDocuments(doc, vehicle, dateFormat.Format);

                // Receipts are appended only when the expenses have at least one receipt and the
                // user's ShowProofs parameter is exactly the string "true".
                if (expenses.Sum(o => o.ReceiptCount) > 0 && connectedUser.GetParameter(UserParameters.ShowProofs) == "true")
                {
                    this.drawJustificatifs(doc, expenses, connectedUser.Culture, connectedUser.AccountID, false);
                }

                // EndDoc finishes the layout before Save writes it. The memory stream outlives the
                // document's using block.
                doc.EndDoc();

                doc.Save(stream);
            }

            // Rewound so the caller reads the PDF from its first byte.
            stream.Position = 0;

            return new ExportStream { Stream = stream, Filename = CommonHelper.SanitizeFilename(filename) };
        }

        /// <summary>
        /// Footer: a dim-gray 0.5-point rule across the available width, over a row with the report
        /// title on the left and the translated page counter on the right.
        /// </summary>
        private PdfPanel getPDFVehicleMarginBottomPanel(PdfFlowDocument doc, string culture)
        {
            var table = new PdfTable(doc, new PdfColumn[] {
                new PdfColumn { Width = 0.5 },
                new PdfColumn { Width = 0.5, HorizontalAlign = PdfStringHorizontalAlign.Right }
            });

            table.FontBrush = new PdfBrush(PdfRgbColor.DimGray);

            var row = table.CreateRow();
            // The "[PAGE]/[PAGECOUNT]" tokens are inserted into the translated page text as a
            // literal string.
            row.Cells(1).Text = string.Format(this.translationProvider.GetAppTranslation("PDF_PAGE", culture), "[PAGE]/[PAGECOUNT]");
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_VEHICLE_REPORT_TITLE", culture);
            row.AutoSize();
            table.AddRow(row);

            var panel = new PdfPanel();

            panel.Items.Add(new PdfHorizontalLine(0)
            {
                Width = doc.Settings.AvailableWidh,
                Pen = new PdfPen(PdfRgbColor.DimGray, 0.5)
            });

            panel.Items.Add(table);

            return panel;
        }

        /// <summary>
        /// Left cell: "Brand Model - Company (plate)" plus the last recorded mileage. Right cell:
        /// the company logo when available.
        /// </summary>
        private PdfTable getPDFVehicleHeader(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, obsario.Model.VehiculeModel vehicle, DateFormatModel dateFormat)
        {
            var headerText = vehicle.Marque + " " + vehicle.Modele;
            var tImmat = vehicle.Immatriculation;

            var company = companyProvider.Get(vehicle.CompanyID);

            headerText = headerText + " - " + company.Name;

            if (!string.IsNullOrEmpty(tImmat))
            {
                headerText = headerText + " (" + tImmat + ")";
            }

            var table = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 0.6 }, new PdfColumn { Width = 0.4 } });

            PdfPanel panel = new PdfPanel();
            panel.Items.Add(new PdfText(headerText) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeNormal) });

            string mileage = translationProvider.GetAppTranslation("NONE", culture);
            // Fuel expenses with a mileage, newest first. Expenses without a date sort after dated
            // ones in descending order.
            var lastEM = expenseList.Where(e => e.CategoryType == "Fuel" && !string.IsNullOrEmpty(e.FuelMileage)).OrderByDescending(e => e.Date).ToList();

            if (lastEM.Any())
            {
                var distance = connectedUser.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);

                var em = lastEM.First();

                // The report and its affected user provide the report name and display name shown
                // next to the mileage.
                var r = reportProvider.Get(em.ReportID);
                var u = this.userProvider.GetUser(r.AffectedUserID, true);

                if (em.Date.HasValue)
                {
                    mileage = em.FuelMileage + " " + distance + " (" + em.Date.Value.ToString(dateFormat.Format) + " - " + em.Line1 + " - " + r.Name + " [" + u.DisplayName() + "])";
                }
                else
                {
                    mileage = em.FuelMileage + " " + distance + " (" + em.Line1 + " - " + r.Name + " [" + u.DisplayName() + "])";
                }
            }

            panel.Items.Add(new PdfText(string.Format(translationProvider.GetAppTranslation("PDF_VEHICLE_REPORT_LAST_MILEAGE", culture), mileage)));

            var row = table.CreateRow();
            row.Cells(0).Element = panel;

            // The logo is drawn only when the company has a LogoID, the document record exists,
            // its file name is not empty and the file exists. A ".png" ending selects PngImage,
            // and anything else PdfTransparentImage. The logo is bounded to 200×80 and
            // right-aligned.
            if (!string.IsNullOrEmpty(company.LogoID))
            {
                var doc2 = documentProvider.Get(company.LogoID);
                if (doc2 != null && doc2.Filename != string.Empty && context.FileSystem.FileExists(doc2.Filename, false))
                {
                    using (FileStream fsLogo = new FileStream(context.FileSystem.NativePath(doc2.Filename, false), FileMode.Open, FileAccess.Read))
                    {
                        var type = PdfImageType.PdfTransparentImage;
                        if (doc2.Filename.ToLower().EndsWith("png"))
                        {
                            type = PdfImageType.PngImage;
                        }
                        row.Cells(1).Element = new PdfImageFlowable(fsLogo, 200, 80, type) { HorizontalAlign = PdfStringHorizontalAlign.Right };
                    }
                }
            }

            table.AddRow(row);
            table.AutoSizeRows();

            return table;
        }

        /// <summary>
        /// Two centred rows: the title in 24-point bold, then the "from – to" subtitle in 12-point
        /// italic, both dates using the user's format.
        /// </summary>
        private PdfTable getPDFVehicleTitle(PdfFlowDocument doc, string culture, DateTime from, DateTime to, DateFormatModel dateFormat)
        {
            var table = new PdfTable(doc, new PdfColumn[] {
                new PdfColumn { Width = 1, HorizontalAlign = PdfStringHorizontalAlign.Center }
            });

            table.Borders = PdfBorderType.None;
            table.Width = 400;
            // Centres the fixed 400-point table, for example (515 − 400) / 2 = 57.5 when the
            // available width is 515.
            table.Left = (doc.Settings.AvailableWidh - table.Width) / 2;

            var row = table.CreateRow();
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_VEHICLE_REPORT_TITLE", culture);
            row.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, 24);
            table.AddRow(row);

            string txt = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), from.ToString(dateFormat.Format), to.ToString(dateFormat.Format));

            row = table.CreateRow();
            row.Cells(0).Text = txt;
            // Each row carries its own font, so this setting only affects the subtitle row.
            row.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaItalic, 12);
            table.AddRow(row);

            table.AutoSizeRows();

            return table;
        }
    }
}
