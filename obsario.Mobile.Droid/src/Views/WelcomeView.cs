/*
 * Onboarding pager of four fragments with a Next button and two exits. PageSelected records the
 * current page, hides Next on the last one and calls OnAnimate on fragments that implement
 * IAnimableFragment; Next advances one page with a smooth scroll. Try and Login each run a
 * navigation command and then Finish, so Back does not return here.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ViewPager.Widget;
using obsario.Mobile.Core.ViewModels;
using telveTor.Droid.Widget;
using AndroidX.Fragment.App;
using AndroidX.Core.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using AndroidX.CardView.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using AndroidX.Core.Widget;

namespace obsario.Mobile.Droid.Views
{
    [Activity(
    Label = "@string/APP_NAME",
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait)]
    public class WelcomeView : BaseActivityView<WelcomeViewModel>
    {
        ViewPager vp = null;
        Button buttonNext = null;
        CardView buttonTry = null;
        CardView buttonLogin = null;
        protected override int ContentViewId => Resource.Layout.welcome_view;

        protected override bool UseObsarioTheme { get { return false; } }

        protected override void OnCreate(Bundle bundle)
        {
            // The theme must be set before the base creates the views, or they would not use it.
            SetTheme(Resource.Style.OBSARIOTheme_Welcome);
            base.OnCreate(bundle);

            buttonNext = FindViewById<Button>(Resource.Id.buttonNext);
            buttonTry = FindViewById<CardView>(Resource.Id.button_try);
            buttonLogin = FindViewById<CardView>(Resource.Id.button_login);

            buttonNext.Click += (s, e) => nextPage();
            buttonTry.Click += (s, e) =>
            {
                ViewModel.NavigateToWizard.Execute();
                Finish();
            };
            buttonLogin.Click += (s, e) =>
            {
                ViewModel.NavigateToLogin.Execute();
                Finish();
            };

            vp = FindViewById<ViewPager>(Resource.Id.pager);

            var adapter = new SimpleFragmentPagerAdapter(SupportFragmentManager);

            adapter.Frags.Add(new WelcomeViewStart());
            adapter.Frags.Add(new WelcomeViewFeaturesPicture());
            adapter.Frags.Add(new WelcomeViewFeaturesSynchro());
            adapter.Frags.Add(new WelcomeViewCustomize());

            vp.Adapter = adapter;

            // Pages within two of the current one stay alive, so with four pages at most one is
            // dropped.
            vp.OffscreenPageLimit = 2;

            vp.PageSelected += Vp_PageSelected;
            vp.SetCurrentItem(0, false);
        }

        int currentPage = 0;
        /// <summary>
        /// Positions are zero-based: with four pages, selecting position 3 hides Next, Invisible
        /// keeping its space. The selected fragment is asked to animate when it implements
        /// IAnimableFragment; its own flag keeps that to one run.
        /// </summary>
        private void Vp_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            currentPage = e.Position;
            if (currentPage == vp.Adapter.Count - 1)
                buttonNext.Visibility = ViewStates.Invisible;
            else
                buttonNext.Visibility = ViewStates.Visible;

            var fragment = (vp.Adapter as SimpleFragmentPagerAdapter)?.GetItem(e.Position);

            if (fragment is IAnimableFragment)
                (fragment as IAnimableFragment).OnAnimate();
        }

        /// <summary>
        /// Bounded by the page count, so on the last page it does nothing; from page 2 of 4 it
        /// moves to 3.
        /// </summary>
        public void nextPage()
        {
            if ((currentPage + 1) < vp.Adapter.Count)
                vp.SetCurrentItem(currentPage + 1, true);
        }
    }
}
