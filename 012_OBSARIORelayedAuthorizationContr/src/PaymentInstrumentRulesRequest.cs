using System.Collections.Generic;

namespace OBSARIO.RelayedAuthorization.Contracts
{
    /// <summary>
    /// Holds an instrument identifier with its usage rules; the properties are write-only, so
    /// values can be set but not read back.
    /// </summary>
    public class PaymentInstrumentRulesRequest
    {
        private string _payemntInstrumentId = string.Empty;
        public string PaymentInstrumentId { set => _payemntInstrumentId = value; }

        /// <summary>
        /// Starts as an empty list, so an unset rule list stays empty rather than null.
        /// </summary>
        private List<Rules> _rules = new();
        public List<Rules> Rules { set => _rules = value; }
    }
}
