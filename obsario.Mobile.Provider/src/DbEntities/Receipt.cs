/*
 * Maps receipts linked to an expense by ExpenseID to the Receipts table, keyed by a 64-bit ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("Receipts")]
public class Receipt
{
    [PrimaryKey]
    public long ID { get; set; }

    public long ExpenseID { get; set; }

    public string Size { get; set; }

    public string Document_ID { get; set; }
}
