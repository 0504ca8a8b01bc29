/*
 * A count of reports for one pair of invoice status and payment status.
 */
using obsario.Attributes;

namespace obsario.Model
{
    public class ReportsStatusCount
    {
        public string InvoiceStatus { get; set; }
        public string PaymentStatus { get; set; }
        public int Count { get; set; }
    }
}
