/*
 * Holds one expense's data flattened for PDF export: the expense itself, its category fields,
 * receipts, taxes and payment method, and amounts given in the expense currency, the user's
 * currency and the company's currency. It has no behaviour of its own; every member is a settable
 * property, and the class is tagged with SkipTypeScriptGeneration.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ExpensePDFModel
    {
        public ExpenseModel Expense { get; set; }
        public string CategoryType { get; set; }
        public string CategoryTradCode { get; set; }
        public string CategoryAccountingAccount { get; set; }
        public bool TaxRecoverRateIsSpecFuel { get; set; }
        /// <summary>
        /// Nullable, so an absent rate stays distinct from a rate of zero; the same holds for the
        /// other nullable amounts here.
        /// </summary>
        public Nullable<decimal> TaxRecoverRate { get; set; }
        public List<ReceiptModel> Receipts { get; set; }
        public List<ExpenseTaxeModel> Taxes { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public Nullable<decimal> HotelTaxAmount { get; set; }
        public Nullable<decimal> TipAmount { get; set; }
        public Nullable<decimal> AmountHT { get; set; }
        public Nullable<decimal> AmountTaxe { get; set; }
        public Nullable<decimal> AmountReimbursed { get; set; }
        public Nullable<decimal> AmountReimbursedCalculated { get; set; }
        /// <summary>
        /// The conversion rates and User and Company amounts are plain decimals, so any left unset
        /// read as zero, not null.
        /// </summary>
        public decimal UserConvertionRate { get; set; }
        public string Currency { get; set; }
        public string UserCurrency { get; set; }
        public decimal CompanyConvertionRate { get; set; }
        public decimal UserAmount { get; set; }
        public decimal UserAmountHT { get; set; }
        public decimal UserAmountTaxe { get; set; }
        public decimal UserTipAmount { get; set; }
        public decimal UserHotelTaxAmount { get; set; }
        public string CompanyCurrency { get; set; }
        public decimal CompanyAmount { get; set; }
        public decimal CompanyAmountHT { get; set; }
        public decimal CompanyAmountTaxe { get; set; }
        /// <summary>
        /// Together with the price method and vehicle flag below, this carries the mileage pricing
        /// inputs alongside the expense.
        /// </summary>
        public Nullable<decimal> CompanyMileageRebillableDefaultPrice { get; set; }
        public string CompanyMileageRebillablePriceMethod { get; set; }
        public bool MileageIsVehiculePro { get; set; }
        public Nullable<decimal> MileageRebillablePrice { get; set; }
        public PaymentMethodModel PaymentMethodValue { get; set; }
    }
}
