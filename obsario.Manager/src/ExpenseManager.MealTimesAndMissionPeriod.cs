namespace obsario.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using obsario.Model;
    using obsario.Model.Models;

    public partial class ExpenseManager
    {
        // The meal time bands GuessMealTypeByOcr reads a receipt's time against.
        private static readonly TimeSpan BeginOfDay = TimeSpan.Zero;
        private static readonly TimeSpan BeginBreakFast = new TimeSpan(6, 0, 0);
        private static readonly TimeSpan BeginLunch = new TimeSpan(10, 0, 0);
        private static readonly TimeSpan BeginDinner = new TimeSpan(16, 0, 0);
        private static readonly TimeSpan EndOfDay = new TimeSpan(22, 0, 0);

        public List<ExpenseMetadataModel> GetMetadatas(long expenseId)
        {
            return expenseProvider.GetMetadatas(expenseId);
        }

        public Task<List<long>> GetExpenseIdsWithAiDocumentsFromExpenseReportAsync(int expenseReportId)
        {
            return expenseProvider.GetExpenseIdsWithAiDocumentsFromExpenseReportAsync(expenseReportId);
        }

        /// <summary>
        /// The period of a mission order is read from the axes of its first detail expense; a
        /// report that does not exist or has no expense has none.
        /// </summary>
        public DateTimeRange GetMissionPeriod(int currentReportID)
        {
            ExpenseReportModel report = reportProvider.Get(currentReportID);
            if (report == null)
            {
                return null;
            }

            var expenses = GetReportDetails(currentReportID);
            if (expenses == null || !expenses.Any())
            {
                return null;
            }

            return axeManager.GetMissionOrderPeriod(expenses.First(), axeProvider.GetAxes(report.CompanyID, false));
        }

        /// <summary>
        /// Moves the expense to the destination report and refuses it there with the reason, in
        /// one sync transaction.
        /// </summary>
        public void RefuseExpenseAndSendToReport(int id, int destinationReportId, string reason)
        {
            ExpenseModel expense = GetExpense(id);
            using (var transaction = syncManager.CreateTransaction(id, destinationReportId, reason))
            {
                expenseProvider.SwitchReportAndRefuseExpenses(new List<ExpenseModel> { expense }, destinationReportId, reason);
                transaction.Commit();
            }
        }

        /// <summary>
        /// An expense outside any report, or in a report not yet submitted, can be modified; once
        /// the report is past InProgress its amounts and messages stay as stored.
        /// </summary>
        private bool canModifyExpense(ExpenseReportModel report)
        {
            return report == null || report.GetActualStatus() <= StatusCode.InProgress;
        }

        /// <summary>
        /// Puts an expense moved to another report type under its new category: the category's
        /// type, axes and payment method, then the amounts recomputed for that category.
        /// </summary>
        private Task changeCategory(ExpenseModel expense, ExpenseCategoryModel category, ExpenseReportModel report, UserModel user)
        {
            return prepareExpenseForCreationAsync(user, expense, category, report);
        }
    }
}
