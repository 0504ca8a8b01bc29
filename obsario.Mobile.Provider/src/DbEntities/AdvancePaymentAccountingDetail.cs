/*
 * Accounting entry row in table AdvancePaymentAccountingDetails, keyed by Id. It holds an integer
 * AccountingNumber and its prefixed text form, the AccountingDate and AccountingType, and the
 * owning AccountID.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentAccountingDetails")]
    public class AdvancePaymentAccountingDetail
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int AccountingNumber { get; set; }

        public string AccountingNumberWithPrefix { get; set; }

        public DateTime AccountingDate { get; set; }

        public string AccountingType { get; set; }

        public DateTime? Deleted { get; set; }

        public bool IsFromAutoAccounting { get; set; }

        /// <summary>
        /// Nullable, unlike AccountID below, so a row can carry no creating user.
        /// </summary>
        public int? CreationUserID { get; set; }
        public int AccountID { get; set; }
    }
}
