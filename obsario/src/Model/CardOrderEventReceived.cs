/*
 * Records a card order event: tracking number, payment instrument, shipping method and date, and
 * status, all given at construction but still settable afterwards.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardOrderEventReceived
    {
        /// <summary>
        /// This is the only constructor, so every instance is built with all five values;
        /// ShippingDate may be null.
        /// </summary>
        public CardOrderEventReceived(string trackingNumber, string paymentInstrumentID, string shippingMethod, DateTime? shippingDate, string status)
        {
            TrackingNumber = trackingNumber;
            PaymentInstrumentID = paymentInstrumentID;
            ShippingMethod = shippingMethod;
            ShippingDate = shippingDate;
            Status = status;
        }

        public string TrackingNumber { get; set; }
        public string PaymentInstrumentID { get; set; }
        public string ShippingMethod { get; set; }
        public DateTime? ShippingDate { get; set; }
        public string Status { get; set; }
    }
}
