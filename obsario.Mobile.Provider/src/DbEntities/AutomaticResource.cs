/*
 * Maps rows of the AutomaticResources table, keyed by Id, to plain properties that sqlite-net
 * reads and writes by name. Nullable columns such as LastTreatmentDate and ExternalConnectorID
 * store NULL when unset, while non-nullable ones like AccountID and EnabledFlag store zero or
 * false.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticResources")]
    public class AutomaticResource
    {
	    [PrimaryKey]
	    public int Id { get; set; }

	    public bool EnabledFlag { get; set; }

	    public string ResourceType { get; set; }

	    public bool SummaryByMail { get; set; }

	    public string MailsToNotify { get; set; }

	    public string ConnectionModule { get; set; }

	    public string ConnectionParams { get; set; }

	    public string ModuleName { get; set; }

	    public DateTime? LastTreatmentDate { get; set; }

	    public string LastResult { get; set; }

	    public string ExtraParameters { get; set; }

	    public int AccountID { get; set; }

	    public DateTime? Deleted { get; set; }

	    public string ConnectorNameTradCode { get; set; }

	    public int? ExternalConnectorID { get; set; }

	    public DateTime? NextTreatmentDate { get; set; }
    }
}
