/*
 * Maps rows of the CompanyBankTransfers table keyed by Id; LanguageID may be NULL.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyBankTransfers")]
    public class CompanyBankTransfer
    {
		[PrimaryKey]
	    public int Id { get; set; }

		public string FileTransferType { get; set; }

        /// <summary>
        /// Connection settings are kept as one string.
        /// </summary>
        public string FileTransferConnectionSettings { get; set; }

        public int? LanguageID { get; set; }
    }
}
