/*
 * Shows the card limits list as a fragment placed in the main view model's content frame. After
 * the base class inflates the layout, it reads the theme's toolbar text color and uses it to draw
 * the user avatar from the stored avatar ID.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Helpers;
using telveTor.Iconify.Droid;
using Android.Graphics;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
	[MvxFragmentPresentation(
		typeof(MainViewModel),
		Resource.Id.content_frame
	   , false
	   , int.MinValue
	   , int.MinValue
	   , int.MinValue
	   , int.MinValue
	   , int.MinValue
	   , null
	   , false
	   , null
	   , ""
	   , MvxPopBackStack.Inclusive
	   , false)]
	[Register("obsario.mobile.droid.views.cardIssuing.CardLimitsListView")]
	public class CardLimitsListView : BaseToolbarFragment<CardLimitsListViewModel>
	{
		protected override int ContentViewId => Resource.Layout.fragment_limits_list;

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// If the theme does not define the toolbar text attribute, the color falls back to
			// white.
			Android.Content.Res.TypedArray a = Activity.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
			var toolbarTextColor = a.GetColor(Resource.Styleable.OBSARIOTheme_Base_colorToolBarText, Android.Graphics.Color.ParseColor("#FFFFFF"));

            var avatar = view.FindViewById<View>(Resource.Id.userAvatar);
            // Rebuilt only when the view is created, so a later avatar change shows the next time
            // this view is created.
            avatar.Background = AndroidHelper.CreateAvatarDrawable(Context, toolbarTextColor, CoreHelper.GetAvatar(AppSettings.AvatarID), 128, 6);
            return view;
		}
	}
}
