/*
 * Records one attempt to send an expense-report accounting document through a connector. It stores
 * the document, user and document type, the request and response times, and the raw response text.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ExpenseReportAccountingDocumentConnectorAttemptModel : obsarioModel
    {
        public Nullable<int> CompanyBankTransferId { get; set; }

        public int ExpenseReportAccountingDocumentID { get; set; }

        public Nullable<int> ExportAccFileID { get; set; }

        public int ID { get; set; }

        public DateTime? RequestDate { get; set; }

        public string Response { get; set; }

        public DateTime? ResponseDate { get; set; }

        /// <summary>
        /// This is nullable, so an attempt with no stored result reads as neither success nor
        /// failure.
        /// </summary>
        public Nullable<bool> Success { get; set; }

        public int UserID { get; set; }

        public AccountingDocumentType DocumentType { get; set; }
    }
}
