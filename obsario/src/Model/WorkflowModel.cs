/*
 * A synced workflow per account, with its approval order flags, master type, trad code and steps.
 * The sync condition selects rows by the {AccountID} placeholder, and RegisterDependantEntity
 * names WorkflowStepModel as a dependent type. Steps, Name and IsUsed carry no sync attribute, so
 * only the marked fields take part in sync.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SyncInitialCondition("AccountID = {AccountID}")]
    [SyncEntity]
    [RegisterDependantEntity(typeof(WorkflowStepModel))]
    public class WorkflowModel: obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }
        [SyncEntityField]
        public Boolean? ApproveBeforeAccounting { get; set; }
        [SyncEntityField]
        public Boolean? ApproveBeforeCheck { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeValeurModel))]
        public int? AxeValeurID { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public Int32 ID { get; set; }
        [SyncEntityField]
        public string ReportMasterType { get; set; }
        [SyncEntityField]
        public string TradCode { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }

        /// <summary>
        /// Not synced from here; each WorkflowStepModel links back through its own WorkflowID.
        /// </summary>
        public List<WorkflowStepModel> Steps { get; set; }
        public string Name { get; set; }

        public bool IsUsed { get; set; }
    }
}
