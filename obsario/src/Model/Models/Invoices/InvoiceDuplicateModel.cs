/*
 * An invoice flagged as a possible duplicate, with one flag for each criterion it matches.
 */
namespace obsario.Model.Models.Invoices
{
    public class InvoiceDuplicateModel
    {
        public InvoiceDisplayModel Invoice { get; set; }
        public bool SameSupplier { get; set; }
        public bool SameAmountAndDate { get; set; }
        public bool SameInvoiceNumber { get; set; }
    }
}
