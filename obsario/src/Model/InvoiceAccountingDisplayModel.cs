/*
 * Describes one invoice accounting run for display, with per-company rows giving the invoice
 * count, currency and optional total and deposit amounts.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptResourceGeneration]
	public class InvoiceAccountingDisplayModel {
		public int ID { get; set; }
		public int AccountingNumber { get; set; }
		public DateTime? CreationDate { get; set; }
		public IEnumerable<InvoiceAccountingCompanyDisplayModel> AccountingCompanies { get; set; }
		public int FilesCount { get; set; }
		public bool? IsAutoAccounting { get; set; }
		public DateTime? AccountingDate { get; set; }
		/// <summary>
		/// Both the accounter's UserModel and its ID are held; nothing here keeps the two in step.
		/// </summary>
		public UserModel InvoiceAccounter { get; set; }
		public int InvoiceAccounterID { get; set; }
	}

	public class InvoiceAccountingCompanyDisplayModel {
		/// <summary>
		/// Nullable link from a company row back to its accounting run, so it can be left unset.
		/// </summary>
		public int? InvoiceAccountingID { get; set; }
		public int CompanyID { get; set; }
		public string CompanyName { get; set; }
		public string CompanyCurrency { get; set; }
		public int InvoicesCount { get; set; }
        public decimal? TotalAmount { get; set; }
		public decimal? DepositAmount { get; set; }
	}

}
