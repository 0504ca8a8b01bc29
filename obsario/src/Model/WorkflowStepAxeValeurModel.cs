/*
 * Ties a workflow step to an axe value, a user or a custom workflow axe, by IDs and by loaded
 * objects.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    public class WorkflowStepAxeValeurModel: obsarioModel
    {
        public int AxeID { get; set; }

        public int? AxeValeurID { get; set; }
        public int? CustomWorkflowAxeID { get; set; }
        public string CustomWorkflowSpecificCode { get; set; }
        public int ID { get; set; }
        public string Type { get; set; }
        public int? UserID { get; set; }
        public int WorkflowStepID { get; set; }
        
        public AxeValeurModel AxeValeur { get; set; }
        public UserModel UserModel { get; set; }
        public AxeModel CustomWorkflowAxeModel { get; set; }
        
        
        /// <summary>
        /// True for type "SupplierCustomWorkflow", or for "SpecAxeCustomWorkflow" with specific
        /// code "Supplier"; comparisons are exact, so any other case or null gives false.
        /// </summary>
        public Boolean IsSupplierNeeded()
        {
            if (this.Type == "SupplierCustomWorkflow")
                return true;
            else if (this.Type == "SpecAxeCustomWorkflow" &&
                    this.CustomWorkflowSpecificCode == "Supplier")
                    return true;
            return false;
        }
    }
}
