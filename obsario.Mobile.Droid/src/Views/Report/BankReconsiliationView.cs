/*
 * Declares the activity showing BankReconsiliationViewModel through the view_bank_reconsiliation
 * layout. It is portrait only and handles rotation and screen-size changes without being
 * recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Report;

namespace obsario.Mobile.Droid.Views.Report
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class BankReconsiliationView : BaseToolbarActivity<BankReconsiliationViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_bank_reconsiliation; }
    }
}
