/*
 * Declares the activity showing InternalMailChatViewModel through the view_internal_mail_chat
 * layout. It is locked to portrait and handles rotation and screen-size changes itself instead of
 * being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.InternalMail;

namespace obsario.Mobile.Droid.Views.InternalMail
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class InternalMailChatView : BaseToolbarActivity<InternalMailChatViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_internal_mail_chat; }
    }
}
