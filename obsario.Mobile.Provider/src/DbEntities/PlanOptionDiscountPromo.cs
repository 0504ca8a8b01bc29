/*
 * Maps discount promotions on plan options to the PlanOptionDiscountPromos table, each tied to an
 * option through PlanOptionReferenceID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanOptionDiscountPromos")]
public class PlanOptionDiscountPromo
{
    [PrimaryKey]
    public int ID { get; set; }


    public DateTime AppliesFromDateIncluded { get; set; }
    public DateTime AppliesUntilDateIncluded { get; set; }


    public Int16 MinUserRequired { get; set; }
    public Int16 MinMonthCommitmentRequired { get; set; }


    public bool IsLifeTimeValid { get; set; }


    public decimal DiscountPercentage { get; set; }


    public string Comment { get; set; }


    public int PlanOptionReferenceID { get; set; }


    /// <summary>
    /// Nullable, so a promo row can exist with no account attached.
    /// </summary>
    public int? AccountID { get; set; }
}
