/*
 * One row of a balance account report: company name, account reference and ID, a frequency string
 * and a document ID.
 */
using System;
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountReportItem
    {
        public int Id { get; set; }

        public string CompanyName { get; set; }
        public string BalanceAccountRef { get; set; }
        /// <summary>
        /// Nullable, so a report item can exist without a date.
        /// </summary>
        public DateTime? Date { get; set; }
        public string Frequency { get; set; }
        public int BalanceAccountId { get; set; }
        public string DocumentID { get; set; }
    }
}
