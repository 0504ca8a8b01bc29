/*
 * Maps a per-company rate setting for one Devise that applies from AppliesFrom, with an
 * IsFixedRate flag beside a nullable FixedConvRate.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DeviseConvRates")]
  public class DeviseConvRate
  {
    [PrimaryKey]
    public int ID { get; set; }

    public bool IsFixedRate { get; set; }

    public DateTime AppliesFrom { get; set; }

    public decimal? FixedConvRate { get; set; }

    /// <summary>
    /// Long, to match Devise.ID.
    /// </summary>
    public long DeviseID { get; set; }

    public int CompanyID { get; set; }
  }
}
