using obsario.Services;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// The receipt probating trace is kept by the server; the mobile app records nothing.
    /// </summary>
    public class EmptyProbatingTrace : IProbatingTracer
    {
        public void Trace(int? accountID, int? userID, string documentID, LogPhase phase, string message)
        {
            // Nothing to record on the device: the server writes the probating trail on upload.
        }
    }
}
