/*
 * Declares workflow configuration and step resolution: reading, saving, deleting and
 * duplicate-checking workflows, and finding those available to a user or tied to an axe. It also
 * turns workflow steps into report validation steps. Conditional and custom steps are resolved
 * against a report's expenses, amount and rate, and separate calls order and filter the results.
 */
using System.Collections.Generic;
using obsario.Model;

namespace obsario.Manager
{
    public interface IWorkflowManager : In2fManager
    {
        ExpenseReportValidationStepModel GetNextReportStep(int id);
        /// <summary>
        /// GetWorkflowSteps is overloaded either by report type, profile, company and master type,
        /// or by workflow ID with optional axe-name and axe-value flags.
        /// </summary>
        List<WorkflowStepModel> GetWorkflowSteps(int reportTypeID, int profileID, int companyID, string reportMasterType);
        List<WorkflowStepModel> GetWorkflowSteps(int wfID, bool withAxeName = false, bool withAxeValues = true);
        bool IsWorkflowAlreadyExist(WorkflowModel workflow, int accountId);
        WorkflowModel GetWorkflow(int ID, bool includeReportTypeChecking = false);
        /// <summary>
        /// GetWorkflow is overloaded by workflow ID with an optional report-type check, or by
        /// report type, profile and company IDs.
        /// </summary>
        WorkflowModel GetWorkflow(int expenseReportTypeID, int userProfileID, int companyID);
        List<WorkflowModel> GetWorkflows();
        void SaveWorkflow(WorkflowModel workflow, List<WorkflowStepModel> steps);
        void DeleteWorkflow(int ID);
        List<WorkflowModel> GetAvailableWorkflows(int userID, string reportMasterType);
        WorkflowModel GetAxeValueWorkflow(int axeValueID, string reportMasterType);
        List<WorkflowModel> GetAxeWorkflows(int axeID);
        List<WorkflowModel> GetWorkflowsUseAxe(int axeID);

        List<WorkflowStepModel> ApplyCustomWorkflowSteps(List<WorkflowStepModel> steps, List<ExpenseModel> reportExpenses, int companyID, string reportMasterType);
        List<WorkflowStepModel> OrderWorkflowStep(List<WorkflowStepModel> steps, WorkflowModel workflow);
        /// <summary>
        /// depth defaults to 0, so callers may omit it.
        /// </summary>
        List<WorkflowStepModel> GetWorkflowStepsFromConditionnalSteps(ExpenseReportModel report, List<ExpenseModel> expenses, WorkflowStepModel step, decimal? reportAmountTtc, decimal rate, int depth = 0);
        ExpenseReportValidationStepModel GetExpenseReportValidationStepModel(WorkflowStepModel step, UserModel user, int reportId, int statusId);
        /// <summary>
        /// kindOfStep is a plain string, so any filter value must match the implementation's
        /// expected text exactly.
        /// </summary>
        List<ExpenseReportValidationStepModel> GetFilteredValidationSteps(List<ExpenseReportValidationStepModel> steps, ExpenseReportValidationStepModel lastStep, string kindOfStep);
        List<WorkflowStepModel> ConvertConditionalStepsForSplit(List<WorkflowStepModel> steps, List<ExpenseModel> expenses, decimal rate);
    }
}
