/*
 * Maps a DateFormats row holding a short and a long format string, with nullable flags for
 * month-first order and accounting-only use.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DateFormats")]
  public class DateFormat
  {
    [PrimaryKey]
    public int ID { get; set; }
    public string Format { get; set; }
    public string FormatLong { get; set; }
    public bool? MonthFirst { get; set; }
    public bool? ForAccountingOnly { get; set; }
    public string UniqueID { get; set; }
  }
}
