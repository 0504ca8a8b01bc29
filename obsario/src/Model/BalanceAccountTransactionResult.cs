/*
 * Display form of a transaction, with a decimal amount, paging cursors, a type code and optional
 * card and card holder details.
 */
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountTransactionResult
    {
        public DateTime BookingDate { get; set; }

        public DateTime ValueDate { get; set; }

        public string Label { get; set; }

        public string Sigle { get; set; }

        public decimal Amount { get; set; }

        public string CursorNext { get; set; }
        public string CursorPrev { get; set; }

        /// <summary>
        /// True only when TransactionType is exactly "VIR". Since that is also the default value
        /// below, a result counts as a transfer until another type is set.
        /// </summary>
        public bool IsTransfer { get => TransactionType == "VIR"; }

        public string TransactionType { get; set; } = "VIR";

        public string LastFour { get; set; }

        public string CardHolderFirstName { get; set; }

        public string CardHolderLastName { get; set; }

        public DateTime? PaidOn { get; set; }
    }
}
