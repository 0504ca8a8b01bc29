/*
 * One row of a balance account statement list: document and account references, company name,
 * edition date, covered period, closing amount and frequency. Three flags record whether the
 * CAMT.053, CFONB 120 and PDF versions are available.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BalanceAccountReportLineModel
    {
        public int Id { get; set; }
        public int BalanceAccountId { get; set; }
        public string DocumentID { get; set; }
        public string CompanyName { get; set; }
        public string BalanceAccountRef { get; set; }
        public DateTime? EditionDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Nullable decimal, so a period without a closing amount stays distinct from a zero
        /// balance.
        /// </summary>
        public decimal? EndPeriodAmount { get; set; }
        public string Frequency { get; set; }
        public bool IsCamt053Available { get; set; }
        public bool IsCfonb120Available { get; set; }
        public bool IsPdfAvailable { get; set; }
        public string BalanceAccountSigle { get; set; }
    }
}
