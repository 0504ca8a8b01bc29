/*
 * First welcome page: in OnCreateView the comment view is made transparent and faded in over 500
 * ms after a 333 ms delay, while the title keeps its layout alpha. It does not implement
 * IAnimableFragment, so WelcomeView never calls its OnAnimate; OnCreateView is its only trigger.
 */
using Android.OS;
using Android.Views;
using AndroidX.CardView.Widget;
using obsario.Mobile.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace obsario.Mobile.Droid.Views
{
    [MvxFragmentPresentation(ViewModelType = typeof(WelcomeViewModel))]
    public class WelcomeViewStart : MvxFragment
    {
        View comment = null;
        View title = null;
        bool animationRunned = false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var root = this.BindingInflate(Resource.Layout.welcome_view_start, null);

            // The title is looked up but never animated.
            title = root.FindViewById(Resource.Id.title);
            comment = root.FindViewById(Resource.Id.comment);

            // Only the first creation hides and animates the comment; a recreated view keeps the
            // layout's alpha.
            if (!animationRunned)
            {
                comment.Alpha = 0;

                OnAnimate();
            }
            return root;
        }

        public void OnAnimate()
        {
            // animationRunned keeps the fade to one run per fragment instance.
            if (animationRunned)
                return;

            animationRunned = true;

            comment
            .Animate()
            .Alpha(1)
            .SetDuration(500)
            .SetStartDelay(333)
            .Start();
        }
    }
}
