/*
 * Describes one synced tax line of an expense, with Rate, Amount and an optional AmountTTC, linked
 * to ExpenseModel by ExpenseID and keyed by ID. The initial condition keeps rows whose expense has
 * AffectedUserID equal to {UserID}, where neither the expense nor its report is deleted, and it
 * matches the report through either ExpenseReportID or DetailExpenseReportID.
 */
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [Expenses] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] or Expenses.DetailExpenseReportID = ExpenseReports.ID where [Expenses].[ID] = [ExpenseTaxes].[ExpenseID] and [Expenses].AffectedUserID = {UserID} and [Expenses].[Deleted] is null and [ExpenseReports].[Deleted] is null)")]
    public class ExpenseTaxeModel : obsarioModel
    {
        [SyncEntityField]
        public decimal Amount { get; set; }
        [SyncEntityField]
        public decimal? AmountTTC { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public long ID { get; set; }
        [SyncEntityField]
        public decimal Rate { get; set; }
    }
}
