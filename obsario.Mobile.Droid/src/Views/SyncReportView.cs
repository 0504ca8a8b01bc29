/*
 * Activity listing a sync report in an MvxRecyclerView, with a header row from
 * sync_report_view_items_header placed above the items by MvxHeaderFooterRecyclerAdapter.
 */
using Android.App;
using Android.Content.PM;
using MvvmCross.DroidX.RecyclerView;
using obsario.Mobile.Core.ViewModels;
using telveTor.MvvmCross.Droid.Widget;

namespace obsario.Mobile.Droid.Views
{
    [Activity(
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class SyncReportView : BaseToolbarActivity<SyncReportViewModel>
    {
        protected override int ContentViewId => Resource.Layout.sync_report_view;

        protected override void OnCreate(global::Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // Fixed size tells RecyclerView its own size does not depend on the items; the linear
            // manager gives a vertical list and a null animator turns off item change animations.
            void initRecycler()
            {
                var rows = FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
                rows.HasFixedSize = true;
                var linearLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this);
                rows.SetLayoutManager(linearLayoutManager);
                rows.SetItemAnimator(null);

                // Built with this activity and given its header before being set as the list's
                // adapter.
                var headerFooterRecyclerAdapter = new MvxHeaderFooterRecyclerAdapter(this);
                headerFooterRecyclerAdapter.AddHeaderView(Resource.Layout.sync_report_view_items_header);

                rows.Adapter = headerFooterRecyclerAdapter;
            }

            initRecycler();
        }
    }
}
