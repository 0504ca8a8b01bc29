/*
 * Describes one card payment: value date, original amount and currency ID, converted amount and
 * currency ID, merchant text and payment method. All currency and method IDs are non-nullable, so
 * unset ones read as 0.
 */
using System;

namespace obsario.Model
{
    public class CardTransactionPaymentDetail
    {
        public string UniqueId { get; set; }
        public DateTime ValueDate { get; set; }
        public decimal OriginalAmount { get; set; }
        public long OriginalCurrencyId { get; set; }
        public decimal Amount { get; set; }
        public long CurrencyId { get; set; }
        public string MerchantInfo { get; set; }
        public int PaymentMethodId { get; set; }
        public string PaymentMethodName { get; set; }
        public string OriginalSigle { get; set; }
    }
}
