/*
 * Pairs a bank transaction with an expense for one row of a report reconciliation list. Each side
 * is a PairItem that holds preformatted display strings next to its source object, and the row's
 * colors are set by the code that builds it. The row's new-expense command passes the row to a
 * callback.
 */
using obsario.Model;
using System;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels.Report
{
	public class BankPairItem : obsarioModel
	{
		public PairItem<BankTransactionModel> Transaction { get; set; }
		public PairItem<ExpenseLight> Expense { get; set; }
		public string BackgroundColor { get; set; }
		public string DateColor { get; set; }
		public string AmountColor { get; set; }
		public string CreditCardColor { get; set; }
		public string CategTypeColor { get; set; }
		public string ReportColor { get; set; }
		/// <summary>
		/// Either side may be null when the row has no match, and these flags drive which half is
		/// shown.
		/// </summary>
		public bool HasExpense => Expense != null;
		public bool HasTransaction => Transaction != null;
		/// <summary>
		/// A new command is built on each read. It passes this row to OnNewExpenseClick and does
		/// nothing when no callback is set. The returned Task is not awaited.
		/// </summary>
		public MvvmCross.Commands.IMvxCommand NewExpenseClick => new MvvmCross.Commands.MvxCommand(() => OnNewExpenseClick?.Invoke(this));

		public ReconsiliationPair Source { get; set; }

		public Func<BankPairItem, Task> OnNewExpenseClick { get; set; }
	}

	public class PairItem<T> : obsarioModel
	{
		public string Amount { get; set; }
		public string OptionalAmount { get; set; }
		public string Date { get; set; }
		public string CreditCardTradCode { get; set; }
		public string ReportName { get; set; }
		public string CategoryType { get; set; }
		public bool? CreditCardIsPro { get; internal set; }
		public int? CreditCardID { get; internal set; }
		/// <summary>
		/// False for both null and empty, so an empty string hides the optional amount.
		/// </summary>
		public bool HasOptionalAmount => !string.IsNullOrEmpty(OptionalAmount);

		public T Source { get; set; }
	}
}
