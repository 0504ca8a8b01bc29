/*
 * Options for querying issued cards: paging and sorting, a predicate, a legal entity, a date
 * period, and lists of holders, card types and statuses.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class IssuedCardQueryOptions : IPaginationOptions
{
    public int? Page { get; set; }
    public int? PageSize { get; set; }
    public string SortKey { get; set; }
    public bool? SortReverse { get; set; }

    public string Predicate { get; set; }

    public int? LegalEntityId { get; set; }
    public string PeriodType { get; set; }
    public DateTime? PeriodFrom { get; set; }
    public DateTime? PeriodTo { get; set; }
    /// <summary>
    /// ToUniversalTime treats a Local or Unspecified value as local time and shifts it by the
    /// machine's offset before .Date truncates it. The UTC date can therefore differ from
    /// PeriodFrom's own date, and the same applies to PeriodTo.
    /// </summary>
    public DateTime? PeriodFromUtcDate => PeriodFrom?.ToUniversalTime().Date;
    public DateTime? PeriodToUtcDate => PeriodTo?.ToUniversalTime().Date;
    /// <summary>
    /// The three lists start empty rather than null.
    /// </summary>
    public List<int> CardHolderIds { get; set; } = new List<int>();
    public List<string> CardTypes { get; set; } = new List<string>();
    public List<string> CardStatuses { get; set; } = new List<string>();
}
