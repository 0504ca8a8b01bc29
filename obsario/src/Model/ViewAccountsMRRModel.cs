/*
 * A flat row of per-account sales data: names, dates, a VIP flag and several prices. Every member
 * is a plain property without attributes, and all except AccountID are nullable, so any of them
 * may come back empty.
 */
using System;

namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class ViewAccountsMRRModel : obsarioModel
    {
        public int AccountID { get; set; }
        public DateTime? Churn { get; set; }
        public string Companies { get; set; }
        public string FacturationName { get; set; }
        public DateTime? GoLive { get; set; }
        public bool? IsVIP { get; set; }
        public string LicenceDescription { get; set; }
        public string PartnerName { get; set; }
        public DateTime? SaleDate { get; set; }
        public decimal? SubscriptionPrice { get; set; }
        public decimal? TotalPrice { get; set; }
        public decimal? UnitPrice { get; set; }
        public decimal? UsersCabinetPrice { get; set; }
        public decimal? UsersClientPrice { get; set; }

        /* END OF GENERATED SQl FIELDS */
    }
}
