/*
 * Maps the AutomaticResourceExports table with its full column set; AutomaticResourceExport names
 * the same table with two other columns.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticResourceExports")]
    public class AutomaticResourceExports
    {
		/// <summary>
		/// Id carries no [PrimaryKey], so sqlite-net does not treat it as this type's key.
		/// </summary>
		public int Id { get; set; }

	    public int AccountID { get; set; }

	    public bool EnabledFlag { get; set; }

	    public string ResourceType { get; set; }

	    public bool SummaryByMail { get; set; }

	    public string MailsToNotify { get; set; }

	    public string FileConnectionModule { get; set; }

	    public string FileConnectionParams { get; set; }

	    public string ModuleName { get; set; }

	    public DateTime? LastImportDateTime { get; set; }

	    public string LastResult { get; set; }

	    public string ExtraParameters { get; set; }

	    public int? ExternalConnectorId { get; set; }
    }
}
