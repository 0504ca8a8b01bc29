/*
 * Declares the activity for WizardViewModel with the view_wizard layout. It is locked to portrait
 * and handles rotation and screen-size changes without being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class WizardView : BaseToolbarActivity<WizardViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_wizard; }
    }
}
