/*
 * Builds the category summary table of a PDF expense report. The table has a translated header
 * row, then one row per expense category, with uncategorised expenses first, giving the expense
 * count and the summed amounts in the user's currency. When the report has tax activated, the
 * table also shows the amount before tax, the tax rate and the tax total. A category whose taxes
 * span several non-zero rates gets extra grey sub-rows, one per rate. An optional tip/hotel-tax
 * column is added in every layout when hasTipOrHotelTaxAmount is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Provider;

using ICSharpCode.SharpZipLib.Zip;
using ZendaNoFramework;

using obsario.Model;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using telveTor.Pdf.Pcl;
using obsario.Helpers;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region PDF rapport synthèse
        private PdfTable getPDFSyntheseCategorie(PdfFlowDocument doc,
            string culture,
            ReportPDFModel report,
            UserModel user,
            bool hasTipOrHotelTaxAmount)
        {
            PdfTable table = null;
            List<PdfColumn> columns = new List<PdfColumn>();
            if (report.TaxActivated)
            {
                // Widths are fractions of the table width. Without the extra column, 0.3 + 0.1 +
                // four columns of 0.15 come to 1.0. With it, the first column shrinks to 0.23 and
                // the amount columns to 0.13 to make room for a seventh column.
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.23f : 0.3f });
                columns.Add(new PdfColumn { Width = 0.1f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13f : 0.15f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13f : 0.15f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13f : 0.15f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn { Width = 0.13f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                }
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13f : 0.15f, HorizontalAlign = PdfStringHorizontalAlign.Center });
            }
            else
            {
                // Without tax there are three columns, 0.5 + 0.2 + 0.3. When the tip/hotel-tax
                // column is added, the last 0.3 is split into two columns of 0.15.
                columns.Add(new PdfColumn { Width = 0.5f });
                columns.Add(new PdfColumn { Width = 0.2f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn { Width = 0.15f, HorizontalAlign = PdfStringHorizontalAlign.Center });
                }
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.15f : 0.3f, HorizontalAlign = PdfStringHorizontalAlign.Center });
            }

            table = new PdfTable(doc, columns.ToArray());
            table.Borders = PdfBorderType.All;

            PdfStandardFont boldFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
            // The header cell index r advances after each cell except the last. The header layout
            // therefore has to match the column list built above, or the labels shift.
            var r = 0;
            var row = table.CreateRow();
            row.Font = boldFont;
            row.VerticalAlign = PdfStringVerticalAlign.Middle;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(r++).Text = translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            row.Cells(r++).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (report.TaxActivated)
            {
                row.Cells(r++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                row.Cells(r++).Text = translationProvider.GetAppTranslation("RATE", culture);
                row.Cells(r++).Text = report.TaxName;
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(r++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }
                row.Cells(r).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    row.Cells(r++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }
                row.Cells(r).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            table.AddHeaderRow(row);
            row.AutoSize(4);

            bool color = false;
            // This is the Sigle of the Devise matching the user's DeviseID. It is null when no
            // Devise matches, and it is passed as-is to every amount cell.
            var deviseSigle = this.appManager.Devises.FirstOrDefault(d => d.ID == user.DeviseID)?.Sigle;
            // A null category ID counts as 0. Categories keep the order in which they first appear
            // among the expenses. Type, TradCode and AccountingAccount are taken from the first
            // expense in each group.
            var exprenseCategories = new List<ExpenseCategoryModel>(report.Expenses.Where(e => e.Expense.ExpenseCategoryID.GetValueOrDefault() != 0).GroupBy(e => e.Expense.ExpenseCategoryID).Select(e => new ExpenseCategoryModel { ID = e.Key.GetValueOrDefault(), Type = e.FirstOrDefault()?.CategoryType, TradCode = e.FirstOrDefault()?.CategoryTradCode, AccountingAccount= e.FirstOrDefault()?.CategoryAccountingAccount }));
            // Adds a pseudo-category with ID 0 at the front, so expenses without a category get
            // their own leading row.
            if (report.Expenses.Any(e => e.Expense.ExpenseCategoryID.GetValueOrDefault() == 0))
            {
                exprenseCategories.Insert(0, new ExpenseCategoryModel { ID = 0 });
            }

            // The parameter value is read from `user`. The check below, however, tests
            // connectedUser.UserParameters for null, so both must be present before the accounting
            // account is shown.
            var userParameter = user.UserParameters?.FirstOrDefault(p => p.Key == UserParameters.ShowAccountingAccount.Key);

            foreach (var category in exprenseCategories)
            {
                row = table.CreateRow();
                if (color)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }
                row.VerticalAlign = PdfStringVerticalAlign.Middle;
                var expensesByCategory = new List<ExpensePDFModel>();
                // Each category scans every expense. An expense with a null category ID lands in
                // the ID 0 row.
                foreach (var e in report.Expenses)
                {
                    if (e.Expense.ExpenseCategoryID.GetValueOrDefault() == category.ID)
                        expensesByCategory.Add(e);
                }
                if (category.ID == 0)
                {
                    row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
                }
                else
                {
                    row.Cells(0).Text = translationProvider.GetUserTranslation(category.TradCode, culture, report.AccountID);

                    if (this.connectedUser.UserParameters != null)
                    {
                        // Appends the accounting account in parentheses only when the parameter
                        // value is exactly "true" and the category has a non-empty account.
                        if (userParameter?.Value == "true" && !string.IsNullOrEmpty(category.AccountingAccount))
                        {
                            row.Cells(0).Text += string.Concat(" (", category.AccountingAccount, ")");
                        }
                    }
                }
                row.Cells(1).Text = expensesByCategory.Count().ToString();
                row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Center;

                if (report.TaxActivated)
                {
                    row.Cells(2).Text = ExtentionsService.Amount(user, this.DC, expensesByCategory.Sum(e => e.UserAmountHT), deviseSigle);
                    List<ExpenseTaxeModel> taxList = new List<ExpenseTaxeModel>();
                    List<ExpenseTaxeModel> taxListUnique = new List<ExpenseTaxeModel>();
                    // Zero rates are skipped. Duplicates are removed through List.Contains, so
                    // what counts as a duplicate depends on ExpenseTaxeModel's equality.
                    foreach (var expenseTax in expensesByCategory.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
                    {
                        if (!taxListUnique.Contains(expenseTax))
                            taxListUnique.Add(expenseTax);
                    }
                    foreach (var taxe in taxListUnique)
                    {
                        var tax = taxList.FirstOrDefault(t => t.Rate == taxe.Rate);
                        // Converts each tax into the user's currency using the conversion rate of
                        // the expense the tax belongs to. If no expense in this category has that
                        // ID, the rate is 0 and the tax contributes nothing. Taxes are then summed
                        // per rate: for example, 10 at 20% with rate 1.1 plus 5 at 20% with rate 1
                        // gives a single 20% entry of 16.
                        var RateDevise = expensesByCategory.Where(el => el.Expense.ID == taxe.ExpenseID).Select(e => e.UserConvertionRate).FirstOrDefault();
                        var val = taxe.Amount * RateDevise;
                        if (tax == null)
                        {
                            taxList.Add(new ExpenseTaxeModel { Amount = val, Rate = taxe.Rate });
                        }
                        else
                        {
                            tax.Amount += val;
                        }
                    }
                    // Cell 3, the rate, is left empty here. It is filled below only when at least
                    // one non-zero rate exists.
                    row.Cells(4).Text = ExtentionsService.Amount(user, this.DC, expensesByCategory.Sum(e => e.UserAmountTaxe), deviseSigle);

                    var cellIndex = 5;
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(cellIndex++).Text = ExtentionsService.Amount(user, this.DC, expensesByCategory.Sum(e => e.UserHotelTaxAmount + e.UserTipAmount), deviseSigle);
                    }

                    row.Cells(cellIndex++).Text = ExtentionsService.Amount(user, this.DC, expensesByCategory.Sum(e => e.UserAmount), deviseSigle);

                    // With several rates, the main row is added first with no rate. Each rate then
                    // gets a sub-row carrying only the rate and its tax amount. Sub-rows share the
                    // parent's background because the colour flips only after the whole category.
                    if (taxList.Count() > 1)
                    {
                        table.AddRow(row);
                        row.AutoSize(0);
                        foreach (var tax in taxList)
                        {
                            row = table.CreateRow();
                            if (color)
                            {
                                row.Backcolor = PdfRgbColor.WhiteSmoke;
                            }
                            row.VerticalAlign = PdfStringVerticalAlign.Middle;
                            // The "0.##%" format multiplies by 100 and drops trailing zeros, so
                            // 0.2 prints as "20%" and 0.055 as "5.5%".
                            row.Cells(3).Element = new PdfText(tax.Rate.ToString("0.##%")) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Center };
                            // Rounds half away from zero to two decimals before formatting, so
                            // 12.345 becomes 12.35.
                            row.Cells(4).Element = new PdfText(ExtentionsService.Amount(user, this.DC, Math.Round(tax.Amount, 2, MidpointRounding.AwayFromZero), deviseSigle)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Center };
                            // The last sub-row is not added here. It remains in `row` and is added
                            // by the common AddRow after the branch, so every path ends with
                            // exactly one pending row.
                            if (taxList.IndexOf(tax) < taxList.Count() - 1)
                            {
                                table.AddRow(row);
                                row.AutoSize(0);
                            }
                        }
                    }
                    else if (taxList.Count() == 1)
                    {
                        // With a single distinct rate, that rate goes directly in the category row
                        // and no sub-rows are created.
                        row.Cells(3).Text = taxList.First().Rate.ToString("0.##%");
                    }
                }
                else
                {
                    // Without tax, the tip/hotel-tax column (if present) starts at cell 2,
                    // followed by the total including tax.
                    var cellIndex = 2;
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(cellIndex++).Text = ExtentionsService.Amount(user, this.DC, expensesByCategory.Sum(e => e.UserHotelTaxAmount + e.UserTipAmount), deviseSigle);
                    }
                    row.Cells(cellIndex).Text = ExtentionsService.Amount(user, this.DC, expensesByCategory.Sum(e => e.UserAmount), deviseSigle);
                }

                table.AddRow(row);
                row.AutoSize(0);
                // Alternates the WhiteSmoke background between consecutive categories.
                color = !color;
            }

            return table;
        }
        #endregion
    }
}
