/*
 * One entry of a transaction list, holding only an external identifier and date; the containing
 * request supplies instrument and account.
 */
using System;

namespace OBSARIO.RelayedAuthorization.Contracts
{
    public class RelayedTransactions
    {
        private string _externalTransactionId = string.Empty;
        public string ExternalTransactionId { get => _externalTransactionId; set => _externalTransactionId= value; }

        private DateTime _transactionDate;
        public DateTime TransactionDate { get => _transactionDate; set => _transactionDate = value; }
    }
}
