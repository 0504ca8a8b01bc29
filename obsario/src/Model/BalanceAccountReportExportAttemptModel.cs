/*
 * Records one attempt to export a balance account report: its report type and status, when it was
 * created and, once it has been sent, the send date.
 */
using System;
using obsario.Attributes;
using obsario.Framework.Model;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountReportExportAttemptModel : obsarioModel
    {
        public int BalanceAccountReportId { get; set; }
        public DateTime CreationDate { get; set; }
        public int Id { get; set; }
        public DateTime? SendDate { get; set; }
        public IssuedCardReportType Type { get; set; }
        public IssuedCardExportReportStatus Status { get; set; }
    }
}
