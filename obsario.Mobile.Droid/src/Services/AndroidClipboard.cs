/*
 * Wraps the Android ClipboardManager for plain-text copy and paste, taking it from the application
 * context of the current top activity, resolved through the MvvmCross container.
 */
using Android.Content;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Platforms.Android;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Droid.Services
{
    public class AndroidClipboard : IClipboardService
    {
        private ClipboardManager clipboardManager;

        /// <summary>
        /// Without an MvvmCross IoC provider the field stays null. Otherwise the manager is
        /// assigned in a callback posted to the main thread, so SetText and GetText rely on that
        /// callback having already run.
        /// </summary>
        public AndroidClipboard()
        {
            if (Mvx.IoCProvider == null)
            {
                return;
            }
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            var context = activity?.Activity.ApplicationContext;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                clipboardManager = (ClipboardManager)context?.GetSystemService(Context.ClipboardService);
            });
        }

        public void SetText(string text)
        {
            var clip = ClipData.NewPlainText("label", text);
            clipboardManager.PrimaryClip = clip;
        }

        public string GetText()
        {
            // Only the first clip item is read; a missing clip, or an item without text, yields an
            // empty string.
            var item = clipboardManager.PrimaryClip?.GetItemAt(0);
            return item?.Text ?? string.Empty;
        }
    }
}
