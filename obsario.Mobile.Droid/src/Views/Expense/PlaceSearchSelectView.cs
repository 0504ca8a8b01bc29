/*
 * Shows a PlaceSearchSelectViewModel by hosting a PlaceSearchViewFragment inside an activity.
 */
namespace obsario.Mobile.Droid.Views.Expense
{
    using Android.App;
    using Android.Content.PM;
    using AndroidX.AppCompat.Widget;
    using obsario.Mobile.Core.ViewModels.Expense;

    /// <summary>
    /// The class only names the fragment and view-model types, so all of its behaviour comes from
    /// its base class.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class PlaceSearchSelectView : BaseFragmentAsActivity<PlaceSearchViewFragment, PlaceSearchSelectViewModel>
    {
    }
}
