/*
 * Maps billing lines, each linked to a PlanSubWebBilling row by PlanSubWebBillingID, to the
 * PlanSubWebBillingLines table.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanSubWebBillingLines")]
public class PlanSubWebBillingLines
{
    [PrimaryKey]
    public int ID { get; set; }


    public string Label { get; set; }


    public int? Qty { get; set; }


    public decimal? UnitPrice { get; set; }


    public decimal? DiscountPercentage { get; set; }


    /// <summary>
    /// Stored as its own column; nothing here computes it from the quantity, unit price and
    /// discount.
    /// </summary>
    public decimal? TotalLinePrice { get; set; }


    public int PlanSubWebBillingID { get; set; }
}
