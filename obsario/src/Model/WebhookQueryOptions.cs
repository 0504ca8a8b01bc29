/*
 * Webhook search options: ID, account and resource filters, a predicate, a module name, a status
 * list, metadata and server-time switches, plus paging and sorting.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class WebhookQueryOptions : IPaginationOptions
{
    public int? Id { get; set; }
    public int? AccountId { get; set; }
    public int? AutomaticResourceId { get; set; }
    public int? Page { get; set; }
    public int? PageSize { get; set; }
    public string Predicate { get; set; }
    public string ModuleName { get; set; }
    public string SortKey { get; set; }
    /// <summary>
    /// SortReverse starts as true here, whereas the other options classes leave it null.
    /// </summary>
    public bool? SortReverse { get; set; } = true;
    public bool IncludeMetadata { get; set; }
    public bool FilterByServerDateTime { get; set; }
    /// <summary>
    /// Statuses starts as an empty list, not null.
    /// </summary>
    public List<string> Statuses { get; set; } = new List<string>();
}
