/*
 * Key and Value row tied to an ExpenseValidationMessageID; lacking a [PrimaryKey], it cannot be
 * updated or deleted by key through sqlite-net.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseValidationMessageValues")]
    public class ExpenseValidationMessageValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public long ExpenseValidationMessageID { get; set; }
        public bool? IsTradCode { get; set; }
    }
}
