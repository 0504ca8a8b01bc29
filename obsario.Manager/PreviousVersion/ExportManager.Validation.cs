/*
 * Builds the validation and axis-detail tables that go into an expense report PDF. The two
 * getPDFValidation overloads, one for an ExpenseReportModel plus AccountModel and one for a
 * ReportPDFModel, pick between two layouts. In the mobile app, a corporate-type account and a
 * report at or past SUBMITTED get a one-column timeline of validation steps from
 * getPdfReportValidationSteps. Every other case gets a three-column table of signature boxes.
 * getPDFReportDetail lays out analytic axis values two per row and overwrites each value's Value
 * with its display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns a table built against doc; adding it to the document is left to the caller. The
        /// account type comes from the AccountModel here, and from the report in the other
        /// overload.
        /// </summary>
        private telveTor.Pdf.Pcl.PdfTable getPDFValidation(telveTor.Pdf.Pcl.PdfFlowDocument doc, string culture, UserModel user, ExpenseReportModel report,
            DateFormatModel dateFormat, AccountModel account)
        {
            // All three nested conditions must hold to switch to the timeline; if any one fails,
            // control falls through to the signature-box layout below.
            if (this.context.Platform == obsarioPlatform.MobileApp)
                if (report.GetActualStatus() >= StatusCode.SUBMITTED)
                    if (account.Type == "Corporate" || account.Type == "AdvancedCorporate")
                    {
                        return getPdfReportValidationSteps(doc, culture, report, dateFormat);
                    }

            // Widths 0.33/0.34/0.33 add up to 1.0, so the three boxes fill the table width.
            telveTor.Pdf.Pcl.PdfTable tb = new telveTor.Pdf.Pcl.PdfTable(doc,
                new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.33, HorizontalAlign = PdfStringHorizontalAlign.Center },
                            new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.34, HorizontalAlign = PdfStringHorizontalAlign.Center },
                            new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.33, HorizontalAlign = PdfStringHorizontalAlign.Center });
            tb.Borders = telveTor.Pdf.Pcl.PdfBorderType.All;

            // This single panel instance holds the date and signature captions and is placed in
            // all three cells of the second row.
            telveTor.Pdf.Pcl.PdfPanel p1 = new telveTor.Pdf.Pcl.PdfPanel();
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfSpace(5));
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfText(translationProvider.GetAppTranslation("PDF_VALIDATION_DATE", culture)));
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfSpace(5));
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfText(translationProvider.GetAppTranslation("PDF_VALIDATION_SIGNATURE", culture)));
            p1.Left = 10;

            telveTor.Pdf.Pcl.PdfRow r = tb.CreateRow();
            int colIndex = 0;
            // Columns are employee, manager, accountant, in that order. Each header is the user's
            // own parameter value.
            r.Cells(colIndex).Text = user.GetParameter(UserParameters.ValidationEmployee);
            // A value equal to the parameter's default is treated as a translation key and
            // translated into user.Culture, not the culture argument. Any customised value is
            // printed as entered.
            if (r.Cells(colIndex).Text == UserParameters.ValidationEmployee.DefaultValue)
                r.Cells(colIndex).Text = translationProvider.GetAppTranslation(UserParameters.ValidationEmployee.DefaultValue, user.Culture);
            colIndex++;
            r.Cells(colIndex).Text = user.GetParameter(UserParameters.ValidationManager);
            if (r.Cells(colIndex).Text == UserParameters.ValidationManager.DefaultValue)
                r.Cells(colIndex).Text = translationProvider.GetAppTranslation(UserParameters.ValidationManager.DefaultValue, user.Culture);
            colIndex++;
            r.Cells(colIndex).Text = user.GetParameter(UserParameters.ValidationAccountant);
            if (r.Cells(colIndex).Text == UserParameters.ValidationAccountant.DefaultValue)
                r.Cells(colIndex).Text = translationProvider.GetAppTranslation(UserParameters.ValidationAccountant.DefaultValue, user.Culture);
            colIndex++;
            r.AutoSize(0);
            tb.AddRow(r);
            // The second row is the empty signature area, with a fixed height of 60.
            r = tb.CreateRow();
            r.Height = 60;
            for (int i = 0; i < 3; i++)
                r.Cells(i).Element = p1;
            tb.AddRow(r);
            return tb;
        }

        /// <summary>
        /// Same two-layout choice and signature-box table as the overload above, but the account
        /// type is read from report.AccountType instead of a separate AccountModel.
        /// </summary>
        private telveTor.Pdf.Pcl.PdfTable getPDFValidation(telveTor.Pdf.Pcl.PdfFlowDocument doc, string culture, ReportPDFModel report, UserModel user, DateFormatModel dateFormat)
        {
            if (this.context.Platform == obsarioPlatform.MobileApp)
                if (report.GetActualStatus() >= StatusCode.SUBMITTED)
                    if (report.AccountType == "Corporate" || report.AccountType == "AdvancedCorporate")
                    {
                        return getPdfReportValidationSteps(doc, culture, report, dateFormat);
                    }

            telveTor.Pdf.Pcl.PdfTable tb = new telveTor.Pdf.Pcl.PdfTable(doc
                                            , new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.33, HorizontalAlign = PdfStringHorizontalAlign.Center }
                                            , new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.34, HorizontalAlign = PdfStringHorizontalAlign.Center }
                                            , new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.33, HorizontalAlign = PdfStringHorizontalAlign.Center }
                                            );
            tb.Borders = telveTor.Pdf.Pcl.PdfBorderType.All;

            telveTor.Pdf.Pcl.PdfPanel p1 = new telveTor.Pdf.Pcl.PdfPanel();
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfSpace(5));
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfText(translationProvider.GetAppTranslation("PDF_VALIDATION_DATE", culture)));
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfSpace(5));
            p1.Items.Add(new telveTor.Pdf.Pcl.PdfText(translationProvider.GetAppTranslation("PDF_VALIDATION_SIGNATURE", culture)));
            p1.Left = 10;

            telveTor.Pdf.Pcl.PdfRow r = tb.CreateRow();
            int colIndex = 0;
            r.Cells(colIndex).Text = user.GetParameter(UserParameters.ValidationEmployee);
            if (r.Cells(colIndex).Text == UserParameters.ValidationEmployee.DefaultValue)
                r.Cells(colIndex).Text = translationProvider.GetAppTranslation(UserParameters.ValidationEmployee.DefaultValue, user.Culture);
            colIndex++;
            r.Cells(colIndex).Text = user.GetParameter(UserParameters.ValidationManager);
            if (r.Cells(colIndex).Text == UserParameters.ValidationManager.DefaultValue)
                r.Cells(colIndex).Text = translationProvider.GetAppTranslation(UserParameters.ValidationManager.DefaultValue, user.Culture);
            colIndex++;
            r.Cells(colIndex).Text = user.GetParameter(UserParameters.ValidationAccountant);
            if (r.Cells(colIndex).Text == UserParameters.ValidationAccountant.DefaultValue)
                r.Cells(colIndex).Text = translationProvider.GetAppTranslation(UserParameters.ValidationAccountant.DefaultValue, user.Culture);
            colIndex++;
            r.AutoSize(0);
            tb.AddRow(r);
            r = tb.CreateRow();
            r.Height = 60;
            for (int i = 0; i < 3; i++)
                r.Cells(i).Element = p1;
            tb.AddRow(r);
            return tb;
        }

        /// <summary>
        /// Each row is one sentence: status label, the word for "date", the validation date in
        /// dateFormat.Format, the word for "by", and the validator's name.
        /// </summary>
        private PdfTable getPdfReportValidationSteps(PdfFlowDocument doc, string culture, ExpenseReportModel report, DateFormatModel dateFormat)
        {
            PdfTable tb = new PdfTable(doc,
                                        new PdfColumn() { Width = 1.00, HorizontalAlign = PdfStringHorizontalAlign.Left }
                                        );
            // On any exception the error is logged and the rows added so far are returned, so the
            // PDF is still produced.
            try
            {
                // Takes the last SUBMITTED step in collection order. If there is none,
                // lastSubmitID is null and GetValueOrDefault yields 0, so the ID filter keeps
                // every step with ID >= 0.
                int? lastSubmitID = report.ExpenseReportValidationSteps.LastOrDefault(s => s.Status.Code == StatusCode.SUBMITTED)?.ID;
                // Keeps only steps of the latest submission cycle that have a validation date and
                // a status above DRAFT, then sorts them by ID. Example: steps 3 SUBMITTED, 4
                // VALIDATED, 5 SUBMITTED, 7 VALIDATED give lastSubmitID 5 and rows for steps 5 and
                // 7, provided both have dates.
                foreach (var line in report.ExpenseReportValidationSteps.Where(s => s.ValidationDate != null && s.Status.Code > StatusCode.DRAFT && s.ID >= lastSubmitID.GetValueOrDefault()
                                                                                ).OrderBy(s => s.ID))
                {
                    PdfRow r = tb.AddNewRow();
                    string validName = string.Empty;
                    // A step with no validating user is attributed to the translated accounting
                    // service label instead of a person.
                    if (line.ValidationUserID.HasValue)
                        validName = userProvider.GetUser(line.ValidationUserID.Value, true).DisplayName();
                    else
                        validName = appManager.Translate("ACCOUNTING_SERVICE", culture);
                    // The "date" and "by" captions are lower-cased so they read as words inside
                    // the sentence.
                    r.Cells(0).Text = appManager.Translate(line.Status.TimelineTradCode, culture) + " " + translationProvider.GetAppTranslation("PDF_VALIDATION_DATE", culture).ToLower() + " " + line.ValidationDate.Value.ToString(dateFormat.Format) + " " + translationProvider.GetAppTranslation("BY", culture).ToLower() + " " + validName;
                }
                tb.AutoSizeRows(0);
            }
            catch (Exception ex)
            {
                // The exception goes to the trace service with an empty message.
                base.DC.Resolve<ITraceService>().Error(ex, "");
            }

            return tb;
        }

        /// <summary>
        /// Same timeline table as the overload above, reading the steps from a ReportPDFModel.
        /// </summary>
        private PdfTable getPdfReportValidationSteps(PdfFlowDocument doc, string culture, ReportPDFModel report, DateFormatModel dateFormat)
        {
            PdfTable tb = new PdfTable(doc,
                                        new PdfColumn() { Width = 1.00, HorizontalAlign = PdfStringHorizontalAlign.Left }
                                        );
            try
            {
                int? lastSubmitID = report.ExpenseReportValidationSteps.LastOrDefault(s => s.Status.Code == StatusCode.SUBMITTED)?.ID;
                foreach (var line in report.ExpenseReportValidationSteps.Where(s => s.ValidationDate != null && s.Status.Code > StatusCode.DRAFT && s.ID >= lastSubmitID.GetValueOrDefault()
                                                                                ).OrderBy(s => s.ID))
                {
                    PdfRow r = tb.AddNewRow();
                    string validName = string.Empty;
                    if (line.ValidationUserID.HasValue)
                        validName = userProvider.GetUser(line.ValidationUserID.Value, true).DisplayName();
                    else
                        validName = appManager.Translate("ACCOUNTING_SERVICE", culture);
                    r.Cells(0).Text = appManager.Translate(line.Status.TimelineTradCode, culture) + " " + translationProvider.GetAppTranslation("PDF_VALIDATION_DATE", culture).ToLower() + " " + line.ValidationDate.Value.ToString(dateFormat.Format) + " " + translationProvider.GetAppTranslation("BY", culture).ToLower() + " " + validName;
                }
                tb.AutoSizeRows(0);
            }
            catch (Exception ex)
            {
                base.DC.Resolve<ITraceService>().Error(ex, "");
            }

            return tb;
        }

        /// <summary>
        /// Looks up each value's axis in axes by AxeID; First throws if no axis matches. Uses the
        /// culture argument for all translations.
        /// </summary>
        private PdfTable getPDFReportDetail(PdfFlowDocument doc, string culture, List<ExpensesAxesValeurModel> values, List<AxeModel> axes)
        {
            telveTor.Pdf.Pcl.PdfTable tb = new telveTor.Pdf.Pcl.PdfTable(doc
                                                , new PdfColumn() { Width = 0.2 }
                                                , new PdfColumn() { Width = 0.3 }
                                                , new PdfColumn() { Width = 0.2 }
                                                , new PdfColumn() { Width = 0.3 }
                                               );
            // FontSizeNormal is set at table level for every cell.
            tb.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeNormal);

            PdfRow r = null;
            int count = 0;
            foreach (ExpensesAxesValeurModel value in values)
            {
                int col = 0;
                // An even count starts a new row in columns 0-1, and an odd count fills columns
                // 2-3 of the current row. Example: three values give row 1 with values 0 and 1,
                // and row 2 with value 2 only. The finished row is auto-sized before the next one
                // is created.
                if (count % 2 == 0)
                { //new line
                    if (r != null)
                        r.AutoSize(0);
                    r = tb.CreateRow();
                    tb.AddRow(r);
                    col = 0;
                }
                else
                {
                    // The label and value for the second pair go in columns 2 and 3.
                    col = 2;
                }
                AxeModel ax = axes.First(a => a.ID == value.AxeID);
                // A value tied to an axis value is shown as that value's code, a dash, and its
                // translated label, e.g. "A12 - <label>". This replaces value.Value on the
                // caller's model.
                if (value.AxeValeurID.HasValue)
                {
                    AxeValeurModel axV = axeProvider.GetAxeValeur<AxeValeurModel>(value.AxeValeurID.Value);
                    value.Value = axV.Code + " - " + appManager.Translate(axV.TradCode, culture);
                }
                else
                {
                    // For Checkbox axes without an axis value, the stored text is compared
                    // case-insensitively to "true" and replaced with the translated YES or NO.
                    // Other axis types keep their raw Value.
                    if (ax.Type == "Checkbox")
                        if (value.Value.ToLower() == "true")
                            value.Value = appManager.Translate("YES", culture);
                        else
                            value.Value = appManager.Translate("NO", culture);
                }
                // The left cell of the pair holds the translated axis name, and the right cell
                // holds the display value.
                r.Cells(col).Text = appManager.Translate(ax.TradCode, culture);
                r.Cells(col + 1).Text = value.Value;

                count++;
            }
            // The loop only auto-sizes a row when the next one starts, so the last row is handled
            // here. With an empty values list, r stays null and an empty table is returned.
            if (r != null)
                r.AutoSize(0);
            return tb;
        }
    }
}
