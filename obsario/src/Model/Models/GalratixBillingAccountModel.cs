/*
 * Holds one account's billing and sales figures. These include partner IDs, dates, sold amounts,
 * three staff mail addresses, billing frequency, commitment duration, special-billing flags and
 * order references.
 */
using System;

namespace obsario.Model.Models
{
    /// <summary>
    /// Billing and sales data for a Galratix account.
    /// </summary>
    public class GalratixBillingAccountModel
    {
        public int AccountID { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// Every date here is a non-nullable DateTime, so a date left unset reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public int ResellerPartnerID { get; set; }
        public int ProviderPartnerID { get; set; }
        public DateTime SaleDate { get; set; }
        public DateTime GoLiveDate { get; set; }
        /// <summary>
        /// The three amounts are separate decimals, and no total is stored.
        /// </summary>
        public decimal ServicesSoldAmount { get; set; }
        public decimal DevSoldAmount { get; set; }
        public decimal OPCOAmount { get; set; }
        public string SDRMail { get; set; }
        public string CommercialMail { get; set; }
        public string ConsultantMail { get; set; }
        public string BillingFrequency { get; set; }
        public int CommitmentDuration { get; set; }
        public DateTime PriceFrozenUntil { get; set; }
        /// <summary>
        /// One special-billing flag covers subscriptions and the other covers services.
        /// BillingComment is free text.
        /// </summary>
        public bool IsSubscriptionBillingSpecial { get; set; }
        public bool IsServicesBillingSpecial { get; set; }
        public string BillingComment { get; set; }
        /// <summary>
        /// These match the Subscription-prefixed pair in GalratixBillingSubscriptionModel.
        /// </summary>
        public string ServicesEbpClientCode { get; set; }
        public string ServicesOrderReferences { get; set; }
    }
}
