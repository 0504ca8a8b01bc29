/*
 * A plain link record with no sync attributes that ties an expense-report accounting entry to a
 * company and one of its account numbers.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ExpenseReportAccountingCompanyAccountNumberModel : obsarioModel
    {
        public int CompanyAccountNumberID { get; set; }

        public int CompanyID { get; set; }

        public int ExpenseReportAccountingID { get; set; }
    }
}
