/*
 * Shows one card transaction's details as a toolbar screen.
 */
using Android.App;
using Android.Content.PM;
using obsario.Mobile.Core.ViewModels.CardIssuing;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
    /// <summary>
    /// Portrait only; size and orientation changes are handled without recreating the activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyCardTransactionsDetailView : BaseToolbarActivity<MyCardTransactionsDetailViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_my_card_transactions_detail; }
    }
}
