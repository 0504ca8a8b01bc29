/*
 * Groups a list of transactions under one payment instrument identifier and one reference account,
 * each exposed as a get/set property.
 */
using System;
using System.Collections.Generic;

namespace OBSARIO.RelayedAuthorization.Contracts
{
    public class PaymentInstrumentTransactionsRequest
    {
        private string _payemntInstrumentId = string.Empty;
        public string PaymentInstrumentId { get => _payemntInstrumentId; set => _payemntInstrumentId = value; }

        private Guid _referenceAccountId;
        public Guid ReferenceAccountId { get => _referenceAccountId; set => _referenceAccountId = value; }

        /// <summary>
        /// Starts as an empty list, so reading Transactions on a new instance gives zero entries.
        /// </summary>
        private List<RelayedTransactions> _transactions = new();
        public List<RelayedTransactions> Transactions { get => _transactions; set => _transactions = value; }


    }
}
