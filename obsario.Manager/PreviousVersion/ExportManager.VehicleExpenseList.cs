/*
 * Builds the PDF table of vehicle expenses used by the export. The column layout depends on
 * taxActivated: five columns (date, description, amount excluding tax, taxes, amount including
 * tax) or three (date, description, amount including tax). Below a translated header come one row
 * per expense and then a total row in the company currency. Report types, reports and users are
 * looked up through providers and kept in local lists, so each distinct ID is fetched once per
 * call. The owning user's parameters decide whether comments, axis values and the accounting
 * account appear under each description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;
using System.Security.Cryptography;
using Java.IO;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Content;
using telveTor.Pdf.Pcl;
using Newtonsoft.Json;
using System.Net.Http;

namespace obsario.Manager
{
    /// <summary>
    /// The injected providers supply translations, reports, users, expense axis values and the
    /// connected user. The connected user is used only to format the totals.
    /// </summary>
    public class ExportManager : BaseManager, IExportManager, In2fManager
    {

        [InjectField]
        ITranslationProvider translationProvider;
        [InjectField]
        IUserProvider userProvider;
        [InjectField]
        IReportProvider reportProvider;
        [InjectField]
        IExpenseProvider expenseProvider;
        [InjectField]
        ConnectedUser connectedUser;
        [InjectField]
        IAppManager appManager;
        /// <summary>
        /// The small size (7) is for secondary text under a line and in the tax breakdown. The
        /// large size (9) is for the header and total rows, and the grand total uses 9 + 1 = 10.
        /// </summary>
        public static int FontSizeSmall
        {
            get
            {
                return 7;
            }
        }

        public static int FontSizeLarge
        {
            get
            {
                return 9;
            }
        }

        #region EXPENSE

        /// <summary>
        /// Returns the table without adding it to doc, so the caller places it. expenseList and
        /// dateFormat must be non-null. Each line's ReportID must resolve to a report, because the
        /// report's AffectedUserID is read right away to find the user.
        /// </summary>
        private PdfTable getPDFVehicleExpenseList(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList,bool taxActivated,DateFormatModel dateFormat, string companyCurrency)
        {
            PdfTable table = null;

            // Column widths are fractions of the table width and add up to 1 in both layouts:
            // 80+520+140+120+140 = 1000/1000, and 0.10+0.70+0.20 = 1.0.
            if (taxActivated)
                table = new PdfTable(doc, new PdfColumn[]{
                    new PdfColumn{Width=80d/1000},
                    new PdfColumn{Width=520d/1000},
                    new PdfColumn{Width=140d/1000,HorizontalAlign=PdfStringHorizontalAlign.Right},
                    new PdfColumn{Width= 120d/1000,HorizontalAlign=PdfStringHorizontalAlign.Right},
                    new PdfColumn{Width=140d/1000,HorizontalAlign=PdfStringHorizontalAlign.Right}});
            else
                table = new PdfTable(doc, new PdfColumn[]{
                    new PdfColumn{Width=0.10},
                    new PdfColumn{Width=0.70},
                    new PdfColumn{Width=0.20,HorizontalAlign=PdfStringHorizontalAlign.Right}});

            table.Borders = PdfBorderType.Bottom;

            var font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, ExportManager.FontSizeLarge);
            var row = table.CreateRow();
            row.Font = font;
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
            table.AddHeaderRow(row);

            row.AutoSize(taxActivated ? 4 : 2);

            bool alt = false;
            int i = 0;
            // These lists act as caches for the duration of this call only. Each lookup is a
            // linear search, so a repeated report or user costs a scan instead of a provider call.
            List<UserModel> users = new List<UserModel>();
            List<ExpenseReportModel> reports = new List<ExpenseReportModel>();
            List<ExpenseReportTypeModel> reportTypes = new List<ExpenseReportTypeModel>();

            foreach (ExpenseDisplayModel ligne in expenseList)
            {

                var reportType = reportTypes.FirstOrDefault(rt => rt.ID == ligne.ReportTypeID);
                if (reportType == null)
                {
                    reportType = DC.Resolve<IReportTypeProvider>().Get(ligne.ReportTypeID);
                    reportTypes.Add(reportType);
                }

                var report = reports.FirstOrDefault(rr => rr.ID == ligne.ReportID);
                if (report == null)
                {
                    report = reportProvider.Get(ligne.ReportID);
                    reports.Add(report);
                }

                // The user here is the report's affected user, not the connected user. Per-line
                // amounts follow that user's number formatting, while the totals use
                // connectedUser.
                var user = users.FirstOrDefault(rr => rr.ID == report.AffectedUserID);
                if (user == null)
                {
                    user = userProvider.GetUser(report.AffectedUserID, true);
                    users.Add(user);
                }

                // Each flag is true only when the stored parameter is exactly "true". Any other
                // value hides that detail.
                var showComments = user.GetParameter(UserParameters.ShowComments) == "true";
                var showAccountingAccount = user.GetParameter(UserParameters.ShowAccountingAccount) == "true";
                var showAxis = user.GetParameter(UserParameters.ShowAxes) == "true";


                row = table.CreateRow();
                // alt flips after every expense, so the first entry keeps the default background
                // and later entries alternate with WhiteSmoke.
                if (alt)
                {
                    row.Backcolor = PdfRgbColor.WhiteSmoke;
                }
                row.VerticalAlign = PdfStringVerticalAlign.Top;

                // Shortens the year to two digits for the narrow date column, e.g. "dd/MM/yyyy"
                // becomes "dd/MM/yy". A null Date leaves the cell text null.
                row.Cells(0).Text = ligne.Date?.ToString(dateFormat.Format.Replace("yyyy", "yy"));

                var cd = new PdfPanel();
                // The first line of the description cell reads "Line1 - report name (user display
                // name)". Each optional detail below it is preceded by a 3-unit space.
                cd.Items.Add(new PdfText(ligne.Line1 + " - " + report.Name + " (" + user.DisplayName() + ")"));
                if (!string.IsNullOrEmpty(ligne.Line2))
                {
                    cd.Items.Add(new PdfSpace(3));
                    var t = new PdfText(ligne.Line2);
                    t.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
                    cd.Items.Add(t);
                }

                if (!string.IsNullOrEmpty(ligne.Comment) & showComments)
                {
                    cd.Items.Add(new PdfSpace(3));
                    var t = new PdfText(ligne.Comment);
                    t.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
                    t.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
                    cd.Items.Add(t);
                }

                if (showAxis)
                {
                    // Makes one provider call per expense whenever axes are shown. Blank values
                    // are dropped, and each key is translated and paired with its value, joined by
                    // " / ". For example {k1:"A", k2:" "} gives "Translate(k1) : A". If every
                    // value is blank, an empty right-aligned text is still added.
                    var values = expenseProvider.GetExpenseAxeValues(ligne.ID);
                    if (values != null && values.Any())
                    {
                        var axisValues = string.Join(" / ", values.Where(kvp => !string.IsNullOrWhiteSpace(kvp.Value)).Select(kvp => appManager.Translate(kvp.Key) + " : " + kvp.Value));
                        cd.Items.Add(new PdfSpace(3));
                        var t = new PdfText(axisValues);
                        t.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
                        t.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
                        t.HorizontalAlign = PdfStringHorizontalAlign.Right;
                        cd.Items.Add(t);
                    }
                }

                if (showAccountingAccount && !string.IsNullOrEmpty(ligne.AccountingAccount))
                {
                    cd.Items.Add(new PdfSpace(3));
                    var t = new PdfText(ligne.AccountingAccount);
                    t.Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall);
                    t.FontBrush = new PdfBrush(PdfRgbColor.DimGray);
                    t.HorizontalAlign = PdfStringHorizontalAlign.Right;
                    cd.Items.Add(t);
                }


                var panelTTC = new PdfPanel();
                // A leading "*" marks a professional payment. When the line's currency differs
                // from the company's, a grey second line shows AmountTTC * CompanyConvertionRate
                // in company currency, e.g. 100 at rate 1.1 gives 110.
                panelTTC.Items.Add(new PdfText((ligne.IsProPayment ? "*" : "") + ExtentionsService.Amount(user, DC, ligne.AmountTTC, ligne.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                if(companyCurrency != ligne.Currency)
                    panelTTC.Items.Add(new PdfText("(" + ExtentionsService.Amount(user, DC, ligne.AmountTTC * ligne.CompanyConvertionRate,companyCurrency) + ")") { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right });


                // The layout per line follows taxActivated, the same setting the columns were
                // built from, so every line fills exactly the table's columns.
                if (taxActivated)
                {
                    var panelHT = new PdfPanel();
                    panelHT.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, ligne.AmountHT, ligne.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });
                    var panelTVA = new PdfPanel();
                    panelTVA.Items.Add(new PdfText(ExtentionsService.Amount(user, DC, ligne.AmountTaxe, ligne.Currency)) { HorizontalAlign = PdfStringHorizontalAlign.Right });

                    // The per-rate breakdown is drawn only when a line has two or more taxes.
                    // Otherwise only the AmountTaxe figure appears.
                    if (ligne.Taxes != null && ligne.Taxes.Count > 1)
                    {
                        panelTVA.Items.Add(new PdfHorizontalLine() { Pen = new PdfPen(PdfRgbColor.DimGray, .25) { DashPattern = new double[] { .5, 2 } }, Margin = 0.5 });
                        var tableTaxes = new PdfTable(doc, new PdfColumn[]{
                                       new PdfColumn{Width=0.3},
                                        new PdfColumn{Width=0.7}
                                    });
                        tableTaxes.Borders = PdfBorderType.None;

                        tableTaxes.CellPadding.All = 0D;
                        tableTaxes.CellPadding.Top = 2;
                        foreach (ExpenseTaxeModel t in ligne.Taxes)
                        {
                            var rowt = tableTaxes.CreateRow();
                            // "0.##%" multiplies by 100 and keeps up to two decimals, so 0.2
                            // prints "20%" and 0.055 prints "5.5%".
                            rowt.Cells(0).Element = new PdfText(t.Rate.ToString("0.##%")) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                            rowt.Cells(1).Element = new PdfText(ExtentionsService.Amount(user, DC, t.Amount, ligne.Currency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                            tableTaxes.AddRow(rowt);
                            rowt.AutoSize(0);
                        }
                        tableTaxes.AutoSizeRows(0);
                        panelTVA.Items.Add(tableTaxes);
                    }

                    // The description panel and the amount panels become cell elements, which
                    // replace plain text. Cell 0 keeps its date text.
                    row.Cells(1).Element = cd;
                    row.Cells(2).Element = panelHT;
                    row.Cells(3).Element = panelTVA;
                    row.Cells(4).Element = panelTTC;
                }
                else
                {
                    row.Cells(1).Element = cd;
                    row.Cells(2).Element = panelTTC;
                }

                table.AddRow(row);
                row.AutoSize(0.0);


                // i counts the expenses emitted so far. A thin dark separator row (height 0.3)
                // goes between entries but not after the last, so it never sits directly above the
                // total.
                if ((++i) < expenseList.Count)
                {
                    row = table.CreateRow();
                    row.Height = 0.3;
                    row.Backcolor = PdfRgbColor.DarkGray;
                    table.AddRow(row);
                }


                alt = !alt;

            }

            // total
            row = table.CreateRow();
            row.Font = font;
            row.Backcolor = PdfRgbColor.LightGray;

            row.Cells(0).Text = translationProvider.GetAppTranslation("TOTAL", culture);
            if (taxActivated)
            {
                // Totals convert each line to company currency before summing. For example, HT 100
                // at rate 1 plus HT 50 at rate 2 gives 200. With an empty list the amount cells
                // stay blank instead of showing zero.
                row.Cells(2).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.AmountHT * el.CompanyConvertionRate), companyCurrency) : "";
                row.Cells(3).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.AmountTaxe * el.CompanyConvertionRate), companyCurrency) : "";
                row.Cells(4).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.AmountTTC * el.CompanyConvertionRate),companyCurrency) : "";
                row.Cells(4).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, ExportManager.FontSizeLarge + 1);
            }
            else
            {
                // Without taxes, only the amount including tax is totalled. It is printed in the
                // larger bold font, like the last column of the taxed layout.
                row.Cells(2).Text = expenseList.Count > 0 ? ExtentionsService.Amount(connectedUser, DC, expenseList.Sum(el => el.AmountTTC * el.CompanyConvertionRate), companyCurrency) : "";
                row.Cells(2).Font = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, ExportManager.FontSizeLarge + 1);
            }
            table.AddRow(row);
            row.AutoSize(0.0);

            // The returned table holds, in order, the header, the expense rows with their
            // separators, and the total row.
            return table;
        }
        #endregion
    }
}
