/*
 * Signals a new card transaction, exposing its ID, its issued card, its balance account and when
 * it was received, all read from the wrapped model.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.DomainEvents.CardIssuing.Transactions
{
    [SkipTypeScriptGeneration]
    public class CardTransactionCreatedDomainEvent : BaseDomainEvent
    {
        private readonly CardTransactionModel cardTransaction;

        public CardTransactionCreatedDomainEvent(CardTransactionModel model)
        {
            cardTransaction = model;
        }

        public int TransactionId => cardTransaction.Id;

        public int IssuedCardId => cardTransaction.IssuedCardId;

        public int BalanceAccountId => cardTransaction.BalanceAccountId;

        /// <summary>
        /// Nullable, so handlers must cope with a transaction that has no received date.
        /// </summary>
        public DateTime? ReceivedOn => cardTransaction.ReceivedDate;
    }
}
