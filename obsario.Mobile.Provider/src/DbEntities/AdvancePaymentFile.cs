/*
 * Link row in table AdvancePaymentFiles that pairs an advance payment ID with a file document ID,
 * keyed by the integer ID.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentFiles")]
    public class AdvancePaymentFile
    {
        [PrimaryKey]
        public int ID { get; set; }

        public int AdvancePaymentID { get; set; }

        public int AdvancePaymentFileDocumentID { get; set; }
    }
}
