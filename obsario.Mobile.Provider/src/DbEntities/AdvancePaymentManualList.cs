/*
 * Manual advance payment list row in table AdvancePaymentManualLists, keyed by ID. It carries a
 * string UniqueID, an InternalID, the affected user and company, the creation user and date, and a
 * nullable Deleted timestamp.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentManualLists")]
    public class AdvancePaymentManualList
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string UniqueID { get; set; }

        public DateTime? Deleted { get; set; }

        public int AffectedUserID { get; set; }

        public int CompanyID { get; set; }

        public int InternalID { get; set; }

        public int CreationUserID { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
