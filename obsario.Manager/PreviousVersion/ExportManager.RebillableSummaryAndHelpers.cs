/*
 * Builds the per-category rebillable summary table for a PDF expense export and holds a few small
 * helpers for the export manager. The table method first gathers the categories used by childless
 * top-level expenses and by child expenses. It adds a placeholder category with ID 0 when any
 * expense has no category. It then writes one row per category with the expense count and totals
 * converted to the company currency. When taxes are enabled, it also groups tax amounts by rate
 * and adds one small grey sub-row per rate for categories that have several rates. The nested
 * classes only hold properties, and the last two methods read the shared connectedUser state.
 */
namespace obsario.Manager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using Android.Content;
    using Android.Provider;
    using Android.Widget;
    using ZendaNoFramework;
    using ZendaNoFramework.Converter;
    using ZendaNoFramework.Runtime;
    using ZendaNoFramework.Utility;
    using obsario.Model;
    using obsario.Provider;
    using Mivoza.Pdf;
    using Mivoza.Pdf.Actions;
    using Mivoza.Pdf.Graphics;
    using telveTor.Pdf.Pcl;
    using obsario.common;
    using Android.Content.PM;
    using System.Net.Http.Headers;
    using System.Net.Http;
    using Mivoza.Pdf.Style;
    using Android.OS;
    using Mivoza.Pdf.Forms;
    using Android.Print;

    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {
        /// <summary>
        /// Returns the table without adding it to doc. A top-level expense that has children is
        /// represented only by those children, so the parent itself is never counted or summed.
        /// Amounts are converted with each expense's CompanyConvertionRate and formatted in
        /// companyCurrency.
        /// </summary>
        PdfTable getPDFRebillableSyntheseCategorie(PdfFlowDocument doc, string culture, string companyCurrency, List<ExpenseDisplayModel> expenseList, int accountID, UserModel user, bool taxActivated)
        {
            PdfTable tbl = null;
            // With taxes, the six columns are category, count, excluded-tax amount, rate, taxes
            // and included-tax amount. Without taxes, only category, count and included-tax amount
            // are shown. In both layouts the widths are fractions that sum to 1.
            if (taxActivated)
            {
                tbl = new PdfTable(doc, new PdfColumn { Width = 0.3 }, new PdfColumn { Width = 0.1, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.15, HorizontalAlign = PdfStringHorizontalAlign.Right });

            }
            else
            {
                tbl = new PdfTable(doc, new PdfColumn { Width = 0.5 }, new PdfColumn { Width = 0.2, HorizontalAlign = PdfStringHorizontalAlign.Right }, new PdfColumn { Width = 0.3, HorizontalAlign = PdfStringHorizontalAlign.Right });
            }

            tbl.Borders = PdfBorderType.Bottom;

            var fontHeader = new PdfStandardFont(PdfStandardFontFace.HelveticaBold, FontSizeLarge);
            var row = tbl.CreateRow();
            row.Font = fontHeader;
            row.VerticalAlign = PdfStringVerticalAlign.Middle;
            row.Backcolor = PdfRgbColor.LightGray;
            row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_CATEGORY", culture);
            row.Cells(1).Text = translationProvider.GetAppTranslation("PDF_DEPENSES_COUNT", culture);
            if (taxActivated)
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

            tbl.AddHeaderRow(row);

            row.AutoSize(taxActivated ? 4 : 2);

            var even = false;

            // Category IDs come from childless expenses first. Categories of child expenses are
            // appended only when their ID is not already in the list, so each category gets one
            // row.
            var categories = categoryProvider.GetCategories(expenseList.Where(e => e.Childs.Count == 0).Select(e => (int?)e.CategoryID).Distinct(), false);
            foreach (ExpenseCategoryModel subcateg in categoryProvider.GetCategories(expenseList.SelectMany(e => e.Childs).Select(c => (int?)c.CategoryID).Distinct(), false))
                if (!categories.Select(o => o.ID).Contains(subcateg.ID)) categories.Add(subcateg);

            // ID 0 stands for expenses without a category, and the placeholder is inserted first
            // so its row leads the table. The check on children inserts it only when it is not
            // already present.
            if (expenseList.Any(e => e.CategoryID == 0))
                categories.Insert(0, new ExpenseCategoryModel { ID = 0 });
            if (expenseList.Where(e => e.Childs.Count > 0).SelectMany(e => e.Childs).Any(c => c.CategoryID == 0))
                if (!categories.Any(c => c.ID == 0))
                    categories.Insert(0, new ExpenseCategoryModel { ID = 0 });

            foreach (ExpenseCategoryModel categ in categories)
            {
                row = tbl.CreateRow();
                if (even) row.Backcolor = PdfRgbColor.WhiteSmoke;
                row.VerticalAlign = PdfStringVerticalAlign.Middle;

                // Collects the expenses counted under this category: a childless expense with a
                // matching ID, or the matching children of any expense. For example, a parent with
                // children in categories 3 and 5 contributes one child to each of those rows and
                // nothing else.
                List<ExpenseDisplayModel> frais = new List<ExpenseDisplayModel>();
                foreach (ExpenseDisplayModel fr in expenseList)
                {
                    if (fr.Childs.Count == 0 && fr.CategoryID == categ.ID)
                        frais.Add(fr);
                    else
                        frais.AddRange(fr.Childs.Where(e => e.CategoryID == categ.ID));

                }
                if (categ.ID == 0)
                    row.Cells(0).Text = translationProvider.GetAppTranslation("PDF_WITHOUT_CATEGORY", culture);
                else
                    row.Cells(0).Text = translationProvider.GetUserTranslation(categ.TradCode, culture, accountID);

                
                row.Cells(1).Text = frais.Count().ToString();
                row.Cells(1).HorizontalAlign = PdfStringHorizontalAlign.Right;
                if (taxActivated)
                {
                    // Mileage expenses use their MileageRebillablePrice without conversion. Other
                    // expenses use AmountHT times the conversion rate, rounded per expense before
                    // summing, e.g. 12.345 × 1.1 = 13.5795 → 13.58.
                    row.Cells(2).Text = ExtentionsService.Amount(user, DC, frais.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.AmountHT ?? 0) * e.CompanyConvertionRate, 2)), companyCurrency);

                    var taxesByRate = new List<ExpenseTaxeModel>();
                    var taxes = new List<ExpenseTaxeModel>();
                    // Only non-mileage expenses with a non-zero rate feed the per-rate breakdown.
                    // Duplicates are dropped with List.Contains, so a tax object reached twice is
                    // counted once.
                    foreach (ExpenseTaxeModel taxe in frais.Where(el => el.MileageRebillablePrice == null).SelectMany(e => e.Taxes).Where(t => t.Rate != 0))
                    {
                        if (!taxes.Contains(taxe)) taxes.Add(taxe);
                    }
                    foreach (ExpenseTaxeModel taxe in taxes)
                    {
                        ExpenseTaxeModel taxeRow = taxesByRate.FirstOrDefault(t => t.Rate == taxe.Rate);
                        // Each tax is converted with the rate of the expense it belongs to. If no
                        // matching non-mileage expense is in frais, FirstOrDefault gives 0 and the
                        // tax adds nothing. Example: taxes of 5 and 3 at rate 0.2, from expenses
                        // with conversion rates 1 and 1.5, give a single 0.2 entry of 9.5.
                        decimal companyConvertionRate = frais.Where(el => el.ID == taxe.ExpenseID && el.MileageRebillablePrice == null).Select(e => e.CompanyConvertionRate).FirstOrDefault();
                        decimal amountTaxe = taxe.Amount * companyConvertionRate;
                        if (taxeRow == null)
                            taxesByRate.Add(new ExpenseTaxeModel { Amount = amountTaxe, Rate = taxe.Rate });
                        else
                            taxeRow.Amount = taxeRow.Amount + amountTaxe;
                    }

                    // The Taxes cell is summed from each expense's AmountTaxe, rounded per
                    // expense, rather than from taxesByRate.
                    row.Cells(4).Text = ExtentionsService.Amount(user, DC, frais.Where(e => e.MileageRebillablePrice == null).Sum(e => Math.Round((e.AmountTaxe ?? 0) * e.CompanyConvertionRate, 2)), companyCurrency);

                    row.Cells(5).Text = ExtentionsService.Amount(user, DC, frais.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.AmountTTC ?? 0) * e.CompanyConvertionRate, 2)), companyCurrency);

                    // With several rates, the main row carries no rate and each rate gets its own
                    // sub-row in columns 3 and 4. The last sub-row is not added inside the loop;
                    // it stays in row and is added by the shared AddRow after the branch.
                    if (taxesByRate.Count() > 1)
                    {
                        tbl.AddRow(row);
                        row.AutoSize(0);
                        foreach (var taxByRate in taxesByRate)
                        {
                            row = tbl.CreateRow();
                            if (even) row.Backcolor = PdfRgbColor.WhiteSmoke;
                            row.VerticalAlign = PdfStringVerticalAlign.Middle;
                            // The 0.##% format multiplies by 100 and keeps up to two decimals,
                            // e.g. 0.055 → 5.5% and 0.2 → 20%.
                            row.Cells(3).Element = new PdfText(taxByRate.Rate.ToString("0.##%")) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                            // Per-rate totals are rounded here away from zero, so 9.505 becomes
                            // 9.51 rather than the 9.50 that default rounding would give.
                            row.Cells(4).Element = new PdfText(ExtentionsService.Amount(user, DC, Math.Round(taxByRate.Amount, 2, MidpointRounding.AwayFromZero), companyCurrency)) { Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeSmall), FontBrush = new PdfBrush(PdfRgbColor.DimGray), HorizontalAlign = PdfStringHorizontalAlign.Right };
                            if (taxesByRate.IndexOf(taxByRate) < taxesByRate.Count - 1)
                            {
                                tbl.AddRow(row);
                                row.AutoSize(0);
                            }
                        }
                    }
                    else if (taxesByRate.Count() == 1)
                    {
                        // A single rate is shown inline in the main row. When there is no non-zero
                        // rate, the Rate cell stays empty.
                        row.Cells(3).Text = taxesByRate.First().Rate.ToString("0.##%");
                    }
                }
                else
                {
                    row.Cells(2).Text = ExtentionsService.Amount(user, DC, frais.Sum(e => e.MileageRebillablePrice ?? Math.Round((e.AmountTTC ?? 0) * e.CompanyConvertionRate, 2)), companyCurrency);
                }
                tbl.AddRow(row);
                row.AutoSize(0);
                // even flips once per category, so a category's sub-rows share its background
                // shade.
                even = !even;
            }
            return tbl;
        }

        /// <summary>
        /// Groups a receipt with its file path, its expense, an Id and its display model.
        /// </summary>
        private sealed class JustificatifInfo
        {
            public string Path { get; set; }
            public ReceiptModel Justif { get; set; }
            public ExpenseModel Frais { get; set; }
            public int Id { get; set; }
            public ExpenseDisplayModel DisplayModel { get; set; }
        }
        /// <summary>
        /// Same grouping as JustificatifInfo, but with the PDF expense model and without the
        /// expense entity.
        /// </summary>
        private sealed class JustificatifPDFInfo
        {
            public string Path { get; set; }
            public ReceiptModel Justif { get; set; }
            public int Id { get; set; }
            public ExpensePDFModel DisplayModel { get; set; }
        }

        /// <summary>
        /// Size can be set only from inside the assembly, while Path and VehiculeDocument can be
        /// set publicly.
        /// </summary>
        private sealed class VehicleDocumentInfo
        {
            public string Path { get; set; }
            public VehiculeDocumentModel VehiculeDocument { get; set; }
            public string Size { get; internal set; }
        }
        /// <summary>
        /// Returns true when df's ID matches the connected user's DateFormatID. df must not be
        /// null.
        /// </summary>
        private bool isSameDateFormat(DateFormatModel df)
        {
            return df.ID == connectedUser.DateFormatID;
        }
        /// <summary>
        /// Fetches the connected user's record through userProvider by ID on every call, rather
        /// than returning connectedUser itself.
        /// </summary>
        private UserModel GetUserConnected()
        {
            return userProvider.GetUser(connectedUser.ID, false);
        }



    }
}
