/*
 * Maps web billing headers, with their number, totals, VAT data and conversion rate, to the
 * PlanSubWebBillings table. Billing lines point back to a header through PlanSubWebBillingID.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanSubWebBillings")]
public class PlanSubWebBilling
{
    [PrimaryKey]
    public int ID { get; set; }


    public bool? IsTemporary { get; set; }


    public DateTime BillingDate { get; set; }


    public string FactNumber { get; set; }


    /// <summary>
    /// sqlite-net stores decimal values in floating-point columns, so these amounts are read back
    /// with double precision.
    /// </summary>
    public decimal? TotalPricePaid { get; set; }


    public decimal? TotalVAT { get; set; }


    public decimal? PaymentCurrencyToEuroConvRate { get; set; }


    public decimal? VATRate { get; set; }


    public string VATType { get; set; }


    public long DeviseID { get; set; }
}
