/*
 * Maps commitment-based plan discounts to the PlanDiscountCommitments table, one row per discount,
 * each linked to a plan by PlanID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanDiscountCommitments")]
public class PlanDiscountCommitment
{
    [PrimaryKey]
    public int ID { get; set; }

    public decimal DiscountPercentage { get; set; }

    public Int16 CommitmentDuration { get; set; }

    public DateTime AppliesFromDateIncluded { get; set; }
    /// <summary>
    /// Nullable, so a row can be stored with no end date.
    /// </summary>
    public DateTime? AppliesUntilDateIncluded { get; set; }

    public bool IsWebAvail { get; set; }
    public bool IsResellerAvail { get; set; }


    public int PlanID { get; set; }
}
