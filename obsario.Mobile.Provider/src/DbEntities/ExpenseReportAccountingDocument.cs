/*
 * Row shape for the ExpenseReportAccountingDocuments table. DocumentID is a string while the other
 * references are ints, and ExternalDownloadDate, CompanyAccountNumberID and ExportAccFileID stay
 * NULL until set.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportAccountingDocuments")]
    public class ExpenseReportAccountingDocument
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string Type { get; set; }
        public int CompanyID { get; set; }
        public string DocumentID { get; set; }
        public int ExpenseReportAccountingID { get; set; }
        public string ExportFileFormatTypeName { get; set; }
        public DateTime? ExternalDownloadDate { get; set; }
        public int? CompanyAccountNumberID { get; set; }
        public int? ExportAccFileID { get; set; }
    }
}
