/*
 * Hosts a MissionOrderLinkerViewModel in a portrait-only toolbar activity that only names its
 * layout and keeps the options menu shown.
 */
namespace obsario.Mobile.Droid.Views.Expense
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using obsario.Mobile.Core.ViewModels.Expense;
    using obsario.Mobile.Droid.Helpers;

    /// <summary>
    /// Rotation and screen-size changes do not recreate this activity.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MissionOrderLinkerView : BaseToolbarActivity<MissionOrderLinkerViewModel>
    {
        protected override int ContentViewId => Resource.Layout.View_MissionOrderLinker;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.SetItemsIcon(this);

            // Returning true is what keeps the menu visible.
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }
    }
}
