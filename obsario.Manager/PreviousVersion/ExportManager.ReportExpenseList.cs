/*
 * Builds the expense-list table for a PDF expense report. It adds a grey header row, then one row
 * per expense with a date, a stacked description panel and amount panels, with thin dark separator
 * rows between expenses, and ends with a totals row. The column set is chosen once from
 * report.TaxActivated and hasTipOrHotelTaxAmount, and the header, body and total rows must fill
 * their cells in that same order. User parameters decide whether comments, axes and accounting
 * accounts appear. Row amounts use each expense's currency, while totals use the user-side amounts
 * in the first expense's UserCurrency.
 */
using System;
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;

using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Return a table (<see cref="PdfTable"/>) to display expenses list
        /// </summary>
        /// <returns>The list of expenses.</returns>
        private PdfTable getPDFExpenseList(PdfFlowDocument doc, string culture, ReportPDFModel report, DateFormatModel dateFormat, UserModel user, bool hasTipOrHotelTaxAmount)
        {
            PdfTable list = null;

            // The flags are true only when the parameter equals the exact string "true", so null,
            // "True" or any other value turns the option off.
            bool showComments = user.GetParameter(UserParameters.ShowComments) == "true";
            bool showAccountingAccounts = user.GetParameter(UserParameters.ShowAccountingAccount) == "true";
            bool showAxes = user.GetParameter(UserParameters.ShowAxes) == "true";

            List<PdfColumn> columns = new List<PdfColumn>();
            // Widths are fractions of the table width and total 1.0 in all four layouts: with tax,
            // 0.08+0.42+0.14+0.12+0.1+0.14 or 0.08+0.52+0.14+0.12+0.14; without tax,
            // 0.1+0.6+0.1+0.2 or 0.1+0.7+0.2. The column order is date, description, tax-excluded,
            // tax, other, tax-included.
            if (report.TaxActivated)
            {
                columns.Add(new PdfColumn() { Width = 0.08 });
                // The description column gives up exactly the 0.1 that the optional tip/hotel tax
                // column takes, so the widths still total 1.0.
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.42 : 0.52 });
                columns.Add(new PdfColumn() { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn() { Width = 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn() { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }
                columns.Add(new PdfColumn() { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            else
            {
                columns.Add(new PdfColumn() { Width = 0.1 });
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.6 : 0.7 });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn() { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }
                columns.Add(new PdfColumn() { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }

            list = new PdfTable(doc, columns.ToArray());
            list.Borders = PdfBorderType.Horizontal;

            PdfStandardFont BoldFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
            PdfRow row = list.CreateRow();
            row.Font = BoldFont;
            row.Backcolor = PdfRgbColor.LightGray;
            // The cell index advances after each cell, and the last cell is written without ++.
            // Any new column must be added here, in the body rows and in the totals row, at the
            // same position.
            int cell = 0;
            row.Cells(cell++).Text = translationProvider.GetAppTranslation("DATE", culture);
            row.Cells(cell++).Text = translationProvider.GetAppTranslation("DESCRIPTION", culture);
            if (report.TaxActivated)
            {
                row.Cells(cell++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                // The tax column header shows the report's own tax name rather than a translated
                // label.
                row.Cells(cell++).Text = report.TaxName;
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(cell++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }
                row.Cells(cell).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(cell++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }
                row.Cells(cell).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            list.AddHeaderRow(row);

            row.AutoSize(4);

            // alt flips once per expense, so every second expense row gets a WhiteSmoke
            // background. num counts the expenses written so far, so the code can tell whether a
            // separator should follow.
            bool alt = false;
            int num = 0;
            foreach (var entry in report.Expenses)
            {
                cell = 0;
                row = list.CreateRow();
                if (alt)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }
                row.VerticalAlign = PdfStringVerticalAlign.Top;
                // A null date falls back to DateTime.MinValue. The four-digit year is shortened,
                // so a format of "dd/MM/yyyy" becomes "dd/MM/yy" to fit the narrow date column.
                row.Cells(cell++).Text = entry.Expense.ExpenseDate.GetValueOrDefault().ToString(dateFormat.Format.Replace("yyyy", "yy"));

                // The description cell stacks Line1, then Line2, the comment, the axes and the
                // accounting account when each is present. Each extra item follows a 3-unit space
                // and uses the small font.
                PdfPanel panel_ai = new PdfPanel();
                panel_ai.Items.Add(new PdfText(entry.Line1));
                if (!string.IsNullOrEmpty(entry.Line2))
                {
                    panel_ai.Items.Add(new PdfSpace(3));
                    panel_ai.Items.Add(new PdfText(entry.Line2) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall) });
                }
                // The comment is added only when it is non-empty and the ShowComments option is
                // on.
                if (!string.IsNullOrEmpty(entry.Expense.Comment) & showComments)
                {
                    panel_ai.Items.Add(new PdfSpace(3));
                    panel_ai.Items.Add(new PdfText(entry.Expense.Comment) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray) });
                }
                if (showAxes)
                {
                    // The axes are fetched from the provider once per expense, and only when the
                    // option is on. Entries with blank values are dropped, each key goes through
                    // appManager.Translate, and the pairs are joined with " / ". For example,
                    // {A:"x", B:""} gives "<A translated> : x". If every value is blank, an empty
                    // right-aligned text is still added.
                    Dictionary<string, string> dicoExpenseAxes = expenseProvider.GetExpenseAxeValues(entry.Expense.ID);
                    if (dicoExpenseAxes != null && dicoExpenseAxes.Any())
                    {
                        var axesString = string.Join(" / ", dicoExpenseAxes.Where(kvp => !string.IsNullOrWhiteSpace(kvp.Value)).Select(kvp => appManager.Translate(kvp.Key) + " : " + kvp.Value));
                        panel_ai.Items.Add(new PdfSpace(3));
                        panel_ai.Items.Add(new PdfText(axesString) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
                    }
                }
                if (showAccountingAccounts && !string.IsNullOrEmpty(entry.Expense.AccountingAccount))
                {
                    panel_ai.Items.Add(new PdfSpace(3));
                    panel_ai.Items.Add(new PdfText(entry.Expense.AccountingAccount) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
                }

                // Both panels are always created, but they are filled and placed in the row only
                // when tax is activated.
                PdfPanel panel_HT = new PdfPanel();
                PdfPanel panel_TVA = new PdfPanel();
                if (report.TaxActivated)
                {
                    panel_HT.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, entry.AmountHT, entry.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                    panel_TVA.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, entry.AmountTaxe, entry.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });

                    // A per-rate breakdown appears only when an expense carries two or more taxes.
                    // It is a dotted line followed by a nested rate/amount table. With "0.##%", a
                    // rate of 0.2 prints "20%" and 0.055 prints "5.5%".
                    if (entry.Taxes != null && entry.Taxes.Count > 1)
                    {
                        panel_TVA.Items.Add(new PdfHorizontalLine() { Pen = new PdfPen(PdfRgbColor.DimGray, 0.25) { DashPattern = new[] { 0.5, 2.0 } }, Margin = 0.5 });
                        var table = new PdfTable(doc, new PdfColumn() { Width = 0.3 },
                                                      new PdfColumn() { Width = 0.7 })
                        {
                            Borders = PdfBorderType.None
                        };
                        // All must be set before Top, because setting All afterwards would reset
                        // the top padding of 2 back to 0.
                        table.CellPadding.All = 0;
                        table.CellPadding.Top = 2;
                        foreach (ExpenseTaxeModel taxe in entry.Taxes)
                        {
                            PdfRow trow = table.CreateRow();
                            trow.Cells(0).Element = new PdfText(taxe.Rate.ToString("0.##%")) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                            trow.Cells(1).Element = new PdfText(ExtentionsService.Amount(user, DC, taxe.Amount, entry.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                            table.AddRow(trow);
                            trow.AutoSize();
                        }
                        table.AutoSizeRows();
                        panel_TVA.Items.Add(table);
                    }
                }

                PdfPanel panel_TTC = new PdfPanel();
                // "*" is prefixed when the payment method's IsPro is true. A null payment method
                // gives no asterisk, because ?? binds before the conditional operator.
                panel_TTC.Items.Add(new PdfText((entry.PaymentMethodValue?.IsPro ?? false ? "*" : "") + ExtentionsService.Amount(user, DC, entry.Expense.AmountTTC, entry.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                // The user-currency amount is shown below in parentheses only when it is non-zero
                // and differs from the expense amount. For example, an expense of 100 with a
                // UserAmount of 110 shows "(110 …)" in UserCurrency.
                if (entry.UserAmount != entry.Expense.AmountTTC && entry.UserAmount != 0)
                {
                    panel_TTC.Items.Add(new PdfText($"({ExtentionsService.Amount(user, DC, entry.UserAmount, entry.UserCurrency)})") { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
                }

                PdfPanel panel_TipHotelTax = new PdfPanel();
                if (hasTipOrHotelTaxAmount)
                {
                    // A null hotel tax or tip counts as zero on the expense side. The user-side
                    // amounts are added as they are and compared in the same way as the
                    // tax-included column.
                    decimal expenseTipOrHotelTaxAmount = (entry.HotelTaxAmount ?? decimal.Zero) + (entry.TipAmount ?? decimal.Zero);
                    decimal userTipOrHotelTaxAmount = entry.UserHotelTaxAmount + entry.UserTipAmount;
                    panel_TipHotelTax.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, expenseTipOrHotelTaxAmount, entry.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                    if (userTipOrHotelTaxAmount != expenseTipOrHotelTaxAmount && userTipOrHotelTaxAmount != decimal.Zero)
                    {
                        panel_TipHotelTax.Items.Add(new PdfText($"({ExtentionsService.Amount(user, DC, userTipOrHotelTaxAmount, entry.UserCurrency)})") { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
                    }
                }

                // The panels are placed in the same column order as the header row: description,
                // then tax-excluded and tax when tax is activated, then the optional tip/hotel tax
                // column, then tax-included.
                row.Cells(cell++).Element = panel_ai;
                if (report.TaxActivated)
                {
                    row.Cells(cell++).Element = panel_HT;
                    row.Cells(cell++).Element = panel_TVA;
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(cell++).Element = panel_TipHotelTax;
                    }
                    row.Cells(cell).Element = panel_TTC;
                }
                else
                {
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(cell++).Element = panel_TipHotelTax;
                    }
                    row.Cells(cell).Element = panel_TTC;
                }
                list.AddRow(row);
                row.AutoSize(0);

                // A 0.3-high dark grey separator row goes between expenses but not after the last
                // one, so 3 expenses get 2 separators. Because alt flips per expense and not per
                // table row, separators do not shift the striping.
                if ((++num) < report.Expenses.Count)
                {
                    row = list.CreateRow();
                    row.Height = 0.3;
                    row.Backcolor = PdfRgbColor.DarkGray;
                    list.AddRow(row);
                }
                alt = !alt;
            }

            // In the totals row, cell 0 holds the label, cell 1 holds a nested table with the
            // expense count and the mileage summary, and the amount cells start at index 2.
            row = list.CreateRow();
            row.Font = BoldFont;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);
            var km_table = new PdfTable(doc, new PdfColumn() { Width = 0.07 },
                                            new PdfColumn() { Width = 0.93 });
            PdfRow subrow = km_table.CreateRow();
            subrow.Backcolor = PdfRgbColor.LightGray;
            // The count covers every expense, mileage and otherwise, and is shown in bold in the
            // narrow first sub-column.
            subrow.Cells(0).Text = report.Expenses.Count.ToString();
            subrow.Cells(0).Font = BoldFont;
            string mileageUnit = user.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", culture) : translationProvider.GetAppTranslation("MILES", culture);

            // Mileage expenses are picked by a CategoryType of exactly "Km". The translated
            // template receives, in order: the mileage count, the category label, the summed
            // MileageDistance, the unit, the summed Expense.AmountTTC and the first expense's
            // UserCurrency.
            var kmList = report.Expenses.Where(e => e.CategoryType == "Km").ToList();
            if (kmList.Any())
            {
                var expenses = kmList.Select(e=>e.Expense);
                string textKm = string.Format(translationProvider.GetAppTranslation("PDF_MILEAGE_TYPE_SUM", culture), kmList.Count(), translationProvider.GetAppTranslation("EXPENSE_CATEGORY_TYPE_KM", culture), expenses.Sum(d => d.MileageDistance), mileageUnit, expenses.Sum(d => d.AmountTTC), report.Expenses[0].UserCurrency);
                subrow.Cells(1).Text = textKm;
                subrow.Cells(1).Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
                subrow.Cells(1).FontBrush = new PdfBrush(PdfRgbColor.DimGray);
            }

            km_table.AddRow(subrow);
            subrow.AutoSize();

            row.Cells(1).Element = km_table;
            cell = 2;
            if (report.TaxActivated)
            {
                // Totals sum the user-side amounts in the first expense's UserCurrency. When the
                // report has no expenses, the cells stay empty, and Expenses[0] is never read.
                row.Cells(cell++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, DC, report.Expenses.Sum(el => el.UserAmountHT), report.Expenses[0].UserCurrency) : "";
                row.Cells(cell++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, DC, report.Expenses.Sum(el => el.UserAmountTaxe), report.Expenses[0].UserCurrency) : "";
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(cell++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, DC, report.Expenses.Sum(el => el.UserHotelTaxAmount + el.UserTipAmount), report.Expenses[0].UserCurrency) : "";
                }
                row.Cells(cell).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, DC, report.Expenses.Sum(el => el.UserAmount), report.Expenses[0].UserCurrency) : "";
                // The grand total uses a bold font one size larger than the rest of the totals
                // row.
                row.Cells(cell).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(cell++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, DC, report.Expenses.Sum(el => el.UserHotelTaxAmount + el.UserTipAmount), report.Expenses[0].UserCurrency) : "";
                }
                row.Cells(cell).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, DC, report.Expenses.Sum(el => el.UserAmount), report.Expenses[0].UserCurrency) : "";
                row.Cells(cell).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
            }
            list.AddRow(row);
            row.AutoSize(0);
            // The caller receives the complete table, with header, expense rows, separators and
            // totals, and places it in the document.
            return list;
        }
    }
}
