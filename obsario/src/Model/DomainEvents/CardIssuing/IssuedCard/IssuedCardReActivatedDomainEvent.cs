/*
 * Signals that an issued card was re-activated, exposing the card, balance account and card holder
 * IDs and whether the card holder did it.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardReActivatedDomainEvent : BaseDomainEvent
    {
        private readonly IssuedCardModel issuedCard;

        public IssuedCardReActivatedDomainEvent(IssuedCardModel model, bool byCardHolder)
        {
            issuedCard = model;
            // Copied at construction, unlike the IDs, which are read from the model on access.
            ByCardHolder = byCardHolder;
        }

        public int CardId => issuedCard.Id;

        public int BalanceAccountId => issuedCard.BalanceAccountId;
        public int CardHolderId => issuedCard.CardHolderId;
        public bool ByCardHolder { get; }
    }
}
