using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Referentiels;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    /// <summary>
    /// A page of the main screen, shown in its content frame.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    [Register("obsario.mobile.droid.views.referentiels.FavTripListView")]
    public class FavTripListView : BaseToolbarFragment<FavTripListViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_fav_trip_list;
    }
}
