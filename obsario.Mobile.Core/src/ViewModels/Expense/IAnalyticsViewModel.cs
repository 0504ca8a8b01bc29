/*
 * Lets bound views read which analytics fields to show and whether auto-comment by fields is on.
 */
using System.ComponentModel;
using obsario.Model;
using obsario.Model.Analytics;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    /// <summary>
    /// INotifyPropertyChanged lets bindings refresh when these flags change.
    /// </summary>
    public interface IAnalyticsViewModel : INotifyPropertyChanged
    {
        bool ShowAbroadExpense { get; }
        bool ShowComment { get; }
        bool ShowRebillable { get; }
        bool ShowReimbursable { get; }
        bool AutoCommentByFieldsEnabled { get; }
    }
}
