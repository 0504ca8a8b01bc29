/*
 * Associates a brand ID with a document ID for a supplier logo and records when the association
 * was updated.
 */
using System;

namespace obsario.Model
{
    public class ExternalSupplierLogoModel : obsarioModel
    {
        public string BrandID { get; set; }
        public string DocumentID { get; set; }
        public int ID { get; set; }
        public DateTime Updated { get; set; }
    }
}
