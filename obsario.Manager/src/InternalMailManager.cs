/*
 * Coordinates internal mail conversations attached to expenses. Reads come from the internal mail
 * provider and are post-processed in place, with HTML sanitized and descriptions built from
 * translations and participant names. Writes are validated by the business logic first, then run
 * inside a sync transaction that recomputes statuses before committing. Status flows upward: after
 * a message is saved or a conversation is closed, that conversation's status is derived from its
 * closed flag and last author. The expense's aggregate status is then recomputed from all its
 * conversations and stored on the expense. Mention lists merge the expense's invoice user groups
 * with the current user or message authors, and duplicates are collapsed during the user lookup.
 */
using obsario.common.Helpers;
using obsario.Manager.Invoice;
using obsario.Model;
using obsario.Provider;
using obsario.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Manager
{
    public class InternalMailManager : BaseManager, IInternalMailManager
    {
		private readonly IInternalMailProvider internalMailProvider;
        private readonly ITranslationProvider translationProvider;
        private readonly IReportProvider reportProvider;
        private readonly IExpenseProvider expenseProvider;
        private readonly IUserProvider userProvider;
        private readonly IAppManager appManager;
        private readonly ISyncManager syncManager;
        private readonly ConnectedUser connectedUser;
        private readonly BusinessLogic businessLogic;
        private readonly In2fContext context;
        private readonly IReportManager reportManager;
        private readonly IUserManager userManager;

        public InternalMailManager(
            IInternalMailProvider internalMailProvider,
            ITranslationProvider translationProvider,
            IReportProvider reportProvider,
            IExpenseProvider expenseProvider,
            IAppManager appManager,
            ISyncManager syncManager,
            ConnectedUser connectedUser,
            BusinessLogic businessLogic,
            In2fContext context,
            IUserProvider userProvider,
            IReportManager reportManager,
            IUserManager userManager)
		{
            this.internalMailProvider = internalMailProvider;
            this.translationProvider = translationProvider;
            this.reportProvider = reportProvider;
            this.expenseProvider = expenseProvider;
            this.userProvider = userProvider;
            this.appManager = appManager;
            this.syncManager = syncManager;
			this.connectedUser = connectedUser;
            this.businessLogic = businessLogic;
            this.context = context;
            this.reportManager = reportManager;
            this.userManager = userManager;
		}

        /// <summary>
        /// Joins the reference, the translated category and the description with " - ", skipping
        /// the category when its code is null and the description when empty; e.g. reference "R1",
        /// a category translating to "Taxi" and an empty description give "R1 - Taxi".
        /// </summary>
        private string generateExpenseDescription(InternalMailExpenseModel queryModel)
        {
            string description = queryModel.Reference;

            if (queryModel.CategoryTradCode != null)
            {
                description += " - " + translationProvider.GetUserTranslation(queryModel.CategoryTradCode, connectedUser.Culture, connectedUser.AccountID);
            }

            if (!string.IsNullOrEmpty(queryModel.Description))
            {
                description += " - " + queryModel.Description;
            }

            return description;
        }

		/// <summary>
		/// The wording depends on the participant count, e.g. five participants give "A, B, C, +2".
		/// With none the result is empty, one gives that full name (empty if null), and two use the
		/// translated pattern with both full names. Three list their short names, and more list the
		/// first three short names plus the count of the rest. The list itself must not be null.
		/// </summary>
		private string generateParticipantsDescription(List<InternalMailUserModel> participants)
        {
            if (participants.Count == 0)
            {
                return "";
            }
            else if (participants.Count == 1)
            {
                return participants[0].DisplayName ?? "";
            }
            else if (participants.Count == 2)
            {
                return string.Format(appManager.Translate("INTERNAL_MAIL_CONVERSATION_PARTICIPANTS_NAME"), participants[0].DisplayName, participants[1].DisplayName);
            }
            else if (participants.Count == 3)
            {
                return participants[0].ShortDisplayName + ", " + participants[1].ShortDisplayName + ", " + participants[2].ShortDisplayName;
            }
            else
            {
                return string.Format("{0}, {1}, {2}, +{3}", participants[0].ShortDisplayName, participants[1].ShortDisplayName, participants[2].ShortDisplayName, participants.Count - 3);
            }
        }

        /// <summary>
        /// Fills presentation fields in place on the provider's result before returning it. Each
        /// expense gets its full description, and each conversation gets a sanitized last message
        /// and a participants summary.
        /// </summary>
        public List<InternalMailExpenseConversationsModel> GetConversations(InternalMailConversationQueryOptions options)
        {
            var result = internalMailProvider.GetConversations(options);
            foreach (var queryModel in result)
            {
                queryModel.Expense.FullDescription = this.generateExpenseDescription(queryModel.Expense);

                foreach (var conversation in queryModel.Conversations)
                {
                    // Sanitize only if there is at least one conversation, because we juste display last message
                    if (conversation.LastMessage != null)
                    {
                        conversation.LastMessage.Message = HtmlHelper.Sanitize(conversation.LastMessage.Message);
                    }

                    conversation.ParticipantsDescription = this.generateParticipantsDescription(conversation.AllParticipants);
                }
            }

            return result;
        }

        /// <summary>
        /// Null input yields an empty list. Duplicate IDs are removed before the provider call, so
        /// each user found appears once. A user is mentionable only while its Deleted value is
        /// unset.
        /// </summary>
        public List<InternalMailUserModel> GetUsersById(IEnumerable<int> userIds)
        {
            if (userIds == null)
            {
                return new List<InternalMailUserModel>();
            }

            return userProvider.GetUsers(userIds.Distinct().ToList()).ConvertAll(x =>
            {
                return new InternalMailUserModel
                {
                    Mail = x.Mail,
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    ID = x.ID,
                    IsMentionable = !x.Deleted.HasValue,
                    AvatarID = x.AvatarID
                };
            });
        }

        public InternalMailConversationModel GetConversation(int id, bool includeDeleted)
        {
            return internalMailProvider.GetConversation(id, includeDeleted);
        }

        /// <summary>
        /// Bodies are sanitized in place, so callers receive HTML-cleaned text rather than the
        /// stored message.
        /// </summary>
        public List<InternalMailMessageModel> GetConversationMessages(int id)
        {
            var result = internalMailProvider.GetConversationMessages(id);
            foreach (var message in result)
            {
                message.Message = HtmlHelper.Sanitize(message.Message);
            }

            return result;
        }

        public Dictionary<long, InternalMailConversationsSummaryModel> GetExpensesConversationsSummaries(List<long> expenseIDs)
        {
            return internalMailProvider.GetExpensesConversationsSummaries(expenseIDs);
        }

        /// <summary>
        /// Returns false at once unless internal mail is explicitly activated for the connected
        /// user, and a null flag counts as off. Otherwise it is true when any report summary has at
        /// least one conversation and a status other than "Closed".
        /// </summary>
        public bool AreConversationsOpenForReports(List<int> reportIDs)
        {
            if (connectedUser.InternalMailActivated != true)
            {
                return false;
            }

            return internalMailProvider.GetReportsConversationsSummaries(reportIDs).Any(s => s.Value.ConversationsCount > 0 && s.Value.Status != "Closed");
        }

        /// <summary>
        /// Wraps the single report in a one-element list so it follows the same activation check
        /// and summary rule as the multi-report version.
        /// </summary>
        public bool AreConversationsOpenForReport(int reportID)
        {
            List<int> reportList = new List<int>();
            reportList.Add(reportID);

            return this.AreConversationsOpenForReports(reportList);
        }

        /// <summary>
        /// Rereads the conversation, excluding deleted ones, so the status reflects what the caller
        /// just saved. A closed conversation becomes "Closed", otherwise "Opened" when the last
        /// message came from the affected user, and "WaitingReportingEmployeeAnswer" when it did
        /// not. The status is saved, then the owning expense's aggregate status is refreshed.
        /// Callers invoke it after persisting their change and before committing.
        /// </summary>
        private void updateConversationStatus(int internalMailConversationID)
        {
            var conversation = internalMailProvider.GetConversation(internalMailConversationID, false);

            if (conversation.IsClosed)
            {
                conversation.Status = "Closed";
            }
            else
            {
                conversation.Status = conversation.IsLastMessageByAffectedUser ? "Opened" : "WaitingReportingEmployeeAnswer";
            }

            internalMailProvider.Save(conversation);

            this.updateExpenseConversationStatus(conversation.ExpenseID);
        }

        private void updateExpenseConversationStatus(long expenseID)
        {
            expenseProvider.SaveInternalMailConversationStatus(expenseID, this.CalculateConversationStatusForExpense(expenseID));
        }

        /// <summary>
        /// Aggregates the statuses in the first result group returned for this expense. The result
        /// is null when there is no group or no conversation. Otherwise waiting beats opened, which
        /// beats closed. For example, Closed plus Opened gives "Opened", and Opened plus
        /// WaitingReportingEmployeeAnswer gives "WaitingReportingEmployeeAnswer". Any other status
        /// values count as closed.
        /// </summary>
        public string CalculateConversationStatusForExpense(long expenseID)
        {
            string result = null;

            var conversationLists = internalMailProvider.GetConversations(new InternalMailConversationQueryOptions { ExpenseID = (int)expenseID });

            if (conversationLists != null && conversationLists.Any())
            {
                var conversations = conversationLists.First().Conversations;

                if (conversations.Any())
                {
                    result = "Closed";

                    if (conversations.Any(c => c.Status == "WaitingReportingEmployeeAnswer"))
                    {
                        result = "WaitingReportingEmployeeAnswer";
                    }
                    else if (conversations.Any(c => c.Status == "Opened"))
                    {
                        result = "Opened";
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A conversation ID of 0 marks a new conversation, which gets the full validation instead
        /// of the message-only one.
        /// </summary>
        public void Save(InternalMailMessageModel message, AppModules appModule)
		{
            bool newConversation = message.InternalMailConversationID == 0;
            if (newConversation)
            {
                businessLogic.ValidateSave(message, appModule);
            }
            else
            {
                businessLogic.ValidateSaveMessage(message, appModule);
            }

            using (var tran = syncManager.CreateTransaction(message))
            {
                if (newConversation)
                {
                    // The new conversation records the report validation step that is current for
                    // the expense when the conversation is created.
                    var reportStep = reportProvider.GetCurrentReportStepByExpense(message.ExpenseID, appModule);

                    var conversation = new InternalMailConversationModel
                    {
                        ExpenseID = message.ExpenseID,
                        UniqueID = context.NewGuid(),
                        CreationDate = DateTime.Now,
                        CreationUserID = message.CreationUserID,
                        CreationReportValidationStepID = reportStep.ID
                    };

                    internalMailProvider.Save(conversation);

                    // Copies the ID read from the conversation after its save onto the message;
                    // without this the message would still carry 0 when saved.
                    message.InternalMailConversationID = conversation.ID;
                }

                internalMailProvider.Save(message);
                // Runs inside the transaction after the message save, so the reread conversation
                // sees the new message as its last one.
                updateConversationStatus(message.InternalMailConversationID);

                tran.Commit();
            }
        }

        /// <summary>
        /// Validation runs before the transaction opens. Close is given the connected user's ID,
        /// and the conversation is saved before the status refresh so the reread can derive
        /// "Closed".
        /// </summary>
        public void CloseConversation(int conversationID)
        {
            businessLogic.ValidateClose(conversationID);

            using (var tran = syncManager.CreateTransaction(conversationID))
            {
                var conversation = internalMailProvider.GetConversation(conversationID, false);
                conversation.Close(connectedUser.ID);
                internalMailProvider.Save(conversation);

                updateConversationStatus(conversationID);

                tran.Commit();
            }
        }

        /// <summary>
        /// After deletion the conversation is reread with deleted rows included, because its
        /// expense ID is still needed to recompute the expense's aggregate status. The deleted
        /// conversation's own status is not recalculated.
        /// </summary>
        public void DeleteConversation(int conversationID)
        {
            businessLogic.ValidateDelete(conversationID);

            using (var tran = syncManager.CreateTransaction(conversationID))
            {
                internalMailProvider.DeleteConversation(conversationID);

                var conversation = internalMailProvider.GetConversation(conversationID, true);
                updateExpenseConversationStatus(conversation.ExpenseID);

                tran.Commit();
            }
        }

		/// <summary>
		/// Default mentions are every user in the expense's invoice user groups plus the connected
		/// user. They are resolved through GetUsersById, so repeated IDs collapse into one entry,
		/// and returned with the fixed group codes.
		/// </summary>
		public InternalMailMentionsModel GetDefaultMentions(long expenseID)
		{
			List<int> approverIds = getMentionUserIds(expenseID).ToList();
            approverIds.Add(connectedUser.ID);

			List<InternalMailUserModel> mentionUsers = GetUsersById(approverIds);

			return new InternalMailMentionsModel
			{
                GroupCodes = new List<string> { "APPROVERS", "ACCOUNTING", "ALL" },
				MentionUsers = mentionUsers
			};
		}

        /// <summary>
        /// Loads the conversation and its sanitized messages. Mentions are filled only for
        /// invoice-header expenses and otherwise keep their default. A missing conversation leaves
        /// Conversation null, and the null-conditional check then skips the mention lookup.
        /// </summary>
        public InternalMailMetaConversationModel GetConversation(int conversationId)
        {
            var conversationModel = new InternalMailMetaConversationModel();

            conversationModel.Conversation = internalMailProvider.GetConversation(conversationId, false);

            conversationModel.Messages = this.GetConversationMessages(conversationId);

            if (conversationModel.Conversation?.ExpenseType == "InvoiceHeader")
            {

                // Collect user ids.
                List<int> userIds = conversationModel.Messages.Select(x => x.CreationUserID).ToList();
                // Authors, the creator and the invoice group members can overlap; GetUsersById
                // removes the repeats before lookup.
                userIds.Add(conversationModel.Conversation.CreationUserID);

                List<int> validatorUserIds = getMentionUserIds(conversationModel.Conversation.ExpenseID).ToList();
                userIds.AddRange(validatorUserIds);

                // Add objects
                List<InternalMailUserModel> users = this.GetUsersById(userIds);
                conversationModel.Mentions = new InternalMailMentionsModel
                {
                    GroupCodes = new List<string> { "APPROVERS", "ACCOUNTING", "ALL" },
                    MentionUsers = users
                };
            }

            return conversationModel;
        }

        /// <summary>
        /// Builds the invoice user groups for the expense with AddAll set, then flattens every
        /// group's IDs into one sequence. The same user can appear in several groups, so the
        /// sequence may hold repeats.
        /// </summary>
        private IEnumerable<int> getMentionUserIds(long expenseId)
        {
            var builder = new InvoiceUserGroupBuilder(expenseProvider, reportManager, userManager)
            {
                ExpenseId = expenseId,
                AddAll = true
            };
            var invoiceUserGroup = builder.Build();
            var idsByGroup = invoiceUserGroup.IdsByGroup;

            return idsByGroup.SelectMany(x => x.Value);
        }

        /// <summary>
        /// Only the last messages are sanitized here; unlike GetConversations, expense descriptions
        /// and participant summaries are not filled in.
        /// </summary>
        public List<InternalMailExpenseConversationsModel> GetRecentConversations(int userId)
        {
            var result = internalMailProvider.GetRecentConversations(userId);

            foreach (var conversation in result.SelectMany(r => r.Conversations))
            {
                // Sanitize only if there is at least one conversation, because we juste display last message
                if (conversation.LastMessage != null)
                {
                    conversation.LastMessage.Message = HtmlHelper.Sanitize(conversation.LastMessage.Message);
                }
            }

            return result;
        }
    }
}
