/*
 * Builds vehicle-related PDF content and a CSV export of an expense report for the export manager.
 * The tax summary method groups the taxes of expenses in the given categories by rate, works out
 * the recoverable share of each, and returns a table for the caller to place. drawVehicleDocuments
 * collects a vehicle's stored files and asks GetPanelVehicleDocument to render each one. Images
 * come back as panels that are drawn through the flow, while PDF files are copied page by page
 * straight into the underlying document. GetCSV writes one row per top-level expense of a report
 * into an in-memory stream, and GetReceipts hands a report ID to the document provider.
 */
using telveTor.Pdf.Pcl;
using telveTor.Pdf.Pcl.Enums;
using telveTor.Pdf.Pcl.Resources.EmbededFonts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using obsario.common.CsvHelper;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.LowLevel;
using Mivoza.Pdf.TypeFaces.TrueType;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns a three-column table with one row per distinct tax rate (amount and recoverable
        /// amount, in company currency) plus a closing row holding the total recoverable amount.
        /// </summary>
        private PdfTable getPDFVehicleSyntheseTaxe(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, List<ExpenseCategoryModel> categs, int accountID, int companyID, string companyCurrency)
        {
            CountryModel companyCountry = null;

            // The company country is looked up once per company ID and kept in
            // companiesCountriesCache for later calls; it is only needed for the fuel-specific
            // recovery rate below.
            if (companiesCountriesCache.ContainsKey(companyID))
            {
                companyCountry = companiesCountriesCache[companyID];
            }
            else
            {
                companyCountry = companyProvider.GetCompanyCountry(companyID);
                companiesCountriesCache.Add(companyID, companyCountry);
            }

            // Column widths are fractions of the table width and add up to 1.
            PdfTable table = new PdfTable(doc, new[]{
                new PdfColumn { Width = 0.4 }, // Taux
                new PdfColumn { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right }, // Montant
                new PdfColumn { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right } // Montant Recuperable
            });
            table.Borders = PdfBorderType.Rows;
            var f2 = obsario.common.Helpers.PdfHelper.GetFont(10, true, false, false);
            var header = table.CreateRow();
            header.Font = f2;
            header.VerticalAlign = PdfStringVerticalAlign.Middle;
            header.Backcolor = PdfRgbColor.LightGray;
            header.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_TAXE_RATE",culture), translationProvider.GetAppTranslation("TAXES",culture));
            header.Cells(1).Text = translationProvider.GetAppTranslation("AMOUNT",culture);
            header.Cells(2).Text = translationProvider.GetAppTranslation("PDF_TAXE_RECOVERABLE", culture);
            table.AddHeaderRow(header);
            header.AutoSize(4);

            List<ExpenseTaxeModel> taxeList = new List<ExpenseTaxeModel>();
            List<ExpenseDisplayModel> expList = new List<ExpenseDisplayModel>();
            // An expense with no children is taken when its own category matches; otherwise only
            // its children in that category are taken, so parents with children never enter
            // expList themselves.
            foreach (ExpenseCategoryModel categ in categs)
            {
                // Gather valid expenses
                foreach (ExpenseDisplayModel expense in expenseList)
                {
                    // Childless expenses
                    if (expense.Childs.Count == 0 && expense.CategoryID == categ.ID)
                    {
                        expList.Add(expense);
                    }
                    // Parent expenses with childs
                    else
                    {
                        // A childless expense from another category also lands here, but its empty
                        // Childs adds nothing.
                        expList.AddRange(expense.Childs.Where(e => e.CategoryID == categ.ID));
                    }
                }
            }
            List<ExpenseTaxeModel> taxList = new List<ExpenseTaxeModel>();
            // Zero-rate taxes are dropped, and repeated tax items are filtered by Contains, which
            // relies on the type's equality.
            foreach (ExpenseTaxeModel taxe in expList.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
            {
                if (!taxList.Contains(taxe))
                {
                    taxList.Add(taxe);
                }
            }
            foreach (ExpenseTaxeModel taxe in taxList)
            {
                // Check if there is an existing row with the correct Tax Rate
                ExpenseTaxeModel row = taxeList.FirstOrDefault(t => t.Rate == taxe.Rate);

                // When no gathered expense matches the tax, the conversion rate stays 1 and the
                // recovery rate ends at 0, so the tax still counts in Amount but recovers nothing.
                ExpenseDisplayModel expense = expList.FirstOrDefault(el => el.ID == taxe.ExpenseID);
                decimal companyConvRate = 1;
                ExpenseCategoryModel categ = null;
                bool isFuel = false;
                if (expense != null)
                {
                    // First cannot miss here, because expList only holds expenses whose CategoryID
                    // matched one of categs.
                    categ = categs.First(c => c.ID == expense.CategoryID);
                    isFuel = categ.TaxRecoverRateIsSpecFuel;
                    companyConvRate = expense.CompanyConvertionRate;
                }

                decimal? taxRecoverRate = null;
                if (isFuel)
                {
                    // A fuel-specific rate needs both a vehicle and a known company country.
                    // CarMaintenance categories look it up by AxeVehiculeID with -1 in the account
                    // slot, and other categories by FuelVehiculeID with the account ID. Any other
                    // case leaves the rate null.
                    if ((expense.FuelVehiculeID.HasValue || expense.AxeVehiculeID.HasValue) && companyCountry != null)
                    {
                        if (categ.Type == "CarMaintenance")
                        {
                            taxRecoverRate = expense.AxeVehiculeID.HasValue ? expenseProvider.GetTaxRecoverRate(-1, expense.AxeVehiculeID.Value, companyCountry.ID) : (decimal?)null;
                        }
                        else
                        {
                            taxRecoverRate = expense.FuelVehiculeID.HasValue ? expenseProvider.GetTaxRecoverRate(accountID, expense.FuelVehiculeID.Value, companyCountry.ID) : (decimal?)null;
                        }
                    }
                }
                else if (categ != null)
                {
                    taxRecoverRate = categ.TaxRecoverRate;
                }

                // A missing rate becomes 0, so the tax row is still written with nothing
                // recoverable.
                if (taxRecoverRate == null)
                {
                    taxRecoverRate = 0;
                }

                decimal taxRecoveryMutiplier = 1;

                // Recovery is scaled by the reimbursed share of the expense. Example: 60
                // reimbursed of 120 TTC gives 0.5, so a tax of 20 at a recovery rate of 0.8 yields
                // 20 × 0.5 × 0.8 = 8.00.
                if (expense != null && expense.AmountReimbursedCalculated != null && expense.AmountTTC != null && expense.AmountTTC > 0)
                {
                    taxRecoveryMutiplier = (expense.AmountReimbursedCalculated.GetValueOrDefault() / expense.AmountTTC).Value;
                }

                decimal amount = taxe.Amount * companyConvRate;
                decimal amountRecoverable = taxRecoveryMutiplier * amount * taxRecoverRate ?? 0;
                // Math.Round without a mode rounds midpoints to even. Each tax's recoverable part
                // is rounded before it is summed into its rate row.
                decimal tamountRecoverable = Math.Round(amountRecoverable, 2);

                if (row == null)
                {
                    // In these summary rows AmountTTC carries the accumulated recoverable amount,
                    // not a TTC amount.
                    taxeList.Add(new ExpenseTaxeModel { Amount = amount, Rate = taxe.Rate, AmountTTC = tamountRecoverable });
                }
                else
                {
                    row.Amount += amount;
                    row.AmountTTC = (row.AmountTTC ?? 0) + (tamountRecoverable);
                }
            }

            // Rows run from highest to lowest rate. The "0.##%" format prints 0.2 as 20% and 0.055
            // as 5.5%.
            foreach (ExpenseTaxeModel taxe in taxeList.OrderByDescending(t => t.Rate))
            {
                header = table.CreateRow();
                header.VerticalAlign = PdfStringVerticalAlign.Middle;
                header.Cells(0).Text = taxe.Rate.ToString("0.##%");
                header.Cells(1).Text = connectedUser.Amount(dependencyResolver, Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero), companyCurrency);
                header.Cells(2).Text = connectedUser.Amount(dependencyResolver, Math.Round(taxe.AmountTTC.Value, 2, MidpointRounding.AwayFromZero), companyCurrency);
                table.AddRow(header);
                header.AutoSize(0);
            }

            // The closing row fills only the recoverable column, in an 11-point font, with the sum
            // of the per-rate recoverable amounts.
            header = table.CreateRow();
            header.Font = f2;
            header.Backcolor = PdfRgbColor.LightGray;
            header.Cells(2).Text = connectedUser.Amount(dependencyResolver, Math.Round(taxeList.Sum(t => t.AmountTTC.Value), 2, MidpointRounding.AwayFromZero), companyCurrency);
            header.Cells(2).Font = obsario.common.Helpers.PdfHelper.GetFont(11, true, false, false);
            table.AddRow(header);
            header.AutoSize(0);

            return table;
        }

        /// <summary>
        /// Insurance certificates get a full-page panel and every other type gets a half-page one.
        /// </summary>
        private string getVehicleDocumentSize(string type)
        {
            if (type == "InsuranceCertificate")
            {
                return "Full";
            }
            else
            {
                return "Half";
            }
        }

        private void drawVehicleDocuments(PdfFlowDocument doc, VehiculeModel vehicle, string dateFormat)
        {
            List<VehicleDocumentInfo> vehicleDocuments = new List<VehicleDocumentInfo>();
            // Documents without a Document record are skipped, and the rest are taken newest
            // upload first.
            foreach (VehiculeDocumentModel vd in vehicle.VehiculeDocuments.Where(d => d.Document != null).OrderByDescending(d => d.Document.UploadDate))
            {
                DocumentModel doc1 = vd.Document;

                // A file is kept only if it exists under its stored name or with ".pdf" appended;
                // the stored name wins when both exist. Missing files are skipped without notice.
                if (fileSystem.FileExists(doc1.Filename, false) || fileSystem.FileExists(doc1.Filename + ".pdf", false))
                {
                    vehicleDocuments.Add(new VehicleDocumentInfo()
                    {
                        VehiculeDocument = vd,
                        Path = fileSystem.NativePath(fileSystem.FileExists(doc1.Filename, false) ? doc1.Filename : doc1.Filename + ".pdf", false),
                        Size = getVehicleDocumentSize(vd.Type)
                    });
                }
            }
            // PDF documents are appended as raw pages outside the flow. A list that starts with a
            // non-PDF document therefore starts a new flow page for its panels.
            if (vehicleDocuments.Count > 0 && vehicleDocuments[0].VehiculeDocument.Document.Type != "Pdf")
            {
                doc.NewPage();
            }

            for (int i = 0; i < vehicleDocuments.Count; i++)
            {
                // After a PDF document's appended pages, the next non-PDF document starts a new
                // flow page.
                if (i > 0 && vehicleDocuments[i].VehiculeDocument.Document.Type != "Pdf" && vehicleDocuments[i - 1].VehiculeDocument.Document.Type == "Pdf")
                {
                    doc.NewPage();
                }

                VehicleDocumentInfo vehicleDoc = vehicleDocuments[i];

                if (vehicleDoc.Size == "Quarter")
                {
                    PdfTable table = new PdfTable(doc, new[]{
                        new PdfColumn { Width = 0.5 },
                        new PdfColumn { Width = 0.5 }
                    });
                    table.CellPadding = new PdfPadding(0);

                    PdfRow row = table.CreateRow();

                    row.Cells(0).Element = GetPanelVehicleDocument(doc, vehicleDoc, dateFormat);

                    if (vehicleDocuments.Count > i + 1 && vehicleDocuments[i + 1].Size == "Quarter")
                    {
                        row.Cells(1).Element = GetPanelVehicleDocument(doc, vehicleDocuments[i + 1], dateFormat);
                        i++;
                    }

                    row.AutoSize(0d);

                    table.AddRow(row);

                    doc.Draw(table);
                }
                else
                {
                    // Panels that are not Quarter-sized are drawn one after another in the flow.
                    doc.Draw(GetPanelVehicleDocument(doc, vehicleDoc, dateFormat));
                }

            }
        }

        private PdfFlowable GetPanelVehicleDocument(PdfFlowDocument doc, VehicleDocumentInfo vd, string dateFormat)
        {
            PdfPanel panel = new PdfPanel();
            // The caption comes from a translated template whose {{date}}, {{type}} and
            // {{comment}} placeholders are replaced. The type text is the translation of
            // "VEHICLE_DOCUMENT_TYPE_" plus the upper-cased document type.
            string comment = translationProvider.GetAppTranslation("VEHICLE_DOCUMENT_COMMENT_INFO", connectedUser.Culture)
            .Replace("{{date}}", vd.VehiculeDocument.Document.UploadDate.ToString(dateFormat))
            .Replace("{{type}}", translationProvider.GetAppTranslation("VEHICLE_DOCUMENT_TYPE_" + vd.VehiculeDocument.Type.ToUpper(), connectedUser.Culture))
            .Replace("{{comment}}", vd.VehiculeDocument.Comment);
            panel.Items.Add(new PdfText(comment) { Font = obsario.common.Helpers.PdfHelper.GetFont(10, true, false, false) });
            panel.Items.Add(new PdfHorizontalLine(0) { Margin = (double)3 });
            // The image box starts at the full available width and the available height minus 30
            // for the caption and line. Half and Quarter halve the height first; for example, an
            // available height of 800 gives 370.
            int width = doc.Settings.AvailableWidh;
            int height = doc.Settings.AvailableHeight - 30;

            switch (vd.Size)
            {
                case "Half":
                    height = doc.Settings.AvailableHeight / 2 - 30;
                    break;
                case "Quarter":
                    height = doc.Settings.AvailableHeight / 2 - 30;
                    width = doc.Settings.AvailableWidh / 2 - 30;
                    break;
                case "Full":
                default:
                    break;
            }

            PdfTable table = new PdfTable(doc, new[]{
                new PdfColumn { Width = 1 }
            });
            // Any failure while loading or copying a document is swallowed, so one bad file does
            // not stop the remaining documents.
            try
            {
                // Only "Image" documents go into the panel. Every other type is treated as a PDF
                // file and copied page by page.
                if (vd.VehiculeDocument.Document.Type == "Image")
                {
                    using (MemoryStream stream = new MemoryStream(imageService.LoadImage(vd.Path)))
                    {
                        panel.Items.Add(new PdfImageFlowable(stream, width, height));
                    }

                    PdfRow row = table.CreateRow();

                    row.Cells(0).Element = panel;

                    table.AddRow(row);
                    table.AutoSizeRows(0d);
                }
                else
                {
                    var infile = new FileStream(vd.Path, FileMode.Open, FileAccess.Read);
                    var sourceDoc = new PdfFile(infile);

                    // The content of every source page is extracted up front, so each one can be
                    // drawn as a form object on its own new page.
                    PdfPageContent[] content = sourceDoc.ExtractPageContent(0, sourceDoc.PageCount - 1, true, true);

                    for (int iPage = 0; iPage < sourceDoc.PageCount; iPage++)
                    {
                        var page = doc.Document.Pages.Add();

                        // Only the first copied page gets the bold caption at y=30 and a 0.5-point
                        // rule at y=43. Content on every page starts at y=45.
                        if (iPage == 0)
                        {
                            var f = obsario.common.Helpers.PdfHelper.GetFont(10, true, false, false);
                            var brush = new PdfBrush();
                            page.Graphics.DrawString(comment, f, brush, doc.Settings.HorizontalPageMargin / 2, 30);
                            var pen = new PdfPen(PdfRgbColor.Black, 0.5d);
                            page.Graphics.DrawLine(pen, doc.Settings.HorizontalPageMargin / 2, 43, page.Width - doc.Settings.HorizontalPageMargin / 2, 43);
                        }
                        // Pages are scaled to the width between the margins while keeping their
                        // aspect ratio. With a page width of 600 and a margin of 60, the width is
                        // 540; a source ratio of 1.5 gives a height of 810. If that is taller than
                        // the page height minus 65, the height is capped there and the width is
                        // recomputed, and the result is centred horizontally.
                        double ratio = content[iPage].Height / content[iPage].Width;

                        double drawWidth = page.Width - doc.Settings.HorizontalPageMargin;
                        double drawHeight = drawWidth * ratio;

                        if (drawHeight > page.Height - 65)
                        {
                            drawHeight = page.Height - 65;
                            drawWidth = drawHeight / ratio;
                        }

                        page.Graphics.DrawFormXObject(content[iPage], (page.Width - drawWidth) / 2, 45, drawWidth, drawHeight);
                    }
                }



            }
            catch (Exception)
            {
                // Nothing, just go onto next document
            }

            // For PDF documents the returned table has no rows, since their content was already
            // added as pages. If an exception occurred, the table holds whatever was built before
            // it.
            return table;
        }

        /// <summary>
        /// Builds a semicolon-separated (by default) CSV of the report's expenses for its affected
        /// user and returns it in a MemoryStream together with a generated file name.
        /// </summary>
        public ExportStream GetCSV(int reportID, int exportID)
        {
            ExpenseReportModel report = reportProvider.Get(reportID);
            UserModel user = userProvider.GetUser(report.AffectedUserID, true);

            ExpenseQueryOptions options = new ExpenseQueryOptions { ReportID = reportID, UserID = report.AffectedUserID };

            List<ExpenseModel> expenses = expenseManager.GetExpenses(options);

            // Dates are printed in the connected user's date format, not the report owner's.
            DateFormatModel format = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);

            // The name is the current date, "_OBSARIO_Report_" and the report name, lower-cased,
            // with invalid file-name characters replaced by '-' and cut to 50 characters, then
            // dots and backslashes turned into '_'. For example, "Team.Trip" becomes "team_trip",
            // and the result is sanitized again on return.
            var filename = DateTime.Now.ToString("yyyyMMdd") + "_OBSARIO_Report_";
            filename += StringHelper.Truncate(System.IO.Path.GetInvalidFileNameChars().Aggregate(StringHelper.RemoveDiacritics(report.Name.ToLower()), (current, c) => current.Replace(c, '-')), 50).Replace('.', '_').Replace('\\', '_');
            filename += ".csv";

            MemoryStream stream = new MemoryStream();
            // When the user has parameters, a stored CsvDelimiter overrides ';' with its first
            // character. When the user has no parameter list at all, the first character of the
            // parameter's default is used instead. A list without that key keeps ';'.
            char separator = ';';
            if (user.UserParameters != null)
            {
                UserParameterModel sep = user.UserParameters.FirstOrDefault(p => p.Key == UserParameters.CsvDelimiter.Key);
                if (sep != null)
                {
                    separator = sep.Value[0];
                }
            }
            else
            {
                separator = UserParameters.CsvDelimiter.DefaultValue[0];
            }
            CsvFileWriter writer = new CsvFileWriter(stream, separator);
            CsvRow row = new CsvRow();

            row.Add("Report Name");
            row.Add("User");
            row.Add("Expense Date");
            row.Add("Expense Label");
            row.Add("Amount");
            row.Add("Currency");
            row.Add("Category");
            row.Add("Account");
            row.Add("Comment");

            row.Add("Reimbursable?");
            row.Add("Billable?");
            row.Add("Ref.");

            writer.WriteRow(row);

            ExpenseCategoryModel category = null;

            // Category IDs are gathered from both top-level expenses and their children, without
            // duplicates, so that all of them are loaded in one call.
            List<int?> categIDs = expenses.Where(e => e.ExpenseCategoryID != null).Select(e => e.ExpenseCategoryID).Distinct().ToList();

            expenses.SelectMany(e => e.Childs).Where(e => e.ExpenseCategoryID != null).Select(e => e.ExpenseCategoryID).Distinct().ForEach(id =>
            {
                if (!categIDs.Contains(id))
                {
                    categIDs.Add(id);
                }
            });


            List<ExpenseCategoryModel> categories = categoryProvider.GetCategories(categIDs, false);

            List<string> tradCallNames = categories.Select(c => c.TradCode).ToList();
            Dictionary<string, string> tradCache = translationProvider.GetUserTranslation(tradCallNames, connectedUser.Culture, connectedUser.AccountID);

            // Category names are replaced by the user's translations, looked up by TradCode for
            // the connected user's culture and account.
            categories.ForEach(c => c.Name = tradCache.First(t => t.Key == c.TradCode).Value);

            foreach (ExpenseModel expense in expenses)
            {
                row = new CsvRow();

                row.Add(report.Name);
                row.Add(user.Mail);
                // An expense without a date gets a null value in this column.
                row.Add(expense.ExpenseDate?.ToString(format.Format));
                row.Add(expense.Description);
                row.Add(expense.AmountTTC.ToString());
                row.Add(appManager.GetDevise(expense.DeviseID, false).Sigle);
                if (expense.ExpenseCategoryID != null)
                {
                    category = categories.First(c => c.ID == expense.ExpenseCategoryID.Value);
                    row.Add(category.Name);
                }
                else
                {
                    row.Add("");
                }

                // category was set just above in this same iteration whenever ExpenseCategoryID is
                // non-null, so no value from an earlier row is reused.
                row.Add(expense.ExpenseCategoryID != null ? category.AccountingAccount : "");

                row.Add(expense.Comment);
                // Flags are written as "1" only when true; null and false both give "0".
                row.Add(expense.IsReimbursable == true ? "1" : "0");
                row.Add(expense.IsRebillable == true ? "1" : "0");

                row.Add(expense.Reference);

                writer.WriteRow(row);
            }

            // Flushing pushes buffered rows into the MemoryStream before it is handed back.
            writer.Flush();

            return new ExportStream { Filename = FileHelper.SanitizeFilename(filename, "_"), Stream = stream };
        }

        /// <summary>
        /// Returns the receipt documents attached to the report, exactly as the document provider
        /// gives them.
        /// </summary>
        public List<DocumentModel> GetReceipts(int reportID)
        {
            return documentProvider.GetReceipts(reportID);
        }
    }
}
