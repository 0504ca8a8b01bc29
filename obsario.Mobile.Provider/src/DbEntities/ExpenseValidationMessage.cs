/*
 * Row shape for one validation message on an ExpenseID, keyed by a long ID;
 * ExpenseValidationMessageValue rows carry that same long.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseValidationMessages")]
    public class ExpenseValidationMessage
    {
        [PrimaryKey]
        public long ID { get; set; }
        public string TradCode { get; set; }
        public string CategoryTradCode { get; set; }
        public long ExpenseID { get; set; }
        public string Type { get; set; }
        public string RuleUniqueID { get; set; }
    }
}
