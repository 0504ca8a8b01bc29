/*
 * Portrait-only Android activity for PaymentReceivedViewModel with the view_received_payment
 * layout; it handles orientation and screen-size changes itself rather than being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.CardIssuing;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PaymentReceivedView : BaseToolbarActivity<obsario.Mobile.Core.ViewModels.CardIssuing.PaymentReceivedViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_received_payment;
    }
}
