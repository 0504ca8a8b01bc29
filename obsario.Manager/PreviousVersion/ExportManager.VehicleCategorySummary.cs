/*
 * Builds the per-category expense summary table for a vehicle PDF export, with one row per expense
 * category. It gathers the categories used by leaf expenses and by child expenses and adds a
 * "without category" entry for ID 0. For each category it sums count and amounts converted to the
 * company currency. When taxes are on, it also groups tax lines by rate and, if a category has
 * more than one rate, writes one extra row per rate under the category row.
 */
using ZendaNoFramework;
using ZendaNoFramework.Domain;
using Java.IO;
using obsario.Common;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.Linq;
using Mivoza.Pdf.Graphics;
using Font = Mivoza.Pdf.Graphics.PdfFont;
using Java.Security;
using Mivoza.Pdf;

namespace obsario.Manager
{
    public partial class ExportManager
    {
        /// <summary>
        /// Parent expenses (those with Childs) are never counted themselves; only their children
        /// are, and a leaf expense counts once.
        /// </summary>
        PdfTable GetPDFVehicleSyntheseCategorie(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, bool taxActivated, int accountID, string companyCurrency)
        {
            PdfTable synthesisTableCateory = null;

            // With taxes on, the six columns are category, count, tax-excluded amount, rate, taxes
            // and tax-included amount; otherwise there are three: category, count and tax-included
            // amount.
            if (taxActivated)
            {
                synthesisTableCateory = new PdfTable(doc,
                    new PdfColumn { Width = 0.3 },
                    new PdfColumn { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center },
                    new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Center });
            }
            else
            {
                synthesisTableCateory = new PdfTable(doc,
                   new PdfColumn { Width = 0.5 },
                   new PdfColumn { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Center },
                   new PdfColumn { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Center }
                   );
            }
            synthesisTableCateory.Borders = PdfBorderType.Horizontal;

            PdfStandardFont headerFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
            PdfRow row = synthesisTableCateory.CreateRow();
            row.Font = headerFont;
            row.VerticalAlign = PdfStringVerticalAlign.Middle;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            row.Cells(1).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (taxActivated == true)
            {
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                row.Cells(3).Text = translationProvider.GetAppTranslation("RATE", culture);
                row.Cells(4).Text = translationProvider.GetAppTranslation("TAXES", culture);
                row.Cells(5).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
            {
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            synthesisTableCateory.AddHeaderRow(row);
            // The argument is the index of the header's last column, 5 or 2, matching the column
            // layout picked above.
            row.AutoSize(taxActivated == true ? 5 : 2);

            // Toggled after each category so that every second category is shaded; the per-rate
            // rows of a category keep that category's shade.
            Boolean isSuiteCategory = false;

            // Categories come first from leaf expenses, then from child expenses, and are merged
            // by ID so a category used at both levels gives a single row.
            List<ExpenseCategoryModel> categoryList = categoryProvider.GetCategories(expenseList.Where(e => e.Childs.Count == 0).Select(e => (int?)e.CategoryID).Distinct().ToArray(), false);
            foreach (ExpenseCategoryModel category in categoryProvider.GetCategories(expenseList.SelectMany(e => e.Childs).Select(c => (int?)c.CategoryID).Distinct().ToArray(), false))
            {
                if (!categoryList.Select(o => o.ID).Contains(category.ID))
                {
                    categoryList.Add(category);
                }
            }

            // ID 0 is placed first so that the "without category" row heads the table. The first
            // branch tests top-level expenses, including parents, and the second tests children
            // only, skipping the insert if ID 0 is already listed.
            if (expenseList.Any(e => e.CategoryID == 0))
            {
                categoryList.Insert(0, new ExpenseCategoryModel() { ID = 0 });
            }
            else if (expenseList.Where(e => e.Childs.Count > 0).SelectMany(e => e.Childs).Any(c => c.CategoryID == 0))
            {
                if (!categoryList.Any(c => c.ID == 0))
                {
                    categoryList.Insert(0, new ExpenseCategoryModel() { ID = 0 });
                }
            }

            foreach (ExpenseCategoryModel categ in categoryList)
            {
                row = synthesisTableCateory.CreateRow();

                if (isSuiteCategory == true)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }

                row.VerticalAlign = PdfStringVerticalAlign.Middle;

                List<ExpenseDisplayModel> expenseFilteredList = new List<ExpenseDisplayModel>();
                foreach (ExpenseDisplayModel expense in expenseList)
                {
                    // A leaf expense that does not match falls to the else branch, which adds
                    // nothing because its Childs list is empty.
                    if (expense.Childs.Count == 0 && expense.CategoryID == categ.ID)
                    {
                        expenseFilteredList.Add(expense);
                    }
                    else
                    {
                        expenseFilteredList.AddRange(expense.Childs.Where(e => e.CategoryID == categ.ID));
                    }
                }

                if (categ.ID == 0)
                {
                    row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
                }
                else
                {
                    row.Cells(0).Text = translationProvider.GetUserTranslation(categ.TradCode, culture, accountID);
                }
                row.Cells(1).Text = expenseFilteredList.Count().ToString();
                row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Center;

                if (taxActivated == true)
                {
                    // Every sum multiplies by CompanyConvertionRate so expenses in different
                    // currencies add up in companyCurrency; for example 100 at rate 1.1 counts as
                    // 110.
                    row.Cells(2).Text = ExtentionsService.Amount(connectedUser, DC, expenseFilteredList.Sum(e => e.AmountHT * e.CompanyConvertionRate), companyCurrency);

                    List<ExpenseTaxeModel> taxes = new List<ExpenseTaxeModel>();
                    List<ExpenseTaxeModel> ratesList = new List<ExpenseTaxeModel>();

                    // Tax lines with a zero rate are dropped, so they never appear as a separate
                    // rate row or set the single-rate cell.
                    foreach (ExpenseTaxeModel taxe in expenseFilteredList.SelectMany(e => e.Taxes).Where(t => t.Rate != 0.0M))
                    {
                        if (!ratesList.Contains(taxe))
                        {
                            ratesList.Add(taxe);
                        }
                    }
                    foreach (ExpenseTaxeModel taxe in ratesList)
                    {
                        // Tax lines are grouped by Rate; each line's amount is converted with the
                        // rate of its own expense, found by ExpenseID. If no expense in the
                        // filtered list matches, FirstOrDefault yields 0 and the line adds
                        // nothing. For example, two 20% lines of 10 (rate 1) and 5 (rate 1.1) give
                        // one 20% entry of 15.5.
                        ExpenseTaxeModel existTaxe = taxes.FirstOrDefault(t => t.Rate == taxe.Rate);
                        decimal convertionRate = expenseFilteredList.Where(el => el.ID == taxe.ExpenseID).Select(e => e.CompanyConvertionRate).FirstOrDefault();
                        decimal companyAmount = taxe.Amount * convertionRate;
                        if (existTaxe == null)
                        {
                            taxes.Add(new ExpenseTaxeModel() { Amount = companyAmount, Rate = taxe.Rate });
                        }
                        else
                        {
                            existTaxe.Amount += companyAmount;
                        }
                    }

                    // The taxes and tax-included totals come from the expense-level AmountTaxe and
                    // AmountTTC, not from the rate groups built above.
                    row.Cells(4).Text = ExtentionsService.Amount(connectedUser, DC, expenseFilteredList.Sum(e => e.AmountTaxe * e.CompanyConvertionRate), companyCurrency);
                    row.Cells(5).Text = ExtentionsService.Amount(connectedUser, DC, expenseFilteredList.Sum(e => e.AmountTTC * e.CompanyConvertionRate), companyCurrency);

                    // With several rates, the category row is added now with the rate cell empty,
                    // and each rate then gets its own row holding only rate and tax amount.
                    if (taxes.Count() > 1)
                    {
                        synthesisTableCateory.AddRow(row);
                        row.AutoSize(0);
                        foreach (ExpenseTaxeModel taxe in taxes)
                        {
                            row = synthesisTableCateory.CreateRow();

                            if (isSuiteCategory == true)
                            {
                                row.Backcolor = PdfRgbColor.WhiteSmoke;
                            }

                            row.VerticalAlign = PdfStringVerticalAlign.Middle;

                            PdfCell rateCell = row.Cells(3);
                            // The format "0.##%" multiplies by 100 and keeps up to two decimals:
                            // 0.2 shows as 20% and 0.055 as 5.5%.
                            rateCell.Element = new PdfText(taxe.Rate.ToString("0.##%"))
                            {
                                Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Center
                            };

                            PdfCell taxCell = row.Cells(4);
                            // The grouped amount is rounded to two decimals away from zero before
                            // formatting, so 15.505 becomes 15.51.
                            taxCell.Element = new PdfText(ExtentionsService.Amount(connectedUser, DC, Math.Round(taxe.Amount, 2, MidpointRounding.AwayFromZero), companyCurrency))
                            {
                                Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Center
                            };

                            // Every rate row except the last is added here; the last one is left
                            // in row and added by the shared AddRow after the tax block, so it
                            // must not be added twice.
                            if (taxes.IndexOf(taxe) < taxes.Count() - 1)
                            {
                                synthesisTableCateory.AddRow(row);
                                row.AutoSize(0);
                            }
                        }
                    }
                    else if (taxes.Count() == 1)
                    {
                        // A single rate goes straight into the category row's rate cell; with no
                        // nonzero rate the cell stays blank.
                        row.Cells(3).Text = taxes.First().Rate.ToString("0.##%");
                    }
                }
                else
                {
                    row.Cells(2).Text = ExtentionsService.Amount(connectedUser, DC, expenseFilteredList.Sum(e => e.AmountTTC * e.CompanyConvertionRate), companyCurrency);
                }

                // Adds either the category row or, in the several-rates case, the last rate row.
                synthesisTableCateory.AddRow(row);
                row.AutoSize(0);
                isSuiteCategory = !isSuiteCategory;
            }
            return synthesisTableCateory;
        }
    }
}
