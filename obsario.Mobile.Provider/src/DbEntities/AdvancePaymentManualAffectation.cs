/*
 * Row of table AdvancePaymentManualAffectations holding an expense report ID, the affecting user
 * with AffectationDate, and a manual list ID; ID is the integer key and UniqueID a string.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentManualAffectations")]
    public class AdvancePaymentManualAffectation
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string UniqueID { get; set; }

        public int ExpenseReportID { get; set; }
        public int AffectationUserID { get; set; }

        public DateTime AffectationDate { get; set; }

        public int AdvancePaymentManualListID { get; set; }
    }
}
