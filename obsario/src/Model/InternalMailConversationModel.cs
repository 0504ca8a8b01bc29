/*
 * Represents an internal mail thread attached to an expense. It is synced to a user who is either
 * the expense's affected user or the author of a message in it, and its messages are registered as
 * a dependent entity. Closing is tracked by ClosureDate and ClosureUserID: Close sets both, and
 * IsClosed reads only ClosureDate.
 */
using System;
using System.Collections.Generic;

using obsario.Attributes;
using obsario.Enumerations;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition(@"exists (select * from Expenses where [Expenses].AffectedUserID = {UserID} and [InternalMailConversations].ExpenseID = [Expenses].ID) or exists (select * from InternalMailMessages where [InternalMailConversations].ID = InternalMailConversationID and [InternalMailMessages].CreationUserID = {UserID})")]
    [RegisterDependantEntity(typeof(InternalMailMessageModel))]  
    public class InternalMailConversationModel : obsarioModel
    {
        
        [SyncEntityField]
        public DateTime? ClosureDate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? ClosureUserID { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportValidationStepModel))]
        public int CreationReportValidationStepID { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long ExpenseID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier()]
        public int ID { get; set; }

        [SyncEntityField]
        public DateTime? NotificationClosureDate { get; set; }

        [SyncEntityField]
        public DateTime? NotificationCreationDate { get; set; }

        [SyncEntityField]
        public string Status { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        public bool IsClosed => ClosureDate != null;
                
        /// <summary>
        /// This property and the two below carry no SyncEntityField attribute, unlike the columns
        /// above.
        /// </summary>
        public bool IsLastMessageByAffectedUser { get; set; }

        public List<InternalMailMessageModel> Messages { get; set; }

        public string ExpenseType { get; set; }

        /// <summary>
        /// Uses local time from DateTime.Now and leaves Status unchanged; calling it again
        /// overwrites the earlier closure date and user.
        /// </summary>
        public void Close(int closureUserID)
        {
            ClosureDate = DateTime.Now;
            ClosureUserID = closureUserID;
        }
    }
}
