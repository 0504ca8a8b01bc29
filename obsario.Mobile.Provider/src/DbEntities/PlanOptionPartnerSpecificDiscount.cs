/*
 * Maps partner-specific option discounts to their table. No property is a primary key, so
 * sqlite-net cannot update or delete these rows by object.
 */
using obsario.Model;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanOptionPartnerSpecificDiscounts")]
public class PlanOptionPartnerSpecificDiscount
{
    public int PartnerID { get; set; }
    public int PlanOptionReferenceID { get; set; }


    public decimal DiscountPrecentage { get; set; }
}
