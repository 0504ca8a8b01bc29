/*
 * Document row in table AdvancePaymentFileDocuments: a Type, a string DocumentID, the creation
 * date and user, the owning AccountID and a nullable Deleted timestamp.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentFileDocuments")]
    public class AdvancePaymentFileDocument
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string Type { get; set; }

        public DateTime CreationDate { get; set; }

        public string DocumentID { get; set; }

        public int CreationUserID { get; set; }
        public int AccountID { get; set; }

        public DateTime? Deleted { get; set; }
    }
}
