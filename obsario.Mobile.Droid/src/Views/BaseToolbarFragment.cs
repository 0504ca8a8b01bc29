/*
 * Typed layer over the non-generic BaseToolbarFragment: the ViewModel property hides the base one,
 * keeping storage in the base class.
 */
using AndroidX.CoordinatorLayout.Widget;
using Android.Widget;
using obsario.Mobile.Core.ViewModels;
using Google.Android.Material.AppBar;
using obsario.Mobile.Droid.Helpers;
using telveTor.Droid.Util;
using Android.Views;
using telveTor.Droid.Showcase;
using AndroidX.Core.View;
using MvvmCross.Views;

namespace obsario.Mobile.Droid.Views
{
    public abstract class BaseToolbarFragment<TViewModel> : BaseToolbarFragment, IMvxView<TViewModel> where TViewModel : BaseViewModel
    {
        new public TViewModel ViewModel
        {
            // The cast throws InvalidCastException when the base holds a view model of another
            // type; null passes through.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
