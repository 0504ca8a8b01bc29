/*
 * Declares the activity for TransferExpenseReportViewModel with the view_transfer_expense_report
 * layout. It is kept in portrait and handles rotation and screen-size changes without being
 * recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Validation;

namespace obsario.Mobile.Droid.Views.Validation
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class TransferExpenseReportView : BaseToolbarActivity<TransferExpenseReportViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_transfer_expense_report; }
    }
}
