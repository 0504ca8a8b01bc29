/*
 * Counts of created, failed and ignored items from a webhook reprocessing, plus a
 * configuration-error flag and comments.
 */
namespace obsario.Model.Models
{
    public class ReprocessingWebhookResult
    {
        public bool ConfigurationError { get; set; }
        public int CreatedItemCount { get; set; }
        public int FailedItemCount { get; set; }
        public int IgnoredItemCount { get; set; }

        public string AdditionalComments { get; set; }
    }
}
