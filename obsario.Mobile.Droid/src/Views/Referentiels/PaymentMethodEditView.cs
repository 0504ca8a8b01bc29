/*
 * Ties PaymentMethodEditViewModel to PaymentMethodModel on the shared edit activity, which
 * supplies the menu and the save and delete actions. This subclass only names its layout and keeps
 * the screen in portrait.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Droid.Helpers;
using obsario.Model;
using telveTor.Droid.Util;

namespace obsario.Mobile.Droid.Views.Referentiels
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class PaymentMethodEditView : BaseAxeValeurEditView<PaymentMethodEditViewModel, PaymentMethodModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_payment_method_edit_new; }
    }
}
