/*
 * A promo-code discount on a plan, with a required date window, a lifetime flag and minimum
 * commitment months and users. Nullable reference types are not enabled, so the string properties
 * may also hold null.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanDiscountPromoModel: obsarioModel
    {
        public int ID { get; set; }
        public int PlanID { get; set; }
        public string Code { get; set; }
        public decimal DiscountPercentage { get; set; }
        public DateTime AppliesFromDateIncluded { get; set; }
        public DateTime AppliesUntilDateIncluded { get; set; }
        public bool IsLifeTimeValid { get; set; }
        public string CreatorExplanations { get; set; }
        /// <summary>
        /// Both minimums are shorts, so they are capped at 32767.
        /// </summary>
        public short MinMonthCommitmentRequired { get; set; }
        public short MinUserRequired { get; set; }
        /// <summary>
        /// The only nullable flag here, so null is distinct from false.
        /// </summary>
        public bool? ProbatingArchivingRequired { get; set; }
    }
}
