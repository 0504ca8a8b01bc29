/*
 * Publishes a card limit increase request and exposes the whole request model, unlike the refused
 * event, which exposes selected fields.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardLimitIncreaseRequestDomainEvent : BaseDomainEvent
    {
        public IssuedCardLimitIncreaseRequestModel IssuedCardLimitsIncreaseRequest { get; }

        public IssuedCardLimitIncreaseRequestDomainEvent(IssuedCardLimitIncreaseRequestModel model)
        {
            IssuedCardLimitsIncreaseRequest = model;
        }
    }
}
