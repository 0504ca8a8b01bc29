/*
 * One synced step of a workflow: its Type, condition fields, the type and axe or user used when
 * the condition is satisfied, order and split flags. Type strings drive the helpers:
 * "SupplierCustomWorkflow" is read as a specific-axe step with code "Supplier", which
 * GetCustomWorkflowSpecificCode and IsSupplierNeeded both apply. The static builders each return a
 * one-step list for a new approval step.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// Selects steps whose WorkflowID points to a Workflows row with AccountID equal to
    /// {AccountID}, so steps follow their workflow's account.
    /// </summary>
    [SyncInitialCondition("exists (select * from [Workflows] where [ID] = [WorkflowSteps].[WorkflowID] and AccountID = {AccountID})")]
    [SyncEntity]
    public class WorkflowStepModel : obsarioModel
    {
        [SyncEntityField]
        public decimal? ApplianceAmount { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeModel))]
        public int? ConditionSatisfiedCustomWorkflowAxeID { get; set; }
        [SyncEntityField]
        public string ConditionSatisfiedCustomWorkflowSpecificCode { get; set; }
        [SyncEntityField]
        public string ConditionSatisfiedType { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? ConditionSatisfiedUserID { get; set; }
        [SyncEntityField]
        public string ConditionType { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeModel))]
        public int? CustomWorkflowAxeID { get; set; }
        [SyncEntityField]
        public bool? CustomWorkflowAxeSplit { get; set; }
        [SyncEntityField]
        public string CustomWorkflowSpecificCode { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long? DeviseID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public string KindOfStep { get; set; }
        /// <summary>
        /// Nullable short; the builders set 0 for the single step they create.
        /// </summary>
        [SyncEntityField]
        public short? Order { get; set; }
        [SyncEntityField]
        public bool? Split { get; set; }
        [SyncEntityField]
        public string Type { get; set; }
        [SyncEntityField]
        public int? UserID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(WorkflowModel))]
        public int WorkflowID { get; set; }

        /// <summary>
        /// Fields from here down carry no sync attributes.
        /// </summary>
        public string UserName { get; set; }
        public string ApplianceAmountText { get; set; }
        public List<WorkflowStepAxeValeurModel> AxeValues { get; set; }
        public int? CountAxeValues { get; set; }
        public string ElseUserName { get; set; }
        public string ImportMode { get; set; }
        public bool? DoNotSaveValues { get; set; }



        public WorkflowModel WorkflowModel { get; set; }
        
        
        public AxeValuesConditionBehavior? AxeValuesConditionBehavior { get; set; }
        public AxeModel CustomWorkflowAxeModel { get; set; }
        public AxeModel ConditionSatisfiedCustomWorkflowAxeModel { get; set; }

        /// <summary>
        /// True for "SpecAxeCustomWorkflow" or "AxeCustomWorkflow"; "SupplierCustomWorkflow" is not
        /// included, see IsLegacySupplierCustomWorkflow.
        /// </summary>
        public Boolean IsAxeCustomWorkflow()
        {
            return this.Type == "SpecAxeCustomWorkflow" ||
                        this.Type == "AxeCustomWorkflow";
        }

        public Boolean IsLegacySupplierCustomWorkflow()
        {
            return this.Type == "SupplierCustomWorkflow";
        }

        /// <summary>
        /// Maps "SupplierCustomWorkflow" to "Supplier" so callers see one code whatever the type;
        /// otherwise returns the stored code, which may be null.
        /// </summary>
        public string GetCustomWorkflowSpecificCode() 
        {
            if (this.Type == "SupplierCustomWorkflow")
                return "Supplier";
            return this.CustomWorkflowSpecificCode;
        }

        /// <summary>
        /// Checks both Type and ConditionSatisfiedType. Example: Type "AxeCustomWorkflow" with
        /// ConditionSatisfiedType "SpecAxeCustomWorkflow" and
        /// ConditionSatisfiedCustomWorkflowSpecificCode "Supplier" gives true through
        /// exemptionContainsSupplier.
        /// </summary>
        public Boolean IsSupplierNeeded()
        {
            if (this.Type == "SupplierCustomWorkflow" ||
                this.ConditionSatisfiedType == "SupplierCustomWorkflow")
                return true;

            var approbatorContainsSupplier = this.Type == "SpecAxeCustomWorkflow" &&
                                            this.CustomWorkflowSpecificCode == "Supplier";
            var exemptionContainsSupplier = this.ConditionSatisfiedType == "SpecAxeCustomWorkflow" &&
                                                this.ConditionSatisfiedCustomWorkflowSpecificCode == "Supplier";

            return approbatorContainsSupplier || exemptionContainsSupplier;
        }

        /// <summary>
        /// Builds a list with one step with ID 0 and WorkflowID 0, kind "Approval", order 0, import
        /// mode "manual", inclusive axe behavior and an empty axe list; type and deviseID come from
        /// the caller.
        /// </summary>
        public static List<WorkflowStepModel> GetBasicWorkflowStep(string type, long deviseID)
        {
            var res = new List<WorkflowStepModel>();
            res.Add(new WorkflowStepModel { AxeValues = new List<WorkflowStepAxeValeurModel>(), AxeValuesConditionBehavior = obsario.Model.AxeValuesConditionBehavior.Inclusive, DeviseID = deviseID, ID = 0, ImportMode = "manual", KindOfStep = "Approval", Order = 0, Type = type, WorkflowID = 0 });

            return res;
        }

        /// <summary>
        /// Same shape as GetBasicWorkflowStep, with Type "SpecificManager" and UserID set to
        /// userID.
        /// </summary>
        public static List<WorkflowStepModel> GetSpecificManagerStep(int userID, long deviseID)
        {
            var res = new List<WorkflowStepModel>();
            res.Add(new WorkflowStepModel { AxeValues = new List<WorkflowStepAxeValeurModel>(), AxeValuesConditionBehavior = obsario.Model.AxeValuesConditionBehavior.Inclusive, DeviseID = deviseID, ID = 0, ImportMode = "manual", KindOfStep = "Approval", Order = 0, Type = "SpecificManager", WorkflowID = 0, UserID = userID });

            return res;
        }
    }
}
