using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    /// <summary>
    /// Creates, clones, reads and deletes expense categories.
    /// </summary>
    public interface ICategoryManager : In2fManager
    {
        /// <summary>
        /// Returns the copy as a new category model.
        /// </summary>
        ExpenseCategoryModel CloneCategory(int expenseCategoryID);

        void Delete(int id);

        /// <summary>
        /// A companyID of 0 is the default and is passed when no company is given.
        /// </summary>
        List<ExpenseCategoryModel> GetCategories(int expenseReportTypeID, int companyID = 0);

        /// <summary>
        /// With null ids, the default, the call is made without an identifier filter.
        /// </summary>
        List<ExpenseCategoryModel> GetCategories(IEnumerable<int?> ids = null);

        ExpenseCategoryModel GetCategory(int id);

        /// <summary>
        /// Builds the category information for the given expense.
        /// </summary>
        CategoryInfoModel GetCategoryInfo(ExpenseModel expense);

        /// <summary>
        /// Creates a new category for the given master type.
        /// </summary>
        ExpenseCategoryModel NewCategory(string masterType);

        void Save(ExpenseCategoryModel categ);

        /// <summary>
        /// Get the category model for a given ExpenseCategory identifier
        /// </summary>
        /// <param name="categoryId">The identifier of the expense category</param>
        /// <returns>The categoy model of the expense</returns>
        CategoryDisplayerModel GetDisplayerModel(int categoryId);

        /// <summary>
        /// Returns one receipt status per company for the category.
        /// </summary>
        Task<IEnumerable<CategoryReceiptStatus>> GetReceiptStatusForEachCompanyAsync(int categoryId);
    }
}
