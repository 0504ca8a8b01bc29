using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Models.AccountingAllocationRule;
using obsario.Model.Models.CompanyAxe;

namespace obsario.Provider;

/// <summary>
/// Contract for accounting allocation rules, their variations and the company axes they use.
/// </summary>
public interface IAccountingAllocationRuleProvider
{
    /// <summary>
    /// Retrieves a collection of accounting allocation rules asynchronously.
    /// This method queries the database to fetch all existing accounting allocation rules.
    /// </summary>
    /// <returns>A collection of <see cref="AccountingAllocationRuleDto"/> representing the accounting allocation rules.</returns>
    Task<IEnumerable<AccountingAllocationRuleDto>> GetAccountingAllocationRulesAsync();

    /// <summary>
    /// Updates an accounting allocation rule asynchronously.
    /// This method takes an <see cref="AccountingAllocationRuleUpdateRequest"/> object as input,
    /// which contains the necessary information for updating the rule.
    /// It then updates the corresponding rule in the database and returns an <see cref="AccountingAllocationRuleUpdateResponse"/> object
    /// with the updated rule ID.
    /// </summary>
    /// <param name="request">An <see cref="AccountingAllocationRuleUpdateRequest"/> object containing the information for updating the rule.</param>
    /// <returns>An <see cref="AccountingAllocationRuleUpdateResponse"/> object with the updated rule ID.</returns>
    Task<AccountingAllocationRuleUpdateResponse> UpdateAccountingAllocationRuleAsync(AccountingAllocationRuleUpdateRequest request);

    /// <summary>
    /// Retrieves an accounting allocation rule by its ID.
    /// </summary>
    /// <param name="id">The ID of the accounting allocation rule to retrieve.</param>
    /// <returns>An AccountingAllocationRuleModel representing the retrieved rule.</returns>
    Task<AccountingAllocationRuleModel> GetAccountingAllocationRuleAsync(int id);

    /// <summary>
    /// Retrieves the variations associated with a specific accounting allocation rule.
    /// </summary>
    /// <param name="ruleId">The ID of the accounting allocation rule.</param>
    /// <returns>A collection of <see cref="AccountingAllocationVariationsWrapperDto"/> containing the variations for the specified rule.</returns>
    Task<IEnumerable<AccountingAllocationVariationsWrapperDto>> GetAccountingAllocationRuleVariationsAsync(int ruleId);

    /// <summary>
    /// Retrieves the accounting allocation rule axes by company for the specified ExpenseReportTypeID.
    /// </summary>
    /// <param name="expenseReportTypeID">The ID of the expense report type.</param>
    /// <returns>An asynchronous task that returns an IEnumerable of CompanyAxesWrapperModel.</returns>
    Task<IEnumerable<CompanyAxesWrapperModel>> GetAccountingAllocationRuleAxesByCompaniesAsync(int expenseReportTypeID);

    /// <summary>
    /// Deletes an accounting allocation rule based on the provided rule ID.
    /// </summary>
    /// <param name="ruleId">The ID of the accounting allocation rule to be deleted.</param>
    Task DeleteAccountingAllocationRuleAsync(int ruleId);

    /// <summary>
    /// Updates the variations of an accounting allocation rule.
    /// </summary>
    /// <param name="ruleId">The ID of the accounting allocation rule to update.</param>
    /// <param name="request">An AccountingAllocationRuleVariationUpdateRequest object representing the variations to update.</param>
    Task UpdateAccountingAllocationRuleVariationsAsync(int ruleId, AccountingAllocationRuleVariationUpdateRequest request);

    /// <summary>
    /// Deletes all variations of an accounting allocation rule based on the rule ID and variation type.
    /// </summary>
    /// <param name="ruleId">The ID of the accounting allocation rule.</param>
    /// <param name="variationType">The type of variation to delete.</param>
    Task DeleteAllAccountingAllocationRuleVariationsAsync(int ruleId, VariationType variationType);
}
