/*
 * Read shape of an allocation rule, together with the report types and categories it applies to.
 */
namespace obsario.Model.Models.AccountingAllocationRule
{
    using System.Collections.Generic;

    public sealed class AccountingAllocationRuleDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string OverageAccount { get; set; }
        public AllocationType AllocationType { get; set; }
        /// <summary>
        /// One decimal serves every AllocationType here, while the update request splits it into
        /// AmountLimit and AllocationPercentage.
        /// </summary>
        public decimal DistributionValue { get; set; }
        public string CurrencySigle { get; set; }
        public bool Enabled { get; set; }
        public ICollection<AccountingAllocationRuleReportTypeDto> ReportTypes { get; set; }
        public ICollection<AccountingAllocationRuleCategoryDto> Categories { get; set; }
    }

    /// <summary>
    /// The only unsealed class in this file. A category carries just its ID and icon styling.
    /// </summary>
    public class AccountingAllocationRuleCategoryDto
    {
        public int ID { get; set; }
        public string IconBgColor { get; set; }
        public string IconClass { get; set; }
        public string IconTextColor { get; set; }
    }

    public sealed class AccountingAllocationRuleReportTypeDto
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
