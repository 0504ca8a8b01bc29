/*
 * Builds a frame control from the link-drawer layout and binds its labels and buttons to a
 * MissionOrderLinkDrawer. Binding waits until a data context exists, and then one binding set
 * wires three texts, two click commands and three visibility flags.
 */
namespace obsario.Mobile.Droid.Views.Expense
{
    using Android.Content;
    using Android.Util;
    using Android.Widget;
    using AndroidX.AppCompat.Widget;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Android.Binding.Views;
    using obsario.Mobile.Core.ViewModels.Expense;
    using obsario.Mobile.Droid;
    using telveTor.Droid;

    public class MissionOrderLinkDrawerView : MvxFrameControl
    {
        /// <summary>
        /// This layout resource is inflated by the MvxFrameControl base constructor.
        /// </summary>
        private const int templateId = Resource.Layout.View_MissionOrderLinkDrawer;

        public MissionOrderLinkDrawerView(Context context, IAttributeSet attrs) : base(templateId, context, attrs)
        {
            // DelayBind postpones bindingView until a binding context is present, so the views
            // below are only looked up once the control has content and data.
            this.DelayBind(bindingView);
        }

        private void bindingView()
        {
            // This binding set is typed to MissionOrderLinkDrawer, so each To expression below
            // names one of that class's members.
            MvxFluentBindingDescriptionSet<MissionOrderLinkDrawerView, MissionOrderLinkDrawer> set = this.CreateBindingSet<MissionOrderLinkDrawerView, MissionOrderLinkDrawer>();

            var tvAproveBy = FindViewById<AppCompatTextView>(Resource.Id.MissionOrderLinkDrawerView_PreApprovedByValue);
            var tvPreApprovedLabel = FindViewById<AppCompatTextView>(Resource.Id.MissionOrderLinkDrawerView_PreApprovedByLabel);
            var tvPreApprovedInfo = FindViewById<AppCompatTextView>(Resource.Id.MissionOrderLinkDrawerView_PreApprovedByInfo);
            var btnOpenMissionOrderLinker = FindViewById<Button>(Resource.Id.MissionOrderLinkDrawerView_OpenLinkerButton);
            var btnRemoveLink = FindViewById<Button>(Resource.Id.MissionOrderLinkDrawerView_RemoveLinkerButton);
            var btnRequiredLabel = FindViewById<Button>(Resource.Id.MissionOrderLinkDrawerView_LinkRequired);

            /* tvAproveBy */
            set.Bind(tvAproveBy).For(v => v.Text).To(vm => vm.PreApprovedByTitle);

            /* tvPreApprovedLabel */
            set.Bind(tvPreApprovedLabel).For(v => v.Text).To(vm => vm.PreApprovedByLabel);

            /* tvPreApprovedInfo */
            set.Bind(tvPreApprovedInfo).For(v => v.Text).To(vm => vm.PreApprovedByInfo);

            /* btnOpenMissionOrderLinker */
            set.Bind(btnOpenMissionOrderLinker).For("Click").To(vm => vm.OpenLinker);
            // The Visibility converter maps ShowMissionOrderLinker to the button's visibility, so
            // the button hides when the flag is false.
            set.Bind(btnOpenMissionOrderLinker).For(v => v.Visibility).To(vm => vm.ShowMissionOrderLinker).WithConversion("Visibility");

            /* btnRemoveLink */
            set.Bind(btnRemoveLink).For("Click").To(vm => vm.DeleteLink);
            // The remove button follows ShowDeleteMissionOrderLink the same way, so the open and
            // remove buttons can be shown or hidden separately.
            set.Bind(btnRemoveLink).For(v => v.Visibility).To(vm => vm.ShowDeleteMissionOrderLink).WithConversion("Visibility");

            /* btnRequiredLabel */
            set.Bind(btnRequiredLabel).For(v => v.Visibility).To(vm => vm.MissionOrderLinkRequired).WithConversion("Visibility");

            // No binding in the set takes effect until Apply runs, so every Bind call must come
            // before it.
            set.Apply();
        }
    }
}
