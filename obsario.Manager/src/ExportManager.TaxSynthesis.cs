/*
 * Builds the tax summary tables for an expense report PDF. getPDFSyntheseTaxe takes the
 * nonzero-rate taxes of categorised expenses and groups them by rate. For each rate it shows, in
 * the user currency, the converted tax next to the part recoverable under the category or vehicle
 * recovery rate. getPDFSyntheseTaxeCalnotor instead converts with each expense's company
 * conversion rate and lists each rate's base, tax and gross amounts under fixed German headings,
 * plus a 0% row for untaxed expenses. Both build a header row, one row per rate in descending rate
 * order, and a grey bold totals row, then return the table for the caller to place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Content;
using telveTor.Pdf;
using obsario.common;
using obsario.common.Services;
using telveTor.Pdf.Pcl;
using obsario.Model;
using obsario.common.Helpers;


namespace obsario.Manager
{
    public partial class ExportManager
    {
        /// <summary>
        /// Returns a three-column table of rate, converted tax amount and recoverable amount;
        /// culture only selects the translated labels, and the PDF_TAXE_RATE label receives
        /// report.TaxName as its first format argument.
        /// </summary>
        private PdfTable getPDFSyntheseTaxe(PdfFlowDocument doc, string culture ,ReportPdFModel report, UserModel user)
        {
            // The three column widths add up to 1, with the rate column taking 0.4 of it.
            PdfTable tableTax = new PdfTable(doc, new PdfColumn[]
            {
                new PdfColumn { Width = 0.4 },
                new PdfColumn { Width = 0.3,HorizontalAlign = PdfStringHorizontalAlign.Center  },
                new PdfColumn { Width = 0.3,HorizontalAlign = PdfStringHorizontalAlign.Center  }
            });
            tableTax.Borders = PdfBorderType.None;
            PdfFont font = PdfHelper.GetFont(10, true);
            PdfRow tableTaxRowHeader = tableTax.CreateRow();
            tableTaxRowHeader.Font = font;
            tableTaxRowHeader.VerticalAlign = PdfStringVerticalAlign.Center;
            tableTaxRowHeader.Backcolor = PdfRgbColor.LightGray;
            tableTaxRowHeader.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_TAXE_RATE", culture), report.TaxName);
            tableTaxRowHeader.Cells(1).Text = translationProvider.GetAppTranslation("AMOUNT", culture);
            tableTaxRowHeader.Cells(2).Text = translationProvider.GetAppTranslation("PDF_TAXE_RECOVERABLE", culture);
            tableTax.AddHeaderRow(tableTaxRowHeader);
            tableTaxRowHeader.AutoSize(4);

            List<ExpenseTaxeModel> lstTaxes = new List<ExpenseTaxeModel>();
            // One category model per distinct category ID, with type, fuel flag and recovery rate
            // read from the first expense in that group; expenses with category ID 0 are filtered
            // out, and a null key becomes ID 0 through GetValueOrDefault.
            List<ExpenseCategoryModel> EtatTVA = report.Expenses.Where(e => e.Expense.ExpenseCategoryID != 0).GroupBy(e => e.Expense.ExpenseCategoryID).Select(e => new ExpenseCategoryModel()
            {
                ID = e.Key.GetValueOrDefault(),
                Type = e.FirstOrDefault()?.CategoryType,
                TradCode = e.FirstOrDefault()?.CategoryTradCode,
                AccountingAccount = e.FirstOrDefault()?.CategoryAccountingAccount,
                TaxRecoverRateIsSpecFuel = e.FirstOrDefault()?.TaxRecoverRateIsSpecFuel ?? false,
                TaxRecoverRate = e.FirstOrDefault()?.TaxRecoverRate
            }).ToList();

            List<ExpensePdfModel> expenses = new List<ExpensePdfModel>();
            // Gathers the expenses of the grouped categories category by category, so their order
            // follows the grouping rather than the report.
            foreach (var etatCat in EtatTVA)
            {
                foreach (var exp in report.Expenses)
                {
                    if (exp.Expense.ExpenseCategoryID == etatCat.ID)
                    {
                        expenses.Add(exp);
                    }
                }
            }

            List<ExpenseTaxeModel> taxes = new List<ExpenseTaxeModel>();
            // Only taxes with a nonzero rate take part; duplicates are then dropped with
            // List.Contains, which relies on the tax model's equality.
            List<ExpenseTaxeModel> taxesNoVAT = expenses.SelectMany(e => e.Taxes).Where(t=>  t.Rate != 0).ToList();
            foreach (var taxe in taxesNoVAT)
            {
                if (!taxes.Contains(taxe)) taxes.Add(taxe);
            }

            foreach (var taxe in taxes)
            {
                // Existing aggregate for this rate, if any, so taxes of one rate from different
                // expenses merge into a single row.
                var tax = lstTaxes.Where(t => t.Rate == taxe.Rate).FirstOrDefault();

                // The tax's own expense, matched by ID; only the first match supplies the
                // conversion rate, category and reimbursement used below.
                var expense = expenses.Where(el => el.Expense.ID == taxe.ExpenseID).ToList();
                var convertion = expense.Select(e => e.UserConvertionRate).FirstOrDefault();

                ExpenseCategoryModel categorie = null;
                bool specFuel = false;
                if (expense.FirstOrDefault() != null)
                {
                    categorie = EtatTVA.FirstOrDefault(c => c.ID == expense.First().Expense.ExpenseCategoryID);
                    specFuel = categorie?.TaxRecoverRateIsSpecFuel ?? false;
                }

                decimal? taxRecoverRate = null;
                // Fuel-flagged categories look up a rate per vehicle: CarMaintenance with an axe
                // vehicle asks with account -1, Fuel with a fuel vehicle asks with the report
                // account, and both need the company country, otherwise the rate stays null.
                if (specFuel)
                {
                    if (expense.FirstOrDefault()?.Expense.AxeVehiculeID != null && categorie.Type == "CarMaintenance")
                    {
                        if (report.CompanyCountryID != null)
                        {
                            taxRecoverRate = expenseProvider.GetTaxRecoverRate(-1, expense.FirstOrDefault().Expense.AxeVehiculeID.Value, report.CompanyCountryID.Value);
                        }
                    }
                    if (expense.FirstOrDefault()?.Expense.FuelVehiculeID != null && categorie.Type == "Fuel")
                    {
                        if (report.CompanyCountryID != null)
                        {
                            taxRecoverRate = expenseProvider.GetTaxRecoverRate(report.AccountID, expense.FirstOrDefault().Expense.FuelVehiculeID.Value, report.CompanyCountryID.Value);
                        }
                    }
                }
                else if (categorie != null)
                {
                    taxRecoverRate = categorie.TaxRecoverRate;
                }
                // A missing rate counts as nothing recoverable, so the rate row still appears with
                // 0 in the recoverable column.
                if (taxRecoverRate == null) taxRecoverRate = 0;

                // Share of the expense actually reimbursed, 1 when no reimbursed amount is set or
                // the gross amount is not positive; for example 60 reimbursed on 120 gross gives
                // 0.5.
                decimal Amountpercent = 1;
                if (expense.FirstOrDefault()?.AmountReimbursed != null && expense.FirstOrDefault() != null && expense.First().Expense.AmountTTC > 0)
                {
                    Amountpercent = (expense.FirstOrDefault().AmountReimbursed ?? 0) / (expense.First().Expense.AmountTTC ?? 0);
                }

                // The amount column keeps the full converted tax, and only the recoverable part is
                // scaled by share and recovery rate; tax 20, conversion 1, share 0.5 and rate 0.8
                // give 20 and 8.00.
                var amountTax = taxe.Amount * convertion;
                var preTaxe = Amountpercent * amountTax;

                var taxWithVAT = preTaxe * taxRecoverRate;
                // Each tax's recoverable part is rounded to cents with Math.Round's default
                // to-even midpoint rule before summing, unlike the away-from-zero rounding used
                // for display.
                var taxCeil = Math.Round(taxWithVAT ?? 0, 2);

                // The first tax of a rate creates the aggregate; later taxes of that rate add to
                // both of its amounts.
                if (tax == null)
                {
                    lstTaxes.Add(new ExpenseTaxeModel()
                    {
                        Amount = amountTax,
                        Rate = taxe.Rate
                        ,
                        AmountTTC = taxCeil
                    });
                }
                else
                {
                    tax.Amount += amountTax;
                    tax.AmountTTC = tax.AmountTTC + taxCeil;
                }
            }
            var report_UserCurrency = getReportUserCurrency(report);
            // Rates are fractions formatted as percents, so 0.055 prints as 5.5%.
            foreach (var t in lstTaxes.OrderByDescending(t => t.Rate))
            {
                tableTaxRowHeader = tableTax.CreateRow();
                tableTaxRowHeader.VerticalAlign = PdfStringVerticalAlign.Center;
                tableTaxRowHeader.Cells(0).Text = t.Rate.ToString("0.##%");
                // Amounts are rounded half away from zero to two decimals, then formatted in the
                // report's user currency.
                tableTaxRowHeader.Cells(1).Text = ExtentionsService.Amount(user,dependencyResolver, Math.Round(t.Amount, 2, MidpointRounding.AwayFromZero), report_UserCurrency);
                tableTaxRowHeader.Cells(2).Text = ExtentionsService.Amount(user,dependencyResolver, Math.Round(t.AmountTTC.Value, 2, MidpointRounding.AwayFromZero), report_UserCurrency);
                tableTax.AddRow(tableTaxRowHeader);
                tableTaxRowHeader.AutoSize();
            }
            // The totals row fills only the recoverable column; every aggregate above sets
            // AmountTTC, so reading Value on each is sound.
            tableTaxRowHeader = tableTax.CreateRow();
            tableTaxRowHeader.Font = font;
            tableTaxRowHeader.Backcolor = PdfRgbColor.LightGray;
            tableTaxRowHeader.Cells(2).Text = ExtentionsService.Amount(user,dependencyResolver, Math.Round(lstTaxes.Sum(t => t.AmountTTC.Value), 2, MidpointRounding.AwayFromZero), report_UserCurrency);
            tableTaxRowHeader.Cells(2).Font = PdfHelper.GetFont(11, true);
            tableTax.AddRow(tableTaxRowHeader);
            tableTaxRowHeader.AutoSize();
            return tableTax;
        }

        /// <summary>
        /// Returns a four-column table of rate, base before tax, tax and amount including tax, all
        /// converted with each expense's company conversion rate and shown in the company currency.
        /// </summary>
        private PdfTable getPDFSyntheseTaxeCalnotor(PdfFlowDocument doc, ReportPdFModel report, UserModel user)
        {
            PdfTable tableTax = new PdfTable(doc, new PdfColumn[]
            {
                new PdfColumn { Width = 0.16 },
                new PdfColumn { Width = 0.28,HorizontalAlign = PdfStringHorizontalAlign.Center  },
                new PdfColumn { Width = 0.28,HorizontalAlign = PdfStringHorizontalAlign.Center  },
                new PdfColumn { Width = 0.28,HorizontalAlign = PdfStringHorizontalAlign.Center  }
            });
            tableTax.Borders = PdfBorderType.None;
            PdfFont font = PdfHelper.GetFont(10, true);

            PdfRow tableTaxRowHeader = tableTax.CreateRow();
            tableTaxRowHeader.Font = font;
            tableTaxRowHeader.VerticalAlign = PdfStringVerticalAlign.Center;
            tableTaxRowHeader.Backcolor = PdfRgbColor.LightGray;
            tableTaxRowHeader.Cells(0).Text = "Mwst-Satz";
            tableTaxRowHeader.Cells(1).Text = "Basis\r\nO. Mwst";
            tableTaxRowHeader.Cells(2).Text = "Mwst\r\nBetrag";
            tableTaxRowHeader.Cells(3).Text = "Betrag\r\nInkl. Mwst.";
            tableTax.AddHeaderRow(tableTaxRowHeader);
            tableTaxRowHeader.AutoSize(4);

            // In each aggregate Amount holds the converted tax and AmountTTC holds the converted
            // base before tax, not a gross amount.
            List<ExpenseTaxeModel> lstTaxes = new List<ExpenseTaxeModel>();
            List<ExpensePdfModel> expenses = report.Expenses;

            // The currency for every amount comes from the first expense that has a company
            // currency, and is null when none has one.
            var reportCurrency = report.Expenses.FirstOrDefault(e => e.CompanyCurrency != null)?.CompanyCurrency;
            foreach (var e in expenses)
            {
                var rate = e.CompanyConvertionRate;
                // An expense with exactly one tax of positive amount and rate takes its base
                // directly from AmountHT.
                if (e.Taxes.Count(t => t.Amount > 0 && t.Rate > 0) == 1)
                {
                    var expenseUserWithoutTaxTotal = e.AmountHT * rate;
                    var taxTotal = e.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Amount * rate;
                    var tax = lstTaxes.FirstOrDefault(t => t.Rate == e.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Rate);
                    if (tax == null)
                    {
                        lstTaxes.Add(new ExpenseTaxeModel()
                        {
                            Amount = taxTotal,
                            Rate = e.Taxes.First(tr => tr.Amount > 0 && tr.Rate > 0).Rate,
                            AmountTTC = expenseUserWithoutTaxTotal
                        });
                    }
                    else
                    {
                        tax.Amount += taxTotal;
                        tax.AmountTTC = tax.AmountTTC + expenseUserWithoutTaxTotal;
                    }
                }
                else
                {
                    // Otherwise each positive tax derives its base as converted tax divided by
                    // rate, so 19 at 0.19 gives 100; an expense with no positive tax adds nothing
                    // here.
                    var taxes = e.Taxes.Where(t => t.Amount > 0);
                    foreach (var taxe in taxes)
                    {
                        var tax = lstTaxes.FirstOrDefault(t => t.Rate == taxe.Rate);
                        var taxWithoutVAT = taxe.Amount * rate / taxe.Rate;
                        if (tax == null)
                        {
                            lstTaxes.Add(new ExpenseTaxeModel()
                            {
                                Amount = taxe.Amount * rate,
                                Rate = taxe.Rate,
                                AmountTTC = taxWithoutVAT
                            });
                        }
                        else
                        {
                            tax.Amount += taxe.Amount * rate;
                            tax.AmountTTC = tax.AmountTTC + taxWithoutVAT;
                        }
                    }
                }
            }

            // Expenses with no taxes, or only zero-rate or zero-amount taxes, are collected into a single 0% row
            // at their converted gross amount. A 0% row is always added, even when its sum is 0.
            var expensesWithoutTax = report.Expenses.Where(e => e.Taxes == null || !e.Taxes.Any() || e.Taxes.All(t => t.Rate == 0 || t.Amount == 0));
            // This row's Amount holds a gross sum and its AmountTTC stays unset, which the display
            // loop handles by reading Amount when the rate is 0.
            lstTaxes.Add(new ExpenseTaxeModel()
            {
                Amount = expensesWithoutTax.Sum(e => (e.Expense.AmountTTC??0)* e.CompanyConvertionRate),
                Rate = 0
            });
            // Footer totals: the base adds unrounded bases, while the tax total adds the per-rate
            // taxes after rounding.
            decimal totalBase = 0;
            decimal totalTaxes = 0;
            decimal totalTTc = 0;
            // Descending order puts the 0% row after every positive rate.
            foreach (var t in lstTaxes.OrderByDescending(t => t.Rate))
            {
                var taxRate = t.Rate;
                decimal roundedAmount = Math.Round(t.Amount, 2, MidpointRounding.AwayFromZero);
                // For the 0% row the rounded gross sum serves as both base and total; other rates
                // use their unrounded base.
                var TTC = taxRate == 0 ? roundedAmount : t.AmountTTC ?? 0;
                tableTaxRowHeader = tableTax.CreateRow();
                tableTaxRowHeader.VerticalAlign = PdfStringVerticalAlign.Center;
                tableTaxRowHeader.Cells(0).Text = taxRate.ToString("0.##%");
                tableTaxRowHeader.Cells(1).Text = ExtentionsService.Amount(user,dependencyResolver, TTC, reportCurrency);
                totalBase += TTC;
                // The 0% row shows a dash for tax and adds nothing to the tax total.
                if (taxRate == 0)
                {
                    tableTaxRowHeader.Cells(2).Text = "-";
                    tableTaxRowHeader.Cells(3).Text = ExtentionsService.Amount(user,dependencyResolver, TTC, reportCurrency);
                    totalTTc += TTC;
                }
                else
                {

                    // The amount including tax is base plus rounded tax, so a base of 100 and tax
                    // of 19 give 119.
                    tableTaxRowHeader.Cells(2).Text = ExtentionsService.Amount(user,dependencyResolver, roundedAmount, reportCurrency); 
                    totalTaxes += roundedAmount;
                    tableTaxRowHeader.Cells(3).Text = ExtentionsService.Amount(user,dependencyResolver, TTC + roundedAmount, reportCurrency); 
                    totalTTc += TTC + roundedAmount;
                }
                tableTax.AddRow(tableTaxRowHeader);
                tableTaxRowHeader.AutoSize();
            }
            // The footer leaves the rate cell empty and shows the three running totals in 11-point
            // bold.
            tableTaxRowHeader = tableTax.CreateRow();
            tableTaxRowHeader.Font = font;
            tableTaxRowHeader.Backcolor = PdfRgbColor.LightGray;
            tableTaxRowHeader.Cells(1).Text = ExtentionsService.Amount(user,dependencyResolver, totalBase, reportCurrency);
            tableTaxRowHeader.Cells(1).Font = PdfHelper.GetFont(11, true);
            tableTaxRowHeader.Cells(2).Text = ExtentionsService.Amount(user,dependencyResolver, totalTaxes, reportCurrency);
            tableTaxRowHeader.Cells(2).Font = PdfHelper.GetFont(11, true);
            tableTaxRowHeader.Cells(3).Text = ExtentionsService.Amount(user,dependencyResolver, totalTTc, reportCurrency);
            tableTaxRowHeader.Cells(3).Font = PdfHelper.GetFont(11, true);
            tableTax.AddRow(tableTaxRowHeader);
            tableTaxRowHeader.AutoSize();
            return tableTax;
        }
    }
}
