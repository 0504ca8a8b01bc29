using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// Scoped by user. An expense matches through its main report or its DetailExpenseReportID, and
    /// InvoiceHeader and InvoiceLine expenses are excluded.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [Expenses] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] or Expenses.DetailExpenseReportID = ExpenseReports.ID where [Expenses].[ID] = [ExpenseMetadatas].[ExpenseID] and [Expenses].AffectedUserID = {UserID} and [Expenses].[Deleted] is null and ExpenseType NOT IN ('InvoiceHeader', 'InvoiceLine') and [ExpenseReports].[Deleted] is null)")]
    public class ExpenseMetadataModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityIdentifier]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; }

        /// <summary>
        /// Key is combined with ExpenseID in the identifier, so the same key on two expenses gives
        /// two sync identifiers.
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public string Key { get; set; }

        [SyncEntityField]
        public string Value { get; set; }
    }
}
