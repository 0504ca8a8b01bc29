/*
 * Signals that a card transaction's justification is done, exposing the transaction and card IDs
 * and whether the transaction's source is adyen.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.DomainEvents.CardIssuing.Transactions
{
    [SkipTypeScriptGeneration]
    public class CardTransactionJustificationDoneDomainEvent : BaseDomainEvent
    {
        private readonly CardTransactionModel cardTransaction;

        public CardTransactionJustificationDoneDomainEvent(CardTransactionModel model)
        {
            cardTransaction = model;
        }

        public int TransactionId => cardTransaction.Id;

        public int IssuedCardId => cardTransaction.IssuedCardId;

        /// <summary>
        /// The comparison ignores case, so "Adyen" and "ADYEN" both match, and a null Source gives
        /// false.
        /// </summary>
        public bool IsAdyen => String.Equals(cardTransaction.Source, "adyen", StringComparison.OrdinalIgnoreCase);
    }
}
