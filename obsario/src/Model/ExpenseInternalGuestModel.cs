/*
 * Declares a synced link between one expense and one internal guest, scoped by SQL to one user's
 * expenses.
 */
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// A row qualifies only if its expense has {UserID} as AffectedUserID and neither the expense
    /// nor its report has a Deleted value.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select 1 from [Expenses] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] where [Expenses].[ID] = [ExpenseInternalGuests].[ExpenseID] and [Expenses].[AffectedUserID] = {UserID} and [Expenses].[Deleted] is null and [ExpenseReports].[Deleted] is null)")]
    public class ExpenseInternalGuestModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public long ID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(InternalGuestModel))]
        public int InternalGuestID { get; set; }
        /// <summary>
        /// These navigation objects carry no sync marker; only the id columns are sync fields.
        /// </summary>
        public ExpenseModel Expense { get; set; }
        public InternalGuestModel InternalGuest { get; set; }
    }
}
