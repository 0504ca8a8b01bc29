/*
 * Maps rows of the BankConnections table keyed by ID.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BankConnections")]
    public class BankConnection
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string BankName { get; set; }

	    public DateTime? RefreshDate { get; set; }

	    public string AggregatorBankName { get; set; }

	    public string AggregatorId { get; set; }

	    public DateTime? Deleted { get; set; }

	    public int AccountID { get; set; }

	    public string SourceName { get; set; }

	    /// <summary>
	    /// SourceSettings is one string column, so any structured settings must be serialised into
	    /// text before saving.
	    /// </summary>
	    public string SourceSettings { get; set; }
    }
}
