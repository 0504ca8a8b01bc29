/*
 * Reports an issued card configuration that broke a named rule, and holds the rule codes as
 * constants.
 */
using obsario.Exceptions;

namespace obsario.Model.Exceptions.CardIssuing
{
    public class InvalidIssuedCardConfigurationException : obsarioException
    {
        public const string InternetPaymentNotAllowed = "CARD_ISSUING_INTERNET_PAYMENT_NOT_ALLOWED";

        /// <summary>
        /// The message prefixes the rule name: passing InternetPaymentNotAllowed yields "Invalid
        /// IssuedCardConfiguration: CARD_ISSUING_INTERNET_PAYMENT_NOT_ALLOWED".
        /// </summary>
        public InvalidIssuedCardConfigurationException(string ruleName)
            : base("Invalid IssuedCardConfiguration: " + ruleName) 
        { }

        public const string CardIsAlreadyActivated = "CARD_ISSUING_CONFIGURATION_ALREADY_SETTED_UP";
    }
}
