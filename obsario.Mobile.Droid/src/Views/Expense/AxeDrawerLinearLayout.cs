/*
 * Gives a bindable vertical layout whose rows are AxeDrawerView items: each new row is built from
 * its AxeDrawer data item inside the adapter's binding context and bound to it, while a recycled
 * row is only rebound to its new item.
 */
using obsario.Mobile.Core.ViewModels.Expense;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Android.Content;
using Android.Util;
using Android.Views;

namespace obsario.Mobile.Droid.Views.Expense
{
	public class AxeDrawerLinearLayout : MvxLinearLayout
    {
        public AxeDrawerLinearLayout(Context context, IAttributeSet attrs)
            : this(context, attrs, new AxeDrawerLinearLayoutAdapter(context, attrs))
        { }

        public AxeDrawerLinearLayout(Context context, IAttributeSet attrs, AxeDrawerLinearLayoutAdapter adapter)
            : base(context, attrs, adapter)
        { }
    }

    /// <summary>
    /// Keeps the layout's attribute set so that every row view it creates gets the same attributes.
    /// </summary>
    public class AxeDrawerLinearLayoutAdapter : MvxAdapterWithChangedEvent
    {
        private readonly IAttributeSet attrs;

        public AxeDrawerLinearLayoutAdapter(Context context, IAttributeSet attrs) : base(context)
        {
            this.attrs = attrs;
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            if (convertView == null)
            {
                var myView = new AxeDrawerView(base.Context, attrs);
                // The adapter's binding context is pushed for the duration of the block, so
                // bindings made in CreateView attach under it; disposing the registration pops it
                // again.
                using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(this.BindingContext))
                {
                    myView.CreateView(dataContext as AxeDrawer);
                    myView.BindingContext.DataContext = dataContext;
                }
                return myView;
            }
            // A recycled row keeps its views and only its data context is swapped.
            this.BindBindableView(dataContext, convertView as IMvxListItemView);
            return convertView;
        }
    }
}
