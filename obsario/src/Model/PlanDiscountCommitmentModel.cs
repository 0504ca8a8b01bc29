/*
 * A percentage discount on a plan for a given commitment duration, with flags for reseller and web
 * availability and a date window. Unlike the per-diem models, it has no sync attributes.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanDiscountCommitmentModel : obsarioModel
    {
        public int ID { get; set; }
        public int PlanID { get; set; }
        public short CommitmentDuration { get; set; }
        public bool IsResellerAvail { get; set; }
        public bool IsWebAvail { get; set; }
        public decimal DiscountPercentage { get; set; }
        public DateTime AppliesFromDateIncluded { get; set; }
        /// <summary>
        /// Nullable here, whereas PlanDiscountPromoModel requires an end date.
        /// </summary>
        public DateTime? AppliesUntilDateIncluded { get; set; }
    }
}
