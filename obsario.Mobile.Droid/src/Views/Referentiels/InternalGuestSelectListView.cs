/*
 * Declares the activity for InternalGuestSelectListViewModel, built from
 * view_internal_guest_select_list. It is portrait only and handles rotation and screen-size
 * changes in place rather than by being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Referentiels;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class InternalGuestSelectListView : BaseToolbarActivity<InternalGuestSelectListViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_internal_guest_select_list; }
    }
}
