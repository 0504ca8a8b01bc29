/*
 * Loads, saves, deletes and clones expense categories. It reports counts of expenses and
 * categories, axe status, auto-created expenses, display data and per-company receipt status. Only
 * GetReceiptStatusForEachCompanyAsync is asynchronous.
 */
using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICategoryProvider
    {
        ExpenseCategoryModel GetCategory(int id, ExpenseCategoryLoadOptions options = null);

        /// <summary>
        /// Same parameter and return type as ICategoryLimitsProvider.GetLimits.
        /// </summary>
        List<ExpenseCategoryLimitModel> GetCategoryLimits(int categoryID);

        /// <summary>
        /// ids is a sequence of nullable int and may be omitted, in which case null is passed.
        /// </summary>
        List<ExpenseCategoryModel> GetCategories(IEnumerable<int?> ids = null, bool withAllRate = false);
        List<ExpenseCategoryModel> GetCategories(int expenseReportTypeID, int companyID);
        List<ExpenseCategoryModel> GetActiveCategoriesInfos(int expenseReportTypeID);

        void Save(ExpenseCategoryModel categ);
        void Delete(int id);

        ExpenseCategoryModel CloneCategory(int expenseCategoryID);

        List<ExpenseCategoryModel> GetCategoriesIdWithAutoCreatedExpenses(int expenseReportTypeID);
        ExpenseCategoryModel GetCategoryOccurenceInfo(int id);
        int GetExpenseCount(int expenseCategoryID);

        int GetCategoryCount(int reportTypeID, List<string> types);

        List<AxeStatusInCategModel> GetAxeStatus(ExpenseCategoryModel category);

        CategoryDisplayerModel GetDisplayerModel(int categoryId);

        Task<IEnumerable<CategoryReceiptStatus>> GetReceiptStatusForEachCompanyAsync(int categoryId);
    }
}
