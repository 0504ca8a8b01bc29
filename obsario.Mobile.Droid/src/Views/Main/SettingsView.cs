/*
 * Shows the settings as tabs in a ViewPager, one SettingsViewFragment per preference group of
 * SettingsViewModel, built once the view model reports Initialized. Each fragment gets a selector
 * that returns its group, wrapped in a new MvxPreferenceGroup when the group holds only
 * categories. When notification tabs are shown, a view model event displays a showcase tutorial
 * pointing at the sixth tab, with a hand image drawn to fit its placeholder. The view model can
 * also ask, through ViewCommand, for the activity to be recreated.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using obsario.Mobile.Core;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Helpers;
using telveTor.Droid.Showcase;
using telveTor.Droid.Showcase.Targets;
using telveTor.Droid.Util;
using telveTor.Droid.Widget;
using telveTor.Iconify.Droid;
using telveTor.MvvmCross.Preference;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.WeakSubscription;

namespace obsario.Mobile.Droid.Views.Main
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content, addToBackStack: false)]
    [Register("obsario.mobile.droid.views.main.SettingsView")]
    public class SettingsView : BaseToolbarFragment<SettingsViewModel>
    {
        SimpleFragmentPagerAdapter adp;
        ViewPager vp;
        TabLayout tabLayout;
        /// <summary>
        /// Holds the Initialized subscription until the tabs are loaded; it is then disposed and
        /// cleared.
        /// </summary>
        IDisposable _token;

        protected override int ContentViewId => Resource.Layout.fragment_settings;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            vp = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            tabLayout = view.FindViewById<TabLayout>(Resource.Id.tablayout);
            adp = new SimpleFragmentPagerAdapter(ChildFragmentManager);

            if (ViewModel.Initialized)
            {
                loadTabs();
            }
            else
            {
                // One-shot: loads the tabs on the first change where Initialized is true, then
                // unsubscribes.
                _token = ViewModel.WeakSubscribe(() => ViewModel.Initialized, (s, e) =>
                {
                    if (ViewModel.Initialized)
                    {
                        loadTabs();
                        _token.Dispose();
                        _token = null;
                    }
                });
            }

            ViewModel.ViewCommand = (s) =>
            {
                if (s == "Recreate")
                {
                    Activity.Recreate();
                }
            };

            return view;
        }
        void loadTabs()
        {
            // Each item is captured by its own lambda, and the group is built only when the
            // fragment asks for it.
            foreach (IMvxPreferenceGroup item in ViewModel.Preferences)
            {
                adp.Frags.Add(new SettingsViewFragment(this.ViewModel, () =>
                {
                    if (item.All(i => i is MvxPreferenceCategory))
                    {
                        var group = new MvxPreferenceGroup();
                        group.AddPreferences(item);
                        return group;
                    }

                    return item;
                }));
            }
            vp.Adapter = adp;
            // Keeps every page alive, so no settings fragment is destroyed while paging.
            vp.OffscreenPageLimit = ViewModel.Preferences.Count();

            var typedArray = base.Activity.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
            var color = typedArray.GetColor(51, Color.ParseColor("#FFFFFF"));
            typedArray.Recycle();

            tabLayout.SetupWithViewPager(vp);
            // Icons follow tab order; each is set only when that many tabs exist.
            if (tabLayout.TabCount > 0) { tabLayout.GetTabAt(0).SetIcon(new IconDrawable(Context, "fal-cog").Color(color).SizeDp(24)); }
            if (tabLayout.TabCount > 1) { tabLayout.GetTabAt(1).SetIcon(new IconDrawable(Context, "fal-share-nodes").Color(color).SizeDp(24)); }
            if (tabLayout.TabCount > 2) { tabLayout.GetTabAt(2).SetIcon(new IconDrawable(Context, "fal-person").Color(color).SizeDp(24)); }
            if (tabLayout.TabCount > 3) { tabLayout.GetTabAt(3).SetIcon(new IconDrawable(Context, "fal-camera").Color(color).SizeDp(24)); }
            if (tabLayout.TabCount > 4) { tabLayout.GetTabAt(4).SetIcon(new IconDrawable(Context, "fal-sync-alt").Color(color).SizeDp(24)); }
            if (tabLayout.TabCount > 5) { tabLayout.GetTabAt(5).SetIcon(new IconDrawable(Context, "fal-bell").Color(color).SizeDp(24)); }
        }
        public override void OnStart()
        {
            if (ViewModel.DisplayNotificationTabs)
            {
                // Abonnement a la demande d'affichage du tutoriel sur les notifications
                ViewModel.OnNotificationOptinsTutorialRequest += showNotificationOptinsTutorial;
            }
            base.OnStart();
        }
        public override void OnStop()
        {
            // Unsubscribing runs even when OnStart did not subscribe; removing an absent handler
            // does nothing.
            ViewModel.OnNotificationOptinsTutorialRequest -= showNotificationOptinsTutorial;
            ViewModel.OnPreferenceViewDestroy();
            base.OnStop();
        }
        void showNotificationOptinsTutorial(object sender, EventArgs e)
        {
            // Blocks the calling thread for 50 ms before the tab view is read.
            Task.Delay(50).Wait();

            // The tutorial targets the sixth tab, the one given the bell icon.
            var tabView = tabLayout.GetTabAt(5).View;
            var target = new ViewTarget(tabView);
            var co = new ShowcaseView.ConfigOptions()
            {
                HideOnClickOutside = true,
                Block = true,
                DrawHoleEffect = true
            };
            var sv = ShowcaseView.InsertShowcaseView(target, Activity, Resource.Layout.view_tutorial_notificationsetting_hand_gesture, co);
            var av = sv.FindViewById<ImageView>(Resource.Id.av);

            tabView.Click += (s, a) => { sv.Hide(); };

            av.LayoutChange += (x,y) =>
            {
                // Width is zero before the placeholder is laid out, so drawing waits for a later
                // layout pass, and each pass after that redraws.
                if (av.Width != 0)
                {
                    using (var source = BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.Hand))
                    {
                        int ModifiedWidth = source.Width;
                        int maxSize = 150.ToPixel(Context);
                        int minSize = 100.ToPixel(Context);
                        // Height is clamped between the minimum and maximum sizes, and width keeps
                        // the source's ratio: with bounds of 100 and 150 px, a 300 px placeholder
                        // and a 200×400 source, height is 150 and width is 200 × 150 / 400 = 75.
                        int height = Math.Min(Math.Max(minSize, av.Height), maxSize);
                        ModifiedWidth = (ModifiedWidth * height / source.Height);
                        using (var scaledImage = Bitmap.CreateScaledBitmap(source, ModifiedWidth, height, true))
                        {
                            using (var modifiedImage = Bitmap.CreateBitmap(Math.Abs(av.Width), Math.Abs(av.Height), source.GetConfig()))
                            {
                                using (Canvas canvas = new Canvas(modifiedImage))
                                {
                                    var imageHeight = Math.Min(scaledImage.Height, Math.Abs(av.Height));
                                    var imageWidth = Math.Min(scaledImage.Width, Math.Abs(av.Width));
                                    // The scaled hand is cut to the placeholder's size so it fits
                                    // inside the new bitmap.
                                    using (var croppedImage = Bitmap.CreateBitmap(scaledImage, 0, 0, imageWidth, imageHeight))
                                    {
                                        // Offsets place the cropped hand at the bottom-right
                                        // corner, before the shift up and the quarter turn about
                                        // the centre.
                                        float dx = modifiedImage.Width - croppedImage.Width;
                                        float dy = modifiedImage.Height - croppedImage.Height;
                                        canvas.Translate(0, -150);
                                        canvas.Rotate(-90f, modifiedImage.Width/2f, modifiedImage.Height/2f);
                                        canvas.DrawBitmap(croppedImage, dx, dy, null);
                                        av.SetImageBitmap(modifiedImage);
                                    }
                                }
                            }
                        }
                    }
                }
            };

            sv.ScaleMultiplier = .6f;
        }
    }
}
