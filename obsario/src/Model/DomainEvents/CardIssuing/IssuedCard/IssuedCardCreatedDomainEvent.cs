/*
 * Defines two creation events for an issued card, a specific one and a generic one. Both have
 * identical shape: each wraps the card model and exposes its card, balance account and card holder
 * IDs.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardCreatedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardModel issuedCard;

        public IssuedCardCreatedDomainEvent(IssuedCardModel model)
        {
            issuedCard = model;
        }

        /// <summary>
        /// Read from the wrapped model on every access rather than copied in the constructor.
        /// </summary>
        public int CardId => issuedCard.Id;

        public int BalanceAccountId => issuedCard.BalanceAccountId;

        public int CardHolderId => issuedCard.CardHolderId;
    }

    /// <summary>
    /// Same members as the event above; a handler tells the two apart only by type.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class IssuedCardGenericCreatedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardModel issuedCard;

        public IssuedCardGenericCreatedDomainEvent(IssuedCardModel model)
        {
            issuedCard = model;
        }

        public int CardId => issuedCard.Id;

        public int BalanceAccountId => issuedCard.BalanceAccountId;

        public int CardHolderId => issuedCard.CardHolderId;
    }
}
