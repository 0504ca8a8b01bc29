/*
 * Turns a CardTransactionItem into a display row for an expense transaction list. FromDisplayModel
 * formats the date and amount with the given context, user and date format. It then derives the
 * aborted, justified, report-name and receipt flags and colours from the item's expense and
 * justification state.
 */
using obsario.Manager;
using obsario.Mobile.Core.Extensions;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class TransactionItem
    {
        /// <summary>
        /// Used both as the default AbortedColor and as the amount colour of aborted transactions.
        /// </summary>
        private const string ABORT_TRANSACTION_COLOR = "#e25331";

        #region Public properties

        public int ID { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionOriginalAmount { get; set; }
        public string TransactionMerchantInfo { get; set; }
        public string PaymentMethodId { get; set; }
        public string ExpenseReportName { get; set; }
        public string NumberFormat { get; set; }
        public string IconGlyph { get; set; }
        public string IconTextColor { get; set; }
        public string IconBgColor { get; set; }
        public bool DisplayExpenseReportName { get; set; }
        public string TransactionOriginalAmountColor { get; set; }
        public bool IsJustified { get; set; }
        public string Status { get; set; }
        public bool IsAborted { get; set; }
        public bool CanAddReceipt { get; set; }
        public string ReceiptColor { get; set; }
        public string AbortedColor { get; set; } = ABORT_TRANSACTION_COLOR;

        #endregion Public properties

        #region Init
        public static TransactionItem FromDisplayModel(CardTransactionItem transactionItem, In2fContext context, ConnectedUser connectedUser, IAppManager appManager, DateFormatModel dateFormat, Services.IPlatformInfoService platformInfoService)
        {
            var transaction = new TransactionItem
            {
                ID = transactionItem.Id,
                TransactionDate = transactionItem.TransactionDate(dateFormat),
                TransactionOriginalAmount = context.FormatAmount(connectedUser.CurrencyBeforeAmount, transactionItem.OriginalAmount, transactionItem.OriginalDeviseSigle),
                TransactionMerchantInfo = transactionItem.MerchantName,
                PaymentMethodId = transactionItem.PaymentMethodId.ToString(),
                IconBgColor = transactionItem.ExpenseCategoryIconBgColor,
                IconTextColor = transactionItem.ExpenseCategoryIconTextColor
            };

            // A null category glyph becomes an empty string.
            transaction.IconGlyph = transactionItem.ExpenseCategoryIconGlyph ?? string.Empty;
            transaction.IsAborted = transactionItem.IsAborted();
            transaction.Status = transactionItem.BankStatus();
            // A masked number equal to ****0000 is shown as an empty string.
            transaction.NumberFormat = transactionItem.NumberFormat == "****0000" ? string.Empty : transactionItem.NumberFormat;
            transaction.ExpenseReportName = transactionItem.ExpenseReportName;
            // An aborted transaction shows its amount in the abort colour, and any other
            // transaction uses the platform text colour.
            transaction.TransactionOriginalAmountColor = transactionItem.IsAborted() ? ABORT_TRANSACTION_COLOR : platformInfoService.TextColor;
            // The report name shows only for a transaction linked to an expense that is justified
            // or whose report is not open. IsJustified likewise needs the link.
            transaction.DisplayExpenseReportName = transactionItem.IsLinkedToExpense() && (transactionItem.IsJustified() || transactionItem.IsExpenseReportNotOpen());
            transaction.IsJustified = transactionItem.IsLinkedToExpense() && transactionItem.IsJustified();
            // For example, a transaction needing justification but linked to an expense in a
            // report that is not open cannot take a receipt.
            transaction.CanAddReceipt = transactionItem.NeedJustification() && (transactionItem.IsNotLinkedToExpense() || transactionItem.IsExpenseReportOpen());
            // The success colour needs ReceiptProbatingDone to be exactly true, with null counting
            // as false, and ProbatingArchiving set on CoreHelper.Context's user rather than the
            // context passed in; otherwise the receipt shows gray.
            transaction.ReceiptColor = transactionItem.ReceiptProbatingDone == true && CoreHelper.Context.Me.ProbatingArchiving ? CoreHelper.ColorSuccess : CoreHelper.ColorGray;

            return transaction;
        }
        #endregion Init
    }
}
