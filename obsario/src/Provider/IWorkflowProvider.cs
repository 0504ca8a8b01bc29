/*
 * Declares workflow storage. A WorkflowModel can be fetched by ID, by uuid, by axe value or by a
 * report type, profile and company triple, and workflow lists can be paged. The interface also
 * reads and saves steps and their axe values, and checks for use, duplicates and translation
 * collisions.
 */
namespace obsario.Provider
{
	using System.Collections.Generic;

	using obsario.Model;

	public interface IWorkflowProvider
	{
		WorkflowModel Get(int ID, bool includeReportTypeChecking = false);

		WorkflowModel Get(string uuid);
		WorkflowModel GetAxeValueWorkflow(int axeValueID, string reportMasterType);
		List<WorkflowModel> GetAxeWorkflows(int axeID);
    List<WorkflowModel> GetWorkflowsUseAxe(int axeID);

    List<WorkflowModel> GetList();
		/// <summary>
		/// The paged overload takes limit before start.
		/// </summary>
		List<WorkflowModel> GetList(int limit, int start);

		WorkflowStepModel GetStep(int workflowStepId, bool withAxeName = false, bool withAxeValues = true);
		List<WorkflowStepModel> GetSteps(int wfID, bool withAxeName = false, bool withAxeValues = true);

		/// <summary>
		/// This GetSteps overload and Get(int, int, int) below take report type, profile and
		/// company IDs in the same order.
		/// </summary>
		List<WorkflowStepModel> GetSteps(int reportTypeID, int profileID, int companyID);

		/// <summary>
		/// The workflow and its steps are saved together in one call; saveChanges defaults to true.
		/// </summary>
		void Save(WorkflowModel workflow, List<WorkflowStepModel> steps, bool saveChanges = true);
		WorkflowStepAxeValeurModel Save(WorkflowStepAxeValeurModel model);
		WorkflowStepModel Save(WorkflowStepModel step);
		void Delete(int ID);
		bool IsInUse(int ID);
		bool IsAlreadyExist(WorkflowModel workflow, int accountId);
		void PreventTradCollisions(int accountId, IEnumerable<TraductionModel> newTrads, int workflowID);

		List<WorkflowModel> GetAvailableWorkflows(int userID, string reportMasterType);
		WorkflowModel Get(int expenseReportTypeID, int userProfileID, int companyID);
		List<WorkflowStepAxeValeurModel> GetWorkflowStepAxeValeurs(int wfStepID, bool loadAxes = false);
		/// <summary>
		/// DeleteWorkflowStepAxeValeur returns a bool, unlike Delete(int), which returns void.
		/// </summary>
		bool DeleteWorkflowStepAxeValeur(int ID);
	}
}
