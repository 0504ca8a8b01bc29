/*
 * Shows the approvals page in the main screen's content frame without adding it to the back stack.
 * The view model's Elements fill the list, and pulling the swipe-refresh layout runs
 * ReloadCommand.
 */
using Android.OS;
using Android.Views;
using Android.Runtime;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Validation;

namespace obsario.Mobile.Droid.Views.Validation
{
    /// <summary>
    /// The approvals page of the main screen: the elements waiting for the user's approval.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: false)]
    [Register("obsario.mobile.droid.views.validation.ValidationView")]
    public class ValidationView : BaseToolbarFragment<ValidationViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_validation;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);
            // Both controls are looked up in the view the base fragment inflated. Their ids must
            // exist in fragment_validation, or FindViewById returns null.
            var refresher = view.FindViewById<MvvmCross.DroidX.MvxSwipeRefreshLayout>(Resource.Id.refresher);

            var set = this.CreateBindingSet<ValidationView, ValidationViewModel>();
            set.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Elements);
            // Pulling down on the list executes ReloadCommand through this binding.
            set.Bind(refresher).For(v => v.RefreshCommand).To(vm => vm.ReloadCommand);
            set.Apply();
            return view;
        }
    }
}
