/*
 * Declares the activity for InternalGuestEditViewModel with the view_internal_guest_edit layout.
 * It is portrait only and handles rotation and screen-size changes without being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class InternalGuestEditView : BaseToolbarActivity<InternalGuestEditViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_internal_guest_edit; }
    }
}
