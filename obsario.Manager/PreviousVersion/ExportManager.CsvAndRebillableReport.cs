/*
 * Builds export files for expense data. It produces a delimited CSV of one report's expenses, a
 * PDF of rebillable expenses for a client, and per-vehicle PDF reports, which are bundled into a
 * zip when there is more than one. Each export is returned as an ExportStream that pairs a file
 * name with an in-memory stream. The methods draw on the manager's shared providers and the
 * connected user for data, date formats, culture and translations. A small dictionary keeps
 * vehicles once they have been looked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZendaNoFramework;

using obsario.Model;
using obsario.Model.Enum.Report;
using obsario.Model.Enum.Document;
using obsario.Provider;

using System.IO;
using obsario.common.CsvHelper;
using obsario.common;
using telveTor.Pdf.Pcl;

using Mivoza.Pdf.Graphics;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager
    {
        #region Methods
        #region Public

        #region Methods
        /// <summary>
        /// Returns the CSV of the expenses corresponding to the Expense Report id
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="exportID"></param>
        /// <returns></returns>
        public ExportStream GetCSV(int reportID, int exportID)
        {
            var report = reportProvider.Get(reportID);
            var reportType = reportTypeProvider.Get(report.ExpenseReportTypeID);

            // The user is the report's affected user, not the connected user. The user's mail
            // fills the User column, and the user's parameters supply the CSV delimiter.
            var user = userProvider.GetUser(report.AffectedUserID, true);

            //Retrieves expenses
            var query = new ExpenseQueryOptions
            {
                ReportID = reportID,
                UserID = report.AffectedUserID
            };

            // Only expenses matching both the report id and the affected user id are exported.
            var expenses = expenseManager.GetExpenses(query);

            // The date format comes from the connected user. First throws if no format has a
            // matching ID.
            var df = appManager.DateFormats.First(f => f.ID == connectedUser.DateFormatID);

            // The file name is the date, a fixed tag and the report name lower-cased, with
            // diacritics removed, invalid file-name characters replaced by '-', cut to 50
            // characters and dots turned into '_'. For example, "Été.Paris" on 20240105 gives
            // "20240105_OBSARIO_Report_ete_paris.csv".
            string result = DateTime.Now.ToString("yyyyMMdd") + "_OBSARIO_Report_" +
                CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate(CommonHelper.RemoveDiacritics(report.Name.ToLower()),
                (current, c) => current.Replace(c, '-')), 50).Replace('.', '_') + ".csv";

            // The CSV is written into this stream, and the stream is handed to the caller inside
            // the returned ExportStream.
            var ms = new MemoryStream();

            //Batch creation
            var delimiter = ';';
            // The delimiter is looked up on the report's affected user. It is the first
            // character of the stored value, and it stays ';' when the user has parameters but
            // no delimiter entry.
            if (user.UserParameters != null)
            {
                var userdel = user.UserParameters.FirstOrDefault(p => p.Key == UserParameters.CsvDelimiter.Key);
                if (userdel != null)
                    delimiter = userdel.Value[0];
            }
            else
                delimiter = UserParameters.CsvDelimiter.DefaultValue[0];

            // Every row below is written with the delimiter chosen above.
            var writer = new CsvFileWriter(ms, delimiter);

            // The header has twelve columns. Their order must match the order of the values added
            // for each expense row in the loop below.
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
            // The category variable is reused across rows. It is reset to null for an expense
            // without a category so that the Account cell stays empty instead of repeating the
            // previous category.
            ExpenseCategoryModel category = null;

            //Retrieves categories
            var categIDs = expenses.Where(e => e.ExpenseCategoryID.HasValue).Select(e => e.ExpenseCategoryID).Distinct().ToList();
            // Category ids used by child expenses are merged into the list, so one provider call
            // covers both parent and child expenses.
            expenses.SelectMany(e => e.Childs).Where(e => e.ExpenseCategoryID.HasValue).Select(e => e.ExpenseCategoryID).Distinct().ToList()
                .ForEach(id =>
                {
                    // The Contains check keeps an id shared by a parent and a child from appearing
                    // twice.
                    if (!categIDs.Contains(id))
                        categIDs.Add(id);
                });

            // All needed categories are fetched in one batch.
            var categories = categoryProvider.GetCategories(categIDs, false);

            //Translates categories name
            var tradCache = translationProvider.GetUserTranslation(categories.Select(c => c.TradCode).ToList(), connectedUser.Culture, connectedUser.AccountID);
            // Each category name is replaced by its translation for the connected user's culture
            // and account. First throws if any category's TradCode has no translation.
            categories.ForEach(c => c.Name = tradCache.First(t => t.Key == c.TradCode).Value);


            // Rows follow the order in which the expense manager returned the expenses.
            foreach (var expense in expenses)
            {
                row = new CsvRow();
                row.Add(report.Name);
                row.Add(user.Mail);
                // A null date is passed when the expense has no date; otherwise the date is
                // formatted with the user's format string.
                row.Add(expense.ExpenseDate.HasValue ? expense.ExpenseDate.Value.ToString(df.Format) : null);
                row.Add(expense.Description);
                // The amount uses decimal ToString without arguments, so the decimal separator
                // follows the current culture.
                row.Add(expense.AmountTTC.ToString());
                row.Add(appManager.GetDevise(expense.DeviseID).Sigle);
                if (expense.ExpenseCategoryID.HasValue)
                {
                    // First throws if the expense refers to a category that the batch fetch did
                    // not return.
                    category = categories.First(c => c.ID == expense.ExpenseCategoryID.Value);
                    row.Add(category.Name);
                }
                else
                {
                    category = null;
                    row.Add("");
                }
                row.Add(category != null ? category.AccountingAccount : "");
                row.Add(expense.Comment);
                // A null or false flag gives "0" and true gives "1". The same rule applies to the
                // Billable column on the next line.
                row.Add(!expense.IsReimbursable.HasValue || !expense.IsReimbursable.Value ? "0" : "1");
                row.Add(!expense.IsRebillable.HasValue || !expense.IsRebillable.Value ? "0" : "1");
                row.Add(expense.Reference);

                writer.WriteRow(row);
            }

            // Flush pushes the writer's buffered content into the memory stream before the stream
            // is returned.
            writer.Flush();

            return new ExportStream
            {
                Filename = CommonHelper.SanitizeFilename(result),
                Stream = ms
            };
        }

        public List<DocumentModel> GetReceipts(int reportID)
        {
            // Lookup is delegated directly to the document provider for the given report.
            return documentProvider.GetReceipts(reportID);
        }

        public ExportStream GetPDFRebillableReportFile(DateTime from, DateTime to, int? vehicleId, int? companyId)
        {
            var results = new List<ExportStream>();
            // A vehicle id takes precedence over a company id. When both are null, no report is
            // built.
            if (vehicleId != null)
            {
                results.Add(GetPDFVehicleReport(vehicleId.Value, from, to));
            }
            else if (companyId != null)
            {
                // With a company id, one PDF is built for each vehicle the provider returns for
                // that company.
                var vehicles = vehicleProvider.Get(companyId.Value, false, 0, false);
                foreach (var vehicle in vehicles)
                {
                    results.Add(GetPDFVehicleReport(vehicle.ID, from, to));
                }
            }
            // No report gives null and a single report is returned as its own PDF. Two or more are
            // packed into one zip, for example three vehicles give a zip with three entries.
            if (results.Count < 2)
            {
                if (results.Any())
                    return results.First();
                return null;
            }
            // create a zip archive.
            ExportStream retVal = new ExportStream();
            // The zip extension is appended after sanitizing the base name.
            retVal.Filename = CommonHelper.SanitizeFilename(DateTime.Now.ToString("yyyyMMdd") + "_OBSARIO_Vehicles_Report") + ".zip";
            var ms = new MemoryStream();

            using (ZipOutputStream zipStream = new ZipOutputStream(ms))
            {
                zipStream.SetLevel(5); // level 0 : no compression, level 9 : best compression

                foreach (var item in results)
                {
                    var s = item.Stream;
                    // Each per-vehicle stream is rewound before copying, because StreamUtils.Copy
                    // reads from the current position.
                    s.Position = 0;
                    ZipEntry entry = new ZipEntry(item.Filename);
                    zipStream.PutNextEntry(entry);

                    // The report's bytes are copied into the current zip entry through a 4096-byte
                    // buffer.
                    StreamUtils.Copy(s, zipStream, new byte[4096]);
                    zipStream.CloseEntry();
                }
                // IsStreamOwner is false, so disposing the zip stream finishes the archive without
                // closing ms. That lets ms be read right after the using block.
                zipStream.IsStreamOwner = false;
            }
            ms.Position = 0;
            // The archive bytes are copied into a new memory stream, which starts at position 0.
            retVal.Stream = new MemoryStream(ms.ToArray());
            return retVal;
        }

        /// <summary>
        /// Returns the PDF of the Expenses Report
        /// </summary>
        /// <param name="expenses"></param>
        /// <param name="clientName"></param>
        /// <returns></returns>
        public ExportStream GetPDFRebillableReport(List<ExpenseDisplayModel> expenses, int? companyId, string clientName)
        {
            //Retrieves the date format
            var df = appManager.DateFormats.First(f => f.ID == connectedUser.DateFormatID);

            // A null client name becomes "NoClient". The file name and the title's client rows
            // therefore always have a value in that case.
            clientName = clientName ?? "NoClient";

            // The file name follows the same scheme as the CSV: date, a fixed tag and the
            // lower-cased client name with diacritics removed, invalid characters replaced, cut to
            // 50 characters and dots turned into underscores. The company name is appended in the
            // same form when a company id is given.
            string result = DateTime.Now.ToString("yyyyMMdd") + "_OBSARIO_Rebillable_Report_" +
                CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate(CommonHelper.RemoveDiacritics(clientName.ToLower()),
                (current, c) => current.Replace(c, '-')), 50).Replace('.', '_');

            CompanyModel company = null;
            // Without a company the currency stays empty, and that empty string is passed to both
            // the expense list and the category summary.
            string currency = "";
            if (companyId != null)
            {
                company = companyProvider.Get(companyId.Value);
                currency = appManager.Devises.First(d => d.ID == company.DeviseID).Sigle;
                result += "_" + CommonHelper.Truncate(Path.GetInvalidFileNameChars().Aggregate(CommonHelper.RemoveDiacritics(company.Name.ToLower()),
                (current, c) => current.Replace(c, '-')), 50).Replace('.', '_');
            }

            result += ".pdf";

            var ms = new MemoryStream();

            using (PdfFlowDocument document = new PdfFlowDocument())
            {
                document.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal);

                // The tax columns are shown when at least one report type among the expenses has
                // tax activated; a report type that is not found counts as not activated.
                var taxActivated = expenses.Select(e => e.ReportTypeID).Distinct().Select(s => DC.Resolve<IReportTypeProvider>().Get(s)?.TaxActivated).Any(ta => ta == true);

                //Filtering and ordering
                expenses = expenses.Where(e => e.CategoryType != "Km" || e.MileageRebillablePrice != 0).OrderBy(e => e.Date).ToList();

                // Both margin panels are assigned before StartDoc and before any Draw call. The
                // top panel depends on the user's culture and date format.
                document.PageMarginTop = getPDFMarginTopPanel(document, connectedUser.Culture, df);
                document.PageMarginBottom = getPDFMarginBottomPanel(document, connectedUser.Culture, null, null, null);

                document.StartDoc();

                // The company header, with name, address and logo, and its spacer are drawn only
                // when a company id was given.
                if (company != null)
                {
                    document.Draw(getPDFRebillableHeader(document, company));
                    document.Draw(new PdfSpace(20));
                }
                document.Draw(getPDFRebillableTitle(document, connectedUser.Culture, clientName));

                document.Draw(new PdfSpace(20));

                // The list receives the filtered, date-ordered expenses. Km expenses whose mileage
                // rebillable price is 0 are therefore missing from both the list and the category
                // summary.
                document.Draw(getPDFRebillableExpenseList(document, connectedUser.Culture, currency,
                    expenses, df, taxActivated));

                document.Draw(new PdfSpace(20));

                // The rest of the page is laid out in a one-column table. Its first row is a
                // 20-point spacer, and its second row holds the category summary heading and table
                // followed by more spacing.
                PdfPanel cadreRight = new PdfPanel();
                PdfTable t = new PdfTable(document, new PdfColumn() { Width = 1 });
                t.CellPadding = new PdfPadding(0);

                cadreRight.Items.Add(new PdfSpace(20));

                var row = t.CreateRow();
                row.Cells(0).Element = cadreRight;
                row.AutoSize(0);
                t.AddRow(row);

                cadreRight = new PdfPanel();
                var stack2 = new PdfPanel();
                stack2.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_CATEGORY_SUMMARIZE", connectedUser.Culture)) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge) });
                stack2.Items.Add(new PdfSpace(2));
                stack2.Items.Add(getPDFRebillableSyntheseCategorie(document, connectedUser.Culture, currency, expenses, connectedUser.AccountID, connectedUser, taxActivated));
                cadreRight.Items.Add(stack2);
                cadreRight.Items.Add(new PdfSpace(20));
                row = t.CreateRow();
                row.Cells(0).Element = cadreRight;
                row.AutoSize(0);
                t.AddRow(row);

                document.Draw(t);

                // Receipts are appended only when the filtered expenses have at least one receipt
                // and the ShowProofs parameter is exactly "true".
                if (expenses.Sum(o => o.ReceiptCount) > 0
                    && connectedUser.GetParameter(UserParameters.ShowProofs) == "true")
                {
                    drawJustificatifs(document, expenses, connectedUser.Culture, connectedUser.AccountID, true);
                }

                document.EndDoc();
                // The document is saved into the stream inside the using block, after EndDoc and
                // before the document is disposed.
                document.Save(ms);
            }
            return new ExportStream
            {
                Filename = CommonHelper.SanitizeFilename(result),
                Stream = ms
            };
        }

        private PdfFlowable getPDFRebillableHeader(PdfFlowDocument doc, CompanyModel company)
        {
            // The header table splits the width 60/40. The left cell holds the bold company name
            // and its address, and the right cell can hold the logo.
            PdfTable table = new PdfTable(doc, new PdfColumn() { Width = 0.6 }, new PdfColumn() { Width = 0.4 });
            var name = new PdfPanel();
            name.Items.Add(new PdfText(company.Name) { Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeNormal) });
            name.Items.Add(new PdfSpace(5));
            name.Items.Add(new PdfText(company.Address));

            var row = table.CreateRow();
            row.Cells(0).Element = name;
            if (!string.IsNullOrEmpty(company.LogoID))
            {
                var logoDoc = documentProvider.Get(company.LogoID);
                // The logo is drawn only when the document record exists, its file name is not
                // empty and the file is found on the file system; otherwise the right cell stays
                // empty.
                if (logoDoc != null && logoDoc.Filename != string.Empty && context.FileSystem.FileExists(logoDoc.Filename, false))
                    using (FileStream stream = new FileStream(context.FileSystem.NativePath(logoDoc.Filename, false), FileMode.Open, FileAccess.Read))
                    {
                        PdfImageType imageType = PdfImageType.Jpeg;
                        // A file name ending in "png", in any letter case, is read as PNG; every
                        // other file is read as JPEG.
                        if (logoDoc.Filename.ToLower().EndsWith("png"))
                            imageType = PdfImageType.Png;

                        // The logo is placed in a 200 by 80 box and aligned right. It is created
                        // while the file stream is still open inside the using block.
                        row.Cells(1).Element = new PdfImageFlowable(stream, 200, 80, imageType) { HorizontalAlign = PdfStringHorizontalAlign.Right };
                    }
            }
            table.AddRow(row);
            table.AutoSizeRows();
            return table;
        }

        private PdfTable getPDFRebillableTitle(PdfFlowDocument doc, string culture, string clientName)
        {
            var title = new PdfTable(doc, new PdfColumn() { Width = 1, HorizontalAlign = PdfStringHorizontalAlign.Center });
            title.Borders = PdfBorderType.Around;
            title.Width = 400;
            // The 400-wide title box is centred on the page. For example, an available width of
            // 515 gives Left = (515 - 400) / 2 = 57.5.
            title.Left = (doc.Settings.AvailableWidh - title.Width) / 2;

            var row = title.CreateRow();
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_EXPENSE_REBILLABLE_REPORT_TITLE", culture);
            row.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, 14);
            title.AddRow(row);
            title.AutoSizeRows();

            // A non-empty client name adds three rows: a spacer, the name in 18-point bold and
            // another spacer. All of them sit inside the bordered title box.
            if (!string.IsNullOrEmpty(clientName))
            {
                row = title.CreateRow();
                row.AutoSize(5);
                title.AddRow(row);

                row = title.CreateRow();
                row.Cells(0).Text = clientName;
                row.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, 18);
                title.AddRow(row);

                row = title.CreateRow();
                row.AutoSize(5);
                title.AddRow(row);
            }

            return title;
        }

        private VehiculeModel getVehicle(int vehicleID)
        {
            // Vehicles are cached in the vehicules dictionary by id. A null result from the
            // provider is not cached, so a missing id is looked up again on every call.
            if (!vehicules.ContainsKey(vehicleID))
            {
                var v = vehicleProvider.GetVehicle(vehicleID);
                if (v == null)
                    return null;
                vehicules.Add(vehicleID, v);
            }

            return vehicules[vehicleID];
        }
        #endregion

        #endregion
        #endregion
    }
}
