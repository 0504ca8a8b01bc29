/*
 * Describes one document produced for an expense-report accounting entry. It holds its company, an
 * optional account number and export file, a format name, a type string and an optional external
 * download time.
 */
using System;

namespace obsario.Model
{
    public class ExpenseReportAccountingDocumentModel : obsarioModel
    {
        public Nullable<int> CompanyAccountNumberID { get; set; }

        public int CompanyID { get; set; }

        public string DocumentID { get; set; }

        public int ExpenseReportAccountingID { get; set; }

        public Nullable<int> ExportAccFileID { get; set; }

        public string ExportFileFormatTypeName { get; set; }

        public DateTime? ExternalDownloadDate { get; set; }

        public int ID { get; set; }

        public string Type { get; set; }
    }
}
