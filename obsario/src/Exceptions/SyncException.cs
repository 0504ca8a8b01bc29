/*
 * Signals a synchronisation failure and changes only how the exception prints. ToString leaves out
 * the type name and stack trace and gives the error code name plus the message.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Exceptions
{
    [SkipTypeScriptGeneration]
    public class SyncException : obsarioException
    {
        public SyncException(obsarioErrorCode errorCode) : base(errorCode) { }
        public SyncException() : base() { }
        public SyncException(string message) : base(message) { }
        public SyncException(string message, System.Exception inner) : base(message, inner) { }

        public SyncException(obsarioErrorCode errorCode, string tradCode) : base(errorCode, tradCode) { }
        public SyncException(obsarioErrorCode errorCode, string tradCode, Dictionary<string, string> replacementValues) : base(errorCode, tradCode, replacementValues) { }

        public override string ToString()
        {
            // With the tradCode constructors this gives e.g. "ValidationError => Oops! (n)", where
            // n is the code's integer value.
            return ErrorCode.ToString() + (!string.IsNullOrEmpty(Message) ? " => " + Message : "");
        }
    }
}
