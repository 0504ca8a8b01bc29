/*
 * One advance payment row in table AdvancePayments: an Amount in the currency given by DeviseID,
 * dated by Date and created by CreationUserID for CompanyID. Its nullable IDs let it optionally
 * point to an expense report, a manual list, an affected user or a source report.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePayments")]
    public class AdvancePayment
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string Type { get; set; }

        public decimal Amount { get; set; }

        public DateTime? Deleted { get; set; }

        public DateTime Date { get; set; }

        public string Explanation { get; set; }

        public string Comment { get; set; }

        public int CreationUserID { get; set; }
        public int? ExpenseReportID { get; set; }
        public int CompanyID { get; set; }

        public long DeviseID { get; set; }

        public string UniqueID { get; set; }

        /// <summary>
        /// Nullable, so a payment can exist without belonging to any manual list.
        /// </summary>
        public int? AdvancePaymentManualListID { get; set; }

        public decimal? UserDeviseConvRate { get; set; }

        public long? UserDeviseID { get; set; }

        public int? AffectedUserID { get; set; }

        public int? AdvanceCreatedFromReportID { get; set; }
    }
}
