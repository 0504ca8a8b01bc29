using Android.OS;
using Android.Views;
using obsario.Mobile.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// A page of the welcome tour: its title, then its feature, fade in when the page is shown.
    /// </summary>
    [MvxFragmentPresentation(ViewModelType = typeof(WelcomeViewModel))]
    public class WelcomeViewCustomize : MvxFragment, IAnimableFragment
    {
        View title = null;
        View item1 = null;
        bool animationRunned = false;

        /// <summary>The page's layout; the other tour pages built the same way name theirs.</summary>
        protected virtual int LayoutId => Resource.Layout.welcome_view_customize;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var root = this.BindingInflate(LayoutId, null);

            title = root.FindViewById(Resource.Id.title);
            item1 = root.FindViewById(Resource.Id.feature_1);

            if (!animationRunned)
            {
                title.Alpha = 0;
                item1.Alpha = 0;
            }
            return root;
        }

        /// <summary>
        /// Title at 0 ms, feature at 333 ms, each over 500 ms; only the first call after the page
        /// exists animates.
        /// </summary>
        public void OnAnimate()
        {
            if (animationRunned || title == null)
                return;

            animationRunned = true;

            title
            .Animate()
            .Alpha(1)
            .SetDuration(500)
            .Start();

            item1
            .Animate()
            .Alpha(1)
            .SetDuration(500)
            .SetStartDelay(333)
            .Start();
        }
    }
}
