/*
 * Links one named, typed document to a supplier by SupplierID. DocumentID holds the key, and
 * RelatedDocument can carry the loaded document.
 */
using System;

namespace obsario.Model
{
    public class SupplierDocumentModel : obsarioModel
    {
        public string Comment { get; set; } = default(string);
        public string DocumentID { get; set; } = default(string);
        public int Id { get; set; } = default(int);
        public string Name { get; set; } = default(string);
        public int SupplierID { get; set; } = default(int);
        public string Type { get; set; } = default(string);
        public DocumentModel RelatedDocument { get; set; }
    }
}
