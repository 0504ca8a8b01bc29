/*
 * Maps a Devise used by a user, with the last exchange rate and its update time, both null until
 * set.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DevisesUseds")]
  public class DevisesUsed
  {
    [PrimaryKey]
    public int ID { get; set; }

    public string UniqueID { get; set; }

    public decimal? LastExchangeRate { get; set; }

    public DateTime? LastRateUpdate { get; set; }

    public long DeviseID { get; set; }

    public int UserID { get; set; }
  }
}
