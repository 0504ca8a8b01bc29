/*
 * Holds conversation data as queried and builds a summary from a set of per-conversation statuses.
 * FromConversationsStatuses counts all statuses and the open ones, then picks Opened,
 * WaitingReportingEmployeeAnswer or Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class InternalMailConversationQueryModel {

        /// <summary>
        /// ID is a nullable int here, whereas the display model uses a long.
        /// </summary>
        public int? ID { get; set; }
        public string UniqueID { get; set; }

        public InternalMailExpenseModel Expense { get; set; }

        public InternalMailUserModel Author { get; set; }

        public InternalMailUserModel LastParticipant { get; set; }

        public List<InternalMailUserModel> AllParticipants { get; set; }

        public InternalMailMessageModel LastMessage { get; set; }

        public DateTime? ClosureDate { get; set; }
    }

    public class InternalMailConversationsSummaryModel {

        public string Status { get; set; }

        public int? ConversationsCount { get; set; }

        public int? OpenedConversationsCount { get; set; }

        /// <summary>
        /// The statuses are enumerated several times, once for each Count, Any and Where call, so a
        /// lazy sequence runs again on each pass; a null argument throws.
        /// </summary>
        public static InternalMailConversationsSummaryModel FromConversationsStatuses(IEnumerable<InternalMailStatusModel> statuses) {
            var result = new InternalMailConversationsSummaryModel();

            result.ConversationsCount = statuses.Count();
            result.OpenedConversationsCount = statuses.Count(s => s.HasConversationOpen);

            if (statuses.Any(s => s.HasConversationOpen)) {
                // The status is Opened only when every open conversation's last message is by the
                // affected user. For example, two open conversations where one last message came
                // from someone else give WaitingReportingEmployeeAnswer.
                result.Status = statuses.Where(s => s.HasConversationOpen).All(s => s.IsLastMessageByAffectedUser) ? "Opened" : "WaitingReportingEmployeeAnswer";
            } else if (statuses.Count() > 0) {
                result.Status = "Closed";
            }

            return result;
        }
    }
}
