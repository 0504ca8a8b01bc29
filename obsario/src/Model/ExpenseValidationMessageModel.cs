/*
 * Declares two sync entities: validation messages attached to an expense, and the key/value
 * parameters of each message. The message class registers the value class as its dependant entity
 * and holds the value rows in MessageValues. Both initial conditions keep only rows for undeleted
 * expenses in undeleted reports whose AffectedUserID equals {UserID}, and both exclude the
 * InvoiceHeader and InvoiceLine expense types. The value condition reaches the expense by joining
 * through ExpenseValidationMessages on the message ID, so a value is selected exactly when its
 * parent message would be.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [Expenses] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] or Expenses.DetailExpenseReportID = ExpenseReports.ID where [Expenses].[ID] = [ExpenseValidationMessages].[ExpenseID] and [Expenses].AffectedUserID = {UserID} and [Expenses].[Deleted] is null and ExpenseType NOT IN ('InvoiceHeader', 'InvoiceLine') and [ExpenseReports].[Deleted] is null)")]
    [RegisterDependantEntity(typeof(ExpenseValidationMessageValueModel))]
    public class ExpenseValidationMessageModel : obsarioModel
    {
        [SyncEntityField]
        public string CategoryTradCode { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public long ID { get; set; }
        [SyncEntityField]
        public string RuleUniqueID { get; set; }
        [SyncEntityField]
        public string TradCode { get; set; }
        [SyncEntityField]
        public string Type { get; set; }
        /// <summary>
        /// This list has no SyncEntityField, and the value rows it holds are synced as their own
        /// entity.
        /// </summary>
        public List<ExpenseValidationMessageValueModel> MessageValues { get; set; }
    }

    /// <summary>
    /// This scope excludes invoice header and line expenses, matching the scope of the parent
    /// message.
    /// </summary>
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [Expenses] inner join [ExpenseValidationMessages] on [ExpenseValidationMessages].[ExpenseID] = [Expenses].[ID] inner join [ExpenseReports] on [ExpenseReports].[ID] = [Expenses].[ExpenseReportID] or Expenses.DetailExpenseReportID = ExpenseReports.ID where [ExpenseValidationMessages].[ID] = [ExpenseValidationMessageValues].[ExpenseValidationMessageID] and [Expenses].AffectedUserID = {UserID} and [Expenses].[Deleted] is null and [Expenses].ExpenseType NOT IN ('InvoiceHeader', 'InvoiceLine') and [ExpenseReports].[Deleted] is null)")]
    public class ExpenseValidationMessageValueModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseValidationMessageModel))]
        public long ExpenseValidationMessageID { get; set; }
        [SyncEntityField]
        public bool? IsTradCode { get; set; }
        /// <summary>
        /// Key is a string and serves as this entity's identifier, whereas the other models here
        /// use numeric IDs.
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public string Key { get; set; }
        [SyncEntityField]
        public string Value { get; set; }
    }
}
