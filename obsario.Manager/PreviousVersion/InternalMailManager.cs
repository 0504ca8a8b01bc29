/*
 * Builds and saves internal-mail conversations attached to expenses and reports, wrapping an
 * internal-mail provider with display text, status mapping and validation. Reads go through the
 * provider and are then filled in. GetConversations sets each expense's full description, each
 * conversation's participant line, and a status string taken from one batched status query.
 * Per-report summaries built from those statuses decide whether conversations count as open.
 * Writes are validated through the business logic first, and Save creates a conversation before
 * its first message so the message can carry the new conversation ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;
using obsario.Model;
using obsario.Provider;
using obsario.Validation;
using ZendaNoFramework;
using obsario.extensions;

namespace obsario.Manager
{
    /// <summary>
    /// <see cref="IInternalMailManager"/>
    /// </summary>
    public class InternalMailManager : BaseManager, IInternalMailManager
    {
        [InjectField]
        private IInternalMailProvider internalMailProvider = null;

        [InjectField]
        private ITranslationProvider translationProvider = null;

        [InjectField]
        private IReportProvider reportProvider = null;

        [InjectField]
        private IDbProvider dbProvider = null;

        [InjectField]
        private IAppManager appManager = null;

        [InjectField]
        private ISyncManager syncManager = null;

        [InjectField]
        private ConnectedUser connectedUser = null;

        [InjectField]
        private BusinessLogic businessLogic = null;

        [InjectField]
        private In2fContext context = null;

        /// <summary>
        /// Generate the description of expense for internal mail
        /// </summary>
        private string generateExpenseDescription(InternalMailExpenseModel queryModel)
        {
            // Starts from the reference and appends each optional part after " - ". For example,
            // reference R12, a category translating to Taxi and description Airport give "R12 -
            // Taxi - Airport". A null category code or an empty description drops that segment.
            String description = queryModel.Reference;

            if (queryModel.CategoryTradCode != null)
            {
                description += " - " + translationProvider.GetUserTranslation(queryModel.CategoryTradCode, connectedUser.Culture, connectedUser.AccountID);
            }

            if (!String.IsNullOrEmpty(queryModel.Description))
            {
                description += " - " + queryModel.Description;
            }

            return description;
        }

        /// <summary>
        /// Builds the participant line by count. None gives an empty string, one gives the full
        /// display name, and two go through the translated format with both full names. Three list
        /// the short names, and more list the first three short names plus the rest, so five
        /// participants give "A, B, C, +2".
        /// </summary>
        private string generateParticipantsDescription(List<InternalMailUserModel> participants)
        {
            switch (participants.Count)
            {
                case 0:
                    return "";
                case 1:
                    return participants[0].DisplayName ?? "";
                case 2:
                    return String.Format(appManager.Translate("INTERNAL_MAIL_CONVERSATION_PARTICIPANTS_NAME"), participants[0].DisplayName, participants[1].DisplayName);
                case 3:
                    return participants[0].ShortDisplayName + ", " + participants[1].ShortDisplayName + ", " + participants[2].ShortDisplayName;
                default:
                    return $"{participants[0].ShortDisplayName}, {participants[1].ShortDisplayName}, {participants[2].ShortDisplayName}, +{participants.Count - 3}";
            }
        }

        /// <summary>
        /// Null stays null, and a closed conversation gives "Closed". An open conversation gives
        /// "Opened" when the affected user wrote the last message, otherwise
        /// "WaitingReportingEmployeeAnswer".
        /// </summary>
        private string mapToStatusString(InternalMailStatusModel internalMailStatus)
        {
            if (internalMailStatus == null)
            {
                return null;
            }

            if (internalMailStatus.HasConversationOpen)
            {
                return !internalMailStatus.IsLastMessageByAffectedUser ? "WaitingReportingEmployeeAnswer" : "Opened";
            }
            else
            {
                return "Closed";
            }
        }

        /// <summary>
        /// <see cref="IInternalMailManager.GetConversations(InternalMailConversationQueryOptions)"/>
        /// </summary>
        public List<InternalMailExpenseConversationsModel> GetConversations(InternalMailConversationQueryOptions options)
        {
            var conversations = internalMailProvider.GetConversations(options);

            foreach (var expenseConversation in conversations)
            {
                expenseConversation.Expense.FullDescription = generateExpenseDescription(expenseConversation.Expense);

                foreach (var conversation in expenseConversation.Conversations)
                {
                    conversation.ParticipantsDescription = generateParticipantsDescription(conversation.AllParticipants);
                }
            }

            // This is lazy, so it is enumerated only in the loop below, after the descriptions
            // above have been set on the same conversation objects.
            var conversationsList = conversations.SelectMany(ec => ec.Conversations);

            // Get status for each conversation
            var statuses = internalMailProvider.GetExpensesConversationsStatuses(conversations.Select(ec => ec.Expense.ID).Distinct().ToList());
            // One status query covers all expenses, with repeated expense IDs removed. Each
            // conversation then picks its own record by ID, and a conversation with no record gets
            // a null Status.
            foreach (var conversation in conversationsList)
            {
                conversation.Status = mapToStatusString(statuses.FirstOrDefault(s => s.InternalMailConversationID == conversation.ID));
            }

            return conversations;
        }

        /// <summary>
        /// <see cref="IInternalMailManager.GetConversation(int, bool)"/>
        /// </summary>
        public InternalMailConversationModel GetConversation(int id, bool includeDeleted)
        {
            return internalMailProvider.GetConversation(id, includeDeleted);
        }

        /// <summary>
        /// <see cref="IInternalMailManager.GetConversationMessages(int)"/>
        /// </summary>
        public List<InternalMailMessageModel> GetConversationMessages(int id)
        {
            return internalMailProvider.GetConversationMessages(id);
        }

        /// <summary>
        /// <see cref="IInternalMailManager.GetConversationStatus(int)"/>
        /// </summary>
        public string GetConversationStatus(int internalMailConversationID)
        {
            var status = internalMailProvider.GetConversationStatus(internalMailConversationID);

            return mapToStatusString(status);
        }

        /// <summary>
        /// <see cref="IInternalMailManager.GetExpensesConversationsSummaries(List{long})"/>
        /// </summary>
        public Dictionary<long, InternalMailConversationsSummaryModel> GetExpensesConversationsSummaries(List<long> expenseIDs)
        {
            var statuses = internalMailProvider.GetExpensesConversationsStatuses(expenseIDs);

            // ToDictionary throws on a repeated ID in expenseIDs. Each expense's summary is built
            // from the statuses whose ExpenseID matches, which may be an empty sequence.
            return expenseIDs.ToDictionary(id => id, id => InternalMailConversationsSummaryModel.FromConversationsStatuses(statuses.Where(s => s.ExpenseID == id)));
        }

        /// <summary>
        /// <see cref="IInternalMailManager.GetReportsConversationsSummaries(List{int})"/>
        /// </summary>
        public Dictionary<int, InternalMailConversationsSummaryModel> GetReportsConversationsSummaries(List<int> reportIDs)
        {
            // With a single report, the batched result is used as is. With several, the provider
            // is queried again per report, so n reports cost n+1 status queries. A repeated report
            // ID makes ToDictionary throw.
            var statuses = internalMailProvider.GetReportsConversationsStatuses(reportIDs);

            // Each report receives a summary built only from the statuses of its own conversations.
            return reportIDs.ToDictionary(id => id, id => InternalMailConversationsSummaryModel.FromConversationsStatuses(reportIDs.Count == 1 ? statuses : internalMailProvider.GetReportsConversationsStatuses(new List<int> { id })));
        }

        /// <summary>
        /// <see cref="IInternalMailManager.AreConversationsOpenForReports(List{int})"/>
        /// </summary>
        public bool AreConversationsOpenForReports(List<int> reportIDs)
        {
            // The account switch is checked first: when InternalMailActivated is false or null,
            // the method returns false without loading any summary.
            var account = appManager.GetAccount(connectedUser.AccountID);

            if (account.InternalMailActivated != true)
            {
                return false;
            }

            var summaries = this.GetReportsConversationsSummaries(reportIDs);

            // Returns true when at least one report has conversations and a summary status other
            // than "Closed". An empty ID list gives false.
            return summaries.Any(s => s.Value.ConversationsCount > 0 && s.Value.Status != "Closed");
        }

        /// <summary>
        /// <see cref="IInternalMailManager.AreConversationsOpenForReport(int)"/>
        /// </summary>
        public bool AreConversationsOpenForReport(int reportID)
        {
            // Wraps the single ID in a list so the account check and summary logic of
            // AreConversationsOpenForReports apply unchanged.
            List<int> reportIDs = new List<int>();
            reportIDs.Add(reportID);

            return this.AreConversationsOpenForReports(reportIDs);
        }

        /// <summary>
        /// <see cref="IInternalMailManager.Save(InternalMailMessageModel)"/>
        /// </summary>
        public void Save(InternalMailMessageModel message)
        {
            // A conversation ID of 0 marks a message that opens a new conversation on its expense.
            // That conversation records the report's current validation step for the expense.
            if (message.InternalMailConversationID == 0)
            {
                // The conversation is saved before the message, and its ID is read back after
                // SaveConversation to become the parent ID that SaveMessage stores.
                var report = reportProvider.GetCurrentReportStepByExpense(message.ExpenseID);

                // save a new coversation model
                var conversation = new InternalMailConversationModel
                {
                    ExpenseID = (long)message.ExpenseID,
                    UniqueID = context.NewGuid(),
                    CreationDate = DateTime.Now,
                    CreationUserID = message.CreationUserID,
                    CreationReportValidationStepID = report.ID
                };

                //save the conversation
                this.SaveConversation(message, conversation);

                //set parent ID of message
                message.InternalMailConversationID = conversation.ID; 
            }

            //save message after the conversation
            this.SaveMessage(message);
        }

        public void SaveConversation(InternalMailMessageModel message, InternalMailConversationModel conversation)
        {
            // Only the message is validated here, not the conversation. The transaction covers
            // both objects and is committed only after the provider save returns, so an exception
            // skips the commit.
            businessLogic.ValidateSave(message);

            using (var transaction = syncManager.CreateTransaction(message, conversation))
            {
                internalMailProvider.Save(conversation);

                transaction.Commit();
            }
        }

        public void SaveMessage(InternalMailMessageModel message)
        {
            // Runs the general save validation and then the message-specific one before anything
            // is written; SaveConversation runs only the first.
            businessLogic.ValidateSave(message);

            businessLogic.ValidateSaveMessage(message);

            using (var transaction = syncManager.CreateTransaction(message))
            {
                internalMailProvider.Save(message);

                transaction.Commit();
            }
        }

        public void CloseConversation(int id)
        {
            // Validation comes before the load. The conversation is loaded excluding deleted ones,
            // closed for the connected user and saved directly, with no sync transaction, unlike
            // the other writes.
            businessLogic.ValidateClose(id);

            InternalMailConversationModel internalMailConversationModel = internalMailProvider.GetConversation(id,false);

            internalMailConversationModel.Close(connectedUser.ID);

            internalMailProvider.Save(internalMailConversationModel);
        }

        /// <summary>
        /// <see cref="IInternalMailManager.DeleteConversation(int)"/>
        /// </summary>
        public void DeleteConversation(int id)
        {
            // Validation runs before the transaction is opened. The transaction is keyed on the
            // conversation ID and committed only if the provider delete returns.
            businessLogic.ValidateDelete(id);

            using (var transaction = syncManager.CreateTransaction(id))
            {
                internalMailProvider.DeleteConversation(id);

                transaction.Commit();
            }
        }
    }
}
