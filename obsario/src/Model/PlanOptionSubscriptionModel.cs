/*
 * An account's subscription to a plan option reference. It has an optional parent
 * PlanSubscriptionModel, quantities, a date range, an optional promo, reseller pricing and an
 * IsAddon flag. Its add-ons are held in Addons.
 */
using obsario.Attributes;

using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanOptionSubscriptionModel : obsarioModel
    {
        public int ID { get; set; }
        public int AccountID { get; set; }
        /// <summary>
        /// Nullable, so an option subscription can exist without a plan subscription.
        /// PlanSubscriptionModel.Options holds the ones that have one.
        /// </summary>
        public int? PlanSubscriptionID { get; set; }
        public int PlanOptionReferenceID { get; set; }
        /// <summary>
        /// OfferedQuantity and Qty are separate nullable counts. Neither is derived from the other
        /// here.
        /// </summary>
        public int? OfferedQuantity { get; set; }
        public int? Qty { get; set; }
        public DateTime OptionStartDateIncluded { get; set; }
        public DateTime? OptionEndDateIncluded { get; set; }
        public int? PlanOptionDiscountPromoID { get; set; }
        public decimal ResellerFinalCustomerPrice { get; set; }
        public decimal? ResellSpeDiscountOnBuyPrice { get; set; }
        public string OptionType { get; set; }
        public bool IsAddon { get; set; }
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public List<PlanOptionSubscriptionAddonModel> Addons { get; set; }
    }
}
