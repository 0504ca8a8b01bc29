/*
 * Sets or clears the secure window flag on the current top activity's window, which keeps its
 * content out of screenshots and non-secure displays while set; a null activity or window makes
 * the call do nothing.
 */
using obsario.Mobile.Core.Services;
using MvvmCross;
using MvvmCross.Platforms.Android;

namespace obsario.Mobile.Droid.Services
{
    public class AndroidSecureViewService : ISecureViewService
    {
        public void Apply(bool secured)
        {
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>()?.Activity;
            var window = activity?.Window;

            if (secured)
            {
                window?.SetFlags(global::Android.Views.WindowManagerFlags.Secure, global::Android.Views.WindowManagerFlags.Secure);
            }
            else
            {
                window?.ClearFlags(global::Android.Views.WindowManagerFlags.Secure);
            }
        }
    }

}
