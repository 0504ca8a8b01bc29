/*
 * Holds, for one expense report type, a month number with start and end day values for submission.
 * Rows sync only when the type has a workflow profile for the {CompanyID} placeholder, the same
 * test ExpenseReportTypeModel uses.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity, SyncInitialCondition("exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypesSubmissionPeriodAlloweds].[ExpenseReportTypeID] and wfp.CompanyID = {CompanyID})")]
    public class ExpenseReportTypesSubmissionPeriodAllowedModel : obsarioModel
    {
        [SyncEntityField, SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int ExpenseReportTypeID { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; }

        /// <summary>
        /// No range is checked here on the month or day values.
        /// </summary>
        [SyncEntityField]
        public short MonthNumber { get; set; }

        [SyncEntityField]
        public short SubmissionPeriodEndDayIncluded { get; set; }

        [SyncEntityField]
        public short SubmissionPeriodStartDayIncluded { get; set; }
    }
}
