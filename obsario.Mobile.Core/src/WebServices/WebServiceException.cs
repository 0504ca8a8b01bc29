using obsario.Exceptions;
using obsario.WebServices;

namespace obsario.Mobile.Core.WebServices
{
    /// <summary>
    /// A Services API call answered with Success = false; SyncResult keeps the server's answer for
    /// the error display.
    /// </summary>
    public class WebServiceException : obsarioException
    {
        public WebServiceException(WebServiceResult syncResult)
            : base(syncResult?.ErrorCode ?? obsarioErrorCode.WsException)
        {
            SyncResult = syncResult;
        }

        public WebServiceResult SyncResult { get; }
    }
}
