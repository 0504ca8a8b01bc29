/*
 * Links an expense report type to a workflow for one user profile within one company. The sync
 * condition keeps only rows whose CompanyID matches the {CompanyID} placeholder.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SyncEntity, SyncInitialCondition("CompanyID = {CompanyID}")]
    public class ExpenseReportTypeWfProfileModel : obsarioModel
    {
        [SyncEntityField, SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int ExpenseReportTypeID { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(UserProfileModel))]
        public int UserProfileID { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(WorkflowModel))]
        public int WorkflowID { get; set; }

        /// <summary>
        /// These company, profile, workflow and country details, along with the Workflow object,
        /// are not sync fields. The synced row is just the IDs and CreationDate above.
        /// </summary>
        public string CompanyName { get; set; }

        public string ProfileTradCode { get; set; }

        public string WorkflowTradCode { get; set; }

        public string CompanyCountryFlag { get; set; }

        public int CompanyCountryID { get; set; }

        public int AccountID { get; set; }

        public WorkflowModel Workflow { get; set; }
    }
}
