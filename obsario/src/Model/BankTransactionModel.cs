/*
 * ExpenseLight is a reduced expense record with amounts, currencies, conversion rates, report
 * references, payment method and document. ReconsiliationPair links one such expense to one bank
 * transaction, with a status string and a warning object. ReconsiliationWarning keeps one flag per
 * criterion, and Any combines only some of them.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
	[SkipTypeScriptResourceGeneration]
	public class ExpenseLight
	{
		public decimal? AmountTTC { get; set; }
		public long DeviseID { get; set; }
		public string CurrencySigle { get; set; }
		public decimal? ImputCompanyDeviseConvRate { get; set; }
		public long ID { get; set; }
		public string CompanyCurrencySigle { get; set; }
		public string CategoryType { get; set; }
		public DateTime? ExpenseDate { get; set; }
		public decimal? UserDeviseConvRate { get; set; }
		public string UserCurrencySigle { get; set; }
		public string PaymentMethodTradCode { get; set; }
		public bool? PaymentMethodIsPro { get; set; }
		public string Description { get; set; }
		public int? ReportID { get; set; }
		public int? ReportNumber { get; set; }
		public string ReportName { get; set; }
		public string Reference { get; set; }
		public int? PaymentMethodId { get; set; }
		public DocumentModel Document { get; set; }
		public int? ExpensePendingID { get; set; }
	}

	[SkipTypeScriptResourceGeneration]
	public class ReconsiliationPair
	{
		public ExpenseLight Expense { get; set; }
		public BankTransactionModel Transaction { get; set; }
		public string Status { get; set; }
		public ReconsiliationWarning Warning { get; set; }
	}

	[SkipTypeScriptResourceGeneration]
	public class ReconsiliationWarning
	{
		public bool CreditCard { get; set; }
		public bool Date { get; set; }
		public bool Amount { get; set; }
		public bool Category { get; set; }
		public bool ConvRate { get; set; }
		/// <summary>
		/// Only four flags are ORed here; Category is not included, so a warning with just Category
		/// set reports Any as false.
		/// </summary>
		public bool Any { get => CreditCard || Date || Amount || ConvRate; }
	}
}
