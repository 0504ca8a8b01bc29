/*
 * Declares the activity for TaxeEditViewModel with the view_taxe_edit layout. It is locked to
 * portrait and handles rotation and screen-size changes without being recreated.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class TaxeEditView : BaseToolbarActivity<TaxeEditViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_taxe_edit; }
    }
}
