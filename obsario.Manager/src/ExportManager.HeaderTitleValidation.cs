/*
 * Builds the top and bottom blocks of an expense report PDF as PdfTable objects placed into a
 * PdfFlowDocument: a header with employee identity and company logo, a title block, and a
 * validation block. Logos are read through companyLogosCache, and validator names through
 * getUserFromCache and usersCache, so IDs already cached are not fetched again. In getPDFTitle,
 * the subtitle date range comes either from the report's first and last expenses or, in
 * "Automatic" mode, from start and return date fields of the first report detail, whose other
 * fields getPDFReportDetail lays out in a nested table. getPDFValidation chooses between a history
 * of validation steps and an empty three-column signature grid.
 */
using MediatR;
using obsario.common;
using obsario.common.Helpers;
using obsario.common.Services;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using telveTor.Pdf.Pcl;

namespace obsario.Manager
{
    /// <summary>
    /// Export Manager
    /// </summary>
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns a one-row, two-column table with relative widths 0.6 and 0.4: the left cell
        /// holds a panel with a bold identity line and the user's Reference parameter, and the
        /// right cell holds the logo only when it can be resolved and its file exists; otherwise
        /// that cell stays empty.
        /// </summary>
        private PdfTable getPDFHeader(PdfFlowDocument doc, string culture, ReportPdFModel report)
        {
            string employeeFullName = report.AffectedUser.DisplayName();
            string employeeNumber = report.AffectedUser.EmployeeNumber;

            // Example: display name N and company C give "N - C"; with employee number 42 this
            // becomes "N - C (" + translated label + "42)". The label is joined straight to the
            // number, so any separator must come from the PDF_EMPLOYEE_NUMBER translation.
            employeeFullName = employeeFullName + " - " + report.CompanyName;

            if (!String.IsNullOrEmpty(employeeNumber))
            {
                employeeFullName = employeeFullName + " (" + translationProvider.GetAppTranslation(@"PDF_EMPLOYEE_NUMBER", culture) + employeeNumber + ")";
            }

            PdfTable tableHeader = new PdfTable(doc, new PdfColumn { Width = 0.6 }, new PdfColumn { Width = 0.4 });

            PdfPanel panelUser = new PdfPanel();
            panelUser.Items.Add(new PdfText(employeeFullName) { Font = PdfHelper.GetFont(9, isBold: true) });
            panelUser.Items.Add(new PdfText(report.AffectedUser.GetParameter(UserParameters.Reference)));

            PdfRow rowHeader = tableHeader.CreateRow();
            rowHeader.Cells(0).Element = panelUser;

            if (!String.IsNullOrEmpty(report.CompanyLogoID))
            {
                DocumentModel logo = null;

                // A result is cached even when documentProvider.Get returns null, so a missing
                // logo ID is not requested again; the ContainsKey check is what keeps Add from
                // being called with a key already present.
                if (companyLogosCache.ContainsKey(report.CompanyLogoID))
                {
                    logo = companyLogosCache[report.CompanyLogoID];
                }
                else
                {
                    logo = documentProvider.Get(report.CompanyLogoID);
                    companyLogosCache.Add(report.CompanyLogoID, logo);
                }

                // All three conditions must hold before the file is opened; a null logo, an empty
                // Filename or a missing file leaves the right cell empty without an error.
                if (logo != null && logo.Filename != string.Empty && fileSystem.FileExists(logo.Filename))
                {
                    // The image element is created inside the using block, while the stream is
                    // still open; the stream is disposed when the block ends.
                    using (var memory = new FileStream(fileSystem.NativePath(logo.Filename), FileMode.Open, FileAccess.Read))
                    {
                        // Only a file name ending in "png", in any letter case, is treated as PNG;
                        // every other name, such as "logo.gif", is passed as JPEG. The image gets
                        // 200 by 80 and is right-aligned in its cell.
                        var type = telveTor.Pdf.Pcl.PdfImageType.Jpeg;
                        if(logo.Filename.ToLower().EndsWith("png"))
                        {
                            type = telveTor.Pdf.Pcl.PdfImageType.Png;
                        }

                        rowHeader.Cells(1).Element = new PdfImageFlowable(memory, 200, 80, type) { HorizontalAlign = PdfStringHorizontalAlign.Right };
                    }
                }
            }

            tableHeader.AddRow(rowHeader);
            tableHeader.AutoSizeRows();
            return tableHeader;
        }

        /// <summary>
        /// Stacks up to four rows in a single centered column 400 wide with a bottom border,
        /// centered on the page through Left; for example, an available width of 500 gives Left =
        /// (500 - 400) / 2 = 50.
        /// </summary>
        private PdfTable getPDFTitle(PdfFlowDocument doc, string culture, ReportPdFModel report, UserModel user, DateFormatModel dateFormat)
        {
            PdfTable tableTitle = new PdfTable(doc, new PdfColumn { Width = 1, HorizontalAlign = PdfStringHorizontalAlign.Center });
            tableTitle.Borders = PdfBorderType.Bottom;
            tableTitle.Width = 400;
            tableTitle.Left = (doc.Settings.AvailableWidh - tableTitle.Width) / 2;

            // Title Line
            PdfRow rowTitle;
            // The big title row is dropped only when SmallReportNumberInPDF is exactly "true". A
            // report without a Number shows "[WaitingSync]". MasterType "Reports" uses a template
            // taking only the number; any other type uses a template taking the translated element
            // name first and then the number.
            if (user.GetParameter(UserParameters.SmallReportNumberInPDF) != "true")
            {
                rowTitle = tableTitle.CreateRow();
                if (report.MasterType == "Reports")
                    rowTitle.Cells(0).Text = String.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE", culture), report.Number.HasValue ? report.Number.ToString() : "[WaitingSync]");
                else
                    rowTitle.Cells(0).Text = String.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_TITLE_2", culture), translationProvider.GetUserTranslation(report.ElementName, culture, connectedUser.AccountID), report.Number.HasValue ? report.Number.ToString() : "[WaitingSync]");

                rowTitle.Font = PdfHelper.GetFont(24, isBold: true);

                tableTitle.AddRow(rowTitle);
            }


            // Name Line
            rowTitle = tableTitle.CreateRow();
            // The report name row is always added, whether or not the title row was.
            rowTitle.Cells(0).Text = report.Name;
            rowTitle.Font = PdfHelper.GetFont(16, isBold: true);
            tableTitle.AddRow(rowTitle);

            #region Subtitle
            PdfTable dataTable = null;
            // "None" adds no subtitle row at all; "Automatic" takes dates and detail fields from
            // the report details; any other value widens the expense date range to whole months.
            string subtitleMode = user.GetParameter(UserParameters.Subtitle);

            if (subtitleMode != "None")
            {
                string subtitle = String.Empty;

                // These are the dates of the first and last entries in list order, not the
                // earliest and latest; each is null when the list is empty or the entry has no
                // expense.
                DateTime? start = report.Expenses.FirstOrDefault()?.Expense?.ExpenseDate;
                DateTime? maxDate = report.Expenses.LastOrDefault()?.Expense?.ExpenseDate;

                if (subtitleMode == "Automatic")
                {
                    // Only the first detail returned drives the automatic subtitle and the detail
                    // table; the others are ignored.
                    List<ExpenseModel> all = expenseManager.GetReportDetails(report.ID);
                    if (all != null && all.Any())
                    {
                        var e = all.First();
                        // Axes are cached per CompanyID, and a report without one queries company
                        // 0. ToDictionary needs each CategTypeSpecificCode among "Detail" axes to
                        // be unique; TryGetValue below leaves the variable null for any code that
                        // is absent.
                        var axes = cacheService.Get(report.CompanyID, () => axeProvider.GetAxes(report.CompanyID.GetValueOrDefault(), true));
                        var dict = axes.Where(a => a.CategTypeSpecific == "Detail").ToDictionary(a => a.CategTypeSpecificCode, a => a);

                        dict.TryGetValue("AxeCatSpeStartDate", out AxeModel axeDateStart);
                        dict.TryGetValue("AxeCatSpeReturnDate", out AxeModel axeDateEnd);
                        dict.TryGetValue("AxeCatSpeStartTime", out AxeModel axeTimeStart);
                        dict.TryGetValue("AxeCatSpeReturnTime", out AxeModel axeTimeEnd);
                        dict.TryGetValue("AxeCatSpePlace", out AxeModel axePlace);

                        // The expense-derived dates are replaced only when both date axes exist
                        // and both of their values parse in the same format; in any other case
                        // start and maxDate keep their earlier values.
                        if (axeDateStart != null && axeDateEnd != null)
                        {
                            ExpensesAxesValeurModel vs = e.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateStart.ID);
                            ExpensesAxesValeurModel ve = e.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateEnd.ID);

                            (DateTime? parsedStartDate, DateTime? parsedEndDate) = parseStartAndReturnDates(vs, ve);
                            if (parsedStartDate.HasValue && parsedEndDate.HasValue)
                            {
                                start = parsedStartDate.Value;
                                maxDate = parsedEndDate.Value;
                            }
                        }

                        // Exclude system raw dates/times from appearing as generic detail fields in the table
                        List<ExpensesAxesValeurModel> values = e.ExpensesAxesValeurs
                            .Where(v => v.AxeID != (axeDateStart?.ID) &&
                                        v.AxeID != (axeDateEnd?.ID) &&
                                        v.AxeID != (axeTimeStart?.ID) &&
                                        v.AxeID != (axeTimeEnd?.ID))
                            .Where(v => v.AxeValeurID.HasValue || !String.IsNullOrEmpty(v.Value))
                            .OrderBy(v => v.AxeID == (axePlace?.ID) ? 0 : 1)
                            .ThenBy(v => axes.First(a => a.ID == v.AxeID).RankOrder)
                            .ToList();

                        // In values, any axis that was not found compares as null and excludes
                        // nothing. Fields without a value ID or text were dropped, the place axis
                        // sorts first, and the rest follow by RankOrder; the nested table is built
                        // only when something remains.
                        if (values.Any())
                        {
                            dataTable = getPDFReportDetail(doc, culture, values, axes);
                        }
                    }

                    // If either date is still missing, subtitle stays empty, yet the subtitle row
                    // below is still added.
                    if (start.HasValue && maxDate.HasValue)
                        subtitle = String.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), start.Value.ToString(dateFormat.Format), maxDate.Value.ToString(dateFormat.Format));
                }
                else if (start.HasValue && maxDate.HasValue)
                {
                    // Widens the range to whole months: a start on day 14 moves back 13 days to
                    // day 1, keeping its time of day, and max is the first day of the month after
                    // maxDate minus one day, such as day 30 of a 30-day month.
                    DateTime min = start.Value.AddDays(((start.Value.Day * -1) + 1));
                    DateTime first = new DateTime(maxDate.Value.Year, maxDate.Value.Month, 1);
                    DateTime max = first.AddMonths(1).AddDays(-1);

                    subtitle = String.Format(translationProvider.GetAppTranslation("PDF_EXPENSE_REPORT_SUBTITLE", culture), min.ToString(dateFormat.Format), max.ToString(dateFormat.Format));
                }

                // Added even when subtitle is empty, so every mode other than "None" produces this
                // row.
                rowTitle = tableTitle.CreateRow();
                rowTitle.Cells(0).Text = subtitle;
                rowTitle.Font = PdfHelper.GetFont(12, isItalic: true);
                tableTitle.AddRow(rowTitle);

                // The detail table is nested as the element of its own row under the subtitle.
                if (dataTable != null)
                {
                    rowTitle = tableTitle.CreateRow();
                    rowTitle.Cells(0).Element = dataTable;
                    tableTitle.AddRow(rowTitle);
                }
            }
            #endregion

            tableTitle.AutoSizeRows();
            return tableTitle;
        }

        /// <summary>
        /// Returns both dates, or (null, null) when either value is empty or no single format fits
        /// both. Formats are tried in order, and the same format must match both values, so a start
        /// with a time and an end without one fails. With a null provider the current culture is
        /// used, so "/" matches that culture's date separator.
        /// </summary>
        private static (DateTime? parsedStartDate, DateTime? parsedEndDate) parseStartAndReturnDates(ExpensesAxesValeurModel startValue, ExpensesAxesValeurModel endValue)
        {

            if (!String.IsNullOrEmpty(startValue?.Value))
            {
                if (!String.IsNullOrEmpty(endValue?.Value))
                {
                    string[] formats = new[]
                    {
                        "dd/MM/yyyy",
                        "dd/MM/yyyy HH:mm",
                        "dd/MM/yyyy HH:mm:ss"
                    };

                    foreach (var sourceFormat in formats)
                    {
                        if (DateTime.TryParseExact(
                                startValue.Value,
                                sourceFormat,
                                null,
                                System.Globalization.DateTimeStyles.None,
                                out DateTime tmpStart)
                            &&
                            DateTime.TryParseExact(
                                endValue.Value,
                                sourceFormat,
                                null,
                                System.Globalization.DateTimeStyles.None,
                                out DateTime tmpEnd))
                        {
                            return (tmpStart, tmpEnd);
                        }
                    }
                }
            }

            return (null, null);
        }

        /// <summary>
        /// On the Direct platform, for a report at Submitted status or later with account type
        /// "Corporate" or "AdvancedCorporate", the step history is returned instead; every other
        /// report gets the signature grid built below.
        /// </summary>
        private PdfTable getPDFValidation(PdfFlowDocument doc, string culture, ReportPdFModel report, UserModel user, DateFormatModel dateFormat)
        {
            if (context.Platform == obsarioPlatform.Direct && report.GetActualStatus() >= StatusCode.Submitted)
            {
                if (report.AccountType == "Corporate" || report.AccountType == "AdvancedCorporate")
                {
                    return getPdfReportValidationSteps(doc, culture, report, dateFormat);
                }
            }

            // Three centered columns with relative widths 0.33, 0.34 and 0.33, which sum to 1, and
            // borders on all sides.
            PdfTable tableValidation = new PdfTable(doc, new PdfColumn { Width = 0.33, HorizontalAlign = PdfStringHorizontalAlign.Center },
                                                         new PdfColumn { Width = 0.34, HorizontalAlign = PdfStringHorizontalAlign.Center },
                                                         new PdfColumn { Width = 0.33, HorizontalAlign = PdfStringHorizontalAlign.Center });

            tableValidation.Borders = PdfBorderType.All;

            // This one panel object is placed in all three cells of the second row.
            PdfPanel dateSignaturePanel = new PdfPanel();
            dateSignaturePanel.Items.Add(new PdfSpace(5));
            dateSignaturePanel.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_VALIDATION_DATE", culture)));
            dateSignaturePanel.Items.Add(new PdfSpace(5));
            dateSignaturePanel.Items.Add(new PdfText(translationProvider.GetAppTranslation("PDF_VALIDATION_SIGNATURE", culture)));
            dateSignaturePanel.Left = 10;

            PdfRow rowValidation = tableValidation.CreateRow();

            int i = 0;
            // Each heading is the user's parameter; when it still equals the parameter's default
            // value, that default is used as a translation key in user.Culture, so a custom label
            // is printed exactly as stored.
            rowValidation.Cells(i).Text = user.GetParameter(UserParameters.ValidationEmployee);
            if (rowValidation.Cells(i).Text == UserParameters.ValidationEmployee.DefaultValue)
                rowValidation.Cells(i).Text = translationProvider.GetAppTranslation(UserParameters.ValidationEmployee.DefaultValue, user.Culture);
            i++;
            rowValidation.Cells(i).Text = user.GetParameter(UserParameters.ValidationManager);
            if (rowValidation.Cells(i).Text == UserParameters.ValidationManager.DefaultValue)
                rowValidation.Cells(i).Text = translationProvider.GetAppTranslation(UserParameters.ValidationManager.DefaultValue, user.Culture);
            i++;
            rowValidation.Cells(i).Text = user.GetParameter(UserParameters.ValidationAccountant);
            if (rowValidation.Cells(i).Text == UserParameters.ValidationAccountant.DefaultValue)
                rowValidation.Cells(i).Text = translationProvider.GetAppTranslation(UserParameters.ValidationAccountant.DefaultValue, user.Culture);
            rowValidation.AutoSize();
            tableValidation.AddRow(rowValidation);

            rowValidation = tableValidation.CreateRow();
            // The second row has a fixed height of 60 to leave space for a date and a signature
            // under each heading.
            rowValidation.Height = 60;
            for (int j = 0; j < 3; j++)
                rowValidation.Cells(j).Element = dateSignaturePanel;
            tableValidation.AddRow(rowValidation);

            return tableValidation;
        }

        /// <summary>
        /// Lists one line per validation step, from the last Submitted step onward; when no step is
        /// Submitted, the lower bound is 0 and all steps qualify. Example: IDs 3 Submitted, 5
        /// Rejected, 7 Submitted and 9 Validated, all dated, give lines for 7 and 9. If an
        /// exception occurs, it is logged and the table is returned with the rows added so far.
        /// </summary>
        private PdfTable getPdfReportValidationSteps(PdfFlowDocument doc, string culture, ReportPdFModel report, DateFormatModel dateFormat)
        {
            PdfTable tableValidation = new PdfTable(doc, new PdfColumn { Width = 1, HorizontalAlign = PdfStringHorizontalAlign.Left });

            try
            {
                var lastSubmitID = report.ExpenseReportValidationSteps.LastOrDefault(s => s.Status.Code == StatusCode.Submitted)?.ID;

                string validated = appManager.Translate("VALIDATED", connectedUser.Culture);
                foreach (var step in report.ExpenseReportValidationSteps.Where(s => s.ValidationDate.HasValue && s.Status.Code > StatusCode.Draft && s.ID >= (lastSubmitID ?? 0)).OrderBy(s => s.ID))
                {
                    PdfRow row = tableValidation.AddNewRow();
                    // Validated mission orders use the generic VALIDATED text, which is translated
                    // in connectedUser.Culture rather than culture; every other step uses the
                    // status's timeline translation. The line reads: status, lowercased date
                    // label, date, lowercased "by", then the validator.
                    string status = (report.MasterType == "MissionOrders" &&
                            step.Status.Code == StatusCode.Validated)
                        ? validated
                        : appManager.Translate(step.Status.TimelineTradCode, culture);
                    row.Cells(0).Text = $"{status} {translationProvider.GetAppTranslation("PDF_VALIDATION_DATE", culture).ToLower()} {step.ValidationDate.Value.ToString(dateFormat.Format)} {translationProvider.GetAppTranslation("BY", culture).ToLower()} {getValidatorName(culture, report, step)}";
                }
                tableValidation.AutoSizeRows();
            }
            catch (Exception e)
            {
                traceService.Error(e);
            }

            return tableValidation;
        }

        /// <summary>
        /// An auto-accounted report's Validated step always shows the fixed text "Automatic
        /// Accounting". Otherwise, a step without a validator ID shows the translated accounting
        /// service. When a real validator resolves to a non-empty name, the result is that name
        /// followed by the lowercased access-sharing text with {{username}} replaced by the
        /// validator.
        /// </summary>
        private string getValidatorName(string culture, ReportPdFModel report, ExpenseReportValidationStepModel step)
        {
            if (step.Status.Code == StatusCode.Validated && report.IsAutoAccounted)
            {
                return "Automatic Accounting";
            }

            var validator = step.ValidationUserID == null
                ? appManager.Translate("ACCOUNTING_SERVICE", culture)
                : getUserFromCache(step.ValidationUserID.Value)?.DisplayName();

            var realValidator = step.RealValidationUserID == null
                ? string.Empty
                : getUserFromCache(step.RealValidationUserID.Value)?.DisplayName();

            if (string.IsNullOrEmpty(realValidator))
            {
                return validator;
            }
            else
            {
                // The translation is lowercased before the placeholder is replaced, so the
                // validator's name keeps its own letter case.
                var translatedText = translationProvider.GetAppTranslation("VIA_ACCESS_SHARING", culture).ToLower().Replace("{{username}}", validator);
                return $"{realValidator} ({translatedText})";
            }
        }

        /// <summary>
        /// Looks up usersCache by ID with a linear search and falls back to userProvider on a miss;
        /// only users that are found are cached, so an unknown ID is queried again on every call.
        /// </summary>
        private UserModel getUserFromCache(int userID)
        {
            var user = usersCache.FirstOrDefault(u => u.ID == userID);
            if (user == null)
            {
                user = userProvider.GetUser(userID, true);
                if (user != null)
                {
                    usersCache.Add(user);
                }
            }

            return user;
        }

        /// <summary>
        /// Lays out field label and value pairs in four columns with widths 0.2, 0.3, 0.2 and 0.3,
        /// two pairs per row. Value is overwritten on the passed models themselves, so after this
        /// call they hold display text instead of raw values.
        /// </summary>
        private PdfTable getPDFReportDetail(PdfFlowDocument doc, string culture, List<ExpensesAxesValeurModel> values, List<AxeModel> axes)
        {
            PdfTable dataTable = new PdfTable(doc,
                    new PdfColumn { Width = 0.2 },
                    new PdfColumn { Width = 0.3 },
                    new PdfColumn { Width = 0.2 },
                    new PdfColumn { Width = 0.3 }
                );
            dataTable.Font = PdfHelper.GetFont(9, isBold: false);

            PdfRow dataRow = null;

            // Two fields go in each row: even positions use columns 0 and 1, odd positions use
            // columns 2 and 3. Each row is auto-sized when the next one starts, and the last row
            // after the loop.
            int index = 0;
            foreach (ExpensesAxesValeurModel value in values)
            {
                int newRowIndex;
                // Example: five values fill rows holding positions (0, 1), (2, 3) and (4), giving
                // three rows, and the last row leaves columns 2 and 3 empty.
                if (index % 2 == 0)
                {
                    if (dataRow != null)
                        dataRow.AutoSize();

                    // Only creating new rows, if needed
                    dataRow = dataTable.CreateRow();
                    dataTable.AddRow(dataRow);
                    newRowIndex = 0;
                }
                else
                {
                    newRowIndex = 2;
                }

                // Resolve the properties of the value:
                var axe = axes.First(a => a.ID == value.AxeID);
                // A field with a value ID becomes "Code - translated name"; a Checkbox field shows
                // the translated YES only for "true" in any letter case, and NO for anything else.
                if (value.AxeValeurID.HasValue)
                {
                    var axeValeur = axeProvider.GetAxeValeur<AxeValeurModel>(value.AxeValeurID.Value);
                    value.Value = axeValeur.Code + " - " + appManager.Translate(axeValeur.TradCode, culture);
                }
                else if (axe.Type == "Checkbox")
                {
                    if (value.Value.ToLower() == "true")
                        value.Value = appManager.Translate("YES", culture);
                    else
                        value.Value = appManager.Translate("NO", culture);
                }

                dataRow.VerticalAlign = PdfStringVerticalAlign.Top;
                // Top alignment and a height of 30 are set again for each field, so both fields of
                // a row apply the same settings.
                dataRow.Height = 30;
                dataRow.Cells(newRowIndex).Text = appManager.Translate(axe.TradCode, culture).FormatLineSize(13);
                dataRow.Cells(newRowIndex + 1).Text = value.Value.FormatLineSize(20);

                index++;
            }
            if (dataRow != null)
                dataRow.AutoSize();

            return dataTable;
        }
    }
}
