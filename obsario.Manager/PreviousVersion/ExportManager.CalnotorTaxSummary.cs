/*
 * Builds a four-column PDF table that sums an expense report's VAT by rate, converted into the
 * report company's currency. Each expense's amounts are multiplied by its CompanyConvertionRate
 * and added into one accumulator per distinct rate. Untaxed expenses are gathered into a zero-rate
 * entry. Rows are then written from the highest rate down, followed by a bold totals row.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using obsario.Model;
using ZendaNoFramework;
using obsario.Provider;
using Android.OS;
using Android.Provider;
using Android.Webkit;
using System.IO.Compression;
using Android.Graphics;
using System.Linq;
using Android.Preferences;
using Mivoza.Pdf.Graphics;
using obsario.Model.Enum;
using Android.App;
using telveTor.Pdf.Pcl;
using obsario;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region PDF

        /// <summary>
        /// Returns the table without placing it. The caller decides where it goes in the document.
        /// </summary>
        private PdfTable getPDFSyntheseTaxeCalnotor(telveTor.Pdf.Pcl.PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, ExpenseReportModel report, obsario.Model.ExpenseReportTypeModel reportType, int accountID, UserModel user)
        {
            // Column widths add up to 1.0 (0.16 + 3 × 0.28). The rate column is left-aligned and
            // the three amount columns are right-aligned.
            PdfTable content = new PdfTable(doc, new PdfColumn { Width = 0.16 }, new PdfColumn { Width = 0.28, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.28, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.28, HorizontalAlign = PdfStringHorizontalAlign.Right });
            content.Borders = PdfBorderType.Bottom;
            PdfStandardFont fg = new Mivoza.Pdf.Graphics.PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);

            PdfRow rowHeaders = content.CreateRow();
            rowHeaders.Font = fg;
            rowHeaders.VerticalAlign = PdfStringVerticalAlign.Top;
            rowHeaders.Backcolor = PdfRgbColor.LightGray;
            rowHeaders.Cells(0).Text = "Mwst-Satz"; 
            rowHeaders.Cells(1).Text = "Basis\r\nO. Mwst";
            rowHeaders.Cells(2).Text = "Mwst\r\nBetrag";
            rowHeaders.Cells(3).Text = "Betrag\r\nInkl. Mwst.";
            content.AddHeaderRow(rowHeaders);
            rowHeaders.AutoSize(4);

            List<ExpenseTaxeModel> taxeList = new List<ExpenseTaxeModel>();
            List<ExpenseCategoryModel> categories = categoryProvider.GetCategories(expenseList.Where(e => e.Childs.Count == 0).Select(e => (int?)e.CategoryID).Distinct(), false);
            foreach (var cat in categoryProvider.GetCategories(expenseList.SelectMany(e => e.Childs).Select(c => (int?)c.CategoryID).Distinct(), false))
            {
                if (!categories.Contains(cat))
                    categories.Add(cat);
            }

            // The currency comes from the report's company, not from the expenses. First throws
            // InvalidOperationException if appManager.Devises has no entry with that ID.
            long currencyID = companyProvider.Get(report.CompanyID).DeviseID;
            var symbole = appManager.Devises.First(d => d.ID == currencyID).Sigle;

            foreach (ExpenseDisplayModel expense in expenseList)
            {
                decimal expense_rate = expense.CompanyConvertionRate;
                // With exactly one tax line that has both a positive amount and a positive rate,
                // the expense's own AmountHT is used as the base. Any other shape goes to the
                // per-line path below.
                if (expense.Taxes.Count(t => t.Amount > 0 && t.Rate > 0) == 1)
                {
                    var expense_htamount = expense.AmountHT * expense_rate;

                    var expense_taxeamount = expense.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Amount * expense_rate;
                    // Accumulators are matched by exact rate equality, so each distinct rate gets
                    // one entry. In each accumulator, AmountTTC holds the converted base and
                    // Amount holds the converted tax.
                    ExpenseTaxeModel taxe = taxeList.FirstOrDefault(t => t.Rate == expense.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Rate);
                    if (taxe == null)
                    {
                        taxeList.Add(new ExpenseTaxeModel { Amount = expense_taxeamount, Rate = expense.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Rate, AmountTTC = expense_htamount });
                    }
                    else
                    {

                        taxe.Amount += expense_taxeamount;
                        taxe.AmountTTC += expense_htamount;
                    }
                }
                else
                {
                    foreach (var taxe in expense.Taxes.Where(t => t.Amount > 0))
                    {
                        ExpenseTaxeModel taxeModel = taxeList.FirstOrDefault(t => t.Rate == taxe.Rate);

                        // The base is derived from the tax line's amount and rate. Example: tax
                        // 7.70 at rate 0.077 with conversion 1 gives a base of 100.
                        var amountTTC = (taxe.Amount * expense_rate) / taxe.Rate;
                        if (taxeModel == null)
                        {
                            taxeList.Add(new ExpenseTaxeModel { Amount = taxe.Amount * expense_rate, Rate = taxe.Rate, AmountTTC = amountTTC });
                        }
                        else
                        {

                            taxeModel.Amount += taxe.Amount * expense_rate;
                            taxeModel.AmountTTC += amountTTC;
                        }
                    }
                }
            }

            // An expense counts as untaxed if its Taxes list is null, empty, or has only zero
            // rates.
            var untaxedExpenses = expenseList.Where(e => e.Taxes == null || !e.Taxes.Any() || e.Taxes.All(t => t.Rate == 0));
            // A zero-rate entry is always added, even when its sum is 0, so the table always ends
            // with a zero-rate row. Its Amount holds the converted gross, and its AmountTTC is
            // left unset.
            taxeList.Add(new ExpenseTaxeModel() { Amount = untaxedExpenses.Sum(e => e.AmountTTC * e.CompanyConvertionRate) ?? 0, Rate = 0 });

            decimal totalBase = 0;
            decimal totalTax = 0;
            decimal totalGross = 0;

            // Sorting by descending rate puts the zero-rate row last.
            foreach (ExpenseTaxeModel taxe in taxeList.OrderByDescending(t => t.Rate))
            {
                var rate = taxe.Rate;
                // Tax is rounded per rate row to two decimals, away from zero, so 7.705 becomes
                // 7.71. The totals add these rounded values.
                var taxeAmount = Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero);
                // For the zero-rate entry the base is its rounded gross sum, since that entry
                // carries no AmountTTC. For all other rates, the unrounded AmountTTC base is used.
                var rateValue = rate != 0 ? taxe.AmountTTC ?? 0 : taxeAmount;

                rowHeaders = content.CreateRow();
                rowHeaders.VerticalAlign = PdfStringVerticalAlign.Top;
                // Rates are fractions, and the percent format multiplies them by 100. For example,
                // 0.077 is shown as "7.7%".
                rowHeaders.Cells(0).Text = string.Format("{0:0.##%}", rate);
                rowHeaders.Cells(1).Text = ExtentionsService.Amount(user, DC, rateValue, symbole);
                // totalBase sums the bases, totalTax the VAT and totalGross the gross amounts. These
                // three totals fill the final row.
                totalBase += rateValue;
                // Zero-rate rows show "-" for VAT, and their gross equals their base.
                if (rate == 0)
                {
                    rowHeaders.Cells(2).Text = "-";
                    rowHeaders.Cells(3).Text = ExtentionsService.Amount(user, DC, rateValue, symbole);
                    totalGross += rateValue;
                }
                else
                {
                    rowHeaders.Cells(2).Text = ExtentionsService.Amount(user, DC, taxeAmount, symbole);
                    totalTax += taxeAmount;
                    // Gross is the base plus the rounded tax.
                    rowHeaders.Cells(3).Text = ExtentionsService.Amount(user, DC, rateValue + taxeAmount, symbole);
                    totalGross += rateValue + taxeAmount;
                }


                content.AddRow(rowHeaders);
                rowHeaders.AutoSize(0);
            }

            // The totals row leaves the rate cell empty and uses a font one size larger for the
            // three sums.
            rowHeaders = content.CreateRow();
            rowHeaders.Font = fg;
            rowHeaders.Backcolor = PdfRgbColor.LightGray;
            rowHeaders.Cells(1).Text = ExtentionsService.Amount(user, DC, totalBase, symbole);
            rowHeaders.Cells(1).Font = new Mivoza.Pdf.Graphics.PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
            rowHeaders.Cells(2).Text = ExtentionsService.Amount(user, DC, totalTax, symbole);
            rowHeaders.Cells(2).Font = new Mivoza.Pdf.Graphics.PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
            rowHeaders.Cells(3).Text = ExtentionsService.Amount(user, DC, totalGross, symbole);
            rowHeaders.Cells(3).Font = new Mivoza.Pdf.Graphics.PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);

            content.AddRow(rowHeaders);
            rowHeaders.AutoSize(0);

            return content;

        }
        #endregion

    }
}
