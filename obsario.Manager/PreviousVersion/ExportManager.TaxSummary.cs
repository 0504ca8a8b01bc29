/*
 * Builds the tax summary table of an expense report PDF, with one row per tax rate showing the
 * converted tax amount and the recoverable part, plus a total row. It first resolves the
 * categories of leaf expenses (through the shared cache) and of child expenses, then flattens the
 * list into category-matched expenses. Each distinct non-zero tax is converted to the user
 * currency, scaled by the reimbursed share and the category or fuel-vehicle recovery rate, and
 * summed by rate. Rows are then written in descending rate order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZendaNoFramework;
using telveTor.Pdf.Pcl;
using Mivoza.Pdf.Graphics;

using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.common.Services;

namespace obsario.Manager
{
    public partial class ExportManager : BaseManager, IExportManager, In2fManager
    {

        /// <summary>
        /// Point size for the header and total-row fonts; the total cell uses one point more.
        /// </summary>
        public static int FontSizeLarge { get; }

        /// <summary>
        /// Supplies the translated labels of the header row, looked up per culture.
        /// </summary>
        [InjectField]
        private ITranslationProvider translationProvider;
        [InjectField]
        private IExpenseManager expenseManager;
        [InjectField]
        private ICategoryProvider categoryProvider;
        [InjectField]
        private IExpenseProvider expenseProvider;
        [InjectField]
        private ICompanyProvider companyProvider;
        /// <summary>
        /// Shared category cache; categories missing from it are loaded once and stored in it.
        /// </summary>
        [InjectField]
        private CacheService cacheService;

        /// <summary>
        ///     <para>Création partie synthétique de compte par taux de taxes.</para>
        ///     <para>création d'un tableau</para>
        /// </summary>
        /// <param name="doc">Document en cours</param>
        /// <param name="culture">culture utilisée</param>
        /// <param name="expenseList">liste des dépenses</param>
        /// <param name="report">notes de frais associé aux dépenses</param>
        /// <param name="reportType">type de la note de frais associée aux dépenses</param>
        /// <param name="accountID">identifiant utilisateur</param>
        /// <param name="user">utilisateur</param>
        /// <returns>Séparation dans lequel sera inscrit le tableau synthétique sur les taxes</returns>
        private PdfTable getPDFSyntheseTaxe(PdfFlowDocument doc, string culture, List<ExpenseDisplayModel> expenseList, ExpenseReportModel report, ExpenseReportTypeModel reportType, int accountID, UserModel user)
        {
            // Country of the report's company, needed only for fuel recovery rates; when it is
            // null those rates become null.
            CountryModel country = companyProvider.GetCompanyCountry(report.CompanyID);
            // Three columns with fractional widths summing to 1: rate label, then two
            // right-aligned amount columns.
            PdfTable retour = new PdfTable(doc, new PdfColumn[]
                {
                    new PdfColumn()
                    {
                        Width = 0.4
                    },
                    new PdfColumn()
                    {
                        Width = 0.3,
                        HorizontalAlign = Mivoza.Pdf.Graphics.PdfStringHorizontalAlign.Right
                    },
                    new PdfColumn()
                    {
                        Width = 0.3,
                        HorizontalAlign = Mivoza.Pdf.Graphics.PdfStringHorizontalAlign.Right
                    }
                });
            retour.Borders = PdfBorderType.All;

            PdfStandardFont keyFont = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeLarge);

            PdfRow hr = retour.CreateRow();
            hr.Font = keyFont;
            hr.VerticalAlign = Mivoza.Pdf.Graphics.PdfStringVerticalAlign.Middle;
            hr.Backcolor = Mivoza.Pdf.Graphics.PdfRgbColor.LightGray;
            // The rate header is a translated format string that takes the tax name of the report
            // type.
            hr.Cells(0).Text = string.Format(translationProvider.GetAppTranslation("PDF_TAXE_RATE", culture), reportType.TaxName);
            hr.Cells(1).Text = translationProvider.GetAppTranslation("AMOUNT", culture);
            hr.Cells(2).Text = translationProvider.GetAppTranslation("PDF_TAXE_RECOVERABLE", culture);

            retour.AddHeaderRow(hr);
            hr.AutoSize(4);

            List<ExpenseTaxeModel> ts = new List<ExpenseTaxeModel>();
            List<ExpenseDisplayModel> finalExpenses;
            List<ExpenseTaxeModel> taxes;

            // Distinct category IDs of leaf expenses only; expenses with children are accounted
            // for through their children.
            IEnumerable<int?> categoryIDs = (from e in expenseList where e.Childs.Count == 0 select e.CategoryID).Distinct();
            List<int?> missingIDs = categoryIDs.Where(c => !this.cacheService.Contains<ExpenseCategoryModel>(c)).ToList();
            List<ExpenseCategoryModel> loadcategories = this.categoryProvider.GetCategories(missingIDs, false);
            // Get with a factory that returns the loaded model stores each newly loaded category
            // in the cache.
            loadcategories.ForEach(c => this.cacheService.Get<ExpenseCategoryModel>(c.ID, () => c));
            // Cached IDs are read back from the cache so that loadcategories ends up holding every
            // leaf category.
            foreach (int? id in categoryIDs.Where(c => !missingIDs.Contains(c)))
                loadcategories.Add(this.cacheService.Get<ExpenseCategoryModel>(id));
            // Child categories bypass the cache and are appended only when not already present.
            foreach (ExpenseCategoryModel c in this.categoryProvider.GetCategories((from e in expenseList from c in e.Childs select c.CategoryID).Distinct(), false))
                if (!loadcategories.Contains(c)) loadcategories.Add(c);

            finalExpenses = new List<ExpenseDisplayModel>();
            // For each category, leaf expenses of that category and matching children of parent
            // expenses are collected, so finalExpenses holds line items rather than parents.
            foreach (ExpenseCategoryModel categ in loadcategories)
            {
                foreach (ExpenseDisplayModel e in expenseList)
                {
                    if (e.Childs.Count == 0 && e.CategoryID == categ.ID)
                    {
                        finalExpenses.Add(e);
                    }
                    else
                    {
                        finalExpenses.AddRange(from c in e.Childs where c.CategoryID == categ.ID select c);
                    }
                }
            }

            taxes = new List<ExpenseTaxeModel>();
            // Zero-rate taxes are skipped, and Contains keeps each tax object once.
            foreach (ExpenseTaxeModel taxe in from e in finalExpenses from t in e.Taxes where t.Rate != decimal.Zero select t)
            {
                if (!taxes.Contains(taxe)) taxes.Add(taxe);
            }
            foreach (ExpenseTaxeModel taxe in taxes)
            {
                // ts holds one aggregate per rate; a later tax with the same rate is added into
                // it.
                ExpenseTaxeModel tMatch = (from t in ts where t.Rate == taxe.Rate select t).FirstOrDefault();
                // Lazy query, evaluated again on each FirstOrDefault call below.
                IEnumerable<ExpenseDisplayModel> expense = from el in finalExpenses where el.ID == taxe.ExpenseID select el;
                // When no expense matches, the rate defaults to zero and the tax contributes
                // nothing.
                decimal convert = (from e in expense select e.UserConvertionRate).FirstOrDefault();
                ExpenseCategoryModel cat = null;
                bool isSpecFuel = false;
                if (expense.FirstOrDefault() != null)
                {
                    cat = (from c in loadcategories where c.ID == expense.FirstOrDefault().CategoryID select c).FirstOrDefault();
                    isSpecFuel = cat.TaxRecoverRateIsSpecFuel;
                }
                decimal? taxRecoverRate;
                // Fuel categories get their recovery rate from the expense's vehicle and the
                // company country; without either, the rate is null and counts as zero below.
                if (isSpecFuel)
                {
                    ExpenseModel e = expenseManager.GetExpense(expense.FirstOrDefault().ID);
                    long? vehiculeID = e.FuelVehiculeID;
                    if (vehiculeID != null && country != null)
                        taxRecoverRate = expenseProvider.GetTaxRecoverRate(accountID, vehiculeID.Value, country.ID);
                    else
                        taxRecoverRate = null;
                }
                else if (cat != null)
                {
                    taxRecoverRate = cat.TaxRecoverRate;
                }
                else taxRecoverRate = decimal.Zero;                
                // Share actually reimbursed, e.g. 80 reimbursed on 100 TTC gives 0.8; it stays 1
                // when there is no computed reimbursement or TTC is not positive.
                decimal indemRate = decimal.One;
                if (expense.FirstOrDefault() != null && expense.FirstOrDefault().AmountReimbursedCalculated != null
                    && (expense.FirstOrDefault().AmountTTC ?? decimal.Zero) > decimal.Zero)
                    indemRate = expense.First().AmountReimbursedCalculated.Value / (expense.First().AmountTTC ?? decimal.One);
                // Worked case: tax 20 at rate 1.1 gives 22, times 0.8 gives 17.6, times a recovery
                // rate of 0.5 gives 8.8.
                decimal TaxAmount = taxe.Amount * convert;
                decimal TaxAmntInde = indemRate * TaxAmount;
                decimal TaxAmnt = TaxAmntInde * (taxRecoverRate ?? decimal.Zero);
                // Rounded per tax with Math.Round's default midpoint-to-even rule before summing,
                // unlike the away-from-zero rounding used for display.
                decimal finalAmount = Math.Round(TaxAmnt, 2);
                if (tMatch == null)
                {
                    // AmountTTC is reused here to hold the recoverable amount, while Amount holds
                    // the converted tax.
                    ts.Add(new ExpenseTaxeModel()
                                {
                                    Amount = TaxAmount,
                                    Rate = taxe.Rate,
                                    AmountTTC = finalAmount
                                });
                }
                else
                {
                    tMatch.Amount += TaxAmount;
                    tMatch.AmountTTC += finalAmount;
                }
            }

            // Currency taken from the first expense; an empty list leaves it empty and produces
            // only the header and total rows.
            string currency = expenseList.Any() ? expenseList[0].UserCurrency : string.Empty;
            foreach (ExpenseTaxeModel t in from t in ts orderby t.Rate descending select t)
            {
                hr = retour.CreateRow();
                hr.VerticalAlign = Mivoza.Pdf.Graphics.PdfStringVerticalAlign.Middle;
                // Rate printed as a percentage with up to two decimals, e.g. 0.055 prints as 5.5%.
                hr.Cells(0).Text = (t.Rate.ToString("0.##%"));
                hr.Cells(1).Text = (ExtentionsService.Amount(user, base.DC, Math.Round(t.Amount, 2, MidpointRounding.AwayFromZero), currency));
                hr.Cells(2).Text = (ExtentionsService.Amount(user, base.DC, Math.Round(t.AmountTTC.Value, 2, MidpointRounding.AwayFromZero), currency));
                retour.AddRow(hr);
                hr.AutoSize(0);
            }

            // Total row fills only the recoverable column, summing every rate's recoverable
            // amount.
            hr = retour.CreateRow();
            hr.Font = keyFont;
            hr.Backcolor = Mivoza.Pdf.Graphics.PdfRgbColor.LightGray;
            hr.Cells(2).Text = (ExtentionsService.Amount(user, base.DC, Math.Round(ts.Sum(t => t.AmountTTC.Value), 2, MidpointRounding.AwayFromZero), currency));
            hr.Cells(2).Font = new PdfStandardFont(PdfStandardFontFace.Helvetica, FontSizeLarge + 1);

            retour.AddRow(hr);
            hr.AutoSize(0);

            return retour;
        }
    }
}
