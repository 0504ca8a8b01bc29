/*
 * Welcome page that fades in its title, feature item and image in turn, 500 ms each, starting at
 * 0, 333 and 666 ms. animationRunned keeps the sequence to one run per fragment instance, whether
 * started from OnCreateView or by the pager through IAnimableFragment.
 */
using Android.OS;
using Android.Views;
using AndroidX.CardView.Widget;
using obsario.Mobile.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using AndroidX.AppCompat.App;

namespace obsario.Mobile.Droid.Views
{
    [MvxFragmentPresentation(ViewModelType = typeof(WelcomeViewModel))]
    public class WelcomeViewFeaturesPicture : MvxFragment, IAnimableFragment
    {
        View item1 = null;
        View title = null;
        View image = null;

        bool animationRunned = false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var root = this.BindingInflate(Resource.Layout.welcome_view_features_picture, null);
            
            title = root.FindViewById(Resource.Id.title);
            item1 = root.FindViewById(Resource.Id.feature_1);
            image = root.FindViewById(Resource.Id.imageAuto);

            // On first creation the views start transparent and animate at once; after that, a
            // recreated view keeps the alpha from its layout.
            if (!animationRunned)
            {
                title.Alpha = 0;
                item1.Alpha = 0;
                image.Alpha = 0;

                OnAnimate();
            }
            return root;
        }

        /// <summary>
        /// Only passes through to the base.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
        }

        public void OnAnimate()
        {
            // Guard keeps it to one run; the animations act on the views stored by OnCreateView.
            if (animationRunned)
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

            image
            .Animate()
            .Alpha(1)
            .SetDuration(500)
            .SetStartDelay(666)
            .Start();
        }
    }
}
