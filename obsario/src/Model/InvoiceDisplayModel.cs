/*
 * Flattens one invoice for list display: dates, supplier, amounts in invoice and company currency,
 * workflow steps grouped by role, alerts and messaging. Two properties are computed from stored
 * fields: SortStatus joins the next and current status codes, and AlertsCount adds up the clone,
 * comment and incomplete counts.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptResourceGeneration]
	public class InvoiceDisplayModel {
		public DateTime? DueDate { get; set; }
		public DateTime? ComputedDueDate { get; set; }
		public int ID { get; set; }
		public DateTime InvoiceDate { get; set; }
		public int InvoiceID { get; set; }
		public string InvoiceName { get; set; }
		public string PaymentMethodType { get; set; }
		public byte Source { get; set; }
		public string SupplierTradCode { get; set; }
		public string SupplierCode { get; set; }
		/// <summary>
		/// StatusCode is always present, while NextStatusCode is nullable; both feed SortStatus.
		/// </summary>
		public StatusCode StatusCode { get; set; }
		public StatusCode? NextStatusCode { get; set; }
		public string Type { get; set; }
		public string SupplierName { get; set; }
		public DateTime? AccountingDate { get; set; }
		public DateTime? PaymentDate { get; set; }
		public DateTime? PostingDate { get; set; }
		public short? TermsOfPaymentDurationDays { get; set; }
		public string TermsOfPaymentPeriodStartDateType { get; set; }
		public long? CurrencyID { get; set; }
		/// <summary>
		/// Each amount comes in a plain form and a Company-prefixed form, all nullable.
		/// </summary>
		public decimal? TotalAmount { get; set; }
		public decimal? CompanyTotalAmount { get; set; }
		public decimal? TaxAmount { get; set; }
		public decimal? CompanyTaxAmount { get; set; }
		public decimal? TaxExcludedAmount { get; set; }
		public decimal? CompanyTaxExcludedAmount { get; set; }
		public int? AlertCloneCount { get; set; }
		public int? CommentsCount { get; set; }
		public int? IncompleteCount { get; set; }
		/// <summary>
		/// Steps are split by role into four separate lists, and each list may be null.
		/// </summary>
		public List<InvoiceStepDisplayModel> Approvers { get; set; }
		public List<InvoiceStepDisplayModel> Accountants { get; set; }
		public List<InvoiceStepDisplayModel> Verifiers { get; set; }
		public List<InvoiceStepDisplayModel> Payers { get; set; }
		public DateTime? Deleted { get; set; }
		public string AffectedUserName { get; set; }
		public DateTime? CreationDate { get; set; }
		public long HeaderExpenseID { get; set; }
		public int CompanyID { get; set; }
		public string CompanyName { get; set; }
		public decimal? DepositAmountTTC { get; set; }
		public decimal? CompanyDepositAmountTTC { get; set; }
		public long? AlertCloneExpenseID { get; set; }
		public string DueDateAlert { get; set; }
		public string DueDateAlertTooltip { get; set; }
		public string SortStatus {
			get {
				// NextStatusCode comes first and formats as empty when null. For example, next 3
				// and current 2 give "3_2", and no next status with current 2 gives "_2". As a
				// string, this sorts by characters, not by number.
				return string.Format("{0}_{1}", (int?)NextStatusCode, (int)StatusCode);
			}
		}

		public int AlertsCount {
			get {
				// A clone alert counts 1 whenever AlertCloneExpenseID is set, and null counts add
				// zero. For example, a clone set, 2 comments and a null incomplete count give 3.
				return (AlertCloneExpenseID != null ? 1 : 0) + (CommentsCount ?? 0) + (IncompleteCount ?? 0);
			}
		}

		public bool IsPaid { get; set; }
		public bool IsTerminated { get; set; }

		public string InvoiceLinesDesignationsSummary { get; set; }
		public string InvoiceStatus { get; set; }
		public string PaymentStatus { get; set; }

		public ExpenseReportValidationStepModel NextStep { get; set; }
		public InternalMailMessageModel LastMessage { get; set; }
		public int MessageCount { get; set; }
		public List<InternalMailUserModel> NotifiationUsers { get; set; }

		public string SupplierCustomLogo_ID { get; set; }

		public int? InvoiceMailInformationId { get; set; }

		public InvoiceMailInformationModel MailInformation { get; set; }
		public string PurchaseOrderNumber { get; set; }

		/// <summary>
		/// SupplierIban and OcrIban are held side by side; nothing here compares them or sets
		/// IsFraud.
		/// </summary>
		public string SupplierIban { get; set; }
		public string OcrIban { get; set; }
        public bool IsFraud { get; set; }
	}
}
