/*
 * Holds a supplier name and a custom logo id for display.
 */
namespace obsario.Model
{
    public class SupplierDisplayerModel
    {
        public string SupplierName { get; set; }

        public string CustomLogo_ID { get; set; }
    }
}
