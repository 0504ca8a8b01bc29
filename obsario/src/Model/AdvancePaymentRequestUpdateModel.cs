/*
 * Records one change to an advance payment request: the updated amount and comment, and who made
 * the change and when. AdvancePaymentRequestID links it to AdvancePaymentRequestModel.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// Ownership is two hops away. The predicate joins AdvancePaymentRequests to ExpenseReports and
    /// keeps the update only when that report's AffectedUserID equals the {UserID} placeholder.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [AdvancePaymentRequests] inner join [ExpenseReports] on [AdvancePaymentRequests].[ExpenseReportID] = [ExpenseReports].[ID] where [AdvancePaymentRequests].[ID] = [AdvancePaymentRequestUpdates].[AdvancePaymentRequestID] and [ExpenseReports].[AffectedUserID] = {UserID})")]
    public class AdvancePaymentRequestUpdateModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AdvancePaymentRequestModel))]
        public int AdvancePaymentRequestID { get; set; }

        [SyncEntityField]
        public decimal AmountUpdated { get; set; }

        [SyncEntityField]
        public string CommentUpdated { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        public DateTime UpdateDate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int UpdateUserID { get; set; }
    }
}
