/*
 * Builds two pieces of a PDF export with the Mivoza flow-document API: a tax summary table grouped
 * by rate, and the pages that show a vehicle's attached documents. The summary gathers leaf
 * expenses and child expense lines by category. It converts each nonzero-rate tax into company
 * currency, works out its recoverable share, and adds the figures into one row per rate plus a
 * total row. The summary table is returned for the caller to place, while drawVehicleDocuments
 * draws into the document itself. In that path, images flow into the document as sized panels, and
 * PDF attachments are copied page by page onto pages added directly to the underlying document.
 */
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager
    {
        private PdfTable getPDFVehicleSyntheseTaxe(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, int accountID, int companyID, string companyCurrency)
        {
            var companyCountry = companyProvider.GetCompanyCountry(companyID);

            // Columns take 40/30/30 of the width: tax rate, converted tax amount and recoverable
            // amount.
            var syntheseTable = new PdfTable(doc,
                              new PdfColumn() { Width = 0.4 },
                              new PdfColumn() { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right },
                              new PdfColumn() { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right });
            syntheseTable.Borders = PdfBorderType.Square;

            var headerFnt = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeLarge);
            var r = syntheseTable.CreateRow();
            r.Font = headerFnt;
            r.VerticalAlign = PdfStringVerticalAlign.Middle;
            r.Backcolor = PdfRgbColor.LightGray;
            // The PDF_TAXE_RATE translation acts as a format string, and the TAXES translation
            // fills its placeholder.
            r.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_TAXE_RATE", culture), translationProvider.GetAppTranslation("TAXES", culture));
            r.Cells(1).Text = translationProvider.GetAppTranslation("AMOUNT", culture);
            r.Cells(2).Text = translationProvider.GetAppTranslation("PDF_TAXE_RECOVERABLE", culture);
            syntheseTable.AddHeaderRow(r);
            r.AutoSize(4);

            var sourceTaxes = new List<ExpenseTaxeModel>();
            // Categories come from leaf expenses (those with no children) and from the children of
            // split expenses. The second set is merged in only where Contains finds no equal
            // entry, so a category used by both is listed once.
            var categories = categoryProvider.GetCategories(expenseList.Where(e => e.Childs.Count == 0).Select(e => (int?)e.CategoryID).Distinct(), false);
            foreach (var c in categoryProvider.GetCategories(expenseList.SelectMany(e => e.Childs).Select(c => (int?)c.CategoryID).Distinct(), false))
            {
                if (!categories.Contains(c))
                {
                    categories.Add(c);
                }
            }

            // Items are leaf expenses plus child lines, ordered by category. A parent with
            // children contributes only its matching children. A leaf with a different category
            // reaches the else branch but adds nothing, because its child list is empty.
            var items = new List<ExpenseDisplayModel>();
            foreach (var categ in categories)
            {
                foreach (var e in expenseList)
                {
                    if (e.Childs.Count == 0 && e.CategoryID == categ.ID)
                    {
                        items.Add(e);
                    }
                    else
                    {
                        items.AddRange(e.Childs.Where(child => child.CategoryID == categ.ID));
                    }
                }
            }

            // Zero-rate taxes are dropped, and a tax equal to one already gathered is kept once.
            var taxes = new List<ExpenseTaxeModel>();
            foreach (var taxe in items.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
            {
                if (!taxes.Contains(taxe))
                {
                    taxes.Add(taxe);
                }
            }

            // sourceTaxes holds one aggregate per distinct rate: Amount accumulates the converted
            // tax, and AmountTTC is reused to accumulate the recoverable part.
            foreach (var taxe in taxes)
            {
                var auxTaxe = sourceTaxes.Where(t => t.Rate == taxe.Rate).FirstOrDefault();
                // The owning expense is looked up by ID among the gathered items. When none
                // matches, coef takes its type's default and category stays null.
                var expense = items.Where(el => el.ID == taxe.ExpenseID);
                var coef = expense.Select(e => e.CompanyConvertionRate).FirstOrDefault();
                ExpenseCategoryModel category = null;
                if (expense.FirstOrDefault() != null)
                {
                    category = categories.Where(c => c.ID == expense.FirstOrDefault().CategoryID).FirstOrDefault();
                }

                #region tax récupérable si liée à la flotte
                // Categories flagged as special fuel take their recover rate from the vehicle on
                // the fully loaded expense and the company's country. Other categories use their
                // own TaxRecoverRate.
                var isSpecFuel = false;
                if (expense.FirstOrDefault() != null)
                    isSpecFuel = category.TaxRecoverRateIsSpecFuel;

                decimal? taxRecoverRate = null;
                if (isSpecFuel)
                {
                    var e = expenseManager.GetExpense(expense.FirstOrDefault().ID);

                    if (e.FuelVehiculeID.HasValue && companyCountry != null)
                        taxRecoverRate = expenseProvider.GetTaxRecoverRate(accountID, e.FuelVehiculeID.Value, companyCountry.ID);

                }
                else if(category != null)
                {
                    taxRecoverRate = category.TaxRecoverRate;
                }

                // A missing rate (no fuel vehicle, no company country, no matched category or a
                // null rate) counts as nothing recoverable.
                if (taxRecoverRate == null)
                    taxRecoverRate = 0;
                #endregion

                // reimbursedRate scales the tax by the share of the expense actually reimbursed,
                // and it stays 1 without a computed reimbursement or a positive total. Example: 80
                // reimbursed out of 120 gives 0.6667.
                decimal reimbursedRate = 1;
                if (expense.FirstOrDefault() != null && expense.FirstOrDefault().AmountReimbursedCalculated != null && expense.First().AmountTTC > 0)
                    reimbursedRate = (expense.FirstOrDefault().AmountReimbursedCalculated / expense.First().AmountTTC).Value;
                var amount = taxe.Amount * coef;
                // Example: a tax of 20 at coef 1, with a reimbursed share of 80/120 and a recover
                // rate of 0.8, gives 20 × 0.6667 × 0.8 = 10.6667, stored as 10.67. This per-tax
                // rounding uses Math.Round's default midpoint mode (to even), unlike the
                // away-from-zero rounding used for display.
                decimal recoverable = (reimbursedRate * amount) * taxRecoverRate.Value;
                decimal amountTTc = Math.Round(recoverable, 2);

                if (auxTaxe == null)
                {
                    sourceTaxes.Add(new ExpenseTaxeModel() { Amount = amount, Rate = taxe.Rate, AmountTTC = amountTTc });
                }
                else
                {
                    auxTaxe.Amount += amount;
                    auxTaxe.AmountTTC += amountTTc;
                }
            }

            // One row per distinct rate, highest first. The format shows 0.2 as 20% and 0.055 as
            // 5.5%.
            foreach (var taxe in sourceTaxes.OrderByDescending(t => t.Rate))
            {
                r = syntheseTable.CreateRow();
                r.VerticalAlign = PdfStringVerticalAlign.Middle;
                r.Cells(0).Text = taxe.Rate.ToString("0.##%");
                r.Cells(1).Text = ExtentionsService.Amount(connectedUser, DC, Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero), companyCurrency);
                r.Cells(2).Text = ExtentionsService.Amount(connectedUser, DC, Math.Round(taxe.AmountTTC.Value, 2, MidpointRounding.AwayFromZero), companyCurrency);
                syntheseTable.AddRow(r);
                r.AutoSize(0);
            }
            
            // The total row fills only the recoverable column, in a slightly larger font, with the
            // sum of the already rounded per-rate recoverable amounts.
            r = syntheseTable.CreateRow();
            r.Font = headerFnt;
            r.Backcolor = PdfRgbColor.LightGray;
            r.Cells(2).Text = ExtentionsService.Amount(connectedUser, DC, Math.Round(sourceTaxes.Sum(t => t.AmountTTC.Value), 2, MidpointRounding.AwayFromZero), companyCurrency);
            r.Cells(2).Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeLarge + 1);

            syntheseTable.AddRow(r);
            r.AutoSize(0);

            return syntheseTable;
        }

        /// <summary>
        /// Insurance certificates get the full available height, and every other type gets half.
        /// </summary>
        private string getVehicleDocumentSize(string type)
        {
            if (type == "InsuranceCertificate")
                return "Full";
            else
                return "Half";
        }

        private void drawVehicleDocuments(PdfFlowDocument doc, VehiculeModel vehicle, string dateFormat)
        {
            var vehicleDocuments = new List<VehicleDocumentInfo>();
            // Documents are taken newest upload first. Entries without a document record are
            // skipped, as are those whose file exists neither under its stored name nor with .pdf
            // appended. When both files exist, the stored name wins.
            foreach (var d in vehicle.VehiculeDocuments.Where(d => d.Document != null).OrderByDescending(d => d.Document.UploadDate))
            {
                var dcmt = d.Document;
                if (context.FileSystem.FileExists(dcmt.Filename, false) || context.FileSystem.FileExists(dcmt.Filename + ".pdf", false))
                {
                    vehicleDocuments.Add(new VehicleDocumentInfo()
                    {
                        VehiculeDocument = d,
                        Path = context.FileSystem.NativePath(context.FileSystem.FileExists(dcmt.Filename, false) ? dcmt.Filename : dcmt.Filename + ".pdf", false),
                        Size = getVehicleDocumentSize(d.Type)
                    });
                }
            }

            // A non-PDF first document starts on a fresh page. PDF attachments add their own
            // pages, so later a new page is forced only when moving from a PDF back to a flowed
            // document.
            if (vehicleDocuments.Count > 0 && vehicleDocuments[0].VehiculeDocument.Document.Type != "Pdf")
            {
                doc.NewPage();
            }

            for (int i = 0; i < vehicleDocuments.Count; i++)
            {
                if (i > 0 && vehicleDocuments[i].VehiculeDocument.Document.Type != "Pdf" && vehicleDocuments[i - 1].VehiculeDocument.Document.Type == "Pdf")
                {
                    doc.NewPage();
                }

                var vd = vehicleDocuments[i];
                // Quarter-size documents are laid out two per row. When the next one is also
                // quarter-size, it fills the right cell and the loop index skips past it.
                if (vd.Size == "Quarter")
                {
                    var quarterTable = new PdfTable(doc, new PdfColumn() { Width = 0.5 }, new PdfColumn() { Width = 0.5 });
                    quarterTable.CellPadding = new PdfPadding(0);
                    var r = quarterTable.CreateRow();
                    r.Cells(0).Element = GetPanelVehicleDocument(doc, vd, dateFormat);

                    if (vehicleDocuments.Count > i + 1 && vehicleDocuments[i + 1].Size == "Quarter")
                    {
                        r.Cells(1).Element = GetPanelVehicleDocument(doc, vehicleDocuments[i + 1], dateFormat);
                        i += 1;
                    }

                    r.AutoSize(0);
                    quarterTable.AddRow(r);
                    doc.Draw(quarterTable);
                }
                else
                {
                    doc.Draw(GetPanelVehicleDocument(doc, vd, dateFormat));
                }
            }
        }

        /// <summary>
        /// For image documents, returns a single-column table holding the caption panel and the
        /// image. For any other type, the file is opened as a PDF and its pages are drawn on pages
        /// added directly to the document, so the returned table has no rows.
        /// </summary>
        private PdfFlowable GetPanelVehicleDocument(PdfFlowDocument doc, VehicleDocumentInfo vd, string dateFormat)
        {
            var panel = new PdfPanel();

            var culture = connectedUser.Culture;
            // The template's {{date}}, {{type}} and {{comment}} placeholders take the formatted
            // upload date, the translated document type (key suffix upper-cased) and the document
            // comment.
            var docInfo = translationProvider.GetAppTranslation("VEHICLE_DOCUMENT_COMMENT_INFO", culture)
                .Replace("{{date}}", vd.VehiculeDocument.Document.UploadDate.ToString(dateFormat))
                .Replace("{{type}}", translationProvider.GetAppTranslation("VEHICLE_DOCUMENT_TYPE_" + vd.VehiculeDocument.Type.ToUpper(), culture))
                .Replace("{{comment}}", vd.VehiculeDocument.Comment);

            panel.Items.Add(new PdfText(docInfo) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeLarge) });
            panel.Items.Add(new PdfHorizontalLine(0) { Margin = 3 });

            // Full size uses the whole available width and the available height minus 30 for the
            // caption. Half halves the height, and Quarter halves both; each halved value is
            // reduced by 30.
            int width = doc.Settings.AvailableWidh, height = doc.Settings.AvailableHeight - 30;
            switch (vd.Size)
            {
                case "Half":
                    height = doc.Settings.AvailableHeight / 2 - 30;
                    break;
                case "Quarter":
                    height = (doc.Settings.AvailableHeight / 2) - 30;
                    width = (doc.Settings.AvailableWidh / 2) - 30;
                    break;
                default:
                    break;
            }

            var table = new PdfTable(doc, new PdfColumn() { Width = 1 });
            try
            {
                var imageService = base.DC.Resolve<IImageService>();
                if (vd.VehiculeDocument.Document.Type == "Image")
                {
                    // The image is scaled into the width and height chosen above.
                    using (var stream = new MemoryStream(imageService.LoadImage(vd.Path)))
                        panel.Items.Add(new PdfImageFlowable(stream, width, height) { });
                    var r1 = table.CreateRow();
                    r1.Cells(0).Element = panel;
                    table.AddRow(r1);
                    table.AutoSizeRows(0);
                }
                else
                {
                    // All pages are extracted as form objects before any of them is drawn.
                    var file = new PdfFile(new FileStream(vd.Path, FileMode.Open, FileAccess.Read));
                    var pageCount = file.PageCount;
                    var pages = file.ExtractPageContent(0, file.PageCount - 1);
                    for (int i = 0; i < pageCount; i++)
                    {
                        var page = doc.Document.Pages.Add();
                        // Only the first copied page carries the caption at y 30 and a rule at y
                        // 43, both inset by half the horizontal margin.
                        if (i == 0)
                        {
                            var fnt = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeLarge);
                            var brsh = new PdfBrush();
                            page.Graphics.DrawString(docInfo, fnt, brsh, doc.Settings.HorizontalPageMargin / 2, 30);

                            var pen = new PdfPen(PdfRgbColor.Black, 0.5);
                            page.Graphics.DrawLine(pen, doc.Settings.HorizontalPageMargin / 2, 43, page.Width - (doc.Settings.HorizontalPageMargin / 2), 43);
                        }


                        // Each page is fitted to the page width less the margin, keeping its
                        // aspect ratio, and is shrunk if it is taller than the page height minus
                        // 65. Example: ratio 2 on a 595 by 842 page with a 60 margin gives width
                        // 535 and height 1070, capped to 777 with width 388.5.
                        double ratio = pages[i].Height / pages[i].Width;
                        double imageWidth = page.Width - doc.Settings.HorizontalPageMargin;
                        double imageHeight = imageWidth * ratio;

                        if (imageHeight > (page.Height - 65))
                        {
                            imageHeight = page.Height - 65;
                            imageWidth = imageHeight / ratio;
                        }

                        // Centred horizontally, with its top at 45, just below the caption rule.
                        page.Graphics.DrawFormXObject(pages[i], (page.Width - imageWidth) / 2, 45, imageWidth, imageHeight);
                    }
                }
            }
            catch (Exception)
            {
                //Try to read the pdf document maybe encrypted or damaged
            }

            // After a swallowed failure, the table is returned as far as it was built, so an image
            // that failed to load leaves it without a row.
            return table;
        }

    }
}
