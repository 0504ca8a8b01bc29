/*
 * Copies an exception's type name, message, stack trace, source and inner exceptions into plain
 * settable properties that JSON can write and read back.
 */
using System;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// The parts of an exception a trace keeps, in a form JSON can write.
    /// </summary>
    public class SerializableException
    {
        /// <summary>
        /// Needed so JSON can create the object before filling its properties.
        /// </summary>
        public SerializableException()
        {
        }

        /// <summary>
        /// A null exception throws NullReferenceException. An exception that was never thrown has a
        /// null StackTrace.
        /// </summary>
        public SerializableException(Exception exception)
        {
            Type = exception.GetType().FullName;
            Message = exception.Message;
            StackTrace = exception.StackTrace;
            Source = exception.Source;
            // Recursion copies the whole inner chain; for an AggregateException only its first
            // inner exception is kept.
            if (exception.InnerException != null)
                InnerException = new SerializableException(exception.InnerException);
        }

        public string Type { get; set; }

        public string Message { get; set; }

        public string StackTrace { get; set; }

        public string Source { get; set; }

        public SerializableException InnerException { get; set; }
    }
}
