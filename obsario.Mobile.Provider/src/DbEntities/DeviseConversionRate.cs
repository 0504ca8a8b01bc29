/*
 * Maps a dated conversion rate from one Devise to another, DeviseIDFrom to DeviseIDTo, with
 * Created and Updated timestamps.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{

  [Table("DeviseConversionRates")]
  public class DeviseConversionRate
  {
    [PrimaryKey]
    public int ID { get; set; }

    public long DeviseIDFrom { get; set; }

    public long DeviseIDTo { get; set; }

    public DateTime Date { get; set; }

    /// <summary>
    /// Non-nullable decimal; sqlite-net stores decimals in a floating-point REAL column.
    /// </summary>
    public decimal ConversionRate { get; set; }

    public DateTime Created { get; set; }

    public DateTime Updated { get; set; }
  }
}
