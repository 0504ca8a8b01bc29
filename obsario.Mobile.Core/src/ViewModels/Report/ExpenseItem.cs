/*
 * Display row for one expense in a report list. Most members are preformatted strings, colors and
 * flags filled by the code that builds the row, and the original ExpenseDisplayModel is kept in
 * ExpenseBase. A few computed flags decide which labels show. The Actions command hands the row to
 * the OnActions callback.
 */
namespace obsario.Mobile.Core.ViewModels.Report
{
    using MvvmCross.Commands;
    using obsario.Model;
    using System;
    using System.Threading.Tasks;

    public class ExpenseItem : obsarioModel
    {
        public ExpenseDisplayModel ExpenseBase { get; set; }

        public long ID { get; set; }
        public string UniqueID { get; set; }
        public string Date { get; set; }
        public string Amount { get; set; }
        public string ReimbursableAmount { get; set; }
        public string Line1 { get; set; }

        public bool IsIncomplete { get; set; }
        public string IconGlyph { get; set; }
        public string IconBgColor { get; set; }
        public string IconTextColor { get; set; }
        public int CategoryID { get; set; }
        public bool IsComment { get; set; }
        public bool IsReceipt { get; set; }
        public bool IsAlert { get; set; }
        public bool IsBlocking { get; set; }
        public bool IsNonRemboursable { get; set; }
        public bool IsOBSARIOCardPayment { get; set; }
        public bool IsRefacturable { get; set; }
        public int ChildsCount { get; set; }

        public bool IsPlafondRaised { get; set; }
        public int Reference { get; set; }

        public string ReceiptColor { get; set; }
        public string AmountColor { get; set; }
        public string DateColor { get; set; }
        public bool IsClone { get; set; }
        public bool IsInvalidTaxe { get; set; }
        public bool IsRejected { get; set; }

        public string PreApprouvedByExpense { get; set; }

        public bool IsPreApprouvedByExpense { get; set; }

        public long ExpenseReportTypeID { get; set; }

        public bool? HasAssociatedTransaction { get; set; }

        public bool? IsSplittedExpense { get; set; }

        /// <summary>
        /// Reads ExpenseBase, so ExpenseBase must be set before this is bound. It is true when the
        /// reimbursed amount differs from the TTC amount, for example 100 against 80, unless the
        /// expense is non-reimbursable.
        /// </summary>
        public bool ShowReimbursedAmount => ExpenseBase.AmountTTC != ExpenseBase.AmountReimbursed && !IsNonRemboursable;

        public Func<ExpenseItem, Task> OnActions { get; set; }
        /// <summary>
        /// A new command is built on each read. It awaits OnActions with this row, and OnActions is
        /// called without a null check, so it must be set before the command runs.
        /// </summary>
        public IMvxCommand Actions => new MvxAsyncCommand(async () => await OnActions(this));

        public bool ShowPerDiemLabel { get; set; }
        public string PerDiemLabel { get; set; }
        public bool? IsExpensePerDiemManyDays { get; set; }
        public int? ExpensePerDiemID { get; set; }
        public string PerDiemLabelColor { get; set; }
        public bool IsSamePerDiemDate { get; set; }
        public bool IsDistanceAlert { get; set; }
        public bool AlertAiDocuments { get; set; }
        public bool IsVehicleStatusAlert { get; internal set; }
        public bool IsDetail { get; set; }

        /// <summary>
        /// Card payments are excluded here so that this label never shows together with the two
        /// card labels below.
        /// </summary>
        public bool ShowNotReimbursableLabel => IsNonRemboursable && !IsOBSARIOCardPayment;
        /// <summary>
        /// For a card payment exactly one of these two labels is true. This one shows when the
        /// expense is linked to a transaction or is split, and the missing-link label below shows
        /// when it is neither.
        /// </summary>
        public bool ShowOBSARIOCardPaymentNotReimbursable => IsOBSARIOCardPayment && (verifyIsAssociatedWithTransaction || verifyIsSplitExpense);
        public bool ShowOBSARIOCardPaymentMissingLink => IsOBSARIOCardPayment && !verifyIsSplitExpense && !verifyIsAssociatedWithTransaction;
        /// <summary>
        /// A null value from either nullable flag counts as false.
        /// </summary>
        private bool verifyIsSplitExpense => IsSplittedExpense ?? false;
        private bool verifyIsAssociatedWithTransaction => HasAssociatedTransaction ?? false;
    }
}
