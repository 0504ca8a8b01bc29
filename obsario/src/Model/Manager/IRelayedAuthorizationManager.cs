/*
 * Mirrors IRelayedAuthorizationHttpClient but takes domain models: card transactions and
 * unjustified-transaction rules, each paired with a payment instrument id, for sending, removing
 * one transaction, or removing all transactions of that instrument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IRelayedAuthorizationManager
    {
        Task SendTransactionToRelayedAsync(CardTransactionModel cardTransaction, string paymentInstrumentId);

        Task SendTransactionsToRelayedAsync(List<CardTransactionModel> cardTransactions, string paymentInstrumentId);

        Task RemoveTransactionFromRelayedAsync(CardTransactionModel cardTransaction, string paymentInstrumentId);

        Task SendRulesToRelayedAsync(List<IssuedCardUnjustifiedTransactionRuleModel> unJustifiedRules, string paymentInstrumentId);

        Task RemoveAllTransactionsByPaymentInstrumentIdFromRelayedAsync(string paymentInstrumentId);
    }
}
