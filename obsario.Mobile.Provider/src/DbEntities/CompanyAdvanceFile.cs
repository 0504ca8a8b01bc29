/*
 * Maps the CompanyAdvanceFiles table; no property is marked [PrimaryKey], so sqlite-net sees no
 * key for this type.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyAdvanceFiles")]
    public class CompanyAdvanceFile
    {
	    public int CompanyID { get; set; }

	    public string ModuleName { get; set; }

	    public string ExportName { get; set; }

	    public string FileName { get; set; }

	    public string Encoding { get; set; }

	    /// <summary>
	    /// AccountingSettings and AccountingConnectorSettings are single string columns, so any
	    /// structured settings are saved as text.
	    /// </summary>
	    public string AccountingSettings { get; set; }

	    public string AccountingConnector { get; set; }

	    public string AccountingConnectorSettings { get; set; }

        public bool? AutoCreateAccountingFile { get; set; }

        public string AutoAlertEmails { get; set; }

	    public bool? AutoCreatePunctualAccountingFile { get; set; }

	    public DateTime? AutoCreateStartDate { get; set; }
    }
}
