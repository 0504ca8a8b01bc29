using System.Collections.Generic;

namespace OBSARIO.RelayedAuthorization.Contracts
{
    /// <summary>
    /// Holds an instrument identifier with its usage rules; the properties can be set and
    /// read back.
    /// </summary>
    public class PaymentInstrumentRulesRequest
    {
        private string _payemntInstrumentId = string.Empty;
        public string PaymentInstrumentId { get => _payemntInstrumentId; set => _payemntInstrumentId = value; }

        /// <summary>
        /// Starts as an empty list, so an unset rule list stays empty rather than null.
        /// </summary>
        private List<Rules> _rules = new();
        public List<Rules> Rules { get => _rules; set => _rules = value; }
    }
}
