/*
 * Associates a company ID with a receipt status string.
 */
namespace obsario.Model.Models
{
    public class CategoryReceiptStatus
    {
        public int CompanyId { get; set; }
        public string ReceiptStatus { get; set; }
    }
}
