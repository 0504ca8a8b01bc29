using System;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Helpers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using L = obsario.Mobile.Core.Helpers.CoreHelper;

namespace obsario.Mobile.Droid.Views.Main
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content, addToBackStack: false)]
    [Register("obsario.mobile.droid.views.main.MyAccountView")]
    public class MyAccountView : BaseToolbarFragment<MyAccountViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_myaccount;

        /// <summary>
        /// The child fragment is added only on first creation; on restore (a rotation) the fragment
        /// manager restores it itself. The avatar and the view model's handlers are set up for
        /// every new view.
        /// </summary>
        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            if (savedInstanceState == null)
            {
                // Inject à attacher le bon framgment pour la vue Mon Profil
                var profileFgt = new MyAccountViewFragment(this.ViewModel);
                FragmentTransaction transaction = Activity.SupportFragmentManager.BeginTransaction();
                transaction.Add(Resource.Id.root_container, profileFgt, profileFgt.GetType().ToString()).Commit();
            }

            // Avatar
            var typedArray = base.Activity.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
            // Border colour read from theme attribute index 41, black when unset; the array is
            // disposed right after reading.
            var borderColor = typedArray.GetColor(41, Color.ParseColor("#000000"));
            typedArray.Dispose();
            View avatar = view.FindViewById<View>(Resource.Id.avatar);
            // Avatar drawn from the stored avatar id with sizes 128 and 2.
            avatar.Background = AndroidHelper.CreateAvatarDrawable(Context, borderColor, L.GetAvatar(AppSettings.AvatarID), 128, 2);

            // Get Picture Permissions
            ViewModel.GetPermissionFunc = async (pictureMode) =>
			{
                return await AndroidHelper.AskPicturePermission(base.Activity, pictureMode);
			};

			// Avatar refresh may be requested from a background thread, so the drawable is
			// rebuilt on the UI thread. The handler replaces the one of a view made before a
			// rotation, whose activity is gone.
			ViewModel.ViewCommand = (m) =>
			{
				if (m == "RefreshAvatar")
				{
					Activity.RunOnUiThread(() => {
						avatar.Background = AndroidHelper.CreateAvatarDrawable(Context, borderColor, L.GetAvatar(AppSettings.AvatarID), 128, 2);
					});
					
				}
			};

			return view;
		}
	}
}
