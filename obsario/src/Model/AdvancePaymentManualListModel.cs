/*
 * Holds one manual advance-payment list row. The properties marked SyncEntityField are the
 * synchronised columns, and ID is the identifier. Balance, IsTimeout, the first advance payment
 * and the lists of affected and consumed expense reports have no sync marking. Advance payments
 * point back to a list through AdvancePaymentManualListID.
 */
using System;
using System.Collections.Generic;

using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// The SQL predicate keeps rows whose AffectedUserID equals the {UserID} placeholder and whose
    /// Deleted column is null, so soft-deleted lists are left out.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("AffectedUserID = {UserID} and Deleted is null")]
    public class AdvancePaymentManualListModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int AffectedUserID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public int InternalID { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        public decimal Balance { get; set; }

        public bool? IsTimeout { get; set; }

        public AdvancePaymentModel FirstAdvancePayment { get; set; }

        public List<ExpenseReportModel> ReportsAffected { get; set; }

        public List<ExpenseReportModel> ReportsConsumed { get; set; }
    }
}
