/*
 * Gathers what is needed to render one expense in a PDF: the underlying ExpenseModel, its parent
 * ReportPdFModel, category and tax-recovery settings, receipts, taxes, and amounts in three
 * parallel sets with their currencies and conversion rates. ReportPdFModel.Expenses holds
 * instances of this class, so when both Report and that list are filled the object graph is
 * cyclic, and any recursive walk or serializer over it must stop at one side.
 */
namespace obsario.Model
{
  using obsario.Attributes;
  using System.Collections.Generic;

  [SkipTypeScriptGeneration]
  public class ExpensePdfModel
  {
    public ExpenseModel Expense { get; set; }
    public ReportPdFModel Report { get; set; }
    public string CategoryType { get; set; }
    public string CategoryTradCode { get; set; }
    public string CategoryAccountingAccount { get; set; }
    public bool TaxRecoverRateIsSpecFuel { get; set; }
    /// <summary>
    /// TaxRecoverRate is nullable, while TaxRecoverRateIsSpecFuel is a plain bool that defaults to
    /// false.
    /// </summary>
    public decimal? TaxRecoverRate { get; set; }
    public List<ReceiptModel> Receipts { get; set; }
    public List<ExpenseTaxeModel> Taxes { get; set; }
    public string Line1 { get; set; }
    public string Line2 { get; set; }
    public decimal? HotelTaxAmount { get; set; }
    public decimal? TipAmount { get; set; }
    public decimal? AmountHT { get; set; }
    public decimal? AmountTaxe { get; set; }
    /// <summary>
    /// The unprefixed amounts are nullable, while the User* and Company* amounts below default to 0
    /// when unset.
    /// </summary>
    public decimal? AmountReimbursed { get; set; }
    public decimal? AmountReimbursedCalculated { get; set; }
    public decimal UserConvertionRate { get; set; }
    public string CurrencyCode { get; set; }
    public string Currency { get; set; }
    public string UserCurrency { get; set; }
    public string UserCurrencyCode { get; set; }
    public decimal CompanyConvertionRate { get; set; }
    public decimal UserAmount { get; set; }
    public decimal UserAmountHT { get; set; }
    public decimal UserAmountTaxe { get; set; }
    public decimal UserTipAmount { get; set; }
    public decimal UserHotelTaxAmount { get; set; }
    public string CompanyCurrency { get; set; }
    public string CompanyCurrencyCode { get; set; }
    public decimal CompanyAmount { get; set; }
    public decimal CompanyAmountHT { get; set; }
    public decimal CompanyAmountTaxe { get; set; }
    public decimal? CompanyMileageRebillableDefaultPrice { get; set; }
    public string CompanyMileageRebillablePriceMethod { get; set; }
    public bool MileageIsVehiculePro { get; set; }
    public decimal? MileageRebillablePrice { get; set; }
    /// <summary>
    /// A nested model with no initializer, so it is null until assigned.
    /// </summary>
    public PaymentMethodModel PaymentMethodValue { get; set; }
  }
}
