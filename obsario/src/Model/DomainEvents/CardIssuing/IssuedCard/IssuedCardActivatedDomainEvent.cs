/*
 * Defines two events, card activation and card closure, that each wrap an issued card model. They
 * expose the card ID, its balance account ID and its card holder ID. Each value is read from the
 * model on access.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardActivatedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardModel issuedCard;

        public IssuedCardActivatedDomainEvent(IssuedCardModel model)
        {
            issuedCard = model;
        }

        /// <summary>
        /// Evaluated against the wrapped model each time, so changes made to that model after
        /// construction are visible.
        /// </summary>
        public int CardId => issuedCard.Id;

        public int BalanceAccountId => issuedCard.BalanceAccountId;

        public int CardHolderId => issuedCard.CardHolderId;
    }

    /// <summary>
    /// Same shape as the activation event: one wrapped model and the same three IDs.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class IssuedCardClosedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardModel issuedCard;

        public IssuedCardClosedDomainEvent(IssuedCardModel model)
        {
            issuedCard = model;
        }

        public int CardId => issuedCard.Id;

        public int BalanceAccountId => issuedCard.BalanceAccountId;

        public int CardHolderId => issuedCard.CardHolderId;
    }
}
