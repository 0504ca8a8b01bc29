/*
 * Links an issued card ID to its PaymentMethodTradCode and an optional payment method ID.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CardTransactionIssuedCardItem
    {
        public int Id { get; set; }
        public string PaymentMethodTradCode { get; set; }
        public int? PaymentMethodId { get; set; }
    }
}
