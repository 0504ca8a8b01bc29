/*
 * Maps rows of the AutomaticResourceExportsLogs table as plain properties. Its dates are
 * non-nullable, so a new instance holds DateTime.MinValue in each until set.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticResourceExportsLogs")]
    public class AutomaticResourceExportsLogs
    {
	    public int Id { get; set; }

	    public DateTime CreationDate { get; set; }

	    public int AutomaticResourceExportsId { get; set; }

	    public DateTime StartDate { get; set; }

	    public DateTime EndDate { get; set; }

	    public string ModuleDatas { get; set; }

	    public string LastMessage { get; set; }

	    /// <summary>
	    /// Attempts is a 16-bit short, so it holds at most 32767.
	    /// </summary>
	    public short Attempts { get; set; }

	    public string Status { get; set; }
    }
}
