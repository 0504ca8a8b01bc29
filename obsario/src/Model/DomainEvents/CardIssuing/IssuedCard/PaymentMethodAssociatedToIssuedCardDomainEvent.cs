/*
 * Links a payment method to an issued card, carrying the card ID, the payment method's numeric ID
 * and its string unique ID as plain values, without wrapping a model.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class PaymentMethodAssociatedToIssuedCardDomainEvent : BaseDomainEvent
    {
        public int CardId { get; }

        public int PaymentMethodId { get; }
        public string PaymentMethodUniqueId { get; }

        public PaymentMethodAssociatedToIssuedCardDomainEvent(int cardId, int paymentMethodId, string paymentMethodUniqueId)
        {
            CardId = cardId;
            PaymentMethodId = paymentMethodId;
            PaymentMethodUniqueId = paymentMethodUniqueId;
        }
    }
}
