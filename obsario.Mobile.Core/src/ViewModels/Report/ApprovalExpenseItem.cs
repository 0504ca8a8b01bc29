/*
 * Extends an expense list entry with the name/value detail rows shown during approval and a reject
 * comment. ShowApprovalExpenseInfos is true only when that collection exists and holds at least
 * one row.
 */
using MvvmCross.ViewModels;
using System.Linq;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public class ApprovalExpenseItem : ExpenseItem
    {
        public MvxObservableCollection<ApprovalExpenseInfoItem> ApprovalExpenseInfos
        {
            get;
            set;
        }

        public bool ShowApprovalExpenseInfos
        {
            get
            {
                return ApprovalExpenseInfos?.Any() ?? false;
            }
        }

        public string RejectComment { get; set; }
    }

    public class ApprovalExpenseInfoItem
    {
        public string Name { get; internal set; }
        public string Value { get; internal set; }
    }
}
