/*
 * Builds a three-column PDF table that sums a report's taxes by rate, showing each rate's
 * converted tax amount and its recoverable part, plus a final total. Expenses are first narrowed
 * to those with a category. Their nonzero-rate taxes are then folded into one entry per rate,
 * using a recovery rate taken from a fuel-vehicle lookup or from the category. Rows are written
 * from the highest rate down, followed by a bold total row holding only the recoverable sum.
 */
using ZendaNoFramework;
using obsario.Model;
using obsario.Model.Enum;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.Linq;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager
    {
        private PdfTable getPDFSyntheseTaxe(PdfFlowDocument doc, string culture, ReportPDFModel report, UserModel user)
        {
            var Table = new PdfTable(
                  doc,
                  new PdfColumn { Width = 0.4, },
                  new PdfColumn { Width = .3, HorizontalAlign = PdfStringHorizontalAlign.Right },
                  new PdfColumn { Width = .3, HorizontalAlign = PdfStringHorizontalAlign.Right })
            {
                Borders = PdfBorderType.Horizontal
            };

            // The header row and the total row share this font. The total's recoverable cell is
            // then set one size larger.
            var standardFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);

            var row = Table.CreateRow();
            row.Font = standardFont;
            row.VerticalAlign = PdfStringVerticalAlign.Top;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_TAXE_RATE", culture), report.TaxName);
            row.Cells(1).Text = translationProvider.GetAppTranslation("AMOUNT", culture);
            row.Cells(2).Text = translationProvider.GetAppTranslation("PDF_TAXE_RECOVERABLE", culture);

            Table.AddHeaderRow(row);
            row.AutoSize(4);

            var taxes = new List<ExpenseTaxeModel>();

            // Expenses with category 0 are dropped. Expenses with an unset category form a group
            // with ID 0, which no expense matches in the loop below, so they are left out as well.
            var categories = report.Expenses.Where(e => e.Expense.ExpenseCategoryID != 0)
                                            .GroupBy(e => e.Expense.ExpenseCategoryID)
                                            .Select(e => new ExpenseCategoryModel
                                            {
                                                ID = e.Key.GetValueOrDefault(),
                                                Type = e.FirstOrDefault()?.CategoryType,
                                                TradCode = e.FirstOrDefault()?.CategoryTradCode,
                                                AccountingAccount = e.FirstOrDefault()?.CategoryAccountingAccount,
                                                TaxRecoverRateIsSpecFuel = e.FirstOrDefault()?.TaxRecoverRateIsSpecFuel ?? false,
                                                TaxRecoverRate = e.FirstOrDefault()?.TaxRecoverRate
                                            })
                                                .ToList();

            List<ExpensePDFModel> expenses = new List<ExpensePDFModel>();

            foreach (var item in categories)
            {
                foreach (var exp in report.Expenses)
                {
                    if (exp.Expense.ExpenseCategoryID == item.ID)
                        expenses.Add(exp);
                }
            }

            var taxesList = new List<ExpenseTaxeModel>();

            // Zero-rate taxes are skipped here, so they never get a row.
            foreach (var item in expenses.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
                if (!taxesList.Contains(item))
                    taxesList.Add(item);

            foreach (var taxe in taxesList)
            {
                // Looks in the accumulated list, not in the source taxes, so every tax with the
                // same rate merges into one entry.
                var tmpTaxe = taxes.Where(t => t.Rate == taxe.Rate).FirstOrDefault();
                var expense = expenses.Where(el => el.Expense.ID == taxe.ExpenseID);
                var rateChange = expense.Select(e => e.UserConvertionRate).FirstOrDefault();

                ExpenseCategoryModel category = null;
                bool isSpecTaxFuel = false;
                if (expense.FirstOrDefault() != null)
                {
                    category = categories.Where(c => c.ID == expense.FirstOrDefault().Expense.ExpenseCategoryID).FirstOrDefault();
                    isSpecTaxFuel = category.TaxRecoverRateIsSpecFuel;
                }

                decimal? permiRate = null;

                // Fuel categories ask the expense provider for a rate tied to the vehicle and the
                // company country; the lookup is skipped if either is missing. Other categories
                // use their stored rate. The rate falls back to 0, which makes the recoverable
                // amount zero.
                if (isSpecTaxFuel)
                {
                    if (expense.FirstOrDefault()?.Expense.FuelVehiculeID != null && report.CompanyCountryID != null)
                        permiRate = expenseProvider.GetTaxRecoverRate(report.AccountID, (long)expense.FirstOrDefault()?.Expense.FuelVehiculeID, (int)report.CompanyCountryID);
                }
                else if (category != null)
                {
                    permiRate = category.TaxRecoverRate;
                }

                if (permiRate == null)
                    permiRate = 0;

                // The ratio of reimbursed amount to the all-taxes-included amount. It stays 1 when
                // either value is missing or the total is not positive.
                decimal realReportAmount = 1;

                if (expense.FirstOrDefault()?.AmountReimbursedCalculated != null && expense.FirstOrDefault() != null && expense.First().Expense.AmountTTC > 0)
                    realReportAmount = (decimal)(expense.FirstOrDefault().AmountReimbursedCalculated / expense.First().Expense.AmountTTC);

                // Example: a tax of 10 with conversion rate 1, reimbursed 80 of 100 (ratio 0.8)
                // and recovery rate 0.5 gives an amount of 10 and a recoverable amount of 10 × 0.8
                // × 0.5 = 4.00.
                var tmpAmount = taxe.Amount * rateChange;
                var tmpAmountMulInReport = realReportAmount * tmpAmount;
                var tmpAmountTTC = Math.Round((decimal)(tmpAmountMulInReport * permiRate), 2);

                // The amount column sums the full converted tax. Only the recoverable column is
                // scaled by the reimbursed ratio and the recovery rate.
                if (tmpTaxe == null)
                    taxes.Add(new ExpenseTaxeModel { Amount = tmpAmount, Rate = taxe.Rate, AmountTTC = tmpAmountTTC });
                else
                {
                    tmpTaxe.Amount += tmpAmount;
                    tmpTaxe.AmountTTC = tmpTaxe.AmountTTC + tmpAmountTTC;
                }
            }

            // Every amount is labelled with the first expense's user currency, or an empty code
            // when the report has no expenses.
            string code = report.Expenses.Any() ? report.Expenses[0].UserCurrency : string.Empty;

            foreach (var taxe in taxes.OrderByDescending(t => t.Rate))
            {
                row = Table.CreateRow();
                row.VerticalAlign = PdfStringVerticalAlign.Top;
                // The rate is stored as a fraction, so 0.2 prints as "20%" and 0.055 as "5.5%".
                row.Cells(0).Text = taxe.Rate.ToString("0.##%");
                row.Cells(1).Text = ExtentionsService.Amount(user, DC, Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero), code);
                row.Cells(2).Text = ExtentionsService.Amount(user, DC, Math.Round(taxe.AmountTTC.Value, 2, MidpointRounding.AwayFromZero), code);

                Table.AddRow(row);
                row.AutoSize();
            }

            row = Table.CreateRow();
            row.Font = standardFont;
            row.Backcolor = PdfRgbColor.LightGray;
            // Sums the per-rate recoverable amounts, each already rounded to two places, and
            // rounds the total again. Cells 0 and 1 stay empty.
            row.Cells(2).Text = ExtentionsService.Amount(user, DC, Math.Round(taxes.Sum(t => t.AmountTTC.Value), 2, MidpointRounding.AwayFromZero), code);
            row.Cells(2).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);

            Table.AddRow(row);
            row.AutoSize();

            return Table;
        }
    }
}
