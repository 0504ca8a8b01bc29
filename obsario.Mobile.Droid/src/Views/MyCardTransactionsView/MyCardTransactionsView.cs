/*
 * Shows the card transactions list as a fragment. It asks the view model for more rows whenever
 * the list is scrolled to its end. Three radio buttons pick all, not-justified or search mode.
 * Their shared handler writes the view-model flags, scrolls to the top and reloads. The filter
 * spinners act only as buttons that run view-model commands. Changes to Syncing show or hide the
 * sync indicator. A panel bound to UpdateNeeded opens the store when tapped.
 */
using System;
using Android.Content.Res;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using telveTor.Droid.Widget;
using telveTor.Droid.Util;
using telveTor.MvvmCross.Droid.Widget;
using Android.Graphics;
using MvvmCross.Binding.BindingContext;
using telveTor.Iconify.Droid;
using System.Threading.Tasks;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using obsario.Mobile.Droid.Helpers;
using obsario.Mobile.Core;
using MvvmCross.DroidX;
using System.ComponentModel;
using AndroidX.RecyclerView.Widget;
using obsario.Mobile.Core.Helpers;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace obsario.Mobile.Droid.Views.MyCardTransactionsView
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
	[Register("obsario.mobile.droid.views.cardIssuing.MyCardTransactionsView")]
	public class MyCardTransactionsView : BaseToolbarFragment<MyCardTransactionsViewModel>
	{
        /// <summary>
        /// Regular-weight copy of the all-transactions button's typeface. B_CheckedChange derives
        /// the bold and normal styles from it, so it is set before any button's Checked is
        /// assigned.
        /// </summary>
        private Typeface normalTf;
		protected override int ContentViewId => Resource.Layout.fragment_mycard_transactions;

		private MvxRecyclerView recyclerView;
		/// <summary>
		/// Icon tints for the radio buttons: primaryColor when checked, offColor when not. Both are
		/// read from the theme before the buttons are wired.
		/// </summary>
		private Android.Graphics.Color offColor, primaryColor;
		private SyncIndicator si;
		private LinearLayout pnMaj;
        /// <summary>
        /// A null or empty property name means that every property changed, so the indicator is
        /// refreshed then as well.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Syncing) || string.IsNullOrEmpty(e.PropertyName))
            {
                toggleSyncIndicator();
            }
        }

        private void toggleSyncIndicator()
        {
            if (ViewModel.Syncing)
            {
                si.Show();
                return;
            }
            si.Hide();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.rv_transactions);
			var adapter = new MvxHeaderFooterRecyclerAdapter(this);
			recyclerView.Adapter = adapter;

			recyclerView.HasFixedSize = true;
			var layoutManager = new SmoothLinearLayoutManager(Activity);
			recyclerView.SetLayoutManager(layoutManager);
			// Adds 120 below the last item and 8 above the first, both converted with ToPixel for
			// the current activity.
			var itemDecoration = new SpaceItemDecoration(Activity)
			{
				ListBottom = 120.ToPixel(Activity),
				ListTop = 8.ToPixel(Activity)
			};
			recyclerView.AddItemDecoration(itemDecoration);


			// Each scroll callback that finds the list at its end runs LoadMore. LoadMore can
			// therefore be requested several times while the list stays at the bottom.
			recyclerView.AddOnScrollListener(new MyCardTransactionsScrollListener(() => ViewModel.LoadMore.Execute()));

			// A missing attribute gives a corner radius of 0 or a white color. The array is
			// recycled only after all four values are read.
			Android.Content.Res.TypedArray a = Activity.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
			var cornerRadius = a.GetDimension(Resource.Styleable.OBSARIOTheme_Base_cornerRadius, 0);
			primaryColor = a.GetColor(Resource.Styleable.OBSARIOTheme_Base_colorPrimary, Android.Graphics.Color.ParseColor("#FFFFFF"));
			offColor = a.GetColor(Resource.Styleable.OBSARIOTheme_Base_colorBtnIconOff, Android.Graphics.Color.ParseColor("#FFFFFF"));
			var toolbarTextColor = a.GetColor(Resource.Styleable.OBSARIOTheme_Base_colorToolBarText, Android.Graphics.Color.ParseColor("#FFFFFF"));
			a.Recycle();
			var periodFilterSpinner = view.FindViewById(Resource.Id.sp_period_filter) as MvxSpinner;
			// Every touch is marked handled, so the spinner's own dropdown never opens. Only
			// lifting the finger runs the period filter command.
			periodFilterSpinner.Touch += (sender, e) =>
			{
				if (e.Event.Action == Android.Views.MotionEventActions.Up)
				{
					ViewModel.OnPeriodFilterClick.Execute();
				}
				e.Handled = true;
			};
			var cardFilterSpinner = view.FindViewById(Resource.Id.sp_card_filter) as MvxSpinner;
			// Same pattern as the period spinner, but it runs the card filter command.
			cardFilterSpinner.Touch += (sender, e) =>
			{
				if (e.Event.Action == Android.Views.MotionEventActions.Up)
				{
					ViewModel.OnCardFilterClick.Execute();
				}
				e.Handled = true;
			};
			var mainContent = view.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.main_content);
			mainContent.SetColorSchemeResources(
				Android.Resource.Color.HoloBlueBright,
				Android.Resource.Color.HoloGreenLight,
				Android.Resource.Color.HoloOrangeLight,
				Android.Resource.Color.HoloRedLight
			);
			// Rounds only the top corners with the theme radius and clips the content to that
			// shape. Outline providers need API 21 or later.
			if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
			{
				mainContent.OutlineProvider = new TopRoundedOutlineProvider(cornerRadius);
				mainContent.ClipToOutline = true;
			}
            si = view.FindViewById<SyncIndicator>(Resource.Id.syncIndicator);
            // toggleSyncIndicator is not called here, so the indicator changes only on the next
            // Syncing notification.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            var avatar = view.FindViewById<View>(Resource.Id.userAvatar);
            avatar.Background = AndroidHelper.CreateAvatarDrawable(Context, toolbarTextColor, CoreHelper.GetAvatar(AppSettings.AvatarID), 128, 6);

            var allTransacButton = view.FindViewById<RadioButton>(Resource.Id.rb_all_transac);
            normalTf = Typeface.Create(allTransacButton.Typeface, TypefaceStyle.Normal);
			allTransacButton.Tag = "fa-th-large";
			allTransacButton.SetCompoundDrawables(new IconDrawable(Context, "fa-th-large").Color(offColor).SizeDp(14), null, null, null);
			allTransacButton.CompoundDrawablePadding = 4.ToPixel(Context);
            allTransacButton.CheckedChange += B_CheckedChange;
            // Exactly one of the three radio buttons is expected to start checked;
            // all-transactions is checked only when neither the not-justified filter nor search
            // is active.
            var isSearchActivated = ViewModel.IsSearchActivated;
            allTransacButton.Checked = !ViewModel.IsOnlyNotJustified && !isSearchActivated;

            var latestNotJustifiedButton = view.FindViewById<RadioButton>(Resource.Id.rb_latest_not_justified);
            latestNotJustifiedButton.Tag = "fal-camera-slash";
            latestNotJustifiedButton.SetCompoundDrawables(new IconDrawable(Context, "fal-camera-slash").Color(offColor).SizeDp(20), null, null, null);
            latestNotJustifiedButton.CompoundDrawablePadding = 4.ToPixel(Context);
            latestNotJustifiedButton.CheckedChange += B_CheckedChange;
			// Each CheckedChange handler is attached before Checked is assigned. If an assignment
			// changes a button's state, the handler runs and loads the matching list.
			latestNotJustifiedButton.Checked = ViewModel.IsOnlyNotJustified;

            var searchButton = view.FindViewById<RadioButton>(Resource.Id.rb_search);
            searchButton.Tag = "fal-search";
            searchButton.SetCompoundDrawables(new IconDrawable(Context, "fal-search").Color(offColor).SizeDp(20), null, null, null);
			searchButton.CompoundDrawablePadding= 4.ToPixel(Context);
            searchButton.CheckedChange += B_CheckedChange;
			searchButton.Checked = isSearchActivated;

            // Only the "RefreshAvatar" message is handled. The redraw is marshalled onto the UI
            // thread before the view is touched.
            ViewModel.ViewCommand += (string m) =>
            {
                if (m == "RefreshAvatar")
                {
                    Activity.RunOnUiThread(() => avatar.Background = AndroidHelper.CreateAvatarDrawable(Context, toolbarTextColor, CoreHelper.GetAvatar(AppSettings.AvatarID), 128, 6));
                }
            };

			// Binding setup runs on the UI thread, so views are only touched from that thread.
			Activity.RunOnUiThread(() =>
			{
                var set = this.CreateBindingSet<MyCardTransactionsView, MyCardTransactionsViewModel>();
                pnMaj = view.FindViewById<LinearLayout>(Resource.Id.pn_maj);
                pnMaj.Clickable = true;
                pnMaj.Click += (s, e) =>
                {
                    CoreHelper.OpenStore(false);
                };
                // The update panel's visibility follows UpdateNeeded through the Visibility
                // converter.
                set.Bind(pnMaj).For(v => v.Visibility).To(vm => vm.UpdateNeeded).WithConversion("Visibility");
                set.Apply();
            });
            return view;
		}

		/// <summary>
		/// Shared by the three radio buttons; each button's tag is both its icon name and its
		/// filter identity. On uncheck only the style and icon color change. On check, both flags
		/// come from the tag. For example, "fal-search" gives IsOnlyNotJustified false and
		/// IsSearchActivated true, and "fa-th-large" clears both.
		/// </summary>
		void B_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            string tag = radioButton.Tag.ToString();
			var txtColor = e.IsChecked ? primaryColor : offColor;
			if (e.IsChecked)
			{
                radioButton.SetTypeface(normalTf, TypefaceStyle.Bold);
			}
			else
			{
                radioButton.SetTypeface(normalTf, TypefaceStyle.Normal);
            }
            // The icon is redrawn at 20 dp on every check change, with the color chosen above.
            radioButton.SetCompoundDrawables(new IconDrawable(Context, tag).Color(txtColor).SizeDp(20), null, null, null);

            if (e.IsChecked)
			{
                var newIsOnlyNotJustified = tag == "fal-camera-slash";
                ViewModel.IsOnlyNotJustified = newIsOnlyNotJustified;
                var newIsSearchActivated = tag == "fal-search";
                ViewModel.IsSearchActivated = newIsSearchActivated;
                // Scrolls to the top before reloading, so the new results are shown from their
                // first row.
                scrollTransactionsListToTop();
                ViewModel.LoadTransactionsAsync();
            }
        }

        /// <summary>
        /// Relies on the SmoothLinearLayoutManager set in OnCreateView and smooth-scrolls to
        /// position 0.
        /// </summary>
        private void scrollTransactionsListToTop()
		{
			var manager = recyclerView.GetLayoutManager() as SmoothLinearLayoutManager;
			manager.SmoothScrollToPosition(recyclerView, null, 0);
        }
	}

	/// <summary>
	/// Calls the callback each time the list can no longer scroll down.
	/// </summary>
	public class MyCardTransactionsScrollListener : RecyclerView.OnScrollListener
	{
		Action onPageChanged;
		public MyCardTransactionsScrollListener(Action onPageChanged)
		{
			this.onPageChanged = onPageChanged;
		}

		public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
		{
			base.OnScrolled(recyclerView, dx, dy);

			// Direction 1 checks for downward scrolling. This is false once the last item is fully
			// visible, including when all items fit on screen.
			var canScroll = recyclerView.CanScrollVertically(1);

			if (!canScroll)
			{
				// Posting to the main looper runs the callback after the current scroll callback
				// returns, not in the middle of it.
				new Handler(Android.OS.Looper.MainLooper).Post(() =>
				{
					onPageChanged?.Invoke();
				});
			}
		}
	}
}
