/*
 * Maps links between suppliers and contacts, with a main-contact flag, to the SupplierContacts
 * table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SupplierContacts")]
public class SupplierContact
{
    [PrimaryKey]
    public int ID { get; set; }


    public bool IsMainContact { get; set; }


    public int SupplierID { get; set; }

    public int ContactID { get; set; }
}
