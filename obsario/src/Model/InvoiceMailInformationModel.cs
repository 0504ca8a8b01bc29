/*
 * Holds the sender address and subject of a mail linked to an invoice, keyed by Id.
 */
namespace obsario.Model
{
    public class InvoiceMailInformationModel : obsarioModel
    {
        public int Id { get; set; }
        
        public string SenderEmail { get; set; }
        
        public string Subject { get; set; }
    }
}
