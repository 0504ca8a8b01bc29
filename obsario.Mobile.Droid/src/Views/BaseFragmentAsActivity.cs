/*
 * Hosts one fragment of type TFragment in the toolbar activity's content frame, sharing the
 * activity's view model.
 */
using Android.OS;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// A toolbar activity showing one page (TFragment) over its own view model.
    /// </summary>
    public abstract class BaseFragmentAsActivity<TFragment, TViewModel> : BaseToolbarActivity<TViewModel>
        where TFragment : MvxFragment, new()
        where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// Set only on first creation; stays null after the activity is recreated from saved state.
        /// </summary>
        protected TFragment Fragment { get; private set; }

        protected override int ContentViewId => Resource.Layout.view_fragment_as_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // On recreation the fragment manager restores the fragment itself, so adding it again
            // would stack a copy.
            if (bundle == null)
            {
                Fragment = new TFragment { ViewModel = ViewModel };
                // Tagged with the type name so it can be looked up later.
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, Fragment, typeof(TFragment).Name).Commit();
            }
        }
    }
}
