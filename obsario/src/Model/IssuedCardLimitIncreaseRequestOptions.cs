/*
 * Paging, sorting and a status filter for card limit increase requests.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class IssuedCardLimitIncreaseRequestOptions : IPaginationOptions
{
    public int? Page { get; set; }
    public int? PageSize { get; set; }
    public string SortKey { get; set; }
    public bool? SortReverse { get; set; }
    /// <summary>
    /// Statuses starts as an empty list, so it is not null unless a caller assigns null.
    /// </summary>
    public List<string> Statuses { get; set; } = new List<string>();
}
