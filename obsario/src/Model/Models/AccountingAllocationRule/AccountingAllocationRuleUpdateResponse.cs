/*
 * Reply to an allocation rule update: the rule Id plus the excluded category and report type IDs
 * and DoubleCategoryIds.
 */
namespace obsario.Model.Models.AccountingAllocationRule
{
    using System.Collections.Generic;

    public sealed class AccountingAllocationRuleUpdateResponse
    {
        public int Id { get; set; }
        public ICollection<int> ExcludedCategories { get; set; }
        public ICollection<int> ExcludedReportTypes { get; set; }
        public ICollection<int> DoubleCategoryIds { get; set; }
    }
}
