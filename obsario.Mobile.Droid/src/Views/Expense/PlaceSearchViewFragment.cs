/*
 * Lets the user search for a place. Text typed in the search field goes to the view model as its
 * filter query. The view model's AutoCompleteResults fill the list, and tapping a row runs
 * PlaceSelected.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    /// <summary>
    /// Place search: the typed text is the view model's query, its suggestions are listed and a
    /// tap picks one.
    /// </summary>
    public class PlaceSearchViewFragment : BaseToolbarFragment<PlaceSearchViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_place_search;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var search = view.FindViewById<SearchView>(Resource.Id.place_search);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);

            search.QueryHint = ViewModel?.QueryHint;
            // Opens the search field expanded, so the user can type at once without first tapping
            // the search icon.
            search.Iconified = false;
            // Every text change, clearing included, sets FilterQuery. The list changes only
            // through the AutoCompleteResults binding below.
            search.QueryTextChange += (s, e) => ViewModel.FilterQuery = e.NewText;

            var set = this.CreateBindingSet<PlaceSearchViewFragment, PlaceSearchViewModel>();
            set.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.AutoCompleteResults);
            set.Bind(recyclerView).For(v => v.ItemClick).To(vm => vm.PlaceSelected);
            set.Apply();
            return view;
        }
    }
}
