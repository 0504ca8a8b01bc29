/*
 * Maps a plan's public price and its validity dates to the PlanPublicPrices table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanPublicPrices")]
public class PlanPublicPrice
{
    [PrimaryKey]
    public int ID { get; set; }


    /// <summary>
    /// Nullable, so a price row may carry no amount.
    /// </summary>
    public decimal? PriceByMonthAndByUser { get; set; }


    public DateTime AppliesFromDateIncluded { get; set; }
    public DateTime? AppliesUntilDateIncluded { get; set; }


    public long DeviseID { get; set; }


    public int PlanID { get; set; }
}
