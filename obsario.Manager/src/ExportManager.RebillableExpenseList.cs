/*
 * Builds the rebillable-expense table for a PDF flow document, with a header row, one row per
 * expense and a closing total row. The column layout depends on taxActivated: five columns (date,
 * description, excluding-tax, taxes, including-tax) or three (date, description, including-tax).
 * For each expense, the report type, the report and that report's affected user are loaded through
 * the providers and kept in local lists, so repeated IDs reuse the first lookup. Row amounts are
 * shown in the line's own currency, while totals are converted with CompanyConvertionRate into the
 * company currency.
 */
using obsario.common;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.Pdf.Pcl;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Génère la table Rebillable du Pdf
        /// </summary>
        /// <param name="doc">document pdf</param>
        /// <param name="culture">la culture</param>
        /// <param name="companyCurrency">la devise de la société</param>
        /// <param name="expenseList">la liste des notes de frais à afficher</param>
        /// <param name="dateFormat">le format des dates</param>
        /// <param name="taxActivated">la TVA est-elle activée</param>
        /// <param name="isCtipc">Est un dossier CTIPC</param>
        private PdfTable getPDFRebillableExpenseList(PdfFlowDocument doc, string culture, string companyCurrency, List<ExpensePdfModel> expenseList, DateFormatModel dateFormat, bool taxActivated, bool isCtipc)
        {
            // Column widths are fractions of the table width and add up to 1 in both layouts
            // (0.08+0.52+0.14+0.12+0.14 and 0.1+0.7+0.2).
            PdfTable table = null;
            if (taxActivated)
            {
                table = new PdfTable(doc,
                        new PdfColumn { Width = 0.08 },
                        new PdfColumn { Width = 0.52 },
                        new PdfColumn { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right },
                        new PdfColumn { Width = 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right },
                        new PdfColumn { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            else
            {
                table = new PdfTable(doc,
                        new PdfColumn { Width = 0.1 },
                        new PdfColumn { Width = 0.7 },
                        new PdfColumn { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }
            table.Borders = PdfBorderType.Top;

            // This font object is reused by the total row, so the header and total rows look the
            // same.
            PdfFont font = PdfHelper.GetFont(10, true);
            PdfRow headerRow = table.CreateRow();
            headerRow.Font = font;
            headerRow.Backcolor = PdfRgbColor.LightGray;
            headerRow.Cells(0).Text = translationProvider.GetAppTranslation("DATE", culture);
            headerRow.Cells(1).Text = translationProvider.GetAppTranslation("DESCRIPTION", culture);
            if (taxActivated)
            {
                headerRow.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                headerRow.Cells(3).Text = translationProvider.GetAppTranslation("TAXES", culture);
                headerRow.Cells(4).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
            {
                headerRow.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            table.AddHeaderRow(headerRow);
            // The argument is the index of the last column of the chosen layout: 4 of five or 2 of
            // three.
            headerRow.AutoSize(taxActivated ? 4 : 2);

            // coloredRow alternates shading between expense rows, and count decides whether a
            // separator follows a row.
            bool coloredRow = false;
            int count = 0;
            // Per-call caches, searched by ID before each provider call.
            var lstConnectedUserModel = new List<UserModel>();
            var lstReportModel = new List<ExpenseReportModel>();
            var lstExpenseReportTypeModel = new List<ExpenseReportTypeModel>();
            // With no expenses, a single message row spans all columns; it is translated with
            // connectedUser.Culture rather than the culture parameter. The loop then adds nothing,
            // and the total row shows 0 with empty amount cells.
            if (!expenseList.Any())
            {
                PdfRow row = table.CreateRow();
                row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_REBILLABLE_NO_EXPENSE", connectedUser.Culture)
                                                    , translationProvider.GetAppTranslation("FILTER_REBILLABLE", connectedUser.Culture));
                row.Cells(0).ColSpan = taxActivated ? 5 : 3;
                row.AutoSize();
                table.AddRow(row);
            }
            foreach (ExpensePdfModel ligne in expenseList)
            {
                // Currency is overwritten with the helper's result for this code/symbol pair. When
                // the line's currency differs from the company's and its code is listed in
                // DeviseWithSameSigle, the code itself is displayed instead.
                ligne.Currency = CommonHelper.IsSpecificCurrencySigleNotInFont(new DeviseModel { Code = ligne.CurrencyCode, Sigle = ligne.Currency });
                if (ligne.CurrencyCode != ligne.CompanyCurrencyCode && appManager.DeviseWithSameSigle.Any(d => d.Code == ligne.CurrencyCode))
                {
                    ligne.Currency = ligne.CurrencyCode;
                }

                ExpenseReportTypeModel reportType = lstExpenseReportTypeModel.FirstOrDefault(rt => rt.ID == ligne.Expense.ExpenseReportTypeID);
                if (reportType == null)
                {
                    reportType = reportTypeProvider.Get(ligne.Expense.ExpenseReportTypeID);
                    lstExpenseReportTypeModel.Add(reportType);
                }

                ExpenseReportModel report = lstReportModel.FirstOrDefault(rr => rr.ID == ligne.Expense.ExpenseReportID);
                if (report == null)
                {
                    // Value requires every expense to carry a report ID; a null ID throws here.
                    report = reportProvider.Get(ligne.Expense.ExpenseReportID.Value);
                    lstReportModel.Add(report);
                }
                // The report's affected user, not the connected user, is passed to the amount
                // formatter for each row.
                UserModel userReport = lstConnectedUserModel.FirstOrDefault(rr => rr.ID == report.AffectedUserID);
                if (userReport == null)
                {
                    userReport = userProvider.GetUser(report.AffectedUserID, true);
                    lstConnectedUserModel.Add(userReport);
                }

                PdfRow row = table.CreateRow();
                if (coloredRow)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }
                row.VerticalAlign = PdfStringVerticalAlign.Top;
                // The year is shortened, so "dd/MM/yyyy" becomes "dd/MM/yy"; a null date leaves
                // the cell text null.
                row.Cells(0).Text = ligne.Expense.ExpenseDate?.ToString(dateFormat.Format.Replace("yyyy", "yy"));
                var panelDateFinancialAccount = new PdfPanel();
                // For CTIPC the report number prefixes the first line, read from ligne.Report, and
                // a missing number prints as 0, giving for example "0 - Line1".
                var text = isCtipc ? $"{ligne.Report.Number.GetValueOrDefault()} - {ligne.Line1}" : ligne.Line1;
                panelDateFinancialAccount.Items.Add(new PdfText(text));
                if (!string.IsNullOrEmpty(ligne.Line2))
                {
                    panelDateFinancialAccount.Items.Add(new PdfSpace(3));
                    panelDateFinancialAccount.Items.Add(new PdfText(ligne.Line2) { Font = PdfHelper.GetFont(7) });
                }
                // The user's name is always added below Line1, and below Line2 when that is
                // present.
                panelDateFinancialAccount.Items.Add(new PdfSpace(3));
                panelDateFinancialAccount.Items.Add(new PdfText(userReport.DisplayName()) { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });

                PdfPanel panelHT = new PdfPanel();
                PdfPanel panelTaxe = new PdfPanel();
                PdfPanel panelTTC = new PdfPanel();
                // The amounts inside the panels depend on the report type's own TaxActivated flag,
                // while the layout depends on the taxActivated parameter. If only the parameter is
                // true, the excluding-tax and tax cells get empty panels.
                if (reportType.TaxActivated)
                {
                    if (ligne.MileageRebillablePrice == null)
                    {
                        panelHT.Items.Add(new PdfText(ExtentionsService.Amount(userReport, this.dependencyResolver, ligne.AmountHT, ligne.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                        panelTaxe.Items.Add(new PdfText(ExtentionsService.Amount(userReport, this.dependencyResolver, ligne.AmountTaxe, ligne.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                        // The per-rate breakdown appears only when there are two or more taxes;
                        // with one tax, the tax amount alone already says it all.
                        if (ligne.Taxes != null && ligne.Taxes.Count > 1)
                        {
                            panelTaxe.Items.Add(new PdfHorizontalLine(0) { Pen = new PdfPen(PdfRgbColor.DimGray, 0.25) { DashPattern = new[] { 0.5, 2 } }, Margin = 0.5 });
                            var taxesPanel = new PdfTable(doc,
                                                        new PdfColumn { Width = 0.3 },
                                                        new PdfColumn { Width = 0.7 });
                            taxesPanel.Borders = PdfBorderType.None;
                            taxesPanel.CellPadding.All = 0;
                            taxesPanel.CellPadding.Top = 2;
                            foreach (ExpenseTaxeModel taxe in ligne.Taxes)
                            {
                                PdfRow rowTaxe = taxesPanel.CreateRow();
                                // The "0.##%" format scales by 100, so a rate of 0.055 prints as
                                // 5.5% and 0.2 as 20%.
                                rowTaxe.Cells(0).Element = new PdfText(taxe.Rate.ToString("0.##%")) { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                                rowTaxe.Cells(1).Element = new PdfText(ExtentionsService.Amount(userReport, this.dependencyResolver, taxe.Amount, ligne.Currency)) { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                                taxesPanel.AddRow(rowTaxe);
                                rowTaxe.AutoSize();

                            }
                            taxesPanel.AutoSizeRows();
                            panelTaxe.Items.Add(taxesPanel);
                        }
                    }
                }

                row.Cells(1).Element = panelDateFinancialAccount;
                // Ordinary expenses show AmountTTC in the line currency. When that displayed
                // currency differs from companyCurrency, the converted amount follows in
                // parentheses, for example 100 at a rate of 1.1 gives "(110 …)".
                if (ligne.MileageRebillablePrice == null)
                {
                    panelTTC.Items.Add(new PdfText(ExtentionsService.Amount(userReport, this.dependencyResolver, ligne.Expense.AmountTTC, ligne.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                    if (companyCurrency != ligne.Currency)
                        panelTTC.Items.Add(new PdfText("(" + ExtentionsService.Amount(userReport, this.dependencyResolver, ligne.Expense.AmountTTC * ligne.CompanyConvertionRate, companyCurrency) + ")") { Font = PdfHelper.GetFont(7), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });

                    if (taxActivated)
                    {
                        row.Cells(2).Element = panelHT;
                        row.Cells(3).Element = panelTaxe;
                        row.Cells(4).Element = panelTTC;
                    }
                    else
                    {
                        row.Cells(2).Element = panelTTC;
                    }
                }
                else
                {
                    // Mileage lines show their rebillable price in the company currency and a tax
                    // of 0.
                    panelTTC.Items.Add(new PdfText(ExtentionsService.Amount(userReport, this.dependencyResolver, ligne.MileageRebillablePrice, companyCurrency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                    panelTaxe.Items.Add(new PdfText(ExtentionsService.Amount(userReport, this.dependencyResolver, 0, companyCurrency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                    // In the five-column layout, the same panelTTC instance fills both the
                    // excluding-tax and the including-tax cells.
                    row.Cells(2).Element = panelTTC;
                    if (taxActivated)
                    {
                        row.Cells(3).Element = panelTaxe;
                        row.Cells(4).Element = panelTTC;
                    }
                }

                // Each row is added to the table before AutoSize is called, the same order used
                // for the header and total rows.
                table.AddRow(row);
                row.AutoSize();
                // Separators go only between expense rows: three expenses give separators after
                // the first and second only.
                if (++count < expenseList.Count)
                {
                    PdfRow separator = table.CreateRow();
                    separator.Height = 0.3;
                    separator.Backcolor = PdfRgbColor.DarkGray;
                    table.AddRow(separator);
                }

                // Separator rows do not affect the alternation, so shading still alternates across
                // expense rows.
                coloredRow = !coloredRow;
            }

            #region Ligne total
            PdfRow totalRow = table.CreateRow();
            totalRow.Font = font;
            totalRow.Backcolor = PdfRgbColor.LightGray;
            totalRow.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);
            // The description column of the total row holds the number of expenses.
            totalRow.Cells(1).Text = expenseList.Count.ToString();

            if (taxActivated)
            {
                // Mileage prices are summed as they are, because they are already in the company
                // currency. Other lines are converted and rounded to 2 decimals before summing, so
                // 40 at a rate of 1.0833 adds 43.33.
                totalRow.Cells(2).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, this.dependencyResolver, expenseList.Sum(el => el.MileageRebillablePrice ?? Math.Round(el.AmountHT.GetValueOrDefault() * el.CompanyConvertionRate, 2)), companyCurrency) : "";
                // Mileage lines are left out of the tax total, matching the 0 shown on their rows.
                totalRow.Cells(3).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, this.dependencyResolver, expenseList.Where(el => el.MileageRebillablePrice == null).Sum(el => Math.Round(el.AmountTaxe.GetValueOrDefault() * el.CompanyConvertionRate, 2)), companyCurrency) : "";
                // Totals are formatted for connectedUser, not for each row's report user.
                totalRow.Cells(4).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, this.dependencyResolver, expenseList.Sum(el => el.MileageRebillablePrice ?? Math.Round(el.Expense.AmountTTC.GetValueOrDefault() * el.CompanyConvertionRate, 2)), companyCurrency) : "";
                totalRow.Cells(4).Font = PdfHelper.GetFont(11, true);
            }
            else
            {
                // The three-column layout shows only the including-tax total, built in the same
                // way as the five-column one.
                totalRow.Cells(2).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, this.dependencyResolver, expenseList.Sum(el => el.MileageRebillablePrice ?? Math.Round(el.Expense.AmountTTC.GetValueOrDefault() * el.CompanyConvertionRate, 2)), companyCurrency) : "";
                totalRow.Cells(2).Font = PdfHelper.GetFont(11, true);
            }
            table.AddRow(totalRow);
            totalRow.AutoSize();
            #endregion

            return table;
        }
    }
}
