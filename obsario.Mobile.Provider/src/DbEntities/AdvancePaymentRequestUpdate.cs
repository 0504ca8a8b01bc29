/*
 * Row in table AdvancePaymentRequestUpdates storing a changed amount and comment for the request
 * given by AdvancePaymentRequestID, with the user and date of the change.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentRequestUpdates")]
    public class AdvancePaymentRequestUpdate
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string UniqueID { get; set; }

        public DateTime UpdateDate { get; set; }

        public int UpdateUserID { get; set; }

        public int AdvancePaymentRequestID { get; set; }

        public decimal AmountUpdated { get; set; }

        public string CommentUpdated { get; set; }
    }
}
