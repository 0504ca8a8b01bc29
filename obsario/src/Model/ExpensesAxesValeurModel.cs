/*
 * Describes a synced analytic-axis value on an expense. It links an AxeModel, an optional
 * AxeValeurModel and an ExpenseModel, and it keeps free text in Value. The initial condition is
 * the same as for validation messages: it covers the user's undeleted expenses in undeleted
 * reports and excludes invoice header and line types. DateTimeValue reads Value as a date and is
 * recomputed on each access.
 */
using obsario.Attributes;
using System;
using System.Globalization;
using System.Linq;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [Expenses] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] or Expenses.DetailExpenseReportID = ExpenseReports.ID where [Expenses].[ID] = [ExpensesAxesValeurs].[ExpenseID] and [Expenses].AffectedUserID = {UserID} and [Expenses].[Deleted] is null and ExpenseType NOT IN ('InvoiceHeader', 'InvoiceLine') and [ExpenseReports].[Deleted] is null)")]
    public class ExpensesAxesValeurModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeModel))]
        public int AxeID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeValeurModel))]
        public int? AxeValeurID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public long ID { get; set; }
        [SyncEntityField]
        public string Value { get; set; }
        /// <summary>
        /// ExtraLabel and AxeModel have no sync attributes and travel alongside the synced fields.
        /// </summary>
        public string ExtraLabel { get; set; }
        public AxeModel AxeModel { get; set; }
        /// <summary>
        /// Returns null when Value is not a date in the exact format, so callers must handle a
        /// missing date even when Value is set.
        /// </summary>
        public DateTime? DateTimeValue
        {
            get
            {
                return parseFromFrenchFormat();
            }
        }
        DateTime? parseFromFrenchFormat()
        {
            DateTime dateTimeValue;
            // The exact pattern dd/MM/yyyy with DateTimeStyles.None requires two-digit day and
            // month, a four-digit year, slashes and no surrounding spaces. A day written with one
            // digit fails, and a null Value also fails, so both yield null.
            if (DateTime.TryParseExact(Value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTimeValue))
            {
                return dateTimeValue;
            }
            return null;
        }
    }
}
