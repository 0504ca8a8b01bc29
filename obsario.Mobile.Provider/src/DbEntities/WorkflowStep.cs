/*
 * Defines two sqlite-net table rows. WorkflowStep holds a step's order, amount, user and condition
 * settings, and WorkflowStepAxeValeur has a WorkflowStepID field that holds a step's ID.
 */
using obsario.Model;
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("WorkflowSteps")]
    public class WorkflowStep
    {
        /// <summary>
        /// Without AutoIncrement, the ID must be set before insert, and a plain Insert with a
        /// duplicate ID fails.
        /// </summary>
        [PrimaryKey]
        public int ID { get; set; }

        /// <summary>
        /// Nullable columns store NULL when unset, so code that reads them must handle missing
        /// values.
        /// </summary>
        public short? Order { get; set; }
        public decimal? ApplianceAmount { get; set; }
        public string Type { get; set; }
        public int WorkflowID { get; set; }
        public Nullable<long> DeviseID { get; set; }
        public string KindOfStep { get; set; }
        public Nullable<int> UserID { get; set; }
        public string ConditionType { get; set; }
        public bool? Split { get; set; }
        public string ConditionSatisfiedType { get; set; }
        public Nullable<int> ConditionSatisfiedUserID { get; set; }
        /// <summary>
        /// Nullable enum from obsario.Model, written as NULL when no behavior is set.
        /// </summary>
        public AxeValuesConditionBehavior? AxeValuesConditionBehavior { get; set; }
        public string CustomWorkflowSpecificCode { get; set; }
        public Nullable<int> CustomWorkflowAxeID { get; set; }
        public string ConditionSatisfiedCustomWorkflowSpecificCode { get; set; }
        public Nullable<int> ConditionSatisfiedCustomWorkflowAxeID { get; set; }
        public bool? CustomWorkflowAxeSplit { get; set; }
    }

    [Table("WorkflowStepAxeValeurs")]
    public class WorkflowStepAxeValeur
    {
        /// <summary>
        /// Assigned by the caller, as in WorkflowStep.
        /// </summary>
        [PrimaryKey]
        public int ID { get; set; }
        public string Type { get; set; }
        public Nullable<int> UserID { get; set; }
        public int WorkflowStepID { get; set; }
        public Nullable<int> AxeValeurID { get; set; }
        public int AxeID { get; set; }
        public string CustomWorkflowSpecificCode { get; set; }
        public Nullable<int> CustomWorkflowAxeID { get; set; }
    }
}
