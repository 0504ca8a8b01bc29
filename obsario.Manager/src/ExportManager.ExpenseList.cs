/*
 * Builds two PDF tables for an expense report export: a detailed list with one row per expense,
 * and a one-row table showing the reimbursable total. The detailed list's columns depend on
 * whether tax is activated on the report and whether a tip/hotel-tax column is requested. The
 * header, expense and totals rows fill cells by a running index in the same column order, so the
 * three branches must stay in step. Per-expense amounts use the expense currency, with the
 * user-currency figure added in brackets when it differs, while the totals sum user-currency
 * fields.
 */
#region

using obsario.common.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.Linq;
using Mivoza.Pdf.Graphics;

#endregion

namespace obsario.Manager;

public partial class ExportManager : BaseManager, IExportManager, In2fManager
{
    /// <summary>
    /// Produces a header row, then one row per expense separated by thin dark rows, then a totals
    /// row. With tax activated the columns are date, description, excluding-tax amount, tax,
    /// optional tip/hotel tax and including-tax amount, so 5 or 6 columns. Without tax they are
    /// date, description, optional tip/hotel tax and including-tax amount, so 3 or 4 columns.
    /// </summary>
    private PdfTable getPDFExpenseList(PdfFlowDocument doc, string culture, ReportPdFModel report, DateFormatModel dateFormat, UserModel user, bool hasTipOrHotelTaxAmount)
    {
        PdfTable pdfTable = null;

        // Each option is on only when the parameter equals the exact string "true"; any other
        // value, null included, hides the matching extra line in the description cell.
        var showComments = user.GetParameter(UserParameters.ShowComments) == "true";
        var showAccountingAccount = user.GetParameter(UserParameters.ShowAccountingAccount) == "true";
        var showAxes = user.GetParameter(UserParameters.ShowAxes) == "true";

        List<PdfColumn> cols = new List<PdfColumn>();
        if (report.TaxActivated)
        {
            // Widths add up to 1.0 in every layout. When the tip column (0.1) is present, the
            // description column shrinks by the same 0.1, e.g. 0.08+0.42+0.14+0.12+0.1+0.14 = 1.0.
            cols.Add(new PdfColumn() { Width = 0.08 });
            cols.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.42 : 0.52 });
            cols.Add(new PdfColumn() { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
            cols.Add(new PdfColumn() { Width = 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
            if (hasTipOrHotelTaxAmount)
            {
                cols.Add(new PdfColumn() { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            cols.Add(new PdfColumn() { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
        }
        else
        {
            cols.Add(new PdfColumn() { Width = 0.1 });
            cols.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.6 : 0.7 });
            if (hasTipOrHotelTaxAmount)
            {
                cols.Add(new PdfColumn() { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }

            cols.Add(new PdfColumn() { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right });
        }

        pdfTable = new PdfTable(doc, cols.ToArray());

        pdfTable.Borders = PdfBorderType.Horizontal;

        var fontSize = 10;
        var font = PdfHelper.GetFont(fontSize, true);

        #region define header line translation

        PdfRow row = pdfTable.CreateRow();
        row.Font = font;
        row.Backcolor = PdfRgbColor.LightGray;
        // x is the running cell index; every branch below must increment it in the same order as
        // the columns added above.
        var x = 0;
        row.Cells(x++).Text = translationProvider.GetAppTranslation("DATE", culture);
        row.Cells(x++).Text = translationProvider.GetAppTranslation("DESCRIPTION", culture);
        if (report.TaxActivated)
        {
            row.Cells(x++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
            // The tax column header is the report's own tax name, not a translated key.
            row.Cells(x++).Text = report.TaxName;
            if (hasTipOrHotelTaxAmount)
            {
                row.Cells(x++).Text = translationProvider.GetAppTranslation("OTHER", culture);
            }
            row.Cells(x++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
        }
        else
        {
            if (hasTipOrHotelTaxAmount)
            {
                row.Cells(x++).Text = translationProvider.GetAppTranslation("OTHER", culture);
            }
            row.Cells(x++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
        }

        #endregion

        pdfTable.AddHeaderRow(row);
        row.AutoSize(4);

        // dark flips after each expense, so rows alternate between unshaded (starting with the
        // first) and WhiteSmoke; i counts expenses already written.
        var dark = false;
        var i = 0;

        foreach (var item in report.Expenses)
        {
            x = 0;
            row = pdfTable.CreateRow();
            if (dark)
            {
                row.Backcolor = PdfRgbColor.WhiteSmoke;
            }
            // Top alignment keeps the date level with the first line of a multi-line description.
            // The date format then has "yyyy" replaced by "yy", e.g. dd/MM/yyyy becomes dd/MM/yy,
            // to fit the narrow column; a null date gives an empty cell.
            row.VerticalAlign = PdfStringVerticalAlign.Top;

            // Date
            row.Cells(x++).Text = item.Expense.ExpenseDate?.ToString(dateFormat.Format.Replace("yyyy", "yy")) ?? string.Empty;

            // Description
            var panel = new PdfPanel();
            // The description cell stacks Line1, then optional 7pt lines (Line2, comment, axes,
            // accounting account), each preceded by a 3-unit spacer.
            panel.Items.Add(new PdfText(item.Line1));
            if (!string.IsNullOrEmpty(item.Line2))
            {
                panel.Items.Add(new PdfSpace(3));
                panel.Items.Add(new PdfText(item.Line2) { Font = PdfHelper.GetFont(7) });
            }
            if (!string.IsNullOrEmpty(item.Expense.Comment) & showComments)
            {
                panel.Items.Add(new PdfSpace(3));
                panel.Items.Add(new PdfText(item.Expense.Comment) { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray) });
            }

            if (showAxes)
            {
                // Axis values are fetched through expenseProvider once per expense row whenever
                // axes are shown.
                var axesValues = expenseProvider.GetExpenseAxeValues(item.Expense.ID);
                if (axesValues != null && axesValues.Any())
                {
                    // Entries with blank values are dropped, keys are translated via appManager,
                    // and the pairs are joined with " / ", e.g. two non-blank axes give "KeyA : x
                    // / KeyB : y". If every value is blank, an empty text is still added after a
                    // spacer.
                    var claimAsesLines = string.Join(" / ", axesValues.Where(kvp => !string.IsNullOrWhiteSpace(kvp.Value)).Select(kvp => appManager.Translate(kvp.Key) + " : " + kvp.Value));
                    panel.Items.Add(new PdfSpace(3));

                    panel.Items.Add(new PdfText(claimAsesLines)
                    {
                        Font = PdfHelper.GetFont(7),
                        FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                }
            }

            if (showAccountingAccount && !string.IsNullOrEmpty(item.Expense.AccountingAccount))
            {
                panel.Items.Add(new PdfSpace(3));

                panel.Items.Add(new PdfText(item.Expense.AccountingAccount)
                {
                    Font = PdfHelper.GetFont(7),
                    FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                    HorizontalAlign = PdfStringHorizontalAlign.Right
                });
            }

            // The excluding-tax and tax panels are always created but are placed in the row only
            // when tax is activated.
            var pHT = new PdfPanel();
            var pTaxe = new PdfPanel();
            if (report.TaxActivated)
            {
                pHT.Items.Add(new PdfText(ExtentionsService.Amount(user, dependencyResolver, item.AmountHT, item.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                pTaxe.Items.Add(new PdfText(ExtentionsService.Amount(user, dependencyResolver, item.AmountTaxe, item.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                // A per-rate breakdown appears under the tax amount only when there is more than
                // one tax. Rates are formatted with "0.##%", so 0.2 shows as "20%" and 0.055 as
                // "5.5%".
                if (item.Taxes != null && item.Taxes.Count > 1)
                {
                    pTaxe.Items.Add(new PdfHorizontalLine(0.0) { Pen = new PdfPen(PdfRgbColor.DimGray, 0.25) { DashPattern = new double[] { 0.5, 2 } }, Margin = 0.5 });
                    var ptb = new PdfTable(doc, new PdfColumn() { Width = 0.3 }, new PdfColumn() { Width = 0.7 });
                    ptb.Borders = PdfBorderType.None;
                    ptb.CellPadding.All = 0;
                    ptb.CellPadding.Top = 2;
                    foreach (var tax in item.Taxes)
                    {
                        var tbr = ptb.CreateRow();
                        tbr.Cells(0).Element = new PdfText(tax.Rate.ToString("0.##%")) { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                        tbr.Cells(1).Element = new PdfText(ExtentionsService.Amount(user, dependencyResolver, tax.Amount, item.Currency)) { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                        ptb.AddRow(tbr);
                        tbr.AutoSize(0);
                    }
                    ptb.AutoSizeRows(0);
                    pTaxe.Items.Add(ptb);
                }
            }

            var pTTC = new PdfPanel();
            // A leading "*" marks an expense paid with a professional payment method; the summary
            // table explains the mark through PDF_PRO_PAIEMENT.
            pTTC.Items.Add(new PdfText((item.PaymentMethodValue?.IsPro ?? false ? "*" : "") + ExtentionsService.Amount(user, dependencyResolver, item.Expense.AmountTTC, item.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
            // The user-currency amount is added in brackets only when it is non-zero and differs
            // from AmountTTC, e.g. 100 in the expense currency with UserAmount 92 shows 100 and
            // then (92).
            if (item.UserAmount != item.Expense.AmountTTC && item.UserAmount != 0)
            {
                pTTC.Items.Add(new PdfText("(" + ExtentionsService.Amount(user, dependencyResolver, item.UserAmount, item.UserCurrency) + ")") { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
            }

            var pTip = new PdfPanel();
            if (hasTipOrHotelTaxAmount)
            {
                // Hotel tax and tip share one column and are summed, with null treated as 0, e.g.
                // hotel tax 5 and tip null give 5. The bracketed user-currency figure follows the
                // same rule as the including-tax cell.
                var tipAmount = (item.HotelTaxAmount ?? 0) + (item.TipAmount ?? 0);
                var userTipAmount = item.UserHotelTaxAmount + item.UserTipAmount;
                pTip.Items.Add(new PdfText(ExtentionsService.Amount(user, dependencyResolver, tipAmount, item.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (userTipAmount != tipAmount && userTipAmount != 0)
                {
                    pTip.Items.Add(new PdfText("(" + ExtentionsService.Amount(user, dependencyResolver, userTipAmount, item.UserCurrency) + ")") { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });
                }
            }

            // Cells are filled in column order: description, then [excluding-tax, tax], [tip],
            // including-tax. Changing the column list means changing this sequence and the header
            // to match.
            row.Cells(x++).Element = panel;

            if (report.TaxActivated)
            {
                row.Cells(x++).Element = pHT;
                row.Cells(x++).Element = pTaxe;
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(x++).Element = pTip;
                }
                row.Cells(x++).Element = pTTC;
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(x++).Element = pTip;
                }
                row.Cells(x++).Element = pTTC;
            }

            pdfTable.AddRow(row);
            row.AutoSize(0);

            // The thin dark separator row goes only between expenses, never after the last,
            // because i is incremented before being compared with the count.
            if (++i < report.Expenses.Count)
            {
                row = pdfTable.CreateRow();
                row.Height = 0.3;
                row.Backcolor = PdfRgbColor.DarkGray;
                pdfTable.AddRow(row);
            }

            dark = !dark;
        }

        // In the totals row, cell 0 shows the TOTAL label and cell 1 holds a nested table with the
        // expense count and, when present, a mileage summary.
        row = pdfTable.CreateRow();
        row.Font = font;
        row.Backcolor = PdfRgbColor.LightGray;
        row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);

        var tableTotal = new PdfTable(doc, new PdfColumn() { Width = 0.07 }, new PdfColumn() { Width = 0.93 });

        var rowTotal = tableTotal.CreateRow();
        rowTotal.Backcolor = PdfRgbColor.LightGray;
        rowTotal.Cells(0).Text = report.Expenses.Count.ToString();
        rowTotal.Cells(0).Font = font;

        var unitKmMiles = user.DistanceMeasureIsKm
            ? translationProvider.GetAppTranslation("KM", culture)
            : translationProvider.GetAppTranslation("MILES", culture);

        // Mileage expenses are those whose CategoryType is "Km". The summary passes count,
        // category label, summed distance, unit, summed AmountTTC and the first expense's user
        // currency into the translated format. Expenses[0] exists here because a non-empty
        // filtered list implies a non-empty report.
        var kilometerExpenses = report.Expenses.Where(e => e.CategoryType == "Km").ToList();
        if (kilometerExpenses.Any())
        {
            var expenses = kilometerExpenses.Select(e => e.Expense);

            var format = string.Format(
                translationProvider.GetAppTranslation("PDF_MILEAGE_TYPE_SUM", culture),
                kilometerExpenses.Count,
                translationProvider.GetAppTranslation("EXPENSE_CATEGORY_TYPE_KM", culture),
                expenses.Sum(d => d.MileageDistance),
                unitKmMiles,
                expenses.Sum(d => d.AmountTTC),
                report.Expenses[0].UserCurrency);

            rowTotal.Cells(1).Text = format;
            rowTotal.Cells(1).Font = PdfHelper.GetFont(7);
            rowTotal.Cells(1).FontBrush = new PdfBrush(PdfRgbColor.DimGray);
        }

        tableTotal.AddRow(rowTotal);
        rowTotal.AutoSize(0);

        row.Cells(1).Element = tableTotal;

        // x starts at 2 because date and description (cells 0 and 1) are already filled.
        x = 2;
        // Totals sum user-currency fields and are labelled with the report user currency; an empty
        // expense list leaves these cells as empty strings.
        var textCurrency = getReportUserCurrency(report);

        if (report.TaxActivated)
        {
            row.Cells(x++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, dependencyResolver, report.Expenses.Sum(el => el.UserAmountHT)!, textCurrency) : "";
            row.Cells(x++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, dependencyResolver, report.Expenses.Sum(el => el.UserAmountTaxe)!, textCurrency) : "";
            if (hasTipOrHotelTaxAmount)
            {
                row.Cells(x++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, dependencyResolver, report.Expenses.Sum(el => el.UserHotelTaxAmount + el.UserTipAmount)!, textCurrency) : "";
            }
            // The last amount cell is bold and one point larger than the header font; x is not
            // incremented since no column follows.
            row.Cells(x).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, dependencyResolver, report.Expenses.Sum(el => el.UserAmount)!, textCurrency) : "";
            row.Cells(x).Font = PdfHelper.GetFont((fontSize + 1), true);
        }
        else
        {
            if (hasTipOrHotelTaxAmount)
            {
                row.Cells(x++).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, dependencyResolver, report.Expenses.Sum(el => el.UserHotelTaxAmount + el.UserTipAmount)!, textCurrency) : "";
            }
            row.Cells(x).Text = report.Expenses.Count > 0 ? ExtentionsService.Amount(user, dependencyResolver, report.Expenses.Sum(el => el.UserAmount)!, textCurrency) : "";
            row.Cells(x).Font = PdfHelper.GetFont((fontSize + 1), true);
        }

        pdfTable.AddRow(row);
        row.AutoSize(0);

        return pdfTable;
    }

    /// <summary>
    /// Builds a two-cell row: a left note shown only when some expense used a professional payment
    /// method, and a right-aligned total of reimbursable amounts in the report user currency.
    /// </summary>
    private PdfTable getPDFExpenseListSummarize(PdfFlowDocument doc, string culture, ReportPdFModel report, UserModel user, bool hasAdvancePaymentActivated)
    {
        var pdfTable = new PdfTable(doc,
            new PdfColumn() { Width = 0.50, HorizontalAlign = PdfStringHorizontalAlign.Left },
            new PdfColumn() { Width = 0.50, HorizontalAlign = PdfStringHorizontalAlign.Right }
        );

        var tr = pdfTable.CreateRow();

        var p = tr.Cells(0);

        // With no professional payment, the cell gets an empty text so the row keeps both cells.
        p.Element = report.Expenses.Any(el => el.PaymentMethodValue?.IsPro ?? false) ? new PdfText(translationProvider.GetAppTranslation("PDF_PRO_PAIEMENT", culture)) { Font = PdfHelper.GetFont(7) } : new PdfText("");

        // A separate label is used when advance payment is activated, since the total shown is
        // before the advance is deducted.
        var key = hasAdvancePaymentActivated ? "PDF_TOTAL_REIMBURSABLE_BEFORE_ADVANCE" : "PDF_TOTAL_REIMBURSABLE";
        var textCurrency = getReportUserCurrency(report);

        // Only expenses whose IsReimbursable is true count (null counts as false). Each expense's
        // AmountReimbursed (null as 0) is converted with UserConvertionRate and rounded to 2
        // decimals away from zero before summing, e.g. 50 at rate 0.9 adds 45.00. Rounding each
        // line can give a total slightly different from rounding the grand sum.
        tr.Cells(1).Text = string.Format(translationProvider.GetAppTranslation(key, culture),
            ExtentionsService.Amount(user, dependencyResolver,
                report.Expenses.Where(el => el.Expense.IsReimbursable.GetValueOrDefault()).Sum(el => Math.Round((el.AmountReimbursed ?? 0) * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero))!,
                textCurrency)
        );

        pdfTable.AddRow(tr);
        tr.AutoSize(0);

        return pdfTable;
    }
}
