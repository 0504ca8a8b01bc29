/*
 * Portrait-only activity that shows the contact_support_view layout on top of BaseToolbarActivity,
 * typed to ContactSupportViewModel, with no behavior of its own beyond that layout choice.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Microsoft.Maui.ApplicationModel;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Droid.Helpers;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// Declaring orientation and screen size changes keeps Android from recreating the activity
    /// when they occur.
    /// </summary>
    [Activity(
    Label = "ContactSupportView",
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class ContactSupportView : BaseToolbarActivity<ContactSupportViewModel>
    {
        protected override int ContentViewId
        {
            get
            {
                return Resource.Layout.contact_support_view;
            }
        }

        /// <summary>
        /// Only defers to the base, so removing this override changes nothing.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
