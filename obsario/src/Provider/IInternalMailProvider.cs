/*
 * Contract for internal mail conversations tied to expenses and reports: reading one conversation,
 * listing by query options or recent ones per user, reading messages, and building summaries keyed
 * by long expense id or int report id. Save is overloaded for conversations and for single
 * messages.
 */
using obsario.Model;
using System.Collections.Generic;
using obsario.Model.QueryOptions;

namespace obsario.Provider
{
    public interface IInternalMailProvider
    {
        /// <summary>
        /// includeDeleted has no default, so every caller must state whether deleted conversations
        /// may be returned.
        /// </summary>
        InternalMailConversationModel GetConversation(int id, bool includeDeleted);
        List<InternalMailExpenseConversationsModel> GetConversations(InternalMailConversationQueryOptions option);
        List<InternalMailExpenseConversationsModel> GetRecentConversations(int userID);
        List<InternalMailMessageModel> GetConversationMessages(int id);
        Dictionary<long, InternalMailConversationsSummaryModel> GetExpensesConversationsSummaries(List<long> expenseIDs);
        InternalMailConversationsSummaryModel GetReportConversationsSummary(int reportID);
        Dictionary<int, InternalMailConversationsSummaryModel> GetReportsConversationsSummaries(List<int> reportIDs);
        bool IsConversationDeleted(int internalMailConversationID);
        void Save(InternalMailConversationModel conversation);
        void Save(InternalMailMessageModel message);
        void DeleteConversation(int id);
    }
}
