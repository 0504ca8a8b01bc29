using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Models;
using obsario.Model.QueryOptions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    /// <summary>
    /// Saves, reads, checks and analyses expenses, including splitting, reconciliation and mission
    /// orders.
    /// </summary>
    public interface IExpenseManager : In2fManager
    {
        /// <summary>
        /// Clone an expense in a report with the same user and category
        /// </summary>
        /// <param name="userId">The user id</param>
        /// <param name="reportId">The report id</param>
        /// <param name="categoryId">The category id</param>
        /// <param name="template">Attributes to set in the expense</param>
        /// <returns>The expense with synced attributes</returns>
        Task<ExpenseModel> CloneExpense(
            int userId, int reportId, int categoryId, CreateExpenseTemplate template);

        /// <summary>
        /// Returns a list of expenses.
        /// </summary>
        List<ExpenseModel> Delete(ExpenseIDModel expense);

        /// <summary>
        /// Same as Delete, without the sync step.
        /// </summary>
        List<ExpenseModel> DeleteWithoutSync(ExpenseIDModel expense);

        /// <summary>
        /// Two overloads look an expense up, one by numeric id and one by unique string id.
        /// </summary>
        ExpenseModel GetExpense(long id);

        ExpenseModel GetExpense(string uniqueID);

        List<ExpenseModel> GetExpenses(ExpenseQueryOptions options);

        List<ExpenseDisplayModel> GetExpenseViews(ExpenseQueryOptions options);

        /// <summary>
        /// skipExpenseID leaves the expense being edited out of the calculation.
        /// </summary>
        int? GetKmSinceLastRefill(long vehicleID, DateTime date, long skipExpenseID);

        /// <summary>
        /// Suggests values for the prop property that start from predicate.
        /// </summary>
        List<string> GetTypeahead(string prop, string predicate);

        ExpenseDisplayModel GetViewModel(long ID);

        /// <summary>
        /// Returns a list of expenses.
        /// </summary>
        List<ExpenseModel> Save(ExpenseModel expense);

        Task<List<ExpenseModel>> SaveAsync(ExpenseModel expense);

        /// <summary>
        /// Same as Save, without the sync step.
        /// </summary>
        List<ExpenseModel> SaveWithoutSync(ExpenseModel expense);
        /// <summary>
        /// When skipExpenseID is null, the default, no expense is left out.
        /// </summary>
        decimal? GetDistanceDone(int vehicleID, DateTime dt, int userID, long? skipExpenseID = null);

        int CountExpenses(ExpenseQueryOptions options);

        /// <summary>
        /// Looks for likely duplicates of the described expense.
        /// </summary>
        ExpenseDoublonResult CheckForDoublon(ExpenseDoublonQueryOptions options);

        /// <summary>
        /// Checks whether a meal overlaps a per diem.
        /// </summary>
        ExpensePerDiemMealResult CheckForPerDiemMeal(ExpensePerDiemMealQueryOptions options);

        BankReconsiliationModel GetBankReconsiliationModel(int userId, DateTime since, DateTime to);

        /// <summary>
        /// Pairs bank lines with expenses from the model built by GetBankReconsiliationModel.
        /// </summary>
        List<ReconsiliationPair> MakeReconsiliation(BankReconsiliationModel model);

        /// <summary>
        /// Create an expense with synced attributes
        /// </summary>
        /// <param name="userId">The user id</param>
        /// <param name="reportId">The report id</param>
        /// <param name="categoryId">The category id</param>
        /// <param name="template">Attributes to set in the expense</param>
        /// <returns>The expense with synced attributes</returns>
        Task<ExpenseModel> CreateExpense(
            int userId, int reportId, int categoryId,
            CreateExpenseTemplate template = null);

        ExpenseDisplayModel MapExpenseModel(ExpenseModel expense);

        /// <summary>
        /// A null state is allowed, because the state is a nullable bool.
        /// </summary>
        void SetCheckedState(int id, bool? state);
        /// <summary>
        /// Recomputes the incomplete flag from the rules of the category and of the user.
        /// </summary>
        void UpdateIncompleteState(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user);

        List<AnalyticValue> GetCategoryAnalytics(DateTime from, DateTime to, string reportMasterType);
        List<AnalyticValue> GetAmountsByMonth(DateTime from, DateTime to, string reportMasterType);

        AnalyticValue SumExpenses(ExpenseQueryOptions options);

        List<ExpenseLight> GetMissionOrderPreApprovedExpenses(MissionOrderPreApprovedExpensesQueryOptions options);

        List<ExpenseMissionOrderModel> GetMissionOrderExpenses(int missionOrderReportID);

        /// <summary>
        /// Returns null when no mission order has been used for the report.
        /// </summary>
        int? LastMissionOrderUsed(int reportID);

        List<ExpenseModel> GetReportDetails(int reportId);

        List<ExpenseModel> GetReportAutoCreatedExpenses(int reportId);

        /// <summary>
        /// The culture argument sets the language of the generated PDFs.
        /// </summary>
        List<ReportPdFModel> GetPDFReports(List<int> reportIDs, bool isRebillableExport, string culture);
        List<ReportPdFModel> GetPDFReports(ReportPdfQueryOptions options);

        /// <summary>
        /// Marks every given expense as non-reimbursable.
        /// </summary>
        void SetNonReimbursable(List<int> ids);

        ExpenseMissionOrderAnalyticsModel GetMissionOrderExpenseAnalytics(long expenseID);

        /// <summary>
        /// Metadata is stored as string values under a key for each expense.
        /// </summary>
        void SetMetadata(long expenseId, string metadataKey, string value);
        string GetMetadata(long expenseId, string metadataKey);

        string GetLimitPeriodName(string limitPeriod);

        /// <summary>
        /// Returns the expenses split from the given expense.
        /// </summary>
        List<SplittedExpenseModel> GetExpensesSplittedFrom(int expenseID);

        /// <summary>
        /// Copies the child axis values defined by the target category onto the expense.
        /// </summary>
        void ApplyChildrenAxesValues(ExpenseCategoryModel targetCategory, ExpenseModel expense);

        bool IsVehicleUsedInExpense(int userID, int vehicleID);

        /// <summary>
        /// used to guess a midday or evening meal, if told time not in there, default to midday
        /// </summary>
        /// <param name="ocrTime"></param>
        MealType GuessMealTypeByOcr(TimeSpan ocrTime);

        /// <summary>
        /// Runs the calculation rules and returns the affected expenses.
        /// </summary>
        List<ExpenseModel> CalculateRules(CalculateRuleOptions options);

        /// <summary>
        /// Work the expenses from the receipts in this report, only
        /// expenses that have a document
        /// </summary>
        /// <param name="reportID">report id</param>
        /// <param name="expenseReportTypeID"></param>
        /// <param name="affectedUserID"></param>
        /// <returns>the number of errors</returns>
        int AutoCreateExpenses(int reportID, int expenseReportTypeID, int affectedUserID, bool onlyDetails);

        /// <summary>
        /// Returns the outcome of the business logic as a boolean.
        /// </summary>
        bool SaveBusinessLogic(ExpenseModel expense);

        Task<CardTransactionPaymentDetail> GetLinkedCardTransactionPaymentDetailAsync(long expenseId);

        Task<List<ExpenseDisplayModel>> GetLinkedExpensesFromTransactionAsync(int transactionId);
    
        /// <summary>
        /// Get the mission period of a mission order
        /// Shoud always be called on an expense that is not yet saved
        /// </summary>
        /// <param name="currentReportID">the id of the report we validate</param>
        /// <returns>A DateTimeRange of the mission order</returns>
        DateTimeRange GetMissionPeriod(int currentReportID);

        /// <summary>
        /// Refuse an expense and send it to another report
        /// </summary>
        /// <param name="id">The expense id</param>
        /// <param name="destinationReportId">The destination report id</param>
        /// <param name="reason">The refusal reason</param>
        void RefuseExpenseAndSendToReport(int id, int destinationReportId, string reason);

        List<ExpenseMetadataModel> GetMetadatas(long expenseId);

        /// <summary>
        /// Returns the ids of expenses in the report whose documents are AI-generated.
        /// </summary>
        Task<List<long>> GetExpenseIdsWithAiDocumentsFromExpenseReportAsync(int expenseReportId);
    }
}
