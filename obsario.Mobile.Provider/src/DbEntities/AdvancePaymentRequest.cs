/*
 * Request row in table AdvancePaymentRequests: a user's AmountRequested in currency DeviseID on
 * RequestDate, tied to ExpenseReportID with a comment, plus a nullable Deleted timestamp.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentRequests")]
    public class AdvancePaymentRequest
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string UniqueID { get; set; }

        public DateTime RequestDate { get; set; }

        public int RequestUserID { get; set; }

        public decimal AmountRequested { get; set; }

        public long DeviseID { get; set; }

        public string RequestComment { get; set; }

        public int ExpenseReportID { get; set; }

        public DateTime? Deleted { get; set; }
    }
}
