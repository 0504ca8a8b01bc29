/*
 * Edit of one allocation rule. AmountLimit, AllocationPercentage, PeriodType and
 * SplitExpensesOnInternalGuests are nullable. The two ID lists have no initializer, so they can
 * arrive null.
 */
namespace obsario.Model.Models.AccountingAllocationRule
{
    using System.Collections.Generic;

    public sealed class AccountingAllocationRuleUpdateRequest
    {
        public int Id { get; set; }
        public bool Enabled { get; set; }
        public string Name { get; set; }
        public string OverageAccount { get; set; }
        public AllocationType AllocationType { get; set; }
        public decimal? AmountLimit { get; set; }
        public decimal? AllocationPercentage { get; set; }
        public PeriodType? PeriodType { get; set; }
        public bool? SplitExpensesOnInternalGuests { get; set; }
        public bool VaryAmountsByAxe { get; set; }
        public bool ExcludeExpensesByAxe { get; set; }
        public ICollection<int> ReportTypesIds { get; set; }
        public ICollection<int> CategoriesIds { get; set; }
    }
}
