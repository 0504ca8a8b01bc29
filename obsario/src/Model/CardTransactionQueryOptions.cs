/*
 * Carries filters, paging and sort settings for a card transaction query, implementing
 * IPaginationOptions. Amount and period bounds are nullable pairs, the type and status filters are
 * lists that start empty, and two read-only properties turn the period bounds into UTC calendar
 * days.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CardTransactionQueryOptions : IPaginationOptions
    {
        public int? Page { get; set; }
        public int? PageSize { get; set; }
        public string SortKey { get; set; }
        public bool? SortReverse { get; set; }
        public string Predicate { get; set; }
        public int? CardHolderId { get; set; }
        public int? PaymentMethodId { get; set; }
        public int? BalanceAccountId { get; set; }
        public DateTime? PeriodFrom { get; set; }
        public DateTime? PeriodTo { get; set; }
        public decimal? MinAmount { get; set; }
        public decimal? MaxAmount { get; set; }
        public int? Id { get; set; }
        public int? IssuedCardID { get; set; }
        public List<string> CardTypes { get; set; } = new List<string>();
        public List<string> TransactionStatuses { get; set; } = new List<string>();
        public List<string> ExcludedTransactionStatuses { get; set; } = new List<string>();
        public bool HideLastFour { get; set; }

        public List<string> JustificationStatuses { get; set; } = new List<string>();
        public bool NotLinkedToOpenExpense { get; set; }

        /// <summary>
        /// ToUniversalTime converts a local or unspecified value to UTC before Date keeps only the
        /// day, so local 00:30 at UTC+2 becomes 22:30 UTC and yields the previous day.
        /// </summary>
        public DateTime? PeriodFromUtcDate
        {
            get
            {
                return PeriodFrom?.ToUniversalTime().Date;
            }
        }

        /// <summary>
        /// Same conversion for PeriodTo: any time of day is dropped, leaving midnight of the UTC
        /// day.
        /// </summary>
        public DateTime? PeriodToUtcDate
        {
            get
            {
                return PeriodTo?.ToUniversalTime().Date;
            }
        }
        public string UniqueID { get; set; }
    }
}
