/*
 * Portrait-only toolbar activity for CardTransactionLinkerViewModel. Its menu holds a search
 * action whose text is passed to the view model's FilterQuery on every change.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Droid.Helpers;

namespace obsario.Mobile.Droid.Views.Expense
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class CardTransactionLinkerView : BaseToolbarActivity<CardTransactionLinkerViewModel>
    {
        protected override int ContentViewId => Resource.Layout.cardTransactionLinkerView;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

		public override bool OnCreateOptionsMenu(IMenu menu)
        {
			MenuInflater.Inflate(Resource.Menu.searchVendorMenu, menu);
			AndroidHelper.SetItemsIcon(menu, this);

			for (int i = 0; i < menu.Size(); i++)
			{
				var menuItem = menu.GetItem(i);
				if (menuItem.ItemId == Resource.Id.action_search)
				{
					// The action view can be absent, so styling and the query hook happen only
					// when one exists.
					var searchView = (SearchView)menuItem.ActionView;
					if (searchView != null)
					{
						// Each text change, including clearing the field, replaces FilterQuery
						// with the full new text.
						searchView.QueryTextChange += (s, e) => ViewModel.FilterQuery = e.NewText;
						AndroidHelper.Style(searchView);
					}
				}
			}

			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
        {
			return base.OnOptionsItemSelected(item);
        }
    }
}
