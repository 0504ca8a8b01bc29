using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Main;

namespace obsario.Mobile.Droid.Views.Main
{
    /// <summary>
    /// A page of the main screen, shown in its content frame.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    [Register("obsario.mobile.droid.views.main.AboutView")]
    public class AboutView : BaseToolbarFragment<AboutViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_about;
    }
}
