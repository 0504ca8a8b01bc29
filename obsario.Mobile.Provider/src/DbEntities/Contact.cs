/*
 * Maps rows of the Contacts table keyed by ID; AddressId is the only nullable column, and
 * AccountID defaults to zero if unset.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Contacts")]
    public class Contact
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string Name { get; set; }

	    public string Function { get; set; }

	    public string Email { get; set; }

	    public string PhoneNumber { get; set; }

	    public int? AddressId { get; set; }

	    public int AccountID { get; set; }
    }
}
