/*
 * Counters from connector webhook processing. Item counts (created, ignored, failed, total,
 * rejected) are kept apart from webhook counts (failed, successful), with a free-text comment
 * field.
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class ConnectorWebhookResult
{
    public int CreatedItemCount { get; set; }

    public int IgnoredItemCount { get; set; }

    public int FailedItemCount { get; set; }

    public string AdditionalComments { get; set; }

    public int FailedWebhookCount { get; set; }

    public int TotalItemCount { get; set; }

    public int TotalRejectedItemCount { get; set; }

    public int SuccessWebhookCount { get; set; }
}
