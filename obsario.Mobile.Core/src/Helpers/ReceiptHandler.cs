/*
 * Turns receipt documents into bytes on the device. If neither the stored filename nor the
 * Temp/{ID}{ext} copy exists, it downloads the receipt through SyncMobileHelper, and it falls back
 * to a placeholder image when no file is found. It also builds the action-sheet menus for receipts
 * and mileage entries and decides how a document is shown. PDFs are downloaded and handed to the
 * share service in the background, while other types reach the receipt viewer through a TempCache
 * key. Picture capture is chained into OCR. The injected fields and DC must be set before any
 * instance method runs.
 */
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Core.Services;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.Mobile.Core.ViewModels.Expense;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using telveTor.MvvmCross.MvxPlugins.Capability;

namespace obsario.Mobile.Core.Helpers
{
	public class ReceiptHandler : IDCObject
	{
		[InjectField]
		IFileSystemService fs;

		[InjectField]
		IImageService imageService;

		[InjectField]
		IDocumentProvider documentProvider;

		public IDCContainer DC { get; set; }

		public async Task EnsureDocumentIsLoaded(string documentID)
		{
			// A null or empty ID returns at once, and an ID the provider does not know (null
			// result) downloads nothing.
			if (string.IsNullOrEmpty(documentID))
				return;

			var document = documentProvider.Get(documentID);
			if (document != null)
			{
				// Only the "Pdf" type gets an extension, so every other type downloads with an
				// empty suffix, matching the Temp path GetAsync checks.
				var documentType = document.Type == "Pdf" ? ".pdf" : "";
				await DC.Resolve<SyncMobileHelper>().DownloadReceipt(document.ID, documentType);
			}
		}

		public async Task<byte[]> GetAsync(DocumentModel document, bool thumbnail = true, bool doDowload = true)
		{
			var documentType = document.Type == "Pdf" ? ".pdf" : "";
			// Downloads only when the stored file is missing, downloading is allowed and no temp
			// copy exists; for a Pdf with ID 42, the check is on Temp/42.pdf.
			if (!fs.FileExists(document.Filename) && doDowload)
			{
				if (!fs.FileExists($"Temp/{document.ID}{documentType}"))
					await DC.Resolve<SyncMobileHelper>().DownloadReceipt(document.ID, documentType);
			}

			var filename = string.Empty;
			// The stored file is preferred over the temp copy; if neither exists after the
			// download attempt, filename stays empty and the placeholder is returned.
			if (fs.FileExists(document.Filename))
				filename = document.Filename;
			else
			{
				if (fs.FileExists($"Temp/{document.ID}{documentType}"))
					filename = $"Temp/{document.ID}{documentType}";
			}

			if (!string.IsNullOrEmpty(filename))
			{
				// A thumbnail is built from the native path with size argument 300, while the full
				// request returns the file bytes as read.
				return thumbnail ?
					imageService.LoadThumbnail(fs.NativePath(filename), 300) :
					fs.Read(filename);
			}
			else
				return DC.Resolve<IAssetLoaderService>().LoadNoImage();
		}

		/// <summary>
		/// documentType is not used here; the view entry appears first only when onView is given,
		/// so a null onView leaves just the new-trip and delete options, with a cancel entry that
		/// has no action.
		/// </summary>
		internal static ActionSheetConfig CreateMileageOptionsConfig(
					IDCContainer dc,
					string documentType,
					Action onDelete,
					Action onRetake,
					Action onView = null)
		{
			var appMgr = dc.Resolve<IAppManager>();
			var options = new List<ActionSheetOption>();

			if (onView != null)
				options.Add(new ActionSheetOption(appMgr.Translate("VIEW_IMAGE"), onView, AppSettings.Theme == "Dark" ? "ic_search_white.png" : "ic_search.png"));

			options.AddRange(new List<ActionSheetOption>() {
				new ActionSheetOption(appMgr.Translate("TRIP_NEW"), onRetake, "ic_map.png"),
				new ActionSheetOption(appMgr.Translate("DELETE"), onDelete, "ic_delete.png")
			});

			return new ActionSheetConfig()
			{
				Destructive = new ActionSheetOption(appMgr.Translate("CANCEL"), null),
				Title = appMgr.Translate("RECEIPT_SIZE_TITLE"),
				Options = options
			};
		}

		/// <summary>
		/// Options are added in a fixed order (sizes, translate, view, delete), and each action
		/// left null drops its entry.
		/// </summary>
		internal static ActionSheetConfig CreateReceiptOptionsConfig(IDCContainer dc, string documentType, ReceiptActionConfigOptions actions)
		{
			var appMgr = dc.Resolve<IAppManager>();
			var options = new List<ActionSheetOption>();

			if (actions.OnSizeChoozen != null)
			{
				// For "Image" the menu offers Quarter, Half, Full and Hidden; any other type
				// offers only Full and Hidden, each passing that word to OnSizeChoozen.
				if (documentType == "Image")
				{
					options.Add(new ActionSheetOption(appMgr.Translate("RECEIPT_SIZE_QUARTER"), () => { actions.OnSizeChoozen("Quarter"); }, "ic_th_large_info.png"));
					options.Add(new ActionSheetOption(appMgr.Translate("RECEIPT_SIZE_HALF"), () => { actions.OnSizeChoozen("Half"); }, "ic_half_page.png"));
				}
				options.Add(new ActionSheetOption(appMgr.Translate("RECEIPT_SIZE_FULL"), () => { actions.OnSizeChoozen("Full"); }, "ic_full_page.png"));
				options.Add(new ActionSheetOption(appMgr.Translate("RECEIPT_SIZE_HIDDEN"), () => { actions.OnSizeChoozen("Hidden"); }, "ic_ban.png"));
			}

			if (actions.OnTranslate != null)
				options.Add(new ActionSheetOption(appMgr.Translate("TRANSLATE"), actions.OnTranslate, AppSettings.Theme == "Dark" ? "ic_globe_white.png" : "ic_globe.png"));

			if (actions.OnView != null)
				options.Add(new ActionSheetOption(appMgr.Translate("VIEW_IMAGE"), actions.OnView, AppSettings.Theme == "Dark" ? "ic_search_white.png" : "ic_search.png"));

			if (actions.OnDelete != null)
				options.Add(new ActionSheetOption(appMgr.Translate("DELETE"), actions.OnDelete, "ic_delete.png"));

			return new ActionSheetConfig()
			{
				Destructive = new ActionSheetOption(appMgr.Translate("CANCEL"), null),
				Title = appMgr.Translate("RECEIPT_SIZE_TITLE"),
				Options = options
			};
		}

		/// <summary>
		/// Returns null for every PDF, either after alerting that no reader is available or after
		/// starting download-and-share without waiting; only non-PDF documents yield a navigation
		/// parameter.
		/// </summary>
		public ReceiptViewerViewModel.NavigationParameter GetDocumentView(DocumentModel doc)
		{
			if (doc.Type == "Pdf")
			{
				var filename = doc.Filename;
				// The filename is picked before the download below runs, and is checked again
				// once the download has finished.
				if (!fs.FileExists(doc.Filename) && fs.FileExists($"Temp/{doc.ID}.pdf"))
					filename = $"Temp/{doc.ID}.pdf";

				if (!DC.Resolve<ICapability>().PdfReaderAvailable(fs.NativePath(filename)))
				{
					UserDialogs.Instance.Alert(CoreHelper.MobileStrings("UNAVAILABLE_PDF_READER"));
					return null;
				}

				// The continuation runs even when the download task faults, and any exception
				// raised while sharing is traced rather than rethrown.
				GetAsync(doc, false, true).ContinueWith(t =>
				{
					try
					{
						if (!fs.FileExists(filename) && fs.FileExists($"Temp/{doc.ID}.pdf"))
							filename = $"Temp/{doc.ID}.pdf";
						if (!DC.Resolve<IShareService>().SharePDF(filename))
							UserDialogs.Instance.Alert(CoreHelper.MobileStrings("FAILED_TO_OPEN_PDF"));
					}
					catch (Exception ex)
					{
						CoreHelper.Tracer.Error("Echec de la visualisation d'un PDF", ex, "", null);
					}
				});

				return null;
			}
			else
			{
				// A fresh GUID per call gives each viewer its own cache entry; the key is the only
				// thing the parameter carries.
				var key = Guid.NewGuid().ToString();
				TempCache.Push(key, doc);
				return new ViewModels.Expense.ReceiptViewerViewModel.NavigationParameter()
				{
					CacheKey = key
				};
			}
		}

		/// <summary>
		/// PictureHandler calls the local UseOcr with the captured file; OCR runs only when a
		/// report type ID is given.
		/// </summary>
		public void TakeNewPictureWithPerformOcr(Action<DocumentFile, bool> onDone = null, int? expenseReportTypeID = null, Func<PictureMode, Task<bool>> GetPermissionFunc = null)
		{
			var pictureHandler = DC.Resolve<PictureHandler>();
			pictureHandler.TakeNewPicture(PictureContext.Receipt, UseOcr, GetPermissionFunc);

			// Being async void, exceptions here do not reach the caller of
			// TakeNewPictureWithPerformOcr.
			async void UseOcr(DocumentFile documentFile)
			{
				if (expenseReportTypeID.HasValue)
					await PerformOcr(documentFile, expenseReportTypeID.Value, true);

				// Rewinds the stream so onDone reads the file from its start whatever was read
				// during OCR.
				documentFile.File?.Seek(0, System.IO.SeekOrigin.Begin);
				// The flag is true only when OCR is enabled and a type ID was supplied.
				onDone?.Invoke(documentFile, AppSettings.OcrEnabled && expenseReportTypeID.HasValue);
			}
		}

		/// <summary>
		/// The analytics event is sent whether or not OCR is enabled. Failures while starting OCR
		/// or sending the event are swallowed by the empty catch.
		/// </summary>
		public async Task PerformOcr(DocumentFile documentFile, int expenseReportTypeID, bool waitOcrTask)
		{
			Task ocrTask = null;
			try
			{
				await Task.Run(() =>
				{
					if (AppSettings.OcrEnabled)
					{
						CoreHelper.StartOcrProcessing(documentFile, expenseReportTypeID, "");
						ocrTask = CoreHelper.CurrentOcrTask;
					}
					DC.Resolve<IAnalyticsService>().SendEvent("OCR", new Dictionary<string, string>() { { "action", "processing" } });
				}).ConfigureAwait(false);
			}
			catch { }

			// This await is outside the try, so an exception from the OCR task itself does reach
			// the caller; with waitOcrTask false the method returns once OCR has started.
			if (ocrTask != null && waitOcrTask)
				await ocrTask;
		}
	}
}
