/*
 * Shows the vehicles page inside the main screen's content frame without adding it to the back
 * stack. The list is bound to Vehicles, tapping a row runs ItemSelected, and the floating button
 * runs Add.
 */
using Android.OS;
using Android.Views;
using Android.Runtime;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Referentiels;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    /// <summary>
    /// The vehicles page of the main screen: the user's vehicles, a tap selects one, the button adds one.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: false)]
    [Register("obsario.mobile.droid.views.referentiels.VehicleListView")]
    public class VehicleListView : BaseToolbarFragment<VehicleListViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_vehicle_list;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base fragment builds the view from ContentViewId before the controls are looked
            // up. The ids recycler_view and actionFab must therefore exist in
            // fragment_vehicle_list, or FindViewById returns null.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);
            var fab = view.FindViewById<FloatingActionButton>(Resource.Id.actionFab);

            var set = this.CreateBindingSet<VehicleListView, VehicleListViewModel>();
            set.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Vehicles);
            set.Bind(recyclerView).For(v => v.ItemClick).To(vm => vm.ItemSelected);
            // The button's Click event is bound by name, so each tap executes the view model's Add
            // command.
            set.Bind(fab).For(nameof(fab.Click)).To(vm => vm.Add);
            set.Apply();
            return view;
        }
    }
}
