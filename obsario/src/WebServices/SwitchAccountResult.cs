/*
 * Result of an account switch, carrying an optional auth token alongside the base success flag and
 * error details.
 */
using obsario.Attributes;
using obsario.Exceptions;

namespace obsario.WebServices
{
    [SkipTypeScriptGeneration]
    public class SwitchAccountResult : WebServiceResult
    {
        public AuthTokenResult? AuthToken { get; set; }

        /// <summary>
        /// The base parameterless constructor marks the result as successful.
        /// </summary>
        public SwitchAccountResult()
        {
        }

        /// <summary>
        /// Leaves AuthToken null; the base constructor records the error code and message.
        /// </summary>
        public SwitchAccountResult(obsarioErrorCode errorCode, string errorMessage) : base(errorCode, errorMessage)
        {
        }
    }
}
