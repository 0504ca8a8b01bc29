/*
 * Exposes accounting-account operations for expense categories by forwarding every call to the
 * injected provider, which does all querying and persistence. Each async method awaits the
 * provider task and returns its result unchanged, so provider exceptions reach the caller.
 * GetCategoryAccountingAccounts is the one synchronous variant. The only state is the provider
 * reference set in the constructor.
 */
using System.Threading.Tasks;
using obsario.Model.Manager;
using obsario.Model;
using obsario.Model.Models.AccountingAccountsByAxe;
using System.Collections.Generic;
using obsario.Provider;
using System;

namespace obsario.Manager
{
    public class CategoryAccountingAccountsManager : BaseManager, ICategoryAccountingAccountsManager
    {
        /// <summary>
        /// Sole collaborator; every public method passes its own arguments to it and returns what
        /// it gives back.
        /// </summary>
        private readonly ICategoryAccountingAccountsProvider categoryAccountingAccountsProvider;

        public CategoryAccountingAccountsManager(ICategoryAccountingAccountsProvider categoryAccountingAccountsProvider) : base()
        {
            this.categoryAccountingAccountsProvider = categoryAccountingAccountsProvider;
        }
        public async Task<IEnumerable<ExpenseCategoryAccountingAccountModel>> GetCategoryAccountingAccountsAsync(int categoryID, int companyID)
        {
            return await this.categoryAccountingAccountsProvider.GetCategoryAccountingAccountsAsync(categoryID, companyID);
        }

        public async Task<IEnumerable<ExpenseCategoryAccountingAccountsSettingsWrapperModel>> GetCategoryAccountingAccountsForSettingsAsync(int categoryID)
        {
            return await categoryAccountingAccountsProvider.GetCategoryAccountingAccountsForSettingsAsync(categoryID);
        }

        public async Task<IEnumerable<CompanyAccountingAccountAxesWrapperModel>> GetAssignableAxesByCompaniesAsync(int expenseReportTypeID)
        {
            return await categoryAccountingAccountsProvider.GetAssignableAxesByCompaniesAsync(expenseReportTypeID);
        }

        /// <summary>
        /// The whole update request is handed over as is; any validation and the contents of the
        /// response come from the provider.
        /// </summary>
        public async Task<UpdateAllAccountingAccountsResponse> UpdateAccountingAccountsAsync(AccountingAccountUpdateRequest request)
        {
            return await categoryAccountingAccountsProvider.UpdateAccountingAccountsAsync(request);
        }

        /// <summary>
        /// Removes the accounting accounts of one category in a single provider call; nothing is
        /// returned, so a caller learns of failure only through an exception.
        /// </summary>
        public async Task DeleteAllAccountingAccountsAsync(int categoryID)
        {
            await categoryAccountingAccountsProvider.DeleteAllAccountingAccountsAsync(categoryID);
        }

        public async Task<ExpenseCategoryAccountingAccountModel> GetAxeValueAccountingAccountAsync(int categoryID, int companyID, int axeValeurID)
        {
            return await categoryAccountingAccountsProvider.GetAxeValueAccountingAccountAsync(categoryID, companyID, axeValeurID);
        }

        /// <summary>
        /// Blocking counterpart of GetCategoryAccountingAccountsAsync, with the same arguments,
        /// returning a List rather than an IEnumerable.
        /// </summary>
        public List<ExpenseCategoryAccountingAccountModel> GetCategoryAccountingAccounts(int categoryID, int companyID)
        {
            return categoryAccountingAccountsProvider.GetCategoryAccountingAccounts(categoryID, companyID);
        }

        public async Task<IEnumerable<int>> FilterCategoriesWithAccountingAccountsAsync(IEnumerable<int> categoryIDs)
        {
            return await categoryAccountingAccountsProvider.FilterCategoriesWithAccountingAccountsAsync(categoryIDs);
        }
    }
}
