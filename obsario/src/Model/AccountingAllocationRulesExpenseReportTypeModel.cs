/*
 * Joins one allocation rule to one expense report type, holding both integer keys and the matching
 * object references, with a nullable Deleted time beside them.
 */
namespace obsario.Model
{
    using System;

    public class AccountingAllocationRulesExpenseReportTypeModel : obsarioModel
    {
        public int AccountingAllocationRuleId { get; set; }

        public DateTime? Deleted { get; set; }

        public int ExpenseReportTypeID { get; set; }

        public int Id { get; set; }

        public AccountingAllocationRuleModel AccountingAllocationRule { get; set; }

        public ExpenseReportTypeModel ExpenseReportType { get; set; }
    }
}
