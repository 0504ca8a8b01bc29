/*
 * Pairs an ExpenseID with an AxeID; AxeValeurID is int? and Value is text, so either can be NULL
 * without the other.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpensesAxesValeurs")]
    public class ExpensesAxesValeur
    {
        [PrimaryKey]
        public long ID { get; set; }
        public long ExpenseID { get; set; }
        public int AxeID { get; set; }
        public int? AxeValeurID { get; set; }
        public string Value { get; set; }
    }
}
