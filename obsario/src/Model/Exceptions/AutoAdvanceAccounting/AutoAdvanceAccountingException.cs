/*
 * Carries the outcome of a failed automatic advance accounting run. The exception can hold a list
 * of structured errors and a list of file notifications next to its message. Each error pairs a
 * translation code and a message with string parameters.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model.Exceptions.AutoAdvanceAccounting
{
    /// <summary>
    /// Each error keeps its translation code, message and parameter list as separate settable
    /// values instead of a single formatted string.
    /// </summary>
    public class AdvanceAccountingError
    {
        public string TradCode { get; set; }

        public string Message { get; set; }

        public List<string> Params { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class AutoAdvanceAccountingException : Exception
    {
        public List<AccountingExportFileNotificationModel> Notifications { get; set; }
        public List<AdvanceAccountingError> Errors { get; set; }

        public AutoAdvanceAccountingException()
            : base() { }
        public AutoAdvanceAccountingException(string message)
            : base(message) { }
        /// <summary>
        /// Only this constructor fills Errors and Notifications; the other two leave both lists
        /// null.
        /// </summary>
        public AutoAdvanceAccountingException(string message, List<AdvanceAccountingError> errors, List<AccountingExportFileNotificationModel> notifications)
            : base(message) 
        {
            if (notifications != null)
            {
                Notifications = notifications;
            }
            if (errors != null)
            {
                Errors = errors;
            }
        }
    }
}
