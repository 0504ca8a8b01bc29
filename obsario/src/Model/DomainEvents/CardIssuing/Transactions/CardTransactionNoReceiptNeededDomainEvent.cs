/*
 * Signals that a card transaction needs no receipt, exposing only the transaction ID and its
 * issued card ID, both read from the wrapped model.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.Transactions
{
    [SkipTypeScriptGeneration]
    public class CardTransactionNoReceiptNeededDomainEvent : BaseDomainEvent
    {
        private readonly CardTransactionModel cardTransaction;

        public CardTransactionNoReceiptNeededDomainEvent(CardTransactionModel model)
        {
            cardTransaction = model;
        }

        public int TransactionId => cardTransaction.Id;

        public int IssuedCardId => cardTransaction.IssuedCardId;
    }
}
