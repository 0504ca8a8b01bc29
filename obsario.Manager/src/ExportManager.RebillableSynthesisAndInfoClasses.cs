/*
 * Builds the two summary tables of rebillable expenses for the PDF export.
 * getPDFRebillableSyntheseCategorie gives one row per category with a count and amounts, plus a
 * per-rate tax breakdown when tax is on. getPDFRebillableAccounting groups expenses by category
 * and shows the recoverable tax from computeRecoverableTaxAmount. Both convert each expense into
 * company currency with CompanyConvertionRate, round it to 2 decimals, then sum, and both end with
 * a light gray total row. translate caches its results in the shared translationsCache, and three
 * small nested classes carry file paths together with their receipt, expense or vehicle models.
 */
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Provider;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using telveTor.Pdf.Pcl;
using obsario.Services;
using obsario.Provider;
using Mivoza.Pdf.Annotations;
using Mivoza.Pdf.Graphics;
using obsario.common;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Tax mode gives six columns (category, count, amount excluding tax, rate, taxes, amount
        /// including tax); otherwise there are three (category, count, amount including tax). The
        /// caller's categs list is changed in place when uncategorised expenses exist. Every
        /// category in categs gets a row, even with zero expenses, and running totals feed the
        /// final row.
        /// </summary>
        private telveTor.Pdf.Pcl.PdfTable getPDFRebillableSyntheseCategorie(telveTor.Pdf.Pcl.PdfFlowDocument doc, string culture, string companyCurrency,
            List<ExpensePdfModel> expenseList, int accountID, UserModel user, bool taxActivated, List<ExpenseCategoryModel> categs)
        {
            telveTor.Pdf.Pcl.PdfTable t = null;
            // Both column sets sum to a width of 1.0: 0.3 + 0.10 + 4 × 0.15 and 0.5 + 0.2 + 0.3.
            if (taxActivated)
            {
                t = new telveTor.Pdf.Pcl.PdfTable(doc, new telveTor.Pdf.Pcl.PdfColumn[]{
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.3 },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.10, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                });
            }
            else
            {
                t = new telveTor.Pdf.Pcl.PdfTable(doc, new telveTor.Pdf.Pcl.PdfColumn[]{
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.5 },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Center },
                });
            }
            t.Borders = PdfBorderType.None;
            PdfFont lbFont = PdfHelper.GetFont(10, true, false, false);
            PdfRow row = t.CreateRow();
            row.Font = lbFont;
            row.VerticalAlign = PdfStringVerticalAlign.Center;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = this.translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            row.Cells(1).Text = this.translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (taxActivated)
            {
                row.Cells(2).Text = this.translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                row.Cells(3).Text = this.translationProvider.GetAppTranslation("RATE", culture);
                row.Cells(4).Text = this.translationProvider.GetAppTranslation("TAXES", culture);
                row.Cells(5).Text = this.translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
            {
                row.Cells(2).Text = this.translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            t.AddHeaderRow(row);
            row.AutoSize(taxActivated ? 4 : 2);

            bool backColor = false;

            // Expenses whose category is null or 0 are matched against a synthetic category with
            // ID 0, put first so its row leads the table. Without it those expenses would fall in
            // no row, and they would be missing from the counts and totals.
            if (expenseList.Any(e => (e.Expense.ExpenseCategoryID ?? 0) == 0))
            {
                categs.Insert(0, new ExpenseCategoryModel { ID = 0 });
            }

            int rowCount = 0;
            decimal totalAmountTTC = 0;
            decimal totalAmountHT = 0;
            decimal totalAmountTaxe = 0;

            foreach (ExpenseCategoryModel c in categs)
            {
                row = t.CreateRow();
                if (backColor)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }

                row.VerticalAlign = PdfStringVerticalAlign.Center;
                // Each category scans the whole expense list, so the work grows as categories ×
                // expenses. A null category counts as 0, the same key the synthetic entry uses.
                List<ExpensePdfModel> frais = new List<ExpensePdfModel>();
                foreach (var e in expenseList)
                {
                    if ((e.Expense.ExpenseCategoryID ?? 0) == c.ID)
                    {
                        frais.Add(e);
                    }
                }

                if (c.ID == 0)
                {
                    row.Cells(0).Text = this.translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
                }
                else
                {
                    row.Cells(0).Text = this.translationProvider.GetUserTranslation(c.TradCode, culture, accountID);
                }

                int count = frais.Count;
                row.Cells(1).Text = count.ToString();
                row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Center;
                rowCount += count;

                if (taxActivated)
                {
                    // A mileage expense contributes its MileageRebillablePrice as is. Any other
                    // expense contributes AmountHT × rate, rounded per expense with the default
                    // to-even rounding, so 10.005 at rate 1 gives 10.00.
                    decimal amountHT = frais.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.AmountHT ?? 0) * e.CompanyConvertionRate, 2));
                    row.Cells(2).Text = ExtentionsService.Amount(user, dependencyResolver, amountHT, companyCurrency);
                    List<ExpenseTaxeModel> taxesForTable = new List<ExpenseTaxeModel>();
                    List<ExpenseTaxeModel> expenseTaxesForTable = new List<ExpenseTaxeModel>();
                    // Mileage expenses are left out of the tax breakdown. The duplicate check
                    // relies on List.Contains, which uses the equality of ExpenseTaxeModel.
                    foreach (ExpenseTaxeModel item in frais.Where(el => !el.MileageRebillablePrice.HasValue).SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
                    {
                        // on ne demande pas d'affichage des taux à 0%
                        if (!expenseTaxesForTable.Contains(item))
                        {
                            expenseTaxesForTable.Add(item);
                        }
                    }

                    // Tax entries are merged by rate, each converted with the rate of the expense
                    // it belongs to. For example, taxes of 5 and 3 at rate 0.2 on expenses with
                    // rates 1 and 1.1 give one entry of 0.2 with 8.3. If no matching non-mileage
                    // expense is found, FirstOrDefault yields 0 and the tax adds nothing. Merged
                    // amounts stay unrounded until display.
                    foreach (ExpenseTaxeModel taxe in expenseTaxesForTable)
                    {
                        ExpenseTaxeModel taxeWithRate = taxesForTable.FirstOrDefault(t => t.Rate == taxe.Rate);
                        decimal convertionRate = frais.Where(el => el.Expense.ID == taxe.ExpenseID && !el.MileageRebillablePrice.HasValue).Select(e => e.CompanyConvertionRate).FirstOrDefault();
                        decimal amount = taxe.Amount * convertionRate;
                        if (taxeWithRate == null)
                        {
                            taxesForTable.Add(new ExpenseTaxeModel()
                            {
                                Amount = amount,
                                Rate = taxe.Rate
                            });
                        }
                        else
                        {
                            taxeWithRate.Amount += amount;
                        }
                    }

                    // The row's tax total is worked out from AmountTaxe on its own, not from the
                    // per-rate breakdown, so the sub-row amounts can differ from it by rounding.
                    decimal totalAmountTaxeRow = frais.Where(e => !e.MileageRebillablePrice.HasValue).Sum(e => Math.Round((e.AmountTaxe ?? 0) * e.CompanyConvertionRate, 2));
                    decimal amountTTC = frais.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.Expense.AmountTTC ?? 0) * e.CompanyConvertionRate, 2));
                    
                    row.Cells(4).Text = ExtentionsService.Amount(user, dependencyResolver, totalAmountTaxeRow, companyCurrency);
                    row.Cells(5).Text = ExtentionsService.Amount(user, dependencyResolver, amountTTC, companyCurrency);
                    // With two or more rates, the main row is added now with an empty rate cell,
                    // followed by one small gray sub-row per rate. The last sub-row is not added
                    // inside the loop. It stays in row and is added by the common AddRow after
                    // this block, so exactly one row is left pending, as in the other cases.
                    if (taxesForTable.Count > 1)
                    {
                        t.AddRow(row);
                        row.AutoSize(0);
                        foreach (ExpenseTaxeModel totaltaxe in taxesForTable)
                        {
                            row = t.CreateRow();
                            if (backColor)
                            {
                                row.Backcolor = PdfRgbColor.WhiteSmoke;
                            }

                            row.VerticalAlign = PdfStringVerticalAlign.Center;
                            // The percent format multiplies by 100 and drops trailing zeros, so
                            // 0.2 shows as "20%" and 0.055 as "5.5%".
                            row.Cells(3).Element = new PdfText(totaltaxe.Rate.ToString("0.##%")) { Font = PdfHelper.GetFont(7, false, false, false), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Center };
                            // Here the rounding is away from zero, unlike the per-expense rounding
                            // above, so 2.345 shows as 2.35 rather than 2.34.
                            row.Cells(4).Element = new PdfText(ExtentionsService.Amount(user, dependencyResolver, Math.Round(totaltaxe.Amount, 2, MidpointRounding.AwayFromZero), companyCurrency)) { Font = PdfHelper.GetFont(7, false, false, false), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Center };

                            if (taxesForTable.IndexOf(totaltaxe) < taxesForTable.Count - 1)
                            {
                                t.AddRow(row);
                                row.AutoSize(0);
                            }
                           
                        }
                    }
                    else if (taxesForTable.Count == 1)
                    {
                        row.Cells(3).Text = taxesForTable.First().Rate.ToString("0.##%");
                    }
                    totalAmountTTC += amountTTC;
                    totalAmountHT += amountHT;
                    totalAmountTaxe += totalAmountTaxeRow;
                }
                else
                {
                    decimal amountTTC = frais.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.Expense.AmountTTC ?? 0) * e.CompanyConvertionRate, 2));
                    row.Cells(2).Text = ExtentionsService.Amount(user, dependencyResolver, amountTTC, companyCurrency);
                    totalAmountTTC += amountTTC;
                }

                t.AddRow(row);
                row.AutoSize(0);
                // The stripe colour flips once per category, so a category's tax sub-rows share
                // its background.
                backColor = !backColor;
            }

            // In tax mode the rate cell of the total row is left empty, since the rates cannot be
            // added together.
            row = t.CreateRow();
            row.Font = lbFont;
            row.Backcolor = PdfRgbColor.LightGray;
            
            row.Cells(0).Text = this.translationProvider.GetAppTranslation("TOTAL", culture);
            row.Cells(1).Text = rowCount.ToString();
            if (taxActivated)
            {
                row.Cells(2).Text = ExtentionsService.Amount(user, dependencyResolver, totalAmountHT, companyCurrency);
                row.Cells(4).Text = ExtentionsService.Amount(user, dependencyResolver, totalAmountTaxe, companyCurrency);
                row.Cells(5).Text = ExtentionsService.Amount(user, dependencyResolver, totalAmountTTC, companyCurrency);
            }
            else
            {
                row.Cells(2).Text = ExtentionsService.Amount(user, dependencyResolver, totalAmountTTC, companyCurrency);
            }

            t.AddRow(row);

            return t;
        }
        /// <summary>
        /// Columns are category, count, amount including tax minus recoverable tax, recoverable
        /// tax, and amount including tax. Unlike the category table, only categories with at least
        /// one expense appear, and mileage expenses still go through the tax recovery computation.
        /// </summary>
        private telveTor.Pdf.Pcl.PdfTable getPDFRebillableAccounting(telveTor.Pdf.Pcl.PdfFlowDocument doc, string culture, string companyCurrency,
            List<ExpensePdfModel> expenseList, int accountID, UserModel user, bool taxActivated, int companyId, List<ExpenseCategoryModel> categs)
        {
            telveTor.Pdf.Pcl.PdfTable t = null;
            t = new telveTor.Pdf.Pcl.PdfTable(doc, new telveTor.Pdf.Pcl.PdfColumn[]{
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.3 },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.10, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new telveTor.Pdf.Pcl.PdfColumn() { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                });
            t.Borders = PdfBorderType.None;
            PdfFont lbFont = PdfHelper.GetFont(10, true, false, false);
            PdfRow row = t.CreateRow();
            row.Font = lbFont;
            row.VerticalAlign = PdfStringVerticalAlign.Center;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = this.translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            row.Cells(1).Text = this.translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            row.Cells(2).Text = this.translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
            row.Cells(3).Text = this.translationProvider.GetAppTranslation("PDF_TAXE_RECOVERABLE_2", culture);
            row.Cells(4).Text = this.translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            t.AddHeaderRow(row);
            row.AutoSize(4);

            bool backColor = false;


            // The company country is resolved once here and passed to every fuel-rate lookup.
            CountryModel country = companyProvider.GetCompanyCountry(companyId);

            // Grouping uses the raw ExpenseCategoryID, so null and 0 form separate groups here.
            // Groups sort by their position in categs, and a category missing from categs gets
            // index -1 and sorts first. With categs [5, 7] and expenses in categories 7, 5 and
            // null, the order is null, 5, 7. Names come from the first expense's CategoryTradCode
            // via translate.
            List<(string categoryName, int count, decimal amountTaxIncluded, decimal recoverableTaxAmount)> categories = expenseList
                .GroupBy(e => e.Expense.ExpenseCategoryID)
                .OrderBy(g => categs.FindIndex(c => c.ID == g.Key))
                .Select(g =>
                (
                    translate(g.First().CategoryTradCode),
                    g.Count(),
                    g.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.Expense.AmountTTC ?? 0) * e.CompanyConvertionRate, 2)),
                    g.Sum(e => computeRecoverableTaxAmount(accountID, user, categs, country, e))
                )).ToList();

            foreach (var line in categories)
            {
                row = t.CreateRow();
                if (backColor)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }

                row.VerticalAlign = PdfStringVerticalAlign.Center;
                row.Cells(0).Text = line.categoryName;
                row.Cells(1).Text = line.count.ToString();
                // The amount excluding tax is derived rather than read from AmountHT: an amount of
                // 120 including tax with 20 recoverable shows 100.
                row.Cells(2).Text = ExtentionsService.Amount(user, dependencyResolver, line.amountTaxIncluded - line.recoverableTaxAmount, companyCurrency);
                // Cells 3 and 4 of the body rows are formatted with an empty currency string,
                // while cell 2 and the total row pass companyCurrency.
                row.Cells(3).Text = ExtentionsService.Amount(user, dependencyResolver, line.recoverableTaxAmount, "");
                row.Cells(4).Text = ExtentionsService.Amount(user, dependencyResolver, line.amountTaxIncluded, "");
                t.AddRow(row);
                row.AutoSize(0);
                backColor = !backColor;
            }

            row = t.CreateRow();
            row.Font = lbFont;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = this.translationProvider.GetAppTranslation("TOTAL", culture);
            // Totals add up the already rounded per-category tuples, so they match the sum of the
            // printed rows.
            row.Cells(1).Text = categories.Sum(l => l.count).ToString();
            row.Cells(2).Text = ExtentionsService.Amount(user, dependencyResolver, categories.Sum(l => l.amountTaxIncluded - l.recoverableTaxAmount), companyCurrency);
            row.Cells(3).Text = ExtentionsService.Amount(user, dependencyResolver, categories.Sum(l => l.recoverableTaxAmount), companyCurrency);
            row.Cells(4).Text = ExtentionsService.Amount(user, dependencyResolver, categories.Sum(l => l.amountTaxIncluded), companyCurrency);
            t.AddRow(row);

            return t;
        }


        /// <summary>
        /// The result is the expense's tax in company currency, scaled by the reimbursed share and
        /// by the category's recovery percentage. For example, a tax of 20 at rate 1.1, with 120
        /// including tax of which 60 is reimbursed (ratio 0.5), at 0.8 recovery gives 8.80.
        /// </summary>
        private decimal computeRecoverableTaxAmount(int accountID, UserModel user, List<ExpenseCategoryModel> categs, CountryModel country, ExpensePdfModel expense)
        {
            decimal exchangeRate = expense.CompanyConvertionRate;

            /* Calcul export */
            ExpenseCategoryModel expenseCategory = null;

            // A null or unknown category ID leaves expenseCategory null, so the percentage ends up
            // 0.
            expenseCategory = categs.FirstOrDefault(c => c.ID == expense.Expense.ExpenseCategoryID);
            decimal? recoverableTaxPercentage = null;
            if (expenseCategory?.TaxRecoverRateIsSpecFuel == true)
            {
                // Fuel categories load the full expense, one call per expense, to reach
                // FuelVehiculeID. The rate then depends on account, vehicle and country.
                ExpenseModel expenseObject = this.expenseManager.GetExpense(expense.Expense.ID);
                // A fuel expense without a vehicle, or a user without a CompanyID, keeps a null
                // percentage, which becomes 0.
                if (expenseObject.FuelVehiculeID.HasValue && user.CompanyID.HasValue)
                {
                    recoverableTaxPercentage = this.expenseProvider.GetTaxRecoverRate(accountID, expenseObject.FuelVehiculeID.Value, country.ID);
                }
            }
            else
            {
                recoverableTaxPercentage = expenseCategory?.TaxRecoverRate;
            }

            recoverableTaxPercentage ??= 0;

            decimal ratio = 1;
            // The ratio applies only when a reimbursed amount exists and the amount including tax
            // is positive, which avoids dividing by zero. It is not capped, so a reimbursement
            // larger than that amount gives a ratio above 1.
            if (expense?.AmountReimbursedCalculated != null && expense.Expense.AmountTTC > 0)
                ratio = (decimal)(expense.AmountReimbursedCalculated / expense.Expense.AmountTTC);

            decimal recoverableTaxAmount =
                (expense.AmountTaxe ?? 0) * exchangeRate
                * ratio
                * recoverableTaxPercentage.Value;
            // Math.Round without a midpoint mode rounds halves to even.
            return Math.Round(recoverableTaxAmount, 2);
        }

        /// <summary>
        /// Repeated trade codes are served from translationsCache, so each code is translated
        /// through appManager once per instance. No culture is passed, unlike the GetAppTranslation
        /// calls that take culture.
        /// </summary>
        private string translate(string tradCode)
        {
            if (translationsCache.ContainsKey(tradCode))
            {
                return translationsCache[tradCode];
            }

            string translation = appManager.Translate(tradCode);
            translationsCache.Add(tradCode, translation);
            return translation;
        }

        /// <summary>
        /// Pairs a receipt's file path with the receipt, its expense, an Id and the display model.
        /// </summary>
        private class JustificatifInfo
        {
            public string Path { get; set; }
            public ReceiptModel Justif { get; set; }
            public ExpenseModel Frais { get; set; }
            public int Id { get; set; }
            public ExpenseDisplayModel DisplayModel { get; set; }
        }

        /// <summary>
        /// Like JustificatifInfo, but carries the PDF expense model instead of a separate expense
        /// and display model.
        /// </summary>
        private class JustificatifPDFInfo
        {
            public string Path { get; set; }
            public ReceiptModel Justif { get; set; }
            public int Id { get; set; }
            public ExpensePdfModel DisplayModel { get; set; }
        }

        /// <summary>
        /// Pairs a vehicle document with its file path and a size string, whose setter is internal,
        /// so only code in the same assembly can assign it.
        /// </summary>
        private class VehicleDocumentInfo
        {
            public string Path { get; set; }
            public obsario.Model.VehiculeDocumentModel VehiculeDocument { get; set; }
            public string Size { get; internal set; }
        }
    }
}
