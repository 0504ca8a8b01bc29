namespace obsario.Mobile.Core.ViewModels.Expense
{
    using obsario.Mobile.Core.Helpers;
    using obsario.Model;

	/// <summary>
	/// Shows one document, taken from the temp cache by the key passed in navigation.
	/// </summary>
	public class ReceiptViewerViewModel : BaseViewModel<ReceiptViewerViewModel.NavigationParameter>
	{
		public class NavigationParameter
		{
			public string messageId { get; set; }

			public string CacheKey { get; set; }
		}

		private DocumentModel document;

		public byte[] Image { get; set; }

		protected override void StartSafeAsync()
		{
			document = TempCache.Pull<DocumentModel>(Param.CacheKey);

            DC.Resolve<ReceiptHandler>().GetAsync(document, false).ContinueWith(t => InvokeOnMainThread(() =>
				{
					// t.Result throws inside the continuation if the fetch failed, so Image is
					// then never set.
					Image = t.Result;
					RaisePropertyChanged(() => Image);
				})
			);
		}
	}
}
