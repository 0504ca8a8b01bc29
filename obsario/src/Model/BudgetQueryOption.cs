/*
 * Carries filter, paging and sort settings for a budget query, implementing IPaginationOptions
 * through Page, PageSize, SortKey and SortReverse. Most filters are nullable, so a caller can
 * leave them unset.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BudgetQueryOption : IPaginationOptions
    {
        public int? Id { get; set; }
        public int CompanyId { get; set; }
        public int? UserId { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
        public string Predicate { get; set; }
        public DateTime? StartCheckOverlap { get; set; }
        public DateTime? EndCheckOverlap { get; set; }

        public string SortKey { get; set; }
        public bool? SortReverse { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated without a null check.
        /// </summary>
        public List<string> Statuses { get; set; } = new List<string>();
    }
}
