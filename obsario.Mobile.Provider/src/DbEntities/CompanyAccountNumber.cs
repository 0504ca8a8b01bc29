/*
 * Maps rows of the CompanyAccountNumbers table keyed by ID.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyAccountNumbers")]
    public class CompanyAccountNumber
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string SwiftOrBic { get; set; }

	    public string AccountNumber { get; set; }

	    public int CompanyID { get; set; }

	    public string Name { get; set; }

	    public string Encoding { get; set; }

	    public string FileType { get; set; }

	    public string AbiCode { get; set; }

	    /// <summary>
	    /// IsDefault is nullable, so a row may store NULL, true or false; the type does not limit
	    /// how many rows per CompanyID are true.
	    /// </summary>
	    public bool? IsDefault { get; set; }

	    public string AccountingAccount { get; set; }

	    public DateTime? Deleted { get; set; }
    }
}
