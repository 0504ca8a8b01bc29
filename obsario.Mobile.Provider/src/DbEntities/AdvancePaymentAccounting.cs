/*
 * Link row in table AdvancePaymentAccountings that pairs an advance payment ID with an accounting
 * detail ID, keyed by Id.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdvancePaymentAccountings")]
    public class AdvancePaymentAccounting
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int AdvancePaymentID { get; set; }

        public int AdvancePaymentAccountingDetailId { get; set; }
    }
}
