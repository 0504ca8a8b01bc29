/*
 * Declares the data-access contract for expenses: querying, counting and summing with
 * ExpenseQueryOptions, saving and deleting, vehicle mileage and fuel figures, duplicate and
 * per-diem checks, metadata, split and cloned expenses, mission-order links and card-transaction
 * links. Expenses are addressed either by a numeric id (int or long depending on the member) or by
 * a string unique id, and GetExpenseIdFromUniqueId and EnsureExpenseID bridge the two forms. Only
 * GetLinkedExpensesAsync and GetExpenseIdsWithAiDocumentsFromExpenseReportAsync return tasks;
 * every other member is synchronous.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Enum;
namespace obsario.Provider
{
    public interface IExpenseProvider
    {
        /// <summary>
        /// expenseToExclude is optional and defaults to null, so callers that leave it out pass no
        /// expense to set aside.
        /// </summary>
        List<ExpenseProjection> GetPeriodExpenses(int categID, DateTime from, DateTime to, int userID, ExpenseModel expenseToExclude = null);
        /// <summary>
        /// Returns a list of key/value pairs rather than a dictionary, so the contract does not
        /// require one entry per expense id.
        /// </summary>
        List<KeyValuePair<long, PaymentMethodModel>> GetExpensesPaymentMethod(List<long> expensesIds);
        /// <summary>
        /// GetExpenses, CountExpenses and SumExpenses take the same options type, so one options
        /// object can drive a page, its total count and its sum.
        /// </summary>
        List<ExpenseModel> GetExpenses(ExpenseQueryOptions options);
        int CountExpenses(ExpenseQueryOptions options);
        void Save(ExpenseModel value);

        bool SaveValidationMessages(ExpenseModel expense);
        List<ExpenseValidationMessageModel> GetExpenseValidationMessages(ExpenseModel expense);

        void Delete(long id);
        /// <summary>
        /// The nullable result means callers must handle a null distance; skipExpenseID is required
        /// here, whereas GetDistanceDone makes its skip id optional and nullable.
        /// </summary>
        int? GetKmDoneSinceLastRefill(long vehicleID, DateTime date, long skipExpenseID);
        decimal GetTaxRecoverRate(int accountID, long vehiculeID, int companyCountryID);
        List<string> GetTypeahead(string prop, string predicate);
        /// <summary>
        /// Takes the vehicle id as an int, unlike the long id of GetKmDoneSinceLastRefill, and may
        /// return null.
        /// </summary>
        decimal? GetDistanceDone(int vehicleID, DateTime dt, int userID, long? skipExpenseID = null);
        int GetLastPaymentMethodUsed(int categID, int? userId = null);
        Dictionary<string, string> GetExpenseAxeValues(long iD);
        Model.QueryOptions.ExpenseDoublonResult CheckForDoublon(Model.QueryOptions.ExpenseDoublonQueryOptions options);
        List<ExpenseLight> GetExpenseForBankReconciliation(int userId, DateTime since, DateTime to);
        List<AnalyticValue> GetCategoryAnalytics(DateTime from, DateTime to, string reportMasterType);
        List<AnalyticValue> GetAmountsByMonth(DateTime from, DateTime to, string reportMasterType);
        AnalyticValue SumExpenses(ExpenseQueryOptions options);
        void UpdateMileageInfos(long expenseID, VehiculeModel vehicle, bool logSync = false);
        Model.QueryOptions.ExpensePerDiemMealResult CheckForPerDiemMeal(Model.QueryOptions.ExpensePerDiemMealQueryOptions expensePerDiemMealQueryOptions);
        /// <summary>
        /// Maps a string unique id to the long expense id; EnsureExpenseID takes both forms and
        /// also returns the long id.
        /// </summary>
        long GetExpenseIdFromUniqueId(string uniqueID);
        long EnsureExpenseID(long expenseId, string uniqueID);
        List<ExpenseLight> GetMissionOrderPreApprovedExpenses(MissionOrderPreApprovedExpensesQueryOptions options);
        List<ExpenseMissionOrderModel> GetMissionOrderExpenses(int missionOrderReportID);
        int? LastMissionOrderUsed(int reportID);
        List<ReportPdFModel> GetPDFReports(ReportPdfQueryOptions query);
        ExpenseMissionOrderModel GetExpenseMissionOrder(long expenseID, long? currentExpenseID = null);
        void SetCheckedState(int expenseId, bool? state);
        ExpenseMissionOrderAnalyticsModel GetMissionOrderExpenseAnalytics(long expenseID);

        void SetMetadata(long expenseId, string metadataKey, string value);
        /// <summary>
        /// defaultValue is optional and itself defaults to null.
        /// </summary>
        string GetMetadata(long expenseId, string metadataKey, string defaultValue = null);
        List<ExpenseMetadataModel> GetMetadatas(long expenseId);
        List<SplittedExpenseModel> GetExpensesSplittedFrom(int expenseID);
        void SaveInternalMailConversationStatus(long expenseID, string status);
        string GetExpenseCategoryType(long expenseId);
        List<ExpenseModel> RemoveObsoleteClonesOf(long expenseID);
        bool IsVehicleUsedInExpense(int userID, int vehicleID);
        void MoveReportWithSameTemplate(long expenseID, int reportID);
        void UpdateNextAverageFuelConsumption(ExpenseModel expense);
        void RefreshClonesStatus(ExpenseModel expense);
        List<ExpenseModel> GetExpensesByReportNumber(int reportNumber, int userId, int companyId, ExpensesByReportNameQueryOptions options);
        /// <summary>
        /// Nullable result; GetLinkedExpensesAsync goes the other way, from a transaction id to its
        /// expenses.
        /// </summary>
        int? GetLinkedTransactionId(long expenseId);
        Task<List<ExpenseModel>> GetLinkedExpensesAsync(int transactionId);
        bool IsCardIssuingActivated();
        /// <summary>
        /// Two overloads: the long-id form returns only ids, the model form returns full expense
        /// models.
        /// </summary>
        List<long> GetSplitExpenses(long expenseId);
        List<ExpenseModel> GetSplitExpenses(ExpenseModel expense);
        void SwitchReportAndRefuseExpenses(List<ExpenseModel> expenses, int expenseReportId, string reason);
        int? GetExpenseReportId(int expenseId);
        Task<List<long>> GetExpenseIdsWithAiDocumentsFromExpenseReportAsync(int expenseReportId);
    }
}
