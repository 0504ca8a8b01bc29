/*
 * An amount paired with a currency string.
 */
namespace obsario.Model
{
    public class Price
    {
        public decimal Amount { get; set; }
        public string Currency { get; set; }
    }
}
