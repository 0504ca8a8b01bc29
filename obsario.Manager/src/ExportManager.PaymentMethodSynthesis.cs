/*
 * Builds the payment-method summary table for a report PDF: it groups the report's expenses by
 * payment method and writes one row per group with its expense count and formatted amounts. Groups
 * are ordered personal first, then professional, each by name. When the professional flag changes,
 * or after the last group, the code writes a subtotal row for that section and may add red notice
 * lines for amounts that were not fully reimbursed. Running totals are shared across the loop and
 * reset after each subtotal. Text comes from the class's translation provider and app manager, and
 * amounts are formatted in the report user's currency.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Text;
using Encoding = System.Text.Encoding;
using obsario.common.Helpers;
using System.Transactions;
using obsario.Model;
using obsario.Model.Enum;
using obsario.common;
using obsario.SharedConfiguration.Parameters;
using OBSARIO.RelayedAuthorization.Contracts;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns the finished table, which always holds a header row. If the report has no
        /// expenses the loop never runs and only the header is returned. The column layout depends
        /// on two switches: report.TaxActivated adds excluded-tax and tax columns, and
        /// hasTipOrHotelTaxAmount adds an "other" column for hotel tax and tips.
        /// </summary>
        private PdfTable getPDFSyntheseMoyenPaiement(PdfFlowDocument doc, string culture, ReportPdFModel report, UserModel user, bool hasTipOrHotelTaxAmount)
        {
            PdfTable table = null;
            // Widths are fractions that sum to 1 in all four layouts. For example, with tax on and
            // no tip column: 0.25 + 0.05 + 0.12 + 0.12 + 0.12 + 0.17 + 0.17 = 1.00. The extra
            // column's width is taken from the neighbouring columns, so a width changed here must
            // be balanced elsewhere.
            List<PdfColumn> columns = new List<PdfColumn>();

            if (report.TaxActivated)
            {
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.21 : 0.25 });
                columns.Add(new PdfColumn { Width = 0.05, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn { Width = 0.10, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }

                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = 0.17, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = 0.17, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            else
            {
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.25 : 0.30 });
                columns.Add(new PdfColumn { Width = 0.05, HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }

                columns.Add(new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.20 : 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.20 : 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }

            // The number of columns set here must match the number of cells written in the header,
            // group and subtotal rows below.
            table = new PdfTable(doc, columns.ToArray());
            table.Borders = PdfBorderType.Inner;
            PdfFont font = common.Helpers.PdfHelper.GetFont(10, true);

            PdfRow headerRow = table.CreateRow();
            headerRow.Font = font;
            headerRow.VerticalAlign = PdfStringVerticalAlign.Bottom;
            headerRow.Backcolor = PdfRgbColor.LightGray;
            int iCol = 0;
            // Header cells must follow the same order as the columns above: method, count, then
            // (with tax) excluded-tax and tax, then the optional other column, then included-tax,
            // reimbursed and rebillable.
            headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("PDF_PAIEMENT_METHOD", culture);
            headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (report.TaxActivated)
            {
                headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                headerRow.Cells(iCol++).Text = report.TaxName;
                if (hasTipOrHotelTaxAmount)
                {
                    headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }

                headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
                headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_REIMBURSED", culture);
                // The last cell uses iCol without incrementing it, because no column follows.
                headerRow.Cells(iCol).Text = translationProvider.GetAppTranslation("PDF_REBILLABLE", culture);
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }

                headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
                headerRow.Cells(iCol++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_REIMBURSED", culture);
                headerRow.Cells(iCol).Text = translationProvider.GetAppTranslation("PDF_REBILLABLE", culture);
            }

            table.AddHeaderRow(headerRow);
            headerRow.AutoSize(4);

            bool bIsGray = false;
            PdfRow row = null;
            // Sentinel for expenses without a payment method, so they group together as one "none"
            // entry. Later filters compare against this exact instance, so it must be the same
            // object that the ?? below assigns.
            var pmNull = new PaymentMethodModel { ID = -1, Name = string.Empty };
            string sUserCurrency = getReportUserCurrency(report);

            // Grouping on ID, IsPro and Name together keeps methods with equal names but different
            // IDs apart. Ordering by the boolean IsPro puts personal groups (false) before
            // professional ones. The sentinel keeps IsPro's default, so it lands in the personal
            // section. ToList is needed because the loop looks ahead by index.
            var listPaymentMethod = report.Expenses.Select(e => new { Expense = e, PaymentMethod = e.PaymentMethodValue ?? pmNull })
                .GroupBy(d => new { d.PaymentMethod.ID, d.PaymentMethod.IsPro, d.PaymentMethod.Name })
                .OrderBy(d => d.Key.IsPro)
                .ThenBy(d => d.Key.Name).ToList();
            // Translations are fetched once here rather than for every row.
            string sAucun = translationProvider.GetAppTranslation("NONE", culture);
            string sPro = translationProvider.GetAppTranslation("PAYMENT_METHOD_PRO_SHORT", culture);
            string sPerso = translationProvider.GetAppTranslation("PAYMENT_METHOD_PERSO_SHORT", culture);
            string lmtReimb = translationProvider.GetAppTranslation("PDF_LIMIT_REIMBURSABLE", culture);
            string lmtNonReimb = translationProvider.GetAppTranslation("PDF_LIMIT_NON_REIMBURSABLE", culture);
            string sProTotal = translationProvider.GetAppTranslation("PAYMENT_METHOD_PRO_SHORT_TOTAL", culture);
            string sPersoTotal = translationProvider.GetAppTranslation("PAYMENT_METHOD_PERSO_SHORT_TOTAL", culture);

            // Position of the current group in listPaymentMethod, used to look at the next group
            // and to decide whether a separator row follows.
            int pmIndex = 0;
            string amountForeign = null,
                amountRefund = null,
                amountRebill = null,
                amountHotelTaxOrTip = null;

            // Expense count summed over the groups of the current section, written in the subtotal
            // row and then reset to zero.
            int cntForeign = 0; // payment Method expenses number

            // Section accumulators for the excluded-tax and rebillable columns; each is reset
            // right after its subtotal cell is formatted.
            decimal taxTotalPro = default(decimal),
                rebillTotalPro = default(decimal);

            // total is a scratch value reused for each column. The other fields accumulate over
            // one section and are reset once the subtotal and the notice lines have used them.
            decimal total = default(decimal),
                totalEnglish = default(decimal),
                totalTax = default(decimal),
                totalRefund = default(decimal),
                totalHotelTaxTip = default(decimal),
                currenLimitTotal = default(decimal);

            Stopwatch sw = Stopwatch.StartNew();

            foreach (var paymentMethod in listPaymentMethod)
            {
                string pmName = paymentMethod.Key.IsPro ? sPro : sPerso;
                row = table.CreateRow();
                row.VerticalAlign = PdfStringVerticalAlign.Bottom;
                if (bIsGray)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }

                #region EXPENSE AMOUNT TI/ET
                // Included-tax amount of the group in the user's currency, formatted now and
                // written into the row after the other amounts are computed.
                total = paymentMethod.Select(o => o.Expense).Sum(e => e.UserAmount);
                amountForeign = ExtentionsService.Amount(user, dependencyResolver, total, sUserCurrency);
                totalEnglish += total;


                #endregion

                #region EXPENSE AMOUNT REIMBURSED
                // Only reimbursable expenses count. Each one is converted and rounded separately
                // before summing, so the sum can differ from rounding the total. For example,
                // 10.005 at rate 1 gives 10.01, with midpoints rounded away from zero.
                total = paymentMethod.Select(o => o.Expense).Where(el => el.Expense.IsReimbursable.GetValueOrDefault()).Sum(el => Math.Round(el.AmountReimbursed.GetValueOrDefault() * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero));

                amountRefund = ExtentionsService.Amount(user, dependencyResolver, total, sUserCurrency);
                totalRefund += total;

                #endregion

                #region EXPENSE TOTAL NON-REIMBURSED
                // Adds the converted, rounded reimbursed amounts of non-reimbursable expenses,
                // leaving out the sentinel group. The section's notice line later compares this
                // sum against their declared amounts.
                currenLimitTotal += paymentMethod.Where(o => o.PaymentMethod != pmNull).Select(o => o.Expense).Where(el => !el.Expense.IsReimbursable.GetValueOrDefault()).Sum(el => Math.Round(el.AmountReimbursed.GetValueOrDefault() * el.UserConvertionRate, 2, MidpointRounding.AwayFromZero));
                #endregion

                #region AMOUNT REBILLABLE
                // For rebillable expenses a mileage rebillable price, when set, replaces the user
                // amount.
                total = paymentMethod.Select(o => o.Expense).Where(e => e.Expense.IsRebillable.GetValueOrDefault()).Sum(e => e.MileageRebillablePrice ?? e.UserAmount);
                amountRebill = ExtentionsService.Amount(user, dependencyResolver, total, sUserCurrency);
                rebillTotalPro += total;
                #endregion

                #region HOTEL TAX OR TIP
                if (hasTipOrHotelTaxAmount)
                {
                    // Computed only when the extra column exists, so otherwise amountHotelTaxOrTip
                    // keeps its last value, or null, and is never written.
                    total = paymentMethod.Select(o => o.Expense).Sum(e => e.UserHotelTaxAmount + e.UserTipAmount);
                    amountHotelTaxOrTip = ExtentionsService.Amount(user, dependencyResolver, total, sUserCurrency);
                    totalHotelTaxTip += total;
                }

                #endregion

                iCol = 0;
                // The label is the translated method name, or the "none" text when the name is
                // empty, followed by the section's short pro or personal tag in parentheses.
                row.Cells(iCol++).Text = string.IsNullOrEmpty(paymentMethod.Key.Name) ? string.Format(sAucun + " ({0})", pmName) : string.Format(appManager.Translate(paymentMethod.Key.Name) + " ({0})", pmName);
                row.Cells(iCol++).Text = paymentMethod.Count().ToString();
                cntForeign += paymentMethod.Count();
                // Cells are written in the same column order as the header, so the two branches
                // differ only by the two tax cells at the front.
                if (report.TaxActivated)
                {
                    total = paymentMethod.Select(o => o.Expense).Sum(e => e.UserAmountHT);
                    taxTotalPro += total;
                    row.Cells(iCol).Text = ExtentionsService.Amount(user, dependencyResolver, total, sUserCurrency);
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    total = paymentMethod.Select(o => o.Expense).Sum(e => e.UserAmountTaxe);
                    totalTax += total;
                    row.Cells(iCol).Text = ExtentionsService.Amount(user, dependencyResolver, total, sUserCurrency);
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(iCol).Text = amountHotelTaxOrTip;
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }

                    row.Cells(iCol).Text = amountForeign;
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    row.Cells(iCol).Text = amountRefund;
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    row.Cells(iCol).Text = amountRebill;
                    // The rebillable cell is last, so iCol is not incremented.
                    row.Cells(iCol).HorizontalAlign = PdfStringHorizontalAlign.Right;
                }
                else
                {
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(iCol).Text = amountHotelTaxOrTip;
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }

                    row.Cells(iCol).Text = amountForeign;
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    row.Cells(iCol).Text = amountRefund;
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    row.Cells(iCol).Text = amountRebill;
                    row.Cells(iCol).HorizontalAlign = PdfStringHorizontalAlign.Right;
                }

                table.AddRow(row);
                row.AutoSize();

                // A section ends at the last group or when the next group's IsPro differs from
                // this one. Because groups are sorted by IsPro, each section is closed exactly
                // once.
                if (pmIndex + 1 >= listPaymentMethod.Count || (pmIndex + 1 < listPaymentMethod.Count && listPaymentMethod.ElementAt(pmIndex + 1).Key.IsPro != listPaymentMethod.ElementAt(pmIndex).Key.IsPro))
                {
                    row = table.CreateRow();
                    row.VerticalAlign = PdfStringVerticalAlign.Bottom;
                    row.Backcolor = PdfRgbColor.LightGray;
                    row.Font = font;
                    // The section totals are formatted before the reset below, since rebill and
                    // hotel/tip totals are cleared right after formatting.
                    amountForeign = ExtentionsService.Amount(user, dependencyResolver, totalEnglish, sUserCurrency);
                    amountRefund = ExtentionsService.Amount(user, dependencyResolver, totalRefund, sUserCurrency);
                    amountRebill = ExtentionsService.Amount(user, dependencyResolver, rebillTotalPro, sUserCurrency);
                    rebillTotalPro = default(decimal);
                    amountHotelTaxOrTip = ExtentionsService.Amount(user, dependencyResolver, totalHotelTaxTip, sUserCurrency);
                    totalHotelTaxTip = default(decimal);

                    iCol = 0;
                    // The subtotal label is right-aligned, unlike the group labels.
                    row.Cells(iCol).Text = paymentMethod.Key.IsPro ? sProTotal : sPersoTotal;
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    row.Cells(iCol).Text = cntForeign.ToString();
                    row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    if (report.TaxActivated)
                    {
                        row.Cells(iCol).Text = ExtentionsService.Amount(user, dependencyResolver, taxTotalPro, sUserCurrency);
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        taxTotalPro = default(decimal);
                        row.Cells(iCol).Text = ExtentionsService.Amount(user, dependencyResolver, totalTax, sUserCurrency);
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        totalTax = default(decimal);
                        if (hasTipOrHotelTaxAmount)
                        {
                            row.Cells(iCol).Text = amountHotelTaxOrTip;
                            row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        }

                        row.Cells(iCol).Text = amountForeign;
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iCol).Text = amountRefund;
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iCol).Text = amountRebill;
                        row.Cells(iCol).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }
                    else
                    {
                        if (hasTipOrHotelTaxAmount)
                        {
                            row.Cells(iCol).Text = amountHotelTaxOrTip;
                            row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        }

                        row.Cells(iCol).Text = amountForeign;
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iCol).Text = amountRefund;
                        row.Cells(iCol++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iCol).Text = amountRebill;
                        row.Cells(iCol).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }

                    // Resetting the count here starts the next section at zero.
                    cntForeign = 0;
                    table.AddRow(row);
                    row.AutoSize();

                    #region Afficher le Non reimbursed de l'IsPro

                    // Adds a full row holding one small red, right-aligned notice. The cell's
                    // column span depends only on report.TaxActivated. It assigns the shared row
                    // variable, so row points at the last notice afterward.
                    Action<string> printRow = (texte) =>
                    {
                        row = table.CreateRow();
                        row.VerticalAlign = PdfStringVerticalAlign.Bottom;
                        var cell = row.Cells(0);
                        var pdfText = new PdfText(texte) { Font = common.Helpers.PdfHelper.GetFont(7, false) };
                        pdfText.FontBrush = new PdfBrush(PdfRgbColor.Red);
                        pdfText.HorizontalAlign = PdfStringHorizontalAlign.Right;
                        pdfText.VerticalAlign = PdfStringVerticalAlign.Bottom;
                        cell.Element = pdfText;
                        row.Cells(0).ColSpan = report.TaxActivated ? 7 : 5;
                        table.AddRow(row);
                        row.AutoSize();
                    };

                    // These sums use the raw UserAmount of the whole section, not the rounded
                    // reimbursed amounts, so they show how much was declared as opposed to paid.
                    decimal reimbursedTotal = default(decimal);
                    decimal notReimbursedTotal = default(decimal);

                    // The section is told apart by comparing the label text chosen for the current
                    // group, which selects which groups the two sums read.
                    if (pmName == sPerso)
                    {
                        // Declared amount of every reimbursable expense in the personal section,
                        // including the sentinel group.
                        reimbursedTotal += listPaymentMethod
                            .Where(o => o.Key.IsPro is false)
                            .SelectMany(grp => grp
                                .Select(p => p.Expense)
                                .Where(e => e.Expense.IsReimbursable.GetValueOrDefault()))
                            .Sum(e => e.UserAmount);
                        // Declared amount of non-reimbursable expenses in the personal section,
                        // leaving out the sentinel group to match how currenLimitTotal was built.
                        notReimbursedTotal += listPaymentMethod
                            .Where(o => o.Key.IsPro is false)
                            .SelectMany(grp => grp
                                .Where(p => p.PaymentMethod != pmNull)
                                .Select(p => p.Expense)
                                .Where(e => e.Expense.IsReimbursable.GetValueOrDefault() is false))
                            .Sum(e => e.UserAmount);
                    }
                    else
                    {
                        // Same two sums as above for the professional section.
                        reimbursedTotal += listPaymentMethod
                            .Where(o => o.Key.IsPro is true)
                            .SelectMany(grp => grp
                                .Select(p => p.Expense)
                                .Where(e => e.Expense.IsReimbursable.GetValueOrDefault()))
                            .Sum(e => e.UserAmount);
                        notReimbursedTotal += listPaymentMethod
                            .Where(o => o.Key.IsPro is true)
                            .SelectMany(grp => grp
                                .Where(p => p.PaymentMethod != pmNull)
                                .Select(p => p.Expense)
                                .Where(e => e.Expense.IsReimbursable.GetValueOrDefault() is false))
                            .Sum(e => e.UserAmount);
                    }


                    // A notice appears only when the declared amount exceeds the reimbursed amount
                    // by at least one cent after rounding. For example, 120.00 declared against
                    // 100.00 reimbursed prints the reimbursable-limit text with 20.00. Equal
                    // amounts, or a negative gap, print nothing.
                    if (Math.Round(reimbursedTotal - totalRefund, 2) > 0M)
                    {
                        printRow(string.Format(lmtReimb, ExtentionsService.Amount(user, dependencyResolver, reimbursedTotal - totalRefund, sUserCurrency)));
                    }

                    // Same test for non-reimbursable expenses, against the rounded reimbursed sum
                    // collected in currenLimitTotal.
                    if (Math.Round(notReimbursedTotal - currenLimitTotal, 2) > 0M)
                    {
                        printRow(string.Format(lmtNonReimb, ExtentionsService.Amount(user, dependencyResolver, notReimbursedTotal - currenLimitTotal, sUserCurrency)));
                    }

                    #endregion
                    // These totals are cleared only now, because the notice tests above still read
                    // totalRefund and currenLimitTotal.
                    totalEnglish = default(decimal);
                    totalRefund = default(decimal);
                    currenLimitTotal = default(decimal);

                    // The extra flip here, combined with the one at the end of each pass, sets the
                    // stripe parity that the next section starts with.
                    bIsGray = !bIsGray;
                }

                pmIndex++;
                // A thin dark gray spacer row separates consecutive groups and is left out after
                // the last one.
                if (pmIndex < listPaymentMethod.Count)
                {
                    row = table.CreateRow();
                    row.Height = 0.30;
                    row.Backcolor = PdfRgbColor.DarkGray;
                    table.AddRow(row);
                }
                // Alternates the light background between group rows; only rows created while the
                // flag is true get the WhiteSmoke fill.
                bIsGray = !bIsGray;
            }
            sw.Stop();

            // The table has not been placed in the document; the caller is responsible for that.
            return table;
        }
    }
}
