/*
 * Declares the expense report operations across their life: creating and naming reports, computing
 * validation steps from workflows, and submitting, validating, rejecting, recalling, transferring
 * and completing reports before accounting them. PrepareSubmit, CalculateValidationSteps and
 * GetValidationSteps produce lists of ExpenseReportValidationStepModel of the same type that the
 * two-argument Submit accepts. Report locking goes through Lock and Unlock.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.QueryOptions;

namespace obsario.Manager
{
    public interface IReportManager : In2fManager
    {
        /// <summary>
        /// Delete has a single-report and a batch form, and both return a list of ints.
        /// </summary>
        List<int> Delete(ReportIDModel report);
        List<int> Delete(IEnumerable<ReportIDModel> reports);
        ExpenseReportModel Get(int id);
        ReportDisplayModel GetModel(int id);
        List<ReportDisplayModel> GetModels(ExpenseReportQueryOptions options);
        List<ReportDisplayModel> GetValidatedMissionOrderModels(int userID);
        string GetNextReference(int reportID);
        void Save(ExpenseReportModel report);
        void SaveInvoice(InvoiceModel invoice);
        ExpenseReportValidationStepModel CreateFirstStep(StatusModel openStatus, int connectedUserID, int? realValidationUserID);
        /// <summary>
        /// newUniqueID is optional, so a status can be set from just the report and the StatusCode.
        /// </summary>
        void SetNewStatus(ReportIDModel report, StatusCode statusCode, string newUniqueID = "");
        Task ApplyNewWorkflow(int reportID, int workflowId, int? realUserID);
        /// <summary>
        /// PrepareSubmit takes the report's expenses, the user and the chosen workflow, and returns
        /// the steps asynchronously; isAutomatic is a nullable bool, so it has three possible
        /// states.
        /// </summary>
        Task<List<ExpenseReportValidationStepModel>> PrepareSubmit(ReportDisplayModel report, List<ExpenseModel> expenses, UserModel user, int workflowId, int? realUserID, bool? isAutomatic);
        /// <summary>
        /// Submit has two overloads: one takes steps already computed, the other only the report ID
        /// model.
        /// </summary>
        Task Submit(ReportIDModel report, List<ExpenseReportValidationStepModel> steps);
        Task Submit(ReportIDModel report);
        
        void Recall(ReportIDModel report, string comment, DateTime date, string uniqueID);
        
        void RecallValidation(ReportIDModel report);
        void Reject(int reportID, string comment, DateTime date, string uniqueID, int? realUserID);
        void Transfer(int reportID, int? managerID, string comment, int transferUserID);
         
        void Validate(int reportID, DateTime validationDate, int? realUserID, int? stepId);
        
        void ValidateListValidation(List<int> reports);
        void ValidateList(List<ReportDisplayModel> reports, DateTime validationDate, int? realUserID);
        void Complete(int reportID, DateTime validationDate, int? realUserID);
        
        void CompleteList(List<int> reports, DateTime validationDate, int? realUserID);
        
        List<LimitRaisedModel> CheckLimitsRaised(List<int> reportIDs);

        /// <summary>
        /// Count gathers all accounting inputs in one call and returns one AccountingDisplayModel.
        /// Those inputs are an optional accounting date, the report IDs, the current time, the
        /// export files, an optional requested execution date, the auto-accounting flag, the
        /// module, and an int-to-int map named companyAccountNumbers.
        /// </summary>
        AccountingDisplayModel Count(DateTime? accountingDate,
            List<int> reports,
            DateTime now,
            List<AccountingExportFileModel> exportFiles,
            int? realUserID,
            DateTime? requestedExecutionDate,
            bool isAutoAccounting,
            AppModules currentModule,
            Dictionary<int, int> companyAccountNumbers);
        
        List<AccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options);
        List<ExpenseReportTypeModel> GetReportTypes(bool userGrantedOnly);
        ExpenseReportTypeModel GetReportType(int id);
        void DeleteAccounting(int id);
        ExpenseReportModel GetSyncErrorReport();
        void Recover(int id);
        List<ReportDisplayModel> GetNotProcessedReports(int userID);
        void CancelMissionOrder(int reportID);
        int CountReports(ExpenseReportQueryOptions options);
        ExpenseReportValidationStepModel GetCurrentReportStepByExpense(int expenseID, AppModules appModule);
        ExpenseReportValidationStepModel GetCurrentReportStep(int reportId);
        /// <summary>
        /// Lock and Unlock each return their outcome as a bool, and every Unlock call must pass the
        /// force flag.
        /// </summary>
        bool Lock(int reportId);
        bool Unlock(int reportId, bool force);
        /// <summary>
        /// Both report name generators take an optional userId, so a name can be built from the
        /// report type alone.
        /// </summary>
        string GenerateReportName(ExpenseReportTypeModel expenseReportTypeModel, int? userId = null);
        string GenerateRefusalReportName(ExpenseReportTypeModel expenseReportTypeModel, int? userId = null);
        /// <summary>
        /// isRefusalExpenseReport defaults to false, and realUserID may be null, while userID,
        /// companyID and reportTypeID are always required.
        /// </summary>
        ExpenseReportModel CreateReport(int userID, int? realUserID, int companyID, int reportTypeID, bool isRefusalExpenseReport = false);
        Task<List<ExpenseReportValidationStepModel>> CalculateValidationSteps(List<WorkflowStepModel> steps, ExpenseReportModel report, List<ExpenseModel> expenses);
        WorkflowModel GetWorkflowAndSteps(ExpenseReportModel report, List<ExpenseModel> expenses);
        /// <summary>
        /// GetValidationSteps works from a single WorkflowStepModel, together with the report
        /// amount, rate, statuses, last step and user.
        /// </summary>
        List<ExpenseReportValidationStepModel> GetValidationSteps(ExpenseReportModel report, decimal? reportAmountTTC, List<ExpenseModel> expenses, WorkflowStepModel step, decimal rate, List<StatusModel> status, ExpenseReportValidationStepModel lastStep, UserModel user);
        Task<List<ReportAndExpensesDisplayModel>> GetSplittedReportsAccordingToWorkflow(ReportDisplayModel report, List<ExpenseModel> expenses, UserModel user);
        DeviseModel GetFirstCompanyDevise(int expenseReportTypeId);
        Task<List<int>> GetReportIdsWithAiDocumentsAsync(List<int> expenseReportIds);
    }
}
