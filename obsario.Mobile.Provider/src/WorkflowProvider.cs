/*
 * Reads workflow steps from the local SQLite database. Both GetSteps overloads query the
 * WorkflowStep table filtered to one workflow and sorted by Order, then map the rows to
 * WorkflowStepModel through DefaultMapper. The three-argument overload first looks up the workflow
 * ID in ExpenseReportTypeWfProfile; if several rows match the report type, company and profile,
 * FirstOrDefault takes the first one the query returns. The injected dbProvider is the only shared
 * state, and its Get() supplies the connection for every query. Every other public method throws
 * NotImplementedException.
 */
using ZendaNoFramework;
using obsario.Common;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using obsario.Resources;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Provider
{
    public class WorkflowProvider : SqlBaseProvider, IWorkflowProvider
    {
        /// <summary>
        /// Filled through the InjectField attribute rather than a constructor; if injection has not
        /// run it is null, and any step query throws NullReferenceException.
        /// </summary>
        [InjectField]
        IDbProvider dbProvider;

        public void Delete(int ID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for any ID, so workflow headers can't be read through this provider; only steps
        /// can.
        /// </summary>
        public WorkflowModel Get(int ID, bool includeReportTypeChecking = false)
        {
            throw new NotImplementedException();
        }

        public List<WorkflowModel> GetList()
        {
            throw new NotImplementedException();
        }

        public List<WorkflowModel> GetList(int limit, int start)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a sqlite-net query on WorkflowStep filtered to one workflow and sorted by
        /// ascending Order, then runs it with ToList; a workflow ID with no steps gives an empty
        /// list.
        /// </summary>
        private List<WorkflowStep> getDbSteps(int wfID)
        {
            return dbProvider.Get().Table<WorkflowStep>()
                .Where(s => s.WorkflowID == wfID)
                .OrderBy(s => s.Order)
                .ToList();
        }

        public bool IsAlreadyExist(WorkflowModel workflow, int accountId)
        {
            throw new NotImplementedException();
        }

        public void PreventTradCollisions(int accountId, IEnumerable<TraductionModel> trads, int workflowID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the steps of workflow wfID in Order sequence: for example, rows stored with
        /// Order 3, 1, 2 come back as 1, 2, 3.
        /// </summary>
        public List<WorkflowStepModel> GetSteps(int wfID, bool withAxeName = false, bool withAxeValues = true)
        {
            // getDbSteps already filters and sorts, so this overload only adds the mapping.
            var steps = getDbSteps(wfID);
            // ToList materializes the mapped sequence into a new List<WorkflowStepModel> for the
            // caller.
            return DefaultMapper.Mapper.MapToWorkflowStepModel(steps).ToList();
        }

        public bool IsInUse(int ID)
        {
            throw new NotImplementedException();
        }

        public void Save(WorkflowModel workflow, List<WorkflowStepModel> steps, bool saveChanges = true)
        {
            throw new NotImplementedException();
        }

        //Nouvelle version de la méthode GetSteps qui utilise le WorkflowID défini dans la table d'association ReportTypeWf
        public List<WorkflowStepModel> GetSteps(int reportTypeID, int profileID, int companyID)
        {
            //Step 1 : récupérer le workflowID associé à ReportTypeID dans la table d'association
            int wID = dbProvider.Get().Table<ExpenseReportTypeWfProfile>().Where(wfp => wfp.ExpenseReportTypeID == reportTypeID && wfp.CompanyID == companyID && wfp.UserProfileID == profileID).FirstOrDefault()?.WorkflowID ?? 0;

            //Step 2 : récupérer tous les steps (WorkflowStepModel) associés au WorkflowID
            List<WorkflowStepModel> steps = new List<WorkflowStepModel>();
            // Like getDbSteps, this query sorts by Order so the approval chain is walked in sequence.
            var dWorkflowSteps = dbProvider.Get().Table<WorkflowStep>().Where(ws => ws.WorkflowID == wID).OrderBy(ws => ws.Order);
            // The WorkflowStep query runs only when this loop starts enumerating it, because Where
            // and OrderBy only build the SQL.
            foreach (var dWorkflowStep in dWorkflowSteps)
            {
                // Maps one row at a time with the single-row overload; since rows arrive sorted,
                // steps[0] holds the lowest Order, e.g. steps with Order 2 and 1 end up as Order 1
                // first.
                WorkflowStepModel workflowStepModel = DefaultMapper.Mapper.MapToWorkflowStepModel(dWorkflowStep);
                steps.Add(workflowStepModel);
            }

            // Empty list when the workflow has no steps, or when no ReportTypeWf row names one
            // (wID is then 0, as for a row that names no workflow).
            return steps;
        }

        public WorkflowModel Get(int expenseReportTypeID, int userProfileID, int companyID)
        {
            throw new NotImplementedException();
        }

        public List<WorkflowModel> GetAvailableWorkflows(int userID, string reportMasterType)
        {
            throw new NotImplementedException();
        }

        public void DeleteWorkflowStepAxeValeur(int workflowStepAxeValeurId, bool saveChanges = true)
        {
            throw new NotImplementedException();
        }

        public int CountValuesForWorkflowStep(int axeID, int workflowStepID)
        {
            throw new NotImplementedException();
        }

        public List<WorkflowStepAxeValeurModel> GetWorkflowStepAxeValeurs(int wfStepID, bool loadAxes = false)
        {
            throw new NotImplementedException();
        }

        public void Save(WorkflowModel workflow, List<WorkflowStepModel> steps, List<int> stepsToRemove)
        {
            throw new NotImplementedException();
        }

        public WorkflowModel Get(string uuid)
        {
            throw new NotImplementedException();
        }

        public WorkflowModel GetAxeValueWorkflow(int axeValueID, string reportMasterType)
        {
            throw new NotImplementedException();
        }

        public List<WorkflowModel> GetAxeWorkflows(int axeID)
        {
            throw new NotImplementedException();
        }

        public List<WorkflowModel> GetWorkflowsUseAxe(int axeID)
        {
            throw new NotImplementedException();
        }

        public WorkflowStepModel GetStep(int workflowStepId, bool withAxeName = false, bool withAxeValues = true)
        {
            throw new NotImplementedException();
        }

        public WorkflowStepAxeValeurModel Save(WorkflowStepAxeValeurModel model)
        {
            throw new NotImplementedException();
        }

        public WorkflowStepModel Save(WorkflowStepModel step)
        {
            throw new NotImplementedException();
        }

        public bool DeleteWorkflowStepAxeValeur(int ID)
        {
            throw new NotImplementedException();
        }
    }
}
