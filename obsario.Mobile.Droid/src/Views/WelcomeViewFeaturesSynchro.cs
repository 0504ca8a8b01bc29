using obsario.Mobile.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// The welcome tour's synchronisation page: a title and one feature, shown as WelcomeViewCustomize shows its own.
    /// </summary>
    [MvxFragmentPresentation(ViewModelType = typeof(WelcomeViewModel))]
    public class WelcomeViewFeaturesSynchro : WelcomeViewCustomize
    {
        protected override int LayoutId => Resource.Layout.welcome_view_features_synchro;
    }
}
