/*
 * Row shape for the ExpenseReportWorkInProgresses table, pairing a UserID with a non-nullable
 * WorkStartDate under the ID key.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportWorkInProgresses")]
    public class ExpenseReportWorkInProgress
    {
        [PrimaryKey]
        public int ID { get; set; }
        public DateTime WorkStartDate { get; set; }
        public int UserID { get; set; }
    }
}
