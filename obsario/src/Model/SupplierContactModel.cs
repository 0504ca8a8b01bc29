/*
 * Join record between a supplier and a contact. IsMainContact marks the primary link, and Contact
 * can carry the loaded contact.
 */
namespace obsario.Model
{
    [obsario.Attributes.DeepComparable]
    public class SupplierContactModel : obsarioModel
    {
        public int ContactID { get; set; } = default(int);
        public int ID { get; set; } = default(int);
        public bool IsMainContact { get; set; } = default(bool);
        public int SupplierID { get; set; } = default(int);
        public ContactModel Contact { get; set; }
    }
}
