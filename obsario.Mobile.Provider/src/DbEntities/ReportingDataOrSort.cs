/*
 * Maps data or sort entries of a reporting file, linked by ReportingFileID, to the
 * ReportingDataOrSorts table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("ReportingDataOrSorts")]
public class ReportingDataOrSort
{
    [PrimaryKey]
    public int ID { get; set; }

    public int ReportingFileID { get; set; }


    public int ExportAccVariableID { get; set; }


    /// <summary>
    /// Nullable, unlike the export variable link, so an entry may have no AxeID.
    /// </summary>
    public int? AxeID { get; set; }


    public string ReportingDataOrSortType { get; set; }


    public string AxeSpecificCase { get; set; }


    public Int16 ColOrder { get; set; }


    public string PeriodSort { get; set; }


    public bool? DoSubTotals { get; set; }
}
