/*
 * An account's subscription to a plan. It holds the commitment duration, user count, customer
 * company details, trial and activity flags, and a start date with an optional end date. Nullable
 * IDs point to the public price and discount rows chosen for it. Options holds its
 * PlanOptionSubscriptionModel items.
 */
using obsario.Attributes;

using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public partial class PlanSubscriptionModel: obsarioModel
    {
        public int ID { get; set; }
        public int PlanID { get; set; }
        /// <summary>
        /// A short, like PlanDiscountCommitmentModel.CommitmentDuration.
        /// </summary>
        public short CommitmentDuration { get; set; }
        public int AccountID { get; set; }
        public int UserID { get; set; }
        public DateTime SubscriptionDate { get; set; }
        public int UserQty { get; set; }
        public int CustomerCountryID { get; set; }
        public string CustomerCompanyName { get; set; }
        public string CustomerCompanyNumVAT { get; set; }
        public string CustomerCompanyAdress { get; set; }
        public string CustomerCompanyZipCode { get; set; }
        public string CustomerCompanyCity { get; set; }
        public string TrialStatus { get; set; }
        public bool IsActiveSubscription { get; set; }
        public bool CustomerIsProfessional { get; set; }
        /// <summary>
        /// These four IDs refer to PlanPublicPriceModel, PlanDiscountCommitmentModel,
        /// PlanDiscountUserVolumeModel and PlanDiscountPromoModel. Each may be null.
        /// </summary>
        public int? PlanPublicPriceID { get; set; }
        public int? PlanDiscountCommitmentID { get; set; }
        public int? PlanDiscountUserVolumeID { get; set; }
        public int? PlanDiscountPromoID { get; set; }
        public int? UserAdded { get; set; }
        public string SellsType { get; set; }
        public DateTime SubscriptionStartDateIncluded { get; set; }
        public DateTime? SubscriptionEndDateIncluded { get; set; }
        public bool? IsTemporary { get; set; }
        public string TechnicalOrDoubleTimeout { get; set; }
        public DateTime? TDBAlertDate { get; set; }
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public List<PlanOptionSubscriptionModel> Options { get; set; }
    }
}
