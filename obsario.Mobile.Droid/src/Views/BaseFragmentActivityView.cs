using System;
using System.Linq;
using MvvmCross.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// A toolbar activity whose content is a page (fragment) shown in it.
    /// </summary>
    public abstract class BaseFragmentActivityView<TViewModel> : BaseToolbarActivity<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// The type of the page on top, null before one is shown.
        /// </summary>
        public Type CurrentFragmentType
        {
            get { return SupportFragmentManager.Fragments.LastOrDefault(f => !f.IsHidden)?.GetType(); }
        }
    }
}
