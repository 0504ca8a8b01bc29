/*
 * Builds the PDF table of rebillable expenses for an export. It has a header row, one row per
 * expense with the date, a description block and amount cells, thin separator rows between
 * expenses, and a closing totals row in the company currency. The taxActivated argument fixes the
 * layout once: five columns with tax-excluded, tax and tax-included amounts, or three columns with
 * a single tax-included amount. Every later row fills that layout. Report types, reports and
 * affected users are fetched through providers as rows are built and kept in local lists for the
 * call, and totals are computed from the raw list rather than from the rendered cells.
 */
using System;
using ZendaNoFramework;
using System.Collections.Generic;
using obsario.Provider;
using obsario.Model;
using System.Linq;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns the finished table without adding it to doc, which is only handed to the table
        /// constructors. expenseList is read with Any, Count and Sum, so it must not be null.
        /// </summary>
        private PdfTable getPDFRebillableExpenseList(PdfFlowDocument doc, string culture, string companyCurrency, List<ExpenseDisplayModel> expenseList, DateFormatModel dateFormat, bool taxActivated)
        {
            PdfTable expenseListTable = null;
            var reportTypeProvider = DC.Resolve<IReportTypeProvider>();
            if (taxActivated)
            {
                // Widths are fractions that add up to 1: date .08, description .52, then three
                // right-aligned amount columns (tax-excluded, taxes, tax-included) at .14, .12 and
                // .14.
                expenseListTable = new PdfTable(doc, new PdfColumn[] {
                                                new PdfColumn { Width = .08 },
                                                new PdfColumn { Width = .52 },
                                                new PdfColumn { Width = .14, HorizontalAlign = PdfStringHorizontalAlign.Right  },
                                                new PdfColumn { Width = .12, HorizontalAlign = PdfStringHorizontalAlign.Right  },
                                                new PdfColumn { Width = .14, HorizontalAlign = PdfStringHorizontalAlign.Right  }
                                            });
            }
            else {
                // Without tax columns the widths .10, .70 and .20 still add up to 1, and the
                // single amount column is right-aligned.
                expenseListTable = new PdfTable(doc, new PdfColumn[] {
                                                new PdfColumn { Width = .10 },
                                                new PdfColumn { Width = .70 },
                                                new PdfColumn { Width = .20, HorizontalAlign = PdfStringHorizontalAlign.Right  }
                                            });
            }
            expenseListTable.Borders = PdfBorderType.Internal;

            // Shared by the header and the totals row so both use the same bold large font.
            PdfFont headerFont = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);

            // add the header
            var row = expenseListTable.CreateRow();
            row.Font = headerFont;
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
            {
                row.Cells(2).Text = translationProvider.GetAppTranslation("EXPENSE_AMOUNT_TAX_INCLUDED_SHORT", culture);
            }
            expenseListTable.AddHeaderRow(row);
            // The index passed is the last column of the chosen layout: 4 for five columns and 2
            // for three.
            row.AutoSize(taxActivated ? 4 : 2);

            // pair drives the alternating shading of expense rows, and index counts rendered
            // expenses so that separators go only between them.
            bool pair = false;
            int index = 0;

            // Lines
            List<UserModel> users = new List<UserModel>();
            // These three lists act as per-call caches searched linearly by ID, so a report type,
            // report or user already fetched for an earlier expense is reused instead of being
            // requested again.
            List<ExpenseReportModel> reports = new List<ExpenseReportModel>();
            List<ExpenseReportTypeModel> reportTypes = new List<ExpenseReportTypeModel>();
            // With an empty list, a single row spanning every column (5 or 3) carries the
            // translated no-expense message with the rebillable filter label formatted into it.
            // The loop below then does nothing, and the totals row shows a count of 0 with blank
            // amounts.
            if (!expenseList.Any())
            {
                row = expenseListTable.CreateRow();
                row.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_REBILLABLE_NO_EXPENSE", connectedUser.Culture), 
                    translationProvider.GetAppTranslation("FILTER_REBILLABLE", connectedUser.Culture));
                row.Cells(0).ColSpan = taxActivated ? 5 : 3;
                row.AutoSize(0);
                expenseListTable.AddRow(row);
            }
            foreach (var ligne in expenseList)
            {
                var reportType = reportTypes.FirstOrDefault(rt => rt.ID == ligne.ReportTypeID);
                if (reportType == null)
                {
                    reportType = reportTypeProvider.Get(ligne.ReportTypeID);
                    reportTypes.Add(reportType);
                }

                var report = reports.FirstOrDefault(rr => rr.ID == ligne.ReportID);
                if (report == null)
                {
                    report = reportProvider.Get(ligne.ReportID);
                    reports.Add(report);
                }

                // The report must be resolved first because the user comes from its
                // AffectedUserID. That user, not the connected user, is named under the
                // description and passed to every amount formatting call on this row.
                var impactedUser = users.FirstOrDefault(rr => rr.ID == report.AffectedUserID);
                if (impactedUser == null)
                {
                    impactedUser = userProvider.GetUser(report.AffectedUserID, true);
                    users.Add(impactedUser);
                }

                row = expenseListTable.CreateRow();
                // The first expense row is left unshaded and every second one gets WhiteSmoke;
                // separator rows do not flip the shading.
                if (pair)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }
                row.VerticalAlign = PdfStringVerticalAlign.Top;
                // The four-digit year is shortened, so dd/MM/yyyy becomes dd/MM/yy. A null date
                // leaves the cell text null and the format is not read at all.
                row.Cells(0).Text = ligne.Date?.ToString(dateFormat.Format.Replace("yyyy", "yy"));
                // The description cell stacks Line1, an optional smaller Line2, and the affected
                // user's name right-aligned in small grey text, with 3-unit spaces between them.
                var panel = new PdfPanel();
                panel.Items.Add(new PdfText(ligne.Line1));
                if (!string.IsNullOrEmpty(ligne.Line2))
                {
                    panel.Items.Add(new PdfSpace(3));
                    panel.Items.Add(new PdfText(ligne.Line2) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall) });
                }
                panel.Items.Add(new PdfSpace(3));
                panel.Items.Add(new PdfText(impactedUser.DisplayName()) {
                    HorizontalAlign = PdfStringHorizontalAlign.Right,
                    Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
                    FontBrush = new PdfBrush(PdfRgbColor.DimGray)
                });

                // Amount panels
                var panel_Amounts_Inv = new PdfPanel();
                var panel_Amounts_Tax = new PdfPanel();
                var panel_Amounts_ttc = new PdfPanel();
                // This per-report-type flag only decides whether the tax-excluded and tax panels
                // get content. When it is false but the table has tax columns, those two cells
                // receive empty panels.
                if (reportType.TaxActivated)
                {
                    // Export AmountHT in origine
                    if (!ligne.MileageRebillablePrice.HasValue)
                    {
                        // Per-line amounts stay in the expense's own currency; only the totals row
                        // converts everything to the company currency.
                        panel_Amounts_Inv.Items.Add(new PdfText(ExtentionsService.Amount(impactedUser, DC, ligne.AmountHT, ligne.Currency))
                        {
                            HorizontalAlign = PdfStringHorizontalAlign.Right
                        });

                        // Export Taxes
                        panel_Amounts_Tax.Items.Add(new PdfText(ExtentionsService.Amount(impactedUser, DC, ligne.AmountTaxe, ligne.Currency))
                        {
                            HorizontalAlign = PdfStringHorizontalAlign.Right
                        });

                        // Taxes analysis, if more than one tax
                        if (ligne.Taxes != null && ligne.Taxes.Count > 1)
                        {
                            // A thin dotted rule separates the tax amount from the per-rate
                            // breakdown below it.
                            panel_Amounts_Tax.Items.Add(new PdfHorizontalLine(0)
                            {
                                Pen = new PdfPen(PdfRgbColor.DimGray, 0.25)
                                {
                                    DashPattern = new double[] { 0.5, 2.0 }
                                },
                                Margin = 0.5
                            });
                            // The nested borderless table splits 30% rate and 70% amount, with all
                            // padding zeroed except 2 units on top so the breakdown lines sit
                            // close together.
                            var pdfTaxesTab = new PdfTable(doc, new PdfColumn[] {
                                new PdfColumn { Width = .3 },
                                new PdfColumn { Width = .7 }
                            });
                            pdfTaxesTab.Borders = PdfBorderType.None;
                            pdfTaxesTab.CellPadding.All = 0;
                            pdfTaxesTab.CellPadding.Top = 2;
                            foreach (var taxDetail in ligne.Taxes)
                            {
                                var pdfTaxesRow = pdfTaxesTab.CreateRow();
                                // Rate is a fraction shown as a percent with up to two decimals,
                                // so 0.2 gives 20% and 0.055 gives 5.5%.
                                pdfTaxesRow.Cells(0).Element = new PdfText((taxDetail.Rate).ToString("0.##%"))
                                {
                                    Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
                                    FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                    HorizontalAlign = PdfStringHorizontalAlign.Right
                                };
                                pdfTaxesRow.Cells(1).Element = new PdfText(ExtentionsService.Amount(impactedUser, DC, taxDetail.Amount, ligne.Currency))
                                {
                                    Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
                                    FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                                    HorizontalAlign = PdfStringHorizontalAlign.Right
                                };
                                pdfTaxesTab.AddRow(pdfTaxesRow);
                                pdfTaxesRow.AutoSize(0);
                            }
                            pdfTaxesTab.AutoSizeRows(0);
                            panel_Amounts_Tax.Items.Add(pdfTaxesTab);
                        }
                    }
                }

                row.Cells(1).Element = panel;

                // Export AmountTTC
                if (!ligne.MileageRebillablePrice.HasValue)
                {
                    panel_Amounts_ttc.Items.Add(new PdfText(ExtentionsService.Amount(impactedUser, DC, ligne.AmountTTC, ligne.Currency))
                    {
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });

                    // Convert Currencies - Display value in company currency
                    if (companyCurrency != ligne.Currency)
                    {
                        // The converted figure is AmountTTC times CompanyConvertionRate, passed
                        // unrounded to the formatter; for example, 50 at a rate of 1.1 shows as 55
                        // in parentheses in company currency.
                        panel_Amounts_ttc.Items.Add(new PdfText("(" + ExtentionsService.Amount(impactedUser, DC, ligne.AmountTTC * ligne.CompanyConvertionRate, companyCurrency) + ")")
                        {
                            Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall),
                            FontBrush = new PdfBrush(PdfRgbColor.DimGray),
                            HorizontalAlign = PdfStringHorizontalAlign.Right
                        });
                    }
                    // The table-wide taxActivated flag that chose the column count decides the
                    // layout, so every line fills exactly the table's columns.
                    if (taxActivated)
                    {
                        row.Cells(2).Element = panel_Amounts_Inv;
                        row.Cells(3).Element = panel_Amounts_Tax;
                        row.Cells(4).Element = panel_Amounts_ttc;
                    }
                    else
                    {
                        row.Cells(2).Element = panel_Amounts_ttc;
                    }
                }
                else
                {
                    // Master amounts are in company currency for MILEAGE
                    panel_Amounts_ttc.Items.Add(new PdfText(ExtentionsService.Amount(impactedUser, DC, ligne.MileageRebillablePrice, companyCurrency))
                    {
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                    // Mileage lines carry no tax, so the tax cell shows a formatted zero in
                    // company currency.
                    panel_Amounts_Tax.Items.Add(new PdfText(ExtentionsService.Amount(impactedUser, DC, 0, companyCurrency))
                    {
                        HorizontalAlign = PdfStringHorizontalAlign.Right
                    });
                    // The same rebilling-price panel is placed in both the tax-excluded and
                    // tax-included cells; with tax columns off the table has only three columns,
                    // so cells 3 and 4 are only written when tax columns are on.
                    row.Cells(2).Element = panel_Amounts_ttc;
                    if (taxActivated)
                    {
                        row.Cells(3).Element = panel_Amounts_Tax;
                        row.Cells(4).Element = panel_Amounts_ttc;
                    }
                }

                expenseListTable.AddRow(row);
                row.AutoSize(0);

                index++;
                // A 0.3-high dark-grey row follows every expense except the last, so three
                // expenses get two separators and the totals row comes straight after the final
                // expense.
                if (index < expenseList.Count)
                {
                    row = expenseListTable.CreateRow();
                    row.Height = .3;
                    row.Backcolor = PdfRgbColor.DarkGray;
                    expenseListTable.AddRow(row);
                }

                pair = !pair;
            }
            row = expenseListTable.CreateRow();
            row.Font = headerFont;
            row.Backcolor = PdfRgbColor.LightGray;
            // The totals row formats its amounts for connectedUser, whereas expense rows use each
            // expense's affected user.
            row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);
            // The count sits in the description column and counts expenses, not rendered rows.
            row.Cells(1).Text = expenseList.Count.ToString();
            if (taxActivated)
            {
                // Each non-mileage line is converted to company currency and rounded to 2 decimals
                // before summing, while mileage lines add their MileageRebillablePrice
                // unconverted. For example, a 100 line at rate 0.9 plus a 12.5 mileage line totals
                // 102.5. Missing amounts count as 0, and an empty list leaves the cell blank.
                row.Cells(2).Text = expenseList.Count > 0 ? 
                    ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.MileageRebillablePrice??Math.Round(el.AmountHT.GetValueOrDefault() * el.CompanyConvertionRate,2)), companyCurrency)
                            : "";
                // Mileage lines are left out of the tax total, which matches the zero shown in
                // their tax cell.
                row.Cells(3).Text = expenseList.Count > 0 ? 
                    ExtentionsService.Amount(connectedUser, DC, expenseList.Where(el => !el.MileageRebillablePrice.HasValue).Sum(el => Math.Round(el.AmountTaxe.GetValueOrDefault() * el.CompanyConvertionRate,2)), companyCurrency)
                            : "";
                row.Cells(4).Text = expenseList.Count > 0 ?
                     ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.MileageRebillablePrice ?? Math.Round(el.AmountTTC.GetValueOrDefault() * el.CompanyConvertionRate, 2)), companyCurrency)
                            : "";
                // The grand total gets a bold font one size above the rest of the row.
                row.Cells(4).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
            }
            else
            {
                // Uses the same per-line rounding and mileage handling as the tax-included total
                // of the five-column layout.
                row.Cells(2).Text = expenseList.Count > 0 ? 
                    ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.MileageRebillablePrice??Math.Round(el.AmountTTC.GetValueOrDefault() * el.CompanyConvertionRate,2)), companyCurrency)
                            : "";
                row.Cells(2).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge + 1);
            }
            expenseListTable.AddRow(row);
            row.AutoSize(0);

            return expenseListTable;
        }
    }
}
