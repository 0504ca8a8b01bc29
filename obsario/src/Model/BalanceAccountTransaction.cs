/*
 * Raw balance account transaction with booking and value dates, label, currency code, a nullable
 * amount, paging cursors and the external transfer id.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public sealed class BalanceAccountTransaction
    {
        public DateTime BookingDate { get; set; }

        public DateTime ValueDate { get; set; }

        public string TransferLabel { get; set; }

        public string CurrencyCode { get; set; }
        
        public long? Amount { get; set; }

        public string CursorNext { get; set; }
        public string CursorPrev { get; set; }

        public string TransferExternalId { get; set; }
    }
}
