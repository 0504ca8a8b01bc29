/*
 * Maps rows of the AutomaticResourceLogs table, keyed by Id, as plain properties.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticResourceLogs")]
    public class AutomaticResourceLog
    {
	    /// <summary>
	    /// The public parameterless constructor lets sqlite-net create instances when it reads
	    /// rows.
	    /// </summary>
	    public AutomaticResourceLog()
	    {
	    }

	    [PrimaryKey]
	    public int Id { get; set; }

	    public DateTime StartDate { get; set; }

	    public DateTime EndDate { get; set; }

	    public string ModuleDatas { get; set; }

	    public string LastMessage { get; set; }

	    /// <summary>
	    /// Attempts is a short, capped at 32767.
	    /// </summary>
	    public short Attempts { get; set; }

	    public string Status { get; set; }
	    public int AutomaticResourceId { get; set; }

	    public DateTime CreationDate { get; set; }

	    public string AttemptsMessages { get; set; }
    }
}
