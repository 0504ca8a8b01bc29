/*
 * Push notification payload for a received payment. It records the original amount and currency
 * beside a second Amount and currency, along with the payment method and merchant.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.Models.PushNotifications
{
    [SkipTypeScriptGeneration]
    public class PaymentReceivedPayloadData : IPushNotificationPayloadData
    {
        public string UniqueId { get; set; }
        public DateTime ValueDate { get; set; }
        public string Merchant { get; set; }
        public decimal OriginalAmount { get; set; }
        public string OriginalCurrencyUniqueId { get; set; }
        public string PaymentMethodUniqueId { get; set; }
        public string PaymentMethodName { get; set; }
        public decimal Amount { get; set; }
        public string CurrencyUniqueId { get; set; }
    }
}
