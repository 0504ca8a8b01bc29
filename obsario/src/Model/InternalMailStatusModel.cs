/*
 * A per-conversation status row. FromConversationsStatuses reads HasConversationOpen and
 * IsLastMessageByAffectedUser from it to choose the summary status.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class InternalMailStatusModel {
        public long? ReportID { get; set; }

        public long? ExpenseID { get; set; }

        public bool HasConversationOpen { get; set; }

        public bool IsLastMessageByAffectedUser { get; set; }

        public int InternalMailConversationID { get; set; }

        public string Status { get; set; }
    }
}
