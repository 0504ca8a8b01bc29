/*
 * Base exception for the application that adds an error code, an optional translation code and
 * replacement values for the translated text to the standard Exception. Constructors that take a
 * translation code set the base message to "Oops! (n)", where n is the code's integer value. The
 * code-only constructor keeps the default Exception message.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Exceptions
{
    [SkipTypeScriptGeneration]
    public class obsarioException : Exception
    {
        public obsarioErrorCode ErrorCode { get; set; }
        public string MessageTradCode { get; set; }
        public Dictionary<string, string> ReplacementValues { get; set; }
        /// <summary>
        /// No constructor here sets this flag.
        /// </summary>
        public bool AppTradCode { get; set; }

        public obsarioException() : base() { }
        public obsarioException(string message) : base(message) { }
        public obsarioException(string message, System.Exception inner) : base(message, inner) { }

        public obsarioException(obsarioErrorCode errorCode)
        {
            ErrorCode = errorCode;
        }

        public obsarioException(obsarioErrorCode errorCode, string tradCode) : base($"Oops! ({(int)errorCode})")
        {
            ErrorCode = errorCode;
            MessageTradCode = tradCode;
        }

        public obsarioException(obsarioErrorCode errorCode, string tradCode, Dictionary<string, string> replacementValues) : base($"Oops! ({(int)errorCode})")
        {
            ErrorCode = errorCode;
            MessageTradCode = tradCode;
            ReplacementValues = replacementValues;
        }
    }
}
