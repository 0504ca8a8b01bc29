/*
 * Guest search options: a text predicate plus the page, page size and sort settings that
 * IPaginationOptions requires.
 */
using obsario.Attributes;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class InternalGuestQueryOptions : IPaginationOptions
{
    public string Predicate { get; set; }
    public int? Page { get; set; }
    public int? PageSize { get; set; }
    public string SortKey { get; set; }
    public bool? SortReverse { get; set; }
}
