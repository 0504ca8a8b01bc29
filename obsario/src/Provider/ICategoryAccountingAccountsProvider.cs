/*
 * Reads and updates the accounting accounts attached to expense categories per company. It also
 * covers settings views, axes assignable per report type, a bulk update request, deletion across a
 * whole category, and filtering of category IDs.
 */
using obsario.Model;
using obsario.Model.Models.AccountingAccountsByAxe;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICategoryAccountingAccountsProvider
    {
        /// <summary>
        /// Async and sync forms of the same read. The async one returns IEnumerable and the sync
        /// one returns List.
        /// </summary>
        Task<IEnumerable<ExpenseCategoryAccountingAccountModel>> GetCategoryAccountingAccountsAsync(int categoryID, int companyID);
        List<ExpenseCategoryAccountingAccountModel> GetCategoryAccountingAccounts(int categoryID, int companyID);
        Task<ExpenseCategoryAccountingAccountModel> GetAxeValueAccountingAccountAsync(int categoryID, int companyID, int axeValeurID);
        Task<IEnumerable<ExpenseCategoryAccountingAccountsSettingsWrapperModel>> GetCategoryAccountingAccountsForSettingsAsync(int categoryID);

        Task<IEnumerable<CompanyAccountingAccountAxesWrapperModel>> GetAssignableAxesByCompaniesAsync(int expenseReportTypeID);
        Task<UpdateAllAccountingAccountsResponse> UpdateAccountingAccountsAsync(AccountingAccountUpdateRequest request);

        Task DeleteAllAccountingAccountsAsync(int categoryId);
        Task<IEnumerable<int>> FilterCategoriesWithAccountingAccountsAsync(IEnumerable<int> categoryIDs);
    }
}
