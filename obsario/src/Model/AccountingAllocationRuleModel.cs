/*
 * Defines an accounting allocation rule for an account, with its limits, period and allocation
 * type, plus the expense categories, report types and variation rules it links to. Each link model
 * points back to the rule through AccountingAllocationRuleId and also holds the rule object. None
 * of these classes carry sync marks.
 */
namespace obsario.Model
{
    using System;
    using System.Collections.Generic;

    public class AccountingAllocationRuleModel : obsarioModel
    {
        public int AccountID { get; set; }

        public decimal? AllocationPercentage { get; set; }

        public decimal? AmountLimit { get; set; }

        public DateTime? Deleted { get; set; }

        public bool Enabled { get; set; }

        public bool ExcludeExpensesByAxe { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public string OverageAccount { get; set; }

        public string OverageMessageTradCode { get; set; }

        public bool? SplitExpensesOnInternalGuests { get; set; }

        public bool VaryAmountsByAxe { get; set; }

        /// <summary>
        /// Nullable, unlike AllocationType, so a rule may have no period type while it always has
        /// an allocation type.
        /// </summary>
        public PeriodType? PeriodType { get; set; }

        public AllocationType AllocationType { get; set; }

        /// <summary>
        /// The same account as AccountID, in object form. Nothing here keeps the two aligned, so
        /// code that sets one must set the other.
        /// </summary>
        public AccountModel Account { get; set; }

        public ICollection<ExpenseModel> Expenses { get; set; }

        public ICollection<AccountingAllocationRulesExpenseCategoryModel> AccountingAllocationRulesExpenseCategories { get; set; }

        public ICollection<AccountingAllocationRulesExpenseReportTypeModel> AccountingAllocationRulesExpenseReportTypes { get; set; }

        public ICollection<AccountingAllocationVariationRuleModel> AccountingAllocationVariationRules { get; set; }
    }
}
