/*
 * Broad file categories for a document, from CSV, image, PDF and text to email, with Other for
 * anything else.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DocumentType
    {
        public const string Csv = "Csv";
        public const string Image = "Image";
        public const string Pdf = "Pdf";
        public const string Text = "Text";
        public const string Document = "Document";
        public const string Email = "Email";
        public const string Other = "Other";
    }
}
