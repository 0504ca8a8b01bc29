/*
 * Declares the activity for ReceiptViewerViewModel, laid out by view_receipt_viewer. It is fixed
 * to portrait and handles rotation and screen-size changes without being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReceiptViewerView : BaseToolbarActivity<ReceiptViewerViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_receipt_viewer; }
    }
}
