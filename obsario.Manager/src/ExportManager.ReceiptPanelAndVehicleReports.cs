/*
 * Builds vehicle expense reports as PDF files and lays out receipt panels for such reports.
 * GetPDFVehiclesReports and GetPDFVehicleReport each query the expenses in a date range, collect
 * the categories they use and pass everything to GeneratePDFVehicleReport, which draws the header,
 * expense list, category and tax summaries, vehicle documents and optional receipts into one flow
 * document. GetPanelJustif renders a single receipt either as an image inside a table row or as
 * copied PDF pages appended straight to the document. Both public methods end by calling
 * clearCache, because they fill class-level caches that the other export methods also use.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Services.Storage;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;

#endregion

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager
    {
        /// <summary>
        /// Returns a one-column table holding the receipt, headed by a line such as "Reference.Id -
        /// Category - amount - date - description"; the category and description parts appear only
        /// when present.
        /// </summary>
        private PdfFlowable GetPanelJustif(PdfFlowDocument doc, JustificatifPDFInfo nfo, string culture, int accountID,
            bool isRebillable = false)
        {
            var Panel = new PdfPanel();
            string Cat = null;

            // The category translation code is only used when the expense has a category ID, so
            // uncategorised expenses get no category part in the header.
            if (nfo.DisplayModel.Expense.ExpenseCategoryID.HasValue)
            {
                Cat = nfo.DisplayModel.CategoryTradCode;
            }

            var RebillableCurrency = nfo.DisplayModel.Currency;
            var RebillableAmount = nfo.DisplayModel.Expense.AmountTTC;
            // In rebillable mode the amount is shown in the company currency, taking the stored
            // mileage rebillable price if set and otherwise converting the amount, with null
            // counted as 0; for instance, 100 with a rate of 1.0835 gives 108.35.
            if (isRebillable)
            {
                RebillableCurrency = nfo.DisplayModel.CompanyCurrency;
                RebillableAmount = nfo.DisplayModel.MileageRebillablePrice ?? Math.Round((nfo.DisplayModel.Expense.AmountTTC ?? 0) * nfo.DisplayModel.CompanyConvertionRate, 2);
            }

            var ExHeaderLine = nfo.DisplayModel.Expense.Reference + "." + nfo.Id
                               + (Cat != null ? " - " + translationProvider.GetUserTranslation(Cat, culture, accountID) : "")
                               + " - "
                               + context.FormatAmount(connectedUser, RebillableAmount, RebillableCurrency)
                               + " - "
                               + nfo.DisplayModel.Expense.ExpenseDate.GetValueOrDefault().ToString(appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format);

            if (!string.IsNullOrEmpty(nfo.DisplayModel.Expense.Description))
            {
                ExHeaderLine += " - " + nfo.DisplayModel.Expense.Description;
            }

            Panel.Items.Add(new PdfText(ExHeaderLine) { Font = PdfHelper.GetFont(10, true, false, false) });
            Panel.Items.Add(new PdfHorizontalLine(0) { Margin = 3 });

            // The receipt size code scales the space left for images: "Half" halves the height,
            // "Quarter" halves both height and width, and every other value keeps the full area,
            // always less a 30-point allowance.
            var maxWidth = doc.Settings.AvailableWidh;
            var maxHeight = doc.Settings.AvailableHeight - 30;

            switch (nfo.Justif.Size)
            {
                case "Half":
                    maxHeight = (doc.Settings.AvailableHeight / 2) - 30;

                    break;
                case "Quarter":
                    maxHeight = (doc.Settings.AvailableHeight / 2) - 30;
                    maxWidth = (doc.Settings.AvailableWidh / 2) - 30;
                    break;
                case "Full":
                default:
                    break;
            }

            var layout = new PdfTable(doc, new PdfColumn { Width = 1 });

            // If reading or rendering fails, the exception is caught and the table is returned
            // anyway, with no row added to it.
            try
            {
                // Image receipts go into the header panel, and the panel becomes the table's only
                // row; the image is built while its stream is still open.
                if (nfo.Justif.Document.Type == "Image")
                {
                    using (var imgStream = new MemoryStream(imageService.LoadImage(nfo.Path)))
                    {
                        Panel.Items.Add(new PdfImageFlowable(imgStream, maxWidth, maxHeight));
                    }

                    var line = layout.CreateRow();
                    line.Cells(0).Element = Panel;
                    layout.AddRow(line);
                    layout.AutoSizeRows();
                }
                else
                {
                    // PDF receipts are copied into a memory stream and rewound before PdfFile
                    // reads it, so the parser gets a stream that starts at position 0.
                    using var PdfFileStream = fileStorage.ReadStream(nfo.Path);

                    using (var memStream = new MemoryStream())
                    {
                        PdfFileStream.CopyTo(memStream);
                        memStream.Seek(0, SeekOrigin.Begin);

                        var pdfFile = new PdfFile(memStream);
                        // Every source page is extracted as form content in one call, then drawn
                        // onto a new page added straight to the document; in this branch the
                        // returned table stays empty.
                        var contents = pdfFile.ExtractPageContent(0, pdfFile.PageCount - 1, true, true);

                        for (var i = 0; i < pdfFile.PageCount; i++)
                        {
                            var page = doc.Document.Pages.Add();

                            // Only the first added page gets the header text at y 30 and a rule at
                            // y 43, drawn by hand because these pages are outside the flow layout.
                            if (i == 0)
                            {
                                var pdfFont = PdfHelper.GetFont(10, true, false, false);
                                var pdfBrush = new PdfBrush();

                                page.Graphics.DrawString(ExHeaderLine, pdfFont, pdfBrush, doc.Settings.HorizontalPageMargin / 2, 30);

                                var pen = new PdfPen(PdfRgbColor.Black, 0.5);
                                page.Graphics.DrawLine(pen, doc.Settings.HorizontalPageMargin / 2, 43, page.Width - (doc.Settings.HorizontalPageMargin / 2), 43);
                            }

                            // Each page keeps its aspect ratio: it is fitted to the page width
                            // less margins, then shrunk if taller than the page height less 65.
                            // For example, with a page 595 by 842, a margin of 60 and a ratio of
                            // 2, the width 535 gives a height of 1070, which is capped at 777,
                            // giving a width of 388.5 centred at x 103.25.
                            var ratio = contents[i].Height / contents[i].Width;
                            var width = page.Width - doc.Settings.HorizontalPageMargin;
                            var height = width * ratio;

                            if (height > page.Height - 65)
                            {
                                height = page.Height - 65;
                                width = height / ratio;
                            }

                            page.Graphics.DrawFormXObject(contents[i], (page.Width - width) / 2, 45, width, height);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return layout;
        }

        #region Private and common methods

        // Reset caches
        private void clearCache()
        {
            // Each cache is a class field, so emptying all five here keeps users or translations
            // loaded for one report from carrying over into the next export call.
            usersCache.Clear();
            reportTypesCache.Clear();
            companiesCountriesCache.Clear();
            companyLogosCache.Clear();
            translationsCache.Clear();
        }

        #endregion

        /// <summary>
        /// Builds one PDF per vehicle from a single shared expense query. The company and its
        /// currency are taken from the first vehicle and used for all of them, so the list must not
        /// be empty.
        /// </summary>
        public List<ExportStream> GetPDFVehiclesReports(List<VehiculeModel> vehicles, DateTime from, DateTime to)
        {
            var exports = new List<ExportStream>();
            var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
            var company = companyProvider.Get(vehicles[0].CompanyID);
            var companyCurrency = appManager.Devises.First(d => d.ID == company.DeviseID).Sigle;
            var exQueryOptions = new ExpenseQueryOptions
                                 {
                                     DateMin = from,
                                     DateMax = to,
                                     IsVehicleExpense = true,
                                     IncludePerDiem = false,
                                     LoadValidationMessage = false,
                                     IncludeReport = true,
                                     LoadAxeValues = true,
                                     UseIncludes = true
                                 };

            // Users who cannot administer the account only see their own expenses; administrators
            // see every vehicle expense of the company.
            if (!connectedUser.UserRole.CanAdministrateAccount)
            {
                exQueryOptions.UserID = connectedUser.ID;
            }
            else
            {
                exQueryOptions.CompanyId = company.ID;
            }

            var expenses = expenseManager.GetExpenseViews(exQueryOptions) ?? new List<ExpenseDisplayModel>();

            // Category IDs come from expenses without children plus the distinct categories of
            // every child, so a parent that has children adds only its children's categories; the
            // Contains check stops duplicates across the two sets.
            var expenseCategoryIdToProcess = expenses.Where(e => e.Childs.Count == 0).Select(e => (int?)e.CategoryID).Distinct().ToList();

            foreach (var child in expenses.SelectMany(e => e.Childs).Select(c => (int?)c.CategoryID).Distinct())
            {
                if (!expenseCategoryIdToProcess.Select(o => o).Contains(child))
                {
                    expenseCategoryIdToProcess.Add(child);
                }
            }

            #region Récupérer les infos des catégories

            var categories = categoryProvider.GetCategories(expenseCategoryIdToProcess);
            #endregion Récupérer les infos des catégories

            #region Récupérer les noms des utilisateurs des notes de frais
            var userIds = expenses.Select(e => e.AffectedUserID).Distinct().ToList();
            // The users cache is filled from the people each expense is assigned to, for use while
            // the reports are generated, and is cleared at the end.
            usersCache = userProvider.GetUsers(userIds);
            #endregion

            foreach (var vehicle in vehicles)
            {
                // An expense belongs to a vehicle when its mileage, axis or fuel vehicle ID
                // matches, so one expense can appear in several reports. Sorting by date, then by
                // the reference with its first character dropped and read as a number, puts "N9"
                // before "N10"; a reference whose remainder is not numeric makes int.Parse throw.
                var vehicleExpenses = expenses
                    .Where(e => e.MileageVehiculeID == vehicle.ID || e.AxeVehiculeID == vehicle.ID || e.FuelVehiculeID == vehicle.ID)
                    .OrderBy(e => e.Date)
                    .ThenBy(e => int.Parse(e.Reference.Substring(1)))
                    .ToList();
                // Each report only gets the categories used by its own expenses or by their
                // children.
                var vehicleCategories = categories.Where(c =>
                    vehicleExpenses.Any(e => e.CategoryID == c.ID || e.Childs.Any(child => child.CategoryID == c.ID))).ToList();
                exports.Add(GeneratePDFVehicleReport(from, to, dateFormat, vehicle, company, companyCurrency, vehicleExpenses, vehicleCategories));
            }

            clearCache();

            return exports;
        }

        /// <summary>
        /// Builds the report for a single vehicle. Unlike the multi-vehicle method, the query
        /// always filters by vehicle and company, and non-administrators are further restricted to
        /// their own expenses.
        /// </summary>
        public ExportStream GetPDFVehicleReport(int vehicleID, DateTime from, DateTime to)
        {
            var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
            var vehicle = getVehicle(vehicleID);

            var company = companyProvider.Get(vehicle.CompanyID);
            var companyCurrency = appManager.Devises.First(d => d.ID == company.DeviseID).Sigle;
            var exQueryOptions = new ExpenseQueryOptions
                                 {
                                     VehicleID = vehicleID,
                                     DateMin = from,
                                     DateMax = to,
                                     IncludePerDiem = false,
                                     LoadValidationMessage = false,
                                     IncludeReport = true,
                                     UseIncludes = true,
                                     CompanyId = company.ID
                                 };

            if (!connectedUser.UserRole.CanAdministrateAccount)
            {
                exQueryOptions.UserID = connectedUser.ID;
            }

            var expenses = expenseManager.GetExpenseViews(exQueryOptions) ?? new List<ExpenseDisplayModel>();
            // The same ordering by date and then numeric reference is applied here, with the same
            // requirement that references parse.
            expenses = expenses.OrderBy(e => e.Date).ThenBy(e => int.Parse(e.Reference.Substring(1))).ToList();

            var expenseCategoryIdToProcess = expenses.Where(e => e.Childs.Count == 0).Select(e => (int?)e.CategoryID).Distinct().ToList();

            foreach (var child in expenses.SelectMany(e => e.Childs).Select(c => (int?)c.CategoryID).Distinct())
            {
                if (!expenseCategoryIdToProcess.Select(o => o).Contains(child))
                {
                    expenseCategoryIdToProcess.Add(child);
                }
            }

            #region Récupérer les infos des catégories

            var categories = categoryProvider.GetCategories(expenseCategoryIdToProcess);
            #endregion Récupérer les infos des catégories

            var exportStream = GeneratePDFVehicleReport(from, to, dateFormat, vehicle, company, companyCurrency, expenses, categories);

            clearCache();

            return exportStream;
        }

        /// <summary>
        /// Draws the whole report into a memory stream and returns it rewound, together with a file
        /// name built from a timestamp, the vehicle model and the brand.
        /// </summary>
        private ExportStream GeneratePDFVehicleReport(DateTime from, DateTime to, DateFormatModel dateFormat, VehiculeModel vehicle,
            CompanyModel company, string companyCurrency, List<ExpenseDisplayModel> vehicleExpenses, List<ExpenseCategoryModel> categories)
        {
            var stream = new MemoryStream();

            // Model and brand are each lowercased, stripped of diacritics, have characters invalid
            // in file names replaced by '-', are truncated to 50 and have dots and backslashes
            // turned into '_'; the finished name is sanitised again on return.
            var reportName = DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_OBSARIO_Vehicle_" +
                             StringHelper.Truncate(Path.GetInvalidFileNameChars()
                                 .Aggregate(StringHelper.RemoveDiacritics(vehicle.Modele.ToLower()),
                                     (current, c) => current.Replace(c, '-')), 50)
                                 .Replace('.', '_').Replace('\\', '_') + "_" +
                             StringHelper.Truncate(Path.GetInvalidFileNameChars()
                                 .Aggregate(StringHelper.RemoveDiacritics(vehicle.Marque.ToLower()),
                                     (current, c) => current.Replace(c, '-')), 50)
                                 .Replace('.', '_').Replace('\\', '_') + ".pdf";

            using (var doc = new PdfFlowDocument())
            {
                // Tax columns and the tax summary are shown when any distinct report type among
                // the expenses has tax activated; a report type not found counts as without tax.
                var withTax = vehicleExpenses
                    .Select(e => e.ReportTypeID).Distinct()
                    .Select(s => reportTypeProvider.Get(s)?.TaxActivated)
                    .Any(ta => ta.GetValueOrDefault());

                doc.Font = PdfHelper.GetFont(9, false, false, false);
                // Top and bottom margins must be set before StartDoc so that the repeated header
                // and footer panels get their space on every page.
                doc.PageMarginTop = getPDFMarginTopPanel(doc, connectedUser.Culture, dateFormat);
                doc.PageMarginBottom = getPDFVehicleMarginBottomPanel(doc, connectedUser.Culture);
                doc.StartDoc();
                doc.Draw(getPDFVehicleHeader(doc, connectedUser.Culture, vehicleExpenses, vehicle, company, dateFormat));
                doc.Draw(new PdfSpace(20));
                doc.Draw(getPDFVehicleTitle(doc, connectedUser.Culture, from, to, dateFormat));
                doc.Draw(new PdfSpace(20));
                doc.Draw(getPDFVehicleExpenseList(doc, connectedUser.Culture, vehicleExpenses, withTax, dateFormat, companyCurrency));
                doc.Draw(new PdfSpace(20));

                #region PdfResume

                // The category summary is wrapped in a one-column table with no padding so that it
                // is drawn as a single auto-sized row.
                var maintable = new PdfPanel();
                var layout = new PdfTable(doc, new PdfColumn { Width = 1 });
                layout.CellPadding = new PdfPadding(0);
                var mainPanelResume = new PdfPanel();
                mainPanelResume.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_CATEGORY_SUMMARIZE", connectedUser.Culture))
                                          { Font = PdfHelper.GetFont(10, true, false, false) });
                mainPanelResume.Items.Add(new PdfSpace(2));
                mainPanelResume.Items.Add(GetPDFVehicleSyntheseCategorie(doc, connectedUser.Culture, vehicleExpenses, categories, withTax, company.AccountID, companyCurrency));
                maintable.Items.Add(mainPanelResume);
                maintable.Items.Add(new PdfSpace(20));

                var lineSynthese = layout.CreateRow();
                lineSynthese.Cells(0).Element = maintable;
                lineSynthese.AutoSize();
                layout.AddRow(lineSynthese);
                doc.Draw(layout);

                #endregion

                #region PdfTable taxe

                PdfTable maintableTaxe;
                PdfRow lineResumeTaxe;

                // With tax, the summary fills the left column of a 49/2/49 split; without tax, a
                // two-column row with no content is added, so the same drawing step runs in both
                // cases.
                if (withTax)
                {
                    maintableTaxe = new PdfTable(doc, new PdfColumn { Width = 0.49 }, new PdfColumn { Width = 0.02 }, new PdfColumn { Width = 0.49 });
                    maintableTaxe.CellPadding = new PdfPadding(0);
                    lineResumeTaxe = maintableTaxe.CreateRow();

                    var pdfTaxResume = new PdfPanel();
                    pdfTaxResume.Items.Add(new PdfText(string.Format(translationProvider.GetAppTranslation("PDF_TAXE_SUMMARIZE", connectedUser.Culture), translationProvider.GetAppTranslation("TAXES", connectedUser.Culture))) { Font = PdfHelper.GetFont(10, true, false, false) });
                    pdfTaxResume.Items.Add(new PdfSpace(2));
                    // The tax summary is given the connected user's account ID, while the category
                    // summary above takes the company's account ID.
                    pdfTaxResume.Items.Add(getPDFVehicleSyntheseTaxe(doc, connectedUser.Culture, vehicleExpenses, categories, connectedUser.AccountID, company.ID, companyCurrency));
                    lineResumeTaxe.Cells(0).Element = pdfTaxResume;
                }
                else
                {
                    maintableTaxe = new PdfTable(doc, new PdfColumn { Width = 0.5 }, new PdfColumn { Width = 0.5 });
                    maintableTaxe.CellPadding = new PdfPadding(0);
                    lineResumeTaxe = maintableTaxe.CreateRow();
                }

                lineResumeTaxe.AutoSize();
                maintableTaxe.AddRow(lineResumeTaxe);
                doc.Draw(maintableTaxe);

                #endregion

                drawVehicleDocuments(doc, vehicle, dateFormat.Format);

                // Receipts are appended only when at least one expense has a receipt and the
                // user's ShowProofs parameter is exactly the string "true".
                if (vehicleExpenses.Sum(o => o.ReceiptCount) > 0 && connectedUser.GetParameter(UserParameters.ShowProofs) == "true")
                {
                    drawJustificatifs(doc, vehicleExpenses, connectedUser.Culture, connectedUser.AccountID);
                }

                doc.EndDoc();
                doc.Save(stream);
            }

            // The document is saved before the position is reset, so callers read the stream from
            // its start; the stream stays open and passes to the returned ExportStream.
            stream.Position = 0;

            return new ExportStream
                   {
                       Stream = stream,
                       Filename = FileHelper.SanitizeFilename(reportName, "_")
                   };
        }
    }
}
