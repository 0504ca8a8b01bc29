/*
 * Collects per-field validation errors in one exception built fluently, e.g. new
 * ValidationException().AddError(f, k, m).AddError(...). Each AddError call appends one entry and
 * returns the same instance.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Exceptions
{
    [SkipTypeScriptGeneration]
    public class ValidationException : obsarioException
    {
        public List<ValidationError> Errors { get; set; }

        /// <summary>
        /// Only this constructor creates the Errors list and presets the ValidationError code. The
        /// other constructors leave Errors null, so a list must be assigned before AddError is
        /// called.
        /// </summary>
        public ValidationException() : base(obsarioErrorCode.ValidationError)
        {
            Errors = new List<ValidationError>();
        }
        public ValidationException(string message) : base(message) { }
        public ValidationException(string message, System.Exception inner) : base(message, inner) { }

        public ValidationException(obsarioErrorCode errorCode) : base(errorCode) { }
        public ValidationException(obsarioErrorCode errorCode, string tradCode) : base(errorCode, tradCode) { }
        public ValidationException(obsarioErrorCode errorCode, string tradCode, Dictionary<string, string> replacementValues) : base(errorCode, tradCode, replacementValues) { }

        public ValidationException AddError(string field, string key, string message)
        {
            Errors.Add(new ValidationError { Field = field, Key = key, Message = message });
            return this;
        }
    }
}
