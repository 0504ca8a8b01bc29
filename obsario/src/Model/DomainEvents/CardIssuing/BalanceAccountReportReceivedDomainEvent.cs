/*
 * Carries a received balance account report: the account ID and date are copied in at
 * construction, and the report's ID and frequency are read from the wrapped model.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.DomainEvents.CardIssuing
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountReportReceivedDomainEvent : BaseDomainEvent
    {
        private readonly BalanceAccountReportModel balanceAccountReport;
        /// <summary>
        /// Exposed as a public readonly field, while the other values here are properties.
        /// </summary>
        public readonly int BalanceAccountId;
        public BalanceAccountReportReceivedDomainEvent(int balanceAccountId, BalanceAccountReportModel balanceAccountReport, DateTime date)
        {
            BalanceAccountId = balanceAccountId;
            ReportDate = date;
            this.balanceAccountReport = balanceAccountReport;
        }

        /// <summary>
        /// Read from the wrapped report on each access, so a null report throws here rather than in
        /// the constructor.
        /// </summary>
        public int BalanceAccountReportId => balanceAccountReport.Id;

        public string Frequency => balanceAccountReport.Frequency;

        public DateTime ReportDate { get; }
    }
}
