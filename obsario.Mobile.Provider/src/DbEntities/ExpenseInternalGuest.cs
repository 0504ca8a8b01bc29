/*
 * Links an Expense, by long ExpenseID, to one InternalGuestID, one guest per row.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseInternalGuests")]
  public class ExpenseInternalGuest
  {
    [PrimaryKey]
    public long ID { get; set; }

    public long ExpenseID { get; set; }

    public int InternalGuestID { get; set; }
  }
}
