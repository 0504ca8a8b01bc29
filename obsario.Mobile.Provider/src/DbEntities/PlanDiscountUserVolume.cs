/*
 * Maps user-volume plan discounts, each with a minimum user count and a date range, to the
 * PlanDiscountUserVolumes table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanDiscountUserVolumes")]
public class PlanDiscountUserVolume
{
    [PrimaryKey]
    public int ID { get; set; }

    public decimal DiscountPercentage { get; set; }

    public Int16 UserVolumeMinIncluded { get; set; }

    public DateTime AppliesFromDateIncluded { get; set; }
    /// <summary>
    /// Nullable, so a row may have no end date.
    /// </summary>
    public DateTime? AppliesUntilDateIncluded { get; set; }

    public bool IsWebAvail { get; set; }
    public bool IsResellerAvail { get; set; }


    public int PlanID { get; set; }
}
