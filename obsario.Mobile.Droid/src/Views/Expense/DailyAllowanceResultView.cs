/*
 * Shows one daily allowance result item as an Android view whose fields are filled by MvvmCross
 * bindings rather than set in code. The constructor creates the view's own binding context and
 * defers building the bindings with DelayBind until a data context is available. bindingView then
 * looks up child views by resource id and binds each one to an expression on the item. Because
 * those lookups search this view's children, the inflated layout that CreateView adds must be
 * present before the bindings run. Two pairs of containers swap visibility on
 * IsCalendarDayRulePerDiem, so either the per-hour or the per-day content is shown, never both.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using obsario.Mobile.Core.ViewModels.Expense;
using MvvmCross.Platforms.Android.Binding.Views;

namespace obsario.Mobile.Droid.Views.Expense
{
    public class DailyAllowanceResultView : FrameLayout, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; set; }
        /// <summary>
        /// Reads the item from the binding context; the as cast gives null when the data context is
        /// any other type.
        /// </summary>
        DailyAllowanceExpenseEditResultViewModel.DailyAllowanceResultItem ViewModel =>
            ((IMvxDataConsumer)BindingContext).DataContext as
                DailyAllowanceExpenseEditResultViewModel.DailyAllowanceResultItem;

        public DailyAllowanceResultView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The binding context must exist before DelayBind, which queues its action on that
            // context.
            this.CreateBindingContext();
            this.DelayBind(bindingView);
        }

        /// <summary>
        /// Each dictionary key is a child view and each value is its binding text; entries
        /// separated by semicolons bind several properties on one view.
        /// </summary>
        void bindingView()
        {
            // Bindings
            var bindings = new Dictionary<object, string>
                {
                    {FindViewById<TextView>(Resource.Id.dailyAllowanceAmount), $"Text Amount;"},
                    {
                        FindViewById<LinearLayout>(Resource.Id.dailyAllowancePerHourContent),
                        "Visibility InvertedVisibility(IsCalendarDayRulePerDiem)"
                    },
                    {
                        FindViewById<LinearLayout>(Resource.Id.dailyAllowancePerDiemContent),
                        "Visibility Visibility(IsCalendarDayRulePerDiem)"
                    },
                    {FindViewById<TextView>(Resource.Id.dailyAllowanceResultPerDiemText), $"Text PerDiemDescription;"},
                    {FindViewById<TextView>(Resource.Id.dailyAllowancePerDiemDescription), $"Text ExpensePerDiemExpense.Expense.Comment;"}
                    ,{FindViewById<TextView>(Resource.Id.dailyAllowancePerDiemDestination), $"Text ExpensePerDiemExpense.Expense.VisitedPlace"}
                    ,{FindViewById<TextView>(Resource.Id.dailyAllowancePerDiemCity), $"Text ExpensePerDiemExpense.Expense.ChosenPlace"}
                    ,{FindViewById<TextView>(Resource.Id.dailyAllowancePerDiemAppliedRate), $"Text ExpensePerDiemExpense.Expense.AppliedRate; " +
                                                                                            $"Visibility Visibility(IsNotTwentyFourHoursRulePerDiem)"}
                    ,{FindViewById<TextView>(Resource.Id.dailyAllowanceDate), $"Text DateLong(ExpensePerDiemExpense.Expense.ExpenseDate);"}
                    ,{FindViewById<MvxLinearLayout>(Resource.Id.dailyAllowanceFieldsCaluculatedByTime), $"ItemsSource OptionalVariables; " +
                                                                                            $"Visibility InvertedVisibility(IsCalendarDayRulePerDiem)"}
                    ,{FindViewById<MvxLinearLayout>(Resource.Id.dailyAllowanceFieldsCaluculatedByDay), $"ItemsSource OptionalGroupedVariables; " +
                                                                                                       $"Visibility Visibility(IsCalendarDayRulePerDiem)"}
                };
            // If a resource id is not found in the current children, FindViewById returns null, so
            // every binding above depends on the layout being inflated first.
            this.AddBindings(bindings);
        }
        public void CreateView(DailyAllowanceExpenseEditResultViewModel.DailyAllowanceResultItem viewModel)
        {
            LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with a null root means the layout root's own layout parameters are not
            // applied when it is added below.
            View rowRoot = inflater.Inflate(Resource.Layout.DailyAllowanceResultView,null); 
            AddView(rowRoot);
        }
    }
}
