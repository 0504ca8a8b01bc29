using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Model;
using MainViewModel = obsario.Mobile.Core.ViewModels.Main.MainViewModel;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    /// <summary>
    /// The payment methods page of the main screen, shown in its content frame.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    [Android.Runtime.Register("obsario.mobile.droid.views.referentiels.PaymentMethodListView")]
    public class PaymentMethodListView : BaseAxeValeurListView<PaymentMethodListViewModel, PaymentMethodModel, PaymentMethodEditViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_payment_method_list_new;
    }
}
