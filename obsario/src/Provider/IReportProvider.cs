using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
namespace obsario.Provider
{
    /// <summary>
    /// Expense report lifecycle: submit, recall, reject, validate, transfer, complete, count into
    /// accounting, and locking.
    /// </summary>
    public interface IReportProvider
    {
        ExpenseReportModel Get(int ID);
        List<ReportDisplayModel> GetModels(ExpenseReportQueryOptions options);
        List<ReportDisplayModel> GetValidatedMissionOrderModels(int userID);
        int CountReports(ExpenseReportQueryOptions options);
        void Save(ExpenseReportModel report);
        string GetLastReference(int reportID);
        /// <summary>
        /// Returns the expenses of the deleted report, so the caller can deal with them.
        /// </summary>
        List<ExpenseModel> Delete(int id);
        void SetNewStatus(int reportID, int statusID, string newUniqueID);
        /// <summary>
        /// steps is the validation path for workflowID; realUserID identifies the person acting on
        /// behalf of the user, when there is one.
        /// </summary>
        void Submit(int reportID, int workflowID, List<ExpenseReportValidationStepModel> steps, bool sendMail = true, int? realUserID = null);
        void Recall(int reportID, string comment, DateTime date, string uniqueID, int? realUserID);
        void Reject(int reportID, string comment, DateTime date, string uniqueID, int? realUserID);
        /// <summary>
        /// stepID names the validation step being approved; null leaves the choice of step to the
        /// provider.
        /// </summary>
        void Validate(int reportID, DateTime validationDate, int? stepID, bool sendMail = true, int? realUserID = null);
        void Transfer(int reportID, int? managerID, string comment, int transferUserID);
        /// <summary>
        /// Also returns the result of any advance payment saved on completion.
        /// </summary>
        Tuple<CompleteResult, AdvancePaymentSavedResult> Complete(int reportID, DateTime completeDate, int? realUserID);
        /// <summary>
        /// Counts several reports into one accounting run, giving one result per report.
        /// </summary>
        List<Tuple<CountResult, AdvancePaymentSavedResult>> Count(List<int> reportsIDs, DateTime now, int accountingID, DateTime? accountingDate, int? realUserID);

        /// <summary>
        /// Crée une écriture pour chaque population
        /// </summary>
        /// <param name="accountingDate">Date de comptabilisation défini par l'utilisateur</param>
        /// <param name="now">Date d'exécution de la commande pour le chargement du fichier d'export comptable</param>
        /// <returns>Identifiant de l'écriture et le nombre de population ayant intégré l'écriture</returns>
        Tuple<int, int> CreateExpenseReportAccounting(DateTime? accountingDate, DateTime now, DateTime? requestedExecutionDate, bool isAutoAccounting, Dictionary<int, int> companyAccountNumbers);
        List<AccountingDisplayModel> GetAccountingModels(ExpenseReportAccountingsQueryOptions options);
        void DeleteAccounting(int id);
        ExpenseReportModel GetSyncErrorReport();
        void CreateExpenseReportAccountingDocument(ExpenseReportAccountingDocumentModel accountingDoc);
        void ChangeActualStatus(int reportID, int statusID);
        /// <summary>
        /// reportIDs are checked together; each failing report maps to a translation function, and
        /// throwError raises an error instead of returning.
        /// </summary>
        Dictionary<int, TradFunc> ValidateReportProbatingDone(bool isValidateStep, bool isCompletionStep, bool throwError, params int[] reportIDs);
        void Recover(int id);
        List<ReportDisplayModel> GetNotProcessedReports(int userID);
        List<ExpenseLimitRaiseModel> BulkCheckLimitRaised(List<int> reportIDs);

        /// <summary>
        /// Notify validator/verifier and acc;ounting for validated/verified report (for webhook only for now)
        /// </summary>
        /// <param name="reportIDs"></param>
        /// <returns></returns>
        void SendApproveOrVerifyMail(List<int> reportIDs);

        /// <summary>
        /// Set manual ventilation
        /// </summary>
        /// <param name="originalReportID"></param>
        /// <param name="newReportID"></param>
        void SetAdvancePaymentManualAffectations(long originalReportID, int newReportID);

        /// <summary>
        /// Cancel a mission order
        /// </summary>
        /// <param name="reportID"></param>
        void CancelMissionOrder(int reportID);
        ExpenseReportValidationStepModel GetCurrentReportStepByExpense(int expenseID, AppModules appModule);
        ExpenseReportValidationStepModel GetCurrentReportStep(int reportID);

        /// <summary>
        /// Lock report for update 
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        bool Lock(int reportId);
        /// <summary>
        /// Unlock report, forcing auto release wont check the user id
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        bool Unlock(int reportId, bool force);

        /// <summary>
        /// The report is addressed by its uuid, not by its numeric id.
        /// </summary>
        void SetNewPaidDate(string reportUuid, DateTime newPaidDate);
        /// <summary>
        /// Get auto submittable reports
        /// </summary>
        /// <returns></returns>
        List<AutoSubmission> PendingAutoSubmissions();
        /// <summary>
        /// Get next steps from reports
        /// </summary>
        /// <param name="reportIds"></param>
        /// <returns></returns>
        List<ExpenseReportValidationStepModel> GetReportsNextStep(List<long> reportIds);

        /// <summary>
        /// Merge processed steps and actual steps
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="steps"></param>
        /// <returns></returns>
        List<ExpenseReportValidationStepModel> MergeSteps(int reportID, List<ExpenseReportValidationStepModel> steps);
        /// <summary>
        /// id is the report id.
        /// </summary>
        ExpenseReportValidationStepModel GetNextReportStep(int id);

        /// <summary>
        /// order expenses asc by date and amount for lines order in report
        /// </summary>
        /// <param name="reportId"></param>
        void OrderExpenses(int reportId);
        Task<List<int>> GetReportIdsWithAiDocumentsAsync(List<int> expenseReportIds);
    }
}
