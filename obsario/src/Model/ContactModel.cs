/*
 * Stores a contact for an account: name, function, email, phone and an optional address by
 * AddressId, with the Address object marked SkipComparison on this DeepComparable class.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [DeepComparable]
    public class ContactModel : obsarioModel
    {
        public int AccountID { get; set; }

        public int? AddressId { get; set; }

        public string Email { get; set; }

        public string Function { get; set; }

        public int ID { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        [SkipComparison]
        public AddressModel Address { get; set; }
    }
}
