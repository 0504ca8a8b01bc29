/*
 * Push notification payload for a refused payment. Compared with the received payload, it has Date
 * instead of ValueDate, no second amount or currency, and a RefusalReason.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.Models.PushNotifications
{
    [SkipTypeScriptGeneration]
    public class PaymentRefusedPayloadData : IPushNotificationPayloadData
    {
        public string UniqueId { get; set; }
        public DateTime Date { get; set; }
        public string Merchant { get; set; }
        public decimal OriginalAmount { get; set; }
        public string OriginalCurrencyUniqueId { get; set; }
        public string PaymentMethodUniqueId { get; set; }
        public string PaymentMethodName { get; set; }
        public string RefusalReason { get; set; }
    }
}
