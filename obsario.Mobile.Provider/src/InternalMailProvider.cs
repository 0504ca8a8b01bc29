/*
 * Builds conversation summaries for expenses and for expense reports from the local SQLite tables,
 * with raw SQL. Each method sends two queries with the same positional parameters, one for the
 * expense rows and one for their conversations, and then counts the conversations in memory for
 * each expense or report. Table names are read from the SQLite mappings of the entity types. The
 * results are dictionaries keyed by expense ID or by report ID.
 */
using System;
using System.Collections.Generic;
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;
using SQLite;
using System.Linq;

namespace obsario.Mobile.Provider
{
    public partial class InternalMailProvider : IInternalMailProvider
    {
        [InjectField]
        IDbProvider dbProvider;

        /// <summary>
        /// Get number of conversations and status informations for expenses list of id
        /// </summary>
        public Dictionary<long, InternalMailConversationsSummaryModel> GetExpensesConversationsSummaries(List<long> expenseIDs)
        {

            var db = dbProvider.Get();
            var expenseTable = db.Table<DbEntities.Expense>().Table.TableName;
            var conversationTable = db.Table<DbEntities.InternalMailConversation>().Table.TableName;

            // One "?" placeholder per ID, so IDs 4, 7 and 9 give "?,?,?", with the values passed
            // in the same order.
            var expenseIDParameters = string.Join(",", expenseIDs.Select(id => "?"));
            var expenseIDValues = expenseIDs.Cast<object>().ToArray();

            // Expenses are not filtered on Deleted here, so a deleted expense still gets an entry,
            // and the join below gives it zero conversations.
            var expensesResult = db.Query<DbEntities.Expense>("select * from " + expenseTable + " where ID in (" + expenseIDParameters + ")", expenseIDValues);

            // The join drops conversations that are deleted or that belong to deleted expenses.
            var conversations = db.Query<DbEntities.InternalMailConversation>($"select c.* from {conversationTable} c inner join {expenseTable} e on e.ID = c.ExpenseID" +
                $" where c.Deleted is null and e.Deleted is null and e.ID in ({expenseIDParameters})", expenseIDValues);

            var result = new Dictionary<long, InternalMailConversationsSummaryModel>();

            foreach (var expense in expensesResult)
            {
                // The status is copied from the expense row; a conversation counts as open when
                // its status is anything other than "Closed".
                var item = new InternalMailConversationsSummaryModel
                {
                    Status = expense.InternalMailConversationStatus,
                    ConversationsCount = conversations.Count(c => c.ExpenseID == expense.ID),
                    OpenedConversationsCount = conversations.Count(c => c.ExpenseID == expense.ID && c.Status != "Closed")
                };
                // Add throws if the query returns the same expense ID twice.
                result.Add(expense.ID, item);
            }

            return result;
        }

        public InternalMailConversationsSummaryModel GetReportConversationsSummary(int reportID)
        {
            // If the report has no expenses, FirstOrDefault gives the default pair, and its Value
            // is returned.
            return GetReportsConversationsSummaries(new List<int> { reportID }).FirstOrDefault().Value;
        }
        /// <summary>
        /// Get number of conversations and status informations for expense reports list of id
        /// </summary>
        public Dictionary<int, InternalMailConversationsSummaryModel> GetReportsConversationsSummaries(List<int> reportIDs)
        {
            var db = dbProvider.Get();
            var expenseTable = db.Table<DbEntities.Expense>().Table.TableName;
            var conversationTable = db.Table<DbEntities.InternalMailConversation>().Table.TableName;

            var reportIDParameters = string.Join(",", reportIDs.Select(id => "?"));
            var reportIDValues = reportIDs.Cast<object>().ToArray();

            var expensesResult = db.Query<DbEntities.Expense>("select * from " + expenseTable + " where ExpenseReportID in (" + reportIDParameters + ")", reportIDValues);

            var conversations = db.Query<DbEntities.InternalMailConversation>($"select c.* from {conversationTable} c inner join {expenseTable} e on e.ID = c.ExpenseID" +
                $" where c.Deleted is null and e.Deleted is null and e.ExpenseReportID in ({reportIDParameters})", reportIDValues);

            // Every expense matched on a report ID in the list, so the key is never null here, and
            // Value below is safe.
            var reports = expensesResult.GroupBy(e => e.ExpenseReportID).Select(g => new { ExpenseReportID = g.Key, Expenses = g.ToList() }).ToList();

            var result = new Dictionary<int, InternalMailConversationsSummaryModel>();

            foreach (var report in reports)
            {
                // A conversation counts toward the report when its expense is one of the report's
                // expenses.
                var item = new InternalMailConversationsSummaryModel
                {
                    ConversationsCount = conversations.Count(c => report.Expenses.Any(e => e.ID == c.ExpenseID)),
                    OpenedConversationsCount = conversations.Count(c => report.Expenses.Any(e => e.ID == c.ExpenseID) && c.Status != "Closed")
                };

                // With no conversations, Status keeps its default value. Otherwise the precedence
                // is WaitingReportingEmployeeAnswer, then Opened, then Closed. For example,
                // expense statuses "Closed" and "Opened" with two conversations give "Opened". The
                // expense statuses are checked even for expenses that have no conversations.
                if (item.ConversationsCount > 0)
                {
                    //set summary "resolved" or "opened"
                    item.Status = "Closed";

                    if (report.Expenses.Any(s => s.InternalMailConversationStatus == "WaitingReportingEmployeeAnswer"))
                    {
                        item.Status = "WaitingReportingEmployeeAnswer";
                    }
                    else if (report.Expenses.Any(s => s.InternalMailConversationStatus == "Opened"))
                    {
                        item.Status = "Opened";
                    }
                }
                result.Add(report.ExpenseReportID.Value, item);
            }

            return result;
        }
    }
}
