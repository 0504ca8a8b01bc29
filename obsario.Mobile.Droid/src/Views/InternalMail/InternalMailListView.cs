using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.InternalMail;

namespace obsario.Mobile.Droid.Views.InternalMail
{
    /// <summary>
    /// A page of the main screen, shown in its content frame.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    [Register("obsario.mobile.droid.views.internalmail.InternalMailListView")]
    public class InternalMailListView : BaseToolbarFragment<InternalMailListViewModel>
    {
        protected override int ContentViewId => Resource.Layout.fragment_internal_mail_list;
    }
}
