/*
 * Records, as a sync entity, that an expense report was attached to a manual advance payment list
 * by a user on a given date.
 */
namespace obsario.Model
{
    using obsario.Attributes;
    using System;

    /// <summary>
    /// Keeps a row only when its expense report, looked up in ExpenseReports by ExpenseReportID,
    /// has AffectedUserID equal to the {UserID} placeholder. Rows are therefore selected through
    /// the report rather than through a column of this table.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [ExpenseReports] where [ID] = [AdvancePaymentManualAffectations].[ExpenseReportID] and AffectedUserID = {UserID})")]
    public class AdvancePaymentManualAffectationModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AdvancePaymentManualListModel))]
        public int AdvancePaymentManualListID { get; set; }

        [SyncEntityField]
        public DateTime AffectationDate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int AffectationUserID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportModel))]
        public int ExpenseReportID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }
    }
}
