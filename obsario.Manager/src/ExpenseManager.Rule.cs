namespace obsario.Manager
{
    using System;
    using System.Collections.Generic;

    public partial class ExpenseManager
    {
        /// <summary>
        /// One limit or occurrence rule, as built by getMaxOccurenceRule, limitToRules and
        /// limitToMaxProportionalRule and applied by CalculateRules.
        /// </summary>
        private sealed class Rule
        {
            /// <summary>
            /// Periods measured on a single expense (its amount, its nights or its guests), as
            /// opposed to the calendar periods summed over every expense of the window.
            /// </summary>
            public static readonly List<string> ItemRules = new List<string> { "Expense", "Nightly", "Guest" };

            public string UniqueID { get; set; }
            public DateTime? DateMin { get; set; }
            public DateTime? DateMax { get; set; }
            public long ExpenseID { get; set; }
            public int ExpenseCount { get; set; }
            public decimal AmountMax { get; set; }
            public bool Blocking { get; set; }
            public string TradCode { get; set; }
            public string Period { get; set; }
            public int CategoryID { get; set; }
            public int? AxeValeurID { get; set; }
            public bool DoNotGenerateMessage { get; set; }
            /// <summary>
            /// The default of 1 applies the full amount unless a percentage is set.
            /// </summary>
            public decimal AmountPercent { get; set; } = 1M;
            /// <summary>
            /// The per-expense average of an "AVG" limit; the cap is this times the expense count.
            /// </summary>
            public decimal AvgAmount { get; set; }
            public string CalculationMode { get; set; }

            public bool IsByItem => ItemRules.Contains(Period);
            public bool IsByPeriod => !IsByItem;
        }
    }
}
