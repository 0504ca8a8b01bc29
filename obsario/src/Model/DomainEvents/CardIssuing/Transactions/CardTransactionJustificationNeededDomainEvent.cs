/*
 * Signals that a card transaction needs justification, exposing the transaction and card IDs and
 * whether the source is adyen.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.DomainEvents.CardIssuing.Transactions
{
    [SkipTypeScriptGeneration]
    public class CardTransactionJustificationNeededDomainEvent : BaseDomainEvent
    {
        private readonly CardTransactionModel cardTransaction;

        public CardTransactionJustificationNeededDomainEvent(CardTransactionModel model)
        {
            cardTransaction = model;
        }

        public int TransactionId => cardTransaction.Id;

        public int IssuedCardId => cardTransaction.IssuedCardId;

        /// <summary>
        /// The match ignores case: "ADYEN" gives true, while null or any other source gives false.
        /// </summary>
        public bool IsAdyen => String.Equals(cardTransaction.Source, "adyen", StringComparison.OrdinalIgnoreCase);
    }
}
