/*
 * Maps rows of the ChartWidgets table keyed by ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ChartWidgets")]
    public class ChartWidget
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public string Name { get; set; }

	    public string ChartType { get; set; }

	    /// <summary>
	    /// YAxis, XAxis and Filter are plain strings, so any structure they hold is stored as text.
	    /// </summary>
	    public string YAxis { get; set; }

	    public string XAxis { get; set; }

	    public string Filter { get; set; }

	    /// <summary>
	    /// ReportingFileID may be NULL.
	    /// </summary>
	    public int? ReportingFileID { get; set; }

	    public int AccountID { get; set; }

	    public int CreationUserID { get; set; }
    }
}
