/*
 * Declares one trace method taking optional account and user IDs, a document ID, a phase and a
 * message.
 */
using System;

namespace obsario.Services
{
    public interface IProbatingTrace
    {
        void Trace(Nullable<int> accountID, Nullable<int> userID, string documentID, LogPhase phase, string message);
    }
}
