using obsario.Model;
using obsario.Model.Models.AccountingAccountsByAxe;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    /// <summary>
    /// Manages the accounting accounts linked to an expense category, either globally or per axis
    /// value.
    /// </summary>
    public interface ICategoryAccountingAccountsManager : In2fManager
    {
        /// <summary>
        /// Get a list of all accounting account with details for a category id
        /// </summary>
        /// <param name="categoryID"></param>
        /// <returns>A list of all accounting account with details</returns>
        Task<IEnumerable<ExpenseCategoryAccountingAccountModel>> GetCategoryAccountingAccountsAsync(int categoryID, int companyID);

        /// <summary>
        /// Get a list of all accounting account with details for a category id
        /// </summary>
        /// <param name="categoryID"></param>
        /// <returns>A list of all accounting account with details</returns>
        List<ExpenseCategoryAccountingAccountModel> GetCategoryAccountingAccounts(int categoryID, int companyID);

        /// <summary>
        /// Returns the accounting account for one axis value of the category within the company.
        /// </summary>
        Task<ExpenseCategoryAccountingAccountModel> GetAxeValueAccountingAccountAsync(int categoryID, int companyID, int axeValeurID);

        /// <summary>
        /// Get the category accounting account settings for a given expense category
        /// and its expense axes
        /// </summary>
        /// <param name="categoryID">The expense category identifier</param>
        /// <returns>Zero or on category accounting accounts settings for the given expense category</returns>
        Task<IEnumerable<ExpenseCategoryAccountingAccountsSettingsWrapperModel>>
            GetCategoryAccountingAccountsForSettingsAsync(int categoryID);

        /// <summary>
        /// Get the list of assignable axes per company of the user
        /// </summary>
        /// <returns>Zero or axes grouped by compan</returns>
        Task<IEnumerable<CompanyAccountingAccountAxesWrapperModel>> GetAssignableAxesByCompaniesAsync(int expenseReportTypeID);

        /// <summary>
        /// Update the whole list of accounting account given its category id
        /// </summary>
        /// <param name="request">The request data</param>
        /// <returns>The save result</returns>
        Task<UpdateAllAccountingAccountsResponse> UpdateAccountingAccountsAsync(AccountingAccountUpdateRequest request);

        /// <summary>
        /// Delete the whole list of accounting account records
        /// </summary>
        /// <param name="categoryID">The expense category id</param>
        Task DeleteAllAccountingAccountsAsync(int categoryID);


        /// <summary>
        /// Filters the category that user dont have the account accounting rights (as pro only rights)
        /// </summary>
        /// <param name="categoryIDs"></param>
        /// <returns>The list of categories that have accounting account</returns>
        Task<IEnumerable<int>> FilterCategoriesWithAccountingAccountsAsync(IEnumerable<int> categoryIDs);
    }
}
