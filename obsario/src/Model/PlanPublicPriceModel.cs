/*
 * A per-month, per-user price for a plan in currency DeviseID, valid from a start date until an
 * optional end date.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanPublicPriceModel: obsarioModel
    {
        public int ID { get; set; }
        public int PlanID { get; set; }
        public DateTime AppliesFromDateIncluded { get; set; }
        public DateTime? AppliesUntilDateIncluded { get; set; }
        public long DeviseID { get; set; }
        /// <summary>
        /// Nullable even though the row exists.
        /// </summary>
        public decimal? PriceByMonthAndByUser { get; set; }
    }
}
