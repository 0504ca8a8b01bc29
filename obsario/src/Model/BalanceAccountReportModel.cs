/*
 * Describes a received balance account report: the stored document, the period it covers with its
 * closing amount and frequency, and the owning balance account. Create builds one from the report
 * event, the document and the report information. It then raises a domain event that carries the
 * new report.
 */
using System;
using obsario.Attributes;
using obsario.Framework.Model;
using obsario.Model.DomainEvents.CardIssuing;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SkipTypeScriptGeneration]
    public class BalanceAccountReportModel : obsarioModel
    {
        public int BalanceAccountId { get; set; }
        public DateTime Date { get; set; }
        public string DocumentID { get; set; }
        public decimal? EndPeriodAmount { get; set; }
        public string Frequency { get; set; }
        public int Id { get; set; }
        public DateTime? PeriodEndDate { get; set; }
        public DateTime? PeriodStartDate { get; set; }
        public string CompanyName { get; set; }
        public string BalanceAccountRef { get; set; }
        public string BalanceAccountExternalId { get; set; }
        public DocumentModel Document { get; set; }

        public static BalanceAccountReportModel Create(
                            int balanceAccountId,
                            BalanceAccountReportEventReceived reportEventReceived, 
                            DocumentModel docModel,
                            BalanceReportInformation reportInformation,
                            DateTime reportEndDate )
        {
            // Date takes reportEndDate, while the period dates come from reportInformation, so the
            // two can differ. CompanyName and the two balance account reference fields are not
            // filled here.
            var balanceAccountReport = new BalanceAccountReportModel()
            {
                BalanceAccountId = balanceAccountId,
                DocumentID = docModel.ID,
                Date = reportEndDate,
                Document = docModel,
                PeriodStartDate = reportInformation.StartDate,
                PeriodEndDate = reportInformation.EndDate,
                Frequency = reportInformation.Frequency,
                EndPeriodAmount =  reportInformation.EndPeriodAmount,
            };

            // The event receives the report date extracted from the received event, not
            // reportEndDate. It is raised on the new instance before that instance is returned.
            balanceAccountReport.RaiseDomainEvent(new BalanceAccountReportReceivedDomainEvent(balanceAccountId, balanceAccountReport, reportEventReceived.ExtractCurrentReportDate()));
            return balanceAccountReport;
        }
    }
}
