using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Droid.Helpers;
using telveTor.Droid.Util;
using telveTor.Iconify.Droid;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// A screen with the app's toolbar: the user's culture and theme are applied, the layout is
    /// shown, the toolbar takes the view model's title and an up button that goes back, and the
    /// header picture follows the layout.
    /// </summary>
    public abstract class BaseToolbarActivity<TViewModel> : MvxActivity<TViewModel>, ViewTreeObserver.IOnGlobalLayoutListener
        where TViewModel : class, IMvxViewModel
    {
        protected Toolbar toolbar;
        private int toolbarEffectWidth;

        protected abstract int ContentViewId { get; }

        /// <summary>
        /// The icon of the up button.
        /// </summary>
        protected virtual string HomeIndicator { get { return "fal-arrow-left"; } }

        protected virtual bool UseObsarioTheme { get { return true; } }

        protected virtual bool UseHomeIndicator { get { return true; } }

        /// <summary>
        /// Whether the header picture is moved below the status bar.
        /// </summary>
        protected virtual bool SetToolbarEffectMargin { get { return true; } }

        /// <summary>
        /// The status bar's height in pixels (24 dp).
        /// </summary>
        protected int StatusBarHeight
        {
            get { return 24.ToPixel(this); }
        }

        protected override void OnCreate(Bundle bundle)
        {
            this.SetUserCulture();
            if (UseObsarioTheme)
            {
                this.SetObsarioTheme();
            }
            base.OnCreate(bundle);
            SetContentView(ContentViewId);

            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            if (ViewModel is BaseViewModel viewModel)
            {
                SupportActionBar.Title = viewModel.Title;
            }
            if (UseHomeIndicator)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeAsUpIndicator(new IconDrawable(this, HomeIndicator).Color(headerTextColor()).SizeDp(24));
            }
            if (SetToolbarEffectMargin)
            {
                var effect = FindViewById<ImageView>(Resource.Id.toolbar_effect);
                if (effect.LayoutParameters is ViewGroup.MarginLayoutParams margins)
                {
                    margins.TopMargin = StatusBarHeight;
                    effect.RequestLayout();
                }
            }
            Window.DecorView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        private Color headerTextColor()
        {
            var attributes = ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
            var color = attributes.GetColor(Resource.Styleable.OBSARIOTheme_Base_OBSARIOThemeHeaderTextColor, Color.ParseColor("#FFFFFF"));
            attributes.Recycle();
            return color;
        }

        /// <summary>
        /// Redraws the header picture when the toolbar's width changed.
        /// </summary>
        public virtual void OnGlobalLayout()
        {
            var effect = FindViewById<ImageView>(Resource.Id.toolbar_effect);
            if (effect.Width > 0 && effect.Width != toolbarEffectWidth)
            {
                toolbarEffectWidth = effect.Width;
                ApplyEmptyViewEffect(effect);
            }
        }

        protected void ApplyEmptyViewEffect(ImageView view)
        {
            ToolbarEffect.Apply(this, view);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            if (Window.DecorView.ViewTreeObserver.IsAlive)
            {
                Window.DecorView.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }
            base.OnDestroy();
        }
    }
}
