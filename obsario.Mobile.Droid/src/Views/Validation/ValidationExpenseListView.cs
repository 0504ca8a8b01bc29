/*
 * Declares the activity showing ValidationExpenseListViewModel with the
 * view_validation_expense_list layout. It is locked to portrait and handles rotation and
 * screen-size changes without being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Validation;

namespace obsario.Mobile.Droid.Views.Validation
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class ValidationExpenseListView : BaseToolbarActivity<ValidationExpenseListViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_validation_expense_list; }
    }
}
