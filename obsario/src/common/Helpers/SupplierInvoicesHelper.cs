namespace obsario.common.Helpers
{
    /// <summary>
    /// Default bodies of the mails answering a supplier invoice import, used when the company set
    /// none.
    /// </summary>
    public static class SupplierInvoicesHelper
    {
        public const string DefaultImportAknowledgementMailBodyFr = "Bonjour,\n\nNous avons bien reçu votre facture, elle est en cours de traitement.\n\nCordialement";
        public const string DefaultImportAknowledgementMailBodyEn = "Hello,\n\nWe have received your invoice; it is being processed.\n\nBest regards";
        public const string DefaultImportEmptyAnswerMailBodyFr = "Bonjour,\n\nVotre message ne contenait aucune facture à importer.\n\nCordialement";
        public const string DefaultImportEmptyAnswerMailBodyEn = "Hello,\n\nYour message held no invoice to import.\n\nBest regards";
    }
}
