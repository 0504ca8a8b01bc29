/*
 * Serves the connected user's own card transactions and cards, and checks whether an expense
 * report's card-paid expenses can be submitted. The query methods change the caller's options
 * object in place before forwarding it, so those defaults remain visible to the caller afterwards.
 */
using obsario.Model;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.IssuedCards
{
	public class MyCardTransactionManager : IMyCardTransactionManager
	{
		private readonly IMyCardTransactionProvider myCardTransactionProvider;
		private readonly ConnectedUser connectedUser;
		private readonly ICardTransactionProvider cardTransactionProvider;

		public MyCardTransactionManager(IMyCardTransactionProvider myCardTransactionProvider,
			ConnectedUser connectedUser,
			ICardTransactionProvider cardTransactionProvider)
		{
			this.myCardTransactionProvider = myCardTransactionProvider;
			this.connectedUser = connectedUser;
			this.cardTransactionProvider = cardTransactionProvider;
		}

		public async Task<List<CardTransactionItem>> GetMyCardTransactionsAsync(CardTransactionQueryOptions queryOptions)
		{
			// Fills in the connected user only when no holder is given. An explicit CardHolderId
			// is kept.
			if (!queryOptions.CardHolderId.HasValue)
			{
				queryOptions.CardHolderId = connectedUser.ID;
			}

			// Default ascending ReceivedDate sort, applied only when no sort key is given. When a
			// key is given, the caller's SortReverse is kept as it is.
			if (string.IsNullOrEmpty(queryOptions.SortKey))
			{
				queryOptions.SortKey = "ReceivedDate";
				queryOptions.SortReverse = false;
			}

			return await myCardTransactionProvider.GetMyCardTransactionsAsync(queryOptions);
		}

		/// <summary>
		/// Only the card holder default is applied here. No sort default is set for counting.
		/// </summary>
		public async Task<int> GetMyCardTransactionsCountAsync(CardTransactionQueryOptions queryOptions)
		{
			if (!queryOptions.CardHolderId.HasValue)
			{
				queryOptions.CardHolderId = connectedUser.ID;
			}
			return await myCardTransactionProvider.GetMyCardTransactionsCountAsync(queryOptions);
		}

		public async Task<List<CardTransactionIssuedCardItem>> GetMyCardsAsync()
		{
			return await myCardTransactionProvider.GetMyCardsAsync();
		}

		/// <summary>
		/// Projects the transaction's notification view into a payment detail. TransactionDate
		/// becomes ValueDate. A null transaction would throw on the first property access.
		/// </summary>
		public async Task<CardTransactionPaymentDetail> GetMyCardTransactionPaymentDetail(int cardTransactionId)
		{
			var transaction = await cardTransactionProvider.GetCardTransactionForNotificationAsync(cardTransactionId);

			return new CardTransactionPaymentDetail()
			{
				UniqueId = transaction.UniqueId,
				ValueDate = transaction.TransactionDate,
				OriginalAmount = transaction.OriginalAmount,
				OriginalCurrencyId = transaction.OriginalCurrencyId,
				Amount = transaction.Amount,
				CurrencyId = transaction.CurrencyId,
				MerchantInfo = transaction.Merchant,
				PaymentMethodId = transaction.PaymentMethodId,
				PaymentMethodName = transaction.PaymentMethodName,
				OriginalSigle = transaction.OriginalCurrencySigle
			};
		}

		/// <summary>
		/// Returns an empty result when the report has no expenses paid with an issued card.
		/// Otherwise each such expense is checked against the card transactions loaded for the
		/// report. An expense with no linked transaction is marked invalid. An expense with any
		/// linked transaction whose status is outside the accepted list is marked with an invalid
		/// status. Each expense is recorded in at most one of the two groups.
		/// </summary>
		public async Task<CardwiseExpenseReportSubmitCheckResult> CheckForSubmitOfExpenseReport(int expenseReportId)
		{
			var checkResult = new CardwiseExpenseReportSubmitCheckResult();

			var reportTransactions = await myCardTransactionProvider.GetMyCardTransactionsForExpenseReportAsync(expenseReportId);
			var reportExpenses = await myCardTransactionProvider.GetExpensesPaidWithIssuedCardForExpenseReportAsync(expenseReportId);

			if (!reportExpenses.Any())
			{
				return checkResult;
			}

			// Accepted statuses, matched exactly and case-sensitively. Example: an expense linked
			// to one "Captured" transaction and one transaction with any other status is reported
			// as having an invalid transaction status.
			var statuses = new List<string>()
			{
				"Authorised",
				"Captured",
				"AuthAdjustmentAuthorised",
				"Refunded",
				"CaptureReversed"
			};

			foreach (var expense in reportExpenses)
			{
				if (reportTransactions.All(t => t.ExpenseId != expense.ID))
				{
					//connected user might not have the rights to see the transactions linked to the expense
					checkResult.AddInvalidExpense(expense);
				}
				else if (reportTransactions.Any(t => t.ExpenseId == expense.ID && !statuses.Contains(t.Status)))
				{
					checkResult.AddInvalidTransactionStatus(expense);
				}
			}

			return checkResult;
		}
	}
}
