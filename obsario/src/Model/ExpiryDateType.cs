/*
 * Source of the expiry date: the invoice date or a calculated date.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpiryDateType
    {
        public const string InvoiceDate = "InvoiceDate";
        public const string CalculatedDate = "CalculatedDate";
    }
}
