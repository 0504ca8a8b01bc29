/*
 * Fills the expense being edited from its possible sources: a stored expense and its reject
 * metadata, an uploaded receipt document, extra receipt files, a card transaction passed through
 * TempCache, a bank transaction, and a pending expense whose document may be sent to OCR. The
 * loaders write into shared fields (expense, categ, cardTransactionPaymentDetail, saveNeeded) and
 * through bound properties, so the order in which they run decides which values win. OCR runs on
 * CoreHelper.CurrentOcrTask, and continuations attached to it apply results once it ends,
 * disposing the toast held in ocrIndicator. Reimbursable and rebillable defaults come from the
 * category's axe statuses, the selected payment method and the vehicle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using Plugin.Media.Abstractions;
using Humanizer;
using obsario.common.Helpers;
using ZXing;
using Color = System.Drawing.Color;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        #region Expense Loading

        /// <summary>
        /// Returns false when the category has no payment axe status. On a category change, an
        /// expense that already carries linked card transaction detail also returns false, so that
        /// link keeps its payment method. In every other case the answer is
        /// shouldApplyCategPrefill, which is evaluated before the linked-transaction check.
        /// </summary>
        private bool
            hasPaymentMethodCategoryPrefillToApply(bool isCategChange, ExpenseCategoryModel oldCateg, AxeStatusInCategModel asPayment, ExpenseModel expense)
        {
            if (asPayment == null)
                return false;

            var shoudApplyCategoryPaymentMethodPrefill = shouldApplyCategPrefill(isCategChange, oldCateg, asPayment);

            if (isCategChange && expense?.LinkedCardTransactionPaymentDetail != null)
                return false;

            return shoudApplyCategoryPaymentMethodPrefill;
        }

		/// <summary>
		/// Acts only when a document ID was passed in. A found document becomes a new receipt on
		/// the expense, and a missing one only raises an alert, leaving the receipts unchanged.
		/// </summary>
		private void loadReceipt(bool saveNeeded = false)
		{
			//Attach new uploaded receipt
			if (!string.IsNullOrEmpty(Param.DocumentID))
			{
				var dm = DC.Resolve<IDocumentManager>();
                var connectedUser = DC.Resolve<ConnectedUser>();
				var doc = dm.Get(Param.DocumentID);
                if (doc != null)
                {
					if (connectedUser == null)
						tracer.Warning("...user is null");

                    // The connected user's default receipt size is used when that user resolves,
                    // and the context user's default is the fallback.
                    var defaultReceiptSize = connectedUser?.DefaultReceiptSize 
                                             ?? CoreHelper.Context.Me.DefaultReceiptSize;

					// PDFs are always shown at Full size unless the default is Hidden, whatever
					// smaller size the user chose.
					if (doc.Type == DocumentTypes.Pdf.ToString() && defaultReceiptSize != ReceiptSizes.Hidden.ToString())
						defaultReceiptSize = ReceiptSizes.Full.ToString();

					tracer.Debug("add receipt");

					expense.Receipts.Add(
						new ReceiptModel
						{
							Document = doc,
							Document_ID = Param.DocumentID,
							ExpenseID = expense.ID,
							Size = defaultReceiptSize,
						}
					);
					// The flag is assigned, not OR-ed, so a call with the default false clears a
					// pending save request set earlier.
					this.saveNeeded = saveNeeded;
				}
                else
                {   // Should never happen, but the user experience would surely be horrible if it somehow occurred
                    UserDialogs.Instance.Alert(new AlertConfig
                    {
						OkText = obsarioApp.OK,
                        Title = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_LOADING_TITLE_ERROR,
						Message = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_LOADING_ERROR,
					});
                }
			}
		}

        /// <summary>
        /// Builds the drawer once and returns early on later calls, so it keeps the state it was
        /// built with. Call it only after cardTransactionPaymentDetail and SelectedPaymentMethod
        /// are set.
        /// </summary>
        private void createTransactionLinkDrawer()
        {
            if (CardTransactionlinkDrawer != null)
                return;

			CardTransactionlinkDrawer = 
                new CardTransactionLinkDrawer(context, navigationService,
                                              appManager,
                                              connectedUser, 
											  expense.AffectedUserID, 
                                              cardTransactionPaymentDetail,
                                              SelectedPaymentMethod);

            var hasTransaction = cardTransactionPaymentDetail != null;

			CardTransactionlinkDrawer.HasTransaction = hasTransaction;

			// The unlink action needs an existing transaction, an unsubmitted report and an
			// expense that is not a split child. The linker needs only the last two.
			CardTransactionlinkDrawer.ShowDeleteCardTransactionLink = hasTransaction 
                                                                            && !Param.ReportSubmited
                                                                            && !expense.IsChildSplitExpense;

			CardTransactionlinkDrawer.ShowCardTransactionLinker = !Param.ReportSubmited && !expense.IsChildSplitExpense;


			// manage card transaction linking
			CardTransactionlinkDrawer.LinkDone += (sender, cardPaymentDetail) =>
			{
				// The detail is stored before updateExpenseTransactionLink, which reads it. The
				// payment method is then matched by ID and becomes null if no method matches.
				cardTransactionPaymentDetail = cardPaymentDetail;
                updateExpenseTransactionLink();

				//apply payment method 
                SelectedPaymentMethod = PaymentMethods.FirstOrDefault(p => p.ID == cardPaymentDetail.PaymentMethodId);

				saveNeeded = true;
			};

			CardTransactionlinkDrawer.DeleteLinkDone += (sender, e) =>
			{
				// Writes the literal marker "remove" as the linked ID and re-enables payment
				// method editing directly rather than through updateCanEditPaymentMethod.
				expense.LinkedCardTransactionUniqueId = "remove";
				CanEditPaymentMethod = true;
                cardTransactionPaymentDetail = null;

				saveNeeded = true;
			};
		}

        private void loadExistingExpenseAndMetadatas()
        {
            // Looks the expense up by ID first and by unique ID only when that fails. Metadatas
            // are still fetched by Param.ExpenseID either way.
            expense = expenseManager.GetExpense(Param.ExpenseID);

            if (expense == null)
            {
                if (!string.IsNullOrEmpty(Param?.ExpenseUniqueID))
                {
                    expense = expenseManager.GetExpense(Param.ExpenseUniqueID);
                }
            }

            metadatas = expenseManager.GetMetadatas(Param.ExpenseID);

            var rejectComment = metadatas.Find(m => m.Key == "RejectComment")?.Value;

			var rejectDateString = metadatas.Find(m => m.Key == "RejectDate")?.Value;


			// The reject date must match this exact day-first, 24-hour pattern under French
			// culture, or no reject text is built.
			var formats = new[] { "dd/MM/yyyy HH:mm:ss" };

            var success =
				DateTime.TryParseExact(rejectDateString,
										formats,
										new CultureInfo("fr"),
										DateTimeStyles.None,
										out var parsedRejectDate);

            // _RejectComment is set only when the date parses. A reject comment without a valid
            // date leaves it untouched.
            if (!string.IsNullOrEmpty(rejectDateString) && success)
            {
                _RejectComment = string.Format(MobileStrings.EXPENSE_REJECTED_DATE_REASON,
                                            parsedRejectDate.ToString(CoreHelper.Context.Me.DateFormat),
                                            rejectComment);
            }
        }

        /// <summary>
        /// Runs only when the view was opened from a card transaction notification, meaning a
        /// payment-received key is present.
        /// </summary>
        private void applyPaymentReceivedDataIfNeeded()
        {
            if (!isFromCardTransactionNotification())
                return;

            // Pulls the detail and then clears the key, so the cached entry is consumed by this
            // one load.
            cardTransactionPaymentDetail = TempCache.Pull<CardTransactionPaymentDetail>(Param.PaymentReceivedKey);
            TempCache.ClearForKey(Param.PaymentReceivedKey);

			saveNeeded = true;

			// Links the transaction before copying its values, so CanEditPaymentMethod is
			// refreshed first.
			updateExpenseTransactionLink();

            //card transaction details
            ExpenseDate = cardTransactionPaymentDetail.ValueDate;

			if (string.IsNullOrEmpty(Description))
				Description = cardTransactionPaymentDetail.MerchantInfo;

            // The card amount is skipped for forfeit categories. A null category compares unequal,
            // so the amount is applied.
            if(categ?.LimitOrForfeitOrNone != obsario.Model.Enum.LimitTypes.Forfeit.ToString())
                AmountTTC = cardTransactionPaymentDetail.OriginalAmount.ToString();

            
            // The currency is matched by ID, and its sigle is copied onto the detail; both become
            // null when no currency matches.
            var cardSourceCurrency = Devises.FirstOrDefault(d => d.ID == cardTransactionPaymentDetail.OriginalCurrencyId);
			cardTransactionPaymentDetail.OriginalSigle = cardSourceCurrency?.Sigle;
            SelectedDevise = cardSourceCurrency;

			// A payment method ID of zero means none, and the current selection is kept.
			if (cardTransactionPaymentDetail.PaymentMethodId != 0)
                SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID == cardTransactionPaymentDetail.PaymentMethodId);

            // Created last, so the drawer receives the transaction and payment method just set.
            createTransactionLinkDrawer();
		}

        /// <summary>
        /// Split child expenses keep their own linked unique ID but still receive the detail
        /// object. The payment method editability is then recomputed from the new link.
        /// </summary>
        private void updateExpenseTransactionLink()
        {
            if (!expense.IsChildSplitExpense)
                expense.LinkedCardTransactionUniqueId = cardTransactionPaymentDetail?.UniqueId;

            expense.LinkedCardTransactionPaymentDetail = cardTransactionPaymentDetail;

            updateCanEditPaymentMethod();
		}

        private bool isFromCardTransactionNotification() => !string.IsNullOrWhiteSpace(Param.PaymentReceivedKey);

        private void handleAdditionalReceipts(List<string> additionalReceipts)
        {
            try
            {
                // An exception on any path stops the remaining files. Receipts already saved stay
                // saved, and the error goes to HandleException.
                foreach (var receiptPath in additionalReceipts)
                {
                    using (var stream = new MemoryStream(fileSystem.Read(receiptPath, true)))
                    {
                        // The extension check is ordinal-case-sensitive, so a path ending in
                        // ".PDF" is treated as an image.
                        var documentType = receiptPath.EndsWith(".pdf") 
                                            ? DocumentTypes.Pdf 
                                            : DocumentTypes.Image;

						var file = new DocumentFile(stream, documentType.ToString(), "Gallery");

                        saveNewReceipt(file);
                        
                        file.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.HandleException();
            }
        }
        #endregion

        #region Bank Trans Loading / OCR loading

        /// <summary>
        /// Uses the default rebillable value of the first axe status with the rebillable code. It
        /// is false when there is no category, no such axe or no value.
        /// </summary>
        private bool isCategoryRebillableByDefault() => 
                categ?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeTypes.RebillableCode)?.DefaultRebillableValue ?? false;

		/// <summary>
		/// The first item is the reimbursable default, or null when no rule decides. applyOut is
		/// true only when the category forces its reimbursable value. A forced value always yields
		/// (false, true). With a payment axe, payment method and affected user all present, a
		/// hidden axe on category change yields true only for non-Time expenses whose method and
		/// vehicle are reimbursable. Otherwise a non-reimbursable method yields (false, false).
		/// </summary>
		private (bool? isReimbursable, bool applyOut) isReimbursableByDefault(bool isCategChange)
        {
            var reimbursableAxe = categ?.AxeStatus.FirstOrDefault(i => i.Axe.SpecificCode == "Reimbursable");

            if (reimbursableAxe != null)
            {
				if (reimbursableAxe.ForcedReimbursableValue == true)
                    return (false, true);

                if (paymentMethodAxe != null && SelectedPaymentMethod != null && affectedUser != null)
                {
                    if (isCategChange && reimbursableAxe.Status == "Hidden") //Recompute when categorie changed if rules apply
                        return expense.ExpenseType != "Time" && isPaymentMethodReimbursable() && isVehicleReimbursable()
                             ? (true, false)
                             : (false, false);

                    else if (!isPaymentMethodReimbursable())
                        return (false, false);
                }
            }

            return (null, false);
		}

		/// <summary>
		/// Reimbursable when there is no vehicle or the vehicle is personal. A company vehicle is
		/// reimbursable unless the category type is Km.
		/// </summary>
		private bool isVehicleReimbursable()
		{
            VehiculeModel vehicle;
			var vehicleId = getCurrentVehicleID();

            vehicle = vehicleId != null ? vehicleManager.Get(vehicleId.Value) : null;

            // For example, a company vehicle on a Km category returns false, and the same vehicle
            // on a Fuel category returns true.
            return vehicle is null 
                                || vehicle.IsVehiculePerso 
				                || (!vehicle.IsVehiculePerso && categ.Type != "Km");
		}

        /// <summary>
        /// Not reimbursable only when the method is both pro and debiting the company. Km
        /// categories and a missing method always count as reimbursable, and a pro card that does
        /// not debit the company also counts as reimbursable.
        /// </summary>
        private bool isPaymentMethodReimbursable() =>
             SelectedPaymentMethod is null || categ?.Type == "Km"
                                            || !(SelectedPaymentMethod.IsPro 
                                            && SelectedPaymentMethod.IsDebitingCompany);

		/// <summary>
		/// The fuel vehicle wins over the mileage vehicle, which wins over the axe vehicle. The axe
		/// vehicle is ignored for Parking and Toll categories.
		/// </summary>
		private int? getCurrentVehicleID()
        {
			if (expense.FuelVehiculeID != null)
				return (int)expense.FuelVehiculeID;

			if (expense.MileageVehiculeID != null)
				return (int)expense.MileageVehiculeID;

			if (expense.AxeVehiculeID != null && categ.Type != "Parking" && categ.Type != "Toll")
				return (int)expense.AxeVehiculeID;

			return null;
		}

		private void loadTemplate()
        {
            // Only pending expenses, such as OCR or forwarded receipts, identified by a cache key,
            // are handled here.
            if (!string.IsNullOrEmpty(Param.ExpensePendingCacheKey))  // Expense Pending, OCR
			{
				var pending = TempCache.Pull<ExpensePendingDisplayModel>(Param.ExpensePendingCacheKey);
                expense.ExpensePendingID = pending.ID;

				Task<SmartScanResult> ocrTask = null;

				var reportTypes = DC.Resolve<IReportTypeProvider>().GetList(true);

                // OCR starts only when it is enabled, not already used, the pending item has a
                // document and more than one report type exists. Android PDFs are excluded.
                if (AppSettings.OcrEnabled && !useOcr && pending.Document != null && reportTypes.Count > 1)
				{
					//Check if the sender is email and the source file is a pdf. If it is so we don't need ocr
					if(!(context.Platform == obsarioPlatform.Android && pending.Document.Type == DocumentTypes.Pdf.ToString()))
					{ 
					var memoryStream = new MemoryStream();
					byte[] fileBytes = null;
					// The file is read from its stored name, or from that name with ".pdf"
					// appended. When neither exists, no OCR starts.
					if (fileSystem.FileExists(pending.Document.Filename))
						fileBytes = fileSystem.Read(pending.Document.Filename);
					else if (fileSystem.FileExists(pending.Document.Filename + ".pdf"))
						fileBytes = fileSystem.Read(pending.Document.Filename + ".pdf");

						if (fileBytes != null)
						{
							memoryStream.Write(fileBytes, 0, fileBytes.Count());

							// Writing leaves the position at the end, so the stream is rewound to
							// make the OCR read from the first byte.
							if (memoryStream.CanSeek)
								memoryStream.Seek(0, SeekOrigin.Begin);



							CoreHelper.StartOcrProcessing(new DocumentFile(memoryStream,
																pending.Document.Type,
																pending.Document.Source),
														  categ.ExpenseReportTypeID,
														  pending.Document.ID);

							// The started task is read back from CoreHelper, where
							// StartOcrProcessing leaves it.
							ocrTask = CoreHelper.CurrentOcrTask;

							//Show scan in progress message/toast
							ocrIndicator = CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance,
							CoreHelper.MobileStrings("OCR_SCANNING"), TimeSpan.FromSeconds(30));
						}
					}
				}

				var taxes = new OcrTaxes();
				pending.Taxes?.ForEach(t => taxes.Add(t.Rate, t.Amount));

                // The result is built from the pending data. An amount of -12.50 becomes 12.50, a
                // null amount becomes 0, and a missing date becomes today. Currency is kept only
                // if its code is in Devises.
                var result = new SmartScanResult
                {
                    AmountTTC = Math.Abs(pending.AmountTTC ?? 0),
                    Date = pending.Date ?? DateTime.Today,
                    Currency = Devises.FirstOrDefault(d => d.Code == pending.Currency)?.Code,
                    Description = pending.Description,
                    Taxes = taxes,
                    DocumentID = pending.Document?.ID,
                    HotelTaxAmount = pending.HotelTaxAmount,
                    TipAmount = pending.TipAmount,
                    HotelNights = pending.HotelNights,
                    FuelVolume = pending.FuelVolume,
                    Success = true,
                };

				if (ocrTask != null)
				{
					// The continuation runs however the OCR task ends, unless ocrCancellaction is
					// cancelled, and it applies the result built from pending data. On Android it
					// runs on the main thread.
					CoreHelper.CurrentOcrTask?.ContinueWith(task => {
						if (context.Platform == obsarioPlatform.Android)
							InvokeOnMainThread(() => { applyOcrResult(result, true); });
						else
							applyOcrResult(result, true);
					}, ocrCancellaction.Token);
					// This path returns before saveNeeded is set, and only the immediate path
					// below sets it.
					return;
				}
				else
				{
					if (context.Platform == obsarioPlatform.Android)
						InvokeOnMainThread(() => { applyOcrResult(result, true); });
					else
						applyOcrResult(result, true);
				}
				saveNeeded = true;
			}
		}

        /// <summary>
        /// Returns null when the view is not current after one 750 ms wait, when cancelled, or when
        /// the OCR task faulted or was cancelled. A cancel during the wait throws instead of
        /// returning.
        /// </summary>
        private SmartScanResult onOcrTemplateResultAvailable(CancellationToken token)
        {
			// indicator replaced by the process bar in the cell taking pictureù
			ocrIndicator?.Dispose();
			ocrIndicator = null;

            // Noob proofing
            if (BaseViewModel.CurrentViewModel != this)
            {
                tracer.Debug("CurrentViewModel is null, waiting a little before applying OCR results.");
                Task.Delay(750, token).Wait(token);

                if (BaseViewModel.CurrentViewModel != this)
                    return null;
            }

            if (token.IsCancellationRequested)
                return null;

			var ocrATask = CoreHelper.CurrentOcrTask;

			if (ocrATask.IsFaulted || ocrATask.IsCanceled)
			{
				return null;
			}

			// Result blocks if the task is still running.
			return ocrATask.Result;
        }

		private void applyTransaction(BankTransactionModel trans)
		{
            int sign = 1;

			// The original amount is used over the account amount, as an absolute value, and only
			// when Amount is present.
			if(trans.Amount != null)
				AmountTTC = (Math.Abs(trans.OriginalAmount ?? trans.Amount.Value)).ToString();

			// A missing transaction date becomes default(DateTime).
			ExpenseDate = trans.ExpenseDate ?? default;
			SelectedDevise = getExpenseDevise(trans.OriginalDeviseID ?? trans.DeviseID);


			decimal? importedDeviseConvRate = null;
			// The imported rate is the inverse of the company rate: a company rate of 0.8 gives
			// 1.25. Failing that, it is the bank account amount over the transaction amount, so
			// 110 over 100 gives 1.1. Both are fixed to 10 decimals, and sign is always 1.
			if (trans.CompanyDeviseConvRate != null && trans.CompanyDeviseConvRate != 0)
				importedDeviseConvRate = DecimalHelper.Fix((sign) / (trans.CompanyDeviseConvRate), 10);

			else if (trans.BankAccountAmount != null && trans.TransactionAmount != 0)
				importedDeviseConvRate = DecimalHelper.Fix(trans.BankAccountAmount / trans.TransactionAmount, 10);

			if(importedDeviseConvRate != null)
			{ 
                expense.ImputCompanyDeviseConvRate = importedDeviseConvRate;

                // When the user currency is the imputed company currency, the user rate mirrors
                // the imported rate.
                if(expense.UserDeviseID == expense.ImputCompanyDeviseID)
                    expense.UserDeviseConvRate = expense.ImputCompanyDeviseConvRate;
			}

            // The transaction comment fills the description only when the expense has none.
            if(string.IsNullOrEmpty(expense.Description))
                Description = trans.Comment;
		}

		#endregion
		private void onIsAbroadExpenseChange()
        {
            // Switching the abroad state re-runs the no-tax rule.
            applyNoTax();
		}
		private void prepareOcrTasks(CancellationToken token)
		{
			// ReceiptLoading stays true until onOcrResultAvailable clears it.
			ReceiptLoading = true;

			// OCR in progress indicator
			tracer.Debug("Showing OCR image spinner.");

            // While the toast is still shown, this method re-runs itself every 5 seconds until the
            // token is cancelled. Each run attaches another continuation to the current OCR task.
            if (ocrIndicator != null)
            {
                Task.Delay(5000, token)
                    .ContinueWith(
                                  (task) => {
                                    if (!task.IsCanceled)
                                         prepareOcrTasks(token);    // Safeguard in case the OCR is taking too much time
                                  }, token);
            }

			var ocrATask = CoreHelper.CurrentOcrTask;

			if (ocrATask != null)
			{
				// The continuation is skipped if the token is cancelled before the task ends.
				ocrATask.ContinueWith(
						task => {
							onOcrResultAvailable(token);
						}, token
					);
			}
		}

		private void onOcrResultAvailable(CancellationToken token)
		{
			// indicator replaced by the process bar in the cell taking pictureù
			ocrIndicator?.Dispose();
			ocrIndicator = null;

			// A cancellation only clears the loading state; nothing is applied.
			if (token.IsCancellationRequested)
			{
				ReceiptLoading = false;
				return;
			}

			Task<SmartScanResult> ocrTask = null;
			if (CoreHelper.CurrentOcrTask != null)
			{
				ocrTask = CoreHelper.CurrentOcrTask;

				if (ocrTask.IsFaulted || ocrTask.IsCanceled)
				{
					// A failed or cancelled OCR is reported to analytics, and faults are logged
					// locally and remotely.
					DC.Resolve<IAnalyticsService>()
						.SendEvent("OCR", CustomAnalytics.CreateActionParam("faulted"));

					if (ocrTask.IsFaulted)
					{
						// Returning true marks every inner exception handled, so the
						// AggregateException is not rethrown.
						ocrTask.Exception.Handle(ex => {
							tracer.Error(ex);
							RemoteLogging.Error(ex);
							return true;
						});
					}

					//Show spinner toast red cross image error !!
					Color color = CoreHelper.FromHex(CoreHelper.ColorDanger);
					string message = CoreHelper.MobileStrings("OCR_SCAN_FAILED");

					// A red toast shows for 2.5 seconds and the loading state ends without
					// applying any result.
					CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance, new ToastConfig(message)
					{
						BackgroundColor = (Color?)color,
						Duration = TimeSpan.FromMilliseconds(2500)
					});

					ReceiptLoading = false;
					return;
				}
			}

			// Result is read on success, or when no OCR task exists.
			var ocrResult = ocrTask.Result;

			applyOcrResult(ocrResult);
		}

		private void handleOcrException(SmartScanResult ocrResult)
		{
			// Results with no exception, or with one already marked handled, show nothing.
			if (ocrResult.Exception == null) return;

			if (ocrResult.Exception.Handled) return;


			Color color = CoreHelper.FromHex(CoreHelper.ColorDanger);

			// The message always appears as a red toast for 4 seconds.
			CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance, new ToastConfig(ocrResult.Exception.Message)
            {
                BackgroundColor = (Color?)color,
                Duration = TimeSpan.FromMilliseconds(4000)
            });

			// Errors carrying an error code stop at the toast, and only uncoded errors also open a
			// blocking alert.
			if (!string.IsNullOrEmpty(ocrResult.Exception.ErrorCode)) return;

			UserDialogs.Instance.Alert(new AlertConfig
			{
                Message = ocrResult.Exception.Message,
                OkText = appManager.Translate("OK")
			});
		}
	}
}
