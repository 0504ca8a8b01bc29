/*
 * Builds the payment-method summary table of an expense report PDF, as one part of ExportManager.
 * getPDFSyntheseMoyenPaiement first sets up the columns, which depend on whether the report type
 * has tax activated and whether tip or hotel tax amounts exist, and writes a translated header
 * row. It then groups the expenses by the payment method found through the payment axis and writes
 * one row per group. Groups with IsPro false come first, then those with IsPro true, and each side
 * is sorted by name. After the last group of a side it adds a shaded subtotal row, plus red footer
 * lines when spent amounts exceed reimbursed ones. Running totals carry across loop passes and are
 * reset only at side boundaries, so the order of adding and resetting matters.
 */
using Android.App;
using Android.Print;
using obsario.Model;
using telveTor.Pdf.Pcl;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns the finished table. The column list, the header cells and every data and
        /// subtotal row must use the same cell order, because each row is filled through an index
        /// that counts up from 0.
        /// </summary>
        private PdfTable getPDFSyntheseMoyenPaiement(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, ExpenseReportModel report, ExpenseReportTypeModel reportType, int accountID, UserModel user, bool hasTipOrHotelTaxAmount)
        {
            #region Configuration des colonnes
            PdfTable tbl = null;
            List<PdfColumn> columns = new List<PdfColumn>();

            // Widths are fractions that sum to 1.00 in all four layouts. With tax and the extra
            // column: 0.21+0.05+0.10*4+0.17*2. With tax only: 0.25+0.05+0.12*3+0.17*2. Without
            // tax: 0.25+0.05+0.15*2+0.20*2, or 0.30+0.05+0.15+0.25*2.
            if (reportType.TaxActivated)
            {
                // Label column for the payment method; it narrows when the extra tip and hotel tax
                // column takes space.
                columns.Add(new PdfColumn() { Width = (hasTipOrHotelTaxAmount ? 0.21 : 0.25) });
                columns.Add(new PdfColumn() { Width = 0.05, HorizontalAlign = PdfStringHorizontalAlign.Right }); // Count
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (hasTipOrHotelTaxAmount)
                {
                    // Extra column for summed hotel tax plus tip, placed after the tax column and
                    // before the tax-included total, matching the "OTHER" header cell.
                    columns.Add(new PdfColumn() { Width = 0.10d, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.10 : 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn() { Width = 0.17, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn() { Width = 0.17, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            else
            {
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.25 : 0.30 });
                columns.Add(new PdfColumn() { Width = 0.05, HorizontalAlign = PdfStringHorizontalAlign.Right }); // Count
                if (hasTipOrHotelTaxAmount)
                {
                    // Inside this branch the flag is true, so this width is always 0.15.
                    columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.15 : 0.20, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }
                columns.Add(new PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.20 : 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn() { Width = hasTipOrHotelTaxAmount ? 0.20 : 0.25, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            // The array order fixes which index each later Cells call writes to.
            tbl = new PdfTable(doc, columns.ToArray());
            tbl.Borders = PdfBorderType.Vertical;
            #endregion
            // This bold font is reused for the header and for every subtotal row.
            PdfFont font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
            PdfRow row = tbl.CreateRow();
            row.Font = font;
            row.VerticalAlign = PdfStringVerticalAlign.Middle;
            row.Backcolor = Mivoza.Pdf.Graphics.PdfRgbColor.LightGray;
            // iRow is a cell index despite its name: each Cells(iRow++) writes one cell and moves
            // to the next column.
            int iRow = 0;
            row.Cells(iRow++).Text = translationProvider.GetAppTranslation("PDF_PAIEMENT_METHOD", culture);
            row.Cells(iRow++).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (reportType.TaxActivated)
            {
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                // The tax column header shows the report type's own tax name, not a translation
                // key.
                row.Cells(iRow++).Text = reportType.TaxName;
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(iRow++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_REIMBURSED", culture);
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("PDF_REBILLABLE", culture);
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(iRow++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_REIMBURSED", culture);
                row.Cells(iRow++).Text = translationProvider.GetAppTranslation("PDF_REBILLABLE", culture);
            }
            tbl.AddHeaderRow(row);
            row.AutoSize(4d);

            // Decides whether a group row gets the WhiteSmoke background. It flips after every
            // group and once more after each subtotal.
            bool zebra = false;

            #region Gonfigurations regroupements
            // Valeur Id des axe
            var axeValeursIDs = axeProvider.GetAxeValeursIDs(paymentAxe.ID, expenseList.Select(el => el.ID).ToList());
            // Axe Moyen de paiement
            var axeValeurs = cacheService.Get<List<PaymentMethodModel>>(paymentAxe.ID, () => axeProvider.GetAxeValeurs<PaymentMethodModel>(paymentAxe.ID));
            // Shared placeholder for expenses with no axis value, or whose value has no match
            // among the cached payment methods. Every such expense gets this same instance, so
            // they land in one group. Later filters compare against it to leave that group out of
            // the non-reimbursable sums. Its empty name makes its row label fall back to the
            // "NONE" translation.
            PaymentMethodModel pmNull = new PaymentMethodModel() { ID = -1, Name = string.Empty };

            // Regroupement par moyen de paiement
            var group =
                expenseList
                .Select(e => new { Expense = e, PaymentMethod = (axeValeursIDs[e.ID].HasValue ? axeValeurs.FirstOrDefault(pm => pm.ID == axeValeursIDs[e.ID]) : null) ?? pmNull })
                .GroupBy(d => d.PaymentMethod)
                .OrderBy(d => d.Key.IsPro)
                .ThenBy(d => d.Key.Name)
                .ToList();
            #endregion

            // Fetched once before the loop. The PRO and PERSO short labels mark each row, and at a
            // subtotal they pick which side's groups the footer sums.
            string none = translationProvider.GetAppTranslation("NONE", culture);
            string paymentMethodPRO = translationProvider.GetAppTranslation("PAYMENT_METHOD_PRO_SHORT", culture);
            string paymentMethodPERSO = translationProvider.GetAppTranslation("PAYMENT_METHOD_PERSO_SHORT", culture);
            // These two are format strings whose {0} slot takes the amount spent beyond what was
            // reimbursed.
            string pdfLimitReimbursable = translationProvider.GetAppTranslation("PDF_LIMIT_REIMBURSABLE", culture);
            string pdfLimitNonReimbursable = translationProvider.GetAppTranslation("PDF_LIMIT_NON_REIMBURSABLE", culture);

            string paymentMethodPROTotal = translationProvider.GetAppTranslation("PAYMENT_METHOD_PRO_SHORT_TOTAL", culture);
            string paymentMethodPERSOTotal = translationProvider.GetAppTranslation("PAYMENT_METHOD_PERSO_SHORT_TOTAL", culture);


            // Position of grp in the list, used to look at the next group when finding a side
            // boundary.
            int iGroup = 0;
            // Formatted cell texts for the current group row. They are overwritten with side
            // totals when the subtotal row is built.
            string totalTTC = null;
            string reimbursedTTC = null;
            string rebillableTTC = null;
            string hotelTaxOrTipTotal = null;
            // Number of expenses on the current side, shown in the subtotal row and then reset to
            // 0.
            int counter = 0;

            // Side accumulators. ht, tva, rebillable and totalHotelTaxOrTip are reset while the
            // subtotal row is written. totalMethod, reimbursable and nonReimbursable are reset
            // only after the footers, because the footers compare against them.
            decimal ht = default(decimal);
            decimal tva = default(decimal);
            decimal reimbursable = default(decimal);
            decimal nonReimbursable = default(decimal);
            decimal rebillable = default(decimal);
            decimal totalMethod = default(decimal);
            decimal totalMethodOrOther = default(decimal);
            decimal totalHotelTaxOrTip = default(decimal);
            // Currency sign of the user's currency, or null when the user's currency ID is not in
            // the list.
            string symb = appManager.Devises.FirstOrDefault(d => d.ID == user.DeviseID)?.Sigle;
            Stopwatch sw = Stopwatch.StartNew();
            foreach (var grp in group)
            {
                // Side label for this group, used in the row label and later to pick the side for
                // the footer sums.
                var typePaiement = grp.Key.IsPro ? paymentMethodPRO : paymentMethodPERSO;

                row = tbl.CreateRow();

                row.VerticalAlign = PdfStringVerticalAlign.Middle;

                if (zebra)
                {
                    row.Backcolor = Mivoza.Pdf.Graphics.PdfRgbColor.WhiteSmoke;
                }

                // totalMethodOrOther is scratch space reused for each amount in turn. Each value
                // is formatted for this row's cell and then added to its side total.
                totalMethodOrOther = grp.Sum(o => o.Expense.UserAmount);
                totalTTC = ExtentionsService.Amount(user, DC, totalMethodOrOther, symb);
                totalMethod += totalMethodOrOther;
                // Each reimbursable expense's AmountReimbursed (null counts as 0) is converted
                // with its rate and rounded to cents, midpoint away from zero. For example, 10.00
                // at rate 1.0005 gives 10.005, which is kept as 10.01; the rounded values are then
                // summed.
                totalMethodOrOther = grp.Where(el => el.Expense.IsReimbursable).Sum(el => Math.Round(el.Expense.AmountReimbursed.GetValueOrDefault() * el.Expense.UserConvertionRate, 2, MidpointRounding.AwayFromZero));
                reimbursedTTC = ExtentionsService.Amount(user, DC, totalMethodOrOther, symb);
                reimbursable += totalMethodOrOther;
                // Not shown in the row; it only feeds the non-reimbursable footer check. Expenses
                // in the placeholder group add nothing here.
                nonReimbursable += grp.Where(o => o.PaymentMethod != pmNull).Where(el => !el.Expense.IsReimbursable).Sum(el => Math.Round(el.Expense.AmountReimbursed.GetValueOrDefault() * el.Expense.UserConvertionRate, 2, MidpointRounding.AwayFromZero));
                // Uses the mileage rebillable price when it has a value, otherwise the expense's
                // user amount.
                totalMethodOrOther = grp.Where(el => el.Expense.IsRebillable).Sum(el => el.Expense.MileageRebillablePrice ?? el.Expense.UserAmount);
                rebillableTTC = ExtentionsService.Amount(user, DC, totalMethodOrOther, symb);
                rebillable += totalMethodOrOther;

                if (hasTipOrHotelTaxAmount)
                {
                    // Hotel tax and tip are added together into the single "other" figure for the
                    // group.
                    totalMethodOrOther = grp.Sum(e => e.Expense.UserHotelTaxAmount + e.Expense.UserTipAmount);
                    hotelTaxOrTipTotal = ExtentionsService.Amount(user, DC, totalMethodOrOther, symb);
                    totalHotelTaxOrTip += totalMethodOrOther;
                }

                #region Mise en forme des cellules
                iRow = 0;

                // The label is the method name, or the "NONE" translation when the name is empty,
                // followed by the side label in parentheses: name X with side Y gives "X (Y)".
                row.Cells(iRow++).Text = string.IsNullOrEmpty(grp.Key.Name) ? string.Format(none + " ({0})", typePaiement) : string.Format(grp.Key.Name + " ({0})", typePaiement);
                row.Cells(iRow++).Text = grp.Count().ToString();
                counter += grp.Count();
                if (reportType.TaxActivated)
                {
                    // Tax-excluded and tax amounts are computed only in this layout, since only it
                    // has columns for them.
                    totalMethodOrOther = grp.Sum(e => e.Expense.UserAmountHT);

                    ht += totalMethodOrOther;
                    row.Cells(iRow).Text = ExtentionsService.Amount(user, DC, totalMethodOrOther, symb);
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    totalMethodOrOther = grp.Sum(e => e.Expense.UserAmountTaxe);
                    tva += totalMethodOrOther;
                    row.Cells(iRow).Text = ExtentionsService.Amount(user, DC, totalMethodOrOther, symb);
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(iRow).Text = hotelTaxOrTipTotal;
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }

                    row.Cells(iRow).Text = totalTTC;
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    row.Cells(iRow).Text = reimbursedTTC;
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    // Last column, so the index is not advanced.
                    row.Cells(iRow).Text = rebillableTTC;
                    row.Cells(iRow).HorizontalAlign = PdfStringHorizontalAlign.Right;
                }
                else
                {
                    if (hasTipOrHotelTaxAmount)
                    {
                        // Without tax, the "other" column comes straight after the count, matching
                        // the header order.
                        row.Cells(iRow).Text = hotelTaxOrTipTotal;
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }

                    row.Cells(iRow).Text = totalTTC;
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    row.Cells(iRow).Text = reimbursedTTC;
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    row.Cells(iRow).Text = rebillableTTC;
                    row.Cells(iRow).HorizontalAlign = PdfStringHorizontalAlign.Right;
                }
                #endregion
                // The row is added only after all its cells are set.
                tbl.AddRow(row);
                row.AutoSize(0);

                // Closes a side when this is the last group, or when the next group has a
                // different IsPro. For example, with [personal A, personal B, pro C], subtotals
                // follow B (index 1, since C changes side) and C (the last group).
                if (iGroup + 1 >= group.Count || iGroup + 1 < group.Count && group.ElementAt(iGroup + 1).Key.IsPro != group.ElementAt(iGroup).Key.IsPro)
                {
                    row = tbl.CreateRow();
                    row.VerticalAlign = PdfStringVerticalAlign.Middle;
                    row.Backcolor = Mivoza.Pdf.Graphics.PdfRgbColor.LightGray;
                    row.Font = font;

                    // Subtotal texts come from the side accumulators, not from this group's own
                    // values.
                    totalTTC = ExtentionsService.Amount(user, DC, totalMethod, symb);
                    reimbursedTTC = ExtentionsService.Amount(user, DC, reimbursable, symb);
                    rebillableTTC = ExtentionsService.Amount(user, DC, rebillable, symb);
                    rebillable = default(decimal);
                    hotelTaxOrTipTotal = ExtentionsService.Amount(user, DC, totalHotelTaxOrTip, symb);
                    totalHotelTaxOrTip = default(decimal);

                    iRow = 0;
                    // Label chosen from this group's side, which is the side being closed.
                    row.Cells(iRow).Text = grp.Key.IsPro ? paymentMethodPROTotal : paymentMethodPERSOTotal;
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    row.Cells(iRow).Text = counter.ToString();
                    row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;

                    if (reportType.TaxActivated)
                    {
                        // ht and tva are cleared right after being printed, so the next side
                        // starts from zero.
                        row.Cells(iRow).Text = ExtentionsService.Amount(user, DC, ht, symb);
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        ht = default(decimal);
                        row.Cells(iRow).Text = ExtentionsService.Amount(user, DC, tva, symb);
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        tva = default(decimal);
                        if (hasTipOrHotelTaxAmount)
                        {
                            row.Cells(iRow).Text = hotelTaxOrTipTotal;
                            row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        }
                        row.Cells(iRow).Text = totalTTC;
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iRow).Text = reimbursedTTC;
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iRow).Text = rebillableTTC;
                        row.Cells(iRow).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }
                    else
                    {
                        if (hasTipOrHotelTaxAmount)
                        {
                            row.Cells(iRow).Text = hotelTaxOrTipTotal;
                            row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        }
                        row.Cells(iRow).Text = totalTTC;
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iRow).Text = reimbursedTTC;
                        row.Cells(iRow++).HorizontalAlign = PdfStringHorizontalAlign.Right;
                        row.Cells(iRow).Text = rebillableTTC;
                        row.Cells(iRow).HorizontalAlign = PdfStringHorizontalAlign.Right;
                    }
                    // Reset so the next side's count starts fresh.
                    counter = 0;
                    tbl.AddRow(row);
                    row.AutoSize(0);

                    #region Footer (Reimbursable | Rebillable)
                    // Helper that adds one row whose first cell spans 7 columns with tax on and 5
                    // otherwise, holding small red right-aligned text. It captures tbl and
                    // reportType.
                    var addFooter = new Action<string>((texte) =>
                    {
                        var footer = tbl.CreateRow();
                        footer.VerticalAlign = PdfStringVerticalAlign.Middle;

                        var footerCell = footer.Cells(0);
                        var footerText = new PdfText(texte);
                        footerText.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
                        footerText.FontBrush = new PdfBrush(Mivoza.Pdf.Graphics.PdfRgbColor.Red);
                        footerText.HorizontalAlign = PdfStringHorizontalAlign.Right;
                        footerText.VerticalAlign = PdfStringVerticalAlign.Middle;
                        footerCell.Element = footerText;
                        footer.Cells(0).ColSpan = (reportType.TaxActivated ? 7 : 5);
                        tbl.AddRow(footer);
                        footer.AutoSize(0);
                    });

                    // spentReimbursable and spentNonReimbursable hold the spent amounts of the
                    // current side, summed over all its groups, for reimbursable expenses and for
                    // non-reimbursable ones with a payment method. They are compared with the
                    // reimbursed totals gathered for that side.
                    decimal spentReimbursable = default(decimal);
                    decimal spentNonReimbursable = default(decimal);
                    /* Span footer */
                    if (typePaiement == paymentMethodPERSO)
                    {
                        // Scans every group of this side, not just the current one, so the sums
                        // cover the same expenses as the side's reimbursed totals. Spent amounts
                        // use UserAmount as stored, with no per-expense rounding.
                        foreach (var sg in group.Where(o => !o.Key.IsPro))
                        {
                            spentReimbursable += sg.Where(o => o.Expense.IsReimbursable).Sum(o => o.Expense.UserAmount);
                            spentNonReimbursable += sg.Where(o => o.PaymentMethod != pmNull).Where(o => !o.Expense.IsReimbursable).Sum(o => o.Expense.UserAmount);
                        }
                    }
                    else
                    {
                        foreach (var sg in group.Where(o => o.Key.IsPro))
                        {
                            spentReimbursable += sg.Where(o => o.Expense.IsReimbursable).Sum(o => o.Expense.UserAmount);
                            spentNonReimbursable += sg.Where(o => o.PaymentMethod != pmNull).Where(o => !o.Expense.IsReimbursable).Sum(o => o.Expense.UserAmount);
                        }
                    }
                    // Adds a footer only when spent minus reimbursed, rounded to cents, is
                    // positive. For example, spent 120.00 against reimbursed 100.00 prints 20.00
                    // into the message, while a gap of 0.004 rounds to 0.00 and adds nothing.
                    if (Math.Round(spentReimbursable - reimbursable, 2) > 0)
                    {
                        addFooter.Invoke(string.Format(pdfLimitReimbursable, ExtentionsService.Amount(user, DC, spentReimbursable - reimbursable, symb)));
                    }
                    // Same check for non-reimbursable expenses. Both sides of the comparison leave
                    // out the placeholder group.
                    if (Math.Round(spentNonReimbursable - nonReimbursable, 2) > 0)
                    {
                        addFooter.Invoke(string.Format(pdfLimitNonReimbursable, ExtentionsService.Amount(user, DC, spentNonReimbursable - nonReimbursable, symb)));
                    }
                    // Cleared only here, after both footer checks have read them.
                    totalMethod = default(decimal);
                    reimbursable = default(decimal);
                    nonReimbursable = default(decimal);
                    #endregion
                    // Together with the flip at the end of the pass, this flips zebra twice after
                    // a subtotal.
                    zebra = !zebra;
                }
                iGroup++;

                // Adds a thin dark gray separator between consecutive groups, including across a
                // side boundary, but never after the last group.
                if (iGroup < group.Count())
                {
                    #region Espace séparant les axes
                    row = tbl.CreateRow();
                    row.Height = 0.3;
                    row.Backcolor = Mivoza.Pdf.Graphics.PdfRgbColor.DarkGray;
                    tbl.AddRow(row);
                    #endregion
                }
                zebra = !zebra;
            }
            sw.Stop();
            // All rows, subtotals and footers were added to tbl during the loop, so the caller
            // gets the complete table.
            return tbl;
        }

    }
}
