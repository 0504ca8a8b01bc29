/*
 * Signals that an issued card was suspended, exposing the card's IDs and an origin value captured
 * when the event is built.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardSuspendedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardModel issuedCard;

        public IssuedCardSuspendedDomainEvent(IssuedCardModel model, IssuedCardEventOriginType origin)
        {
            issuedCard = model;
            Origin = origin;
        }

        public int CardId => issuedCard.Id;
        public int BalanceAccountId => issuedCard.BalanceAccountId;
        public int CardHolderId => issuedCard.CardHolderId;
        /// <summary>
        /// Fixed at construction, while the three IDs above are read from the wrapped model.
        /// </summary>
        public IssuedCardEventOriginType Origin { get; }
    }
}
