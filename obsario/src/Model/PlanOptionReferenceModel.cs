/*
 * A catalog entry for a plan option, with type, public price, start date, countries, optional
 * account, availability flags, billing mode and optional minimum amount. Promoes holds its
 * PlanOptionDiscountPromoModel entries.
 */
using obsario.Attributes;

using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanOptionReferenceModel : obsarioModel
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public decimal PublicPrice { get; set; }
        public DateTime AppliesFromDateIncluded { get; set; }
        /// <summary>
        /// All countries are held in one string, not in a collection.
        /// </summary>
        public string Countries { get; set; }
        public int? AccountID { get; set; }
        /// <summary>
        /// Nullable, while PlanModel uses non-nullable IsResellerAvail and IsWebAvail.
        /// </summary>
        public bool? IsResellerAvailable { get; set; }
        public bool? IsWebAvailable { get; set; }
        public string BillingMode { get; set; }
        public bool? IsOneShot { get; set; }
        public decimal? RegularOptionDiscountLevel { get; set; }
        public decimal? MinimumAmount { get; set; }

        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public List<PlanOptionDiscountPromoModel> Promoes { get; set; }
    }
}
