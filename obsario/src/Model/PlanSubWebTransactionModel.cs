/*
 * Holds one payment transaction of a plan subscription, tied to it by PlanSubscriptionID, with
 * card details, payment status strings and error details. It has no behavior. The acknowledgement
 * and error dates are nullable, so a step that never happened stays null. CreationDate is not
 * nullable and is DateTime.MinValue until it is set.
 */
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class PlanSubWebTransactionModel : obsarioModel
    {
        public System.DateTime? AcknowledgeDate { get; set; } = null;
        public System.DateTime CreationDate { get; set; } = default(System.DateTime);
        public System.DateTime? ErrorDate { get; set; } = null;
        public string ErrorMessage { get; set; } = default(string);
        public string ErrorNumber { get; set; } = default(string);
        public int ID { get; set; } = default(int);
        public bool IsGeneratedByRobot { get; set; } = default(bool);
        /// <summary>
        /// Nullable, so null (never set) can be told apart from an explicit false.
        /// </summary>
        public bool? IsTemporary { get; set; } = null;
        public string PaymentAliasToken { get; set; } = default(string);
        public string PaymentCardBrand { get; set; } = default(string);
        public string PaymentCardExpirationMonth { get; set; } = default(string);
        public string PaymentCardExpirationYear { get; set; } = default(string);
        public string PaymentCardNumber { get; set; } = default(string);
        public string PaymentIdentifierStatus { get; set; } = default(string);
        public string PaymentMethod { get; set; } = default(string);
        public string PaymentTransStatus { get; set; } = default(string);
        public int PlanSubscriptionID { get; set; } = default(int);
        public string TransactionNumber { get; set; } = default(string);
    }
}
