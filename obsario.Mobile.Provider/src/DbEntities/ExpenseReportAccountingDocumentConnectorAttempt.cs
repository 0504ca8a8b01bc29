/*
 * Row shape for the ExpenseReportAccountingDocumentConnectorAttempts table, storing request and
 * response dates, a Success flag and the Response text for one ExpenseReportAccountingDocumentID.
 */
using SQLite;
using obsario.Model;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportAccountingDocumentConnectorAttempts")]
    public class ExpenseReportAccountingDocumentConnectorAttempt
    {
        [PrimaryKey]
        public int ID { get; set; }
        public DateTime? RequestDate { get; set; }
        public DateTime? ResponseDate { get; set; }
        /// <summary>
        /// bool?, so an attempt can be stored with NULL here, which is distinct from a stored
        /// false.
        /// </summary>
        public bool? Success { get; set; }
        public string Response { get; set; }
        public int ExpenseReportAccountingDocumentID { get; set; }
        public int? ExportAccFileID { get; set; }
        public int UserID { get; set; }
        public int? CompanyBankTransferId { get; set; }
        public AccountingDocumentType? DocumentType { get; set; }
    }
}
