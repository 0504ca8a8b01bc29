/*
 * Holds a supplier's Siret and Siren, its name, a tax identification string and an AddressModel.
 */
namespace obsario.Model
{
    public class SupplierInfoModel
    {
        public string Siret { get; set; }

        public string Siren { get; set; }

        public string SupplierName { get; set; }

        public string TaxIdentification { get; set; }

        public AddressModel Address { get; set; }
    }
}
