/*
 * Reports why an expense report could not be submitted, as an obsarioException. Either of the two
 * specific constructors sets the ValidationError code and the EXPENSE_REPORT_ERROR_CANT_SUBMIT
 * translation code. One records the results of the report checks (incomplete count, blocking
 * alert, vehicles, bank info) and the other the list of rejected expenses. The remaining
 * constructors forward to the base class.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;
using obsario.Model;


namespace obsario.Exceptions
{
    [SkipTypeScriptGeneration]
    public class ReportCheckException : obsarioException
    {
        public int? BlockingAlert { get; set; }
        public int IncompleteCount { get; set; }
        public bool N2Set { get; set; }
        public List<string> Vehicles { get; set; }
        /// <summary>
        /// No constructor here sets this, so a thrower must assign it directly.
        /// </summary>
        public List<string> VehiclesWithoutRegistration { get; set; }
        public int? DatesSup { get; set; }
        public bool MissingBankInfo { get; set; }
        public List<ExpenseModel> RejectedExpenses { get; set; }

        public ReportCheckException() : base() { }

        public ReportCheckException(string message) : base(message) { }
        public ReportCheckException(string message, System.Exception innerException) : base(message, innerException) { }

        public ReportCheckException(int incompleteCount, int? blockingAlert, bool n2Set, List<string> vehicles, int? datesSup, bool missingBankInfo) : base(obsarioErrorCode.ValidationError, "EXPENSE_REPORT_ERROR_CANT_SUBMIT")
        {
            IncompleteCount = incompleteCount;
            BlockingAlert = blockingAlert;
            N2Set = n2Set;
            Vehicles = vehicles;
            DatesSup = datesSup;
            MissingBankInfo = missingBankInfo;
        }

        /// <summary>
        /// Leaves the check-result fields at their defaults (zero, false, null), so a catcher can
        /// tell this case apart by RejectedExpenses being non-null.
        /// </summary>
        public ReportCheckException(List<ExpenseModel> rejectedExpenses) : base(obsarioErrorCode.ValidationError, "EXPENSE_REPORT_ERROR_CANT_SUBMIT")
        {
            RejectedExpenses = rejectedExpenses;
        }

        public ReportCheckException(obsarioErrorCode errorCode) : base(errorCode) { }
        public ReportCheckException(obsarioErrorCode errorCode, string tradCode) : base(errorCode, tradCode) { }
        public ReportCheckException(obsarioErrorCode errorCode, string tradCode, Dictionary<string, string> replacementValues) : base(errorCode, tradCode, replacementValues) { }
    }
}
