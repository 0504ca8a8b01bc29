/*
 * Declares the activity for FavTripEditViewModel, built from view_fav_trip_edit. It is kept in
 * portrait and handles rotation and screen-size changes itself rather than restarting.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class FavTripEditView : BaseToolbarActivity<FavTripEditViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_fav_trip_edit; }
    }
}
