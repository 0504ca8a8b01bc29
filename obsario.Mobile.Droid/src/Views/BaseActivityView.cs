using Android.OS;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// A full-screen activity without toolbar: the user's culture and theme are applied and the
    /// layout is shown.
    /// </summary>
    public abstract class BaseActivityView<TViewModel> : MvxActivity<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        protected abstract int ContentViewId { get; }

        protected virtual bool UseObsarioTheme { get { return true; } }

        protected override void OnCreate(Bundle bundle)
        {
            this.SetUserCulture();
            if (UseObsarioTheme)
            {
                this.SetObsarioTheme();
            }
            base.OnCreate(bundle);
            SetContentView(ContentViewId);
        }
    }
}
