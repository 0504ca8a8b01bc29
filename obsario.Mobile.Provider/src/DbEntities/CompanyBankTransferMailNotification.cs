/*
 * Maps rows of the CompanyBankTransferMailNotifications table keyed by Id; UserID is the only
 * nullable column.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyBankTransferMailNotifications")]
    public class CompanyBankTransferMailNotification
    {
		[PrimaryKey]
		public int Id { get; set; }

		public int CompanyBankTransferId { get; set; }

        public string Mail { get; set; }

        public int? UserID { get; set; }
    }
}
