/*
 * Portrait activity that shows categories in a three-column grid bound to the view model's
 * Categories. The progress bar is replaced by a fade-in of the list once setup has run. When only
 * suggested categories are shown, a footer button asks the view model to show all. Search text
 * updates FilterQuery, and the add menu action runs the Add command.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Droid.Helpers;
using telveTor.MvvmCross.Droid.Widget;
using telveTor.Droid.Widget;

namespace obsario.Mobile.Droid.Views.Expense
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]

    public class CategoryChooserView : BaseToolbarActivity<CategoryChooserViewModel>
    {
        protected override int ContentViewId => Resource.Layout.categoryChooserView;
		MvxHeaderFooterRecyclerAdapter adp;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
			var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
			var pBar = FindViewById<ProgressBar>(Resource.Id.pBar);

			// Setup and every other view change are posted back to the UI thread with RunOnUiThread.
			Task.Run(() =>
			{
				// Both actions are posted to the UI thread in order, so the adapter and bindings
				// are in place before the list fades in.
				RunOnUiThread(() => loadActivity(recyclerView));
				RunOnUiThread(() =>
				{
					recyclerView.Alpha = 0;
					recyclerView.Visibility = ViewStates.Visible;
					pBar.Visibility = ViewStates.Gone;
					// Fades from the alpha 0 set just above to fully opaque over 250 ms, easing
					// out.
					recyclerView.Animate().Alpha(1).SetInterpolator(new Android.Views.Animations.DecelerateInterpolator(1)).SetDuration(250);
				});
			});
		}

		private void loadActivity(MvxRecyclerView recyclerView)
        {
			// Reads the space_4 theme dimension, defaulting to 0, and recycles the attribute array
			// right after.
			Android.Content.Res.TypedArray styledAttributes = ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
			float space4 = styledAttributes.GetDimension(Resource.Styleable.OBSARIOTheme_Base_space_4, 0);
			styledAttributes.Recycle();

			adp = new MvxHeaderFooterRecyclerAdapter(this);

			if (ViewModel.ShowOnlySuggested)
            {
				// The footer exists only in suggested-only mode, and the child-added handler is
				// what wires up its button.
				adp.AddFooterView(Resource.Layout.categoryChooserFooterView);
				(recyclerView).ChildViewAdded += recyclerView_OnChildViewAdded;
			}
				
			recyclerView.HasFixedSize = true;
			// Three columns per row.
			var layoutManager = new GridLayoutManager(this, 3);
			recyclerView.SetLayoutManager(layoutManager);
			// Applies item spacing of 8, with extra space above the list taken from the theme
			// dimension truncated to an int.
			recyclerView.AddItemDecoration(new SpaceItemDecoration(this, 8) { ListTop = (int)space4 });


			RunOnUiThread(() =>
			{
				recyclerView.Adapter = adp;
			});

			var set = this.CreateBindingSet<CategoryChooserView, CategoryChooserViewModel>();
			set.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Categories);
			// Tapping a grid item runs the ItemSelected command with that item.
			set.Bind(recyclerView).For(v => v.ItemClick).To(vm => vm.ItemSelected);
			set.Apply();
		}

		/// <summary>
		/// Runs for every child added to the list. Only the footer contains btnMoreCategories, so
		/// other children return at once.
		/// </summary>
		private void recyclerView_OnChildViewAdded(object sender, ViewGroup.ChildViewAddedEventArgs e)
        {
			var btnMoreCategories = e.Child?.FindViewById<Button>(Resource.Id.btnMoreCategories);
			if (btnMoreCategories == null)
				return;

			btnMoreCategories.Click += (object s, System.EventArgs a) =>
			{
				// After showing all categories, the button is made unclickable and invisible, but
				// it still takes up its space.
				ViewModel.ShowAll.Execute(null);
				btnMoreCategories.Clickable = false;
				btnMoreCategories.Alpha = 0;
			};
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
			MenuInflater.Inflate(Resource.Menu.addAndSearchMenu, menu);
			AndroidHelper.SetItemsIcon(menu, this);

			for (int i = 0; i < menu.Size(); i++)
			{
				var menuItem = menu.GetItem(i);
				switch (menuItem.ItemId)
				{
					case Resource.Id.action_search:
						var searchView = menuItem.ActionView as AndroidX.AppCompat.Widget.SearchView;

						searchView.QueryTextChange += (s, e) =>
						{
							ViewModel.FilterQuery = e.NewText;
						};

						AndroidHelper.Style(searchView);
						break;
				}
			}

			return true;
		}

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
			switch (item.ItemId)
			{
				case Resource.Id.action_add:
					{
						// Returning true marks the add item as handled.
						ViewModel.Add.Execute();
						return true;
					}
			}

			// Any other item, such as the toolbar's navigation, goes to the base activity.
			return base.OnOptionsItemSelected(item);
		}
	}
}
