using Android.App;
using Android.Content.PM;
using Android.Views;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    /// <summary>
    /// The expense form.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ExpenseEditView : BaseToolbarActivity<ExpenseEditViewModel>
    {
        protected override int ContentViewId => Resource.Layout.view_expense_edit;

        /// <summary>
        /// Lets a multi-line field inside a scrolling form scroll its own text: while the finger is
        /// down the parents leave the touches to the field, and take them back when it lifts.
        /// </summary>
        public class EditTextScrollListener : Java.Lang.Object, View.IOnTouchListener
        {
            public bool OnTouch(View v, MotionEvent e)
            {
                if (v.HasFocus)
                {
                    v.Parent?.RequestDisallowInterceptTouchEvent(e.ActionMasked != MotionEventActions.Up && e.ActionMasked != MotionEventActions.Cancel);
                }
                return false;
            }
        }
    }
}
