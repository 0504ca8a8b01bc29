/*
 * Reports invalid expenses on a card transaction report as a validation error, carrying two
 * expense lists set at construction: one for invalid expenses and one for invalid transaction
 * statuses.
 */
using obsario.Attributes;
using obsario.Exceptions;
using System.Collections.Generic;

namespace obsario.Model.Exceptions.CardIssuing
{
    [SkipTypeScriptGeneration]
    public sealed class CardTransactionReportException : obsarioException
    {
        public CardTransactionReportException(
            IEnumerable<ExpenseModel> invalidExpenses,
            IEnumerable<ExpenseModel> invalidTransactionStatus)
            : base(obsarioErrorCode.ValidationError)
        {
            InvalidExpenses = invalidExpenses;
            InvalidTransactionStatus = invalidTransactionStatus;
        }

        public IEnumerable<ExpenseModel> InvalidExpenses { get; set; }
        public IEnumerable<ExpenseModel> InvalidTransactionStatus { get; set; }
    }
}
