/*
 * Publishes a validated card limit increase request, exposing the whole request model as a
 * get-only property set at construction.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardLimitIncreaseRequestValidatedDomainEvent : BaseDomainEvent
    {
        public IssuedCardLimitIncreaseRequestModel IssuedCardLimitsIncreaseRequest { get; }

        public IssuedCardLimitIncreaseRequestValidatedDomainEvent(IssuedCardLimitIncreaseRequestModel model)
        {
            IssuedCardLimitsIncreaseRequest = model;
        }
    }
}
