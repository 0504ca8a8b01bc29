/*
 * Row shape for the ExpenseReportAccountings table; AccountingNumber, UserID and AccountID are
 * plain ints that default to zero, while the two dates and IsAutoAccounting are NULL when not set.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportAccountings")]
    public class ExpenseReportAccounting
    {
        [PrimaryKey]
        public int ID { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? Deleted { get; set; }
        public int UserID { get; set; }
        public int AccountingNumber { get; set; }
        public int AccountID { get; set; }
        public DateTime? RequestedExecutionDate { get; set; }
        public DateTime? AccountingDate { get; set; }
        public bool? IsAutoAccounting { get; set; }
    }
}
