using System;

namespace OBSARIO.RelayedAuthorization.Contracts
{
    /// <summary>
    /// Holds a single external transaction for an instrument, with its date and reference account.
    /// </summary>
    public class PaymentInstrumentTransactionRequest
    {
        private string _payemntInstrumentId = string.Empty;
        public string PaymentInstrumentId { set => _payemntInstrumentId = value; }

        private string _externalTransactionId = string.Empty;
        public string ExternalTransactionId { set => _externalTransactionId = value; }

        /// <summary>
        /// If never set, this keeps default(DateTime), which is 0001-01-01 00:00:00.
        /// </summary>
        private DateTime _transactionDate;
        public DateTime TransactionDate { set => _transactionDate = value; }

        /// <summary>
        /// If never set, this stays Guid.Empty.
        /// </summary>
        private Guid _referenceAccountId;
        public Guid ReferenceAccountId { set => _referenceAccountId = value; }
    }
}
