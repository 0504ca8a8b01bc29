/*
 * Maps an account's subscription to a plan option to the PlanOptionSubscriptions table. A row
 * holds its dates, price and quantities, plus optional links to a plan subscription and to a
 * discount promo.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanOptionSubscriptions")]
public class PlanOptionSubscription
{
    [PrimaryKey]
    public int ID { get; set; }

    public DateTime OptionStartDateIncluded { get; set; }

    public DateTime? OptionEndDateIncluded { get; set; }


    public decimal ResellerFinalCustomerPrice { get; set; }


    public int? Qty { get; set; }


    public bool IsAddon { get; set; }


    public int PlanOptionReferenceID { get; set; }

    public decimal? ResellSpeDiscountOnBuyPrice { get; set; }

    public int AccountID { get; set; }


    public int? PlanSubscriptionID { get; set; }


    public int? PlanOptionDiscountPromoID { get; set; }

    public int? OfferedQuantity { get; set; }


    /// <summary>
    /// Setting this does not remove the row from the table.
    /// </summary>
    public DateTime? Deleted { get; set; }
}
