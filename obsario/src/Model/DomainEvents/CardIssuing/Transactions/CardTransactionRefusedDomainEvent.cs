/*
 * Signals a refused card transaction. It exposes its IDs, its received date and the refusal
 * reason, and tells whether it came from adyen. Every value is read from the wrapped transaction
 * model.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.DomainEvents.CardIssuing.Transactions
{
    [SkipTypeScriptGeneration]
    public class CardTransactionRefusedDomainEvent : BaseDomainEvent
    {
        private readonly CardTransactionModel cardTransaction;

        public CardTransactionRefusedDomainEvent(CardTransactionModel model)
        {
            cardTransaction = model;
        }

        public int TransactionId => cardTransaction.Id;

        public int IssuedCardId => cardTransaction.IssuedCardId;

        public int BalanceAccountId => cardTransaction.BalanceAccountId;

        public DateTime? ReceivedOn => cardTransaction.ReceivedDate;

        public string RefusalReason => cardTransaction.RefusalReason;

        /// <summary>
        /// Uses the static string.Equals ignoring case, so "Adyen" gives true and a null Source
        /// gives false without throwing.
        /// </summary>
        public bool IsAdyen => string.Equals(cardTransaction.Source, "adyen", StringComparison.OrdinalIgnoreCase);
    }
}
