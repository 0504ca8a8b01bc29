/*
 * Holds one income row for an account as plain properties: subscription dates and duration, price,
 * currency, euro amount and rate, discount and VAT. Most values are non-nullable and read 0, false
 * or DateTime.MinValue when unset.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewIncomeModel : obsarioModel
    {
        public int AccountID { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// AutoRenewEnabled and IsAutoRenew are separate bools set independently; nothing keeps
        /// them equal.
        /// </summary>
        public bool AutoRenewEnabled { get; set; }
        public string Company { get; set; }
        public string Country { get; set; }
        public string Currency { get; set; }
        public DateTime Date { get; set; }
        public string DiscountCode { get; set; }
        public decimal? DiscountPercentage { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// EuroAmount is stored, not computed from Price and RateToEuro, so it may differ from
        /// their product.
        /// </summary>
        public decimal EuroAmount { get; set; }
        public int ExpensesCountInLast30Days { get; set; }
        public string FactNumber { get; set; }
        public int ID { get; set; }
        public bool IsAutoRenew { get; set; }
        /// <summary>
        /// MonthDuration is a short, which fits any realistic month count.
        /// </summary>
        public short MonthDuration { get; set; }
        public string PaymentMethod { get; set; }
        public decimal Price { get; set; }
        public bool? ProbatingArchiving { get; set; }
        public decimal RateToEuro { get; set; }
        public string User { get; set; }
        public int UserQty { get; set; }
        public decimal? Vat { get; set; }
    }
}
