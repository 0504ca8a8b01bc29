/*
 * Vehicle search options: IPaginationOptions paging and sorting, company and user scoping, a
 * validation state, and an owner-loading switch.
 */
using obsario.Attributes;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class VehicleQueryOptions : IPaginationOptions
{
    public int? CompanyID { get; set; }
    public bool? AllGrantings { get; set; }
    public string Predicate { get; set; }
    public int? Page { get; set; }
    public int? PageSize { get; set; }
    public string SortKey { get; set; }
    public bool? SortReverse { get; set; }
    public bool OnlyPrivate { get; set; }
    /// <summary>
    /// UserID starts at 0, not null, so an untouched instance already carries a value. It is null
    /// only if null is assigned explicitly.
    /// </summary>
    public int? UserID { get; set; } = 0;
    public string ValidationState { get; set; }
    public bool? LoadOwner { get; set; }
}
