/*
 * Shows the analytics step of the daily allowance expense form as a toolbar screen.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    /// <summary>
    /// Portrait only; size and orientation changes do not recreate the activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class DailyAllowanceExpenseEditAnalyticsView : BaseToolbarActivity<DailyAllowanceExpenseEditAnalyticsViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_daily_allowance_expense_edit_analytics; }
    }
}
