/*
 * Two document kinds here: an invoice or a credit note.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class EgenciaDocumentType
    {
        public const string Invoice = "Invoice";
        public const string CreditNote = "CreditNote";
    }
}
