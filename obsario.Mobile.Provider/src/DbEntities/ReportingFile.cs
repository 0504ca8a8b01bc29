/*
 * Maps saved reporting definitions to the ReportingFiles table, with the owning account, the
 * creating user, the report type, two date ranges and many filters. Most filters are kept as
 * strings, so the caller reads and writes their contents and nothing in the schema checks their
 * format.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("ReportingFiles")]
public class ReportingFile
{
    [PrimaryKey]
    public int ID { get; set; }
    public int AccountID { get; set; }
    public int CreationUserID { get; set; }

    public string ReportingType { get; set; }
    public bool IsTemporary { get; set; }
    public bool IsJustForCreationUser { get; set; }
    public string DateType { get; set; }
    public DateTime DateFrom { get; set; }

    public DateTime DateTo { get; set; }

    public string Company { get; set; }

    /// <summary>
    /// A single string column; sqlite-net stores it as given, with no check on its contents.
    /// </summary>
    public string ConcernedUserIDs { get; set; }

    public string ConcernedStatus { get; set; }

    public string Reimbursable { get; set; }

    public string ReBillable { get; set; }

    public bool? ShowMealDetails { get; set; }

    public bool? SplitMealCategs { get; set; }

    public string ConcernedCategs { get; set; }

    public byte? MealType { get; set; }

    public string AxesValue { get; set; }


    public int? ExpenseReference { get; set; }

    public string ExpenseDescription { get; set; }

    public int? ReportNumber { get; set; }

    public DateTime? CreationDate { get; set; }

    public string FavoriteName { get; set; }

    public string FilterDatePeriod { get; set; }

    public string FilterDatePeriod2 { get; set; }

    /// <summary>
    /// The second date range is fully nullable, so a report can be stored with only the first
    /// range.
    /// </summary>
    public DateTime? Date2From { get; set; }

    public DateTime? Date2To { get; set; }

    public string Date2Type { get; set; }

    /// <summary>
    /// Setting this leaves the row in the table.
    /// </summary>
    public DateTime? Deleted { get; set; }

    public string MealDaysOfWeek { get; set; }

    public string ReportMasterType { get; set; }


    public string IsAbroadExpense { get; set; }


    public string BreakingField { get; set; }


    public string AlertFilters { get; set; }


    public int? ExpenseReportID { get; set; }


    public string Separator { get; set; }
}
