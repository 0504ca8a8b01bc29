using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// A page shown in a toolbar activity: its layout is inflated with bindings, the toolbar takes
    /// the view model's title unless ApplyTitle says otherwise, and the header picture follows the
    /// layout.
    /// </summary>
    public abstract class BaseToolbarFragment : MvxFragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private int toolbarEffectWidth;

        /// <summary>
        /// The fragment's binding context, which inflates its layouts.
        /// </summary>
        public new IMvxAndroidBindingContext BindingContext
        {
            get { return (IMvxAndroidBindingContext)base.BindingContext; }
            set { base.BindingContext = value; }
        }

        protected abstract int ContentViewId { get; }

        protected virtual bool ApplyTitle { get { return true; } }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(ContentViewId, null);
            SetHasOptionsMenu(true);
            if (ApplyTitle && Activity is AppCompatActivity activity && activity.SupportActionBar != null && ViewModel is BaseViewModel viewModel)
            {
                activity.SupportActionBar.Title = viewModel.Title;
            }
            view.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            return view;
        }

        /// <summary>
        /// Redraws the header picture when its width changed.
        /// </summary>
        public virtual void OnGlobalLayout()
        {
            if (View == null)
            {
                return;
            }
            var effect = View.FindViewById<ImageView>(Resource.Id.toolbar_effect);
            if (effect.Width > 0 && effect.Width != toolbarEffectWidth)
            {
                toolbarEffectWidth = effect.Width;
                ApplyEmptyViewEffect(effect);
            }
        }

        protected void ApplyEmptyViewEffect(ImageView view)
        {
            ToolbarEffect.Apply(Context, view);
        }

        public override void OnDestroyView()
        {
            View?.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            base.OnDestroyView();
        }
    }
}
