/*
 * Reads and writes internal mail conversations attached to expenses, together with their messages,
 * message notifications and senders. Deleting is soft: it stamps Deleted on the conversation and
 * its live messages, and reads skip rows where Deleted is set. GetConversations builds a filtered
 * SQL query, then conversationsByExpense groups the hits by expense and loads each conversation's
 * messages through GetConversationMessages, which resolves users with mailUser. Both Save
 * overloads insert when the ID is 0 and write the new ID back into the passed model; otherwise
 * they update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using SQLite;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Conversations and messages on the InternalMailConversations / InternalMailMessages tables.
    /// </summary>
    public partial class InternalMailProvider
    {
        public void DeleteConversation(int id)
        {
            var db = dbProvider.Get();
            // The conversation is stamped unconditionally, so deleting it again moves its Deleted
            // date. Messages already deleted keep their original date because of the Deleted is
            // null condition.
            db.Execute("update InternalMailConversations set Deleted = ? where ID = ?", DateTime.Now, id);
            db.Execute("update InternalMailMessages set Deleted = ? where InternalMailConversationID = ? and Deleted is null", DateTime.Now, id);
        }

        public bool IsConversationDeleted(int internalMailConversationID)
        {
            var conversation = dbProvider.Get().Find<InternalMailConversation>(internalMailConversationID);
            // A conversation that does not exist counts as deleted, so unknown IDs return true.
            return conversation == null || conversation.Deleted != null;
        }

        public InternalMailConversationModel GetConversation(int id, bool includeDeleted)
        {
            var db = dbProvider.Get();
            var conversation = db.Find<InternalMailConversation>(id);
            // Returns null for unknown IDs. Unless includeDeleted is set, it also returns null for
            // soft-deleted conversations.
            if (conversation == null || (!includeDeleted && conversation.Deleted != null))
                return null;
            var model = conversation.CopyTo<InternalMailConversationModel>();
            model.Messages = GetConversationMessages(id);
            var expense = db.Find<Expense>(conversation.ExpenseID);
            var last = model.Messages.LastOrDefault();
            // Messages come oldest first, so last is the newest live message. The flag is true
            // only when that message's author is the expense's affected user, and false when there
            // are no messages or the expense is not found.
            model.IsLastMessageByAffectedUser = last != null && expense != null && last.CreationUserID == expense.AffectedUserID;
            model.ExpenseType = expense?.ExpenseType;
            return model;
        }

        public List<InternalMailMessageModel> GetConversationMessages(int id)
        {
            var db = dbProvider.Get();
            var conversation = db.Find<InternalMailConversation>(id);
            // Deleted messages are skipped and the rest are ordered oldest first. GetConversation
            // and conversationsByExpense rely on this when they take the last element as the
            // latest message.
            var messages = db.Table<InternalMailMessage>().Where(m => m.InternalMailConversationID == id && m.Deleted == null).OrderBy(m => m.CreationDate).ToList();
            var result = new List<InternalMailMessageModel>();
            foreach (var message in messages)
            {
                var model = message.CopyTo<InternalMailMessageModel>();
                // The expense ID falls back to 0 when the conversation row is missing, and is cast
                // to int.
                model.ExpenseID = (int)(conversation?.ExpenseID ?? 0);
                model.Sender = mailUser(db, message.CreationUserID);
                // RealSender is filled only when the message has a RealUserID. It stays null when
                // that user is not found locally.
                model.RealSender = message.RealUserID != null ? mailUser(db, message.RealUserID.Value) : null;
                // Notifications are loaded with one query per message.
                model.Notifications = db.Table<InternalMailMessageNotification>().Where(n => n.InternalMailMessageID == message.ID).ToList()
                    .CopyAllTo<InternalMailMessageNotificationModel>();
                result.Add(model);
            }
            return result;
        }

        /// <summary>
        /// Returns null for a user ID missing from the local Users table, so Sender, RealSender,
        /// Author and ClosureUser can all be null.
        /// </summary>
        static InternalMailUserModel mailUser(SQLiteConnection db, int userID)
        {
            var user = db.Find<User>(userID);
            if (user == null)
                return null;
            return new InternalMailUserModel()
            {
                ID = user.ID,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Mail = user.Mail,
                AvatarID = user.AvatarID,
            };
        }

        public List<InternalMailExpenseConversationsModel> GetConversations(InternalMailConversationQueryOptions option)
        {
            var db = dbProvider.Get();
            // The base query keeps only live conversations whose expense is also live. Each option
            // below appends one condition and adds its values in the same order as its ?
            // placeholders.
            var sql = "select c.* from InternalMailConversations c inner join Expenses e on e.ID = c.ExpenseID where c.Deleted is null and e.Deleted is null";
            var parameters = new List<object>();
            if (option.ExpenseID != null)
            {
                sql += " and e.ID = ?";
                parameters.Add((long)option.ExpenseID.Value);
            }
            if (option.ReportID != null)
            {
                sql += " and e.ExpenseReportID = ?";
                parameters.Add(option.ReportID.Value);
            }
            if (option.UserID != null)
            {
                // Matches conversations on expenses the user is affected by, or conversations
                // where the user wrote any message, deleted ones included. The same user ID fills
                // both placeholders.
                sql += " and (e.AffectedUserID = ? or exists (select * from InternalMailMessages m where m.InternalMailConversationID = c.ID and m.CreationUserID = ?))";
                parameters.Add(option.UserID.Value);
                parameters.Add(option.UserID.Value);
            }
            if (option.OpenOrClosedLessThanAgoIndays != null)
            {
                sql += " and (c.ClosureDate is null or c.ClosureDate >= ?)";
                // Open conversations always pass. Closed ones pass only if they were closed on or
                // after now minus the given days; for example, 30 keeps anything closed in the
                // last 30 days.
                parameters.Add(DateTime.Now.AddDays(-option.OpenOrClosedLessThanAgoIndays.Value));
            }
            var conversations = db.Query<InternalMailConversation>(sql, parameters.ToArray());
            if (option.ExcludedExpenseTypes != null && option.ExcludedExpenseTypes.Any())
                conversations = conversations.Where(c => !option.ExcludedExpenseTypes.Contains(db.Find<Expense>(c.ExpenseID)?.ExpenseType)).ToList();
            return conversationsByExpense(db, conversations);
        }

        public List<InternalMailExpenseConversationsModel> GetRecentConversations(int userID)
        {
            // Recent means the user takes part, and the conversation is open or was closed within
            // the last 30 days.
            return GetConversations(new InternalMailConversationQueryOptions() { UserID = userID, OpenOrClosedLessThanAgoIndays = 30 });
        }

        List<InternalMailExpenseConversationsModel> conversationsByExpense(SQLiteConnection db, List<InternalMailConversation> conversations)
        {
            var result = new List<InternalMailExpenseConversationsModel>();
            // Produces one result entry per expense ID, in the order each expense first appears in
            // the query result. Conversations inside an entry are ordered newest first.
            foreach (var group in conversations.GroupBy(c => c.ExpenseID))
            {
                var expense = db.Find<Expense>(group.Key);
                // Category, report and report type are each looked up only when the previous link
                // exists. Any missing link leaves the dependent display fields null.
                var category = expense?.ExpenseCategoryID != null ? db.Find<ExpenseCategory>(expense.ExpenseCategoryID.Value) : null;
                var report = expense?.ExpenseReportID != null ? db.Find<ExpenseReport>(expense.ExpenseReportID.Value) : null;
                var reportType = report != null ? db.Find<ExpenseReportType>(report.ExpenseReportTypeID) : null;
                result.Add(new InternalMailExpenseConversationsModel()
                {
                    Expense = new InternalMailExpenseModel()
                    {
                        ID = group.Key,
                        Reference = expense?.Reference,
                        CategoryTradCode = category?.TradCode,
                        Description = expense?.Description,
                        FullDescription = expense?.Description,
                        IconBgColor = category?.IconBgColor,
                        IconGlyph = category?.IconGlyph,
                        IconTextColor = category?.IconTextColor,
                        ReportNumber = report?.ReportNumber,
                        ReportName = report?.Name,
                        ReportTypeTradCode = reportType?.TradCode,
                    },
                    Conversations = group.OrderByDescending(c => c.CreationDate).Select(c =>
                    {
                        var messages = GetConversationMessages(c.ID);
                        // Participants are the distinct senders of live messages, in order of each
                        // sender's first message. Messages whose sender is not found locally are
                        // left out. For example, messages by A, B, A give A, B.
                        var participants = messages.Where(m => m.Sender != null).GroupBy(m => m.Sender.ID).Select(g => g.First().Sender).ToList();
                        // LastParticipant and LastMessage come from the newest live message, and
                        // both are null for a conversation with no live messages.
                        return new InternalMailConversationDisplayModel()
                        {
                            ID = c.ID,
                            Author = mailUser(db, c.CreationUserID),
                            AllParticipants = participants,
                            ParticipantsDescription = string.Join(", ", participants.Select(p => p.DisplayName)),
                            LastParticipant = messages.LastOrDefault()?.Sender,
                            LastMessage = messages.LastOrDefault(),
                            Status = c.Status,
                            ClosureDate = c.ClosureDate,
                            ClosureUser = c.ClosureUserID != null ? mailUser(db, c.ClosureUserID.Value) : null,
                        };
                    }).ToList()
                });
            }
            return result;
        }

        public void Save(InternalMailConversationModel conversation)
        {
            var db = dbProvider.Get();
            var row = new InternalMailConversation();
            EntityCopy.CopyInto(conversation, row);
            // ID 0 means insert. The new ID from db.Next is written back into the model, so the
            // caller can attach messages to the conversation.
            if (conversation.ID == 0)
            {
                row.ID = db.Next<InternalMailConversation>(c => c.ID);
                db.Insert(row);
                conversation.ID = row.ID;
            }
            else
                db.Update(row);
        }

        public void Save(InternalMailMessageModel message)
        {
            var db = dbProvider.Get();
            var row = new InternalMailMessage();
            EntityCopy.CopyInto(message, row);
            if (message.ID == 0)
            {
                row.ID = db.Next<InternalMailMessage>(m => m.ID);
                db.Insert(row);
                message.ID = row.ID;
            }
            else
                db.Update(row);
            // Notifications are saved after the message because they need its ID, which for a new
            // message is only known after the insert. A null list saves none. Notifications not in
            // the list are left as they are.
            foreach (var notification in message.Notifications ?? new List<InternalMailMessageNotificationModel>())
            {
                var notificationRow = new InternalMailMessageNotification();
                EntityCopy.CopyInto(notification, notificationRow);
                notificationRow.InternalMailMessageID = row.ID;
                // Notifications follow the same insert-or-update rule, but through their Id
                // property.
                if (notification.Id == 0)
                {
                    notificationRow.Id = db.Next<InternalMailMessageNotification>(n => n.Id);
                    db.Insert(notificationRow);
                    notification.Id = notificationRow.Id;
                }
                else
                    db.Update(notificationRow);
            }
        }
    }
}
