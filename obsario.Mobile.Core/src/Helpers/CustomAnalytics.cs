/*
 * Holds the string names used for analytics events and their action values, and builds the
 * parameter dictionary that carries one action under the shared Action key.
 */
using System;
using System.Collections.Generic;

namespace obsario.Mobile.Core.Helpers
{
    public static class CustomAnalytics
    {
        public static class Events
        {
            public const string OCR = "OCR";
            public const string ExpensePending = "ExpensePending";
            public const string Login = "login";
            public const string SignUp = "sign_up";
        }

        /// <summary>
        /// Key under which CreateActionParam stores the action value, so an action is read back
        /// under "action".
        /// </summary>
        public const string Action = "action";

        public static class Actions
        {
            public const string CanceledByUser = "canceled_by_user";
            public const string Faulted = "faulted";
            public const string Exception = "exception";
            public const string OcrProcessing = "processing";
            public const string OcrSuccessAmount = "success.amount";
            public const string OcrSuccessDate = "success.date";
            public const string OcrCorrectDescription = "correction.description";
            public const string OcrCorrectAmount = "correction.amount";
            public const string OcrCorrectDate = "correction.date";
            public const string OcrCorrectTaxe = "correction.taxe";
        }

        /// <summary>
        /// Returns a new dictionary on each call holding a single entry; for example,
        /// Actions.Faulted gives {"action": "faulted"}. Callers may add further entries to it.
        /// </summary>
        public static Dictionary<string, string> CreateActionParam(string param)
        {
            var paramDict = new Dictionary<string, string>();
            paramDict.Add(Action, param);
            return paramDict;
        }
    }
}
