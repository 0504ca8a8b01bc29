/*
 * Maps supplier details, with accounting accounts, bank data, payment terms and branding, to the
 * Suppliers table.
 */
using obsario.Model;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("Suppliers")]
public class Supplier
{
    /// <summary>
    /// No property carries PrimaryKey, so sqlite-net refuses to update or delete rows by object,
    /// and InsertOrReplace cannot match existing rows.
    /// </summary>
    public string TaxIdentification { get; set; }


    public string AccountingAccount { get; set; }


    public string SubledgerAccount { get; set; }


    public string DefaultChargeAccount { get; set; }


    public string Iban { get; set; }


    public string BicOrSwift { get; set; }


    /// <summary>
    /// A nullable short, so payment terms can be left unset.
    /// </summary>
    public short? TermsOfPaymentDurationDays { get; set; }


    public string TermsOfPaymentPeriodStartDateType { get; set; }


    public int? AddressId { get; set; }


    public string PaymentMethodType { get; set; }


    public string LastChargeAccountUsed { get; set; }


    public string Name { get; set; }

    public bool? ReverseChargeEnabled { get; set; }


    public string AccountingAssetAccount { get; set; }


    public string SubledgerAssetAccount { get; set; }


    public string Website { get; set; }


    public string CustomLogo_ID { get; set; }

    public string BrandID { get; set; }
}
