/*
 * Android activity for MfaAuthenticationViewModel that inflates view_mfa_authentication, stays in
 * portrait and handles orientation and screen-size changes itself rather than being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Authentication;

namespace obsario.Mobile.Droid.Views.Authentication
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MfaAuthenticationView : BaseToolbarActivity<obsario.Mobile.Core.ViewModels.Authentication.MfaAuthenticationViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_mfa_authentication;
    }
}
