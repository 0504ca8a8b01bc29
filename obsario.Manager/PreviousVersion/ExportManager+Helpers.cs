/*
 * Builds the PDF tables for the top of an expense report export: a two-column header with the
 * employee's identity and an optional company logo, and a centred title block. The title block
 * holds the report number, the report name, a date-range subtitle and an optional nested table of
 * axis values. Two overloads of getPDFTitle produce the same layout, one from an expense display
 * list plus report and type models, the other from a single ReportPDFModel. Both read the
 * SmallReportNumberInPDF and Subtitle user parameters to decide which rows appear. Both take axis
 * data from the first expense of the report details, with the company's axes cached, and pass the
 * filtered values to getPDFReportDetail. Every method auto-sizes its table from row 0 before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Tables;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using ZendaNoFramework;
using System.Linq;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager
    {
        /// <summary>
        /// Builds a one-row table with a 0.6/0.4 column split, text on the left and the logo on the
        /// right. Example: display name "A B", company "C" and number "42" give "A B - C (" +
        /// translated label + "42)", with no separator added between the label and the number.
        /// </summary>
        private PdfTable getPDFHeader(PdfFlowDocument doc, string culture, ReportPDFModel report)
        {
            string employeeName = report.AffectedUser.DisplayName();
            string employeeNumber = report.AffectedUser.EmployeeNumber;
            employeeName = employeeName + " - " + report.CompanyName;

            // The bracketed employee-number suffix is appended only when the number is non-empty.
            if (!string.IsNullOrEmpty(employeeNumber))
            {
                employeeName += " (" + translationProvider.GetAppTranslation("PDF_EMPLOYEE_NUMBER", culture) + employeeNumber + ")";
            }

            PdfTable pdfTable = new PdfTable(
                doc,
                new PdfColumn
                {
                    Width = 0.6
                },
                new PdfColumn
                {
                    Width = 0.4
                }
            );

            PdfPanel panel = new PdfPanel();
            panel.Items.Add(new PdfText(employeeName)
            {
                Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal)                
            });
            // The reference line sets no Font, unlike the name line above it, which uses Helvetica
            // at FontSizeNormal.
            panel.Items.Add(new PdfText(report.AffectedUser.GetParameter(UserParameters.Reference)));
            PdfRow row = pdfTable.CreateRow();
            row.Cells(0).Element = panel;

            // The logo appears only if the ID is non-empty, the document is found, its filename is
            // non-empty and the file exists; otherwise the right cell is left unset.
            if(!string.IsNullOrEmpty(report.CompanyLogoID))
            {
                DocumentModel docModel = documentProvider.Get(report.CompanyLogoID);
                if (docModel != null && docModel.Filename != string.Empty && context.FileSystem.FileExists(docModel.Filename, false))
                {
                    using (FileStream image_stream = new FileStream(context.FileSystem.NativePath(docModel.Filename, false), FileMode.Open, FileAccess.Read))
                    {
                        // The format is chosen from the lowercased filename ending in "png". For
                        // example, "logo.PNG" gives Png, while "logo.gif" or "logo.jpg" falls back
                        // to Jpeg.
                        PdfImageType type = PdfImageType.Jpeg;
                        if (docModel.Filename.ToLower().EndsWith("png"))
                        {
                            type = PdfImageType.Png;
                        }
                        // The image is placed as a 200 by 80 flowable, right-aligned within the
                        // 0.4 column.
                        row.Cells(1).Element = new PdfImageFlowable(image_stream, 200, 80, type)
                        {
                            HorizontalAlign = PdfStringHorizontalAlign.Right
                        };
                    }
                }
            }

            // The row is added only after both cells have been set.
            pdfTable.AddRow(row);        
            pdfTable.AutoSizeRows(0);

            return pdfTable;
        }

        /// <summary>
        /// Title builder driven by display models: the report type decides the title wording, and
        /// the expense list supplies fallback dates for the subtitle.
        /// </summary>
        private PdfTable getPDFTitle(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, ExpenseReportModel report, UserModel user, DateFormatModel dateFormat, ExpenseReportTypeModel reportType)
        {
            PdfTable pdfTable = new PdfTable(
                doc,
                new PdfColumn
                {
                    Width = 1, 
                    HorizontalAlign = PdfStringHorizontalAlign.Center
                }                
            );

            // A fixed width of 400 is centred by offsetting Left by half the spare width. For
            // example, an available width of 520 gives Left = 60.
            pdfTable.Borders = PdfBorderType.Bottom;
            pdfTable.Width = 400;
            pdfTable.Left = (doc.Settings.AvailableWidh - pdfTable.Width) / 2;

            // The large number row is shown for any parameter value other than exactly "true",
            // including an empty or unset value.
            if (user.GetParameter(UserParameters.SmallReportNumberInPDF) != "true")
            {
                PdfRow row = pdfTable.CreateRow();

                // The "Reports" master type uses a one-placeholder title; other types also insert
                // the type's user-translated element name. A report with no number shows
                // "[WaitingSync]".
                if(reportType.MasterType == "Reports")
                {
                    row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture), report.ReportNumber.HasValue ? report.ReportNumber.ToString() : "[WaitingSync]");
                }
                else
                {
                    row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture), translationProvider.GetUserTranslation(reportType.ElementName, culture, connectedUser.AccountID), report.ReportNumber.HasValue ? report.ReportNumber.ToString() : "[WaitingSync]");
                }
                row.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, 24);
                pdfTable.AddRow(row);
            }           

            PdfRow mainRow = pdfTable.CreateRow();
            mainRow.Cells(0).Text = report.Name;
            mainRow.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, 16);            
            pdfTable.AddRow(mainRow);

            PdfTable detailTable = null;

            // Subtitle modes: "None" skips both the subtitle and the detail table, "Automatic"
            // uses the travel-date axes, and any other value uses whole calendar months.
            string subTitleUserParameters = user.GetParameter(UserParameters.Subtitle);
            if (subTitleUserParameters != "None")
            {
                string reportSubTitle = string.Empty;
                if (subTitleUserParameters == "Automatic")
                {
                    // The dates come from the first and last dated entries in list order, not from
                    // the minimum and maximum, so the list order decides the range.
                    DateTime? firstExpenseDateInReport = expenseList.FirstOrDefault(d => d.Date.HasValue)?.Date; // Utiliser first or default car sinon on aura droit à une exception si aucune dépense ne répond aux critères
                    DateTime? lastExpenseDateInReport = expenseList.LastOrDefault(d => d.Date.HasValue)?.Date;

                    // Only the first expense returned by GetReportDetails is consulted for axis
                    // values.
                    List<ExpenseModel> expenses = expenseManager.GetReportDetails(report.ID);
                    if (expenses != null && expenses.Any())
                    {                        
                        ExpenseModel expense = expenses.First();
                        // Axes are cached per company ID, so the provider runs only when the cache
                        // has no entry.
                        List<AxeModel> axes = cacheService.Get(report.CompanyID, () => axeProvider.GetAxes(report.CompanyID));

                        AxeModel axeDateStart = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeStartDate");
                        AxeModel axeDateEnd = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeReturnDate");
                        AxeModel axeTimeStart = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeStartTime");
                        AxeModel axeTimeEnd = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeReturnTime");

                        // The axis dates replace the list dates only when both the start and
                        // return axes exist and both values are non-empty.
                        if (axeDateStart != null && axeDateEnd != null)
                        {
                            ExpensesAxesValeurModel dateStartAxeValue = expense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateStart.ID);
                            ExpensesAxesValeurModel dateEndAxeValue = expense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateEnd.ID);

                            if (dateStartAxeValue != null && !string.IsNullOrEmpty(dateStartAxeValue.Value)
                                && dateEndAxeValue != null && !string.IsNullOrEmpty(dateEndAxeValue.Value))
                            {
                                // Formats are tried in order, with a null provider so the current
                                // culture applies. If the start parses but the end throws, the
                                // start has already been overwritten before the next format is
                                // tried. When every attempt fails, the remaining values stand.
                                try
                                {
                                    firstExpenseDateInReport = DateTime.ParseExact(dateStartAxeValue.Value, "dd/MM/yyyy", null);
                                    lastExpenseDateInReport = DateTime.ParseExact(dateEndAxeValue.Value, "dd/MM/yyyy", null);
                                }
                                catch (Exception)
                                {
                                    try
                                    {
                                        firstExpenseDateInReport = DateTime.ParseExact(dateStartAxeValue.Value, "dd/MM/yyyy HH:mm", null);
                                        lastExpenseDateInReport = DateTime.ParseExact(dateEndAxeValue.Value, "dd/MM/yyyy HH:mm", null);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // Date and time axes are excluded, as are values with neither an
                        // AxeValeurID nor text. "AxeCatSpePlace" axes sort first, then the rest by
                        // RankOrder. Each kept AxeID must exist in axes, because First throws
                        // otherwise.
                        List<ExpensesAxesValeurModel> expensesAxesValues = expense.ExpensesAxesValeurs.Where(v =>
                                            v.AxeID != axeDateStart?.ID
                                            && v.AxeID != axeDateEnd?.ID
                                            && v.AxeID != axeTimeStart?.ID
                                            && v.AxeID != axeTimeEnd?.ID
                                            && (v.AxeValeurID.HasValue || !string.IsNullOrEmpty(v.Value))).OrderBy(v => axes.First(a => a.ID == v.AxeID).CategTypeSpecificCode == "AxeCatSpePlace" ? 0 : 1).ThenBy(v=> axes.First(a => a.ID == v.AxeID).RankOrder).ToList();
                        if (expensesAxesValues.Any())
                        {
                            detailTable = getPDFReportDetail(doc, culture, expensesAxesValues, axes);
                        }
                    }

                    // Without both dates the subtitle stays empty, but its row is still added
                    // below.
                    if (firstExpenseDateInReport.HasValue && lastExpenseDateInReport.HasValue)
                    {
                        reportSubTitle = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), firstExpenseDateInReport.Value.ToString(dateFormat.Format), lastExpenseDateInReport.Value.ToString(dateFormat.Format));
                    }
                }
                else
                {
                    // Non-automatic mode widens the range to whole months. For example, a first
                    // date of 14/03 and a last date of 05/05 give 01/03 to 31/05.
                    if(expenseList.Any(e=>e.Date.HasValue))
                    {
                        DateTime firstDate = expenseList.First(e => e.Date.HasValue).Date.Value;
                        DateTime lastDate = expenseList.Last(e => e.Date.HasValue).Date.Value;

                        // Subtracting Day - 1 days gives the 1st; for Day 14 this is AddDays(-13).
                        DateTime start = firstDate.AddDays(((firstDate.Day - 1) * -1)); // Place au premier jour du mois                        
                        // Taking the 1st of the month, adding one month and subtracting one day
                        // gives the month's last day. For example, February 2024 yields the 29th.
                        DateTime end = new DateTime(lastDate.Year, lastDate.Month, 1).AddMonths(1).AddDays(-1);
                        reportSubTitle = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), start.ToString(dateFormat.Format), end.ToString(dateFormat.Format));
                    }
                }

                // The subtitle row is added in every mode except "None", even when its text is
                // empty.
                PdfRow subRow = pdfTable.CreateRow();                
                subRow.Cells(0).Text = reportSubTitle;
                subRow.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaOblique, 12);
                pdfTable.AddRow(subRow);

                // The detail table is nested as the element of a single cell under the subtitle.
                if (detailTable != null)
                {
                    subRow = pdfTable.CreateRow();
                    subRow.Cells(0).Element = detailTable;
                    pdfTable.AddRow(subRow);
                }                
            }
                        
            pdfTable.AutoSizeRows(0);

            return pdfTable;
        }

        /// <summary>
        /// Title builder driven by a ReportPDFModel: the master type, element name, number and
        /// expenses all come from the report itself.
        /// </summary>
        private PdfTable getPDFTitle(PdfFlowDocument doc, string culture, ReportPDFModel report, UserModel user, DateFormatModel dateFormat)
        {
            PdfTable pdfTable = new PdfTable(
                doc,
                new PdfColumn
                {
                    Width = 1,
                    HorizontalAlign = PdfStringHorizontalAlign.Center
                }
            );

            pdfTable.Borders = PdfBorderType.Bottom;
            pdfTable.Width = 400;
            pdfTable.Left = (doc.Settings.AvailableWidh - pdfTable.Width) / 2;

            if (user.GetParameter(UserParameters.SmallReportNumberInPDF) != "true")
            {
                PdfRow row = pdfTable.CreateRow();

                if (report.MasterType == "Reports")
                {
                    row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture), report.Number.HasValue ? report.Number.ToString() : "[WaitingSync]");
                }
                else
                {
                    row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture), translationProvider.GetUserTranslation(report.ElementName, culture, connectedUser.AccountID), report.Number.HasValue ? report.Number.ToString() : "[WaitingSync]");
                }
                row.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, 24);
                pdfTable.AddRow(row);
            }

            PdfRow mainRow = pdfTable.CreateRow();
            mainRow.Cells(0).Text = report.Name;
            mainRow.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, 16);
            pdfTable.AddRow(mainRow);

            PdfTable detailTable = null;

            string subTitleUserParameters = user.GetParameter(UserParameters.Subtitle);
            // An empty Expenses list skips the subtitle and the detail table, because the code
            // below indexes the first and last entries.
            if (report.Expenses.Count > 0 && subTitleUserParameters != "None")
            {
                string reportSubTitle = string.Empty;
                if (subTitleUserParameters == "Automatic")
                {
                    // GetValueOrDefault yields DateTime.MinValue for a missing date, and MinValue
                    // serves as the "no date" marker at the subtitle check.
                    DateTime firstExpenseDateInReport = report.Expenses[0].Expense.ExpenseDate.GetValueOrDefault();
                    DateTime lastExpenseDateInReport = report.Expenses[report.Expenses.Count - 1].Expense.ExpenseDate.GetValueOrDefault();

                    List<ExpenseModel> expenses = expenseManager.GetReportDetails(report.ID);
                    if (expenses != null && expenses.Any())
                    {
                        ExpenseModel expense = expenses.First();
                        // CompanyID is nullable here; the loader passes 0 to the provider when it
                        // is null.
                        var axes = cacheService.Get(report.CompanyID, () => axeProvider.GetAxes(report.CompanyID.GetValueOrDefault()));

                        AxeModel axeDateStart = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeStartDate");
                        AxeModel axeDateEnd = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeReturnDate");
                        AxeModel axeTimeStart = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeStartTime");
                        AxeModel axeTimeEnd = axes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeReturnTime");
                        


                        if (axeDateStart != null && axeDateEnd != null)
                        {
                            ExpensesAxesValeurModel dateStartAxeValue = expense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateStart.ID);
                            ExpensesAxesValeurModel dateEndAxeValue = expense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateEnd.ID);

                            if (dateStartAxeValue != null && !string.IsNullOrEmpty(dateStartAxeValue.Value)
                                && dateEndAxeValue != null && !string.IsNullOrEmpty(dateEndAxeValue.Value))
                            {
                                // This overload also tries "dd/MM/yyyy HH:mm:ss" as a third
                                // format, with the same partial-overwrite behaviour between
                                // attempts.
                                try
                                {                                    
                                    firstExpenseDateInReport = DateTime.ParseExact(dateStartAxeValue.Value, "dd/MM/yyyy", null);
                                    lastExpenseDateInReport = DateTime.ParseExact(dateEndAxeValue.Value, "dd/MM/yyyy", null);
                                }
                                catch (Exception)
                                {
                                    try
                                    {
                                        firstExpenseDateInReport = DateTime.ParseExact(dateStartAxeValue.Value, "dd/MM/yyyy HH:mm", null);
                                        lastExpenseDateInReport = DateTime.ParseExact(dateEndAxeValue.Value, "dd/MM/yyyy HH:mm", null);
                                    }
                                    catch (Exception)
                                    {
                                        try
                                        {
                                            firstExpenseDateInReport = DateTime.ParseExact(dateStartAxeValue.Value, "dd/MM/yyyy HH:mm:ss", null);
                                            lastExpenseDateInReport = DateTime.ParseExact(dateEndAxeValue.Value, "dd/MM/yyyy HH:mm:ss", null);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        List<ExpensesAxesValeurModel> expensesAxesValues = expense.ExpensesAxesValeurs.Where(v =>
                                            v.AxeID != axeDateStart?.ID
                                            && v.AxeID != axeDateEnd?.ID
                                            && v.AxeID != axeTimeStart?.ID
                                            && v.AxeID != axeTimeEnd?.ID
                                            && (v.AxeValeurID.HasValue || !string.IsNullOrEmpty(v.Value))).OrderBy(v => axes.First(a => a.ID == v.AxeID).CategTypeSpecificCode == "AxeCatSpePlace" ? 0 : 1).ThenBy(v => axes.First(a => a.ID == v.AxeID).RankOrder).ToList();
                        if (expensesAxesValues.Any())
                        {
                            detailTable = getPDFReportDetail(doc, culture, expensesAxesValues, axes);
                        }
                    }

                    // Both dates must differ from MinValue, so a missing list date that no axis
                    // replaced suppresses the subtitle.
                    if (firstExpenseDateInReport != DateTime.MinValue && lastExpenseDateInReport != DateTime.MinValue)
                    {
                        reportSubTitle = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), firstExpenseDateInReport.ToString(dateFormat.Format), lastExpenseDateInReport.ToString(dateFormat.Format));
                    }
                }
                else
                {
                    
                        // Month-bounds mode takes the first and last entries of Expenses in list
                        // order.
                        DateTime firstExpenseDateInReport = report.Expenses[0].Expense.ExpenseDate.GetValueOrDefault();

                        // A missing first date stays MinValue, because its Day of 1 gives
                        // AddDays(0), and the check below then catches it.
                        DateTime start = firstExpenseDateInReport.AddDays(((report.Expenses[0].Expense.ExpenseDate.GetValueOrDefault().Day - 1) * -1)); // Place au premier jour du mois                        
                        // A missing last date does not give MinValue: year 1, month 1 becomes
                        // 31/01/0001. This is why the check below also tests HasValue on the last
                        // expense.
                        DateTime end = new DateTime(report.Expenses[report.Expenses.Count - 1].Expense.ExpenseDate.GetValueOrDefault().Year, report.Expenses[report.Expenses.Count - 1].Expense.ExpenseDate.GetValueOrDefault().Month, 1).AddMonths(1).AddDays(-1);

                        // The subtitle is set only when the start and end dates are real and the
                        // last expense has a date; otherwise it stays empty.
                        if (start != DateTime.MinValue && end != DateTime.MinValue && report.Expenses[report.Expenses.Count - 1].Expense.ExpenseDate.HasValue)
                        {
                            reportSubTitle = string.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), start.ToString(dateFormat.Format), end.ToString(dateFormat.Format));
                        }
                    
                }

                PdfRow subRow = pdfTable.CreateRow();
                subRow.Cells(0).Text = reportSubTitle;
                subRow.Font = new PdfStandardFont(PdfStandardFontFace.HelveticaOblique, 12);
                pdfTable.AddRow(subRow);

                if (detailTable != null)
                {
                    subRow = pdfTable.CreateRow();
                    subRow.Cells(0).Element = detailTable;
                    pdfTable.AddRow(subRow);
                }
            }

            // AutoSizeRows(0) runs after every row, including the optional nested detail row, has
            // been added.
            pdfTable.AutoSizeRows(0);

            return pdfTable;
        }
    }
}
