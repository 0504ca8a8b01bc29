/*
 * Row for a pending expense, plus a static loader that fills receipt images for a batch of rows.
 * LoadReceipts first marks every row as loading. It then downloads, in one call, the documents not
 * found locally. After that it reads each receipt or falls back to a placeholder image, and raises
 * change notifications so that ShowReceipt updates.
 */
using ZendaNoFramework;
using obsario.Model.Models;
using obsario.Mobile.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using obsario.Services;
using obsario.Model;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Core.ViewModels.Report
{
	public class ExpensePendingItem : obsarioModel
	{
		public ExpensePendingDisplayModel Source { get; set; }

		public int ID { get; set; }
		public string Date { get; set; }
		/// <summary>
		/// Only null hides these, so an empty Date or Description is still shown.
		/// </summary>
		public bool ShowDate => Date != null;

		public string CreationDate { get; set; }

		public string Amount { get; set; }
		public string Description { get; set; }
		public bool ShowDescription => Description != null;
		public string IconGlyph { get; set; }
		public string IconTextColor { get; set; }
		public bool ShowIcon => IconGlyph != null;
		public byte[] Receipt { get; set; }
		/// <summary>
		/// The image stays hidden while the loader runs, even if an older Receipt is still set.
		/// </summary>
		public bool ShowReceipt => Receipt != null && !ReceiptLoading;

		/// <summary>
		/// Shared by all instances. A call that starts while another is running returns at once and
		/// leaves its own items untouched.
		/// </summary>
		private static bool loading = false;
		public bool ReceiptLoading { get; set; }

		public ICommand Open { get; set; }

		public ICommand Delete { get; set; }
		public static async Task LoadReceipts(List<ExpensePendingItem> items)
		{
			if (loading) return;

			loading = true;
			foreach (var i in items)
			{
				i.ReceiptLoading = true;
				i.RaisePropertyChanged(() => i.ReceiptLoading);
			}

			var fileService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();

			// A document counts as missing when neither its Filename nor "Temp/" + ID + Type
			// exists. Rows without a document are skipped here.
			var missingReceipts = items.Where(i => i.Source.Document != null).Where(i => !fileService.FileExists(i.Source.Document.Filename, false) && !fileService.FileExists("Temp/" + i.Source.Document.ID + i.Source.Document.Type, false)).Select(i => i.Source.Document.ID).ToList();

			if (missingReceipts.Any())
			{
				try
				{
					// A download failure is swallowed. The per-item read below then finds the file
					// or falls back to the placeholder.
					await ZendaNo.DefaultContainer.Resolve<SyncMobileHelper>().DownloadReceipts(missingReceipts);
				}
				catch (Exception)
				{

				}
			}
			foreach (var item in items)
			{
				if (item.Source.Document != null)
				{
					try
					{
						item.Receipt = await ZendaNo.DefaultContainer.Resolve<ReceiptHandler>().GetAsync(item.Source.Document);
					}
					catch (Exception)
					{
						// Any failure to read a receipt gives the placeholder image, the same one
						// used for rows with no document.
						item.Receipt = ZendaNo.DefaultContainer.Resolve<IAssetLoaderService>().LoadNoImage();
					}
				}
				else
				{
					item.Receipt = ZendaNo.DefaultContainer.Resolve<IAssetLoaderService>().LoadNoImage();
				}

				item.ReceiptLoading = false;
				item.RaisePropertyChanged(() => item.Receipt);
				item.RaisePropertyChanged(() => item.ReceiptLoading);
				item.RaisePropertyChanged(() => item.ShowReceipt);
			}

			loading = false;
		}
	}
}
