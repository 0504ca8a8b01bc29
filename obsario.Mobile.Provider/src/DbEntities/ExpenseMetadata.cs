/*
 * Holds Key and Value strings for an Expense; with no [PrimaryKey], sqlite-net cannot update or
 * delete these rows by object.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseMetadatas")]
  public class ExpenseMetadata
  {
    public long ExpenseID { get; set; }
    public string Key { get; set; }
    public string Value { get; set; }
  }
}
