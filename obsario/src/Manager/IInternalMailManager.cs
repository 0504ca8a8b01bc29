/*
 * Declares internal mail conversations attached to expenses and reports. The members list and
 * fetch conversations, their messages and users, save messages, close and delete conversations,
 * and work out each expense's conversation status and default mentions.
 */
using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;

namespace obsario.Manager
{
    public interface IInternalMailManager : In2fManager
    {
        List<InternalMailExpenseConversationsModel> GetConversations(InternalMailConversationQueryOptions options);

        /// <summary>
        /// This overload returns the full conversation model, and includeDeleted controls whether
        /// deleted conversations count. The single-argument overload below returns a meta model
        /// instead.
        /// </summary>
        InternalMailConversationModel GetConversation(int id, bool includeDeleted);

        /// <summary>
        /// Get an internal mail conversation.
        /// </summary>
        /// <param name="conversationId">
        /// The id of the conversation to get. The conversation should not be soft deleted.
        /// </param>
        /// <returns>An internal mail conversation.</returns>
        InternalMailMetaConversationModel GetConversation(int conversationId);

        List<InternalMailUserModel> GetUsersById(IEnumerable<int> userIds);

        List<InternalMailMessageModel> GetConversationMessages(int id);

        /// <summary>
        /// The summaries are keyed by expense ID, so a caller can look up each expense from the
        /// list passed in.
        /// </summary>
        Dictionary<long, InternalMailConversationsSummaryModel> GetExpensesConversationsSummaries(List<long> expenseIDs);

        /// <summary>
        /// The plural form checks a list of report IDs in one call, and the singular form below
        /// checks one report.
        /// </summary>
        bool AreConversationsOpenForReports(List<int> reportIDs);

        bool AreConversationsOpenForReport(int reportID);

        void Save(InternalMailMessageModel message, AppModules appModule);

        void CloseConversation(int id);

        void DeleteConversation(int id);

        List<InternalMailExpenseConversationsModel> GetRecentConversations(int userId);

        string CalculateConversationStatusForExpense(long expenseID);

        InternalMailMentionsModel GetDefaultMentions(long expenseID);
    }
}
