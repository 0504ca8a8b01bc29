/*
 * Builds the PDF table that lists vehicle expenses for an export: a grey header row, one row per
 * expense, thin separator rows between expenses, and a grey total row. The caller's taxActivated
 * flag picks either a five-column layout (date, description, amount before tax, taxes, amount with
 * tax) or a three-column one (date, description, total). Each expense row resolves its report type
 * through reportTypesCache and its user through getUserFromCache, so repeated IDs in the list
 * reuse earlier lookups. The user's parameters decide which extra details go into the description
 * cell. Amounts are formatted with ExtentionsService.Amount, and the totals are converted into
 * companyCurrency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBSARIO.RelayedAuthorization.Contracts;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;
using Newtonsoft.Json;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using telveTor.Pdf.Pcl;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        PdfTable getPDFVehicleExpenseList(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList,
            bool taxActivated, DateFormatModel dateFormat, string companyCurrency)
        {
            // Column widths are fractions that add up to 1 in both layouts:
            // 0.08+0.52+0.14+0.12+0.14 in the taxed layout and 0.1+0.7+0.2 in the untaxed one.
            // Every later cell index must match the layout chosen here.
            PdfTable vehicleTable = null;
            if (taxActivated)
                vehicleTable = new PdfTable(doc,
                    new PdfColumn { Width = 0.08 },
                    new PdfColumn { Width = 0.52 },
                    new PdfColumn { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right },
                    new PdfColumn { Width = 0.12, HorizontalAlign = PdfStringHorizontalAlign.Right },
                    new PdfColumn { Width = 0.14, HorizontalAlign = PdfStringHorizontalAlign.Right }
                    );
            else
                vehicleTable = new PdfTable(doc,
                    new PdfColumn { Width = 0.1 },
                    new PdfColumn { Width = 0.7 },
                    new PdfColumn { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right }
                    );
            vehicleTable.Borders = PdfBorderType.Horizontal;
            var tableFont = PdfHelper.GetFont(10, true, false, false);
            var row = vehicleTable.CreateRow();
            row.Font = tableFont;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = translationProvider.GetAppTranslation("DATE", culture);
            row.Cells(1).Text = translationProvider.GetAppTranslation("DESCRIPTION", culture);
            if (taxActivated)
            {
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_EXCLUDED_SHORT", culture);
                row.Cells(3).Text = translationProvider.GetAppTranslation("TAXES", culture);
                row.Cells(4).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            else
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            vehicleTable.AddHeaderRow(row);
            row.AutoSize(taxActivated ? 4 : 2);
            bool alt = false;
            int count = 0;
            // alt switches the background on every expense row, so the first row has no background
            // colour, the second is WhiteSmoke, and so on. count is used only to skip the
            // separator after the last expense.
            foreach (var ligne in expenseList)
            {
                // Looks for the report type in reportTypesCache first. On a miss it loads the type
                // from reportTypeProvider and adds it to the cache, so later lines with the same
                // ReportTypeID skip the provider call.
                var reportType = reportTypesCache.FirstOrDefault(rt => rt.ID == ligne.ReportTypeID);
                if (reportType == null)
                {
                    reportType = reportTypeProvider.Get(ligne.ReportTypeID);
                    reportTypesCache.Add(reportType);
                }
                var user = getUserFromCache(ligne.AffectedUserID);
                var displayAA = user.GetParameter(UserParameters.ShowAccountingAccount) == "true";
                var displayComment = user.GetParameter(UserParameters.ShowAccountingAccount) == "true";
                var displayAxes = user.GetParameter(UserParameters.ShowAxes) == "true";
                row = vehicleTable.CreateRow();
                if (alt) row.Backcolor = PdfRgbColor.WhiteSmoke;
                row.VerticalAlign = PdfStringVerticalAlign.Top;
                // The year is shortened to two digits, so a format of "dd/MM/yyyy" becomes
                // "dd/MM/yy". A null Date leaves the cell text null.
                row.Cells(0).Text = ligne.Date?.ToString(dateFormat.Format.Replace("yyyy", "yy"));
                var desc = new PdfPanel();
                // The first line of the description joins Line1, the report name and the user's
                // display name. Each optional detail added below is preceded by a 3-unit space and
                // set in a 7-point font.
                desc.Items.Add(new PdfText(ligne.Line1 + " - " + ligne.ReportName + " (" + user.DisplayName() + ")"));
                if (!string.IsNullOrEmpty(ligne.Line2))
                {
                    desc.Items.Add(new PdfSpace(3));
                    desc.Items.Add(new PdfText(ligne.Line2) { Font = PdfHelper.GetFont(7, false, false, false) })
                       ;
                }
                if (!string.IsNullOrEmpty(ligne.Comment) && displayComment)
                {
                    desc.Items.Add(new PdfSpace(3));
                    desc.Items.Add(new PdfText(ligne.Comment)
                    {
                        Font = PdfHelper.GetFont(7, false, false, false),
                        FontBrush = new PdfBrush(PdfRgbColor.DimGray)
                    });
                }
                if (displayAxes)
                {
                    var axeValues = expenseProvider.GetExpenseAxeValues(ligne.ID);
                    if (axeValues != null && axeValues.Any())
                    {
                        // Axis entries with a blank value are dropped, and each remaining key is
                        // passed through translate. For example, entries Project=A and Site=""
                        // become just the translated "Project" followed by " : A". The text is
                        // still added even if every value was blank.
                        var axeValuesString = string.Join(" / ", axeValues.Where(kvp => !string.IsNullOrWhiteSpace(kvp.Value)).Select(kvp => translate(kvp.Key) + " : " + kvp.Value));
                        desc.Items.Add(new PdfSpace(3));
                        desc.Items.Add(new PdfText(axeValuesString)
                        {
                            Font = PdfHelper.GetFont(7, false, false, false),
                            FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                            HorizontalAlign = PdfStringHorizontalAlign.Right
                        });
                    }
                }
                if (displayAA && !string.IsNullOrEmpty(ligne.AccountingAccount))
                {
                    desc.Items.Add(new PdfSpace(3));
                    desc.Items.Add(new PdfText(ligne.AccountingAccount)
                    {
                        Font = PdfHelper.GetFont(7, false, false, false),
                        FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                }
                var amount = new PdfPanel();
                var amountTax = new PdfPanel();
                // This checks the line's own report type, not the method's taxActivated argument.
                // If the report type has tax off, the amount and amountTax panels stay empty, so
                // in the taxed layout those two cells are blank for that line.
                if (reportType.TaxActivated)
                {
                    amount.Items.Add(new PdfText(ExtentionsService.Amount(user, dependencyResolver, ligne.AmountHT, ligne.Currency))
                    {
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                    amountTax.Items.Add(new PdfText(ExtentionsService.Amount(user, dependencyResolver, ligne.AmountTaxe, ligne.Currency))
                    {
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                    // The per-rate breakdown appears only when a line has two or more taxes. A
                    // single tax is already fully shown by the tax total above the dotted rule.
                    if (ligne.Taxes != null && ligne.Taxes.Count > 1)
                    {
                        amountTax.Items.Add(new PdfHorizontalLine(0)
                        {
                            Pen = new PdfPen(PdfRgbColor.DimGray, 0.25) { DashPattern = new double[] { 0.5, 2.0 } },
                            Margin = 0.5
                        }
                              );
                        var taxTable = new PdfTable(doc, new PdfColumn { Width = 0.3 }, new PdfColumn { Width = 0.7 });
                        taxTable.Borders = PdfBorderType.None;
                        taxTable.CellPadding.All = 0;
                        taxTable.CellPadding.Top = 2;
                        foreach (var taxe in ligne.Taxes)
                        {
                            var taxRow = taxTable.CreateRow();
                            // "0.##%" scales the rate by 100 and keeps at most two decimals, so
                            // 0.055 prints as "5.5%" and 0.2 as "20%".
                            taxRow.Cells(0).Element = new PdfText((taxe.Rate).ToString("0.##%"))
                            {
                                Font = PdfHelper.GetFont(7, false, false, false),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            };
                            taxRow.Cells(1).Element = new PdfText(ExtentionsService.Amount(user, dependencyResolver, taxe.Amount, ligne.Currency))
                            {
                                Font = PdfHelper.GetFont(7, false, false, false),
                                FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                HorizontalAlign = PdfStringHorizontalAlign.Right
                            };
                            taxTable.AddRow(taxRow);
                            taxRow.AutoSize(0);
                        }
                        taxTable.AutoSizeRows(0);
                        amountTax.Items.Add(taxTable);
                    }
                }
                var amounttotal = new PdfPanel();
                // A leading asterisk marks lines where IsProPayment is true. The amount is shown
                // in the line's own currency.
                amounttotal.Items.Add(new PdfText((ligne.IsProPayment ? "*" : "") + ExtentionsService.Amount(user, dependencyResolver, ligne.AmountTTC, ligne.Currency))
                {
                    HorizontalAlign = PdfStringHorizontalAlign.Right
                });

                // For foreign-currency lines, the total is also shown converted into the company
                // currency, in smaller grey text inside parentheses. For example, an AmountTTC of
                // 100 at a CompanyConvertionRate of 1.1 shows the company-currency amount for 110.
                if (companyCurrency != ligne.Currency)
                {
                    amounttotal.Items.Add(new PdfText("(" + ExtentionsService.Amount(user, dependencyResolver, ligne.AmountTTC * ligne.CompanyConvertionRate, companyCurrency) + ")")
                    {
                        Font = PdfHelper.GetFont(7, false, false, false),
                        FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                }
                // The amount cells follow the column layout, which depends on the method's
                // taxActivated argument.
                row.Cells(1).Element = desc;
                if (taxActivated)
                {
                    row.Cells(2).Element = amount;
                    row.Cells(3).Element = amountTax;
                    row.Cells(4).Element = amounttotal;
                }
                else
                    row.Cells(2).Element = amounttotal;
                vehicleTable.AddRow(row);
                row.AutoSize(0);
                // Adds a 0.3-high dark grey row as a separator after every expense except the
                // last. With three expenses, two separator rows are added.
                if (++count < expenseList.Count)
                {
                    row = vehicleTable.CreateRow();
                    row.Height = 0.3;
                    row.Backcolor = PdfRgbColor.DarkGray;
                    vehicleTable.AddRow(row);
                }
                alt = !alt;
            }
            // The total row sums each line's amount multiplied by its CompanyConvertionRate, so
            // every total is in companyCurrency even when the lines use different currencies.
            // Totals are formatted for connectedUser, while the detail rows are formatted for each
            // line's own user.
            row = vehicleTable.CreateRow();
            row.Font = tableFont;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);
            if (taxActivated)
            {
                // With an empty expense list, the total cells are left blank instead of showing a
                // zero sum.
                row.Cells(2).Text = expenseList.Count > 0
                    ? ExtentionsService.Amount(connectedUser, dependencyResolver, expenseList.Sum(el => el.AmountHT * el.CompanyConvertionRate),
                        companyCurrency)
                    : "";
                row.Cells(3).Text = expenseList.Count > 0
                    ? ExtentionsService.Amount(connectedUser, dependencyResolver, expenseList.Sum(el => el.AmountTaxe * el.CompanyConvertionRate),
                        companyCurrency)
                    : "";
                row.Cells(4).Text = expenseList.Count > 0
                    ? ExtentionsService.Amount(connectedUser, dependencyResolver, expenseList.Sum(el => el.AmountTTC * el.CompanyConvertionRate),
                        companyCurrency)
                    : "";
                // The grand total cell is set one point larger than the 10-point bold table font
                // so that it stands out.
                row.Cells(4).Font = PdfHelper.GetFont(10 + 1, true, false, false);
            }
            else
            {
                row.Cells(2).Text = expenseList.Count > 0
                    ? ExtentionsService.Amount(connectedUser, dependencyResolver, expenseList.Sum(el => el.AmountTTC * el.CompanyConvertionRate),
                        companyCurrency)
                    : "";
                // This is the same enlarged grand-total font, applied to column 2 because the
                // untaxed layout has only three columns.
                row.Cells(2).Font = PdfHelper.GetFont(10 + 1, true, false, false);
            }
            vehicleTable.AddRow(row);
            row.AutoSize(0);
            // The table is returned without being added to doc, so placing it in the document is
            // left to the caller.
            return vehicleTable;
        }
    }
}
