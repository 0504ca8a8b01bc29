/*
 * Describes one billed module subscription of an account: its IDs, dates, module code, period,
 * quantity, unit price and order references.
 */
using System;

namespace obsario.Model.Models
{
    public class GalratixBillingSubscriptionModel
    {
        public int AccountID { get; set; }
        public int BillingSubscriptionID { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime SaleDate { get; set; }
        public string ModuleCode { get; set; }
        public DateTime StartDateIncluded { get; set; }
        public DateTime EndDateIncluded { get; set; }
        /// <summary>
        /// Quantity and UnitPrice are stored separately. The type holds no total.
        /// </summary>
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public string SubscriptionEbpClientCode { get; set; }
        public string SubscriptionOrderReferences { get; set; }
    }
}
