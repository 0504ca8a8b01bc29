/*
 * Shows the daily allowance selection as a toolbar screen.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    /// <summary>
    /// Locked to portrait; size and orientation changes do not recreate the activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class DailyAllowanceSelectionView : BaseToolbarActivity<DailyAllowanceSelectionViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_daily_allowance_selection; }
    }
}
