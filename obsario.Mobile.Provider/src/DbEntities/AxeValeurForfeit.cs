/*
 * Maps rows of the AxeValeurForfeits table keyed by ID; ForfeitAmount is a non-nullable decimal,
 * so an unset amount stores zero.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AxeValeurForfeits")]
    public class AxeValeurForfeit
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public int AxeValeurID { get; set; }

	    public int ExpenseCategoryID { get; set; }

	    public decimal ForfeitAmount { get; set; }

	    public string UniqueID { get; set; }
    }
}
