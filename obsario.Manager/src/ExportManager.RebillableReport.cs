/*
 * Builds rebillable-expense PDF reports and bundles per-vehicle report PDFs into a single
 * download. GetPDFRebillableReportFile collects one vehicle's PDF or one PDF per company vehicle,
 * then returns the lone PDF directly or zips several together in memory. GetPDFRebillableReport
 * filters and sorts the expenses, sets page margins, and draws its sections in order between
 * StartDoc and EndDoc: company header, title, expense list, category synthesis, an accounting
 * synthesis for one company only, and receipts. The private helpers build the header and title
 * tables, and getVehicle reads through the shared vehiculesCache dictionary.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Provider;
using obsario.common;
using obsario.Services;
using telveTor.Pdf.Pcl;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region Rebillable Import

        /// <summary>
        /// vehicleId takes precedence over companyId; when both are null no PDF is built and the
        /// method returns null.
        /// </summary>
        public ExportStream GetPDFRebillableReportFile(DateTime from, DateTime to, int? vehicleId, int? companyId)
        {
            List<ExportStream> pdfFiles = new List<ExportStream>();

            if (vehicleId != null)
            {
                pdfFiles.Add(GetPDFVehicleReport(vehicleId.Value, from, to));
            }
            else if (companyId != null)
            {
                // Loads every vehicle of the company with OnlyPrivate set to false, and each one
                // becomes its own PDF entry.
                List<VehiculeModel> vehicles = vehicleProvider.Get(new VehicleQueryOptions
                {
                    CompanyID = companyId.Value,
                    OnlyPrivate = false
                });

                pdfFiles = GetPDFVehiclesReports(vehicles, from, to);
            }

            // Three vehicles give a zip with three entries, one vehicle gives that PDF as is, and
            // an empty list falls through to null.
            if (pdfFiles.Count >= 2)
            {
                ExportStream es = new ExportStream();
                // The timestamp goes down to the second, so two exports made in the same second
                // get the same zip name.
                es.Filename = FileHelper.SanitizeFilename(DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_OBSARIO_Vehicles_Report", "_") + ".zip";
                MemoryStream ms = new MemoryStream();

                using (ZipOutputStream zipOutput = new ZipOutputStream(ms))
                {
                    // SharpZipLib levels run from 0 (store) to 9 (best compression); 5 is a middle
                    // setting.
                    zipOutput.SetLevel(5);
                    foreach (ExportStream pdf in pdfFiles)
                    {
                        Stream pdfStream = pdf.Stream;
                        // The PDF stream is rewound because it may sit at its end after being
                        // written; without this, Copy would add empty entries.
                        pdfStream.Position = 0;

                        var newEntry = new ZipEntry(pdf.Filename);
                        zipOutput.PutNextEntry(newEntry);

                        StreamUtils.Copy(pdfStream, zipOutput, new byte[4096]);
                        zipOutput.CloseEntry();
                    }
                    // With IsStreamOwner false, disposing the zip stream writes the central
                    // directory but leaves ms open so it can still be read below.
                    zipOutput.IsStreamOwner = false;
                }

                ms.Position = 0;
                // ToArray copies the whole buffer regardless of Position, so the returned stream
                // is a fresh copy that starts at position 0.
                es.Stream = new MemoryStream(ms.ToArray());

                return es;
            }
            else if (pdfFiles.Any())
            {
                return pdfFiles.First();
            }

            return null;
        }

        public ExportStream GetPDFRebillableReport(List<ExpensePdfModel> expenses, int? companyID = null, string axeValueName = null, string axeName = null)
        {
            // True only for company ID 135037; it turns on the accounting synthesis and is passed
            // on to the expense list.
            var ext30days = companyID == 135037;
            ITranslationProvider trads = translationProvider;
            string reportTitle;

            if (string.IsNullOrEmpty(axeValueName))
            {
                // Fills axeValueName with a translated pattern that has axeName put in, so the
                // title code below, which calls ToLower on it, never gets null.
                axeValueName = String.Format(trads.GetAppTranslation("REBILLABLE_REPORTING_BREACKING_NOAXE", connectedUser.Culture), axeName);
            }

            // First throws if no known date format matches the user's DateFormatID.
            DateFormatModel dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);

            string devise = string.Empty;
            // Invalid filename characters become '-', the text is cut to 50 characters, then dots
            // and backslashes become '_'; for example "Client A/B." becomes "client a-b_".
            reportTitle = DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_OBSARIO_Rebillable_Report_" + Path.GetInvalidFileNameChars().Aggregate(axeValueName.ToLower().RemoveDiacritics(), (current, c) => current.Replace(c, '-')).Truncate(50).Replace('.', '_').Replace('\\', '_');

            CompanyModel company = null;
            if (companyID != null)
            {
                company = companyProvider.Get(companyID.Value);
                // devise stays an empty string when no company ID is given, and that empty value
                // is passed to every section that takes it.
                devise = appManager.Devises.First(d => d.ID == company.DeviseID).Sigle;
                reportTitle += "_" + Path.GetInvalidFileNameChars().Aggregate(company.Name.ToLower().RemoveDiacritics(), (current, c) => current.Replace(c, '-')).Truncate(50).Replace('.', '_').Replace('\\', '_');
            }
            reportTitle += ".pdf";

            MemoryStream ms = new MemoryStream();
            using (PdfFlowDocument doc = new PdfFlowDocument())
            {
                //Documnet initialisation
                doc.Font = PdfHelper.GetFont(9);
                // Tax columns are shown if any distinct report type among the expenses has
                // TaxActivated, with an unknown type counting as false. This runs before the
                // filter below, so mileage lines that are later dropped still count.
                var displayTax = expenses.Select(e => e.Expense.ExpenseReportTypeID).Distinct().Any(id => reportTypeProvider.Get(id)?.TaxActivated ?? false);

                expenses = expenses
                    .Where(e =>
                    {
                        // Drops only mileage ("Km") expenses whose rebillable price is zero; the
                        // rest are kept and sorted by expense date.
                        return !(e.CategoryType == "Km" && e.MileageRebillablePrice == 0);
                    })
                    .OrderBy(e => e.Expense.ExpenseDate).ToList();

                // Margins are worked out from the header and footer panels and set before
                // StartDoc, so they apply from the first page.
                var marginTop = getPDFMarginTopPanel(doc, connectedUser.Culture, dateFormat);
                doc.PageMarginTop = marginTop;
                doc.PageMarginBottom = getPDFMarginBottomPanel(doc, connectedUser.Culture);

                doc.StartDoc();

                //Report header

                if (company != null)
                {
                    doc.Draw(getPDFRebillableHeader(doc, company));
                    doc.Draw(new PdfSpace(20));
                }

                //Report title
                doc.Draw(getPDFRebillableTitle(doc, connectedUser.Culture, axeValueName));
                doc.Draw(new PdfSpace(20));

                //Expense List
                doc.Draw(getPDFRebillableExpenseList(doc, connectedUser.Culture, devise, expenses, dateFormat, displayTax, ext30days));

                /*
                 * Main table containing both report sections : syntheses per category and total syntheses
                 */
                doc.Draw(new PdfSpace(20));
                // Table containing the categories synthese title and table, the total syntheses title and table
                var pdfTableColumns = new PdfColumn[] { new PdfColumn { Width = 1 } };
                // A one-column table with no padding wraps the synthesis sections, one panel per
                // row; its first row holds only 20 points of space.
                PdfPanel pdfPanelRowContent = new PdfPanel();
                PdfTable pdfTable = new PdfTable(doc, pdfTableColumns);
                pdfTable.CellPadding = new PdfPadding(0);

                // Categories Syntheses
                pdfPanelRowContent.Items.Add(new PdfSpace(20));
                PdfRow pdfRow = pdfTable.CreateRow();

                pdfRow.Cells(0).Element = pdfPanelRowContent;
                pdfRow.AutoSize();
                pdfTable.AddRow(pdfRow);

                pdfPanelRowContent = new PdfPanel();
                var syntheseCategory = new PdfPanel();
                // Categories are fetched once and shared by the category synthesis and the
                // accounting synthesis.
                var catReportTypes = categoryProvider.GetCategories(expenses.Select(e => e.Expense.ExpenseCategoryID).Distinct(), false);

                syntheseCategory.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_CATEGORY_SUMMARIZE", connectedUser.Culture)) { Font = PdfHelper.GetFont(10, true) });
                syntheseCategory.Items.Add(new PdfSpace(2));
                syntheseCategory.Items.Add(getPDFRebillableSyntheseCategorie(doc, connectedUser.Culture, devise, expenses, connectedUser.AccountID, connectedUser, displayTax, catReportTypes));

                pdfPanelRowContent.Items.Add(syntheseCategory);
                pdfPanelRowContent.Items.Add(new PdfSpace(20));

                pdfRow = pdfTable.CreateRow();
                pdfRow.Cells(0).Element = pdfPanelRowContent;
                pdfRow.AutoSize();
                pdfTable.AddRow(pdfRow);
                // The category table is drawn here, and a new table is then started for the
                // optional accounting section.
                doc.Draw(pdfTable);

                // Accounting Total Syntheses

                pdfPanelRowContent = new PdfPanel();
                pdfTable = new PdfTable(doc, new PdfColumn[] { new PdfColumn { Width = 1 } });
                pdfTable.CellPadding = new PdfPadding(0);

                // The accounting section also uses company.ID, so it is built only for that single
                // company.
                if (ext30days)
                {
                    pdfPanelRowContent.Items.Add(new PdfSpace(20));
                    pdfRow = pdfTable.CreateRow();
                    pdfRow.Cells(0).Element = pdfPanelRowContent;
                    pdfRow.AutoSize();
                    pdfTable.AddRow(pdfRow);

                    pdfPanelRowContent = new PdfPanel();
                    PdfPanel syntheseComptabilite = new PdfPanel();
                    syntheseComptabilite.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_CATEGORY_ACCOUNTING", connectedUser.Culture)) { Font = PdfHelper.GetFont(10, true) });
                    syntheseComptabilite.Items.Add(new PdfSpace(2));
                    syntheseComptabilite.Items.Add(getPDFRebillableAccounting(doc, connectedUser.Culture, devise, expenses, connectedUser.AccountID, connectedUser, displayTax, company.ID, catReportTypes));
                    pdfPanelRowContent.Items.Add(syntheseComptabilite);
                    pdfPanelRowContent.Items.Add(new PdfSpace(20));
                    
                    pdfRow = pdfTable.CreateRow();
                    pdfRow.Cells(0).Element = pdfPanelRowContent;
                    pdfRow.AutoSize();
                    pdfTable.AddRow(pdfRow);
                    doc.Draw(pdfTable);

                }

                //Justificatifs

                if (expenses.Sum(o => o.Receipts.Count) > 0 && connectedUser.GetParameter(UserParameters.ShowProofs) == "true")
                {
                    drawJustificatifs(doc, expenses, connectedUser.Culture, true);
                }

                // EndDoc must come before Save so the document is finished before it is written to
                // the stream.
                doc.EndDoc();

                //Pdf Saving
                doc.Save(ms);
            }

            // The title built above is sanitized again, with underscores as the replacement
            // character.
            return new ExportStream
            {
                Filename = FileHelper.SanitizeFilename(reportTitle, "_"),
                Stream = ms
            };

        }

        /// <summary>
        /// Builds a two-column 60/40 table: the company name (bold) and address on the left, and
        /// the logo on the right when it can be found.
        /// </summary>
        private PdfFlowable getPDFRebillableHeader(PdfFlowDocument doc, CompanyModel company)
        {

            var pdfTableColumns = new PdfColumn[] { new PdfColumn { Width = 0.6 } ,
                                                    new PdfColumn { Width = 0.4 } };
            PdfTable pdfTable = new PdfTable(doc, pdfTableColumns);

            PdfPanel pdfPanelRowContent = new PdfPanel();

            pdfPanelRowContent.Items.Add(new PdfText(company.Name) { Font = PdfHelper.GetFont(9, true) });
            pdfPanelRowContent.Items.Add(new PdfSpace(5));
            pdfPanelRowContent.Items.Add(new PdfText(company.Address));

            PdfRow pdfRowContent = pdfTable.CreateRow();
            pdfRowContent.Cells(0).Element = pdfPanelRowContent;

            if (!String.IsNullOrEmpty(company.LogoID))
            {
                var companyLogo = documentProvider.Get(company.LogoID);
                // The logo is drawn only when its document record exists, its filename is not
                // empty, and the file is present; otherwise the right cell stays empty.
                if (companyLogo != null && companyLogo.Filename != string.Empty && fileSystem.FileExists(companyLogo.Filename))
                {
                    using (FileStream fileStream = new FileStream(fileSystem.NativePath(companyLogo.Filename), FileMode.Open, FileAccess.Read))
                    {
                        PdfImageType imageType = PdfImageType.Auto;
                        // Only names ending in "png" (any case) are forced to PNG; every other
                        // file leaves format detection to Auto.
                        if (companyLogo.Filename.ToLower().EndsWith("png"))
                        {
                            imageType = PdfImageType.PNG;
                        }

                        // The image is built from the open file stream, which is closed when the
                        // using block ends.
                        PdfImageFlowable pdfImage = new PdfImageFlowable(fileStream, 200, 80, imageType);
                        pdfImage.HorizontalAlign = PdfStringHorizontalAlign.Right;
                        pdfRowContent.Cells(1).Element = pdfImage;
                    }
                }
            }

            pdfTable.AddRow(pdfRowContent);
            pdfTable.AutoSizeRows();

            return pdfTable;
        }

        /// <summary>
        /// Builds a 400-wide title table with horizontal borders, centred by its left offset; for
        /// example, an available width of 515 gives Left = 57.5.
        /// </summary>
        private PdfTable getPDFRebillableTitle(PdfFlowDocument doc, string culture, string clientName)
        {


            var titleTableColumns = new PdfColumn[] { new PdfColumn { Width = 1, HorizontalAlign = PdfStringHorizontalAlign.Center } };
            PdfTable titleTable = new PdfTable(doc, titleTableColumns);
            titleTable.Borders = PdfBorderType.Horizontal;
            titleTable.Width = 400;
            titleTable.Left = (doc.Settings.AvailableWidh - titleTable.Width) / 2;

            PdfRow titleRowContent = titleTable.CreateRow();
            titleRowContent.Cells(0).Text = translationProvider.GetAppTranslation("PDF_EXPENSE_REBILLABLE_REPORT_TITLE", culture);
            titleRowContent.Font = PdfHelper.GetFont(14, true);
            titleTable.AddRow(titleRowContent);

            titleTable.AutoSizeRows();

            // Below the report title, the client name is set in 18-point bold between two empty
            // spacer rows autosized with 5.
            if (!String.IsNullOrEmpty(clientName))
            {
                titleRowContent = titleTable.CreateRow();
                titleRowContent.AutoSize(5);
                titleTable.AddRow(titleRowContent);
                titleRowContent = titleTable.CreateRow();
                titleRowContent.Cells(0).Text = clientName;
                titleRowContent.Font = PdfHelper.GetFont(18, true);
                titleRowContent.AutoSize(0);
                titleTable.AddRow(titleRowContent);

                titleRowContent = titleTable.CreateRow();
                titleRowContent.AutoSize(5);
                titleTable.AddRow(titleRowContent);
            }

            return titleTable;
        }


        #endregion
        /// <summary>
        /// Reads through vehiculesCache: a miss fetches the vehicle from the provider and stores
        /// it. A null result is not cached, so asking again for an unknown ID calls the provider
        /// again.
        /// </summary>
        private VehiculeModel getVehicle(int vehicleID)
        {
            if (!vehiculesCache.ContainsKey(vehicleID))
            {
                VehiculeModel vehicle = vehicleProvider.GetVehicle(vehicleID);
                if (vehicle == null)
                {
                    return null;
                }
                vehiculesCache.Add(vehicleID, vehicle);
            }
            return vehiculesCache[vehicleID];
        }
    }
}
