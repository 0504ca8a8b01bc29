/*
 * Describes one advance payment: its amount, currency, date, comment and explanation, with links
 * to a user, a company, expense reports and a manual list. Every property carries SyncEntityField,
 * and ID is marked as the identifier. The references name their target model types. One report is
 * the report the payment was created from, a second report is one it belongs to, and
 * AdvancePaymentManualListID ties it to an AdvancePaymentManualListModel.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// The initial predicate matches the manual list's: only rows whose AffectedUserID equals the
    /// {UserID} placeholder and whose Deleted is null.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("AffectedUserID = {UserID} and Deleted is null")]
    public class AdvancePaymentModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportModel))]
        public int? AdvanceCreatedFromReportID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(AdvancePaymentManualListModel))]
        public int? AdvancePaymentManualListID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? AffectedUserID { get; set; }

        [SyncEntityField]
        public decimal Amount { get; set; }

        [SyncEntityField]
        public string Comment { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        [SyncEntityField]
        public DateTime Date { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportModel))]
        public int? ExpenseReportID { get; set; }

        [SyncEntityField]
        public string Explanation { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string Type { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        public decimal? UserDeviseConvRate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long? UserDeviseID { get; set; }
    }
}
