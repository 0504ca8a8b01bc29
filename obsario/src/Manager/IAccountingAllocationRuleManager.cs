/*
 * Declares the asynchronous contract for accounting allocation rules: listing and fetching rules,
 * updating or deleting a rule, and reading, updating or clearing its variations. It also reads
 * company axes for an expense report type. Every member returns a Task, so implementations are
 * awaited, and the interface inherits In2fManager.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    public interface IAccountingAllocationRuleManager : In2fManager
    {
        Task<IEnumerable<Model.Models.AccountingAllocationRule.AccountingAllocationRuleDto>> GetAccountingAllocationRulesAsync();
        Task<IEnumerable<Model.Models.AccountingAllocationRule.AccountingAllocationVariationsWrapperDto>> GetAccountingAllocationRuleVariationsAsync(int ruleId);
        /// <summary>
        /// Keyed by an expense report type ID rather than a rule ID, and returns one wrapper model
        /// per entry.
        /// </summary>
        Task<IEnumerable<Model.Models.CompanyAxe.CompanyAxesWrapperModel>> GetAccountingAllocationRuleAxesByCompaniesAsync(int expenseReportTypeID);
        Task<Model.Models.AccountingAllocationRule.AccountingAllocationRuleUpdateResponse> UpdateAccountingAllocationRuleAsync(Model.Models.AccountingAllocationRule.AccountingAllocationRuleUpdateRequest request);
        Task<Model.AccountingAllocationRuleModel> GetAccountingAllocationRuleAsync(int id);
        Task DeleteAccountingAllocationRuleAsync(int ruleId);
        Task UpdateAccountingAllocationRuleVariationsAsync(int ruleId, Model.Models.AccountingAllocationRule.AccountingAllocationRuleVariationUpdateRequest request);
        /// <summary>
        /// The VariationType argument limits the deletion to variations of that type on the given
        /// rule.
        /// </summary>
        Task DeleteAllAccountingAllocationRuleVariationsAsync(int ruleId, Model.Models.AccountingAllocationRule.VariationType variationType);
    }
}
