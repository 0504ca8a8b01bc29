/*
 * Maps two nullable columns of the AutomaticResourceExports table, the same table
 * AutomaticResourceExports maps.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticResourceExports")]
    public class AutomaticResourceExport
    {
	    public bool? IsDocumentArchiver { get; set; }

	    public int? ReportingFileID { get; set; }
    }
}
