/*
 * A volume discount on a plan, chosen by a minimum user count. It has reseller and web
 * availability flags and an optional end date, like PlanDiscountCommitmentModel.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanDiscountUserVolumeModel : obsarioModel
    {
        public int ID { get; set; }
        public int PlanID { get; set; }
        /// <summary>
        /// A short, so the threshold cannot exceed 32767.
        /// </summary>
        public short UserVolumeMinIncluded { get; set; }
        public decimal DiscountPercentage { get; set; }
        public bool IsResellerAvail { get; set; }
        public bool IsWebAvail { get; set; }
        public DateTime AppliesFromDateIncluded { get; set; }
        public DateTime? AppliesUntilDateIncluded { get; set; }
    }
}
