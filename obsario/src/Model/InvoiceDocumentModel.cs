/*
 * Describes a document attached to an invoice, with its invoice key, naming and type fields, and
 * an optional DocumentModel in AttachedDocument.
 */
namespace obsario.Model
{
    public class InvoiceDocumentModel : obsarioModel
    {
        public string DocumentID { get; set; }
        
        public int Id { get; set; }

        public int InvoiceID { get; set; }
        
        public string Name { get; set; }
        
        public string Source { get; set; }
        
        public string Type { get; set; }

        public DocumentModel AttachedDocument { get; set; }
    }
}
