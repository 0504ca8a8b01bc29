/*
 * Maps promotional plan discounts, each identified by a Code and tied to a plan through PlanID, to
 * the PlanDiscountPromos table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanDiscountPromos")]
public class PlanDiscountPromo
{
    [PrimaryKey]
    public int ID { get; set; }


    public string Code { get; set; }


    public decimal DiscountPercentage { get; set; }

    public DateTime AppliesFromDateIncluded { get; set; }
    /// <summary>
    /// Unlike the commitment and volume discounts, this end date is not nullable, so every promo
    /// row carries a value here.
    /// </summary>
    public DateTime AppliesUntilDateIncluded { get; set; }


    public Int16 MinUserRequired { get; set; }
    public Int16 MinMonthCommitmentRequired { get; set; }


    public bool IsLifeTimeValid { get; set; }


    public int PlanID { get; set; }


    public string CreatorExplanations { get; set; }


    public bool? ProbatingArchivingRequired { get; set; }
}
