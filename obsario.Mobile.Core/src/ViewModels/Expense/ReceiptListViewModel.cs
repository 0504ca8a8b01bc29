/*
 * Shows an expense's receipts as a list with thumbnails and lets the user add, resize, delete,
 * view or translate them. StartSafeAsync pulls the expense from TempCache, then loadReceipts
 * rebuilds the list and fetches each receipt's image one at a time. updateTitle keeps an "add"
 * placeholder at the top of the list and sets the count in the title. The actions offered for a
 * tapped row depend on Param.DisplayMode. Each change to the expense sets isModified, and
 * OnClosing reports that flag as the navigation result.
 */
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Acr.UserDialogs;
    using obsario.Mobile.Core.Helpers;
    using obsario.Mobile.Core.Helpers.WebAppApiClient;
    using obsario.Mobile.Core.WebServices;
    using obsario.Manager;
    using obsario.Model;
    using obsario.Model.Enum;
    using obsario.Provider;
    using obsario.Resources;
    using obsario.Services;
    using obsario.Services.ICS;
    using telveTor.MvvmCross;
    using Newtonsoft.Json;
    using Exceptions;
    using System.IO;
    using obsario.Model.Models;


	public class ReceiptListViewModel : BaseViewModel<ReceiptListViewModel.NavigationParameter, ReceiptListViewModel.NavigationResult>
	{
		[InjectField]
		private ConnectedUser connectedUser;

		[InjectField]
		private IAppManager appManager;

		[InjectField]
		private ReceiptHandler fileHandler;

		[InjectField]
		private DocumentApiClient documentApiClient;

		/// <summary>
		/// Handed to PictureHandler.TakeNewPicture when the add placeholder is tapped.
		/// </summary>
		public System.Func<PictureMode, Task<bool>> GetPermissionFunc { get; set; }

        private ObservableCollection<ReceiptItem> receipts;
        public ObservableCollection<ReceiptItem> Receipts
        {
            get
            {
                return this.receipts;
            }
            set
            {
                this.receipts = value;
                RaisePropertyChanged(() => this.Receipts);
            }
        }

		public virtual ICommand ItemSelected
		{
			get
			{
				return new MvvmCross.Commands.MvxCommand<ReceiptItem>(
                    async item => await this.showActionsAsync(item)
                );
			}
		}

		/// <summary>
		/// Translated template whose "{{count}}" token updateTitle replaces with the number of real
		/// receipts.
		/// </summary>
		string title = "";

		private ExpenseModel expense;
		/// <summary>
		/// Set by every add, resize or delete, and read only by OnClosing.
		/// </summary>
		private bool isModified;

		public class NavigationParameter
		{
			public string messageId { get; set; }

			public string CacheKey { get; set; }


			/// <summary>
			/// specify if you ask for additionnal receipt for Atd
			/// </summary>
			public bool AdditionalReceipt { get; set; }

			public ReceiptListViewDisplayMode DisplayMode { get; set; }
		}

        public enum ReceiptListViewDisplayMode
        {
            Expense,
            Validation,
            ViewOnly
        }

		public class NavigationResult
		{
			public ViewModelResult Result { get; set; }
		}

		public class ReceiptItem : obsarioModel
		{
			/// <summary>
			/// True only for the placeholder row that updateTitle inserts. That row has no Receipt
			/// and no Image.
			/// </summary>
			public bool AddAction { get; set; }

			public byte[] Image { get; set; }

			public ReceiptModel Receipt { get; set; }

			public bool Loading { get; set; }

			public bool Error { get; set; }

			public string ReceiptAddIconColor { get; set; }
		}

		public ReceiptListViewModel() : base()
		{
			ShouldAlwaysRaiseInpcOnUserInterfaceThread();
		}

		public override void Start()
		{
			isModified = false;
			expense = null;
			// Receipts must be non-null before loadReceipts runs, because it returns early on
			// null.
			Receipts = new ObservableCollection<ReceiptItem>();

			base.Start();

			title = appManager.Translate("EXPENSE_RECEIPT_COUNT");
		}

		protected override void StartSafeAsync()
		{
			// loadReceipts is started here but not awaited, so the thumbnails fill in after
			// start-up has returned.
			expense = TempCache.Pull<ExpenseModel>(Param.CacheKey);

			loadReceipts();
		}

		async Task loadReceipts()
		{
			try
			{
				if (Receipts == null || expense == null)
				{
					return;
				}

				// Clear also removes the add placeholder, and updateTitle puts it back.
				Receipts.Clear();

				foreach (var receipt in expense.Receipts.Where(r => r != null))
				{
					var ri = new ReceiptItem
					{
						Receipt = receipt,
						Image = null,
						Loading = true,
						Error = false
					};

					Receipts.Add(ri);
				}

				// Runs before any image fetch, so the title and placeholder appear while every
				// item still has Loading set.
				updateTitle();
				InvokeOnMainThread(() =>
					RaisePropertyChanged(() => Title)
				);

                // Iterates over a copy, so the list can be changed elsewhere while a fetch is
                // awaited. Fetches run one after another, so a slow image delays all the images
                // after it.
                foreach (var item in Receipts.ToList())
                {
                    // add button
                    if (item.AddAction)
                    {
                        continue;
                    }

					if (item.Receipt?.Document != null)
					{
						try
						{
							var data = await fileHandler.GetAsync(item.Receipt.Document, true);

							// Gardons une trace au cas où l'image venait à disparaitre...

							byte[] image = data;

							InvokeOnMainThread(() => item.Image = image);
						}
						catch (Exception)
						{
							// A failed fetch only flags this item and does not stop the remaining
							// receipts from loading.
							item.Error = true;
						}
						finally
						{
							item.Loading = false;
						}

						// Raises change for all properties, so the view picks up both the Loading
						// and Error updates.
						InvokeOnMainThread(() => item.RaiseAllPropertiesChanged());
					}
                }

			}
			catch (Exception ex)
			{
				RemoteLogging.Error(ex, "[HIDDEN] loadReceipts : " + ex.GetType() + " - " + ex.Message);
				tracer.Error(ex);
			}
		}

		void updateTitle()
		{
			if (Receipts == null)
			{
				Title = title.Replace("{{count}}", "0");
				return;
			}

			var buttonAdd = Receipts.FirstOrDefault(r => r.AddAction);
			// Count includes the placeholder, so it is dropped once there are five rows. For
			// example, four receipts plus the add row gives 5.
			if (buttonAdd != null && Receipts.Count > 4)
			{
				Receipts.Remove(buttonAdd);
			}

			// The placeholder is offered only in Expense mode while fewer than four real receipts
			// exist. Example: two receipts and no button gives Count 2, so the button is inserted
			// at index 0 and the title shows "2".
			if (buttonAdd == null && Receipts.Count < 4 && Param.DisplayMode == ReceiptListViewDisplayMode.Expense)
			{
				// With AdditionalReceipt set and zero or one receipt, the add icon uses the danger
				// colour; otherwise it uses the success colour.
				string receiptAddIconColor = (Param.AdditionalReceipt && Receipts?.Count < 2)
					? CoreHelper.ColorDanger
					: CoreHelper.ColorSuccess;

				Receipts.Insert(
					0,
					new ReceiptItem
					{
						AddAction = true,
						Error = false,
						ReceiptAddIconColor = receiptAddIconColor
					}
				);
			}

			Title = title.Replace("{{count}}", Receipts.Count(r => !r.AddAction).ToString());
		}

		// ---------------------------------------------------------
		// Gestion des actions sur les pièces jointes
		// ---------------------------------------------------------

		private async Task showActionsAsync(ReceiptItem item)
		{
			// Tapping the placeholder opens the camera or picker flow. The resulting file is saved
			// on the view thread.
			if (item.AddAction)
			{
				// add a receipt
				tracer.Debug("take picture from ReceiptListView");
				DC.Resolve<PictureHandler>().TakeNewPicture(PictureContext.Receipt, documentFile => RunOnView(() =>
				{
					// Image files take the user's default receipt size, and any other type is
					// stored as "Full".
					var originSizeReceipt = documentFile.Type == "Image" ? connectedUser.DefaultReceiptSize : "Full";

					saveNewReceipt(documentFile, originSizeReceipt);
					// documentFile is disposed only after saveNewReceipt has read its streams.
					documentFile.Dispose();
				}), GetPermissionFunc);
			}
			else
			{
				// edit an existing receipt
				Action onTranslate = null;
				// The Translate action is offered only when checkProfile grants it. A null
				// OnTranslate is passed on otherwise.
				if (checkProfile())
				{
					onTranslate = async () => await translateAsync(item);
				}


				// ViewOnly opens the viewer directly. Validation offers only view and translate,
				// and Expense mode also offers delete and a size choice.
				if (Param.DisplayMode == ReceiptListViewDisplayMode.ViewOnly)
				{
					view(item);
				}
				else if (Param.DisplayMode == ReceiptListViewDisplayMode.Validation)
				{
					var receipt_Validation_options = new ReceiptActionConfigOptions
					{
						OnView = () => view(item),
						OnTranslate = onTranslate
					};
					ActionSheetConfig config = ReceiptHandler.CreateReceiptOptionsConfig(DC, item.Receipt.Document.Type, receipt_Validation_options);
					UserDialogs.Instance.ActionSheet(config);
				}
				else
				{
					var options = new ReceiptActionConfigOptions
					{
						OnDelete = () => dropReceipt(item),
						OnSizeChoozen = size => setSize(item, size),
						OnView = () => view(item),
						OnTranslate = onTranslate
					};
					ActionSheetConfig config = ReceiptHandler.CreateReceiptOptionsConfig(DC, item.Receipt.Document.Type, options);
					UserDialogs.Instance.ActionSheet(config);
				}
			}
		}

		// ---------------------------------------------------------
		// Gestion des actions sur les pièces jointes
		// ---------------------------------------------------------

		/// <summary>
		/// Ajout d'une pièce jointe
		/// </summary>
		/// <param name="documentFile"></param>
		/// <param name="size"></param>
		void saveNewReceipt(DocumentFile documentFile, string size)
		{
			try
			{
				var documentManager = DC.Resolve<IDocumentManager>();

				if (documentFile.File == null)
				{
					return;
				};

				// Set before AddReceipt, so a failing add still reports the expense as modified.
				isModified = true;

				var d = documentManager.AddReceipt(documentFile.File, documentFile.Type, "", null, "", documentFile.Source, documentFile.FileName, documentFile.OriginalFileStream);
				expense.Receipts.Add(new ReceiptModel
				{
					Document = d,
					Document_ID = d.ID,
					ExpenseID = expense.ID,
					Size = size
				});
			}
			catch (Exception ex)
			{
				RemoteLogging.Error(ex, "loadReceipts : " + ex.GetType() + " - " + ex.Message);
				tracer.Error(ex);
			}

			// Reached after a success or a logged exception, but not after the early return for a
			// missing file.
			InvokeOnMainThread(() => loadReceipts());
		}

		void setSize(ReceiptItem item, string size)
		{
			isModified = true;
			// Changes the ReceiptModel shared with expense.Receipts, so the new size is saved with
			// the expense.
			item.Receipt.Size = size;
			item.RaiseAllPropertiesChanged();
		}

		void dropReceipt(ReceiptItem item)
		{
			isModified = true;
			// The receipt is removed from both the model and the displayed list.
			expense.Receipts.Remove(item.Receipt);
			Receipts.Remove(item);
			// updateTitle can bring the add placeholder back. For example, deleting one of four
			// receipts leaves 3, so the button is inserted again.
			updateTitle();
		}

		void view(ReceiptItem item)
		{
			ReceiptViewerViewModel.NavigationParameter data = DC.Resolve<ReceiptHandler>().GetDocumentView(item.Receipt.Document);

			// Navigation happens only when ReceiptHandler returns a parameter. Otherwise the tap
			// has no visible effect.
			if (data != null)
			{
				ShowViewModel<ReceiptViewerViewModel, ReceiptViewerViewModel.NavigationParameter>(data);
			}
		}

		public override bool OnClosing()
		{
			// Ok signals the caller that receipts were added, resized or removed, and Unmodified
			// means none were.
			ReturnResult(new NavigationResult{
                Result = isModified ? ViewModelResult.Ok : ViewModelResult.Unmodified
            });

			return false;
		}

        private bool checkProfile()
        {
            // The account parameter "TranslatingReceiptRights" lists which roles may translate.
            // Contains is a substring test, so a value such as "Verification,Report" grants both
            // roles.
            var contrainte = connectedUser.AccountParams.Find(ap => ap.Key == "TranslatingReceiptRights");
            if (!string.IsNullOrEmpty(contrainte?.Value))
            {
                // && binds tighter than ||, so each keyword is paired with its own role flag.
                // CanAdministrateAccount grants access whatever the value says.
                if (contrainte.Value.Contains("Verification") && connectedUser.UserRole.CanValidate
                    || contrainte.Value.Contains("Accounting") && connectedUser.UserRole.CanComptabiliser
                    || contrainte.Value.Contains("Approvment") && connectedUser.UserRole.CanApprove
                    || contrainte.Value.Contains("Report") && connectedUser.UserRole.CanAddOBSARIO
                    || connectedUser.UserRole.CanAdministrateAccount
                )
                {
                    return true;
                }
            }
            else
            {
                // Without the parameter, only "AdvancedCorporate" accounts whose user holds
                // approve, accounting, validate or administrate rights may translate.
                if (CoreHelper.Context.Me.AccountType == "AdvancedCorporate" &&
                    (connectedUser.UserRole.CanApprove || connectedUser.UserRole.CanComptabiliser || connectedUser.UserRole.CanValidate || connectedUser.UserRole.CanAdministrateAccount))
                {
                    return true;
                }
            }
            return false;
        }
		private async Task translateAsync(ReceiptItem item)
		{
			// An ID of 0 is treated as unsaved, and translation is refused with an alert.
			if (expense.ID == 0)
			{
				UserDialogs.Instance.Alert(new AlertConfig
				{
					Message = MobileStrings.TRANSLATE_RECEIPT_MUST_SAVE_ERROR,
					OkText = appManager.Translate("OK")
				});
				return;
			}
			var tempReceiptItem = new ReceiptItem();
			tempReceiptItem.Receipt = new ReceiptModel();
			DocumentModel tempDocument = new DocumentModel();
			// For example, document ID "abc" becomes "abc_translated". The PDF is then written to
			// "Temp/abc_translated.pdf" and opened through view.
			tempDocument.ID = item.Receipt.Document.ID + "_translated";
			tempDocument.Filename = tempDocument.ID;
			tempDocument.Type = "Pdf";
			tempReceiptItem.Receipt.Document = tempDocument;

			using (UserDialogs.Instance.Progress(new ProgressDialogConfig { AutoShow = true, Title = String.Empty }))
			{
				await Task.Run(async () =>
				{
					var syncHandler = ZendaNo.DefaultContainer.Resolve<SyncHandler>();
					try
					{
						await syncHandler.CheckConnectivity();
						var fs = DC.Resolve<IFileSystemService>();

						fs.MakeDir("Temp");
						var translatedDocument = await documentApiClient.GetDocumentTranslationAsync(item.Receipt.Document_ID, connectedUser.Culture);
						// An empty or missing translation falls back to showing the original
						// receipt.
						if (translatedDocument == null || translatedDocument.Length == 0)
						{
							view(item);
							return;
						}

						var output = new MemoryStream(translatedDocument);
						fs.WriteFile("Temp/" + tempDocument.ID + "." + tempDocument.Type.ToLower(), output);
						view(tempReceiptItem);
					}
					catch (Exception)
					{
						var resources = new ErrorMessagesResource();
						UserDialogs.Instance.Alert(resources.GetString(nameof(ErrorMessages.NetworkUnreachable), connectedUser.Culture));
					}
				});
			}
		}




    }
}
