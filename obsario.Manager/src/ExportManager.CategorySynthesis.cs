/*
 * Builds the per-category summary table of an expense report PDF: a header row, then one row per
 * expense category with its expense count and summed amounts in the report user's currency. The
 * column set is chosen by two switches, whether tax is activated on the report and whether any
 * expense carries tip or hotel tax, and the header and data rows must fill cells at the same
 * indices. Expenses without a category are gathered into a leading row of their own. With tax on,
 * a category that mixes several non-zero tax rates gets extra small rows listing each rate and its
 * converted tax amount.
 */
using obsario.common;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using telveTor.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.Linq;
using Mivoza.Pdf;
using Mivoza.Pdf.Entities;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    /// <summary>
    /// Manager pour l'export de report/note de frais
    /// </summary>
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        #region PDF Methods

        /// <summary>
        /// Returns a new table and does not add it to the document. The caller passes
        /// hasTipOrHotelTaxAmount, and it must agree with the data because it adds one column to
        /// the layout, the header and every row.
        /// </summary>
        private PdfTable getPDFSyntheseCategorie(PdfFlowDocument doc, string culture, ReportPdFModel report,
            UserModel user, bool hasTipOrHotelTaxAmount)
        {
            PdfTable pdfTable = null;
            List<PdfColumn> columns = new List<PdfColumn>();

            // Tax layout: category, count, amount before tax, rate, tax amount, optional other,
            // amount with tax. That is six columns, or seven with the extra one, whose presence
            // narrows the others.
            if (report.TaxActivated)
            {
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.23 : 0.3 });
                columns.Add(new PdfColumn { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn { Width = 0.13, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }

                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.13 : 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            else
            {
                // Layout without tax: category, count, optional other, amount with tax. That is
                // three or four columns, with the last one taking the width the optional column
                // would use.
                columns.Add(new PdfColumn { Width = 0.5 });
                columns.Add(new PdfColumn { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right });
                if (hasTipOrHotelTaxAmount)
                {
                    columns.Add(new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });
                }

                columns.Add(new PdfColumn { Width = hasTipOrHotelTaxAmount ? 0.15 : 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }

            pdfTable = new PdfTable(doc, columns.ToArray());
            pdfTable.Borders = PdfBorderType.Horizontal;

            var font = PdfHelper.GetFont(10, true);
            // num is the running cell index for the header. It is reused further down as the cell
            // index inside each data row.
            var num = 0;

            var header = pdfTable.CreateRow();
            header.Font = font;
            header.VerticalAlign = PdfStringVerticalAlign.Middle;
            header.Backcolor = PdfRgbColor.LightGray;

            header.Cells(num++).Text = translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            header.Cells(num++).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (report.TaxActivated)
            {
                header.Cells(num++).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                header.Cells(num++).Text = translationProvider.GetAppTranslation("RATE", culture);
                header.Cells(num++).Text = report.TaxName;
                if (hasTipOrHotelTaxAmount)
                {
                    header.Cells(num++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }

                // The final header cell is set without incrementing, so it lands at index 5 or 6
                // in the tax layout and at 2 or 3 otherwise, matching the last column.
                header.Cells(num).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
            {
                if (hasTipOrHotelTaxAmount)
                {
                    header.Cells(num++).Text = translationProvider.GetAppTranslation("OTHER", culture);
                }

                header.Cells(num).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }

            pdfTable.AddHeaderRow(header);
            header.AutoSize(4);

            var even = false;
            var userCurrencyPdf = getReportUserCurrency(report);

            // Groups categorised expenses by category ID in order of first appearance. Type,
            // translation code and accounting account come from the first expense of each group.
            var expenseCategories = report.Expenses.Where(e => (e.Expense.ExpenseCategoryID ?? 0) != 0)
                      .GroupBy(e => e.Expense.ExpenseCategoryID)
                      .Select(e => new ExpenseCategoryModel
                      {
                          ID = e.Key ?? 0,
                          Type = e.FirstOrDefault()?.CategoryType,
                          TradCode = e.FirstOrDefault()?.CategoryTradCode,
                          AccountingAccount = e.FirstOrDefault()?.CategoryAccountingAccount
                      }).ToList();

            // Uncategorised expenses (null or 0 ID) share a pseudo-category with ID 0, placed
            // first so the without-category row heads the table.
            if (report.Expenses.Any(e => (e.Expense.ExpenseCategoryID ?? 0) == 0))
            {
                expenseCategories.Insert(0, new ExpenseCategoryModel { ID = 0 });
            }

            // Reads the display option from connectedUser, not from the user argument, which is
            // used only for formatting amounts.
            var accountingParameter = connectedUser.UserParameters?.FirstOrDefault(p => p.Key == UserParameters.ShowAccountingAccount.Key);
            foreach (var category in expenseCategories)
            {
                var row = pdfTable.CreateRow();

                // even alternates per category, so a category's tax sub-rows get the same band
                // colour as its main row.
                if (even)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }

                row.VerticalAlign = PdfStringVerticalAlign.Middle;
                // Collects this category's expenses, treating a null ID as 0 so that uncategorised
                // expenses match the pseudo-category.
                List<ExpensePdfModel> expensesByCategory = new List<ExpensePdfModel>();
                foreach (var exp in report.Expenses)
                {
                    if ((exp.Expense.ExpenseCategoryID ?? 0) == category.ID) 
                    {
                        expensesByCategory.Add(exp);
                    }
                }

                if (category.ID == 0)
                {
                    row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
                }
                else
                {
                    row.Cells(0).Text = translationProvider.GetUserTranslation(category.TradCode, culture, report.AccountID);
                    if (connectedUser.UserParameters != null)
                    {
                        // The accounting account is appended only when the option is "true", the
                        // account is non-empty and the report is not of master type
                        // "MissionOrders".
                        if (accountingParameter?.Value == "true" && !string.IsNullOrEmpty(category.AccountingAccount) && report.MasterType != "MissionOrders")
                        {
                            row.Cells(0).Text += $" ({category.AccountingAccount})";
                        }
                    }
                }

                row.Cells(1).Text = expensesByCategory.Count.ToString();
                row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Right;
                if (report.TaxActivated)
                {
                    // Column 2 holds the summed amount before tax. Column 3 (rate) is filled
                    // later, only once the number of distinct rates is known.
                    row.Cells(2).Text = user.Amount(dependencyResolver, expensesByCategory.Sum(e => e.UserAmountHT), userCurrencyPdf);
                    var taxRateList = new List<ExpenseTaxeModel>();
                    var taxRateVatsList = new List<ExpenseTaxeModel>();
                    // Keeps each non-zero-rate tax entry once, as judged by Contains, so zero-rate
                    // taxes never create a rate line.
                    foreach (var taxVat in expensesByCategory.SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
                    {
                        if (!taxRateVatsList.Contains(taxVat))
                        {
                            taxRateVatsList.Add(taxVat);
                        }
                    }

                    // Merges the taxes by rate, converting each amount with the conversion rate of
                    // the expense it belongs to. Example: 20% taxes of 10 at rate 1 and of 5 at
                    // rate 2 give one entry, 20% with amount 20.
                    foreach (var taxe in taxRateVatsList)
                    {
                        var tax = taxRateList.FirstOrDefault(t => t.Rate == taxe.Rate);
                        var conversionRate = expensesByCategory.Where(el => el.Expense.ID == taxe.ExpenseID).Select(e => e.UserConvertionRate).FirstOrDefault();
                        var amount = taxe.Amount * conversionRate;
                        if (tax == null)
                        {
                            taxRateList.Add(new ExpenseTaxeModel
                            {
                                Amount = amount,
                                Rate = taxe.Rate
                            });
                        }
                        else
                        {
                            tax.Amount += amount;
                        }
                    }

                    row.Cells(4).Text = user.Amount(dependencyResolver, expensesByCategory.Sum(e => e.UserAmountTaxe), userCurrencyPdf);
                    // Cells 5 and 6 follow the tax amount in cell 4. Other (hotel tax plus tip) is
                    // at 5 only when present, which moves the total to 6.
                    num = 5;
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(num++).Text = user.Amount(dependencyResolver, expensesByCategory.Sum(e => e.UserHotelTaxAmount + e.UserTipAmount), userCurrencyPdf);
                    }

                    row.Cells(num).Text = user.Amount(dependencyResolver, expensesByCategory.Sum(e => e.UserAmount), userCurrencyPdf);
                    // Several rates: the main row is added with its rate cell empty. Each rate
                    // then gets a sub-row with only cells 3 and 4 filled, in a small grey font.
                    if (taxRateList.Count > 1)
                    {
                        pdfTable.AddRow(row);
                        row.AutoSize(0);
                        foreach (var tax in taxRateList)
                        {
                            row = pdfTable.CreateRow();
                            if (even)
                            {
                                row.Backcolor = PdfRgbColor.WhiteSmoke;
                            }

                            row.VerticalAlign = PdfStringVerticalAlign.Middle;
                            // The "0.##%" format scales the rate by 100 and keeps at most two
                            // decimals, e.g. 0.055 gives "5.5%" and 0.2 gives "20%".
                            row.Cells(3).Element = new PdfText(tax.Rate.ToString("0.##%"))
                            {
                                Font = PdfHelper.GetFont(7),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            };
                            // The amount is rounded to two decimals away from zero only for
                            // display here, e.g. 2.345 shows as 2.35.
                            row.Cells(4).Element = new PdfText(user.Amount(dependencyResolver, Math.Round(tax.Amount, 2, MidpointRounding.AwayFromZero), userCurrencyPdf))
                            {
                                Font = PdfHelper.GetFont(7),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            };
                            // Every sub-row but the last is added here. The last is still held in
                            // row and is added by the common AddRow after the tax branch, so
                            // adding it here as well would duplicate it.
                            if (taxRateList.IndexOf(tax) < (taxRateList.Count - 1))
                            {
                                pdfTable.AddRow(row);
                                row.AutoSize(0);
                            }
                        }
                    }
                    else if (taxRateList.Count == 1)
                    {
                        // A single rate is shown on the category row itself. With no non-zero
                        // rate, cell 3 stays empty.
                        row.Cells(3).Text = taxRateList.First().Rate.ToString("0.##%");
                    }
                }
                else
                {
                    // Without tax, the optional other column sits at index 2 and the total follows
                    // at 2 or 3.
                    num = 2;
                    if (hasTipOrHotelTaxAmount)
                    {
                        row.Cells(num++).Text = user.Amount(dependencyResolver, expensesByCategory.Sum(e => e.UserHotelTaxAmount + e.UserTipAmount), userCurrencyPdf);
                    }

                    row.Cells(num).Text = user.Amount(dependencyResolver, expensesByCategory.Sum(e => e.UserAmount), userCurrencyPdf);
                }

                // Adds the category row, or the last tax sub-row when several rates were listed.
                // even is toggled only after this.
                pdfTable.AddRow(row);
                row.AutoSize(0);
                even = !even;
            }

            return pdfTable;
        }

        #endregion
    }
}
