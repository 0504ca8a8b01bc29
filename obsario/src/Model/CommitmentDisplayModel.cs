/*
 * Display row for a commitment option: discount percentage, duration and per-month-per-user price
 * with devise details, tied to a plan and a public price by ID.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CommitmentDisplayModel
    {
        public long ID { get; set; }
        public decimal DiscountPercentage { get; set; }
        public short CommitmentDuration { get; set; }
        /// <summary>
        /// Nullable, so a commitment may have no price set.
        /// </summary>
        public decimal? PriceByMonthAndByUser { get; set; }
        public string DeviseSigle { get; set; }

        public int PlanID { get; set; }
        public int PublicPriceID { get; set; }
        public long DeviseID { get; set; }
        public string DeviseCode { get; set; }
        public string DeviseCodeISO { get; set; }
        public int? DeviseCodeOnlinePaiementMultiplicator { get; set; }
        public string Label { get; set; }
    }
}
