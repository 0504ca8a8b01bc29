/*
 * Portrait-only activity for editing an exchange rate, with its layout supplied through
 * ContentViewId to BaseToolbarActivity. Choosing the toolbar's save item runs the view model's
 * Save command.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.OS;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Droid.Helpers;

namespace obsario.Mobile.Droid.Views.Expense
{
    /// <summary>
    /// Declaring orientation and screen size changes as handled stops Android from recreating the
    /// activity for them.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ExchangeRateEditView : BaseToolbarActivity<ExchangeRateEditViewModel>
    {

        protected override int ContentViewId => Resource.Layout.ExchangeRateEditView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_menu_empty, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Returning true marks the selection as consumed; any other id falls through to
                // the base handler.
                case Resource.Id.action_save_language:
                    ViewModel.Save.Execute();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
