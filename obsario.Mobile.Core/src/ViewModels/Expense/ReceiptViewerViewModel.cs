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
					// If the fetch failed or was cancelled, t.Result is not read and Image
					// stays unset; a failure is shown to the user.
					if (t.IsFaulted || t.IsCanceled)
					{
						if (t.IsFaulted)
							Acr.UserDialogs.UserDialogs.Instance.Alert(t.Exception.GetBaseException().Message);
						return;
					}
					Image = t.Result;
					RaisePropertyChanged(() => Image);
				})
			);
		}
	}
}
