using obsario.Attributes;
using obsario.Exceptions;

namespace obsario.WebServices
{
    /// <summary>
    /// Default Service result, include basics parameters 
    /// Success -> return true if the invoke has succeeded
    /// ErrorCode -> return a type of error code
    /// ErrorMessage -> the error message attached to the code
    /// </summary>
    [SkipTypeScriptGeneration]
    public class WebServiceResult
    {
        /// <summary>
        /// Return a boolean if the result was success or not
        /// </summary>
        public bool Success { get; set; }
        public obsarioErrorCode? ErrorCode { get; set; }
        public string? ErrorMessage { get; set; }

        /// <summary>
        /// A result built with no arguments reports success.
        /// </summary>
        public WebServiceResult() : this(true)
        {
        }

        public WebServiceResult(bool success)
        {
            Success = success;
        }

        /// <summary>
        /// Passes an empty string rather than null as the message for a code-only error.
        /// </summary>
        public WebServiceResult(obsarioErrorCode errorCode) : this(errorCode, string.Empty)
        {
        }

        public WebServiceResult(obsarioErrorCode errorCode, string errorMessage)
        {
            // This constructor does not assign Success itself and leaves it to SetError.
            this.SetError(errorCode, errorMessage);
        }
    }
}
