/*
 * Exposes accounting allocation rule operations: reading one rule or the full list, reading and
 * replacing a rule's variations, updating or deleting a rule, and listing company axes for an
 * expense report type. Each method awaits the matching call on the injected provider and hands its
 * result back unchanged. No validation, caching or call order is added on top, and the provider
 * reference is the only state the class holds.
 */
using obsario.Model;
using obsario.Model.Models.AccountingAllocationRule;
using obsario.Model.Models.CompanyAxe;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    public class AccountingAllocationRuleManager : BaseManager, IAccountingAllocationRuleManager, In2fManager
    {
        /// <summary>
        /// Every public method forwards to this provider, so all persistence behaviour and error
        /// handling comes from the provider implementation passed to the constructor.
        /// </summary>
        private readonly IAccountingAllocationRuleProvider accountingAllocationRuleProvider;

        public AccountingAllocationRuleManager(IAccountingAllocationRuleProvider accountingAllocationRuleProvider)
        {
            this.accountingAllocationRuleProvider = accountingAllocationRuleProvider;
        }

        public async Task<AccountingAllocationRuleModel> GetAccountingAllocationRuleAsync(int id)
        {
            return await accountingAllocationRuleProvider.GetAccountingAllocationRuleAsync(id);
        }

        public async Task<IEnumerable<AccountingAllocationRuleDto>> GetAccountingAllocationRulesAsync()
        {
            return await accountingAllocationRuleProvider.GetAccountingAllocationRulesAsync();
        }

        public async Task<IEnumerable<AccountingAllocationVariationsWrapperDto>> GetAccountingAllocationRuleVariationsAsync(int ruleId)
        {
            return await accountingAllocationRuleProvider.GetAccountingAllocationRuleVariationsAsync(ruleId);
        }

        public async Task<AccountingAllocationRuleUpdateResponse> UpdateAccountingAllocationRuleAsync(AccountingAllocationRuleUpdateRequest request)
        {
            return await accountingAllocationRuleProvider.UpdateAccountingAllocationRuleAsync(request);
        }

        /// <summary>
        /// Deletes by rule id with nothing returned; any exception from the provider propagates to
        /// the caller because the call is awaited directly.
        /// </summary>
        public async Task DeleteAccountingAllocationRuleAsync(int ruleId)
        {
            await accountingAllocationRuleProvider.DeleteAccountingAllocationRuleAsync(ruleId);
        }

        public async Task<IEnumerable<CompanyAxesWrapperModel>> GetAccountingAllocationRuleAxesByCompaniesAsync(int expenseReportTypeID)
        {
            return await accountingAllocationRuleProvider.GetAccountingAllocationRuleAxesByCompaniesAsync(expenseReportTypeID);
        }

        /// <summary>
        /// Forwards the rule id and the variation update request together; the effect on existing
        /// variations is decided by the provider.
        /// </summary>
        public async Task UpdateAccountingAllocationRuleVariationsAsync(int ruleId, AccountingAllocationRuleVariationUpdateRequest request)
        {
            await accountingAllocationRuleProvider.UpdateAccountingAllocationRuleVariationsAsync(ruleId, request);
        }

        /// <summary>
        /// Passes the variation type through, so only the provider decides which variations of the
        /// rule are removed.
        /// </summary>
        public async Task DeleteAllAccountingAllocationRuleVariationsAsync(int ruleId, VariationType variationType)
        {
            await accountingAllocationRuleProvider.DeleteAllAccountingAllocationRuleVariationsAsync(ruleId, variationType);
        }
    }
}
