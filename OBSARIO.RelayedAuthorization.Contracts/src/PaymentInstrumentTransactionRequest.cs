/*
 * Carries a single transaction for one payment instrument as get/set properties over backing
 * fields, with an external identifier, date and reference account.
 */
using System;

namespace OBSARIO.RelayedAuthorization.Contracts
{
    public class PaymentInstrumentTransactionRequest
    {
        private string _payemntInstrumentId = string.Empty;
        public string PaymentInstrumentId { get => _payemntInstrumentId; set => _payemntInstrumentId = value; }

        private string _externalTransactionId = string.Empty;
        public string ExternalTransactionId { get => _externalTransactionId; set => _externalTransactionId = value; }

        /// <summary>
        /// Left unset, this date stays DateTime.MinValue and the account Guid stays Guid.Empty.
        /// </summary>
        private DateTime _transactionDate;
        public DateTime TransactionDate { get => _transactionDate; set => _transactionDate = value; }

        private Guid _referenceAccountId;
        public Guid ReferenceAccountId { get => _referenceAccountId; set => _referenceAccountId = value; }
    }
}
