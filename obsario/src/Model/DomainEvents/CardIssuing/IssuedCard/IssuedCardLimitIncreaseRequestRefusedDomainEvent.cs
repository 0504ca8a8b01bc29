/*
 * Signals that a limit increase request was refused, exposing the card holder, the card and the
 * refusal comment from the wrapped request.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardLimitIncreaseRequestRefusedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardLimitIncreaseRequestModel issuedCardLimitsIncreaseRequest;

        /// <summary>
        /// These three properties read the wrapped request on each access, so a null model fails
        /// only when one is read.
        /// </summary>
        public int CardHolderID => issuedCardLimitsIncreaseRequest.CardHolderID;
        public int IssuedCardId => issuedCardLimitsIncreaseRequest.IssuedCardId;
        public string RefusedComment => issuedCardLimitsIncreaseRequest.RefusedComment;

        public IssuedCardLimitIncreaseRequestRefusedDomainEvent(IssuedCardLimitIncreaseRequestModel model)
        {
            issuedCardLimitsIncreaseRequest = model;
        }
    }
}
