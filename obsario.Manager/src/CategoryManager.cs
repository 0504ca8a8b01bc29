/*
 * Builds and serves expense-category data by combining several providers with the calculations of
 * an expense period manager. GetCategoryInfo loads a category's occurrence info and its
 * category-wide limits, then adds the last payment method the expense's user chose for that
 * category. When the expense is dated, it also copies day, week, month and year counts and amounts
 * into the returned model. NewCategory assembles an unsaved category with default texts in the
 * connected user's culture and an optional axe entry for each suitable axe of each company. The
 * remaining public methods pass straight through to the category provider.
 */
using obsario.Model;
using obsario.Provider;
using obsario.Model.Enum;
using System;
using System.Collections.Generic;
using obsario.common.Helpers;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model.Manager;
using obsario.Model.Models;
using System.Diagnostics;

namespace obsario.Manager
{
    public class CategoryManager : BaseManager, ICategoryManager
    {
        private readonly IExpenseProvider expenseProvider;
        private readonly ICategoryProvider categoryProvider;
        /// <summary>
        /// Supplies the culture for the default translations and the creator ID stamped on new
        /// categories.
        /// </summary>
        private readonly ConnectedUser connectedUser;
        private readonly ITranslationProvider tradProvider;
        private readonly IAxeProvider axeProvider;
        private readonly IExpensePeriodManager expensePeriodManager;
        private readonly ICompanyProvider companyProvider;

        public CategoryManager(IExpenseProvider expenseProvider, ICategoryProvider categoryProvider, ConnectedUser connectedUser, ITranslationProvider tradProvider, IAxeProvider axeProvider, IExpensePeriodManager expensePeriodManager, ICompanyProvider companyProvider) : base()
        {
            this.expenseProvider = expenseProvider;
            this.categoryProvider = categoryProvider;
            this.connectedUser = connectedUser;
            this.tradProvider = tradProvider;
            this.axeProvider = axeProvider;
            this.expensePeriodManager = expensePeriodManager;
            this.companyProvider = companyProvider;
        }

        /// <summary>
        /// Requires expense.ExpenseCategoryID to be set: reading .Value on a null ID throws
        /// InvalidOperationException.
        /// </summary>
        public CategoryInfoModel GetCategoryInfo(ExpenseModel expense)
        {

            var sw = Stopwatch.StartNew();
            var categ = categoryProvider.GetCategoryOccurenceInfo(expense.ExpenseCategoryID.Value);


            // Keeps only limits tied neither to an axe value nor to a specific axe. Alert limits
            // come first, because false sorts before true and !IsAlert is false for them. Within
            // each group, limits are ordered by CommonHelper.GetPeriodsNumber of their period.
            var limits = categoryProvider.GetCategoryLimits(expense.ExpenseCategoryID.Value)
            .Where(l => !l.AxeValeurID.HasValue
                     && !l.SpecificAxeID.HasValue)
            .OrderBy(l => !l.IsAlert)
            .ThenBy(l => CommonHelper.GetPeriodsNumber(l.Period))
            .ToList();

            categ.Limits = limits;

            // Only the category's translation code goes into the result; categ, now holding the
            // filtered limits, is handed to the period calculations below.
            var result = new CategoryInfoModel()
            {
                TradCode = categ.TradCode
            };



            sw.Stop();


            sw.Restart();
            result.LastPaymentMethodUsed = expenseProvider.GetLastPaymentMethodUsed(categ.ID, expense.AffectedUserID);
            sw.Stop();

            // Without an expense date no period can be computed, so counts and amounts keep their
            // defaults and only the code and last payment method are returned.
            if (!expense.ExpenseDate.HasValue)
                return result;


            fillPeriodCounts(categ, expense, result);
            fillPeriodAmounts(categ, expense, result);

            return result;

        }




        /// <summary>
        /// Copies the counts from the period manager field by field; ForAverage variants exist for
        /// week, month and year but not for day.
        /// </summary>
        private void fillPeriodCounts(ExpenseCategoryModel categ, ExpenseModel expense, CategoryInfoModel result)
        {
            var periodCounts = expensePeriodManager.GetPeriodCounts(categ, expense);

            result.DayCount = periodCounts.DayCount;
            result.WeekCount = periodCounts.WeekCount;

            result.WeekCountForAverage = periodCounts.WeekCountForAverage;

            result.MonthCount = periodCounts.MonthCount;
            result.MonthCountForAverage = periodCounts.MonthCountForAverage;

            result.YearCount = periodCounts.YearCount;
            result.YearCountForAverage = periodCounts.YearCountForAverage;
        }

        /// <summary>
        /// Same pattern as fillPeriodCounts, applied to amounts; again there is no day average.
        /// </summary>
        private void fillPeriodAmounts(ExpenseCategoryModel categ, ExpenseModel expense, CategoryInfoModel result)
        {
            var periodAmounts = expensePeriodManager.GetPeriodAmounts(categ, expense);

            result.DayAmount = periodAmounts.DayAmount;
            result.WeekAmount = periodAmounts.WeekAmount;
            result.MonthAmount = periodAmounts.MonthAmount;
            result.YearAmount = periodAmounts.YearAmount;

            result.WeekAmountForAverage = periodAmounts.WeekAmountForAverage;
            result.MonthAmountForAverage = periodAmounts.MonthAmountForAverage;
            result.YearAmountForAverage = periodAmounts.YearAmountForAverage;
        }

        public ExpenseCategoryModel GetCategory(int id)
        {
            return categoryProvider.GetCategory(id, null);
        }

        public List<ExpenseCategoryModel> GetCategories(IEnumerable<int?> ids = null)
        {
            return categoryProvider.GetCategories(ids, false);
        }

        public List<ExpenseCategoryModel> GetCategories(int expenseReportTypeID, int companyID = 0)
        {
            return categoryProvider.GetCategories(expenseReportTypeID, companyID);
        }

        public void Save(ExpenseCategoryModel categ)
        {
            categoryProvider.Save(categ);
        }
        public void Delete(int id)
        {
            categoryProvider.Delete(id);
        }



        public ExpenseCategoryModel CloneCategory(int expenseCategoryID)
        {
            return categoryProvider.CloneCategory(expenseCategoryID);
        }

        /// <summary>
        /// Builds a new category in memory with ID 0; nothing is persisted here. One GUID suffixes
        /// all six translation codes, which keeps them unique to this category and ties them to one
        /// another.
        /// </summary>
        public ExpenseCategoryModel NewCategory(string masterType)
        {
            var result = new ExpenseCategoryModel();
            result.ID = 0;

            var guid = System.Guid.NewGuid().ToString();

            result.Activated = true;
            result.LimitOrForfeitOrNone = LimitOrForfait.None.ToString();
            result.TradCode = "ExpCateg_Long_" + guid;
            result.TradCodeHint = "ExpCateg_Hint_" + guid;
            result.LimitAlertText = "ExpCateg_LimitAlertText_" + guid;
            result.LimitBlocText = "ExpCateg_LimitBlocText_" + guid;
            result.MaxOccurenceAlertText = "ExpCateg_MaxOccAlertText_" + guid;
            result.MaxOccurenceBlocText = "ExpCateg_MaxOccBlocText_" + guid;

            // The default alert and blocking texts are looked up by fixed application keys in the
            // connected user's culture.
            result.LimitAlertTextValue = this.tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_LIMIT_ALERT_TEXT", connectedUser.Culture);

            result.LimitBlocTextValue = this.tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_LIMIT_BLOC_TEXT", connectedUser.Culture);

            result.AlertText = this.tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_MAX_OCC_ALERT_TEXT", connectedUser.Culture);

            result.BlocText = this.tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_MAX_OCC_BLOC_TEXT", connectedUser.Culture);

            result.CreationDate = DateTime.Now;
            result.CreationUserID = connectedUser.ID;
            result.LastModificationDate = null;

            // Type is derived from masterType; supplier-invoice categories are also marked as not
            // being asset accounts.
            result.Type = getNewCategoryType(masterType);

            if (masterType == "SupplierInvoices") result.IsAssetAccount = false;


            result.CreatedByUser = true;
            result.IconBgColor = "#b22222";
            result.IconTextColor = "#ffffff";
            result.IconGlyph = "fa-question";

            result.AxeStatus = new List<AxeStatusInCategModel>();

            // Adds one optional axe entry per company and per axe that SpecAxeHelper accepts for
            // this master type and category type, each carrying that company's currency ID. An axe
            // returned for two companies therefore yields two entries.
            foreach (var comp in companyProvider.GetList(new CompanyQueryOptions()))
            {
                foreach (var axe in axeProvider.GetAxes(comp.ID, false).Where(x => SpecAxeHelper.IsAxeAvailableForCategory(masterType, result.Type, x.SpecificCode, x.CategTypeSpecific)))
                {
                    //Add Devise To Each Categories Axes
                    result.AxeStatus.Add(new AxeStatusInCategModel() { Status = AxeUsageMode.Optional.ToString(), Axe = axe, AxeID = axe.ID, DeviseID = comp.DeviseID });
                }
            }

            result.Limits = new List<ExpenseCategoryLimitModel>();
            result.TaxTypes = new List<TaxTypeModel>();

            return result;

        }


        /// <summary>
        /// Maps the master type by exact, case-sensitive comparison: "SupplierInvoices" gives
        /// "AccAccount", "PurchaseRequests" gives "PurchaseCateg", and anything else, null
        /// included, gives "Misc".
        /// </summary>
        private string getNewCategoryType(string masterType)
        {
            var type = "Misc";
            if (masterType == "SupplierInvoices") type = "AccAccount";
            else if (masterType == "PurchaseRequests") type = "PurchaseCateg";

            return type;
        }
        public CategoryDisplayerModel GetDisplayerModel(int categoryId)
        {
            return categoryProvider.GetDisplayerModel(categoryId);
        }

        public async Task<IEnumerable<CategoryReceiptStatus>> GetReceiptStatusForEachCompanyAsync(int categoryId)
        {
            return await this.categoryProvider.GetReceiptStatusForEachCompanyAsync(categoryId);
        }
    }
}
