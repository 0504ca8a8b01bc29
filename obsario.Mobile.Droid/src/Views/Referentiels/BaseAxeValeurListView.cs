/*
 * Provides the shared list base for AxeValeurModel screens. The fragment sets up a vertical
 * recycler with a binding adapter and spacing, and connects the toolbar search box to the view
 * model's filter. The generic subclass only re-types ViewModel, so concrete screens reach their
 * own list view model without casts.
 */
using AndroidX.AppCompat.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Droid.Helpers;
using obsario.Model;
using telveTor.Droid.Util;
using telveTor.MvvmCross.Droid.Widget;
using BaseViewModel = obsario.Mobile.Core.ViewModels.BaseViewModel;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    public abstract class BaseAxeValeurListViewFragment<TAxeValeurModel, TEditViewModel> : BaseToolbarFragment
                                                                                            where TAxeValeurModel : AxeValeurModel, new()
                                                                                            where TEditViewModel : BaseAxeValeurEditViewModel<TAxeValeurModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            AndroidHelper.SetFabIcon(view, "md-add");
            var mvxRecyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.recycler_view);
            // The adapter is built on the fragment's BindingContext, so rows bind within the same
            // context as the fragment.
            mvxRecyclerView.Adapter = new MvvmCross.DroidX.RecyclerView.MvxRecyclerAdapter(BindingContext);
            // Spacing is converted from dp to pixels for the current screen: 8 dp above the first
            // row and 56 dp below the last.
            var margin = 8.ToPixel(Context);
            mvxRecyclerView.HasFixedSize = true;
            var gridLayoutManager = new LinearLayoutManager(Context);
            mvxRecyclerView.SetLayoutManager(gridLayoutManager);
            mvxRecyclerView.AddItemDecoration(new telveTor.Droid.Widget.SpaceItemDecoration(Context, 1)
            {
                ListTop = margin,
                ListBottom = 56.ToPixel(Context)
            });
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_axevaleur_list, menu);
            AndroidHelper.SetItemsIcon(menu, Context);

            // The loop scans every item of the inflated menu, and only the search item gets extra
            // setup.
            for (int i = 0; i < menu.Size(); i++)
            {
                var menuitem = menu.GetItem(i);
                switch (menuitem.ItemId)
                {
                    case Resource.Id.action_search:
                        var searchView = menuitem.ActionView as SearchView;
                        // The cast goes to the non-generic AbsBaseAxeValeurListViewModel so that
                        // this base works for any list view model. It expects the view model to be
                        // of that type and the search item's action view to be a SearchView.
                        var vm = ViewModel as AbsBaseAxeValeurListViewModel;
                        searchView.QueryHint = vm.QueryHint;
                        searchView.QueryTextChange += (s, e) =>
                        {
                            // Each text change, including clearing the box, writes the new text to
                            // FilterQuery.
                            vm.FilterQuery = e.NewText;
                        };
                        // In BigDataMode the search box opens expanded instead of as an icon.
                        if (vm.BigDataMode)
                        {
                            searchView.Iconified = false;
                        }
                        searchView.Style();
                        break;
                }
            }
        }
    }


    public abstract class BaseAxeValeurListView<TViewModel, TAxeValeurModel, TEditViewModel>
        : BaseAxeValeurListViewFragment<TAxeValeurModel, TEditViewModel>
        where TViewModel : BaseAxeValeurListViewModel<TAxeValeurModel, TEditViewModel>
        where TAxeValeurModel : AxeValeurModel, new()
        where TEditViewModel : BaseAxeValeurEditViewModel<TAxeValeurModel>
    {
        /// <summary>
        /// The new keyword hides the base ViewModel with a typed one. The getter casts, so reading
        /// it throws InvalidCastException when a view model of another type is attached.
        /// </summary>
        public new TViewModel ViewModel { get => (TViewModel)base.ViewModel; set => base.ViewModel = value; }
    }
}
