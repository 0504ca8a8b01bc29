/*
 * Maps captured payment transactions, with order number, payment and capture details, amounts and
 * currency, to the PlanSubWebCapturedTransactions table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanSubWebCapturedTransactions")]
public class PlanSubWebCapturedTransaction
{
    [PrimaryKey]
    public int ID { get; set; }


    public string OrderNumber { get; set; }


    public DateTime PaymentDate { get; set; }
    public string MerchantID { get; set; }
    public string PaymentMethod { get; set; }


    public DateTime CaptureDate { get; set; }
    public string CaptureNumber { get; set; }


    public decimal PaymentAmount { get; set; }


    public decimal AmountInCurrency { get; set; }


    public string Currency { get; set; }
    public string BuyerMail { get; set; }


    public string CardNumber { get; set; }


    /// <summary>
    /// A string column with no index or unique constraint declared, so duplicate values are not
    /// rejected.
    /// </summary>
    public string UniqueID { get; set; }
}
