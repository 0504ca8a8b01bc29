/*
 * Maps rows of the BalanceAccountExportOptions table keyed by Id.
 */
using SQLite;
using obsario.Model;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BalanceAccountExportOptions")]
    public class BalanceAccountExportOption
    {
	    [PrimaryKey]
	    public int Id { get; set; }

	    public bool IsActivated { get; set; }

	    public bool IsFTPActivated { get; set; }

	    public string FTPConfiguration { get; set; }

	    public int BalanceAccountConfigurationId { get; set; }

	    /// <summary>
	    /// ExportType is an obsario.Model enum; sqlite-net stores it as its integer value unless
	    /// that enum carries [StoreAsText], so reordering the enum changes what stored numbers
	    /// mean.
	    /// </summary>
	    public IssuedCardExportType ExportType { get; set; }

	    public bool IsMonthly { get; set; }

	    public bool IsDaily { get; set; }

	    public bool UseLocalIban { get; set; }
    }
}
