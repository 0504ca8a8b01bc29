/*
 * Records a request for an advance payment against one expense report. It holds the requested
 * amount, currency, comment, request date and requesting user, all as synchronised fields, with ID
 * as identifier.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// The row has no owner column of its own. The predicate instead looks up the parent
    /// ExpenseReports row and requires its AffectedUserID to equal the {UserID} placeholder.
    /// Deleted is not filtered here.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [ExpenseReports] where [ID] = [AdvancePaymentRequests].[ExpenseReportID] and AffectedUserID = {UserID})")]
    public class AdvancePaymentRequestModel : obsarioModel
    {
        [SyncEntityField]
        public decimal AmountRequested { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportModel))]
        public int ExpenseReportID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string RequestComment { get; set; }

        [SyncEntityField]
        public DateTime RequestDate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int RequestUserID { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }
    }
}
