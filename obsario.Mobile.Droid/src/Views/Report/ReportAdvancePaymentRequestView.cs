/*
 * Shows an advance payment request form as an MvvmCross activity, with an editable amount and
 * comment plus a second "updated" amount and comment pair for validation mode. OnCreate leaves the
 * progress bar up and posts loadActivity and then a fade-in to the UI thread. loadActivity looks
 * up the views, collects every binding into one set and applies them together. The toolbar menu
 * sends its delete and validate items to the view model's commands. The four fields hold the main
 * inputs and their layouts, and stay null until loadActivity has run.
 */
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using obsario.Mobile.Core.Bindings;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Mobile.Droid.Bindings;
using obsario.Mobile.Droid.Converters;
using obsario.Mobile.Droid.Helpers;
using obsario.Mobile.Provider;
using telveTor.Droid.Text;

namespace obsario.Mobile.Droid.Views.Report
{
    /// <summary>
    /// The screen is locked to portrait, and orientation or screen size changes are handled in
    /// place rather than by recreating the activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReportAdvancePaymentRequestView : BaseToolbarActivity<ReportAdvancePaymentRequestViewModel>
    {
        private EditText amount;
        private EditText comment;
        private TextInputLayout amountL;
        private TextInputLayout commentL;

        protected override int ContentViewId
        {
            get => Resource.Layout.activity_report_advancepaymentrequest;
        }

        /// <summary>
        /// Returning true tells Android to display the inflated menu.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.fragment_validationinfo, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }

        /// <summary>
        /// Handled items return true to consume the event, and any other id, such as the home
        /// button, falls through to the base class. Both commands run with a null parameter.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_deleteValidation:
                    this.ViewModel.Delete.Execute(null);
                    return true;
                case Resource.Id.action_validate:
                    this.ViewModel.Validate.Execute(null);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            LinearLayout content = FindViewById<LinearLayout>(Resource.Id.Content);
            ProgressBar pBar = FindViewById<ProgressBar>(Resource.Id.progressBar);

            // Binding and view lookup are posted from a pool thread so the activity can show its
            // progress bar first; both they and the reveal below run on the UI thread, since views
            // may be changed only there.
            Task.Run(() =>
            {
                // Both callbacks are posted to the UI thread's queue in this order, so the content
                // is revealed only after the views are found and bound.
                RunOnUiThread(loadActivity);

                RunOnUiThread(() =>
                {
                    // Alpha is set to zero before the view becomes visible so it fades in without
                    // first flashing fully opaque, reaching full opacity over 250 ms.
                    content.Alpha = 0;
                    content.Visibility = ViewStates.Visible;
                    pBar.Visibility = ViewStates.Gone;
                    content.Animate().Alpha(1).SetInterpolator(new DecelerateInterpolator(1)).SetDuration(250);
                });
            });
        }

        private void loadActivity()
        {
            // Bindings added to the set take no effect until Apply is called at the end of this
            // method.
            var set = this.CreateBindingSet<ReportAdvancePaymentRequestView, ReportAdvancePaymentRequestViewModel>();

            amountL = this.FindViewById<TextInputLayout>(Resource.Id.AmountLayout);
            commentL = this.FindViewById<TextInputLayout>(Resource.Id.CommentLayout);
            amount = this.FindViewById<EditText>(Resource.Id.ValidateAdvancePaymentRequest_Amount);
            amount.SetDecimal(2);
            comment = this.FindViewById<EditText>(Resource.Id.ValidateAdvancePaymentRequest_Comment);

            TextInputLayout amountUpdatedL = this.FindViewById<TextInputLayout>(Resource.Id.AmountUpdatedLayout);
            TextInputLayout commentUpdatedL = this.FindViewById<TextInputLayout>(Resource.Id.CommentUpdatedLayout);
            EditText amountUpdated = this.FindViewById<EditText>(Resource.Id.ValidateAdvancePaymentRequest_AmountUpdated);
            amountUpdated.SetDecimal(2);
            EditText commentUpdated = this.FindViewById<EditText>(Resource.Id.ValidateAdvancePaymentRequest_CommentUpdated);
            TextView rejectMessage = this.FindViewById<TextView>(Resource.Id.canceledMessage);
            TextView currency = this.FindViewById<TextView>(Resource.Id.ValidateAdvancePaymentRequest_AmountUpdated_Currency);
            // These overlay views sit over the amount and comment fields.
            View disabled = this.FindViewById(Resource.Id.ValidateAdvancePaymentRequest_Amount_Disabled);
            View disabledcomment = this.FindViewById(Resource.Id.ValidateAdvancePaymentRequest_Comment_Disabled);

            set.Bind(amount).For(v => v.Text).To(vm => vm.Amount);
            set.Bind(amount).For(v => v.Enabled).To(vm => vm.Editable);
            set.Bind(comment).For(v => v.Text).To(vm => vm.Comment);
            set.Bind(comment).For(v => v.Enabled).To(vm => vm.Editable);
            set.Bind(amountL).For(v => v.Hint).To(vm => vm.AmountHint);
            set.Bind(amountL).For(v => v.Hint).To(vm => vm.AmountHint);
            // Validation errors are bound to a target named by string rather than to a view
            // property.
            set.Bind(amount).For("ErrorMessage").To(vm => vm.AmountErrors);
            set.Bind(commentL).For(v => v.Hint).To(vm => vm.CommentHint);
            set.Bind(comment).For("ErrorMessage").To(vm => vm.CommentErrors);
            // Each overlay is bound through the InvertedVisibility converter to Editable, the same
            // flag that enables the fields. Taps on an overlay go to OnDisabledClick while the
            // fields underneath are disabled.
            set.Bind(disabled).For("Click").To(vm => vm.OnDisabledClick);
            set.Bind(disabled).For(v => v.Visibility).To(vm => vm.Editable).WithConversion("InvertedVisibility");
            set.Bind(disabledcomment).For("Click").To(vm => vm.OnDisabledClick);
            set.Bind(disabledcomment).For(v => v.Visibility).To(vm => vm.Editable).WithConversion("InvertedVisibility");

            // The updated fields, their layouts and the extra currency label appear only when
            // ShowValidationMode is true, and the reject message follows its own flag.
            set.Bind(amountUpdated).For(v => v.Text).To(vm => vm.AmountUpdated);
            set.Bind(commentUpdated).For(v => v.Text).To(vm => vm.CommentUpdated);
            set.Bind(amountUpdatedL).For(v => v.Visibility).To(vm => vm.ShowValidationMode).WithConversion("Visibility");
            set.Bind(amountUpdatedL).For(v => v.Hint).To(vm => vm.AmountUpdatedHint);
            set.Bind(amountUpdated).For("ErrorMessage").To(vm => vm.AmountUpdatedErrors);
            set.Bind(commentUpdatedL).For(v => v.Visibility).To(vm => vm.ShowValidationMode).WithConversion("Visibility");
            set.Bind(commentUpdatedL).For(v => v.Hint).To(vm => vm.CommentUpdatedHint);
            set.Bind(commentUpdated).For("ErrorMessage").To(vm => vm.CommentUpdatedErrors);
            set.Bind(rejectMessage).For(v => v.Visibility).To(vm => vm.ShowValidationModeRejectMessage).WithConversion("Visibility");

            // Both currency labels bind through the Currency.Sigle path, so the main amount's
            // label and the updated amount's label show the same text.
            set.Bind(FindViewById<TextView>(Resource.Id.ValidateAdvancePaymentRequest_Amount_Currency)).For(v => v.Text).To(vm => vm.Currency.Sigle);
            set.Bind(currency).For(v => v.Text).To(vm => vm.Currency.Sigle);
            set.Bind(currency).For(v => v.Visibility).To(vm => vm.ShowValidationMode).WithConversion("Visibility");

            set.Apply();
        }
    }
}
