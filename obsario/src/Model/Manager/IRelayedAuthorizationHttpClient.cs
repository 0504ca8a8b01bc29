/*
 * HTTP client contract that sends payment-instrument transactions, one at a time or in batches,
 * and rules to relayed authorization, and deletes one or all transactions.
 */
using OBSARIO.RelayedAuthorization.Contracts;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IRelayedAuthorizationHttpClient
    {
        Task SendTransactionAsync(PaymentInstrumentTransactionRequest request);

        Task SendTransactionsAsync(PaymentInstrumentTransactionsRequest request);

        Task DeleteTransactionAsync(PaymentInstrumentTransactionRequest request);

        Task SendRulesAsync(PaymentInstrumentRulesRequest request);

        Task DeleteAllTransactionsAsync(PaymentInstrumentTransactionsRequest request);
    }
}
