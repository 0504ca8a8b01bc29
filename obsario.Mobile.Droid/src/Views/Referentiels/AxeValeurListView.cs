/*
 * Declares three fragment classes on the shared list bases: one for AxeValeurModel, one for
 * ClientModel, and one that MvvmCross presents for AxeValeurModel. Each class only picks a layout
 * resource; the base classes set up the recycler and the search box.
 */
using AndroidX.AppCompat.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Droid.Helpers;
using obsario.Model;
using telveTor.Droid.Util;
using telveTor.MvvmCross.Droid.Widget;
using MainViewModel = obsario.Mobile.Core.ViewModels.Main.MainViewModel;
using BaseViewModel = obsario.Mobile.Core.ViewModels.BaseViewModel;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    public class AxeValeurListViewFragment : BaseAxeValeurListViewFragment<AxeValeurModel, AxeValeurEditViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_axevaleur_list_new;
    }

    public class ClientListViewFragment : BaseAxeValeurListViewFragment<ClientModel, ClientEditViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_client_list_new;

    }

    /// <summary>
    /// The presentation attribute places this fragment in content_frame of the MainViewModel host,
    /// and Register fixes the Java class name Android uses for it.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    [Android.Runtime.Register("obsario.mobile.droid.views.referentiels.AxeValeurListView")]
    public class AxeValeurListView : BaseAxeValeurListView<AxeValeurListViewModel, AxeValeurModel, AxeValeurEditViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_axevaleur_list_new;
    }
}
