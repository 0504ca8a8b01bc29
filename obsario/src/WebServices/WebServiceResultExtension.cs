/*
 * Extension methods that mark any WebServiceResult as failed and return it as its own type, so an
 * error result can be built and returned in one expression.
 */
using obsario.Exceptions;

namespace obsario.WebServices
{
    public static class WebServiceResultExtension
    {
        /// <summary>
        /// Sets the message, the code and Success = false on the same instance. For example, new
        /// AuthTokenResult().SetError(code, msg) still returns an AuthTokenResult.
        /// </summary>
        public static T SetError<T> (this T ex, obsarioErrorCode errorCode, string errorMessage) where T : WebServiceResult
        {
            ex.ErrorMessage = errorMessage;
            ex.ErrorCode = errorCode;
            ex.Success = false;
            return ex;
        }

        /// <summary>
        /// Same as the other overload, with an empty message.
        /// </summary>
        public static T SetError<T>(this T ex, obsarioErrorCode errorCode) where T : WebServiceResult
        {
            return SetError(ex, errorCode, string.Empty);
        }
    }
}
