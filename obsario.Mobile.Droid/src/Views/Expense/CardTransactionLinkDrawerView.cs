/*
 * Inflates the cardTransactionLinker template and binds its controls to a
 * CardTransactionLinkDrawer once a data context is set. Merchant info, date and original amount
 * show only when HasTransaction is true. The select and delete buttons take their visibility,
 * label and commands from the view model. The linked and unlinked info texts are each shown by
 * their own flag.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Droid.Views.Expense
{
    public class CardTransactionLinkDrawerView : MvxFrameControl
    {
		/// <summary>
		/// Passed to the base constructor, which inflates this layout as the control's content.
		/// </summary>
		private const int templateId = Resource.Layout.cardTransactionLinker;

        public CardTransactionLinkDrawerView(Context context, IAttributeSet attrs) : base(templateId, context, attrs)
		{
			// Deferred so the binding set is built only after the binding context has a data
			// context.
			this.DelayBind(bindingView);
        }

        private void bindingView()
		{
			// Typed binding set; none of the bindings below take effect until Apply is called at
			// the end.
			var set = this.CreateBindingSet<CardTransactionLinkDrawerView, CardTransactionLinkDrawer>();
			
			AppCompatTextView transactionTitle = FindViewById<AppCompatTextView>(Resource.Id.cardTransactionTitle);
			AppCompatTextView transactionMerchantInfo = FindViewById<AppCompatTextView>(Resource.Id.cardTransactonMerchantInfo);
			AppCompatTextView transactionOriginalAmount = FindViewById<AppCompatTextView>(Resource.Id.cardTransactionOriginalAmount);
			AppCompatTextView transactionDate = FindViewById<AppCompatTextView>(Resource.Id.cardTransactionDate); ;
			AppCompatTextView transactionInfo = FindViewById<AppCompatTextView>(Resource.Id.cardLinkedTransactionInfo);
			AppCompatTextView transactionDeletedInfo = FindViewById<AppCompatTextView>(Resource.Id.cardUnlinkedTransactionInfo);
			Button selectTransaction = FindViewById<Button>(Resource.Id.cardTransactionSelectButton);
			Button deleteLink = FindViewById<Button>(Resource.Id.cardTransactionDeleteButton);

			set.Bind(transactionTitle).For(v => v.Text).To(vm => vm.TransactionTitle);
			set.Bind(transactionMerchantInfo).For(v => v.Text).To(vm => vm.TransactionMerchantInfo);
			// The Visibility converter turns the bool into a visible or gone state for the view.
			set.Bind(transactionMerchantInfo).For(v => v.Visibility).To(vm => vm.HasTransaction).WithConversion("Visibility");
			set.Bind(transactionDate).For(v => v.Text).To(vm => vm.TransactionDate);
			set.Bind(transactionDate).For(v => v.Visibility).To(vm => vm.HasTransaction).WithConversion("Visibility");
			set.Bind(transactionOriginalAmount).For(v => v.Text).To(vm => vm.TransactionOriginalAmount);
			set.Bind(transactionOriginalAmount).For(v => v.Visibility).To(vm => vm.HasTransaction).WithConversion("Visibility");
			// Binds by the event name "Click", so tapping the button runs the OpenLinker command.
			set.Bind(selectTransaction).For("Click").To(vm => vm.OpenLinker);
			set.Bind(selectTransaction).For(v => v.Visibility).To(vm => vm.ShowCardTransactionLinker).WithConversion("Visibility");
			set.Bind(selectTransaction).For(v => v.Text).To(vm => vm.TransactionButtonLabel);
			set.Bind(deleteLink).For("Click").To(vm => vm.DeleteLink);
			set.Bind(deleteLink).For(v => v.Visibility).To(vm => vm.ShowDeleteCardTransactionLink).WithConversion("Visibility");
			set.Bind(transactionInfo).For(v => v.Text).To(vm => vm.TransactionInfo);
			set.Bind(transactionInfo).For(v => v.Visibility).To(vm => vm.ShowTransactionInfo).WithConversion("Visibility");
			// Only visibility is bound here; the text for the unlinked notice comes from the
			// layout.
			set.Bind(transactionDeletedInfo).For(v => v.Visibility).To(vm => vm.ShowTransactionDeletedInfo).WithConversion("Visibility");
			set.Apply();
		}
	}
}
