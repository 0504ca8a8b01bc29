/*
 * Raised when card issuing is not configured, with a fixed message and no arguments.
 */
using obsario.Exceptions;

namespace obsario.Model.Exceptions.CardIssuing
{
    public sealed class CardIssuingConfigurationException : obsarioException
    {
        public CardIssuingConfigurationException()
            : base("ADYEN IS NOT CONFIGURED")
        {

        }
    }
}
