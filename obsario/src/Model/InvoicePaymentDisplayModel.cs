/*
 * Describes one invoice payment run for display, with per-company rows giving the invoice count,
 * currency and optional total and deposit amounts.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptResourceGeneration]
	public class InvoicePaymentDisplayModel {
		public int ID { get; set; }
		public int PaymentNumber { get; set; }
		public DateTime? CreationDate { get; set; }
		public IEnumerable<InvoicePaymentCompanyDisplayModel> PaymentCompanies { get; set; }
		public int FilesCount { get; set; }
		public DateTime? PaymentDate { get; set; }
		public string PaymentSummaryID { get; set; }
		/// <summary>
		/// Holds both the payer's UserModel and its ID; nothing here keeps the two in step.
		/// </summary>
		public UserModel InvoicePayer { get; set; }
		public int InvoicePayerID { get; set; }
	}

	public class InvoicePaymentCompanyDisplayModel {
		/// <summary>
		/// Nullable link from a company row back to its payment run, so it can be left unset.
		/// </summary>
		public int? InvoicePaymentID { get; set; }
		public int CompanyID { get; set; }
		public string CompanyName { get; set; }
		public string CompanyCurrency { get; set; }
		public int InvoicesCount { get; set; }
        public decimal? TotalAmount { get; set; }
        public decimal? DepositAmount { get; set; }
    }
}
