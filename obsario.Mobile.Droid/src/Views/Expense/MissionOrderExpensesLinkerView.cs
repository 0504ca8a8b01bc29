/*
 * A portrait-only activity shows a MissionOrderExpensesLinkerViewModel through a toolbar base
 * class and sets up its recycler list. OnCreate lets the base build the screen first, then reads a
 * theme dimension and uses it to pad the top of the list. The menu methods leave item handling to
 * the base class.
 */
namespace obsario.Mobile.Droid.Views.Expense
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using MvvmCross.DroidX.RecyclerView;
    using obsario.Mobile.Core.ViewModels.Expense;
    using obsario.Mobile.Droid.Helpers;
    using telveTor.Droid.Util;
    using telveTor.Droid.Widget;
    using _Microsoft.Android.Resource.Designer;
    using AndroidX.RecyclerView.Widget;

    /// <summary>
    /// The listed configuration changes make the activity handle rotation and screen-size changes
    /// itself instead of being recreated.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MissionOrderExpensesLinkerView : BaseToolbarActivity<MissionOrderExpensesLinkerViewModel>
    {
        protected override int ContentViewId => Resource.Layout.View_MissionOrderExpensesLinker;

        protected override void OnCreate(Bundle bundle)
        {
            // The base call must run first, because FindViewById below only finds views after the
            // content has been set.
            base.OnCreate(bundle);

            var styledAttributes = ObtainStyledAttributes(ResourceConstant.Styleable.OBSARIOTheme_Base);
            // This falls back to 0 when the theme lacks the attribute, so the list then gets no
            // extra top offset.
            float actionBarTopMargin = styledAttributes.GetDimension(ResourceConstant.Styleable.OBSARIOTheme_Base_contentTopMargin, 0);
            // Recycle releases the typed array, so it must not be read after this line.
            styledAttributes.Recycle();

            var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.MissionOrderExpensesLinkerView_List);
            // HasFixedSize tells RecyclerView that item changes never resize the list itself,
            // which lets it skip a full re-layout.
            recyclerView.HasFixedSize = true;
            var layoutManager = new LinearLayoutManager(this);
            recyclerView.SetLayoutManager(layoutManager);

            // The top offset adds the truncated theme margin to the converted 8, so a margin of
            // 24.7 adds 24.
            var spaceDecoration = new SpaceItemDecoration(this)
            {
                ListBottom = 56f.ToPixel(this),
                ListTop = 8f.ToPixel(this) + (int)actionBarTopMargin
            };
            recyclerView.AddItemDecoration(spaceDecoration);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.SetItemsIcon(this);

            // Returning true keeps the options menu shown.
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }
    }
}
