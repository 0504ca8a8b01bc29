/*
 * Provides the shared Android fragment for the report and mission-order list screens, driving a
 * MvvmCross recycler list from an ElementListViewModel. View-model property changes show or hide
 * the sync indicator and the update-needed panel and rotate the floating action button, while
 * checking a filter radio button sets the view model's Filter and scrolls back to the top. Row
 * popup menus map the tapped row to an entry of ViewModel.Reports and run a command with its ID. A
 * one-time tutorial overlay is shown on first use, and view-model handlers are detached in
 * OnDestroyView.
 */
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.Text;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.FloatingActionButton;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugins.PictureChooser.Droid;
using MvvmCross.ViewModels;
using obsario.Model.Enum;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Helpers;
using obsario.Resources;
using telveTor.Droid.Showcase;
using telveTor.Droid.Showcase.Targets;
using telveTor.Droid.Util;
using telveTor.Iconify.Droid;
using telveTor.Iconify.Fonts.FontAwesome;
using telveTor.Iconify.Fonts.Material;
using telveTor.MvvmCross;
using telveTor.MvvmCross.Droid;
using System;
using System.Linq;
using System.Text;

namespace obsario.Mobile.Droid.Views.Main
{
	public abstract class ElementListView<T> : BaseToolbarFragment<T>
		where T : ElementListViewModel
	{
		private MvxRecyclerView recyclerView;
		private SyncIndicator si;
		private ShowcaseView showcaseView;
		private LinearLayout pnMaj;
		private ImageView armView;

		/// <summary>
		/// Icon tints for a checked filter button (primaryColor) and an unchecked one (offColor).
		/// </summary>
		private Color primaryColor;
		private Color offColor;
		/// <summary>
		/// Left null, so SetTypeface falls back to Android's default typeface in the requested bold
		/// or normal style.
		/// </summary>
		private Typeface normalTf = null;
		private FloatingActionButton fab;

		protected override int ContentViewId
		{
			get
			{
				return Resource.Layout.fragment_report_list;
			}
		}

		protected override bool ApplyTitle
		{
			get
			{
				return false;
			}
		}

		private void ArmView_LayoutChange(object sender, View.LayoutChangeEventArgs e)
		{
			// The base bitmap below is created at the view's size, so drawing waits until the view
			// has a measured width.
			if (armView.Width != 0)
			{
				applyEmptyViewArm(armView);
			}
		}

		/// <summary>
		/// Scales the arm picture so its height is the view height clamped to 100–150 dp (in
		/// pixels), with width kept proportional using integer division. For example, a 200×300
		/// picture, a 400 px view and a density where 150 dp is 300 px give height
		/// min(max(200,400),300) = 300 and width 200·300/300 = 200. The result is cropped to the
		/// view size and drawn into the view's bottom-right corner.
		/// </summary>
		private void applyEmptyViewArm(ImageView armView)
		{
			Bitmap bitmap = BitmapFactory.DecodeResource(Context.Resources, Resource.Drawable.anim_write_sign_icon);
			int width = bitmap.Width;
			int height = bitmap.Height;
			int maxHeight = UnitConversionExtentions.ToPixel(150, Context);
			int minHeight = UnitConversionExtentions.ToPixel(100, Context);
			height = Math.Min(Math.Max(minHeight, armView.Height), maxHeight);
			width = width * height / bitmap.Height;

			var bitmap_Scaled = Bitmap.CreateScaledBitmap(bitmap, width, height, true);
			var minimumWidth = Math.Min(bitmap_Scaled.Width, Math.Abs(armView.Width));
			var minimumHeight = Math.Min(bitmap_Scaled.Height, Math.Abs(armView.Height));
			var bitmap_Scaled_Cropped = Bitmap.CreateBitmap(bitmap_Scaled, 0, 0, minimumWidth, minimumHeight);
			var bitmap_Base = Bitmap.CreateBitmap(Math.Abs(armView.Width), Math.Abs(armView.Height), bitmap.GetConfig());
			var canvas = new Canvas(bitmap_Base);
			// Offsets that place the cropped picture flush with the right and bottom edges of the
			// base bitmap.
			var left = bitmap_Base.Width - bitmap_Scaled_Cropped.Width;
			var top = bitmap_Base.Height - bitmap_Scaled_Cropped.Height;
			canvas.DrawBitmap(bitmap_Scaled_Cropped, left, top, null);
			// Intermediate bitmaps are released here, but bitmap_Base stays alive because the view
			// now displays it.
			canvas.Dispose();
			bitmap_Scaled.Dispose();
			bitmap.Dispose();
			bitmap_Scaled_Cropped.Dispose();

			armView.SetImageBitmap(bitmap_Base);
		}

		/// <summary>
		/// The button's Tag holds the icon key used both to redraw its icon and to choose the
		/// filter.
		/// </summary>
		private void B_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			var b = (RadioButton)sender;
			var tag = b.Tag.ToString();
			var drawableColor = e.IsChecked ? primaryColor : offColor;

			if (e.IsChecked)
			{
				b.SetTypeface(normalTf, TypefaceStyle.Bold);
			}
			else
			{
				b.SetTypeface(normalTf, TypefaceStyle.Normal);
			}

			b.SetCompoundDrawables(
								new IconDrawable(Context, tag)
								.Color(drawableColor)
								.SizeDp(14), null, null, null);

			// Only the newly checked button sets the filter, so the unchecked event from the
			// previous button in the group changes nothing.
			if (e.IsChecked)
			{
				// "fa-th-large" maps to ALL, "fa-check" to PAID, and any other tag to RUNNING.
				var filter = tag == "fa-th-large"
					? "ALL"
					: (tag == "fa-check"
					? "PAID"
					: "RUNNING");

				ViewModel.Filter = filter;

				scrollReportsListToTop();
			}
		}

		private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// A null or empty property name means every property changed, so both displays are
			// refreshed.
			if (e.PropertyName == "Syncing" || string.IsNullOrEmpty(e.PropertyName))
			{
				toggleSyncIndicator();
			}

			if (e.PropertyName == "UpdateNeeded" || string.IsNullOrEmpty(e.PropertyName))
			{
				toggleUpdateNeedPanel();
			}

			switch (e.PropertyName)
			{
				case "IsNewMenuVisible":
				case "IsSharedReceiptsMenuVisible":
					toggleFabIcon();
					break;
			}
		}

		private void toggleFabIcon()
		{
			var isAnyMenuNeedToBeVisible = ViewModel.IsNewMenuVisible || ViewModel.IsSharedReceiptsMenuVisible;

			// Rotates the button to 45° while either menu is visible and back to 0° otherwise,
			// over 150 ms.
			var rotation = isAnyMenuNeedToBeVisible ? 45 : 0;
			fab.Animate().Rotation(rotation).SetInterpolator(new DecelerateInterpolator()).SetDuration(150);
		}

		private void toggleUpdateNeedPanel()
		{
			pnMaj.Visibility = ViewModel.UpdateNeeded ? ViewStates.Visible : ViewStates.Gone;
		}

		private void toggleSyncIndicator()
		{
			if (ViewModel.Syncing)
			{
				si.Show();
			}
			else
			{
				si.Hide();
			}
		}
		private void applyToolbarBottomRightCornerEffect(int ressourceId)
		{
			ImageView toolbarEffect = View.FindViewById<ImageView>(ressourceId);
			// The handler is removed before being added again, so each global layout pass keeps a
			// single handler on the view.
			toolbarEffect.LayoutChange -= ToolbarEffect_LayoutChange;
			toolbarEffect.LayoutChange += ToolbarEffect_LayoutChange;
		}

		private void ToolbarEffect_LayoutChange(object sender, View.LayoutChangeEventArgs e)
		{
			ApplyEmptyViewEffect((ImageView)sender);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			return base.OnOptionsItemSelected(item);
		}

		public override void OnGlobalLayout()
		{
			// With no Context the fragment is detached, so layout work is skipped.
			if (Context == null)
			{
				return;
			}
			base.OnGlobalLayout();

			applyToolbarBottomRightCornerEffect(Resource.Id.img_triangle_toolbar);
			applyToolbarBottomRightCornerEffect(Resource.Id.toolbar_effect);
		}

		[Obsolete]
		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			this.View.SetFabIcon("md-add");
			// These are static settings on the picture chooser, shared by every screen that uses
			// it.
			MvxPictureChooserTask.PictureMessage = CoreHelper.MobileStrings("CAMERA_HELP_TEXT");
			MvxPictureChooserTask.ProcessingText = Resources.GetString(Resource.String.CameraProcessingText);
			MvxPictureChooserTask.OrientationPortraitText = Resources.GetString(Resource.String.CameraOrientationPortraitText);
			MvxPictureChooserTask.OrientationLandscapeText = Resources.GetString(Resource.String.CameraOrientationLandscapeText);
			MvxPictureChooserTask.DialogPermissionMessage = Resources.GetString(Resource.String.NeedPhotoPermissionsDialogMessage);


			if (!AppSettings.IsTutoReportsWelcomeShown)
			{
				// The flag is stored before the overlay is built, so the tutorial is not shown
				// again even if it is never dismissed.
				AppSettings.IsTutoReportsWelcomeShown = true;

				var options = new ShowcaseView.ConfigOptions();
				options.HideOnClickOutside = true;
				options.Block = true;
				options.DrawHoleEffect = false;
				options.OnContentViewInflated = (v) =>
				{
					var arm = v.FindViewById<ImageView>(Resource.Id.iv_report_list_tuto_arm);
					// Posted so the arm is drawn later on the UI thread, after the inflated layout
					// has been measured.
					arm.Post(new Action(() => { applyEmptyViewArm(arm); }));

					var textView = v.FindViewById<TextView>(Resource.Id.tv_report_list_tuto_line3);
					// Square brackets are removed from the text before it is parsed as compact
					// HTML.
					textView.SetText(HtmlCompat.FromHtml(MobileStrings.TUTO_REPORT_LIST_TEXT3.Replace("[", "").Replace("]", ""), HtmlCompat.FromHtmlModeCompact), TextView.BufferType.Spannable);
				};

				var vt = new ViewTarget(Resource.Id.navigationButtonContainer, Activity);
				showcaseView = ShowcaseView.InsertShowcaseView(vt, Activity, Resource.Layout.view_showcase_tuto_reports, options);
				showcaseView.ScaleMultiplier = 0.6f;

				// Only the first button click hides the overlay; later clicks just increment the
				// counter.
				int counter = 0;
				showcaseView.OverrideButtonClick((s, e) =>
				{
					if (counter == 0)
					{
						showcaseView.Hide();

						AppSettings.IsTutoReportsWelcomeShown = true;
					}
					counter++;
				});
			}
		}

		private void R_OverflowMenuClick(object sender, EventArgs e)
		{
			var v = sender as View;

			var reportPopupMenu = new PopupMenu(Activity, v);
			reportPopupMenu.MenuInflater.Inflate(Resource.Menu.popup_report_list, reportPopupMenu.Menu);
			// The original sender, not the popup, is passed on so the item handler can read the
			// row view stored in its Tag.
			reportPopupMenu.MenuItemClick += (s, ev) =>
			{
				ReportPopupMenu_MenuItemClick(sender, ev);
			};
			reportPopupMenu.Show();
		}

		private void ReportPopupMenu_MenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
		{
			var v = sender as View;

			// The overflow view's Tag holds the row's root view, whose adapter position indexes
			// ViewModel.Reports.
			var topParent = v.Tag as View;

			var position = recyclerView.GetChildAdapterPosition(topParent);

			var r = ViewModel.Reports[position];

			switch (e.Item.ItemId)
			{
				case Resource.Id.action_popup_report_list_new_expense:
					ViewModel.NewExpense.Execute(r.ID);
					break;
				case Resource.Id.action_popup_report_list_export:
					ViewModel.Export.Execute(r.ID);
					break;
				case Resource.Id.action_popup_report_list_delete:
					ViewModel.Delete.Execute(r.ID);
					break;
			}
		}

		private void ViewModel_OnNewItemAdded(object sender, EventArgs e)
		{
			var layoutManager = recyclerView.GetLayoutManager() as telveTor.Droid.Widget.SmoothLinearLayoutManager;

			var firstVisibleIndex = layoutManager.FindFirstVisibleItemPosition();
			var lastVisibleIndex = layoutManager.FindLastVisibleItemPosition();

			// lastVisibleIndex <= lastVisibleIndex − firstVisibleIndex holds only when
			// firstVisibleIndex ≤ 0, meaning the list is already at the top. For example, first 0
			// and last 5 scrolls, while first 2 and last 7 does not.
			var visibleCount = lastVisibleIndex - firstVisibleIndex;

			if (lastVisibleIndex <= visibleCount)
			{
				scrollReportsListToTop();
			}
		}

		private void scrollReportsListToTop()
		{
			var layoutManager = recyclerView.GetLayoutManager() as telveTor.Droid.Widget.SmoothLinearLayoutManager;

			// Smoothly scrolls to adapter position 0, passing no RecyclerView state.
			layoutManager.SmoothScrollToPosition(recyclerView, null, 0);
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();

			// Detaches the handlers so the view model no longer calls into this fragment after its
			// view is destroyed.
			ViewModel.OnNewItemAdded -= ViewModel_OnNewItemAdded;
			ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
			armView?.LayoutChange -= ArmView_LayoutChange;
		}
	}

	public static class ViewTargets
	{
		/// <summary>
		/// Reads the Toolbar's private mNavButtonView field through Java reflection so the showcase
		/// can target the navigation button.
		/// </summary>
		public static ViewTarget navigationButtonViewTarget(Toolbar toolbar)
		{
			try
			{
				var navButtonField = toolbar.Class.GetDeclaredField("mNavButtonView");
				navButtonField.Accessible = true;

				var navButton = (View)navButtonField.Get(toolbar);

				return new ViewTarget(navButton);
			}
			catch (Java.Lang.NoSuchFieldException e)
			{
				// Either Java exception is rethrown as a plain System.Exception carrying only its
				// message.
				throw new System.Exception(e.Message);
			}
			catch (Java.Lang.IllegalAccessException e)
			{
				throw new System.Exception(e.Message);
			}
		}
	}


	/// <summary>
	/// Concrete report list, presented in MainViewModel's content_frame without a back-stack entry
	/// and registered under a fixed Java class name.
	/// </summary>
	[MvxFragmentPresentation(
	   typeof(MainViewModel), Resource.Id.content_frame,
	   addToBackStack: false)]
	[Register("obsario.mobile.droid.views.main.ReportListView")]
	public class ReportListView : ElementListView<ReportListViewModel>
	{
	}

	/// <summary>
	/// Concrete mission-order list, presented the same way as the report list.
	/// </summary>
	[MvxFragmentPresentation(
	   typeof(MainViewModel), Resource.Id.content_frame,
	   addToBackStack: false)]
	[Register("obsario.mobile.droid.views.main.MissionOrderListView")]
	public class MissionOrderListView : ElementListView<MissionOrderListViewModel>
	{
	}
}
