/*
 * Handles a payment method change, the linked card transaction, receipt capture and sizing, and
 * the save of the edited expense, all working on the shared expense, categ, _SelectedPaymentMethod
 * and AxeMakeCommentMandatory state. onPaymentMethodChanged rebuilds the mandatory-comment list,
 * the comment visibility, the reimbursable flags and the accounting account, then refreshes
 * settings, limits and occurrences. Receipts go from onTakePicture to chooseReceiptSize, which
 * hands off to OCR or to the saveNewReceipt overloads; each path that adds or removes a receipt
 * ends in loadReceiptsAsync. saveAsync runs guards and validation, may close early with nothing to
 * save, adjusts the expense, then calls updateModelAndSave, which calls updateModel and
 * expenseManager.Save.
 */
using ZendaNoFramework;
using MvvmCross;
using MvvmCross.Base;
using PropertyChanged;
using Acr.UserDialogs;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Provider;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        #region Methods
        /// <summary>
        /// Clears the alert and additional-receipt flags, optionally syncs the transaction drawer,
        /// then recomputes comment and reimbursable state; refreshReimbursable false keeps the
        /// stored IsReimbursable and manageTransactionLink false leaves the drawer alone.
        /// </summary>
        private void onPaymentMethodChanged(bool refreshReimbursable = true, bool manageTransactionLink = true)
        {
            _PaymentMethodAlert = string.Empty;
            _ShowAdditionalReceipt = false;
            _ShowReceiptCount = false;
            _AdditionalReceipt = false;
            if (manageTransactionLink)
            {
                manageCardTransactionLinkDrawer();
            }

            //On retire tous les AxesValeurs de mode de paiement pour commentaires obligatoires
            //On regarde si l'axe de mode de paiement est ' Make comment mandatory'
            var paymentMethodAxeValeurMandatory = AxeMakeCommentMandatory.FirstOrDefault(r => r.Item1 == paymentMethodAxe?.ID);
            // Removing the earlier entry for the payment method axe before the conditional add
            // below keeps changes of method from piling up entries for that axe.
            if (paymentMethodAxeValeurMandatory != null)
            {
                AxeMakeCommentMandatory.Remove(paymentMethodAxeValeurMandatory);
            }

            //Si le mode de paiement actuel à le flag ' Make comment mandatory'
            //On ajoute cet AxeValeur à la liste des AxesValeurs
            if (_SelectedPaymentMethod?.MakeCommentMandatory == true && paymentMethodAxe != null)
            {
                // Item1 holds the axe ID, which is what the lookup above matches on.
                AxeMakeCommentMandatory.Add(new Tuple<int, AxeValeurModel>(paymentMethodAxe.ID, _SelectedPaymentMethod));
            }

            RaisePropertyChanged(() => AxeMakeCommentMandatory);

            // Any axe value requiring a comment forces the comment visible; otherwise it shows
            // only when the category has a "Comment" axe status that is not "Hidden", and a null
            // categ gives false.
            if (AxeMakeCommentMandatory.Any())
            {
                ShowComment = true;
            }
            else
            {
                var commentAxeStatus = categ?.AxeStatus
                    .FirstOrDefault(st => st.Axe.SpecificCode == "Comment");
                ShowComment = commentAxeStatus != null && commentAxeStatus.Status != "Hidden";
            }


            // This early return also skips the accounting account update, the settings and limits
            // refresh and checkExceedingOrToReimburse.
            if (forceNonReimbursable)
            {
                expense.IsReimbursable = false;
                IsReimbursableEnabled = false;
                return;
            }

            // _SelectedPaymentMethod must be non-null here since its members are read directly.
            // Cases: personal method gives reimbursable and enabled; pro method debiting the
            // company gives not reimbursable and disabled; pro method not debiting the company
            // gives reimbursable and enabled.
            if (expense.ExpenseType == "Expense")
            {
                if (!_SelectedPaymentMethod.IsPro)
                {
                    // Force this value only if asked (to avoid overiding saved value).
                    if (refreshReimbursable)
                    {
                        expense.IsReimbursable = true;
                    }
                }
                else
                {
                    // Force this value only if asked (to avoid overiding saved value).
                    if (refreshReimbursable)
                    {
                        expense.IsReimbursable = !_SelectedPaymentMethod.IsDebitingCompany;
                    }
                }

                if (!_SelectedPaymentMethod.IsPro)
                {
                    IsReimbursableEnabled = true;
                }
                else
                {
                    IsReimbursableEnabled = !_SelectedPaymentMethod.IsDebitingCompany;
                }
                RaisePropertyChanged(() => IsReimbursable);
            }

            // We update the compta account with the one from the payment method, if any. The accounting accounts are not settable from the expense criteria.
            var accountingAccountsExist = categoryAccountingAccounts?.Any() == true;

            // Do it only when needed (if we just changed the method in this screen).
            if ((OldPaymentMethod != null && OldPaymentMethod != _SelectedPaymentMethod) && accountingAccountsExist)
            {
                // Runs only when a previous method exists, differs from the new one, and the
                // category has accounting accounts; the account mapped to the new method's ID
                // wins, else the category's own account is used.
                var accountingAccount = getCategoryAccountingAccountByAxeValeur(_SelectedPaymentMethod?.ID);
                expense.AccountingAccount = !string.IsNullOrEmpty(accountingAccount) ? accountingAccount : categ.AccountingAccount;
            }

            // Refreshes run in this order after reimbursability and account are set, with the
            // exceeding/reimburse check last.
            updatePaymentMethodSettings();
            updateLimits();
            updateMaxOccurences();

            checkExceedingOrToReimburse();

        }

        /// <summary>
        /// Does nothing when card transaction linking is not shown; creates the drawer on first
        /// use, otherwise only pushes the current payment method into it.
        /// </summary>
        private void manageCardTransactionLinkDrawer()
        {
            if (!ShowCardTransactionLinked)
            {
                return;
            }

            if (CardTransactionlinkDrawer == null)
            {
                createTransactionLinkDrawer();
            }
            else
            {
                CardTransactionlinkDrawer.PaymentMethod = SelectedPaymentMethod;
            }
        }

        /// <summary>
        /// Reads categ.AxeStatus directly, so categ must be loaded first. ptOk is true when the
        /// "PaymentMethod" status exists and is either visible or applies its default when hidden.
        /// </summary>
        private async Task loadLinkedTransactionAsync()
        {
            var ptStatus = categ.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == "PaymentMethod");
            var ptOk = ptStatus != null && (ptStatus.Status != "Hidden" || ptStatus.Axe.ApplyDefaultAxeValueIfStatusHidden == true);
            // Parses as notification || (!ShowCardTransactionLinked && ptOk): a notification
            // always returns, otherwise it returns only when linking is hidden and the payment
            // method is usable.
            if (isFromCardTransactionNotification() || !ShowCardTransactionLinked && ptOk)
            {
                return;
            }

            // Only saved expenses look up a linked transaction; a new expense (ID 0) goes straight
            // to creating the drawer.
            if (expense.ID != 0)
            {
                if (Param.cardTransactionPaymentDetail != null)
                {
                    // Writes the backing field and raises the change itself, picking the method
                    // whose ID matches the navigation parameter's detail; no match leaves null.
                    _SelectedPaymentMethod = PaymentMethods.FirstOrDefault(p => p.ID == Param.cardTransactionPaymentDetail.PaymentMethodId);
                    RaisePropertyChanged(() => SelectedPaymentMethod);
                    cardTransactionPaymentDetail = Param.cardTransactionPaymentDetail;
                }
                else
                {
                    // Looks up by the source expense when this one was created from another, else
                    // by its own ID.
                    cardTransactionPaymentDetail = await expenseManager.GetLinkedCardTransactionPaymentDetailAsync(expense.CreatedFromExpenseID ?? expense.ID);
                }

                updateExpenseTransactionLink();
            }

            createTransactionLinkDrawer();
        }

        /// <summary>
        /// Editable only without a linked transaction unique ID; an expense created from another is
        /// further locked when the card transaction manager reports a related payment method for
        /// the source expense ID.
        /// </summary>
        private void updateCanEditPaymentMethod()
        {
            CanEditPaymentMethod = expense.LinkedCardTransactionUniqueId == null;
            if (CanEditPaymentMethod)
            {
                if (expense.CreatedFromExpenseID.HasValue)
                {
                    CanEditPaymentMethod = !cardTransactionManager.GetRelatedPaymentMethodForTransaction(expense.CreatedFromExpenseID.Value).HasValue;
                }
            }
        }

        /// <summary>
        /// Starts a capture with OCR for this expense's report type; the callback passes the file
        /// and the OCR flag on to chooseReceiptSize.
        /// </summary>
        private void onTakePicture()
        {
            tracer.Debug("Take picture from ExpenseEditView");
            DC.Resolve<ReceiptHandler>().TakeNewPictureWithPerformOcr(
                (documentFile, applyOcrResult) => { chooseReceiptSize(documentFile, applyOcrResult); },
                expense.ExpenseReportTypeID,
                GetPermissionFunc);
        }

        /// <summary>
        /// The OCR path is taken only when applyOcrResult is set and the expense is not "PerDiem";
        /// with ocrCancellaction present and OCR enabled the work goes to prepareOcrTasks and no
        /// receipt is saved here, otherwise the file is saved as a receipt.
        /// </summary>
        private void chooseReceiptSize(DocumentFile documentFile, bool applyOcrResult = false)
        {
            if (applyOcrResult && expense.ExpenseType != "PerDiem")
            {
                tracer.Debug("Complete expense with OCR.");
                if (!CoreHelper.CurrentOcrTask.IsCompleted)
                {
                    tracer.Debug("Showing OCR processing toast.");
                    // A 30-second toast shows only while the current OCR task is still running.
                    ocrIndicator = UserDialogs.Instance.ToastOBSARIOCustom(CoreHelper.MobileStrings("OCR_SCANNING"), TimeSpan.FromSeconds(30));
                }
                if (ocrCancellaction != null && AppSettings.OcrEnabled)
                {
                    prepareOcrTasks(ocrCancellaction.Token);
                    return;
                }
            }

            saveNewReceipt(documentFile);
        }

        /// <summary>
        /// Acts on the first receipt only and reads expense.Receipts[0].Document.Type, so at least
        /// one receipt must exist.
        /// </summary>
        private void onShowReceiptSize()
        {
            var optionsConfig = new ReceiptActionConfigOptions()
            {
                OnSizeChoozen = (size) => setReceiptSize(size),
                OnDelete = () => dropReceipt()
            };

            var config = ReceiptHandler.CreateReceiptOptionsConfig(DC, expense.Receipts[0].Document.Type, optionsConfig);
            UserDialogs.Instance.ActionSheet(config);

        }

        private void saveNewReceipt(DocumentFile documentFile)
        {
            // PDFs are always stored at "Full" size; other types take the connected user's default
            // receipt size.
            var size = (documentFile.Type == "Pdf") ? "Full" : connectedUser.DefaultReceiptSize;
            saveNewReceipt(documentFile, size);
        }
        private void saveNewReceipt(DocumentFile documentFile, string size)
        {
            // The document manager builds the stored document from the file; a null result is
            // handled by the overload below.
            var document = DC.Resolve<IDocumentManager>().AddReceipt(documentFile.File, documentFile.Type, "", null, "", documentFile.Source, documentFile.FileName, documentFile.OriginalFileStream, false);
            saveNewReceipt(document, size, documentFile.Type);
        }

        /// <summary>
        /// A null document shows a loading error alert and adds nothing; the receipts list is
        /// reloaded in both cases.
        /// </summary>
        private void saveNewReceipt(DocumentModel doc, string size, string type)
        {
            if (doc != null)
            {
                expense.Receipts.Add(new ReceiptModel
                {
                    Document = doc,
                    Document_ID = doc.ID,
                    ExpenseID = expense.ID,
                    Size = size
                });
            }
            else
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    OkText = obsarioApp.OK,
                    Title = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_LOADING_TITLE_ERROR,
                    Message = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_LOADING_ERROR
                });
            }


            loadReceiptsAsync(false);

        }

        /// <summary>
        /// Only the first receipt's size changes; the ReceiptSize notification makes the view pick
        /// up the new value.
        /// </summary>
        private void setReceiptSize(string size)
        {
            expense.Receipts[0].Size = size;
            RaisePropertyChanged(() => ReceiptSize);
        }

        /// <summary>
        /// Removes the first receipt and reloads the list; like the size options, it needs at least
        /// one receipt.
        /// </summary>
        private void dropReceipt()
        {
            //IL S'AGIT D'UN NOUVEAU RECEIPT DROP
            expense.Receipts.Remove(expense.Receipts[0]);
            loadReceiptsAsync(false);
        }

        /// <summary>
        /// Returns suggestions for the "Description" field matching what the user has typed.
        /// </summary>
        private List<String> onDescriptionQueryChange(string predicate)
        {
            return expenseManager.GetTypeahead("Description", predicate);
        }

        /// <summary>
        /// Guard order: not started returns silently, not editable shows the disabled message, and
        /// a running exchange rate refresh shows a toast; each returns without saving.
        /// </summary>
        private async void saveAsync()
        {
            if (!IsViewModelStarted)
            {
                return;
            }

            if (!Editable)
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    Message = DisabledMessage + "\n" + "\n" + CoreHelper.MobileStrings("CLICK_BACK_TO_EXIT"),
                    OkText = appManager.Translate("OK")
                });
                return;
            }

            if (RefreshingChangeRate)
            {
                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.UPDATING_EXCHANGE_RATE)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorInfo),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            trimExpenseValues();

            try
            {
                // Captured before saving; it decides below whether the mission label is appended
                // for a new expense.
                var toAdd = (expense.ID <= 0);

                tracer.Debug("Enabling validation...");
                // Errors are raised again after enabling validation so the view shows axe errors;
                // only AllErrors.HasAnyRealError blocks here, while updateModelAndSave uses
                // AllErrors.HasWarning to set IsIncomplete.
                base.EnableValidation();
                RaisePropertyChanged(() => AxeSpecificsErrors);
                RaisePropertyChanged(() => AxeSpecificsErrorsMessages);

                // Find error using the extension, because we want all errors for a given property/field.
                var hasErrors = AllErrors.HasAnyRealError();

                // To exit, there is no more errors on the view.
                if (hasErrors)
                {
                    // Do nothing and wait for user to correct the error.
                    return;
                }

                //SI ON S'EST PAS AMUSé A MODIFIER de valeurs et qu'on veut sortir sans rien sauvegarder :)

                if (!IsStateChanged && expense != null && expense.ID != 0)
                {
                    // Closes without saving only if the expense exists, is unchanged, there is no
                    // expense, transaction or pending cache key, no card payment detail parameter,
                    // no report change and saveNeeded is false.
                    if(String.IsNullOrEmpty(Param?.ExpenseCacheKey))
                    {
                        if (String.IsNullOrEmpty(Param?.TransactionCacheKey))
                        {
                            if (String.IsNullOrEmpty(Param?.ExpensePendingCacheKey))
                            {
                                if (Param?.cardTransactionPaymentDetail == null && !reportChanged && !saveNeeded)
                                {
                                    tracer.Debug("Nothing to save");
                                    Close(this); // No need to update, OK to close.
                                    return;
                                }
                            }
                        }
                    }
                }

                //Suppression des anciens messages de validation lors d'une sauvegarde
                if (expense.Messages != null && expense.Messages.Any())
                {
                    // Old validation messages are cleared so that only messages from this save
                    // remain.
                    expense.Messages.Clear();
                }

                // For "Km" categories with no receipt or no calculated map distance, a "Mandatory"
                // or "GmapFullMandatory" receipt status blocks the save with an alert.
                if ((!expense.Receipts.Any() || expense.MileageGoogleMapsDistanceCalculated == null) && categ?.Type == "Km")
                {
                    var mandatoryReceiptAxeStatus = categ.AxeStatus
                        .Any(s => s.Axe.SpecificCode == "Receipt" && (s.Status == "Mandatory" || s.Status == "GmapFullMandatory"));

                    if (mandatoryReceiptAxeStatus)
                    {
                        UserDialogs.Instance.Alert(new AlertConfig
                        {
                            Title = appManager.Translate("VALIDATION_NOT_POSSIBLE"),
                            Message = appManager.Translate("EXPENSE_DISTANCE_GMAPS_LOCKED_VALIDATION_MESSAGE"),
                            OkText = appManager.Translate("OK")
                        });
                        return;
                    }
                }
                if (categ?.Type != "Km")
                {
                    // A calculated map distance is kept only for "Km" categories.
                    expense.MileageGoogleMapsDistanceCalculated = null;
                }

                // Add report reference (GUID received as parameter)

                if (!string.IsNullOrEmpty(Param?.ReportUniqueID))
                {
                    // The report GUID from navigation is turned into the report ID stored on the
                    // expense.
                    expense.ExpenseReportID = mobileManager.GetReportId(Param?.ReportUniqueID);
                }

                // For multiple parents, the complementary axis titled "mission" (any case) adds
                // "Code:SelectedItem" to the comment, on a new line if a comment exists; e.g. code
                // "M1" and item "Lyon" give "M1:Lyon".
                if (multipleParents)
                {
                    var mission = _AxeComplementaires.FirstOrDefault(ac => ac.Title.ToLower() == "mission");
                    if (mission != null)
                    {
                        var axeValeur = axeManager.GetAxeValeur<AxeValeurModel>(mission.Valeur.AxeValeurID.GetValueOrDefault());
                        // Appends for a new expense, or for an existing one only when
                        // renvedorMissionAxeValeurChanged is set.
                        if (toAdd && (mission != null && mission.AxeCombo.AxeHasExtraLabel && axeValeur != null))
                        {
                            var addecho = axeValeur.Code + ":" + mission.AxeCombo.SelectedItem;
                            if (string.IsNullOrEmpty(expense.Comment))
                            {
                                expense.Comment = addecho;
                            }
                            else
                            {
                                expense.Comment = expense.Comment + "\n" + addecho;
                            }
                        }
                        else if (mission != null && mission.AxeCombo.AxeHasExtraLabel && renvedorMissionAxeValeurChanged && axeValeur != null)
                        {
                            var addecho = axeValeur.Code + ":" + mission.AxeCombo.SelectedItem;
                            if (string.IsNullOrEmpty(expense.Comment))
                            {
                                expense.Comment = addecho;
                            }
                            else
                            {
                                expense.Comment = expense.Comment + "\n" + addecho;
                            }
                        }
                    }
                }

                // Update expense from the ViewModel, and save to DB.
                var expenses = updateModelAndSave(expense);
                // A null list comes only from a failed per-diem report change in
                // updateModelAndSave.
                if (expenses == null)
                {
                    // Nothing was saved; the error has already been shown to the user.
                    return;
                }

                RequestSync();

                // The result carries the expense ID and every expense the manager reported as
                // modified.
                var result = new NavigationResult
                {
                    Result = ViewModelResult.Ok,
                    ExpenseID = expense.ID,
                    ModifiedExpenses = expenses
                };
                
                ReturnResult(result);
            }
            catch (Exception ex)
            {
                // Errors other than obsarioException are logged via LogSelf before the common
                // handler shows them.
                if (!(ex is obsarioException))
                    LogSelf();
                CoreHelper.HandleException(ex);
            }
        }
        
        /// <summary>
        /// Copies view state into exp, moves the expense when switchReportId is set, marks it
        /// incomplete on warnings, optionally clears child IDs, saves and returns the manager's
        /// list; null means the report move failed.
        /// </summary>
        private List<ExpenseModel> updateModelAndSave(ExpenseModel exp, bool resetListIds = false)
        {
            tracer.Debug("Saving...");
            var toAdd = (exp.ID <= 0);

            updateModel(exp);
			
            // A per-diem expense is moved by the daily allowance manager first; if that throws,
            // nothing below runs and the report fields stay unchanged. Param must be non-null
            // here.
            if(switchReportId != null)
            {
                if(expense.ExpensePerDiemExpenseID != null)
                {
                    try
                    {
                        dailyAllowanceManager.ChangeExpenseReport(new ExpensePerDiemExpenseIDModel { ID = (int)expense.ExpensePerDiemExpenseID },
                                                                  new ReportIDModel { ID = (int)switchReportId });
                    }
                    catch(Exception ex)
                    {
                        if(!(ex is obsarioException))
                            LogSelf();
                        CoreHelper.HandleException(ex);
                        return null;
                    }
                }
                Param.ReportUniqueID = null;
                expense.ExpenseReportID = switchReportId;
                // The reference is regenerated from the target report so it follows that report's
                // numbering.
                expense.Reference = reportManager.GetNextReference((int)switchReportId);
            }


            exp.IsIncomplete = AllErrors.HasWarning();

            // Clears ID and ExpenseID on every axis value and tax of exp before the save.
            if (resetListIds)
            {
                foreach (var av in exp.ExpensesAxesValeurs)
                {
                    av.ExpenseID = 0;
                    av.ID = 0;
                }

                foreach (var tx in exp.ExpenseTaxes)
                {
                    tx.ExpenseID = 0;
                    tx.ID = 0;
                }
            }

            // For debug.
            tracer.Debug("... manager call ...");
            var expenses = expenseManager.Save(exp);
            tracer.Debug("... done");

            RequestSync();

            // Counts only new expenses and stops at 91: 90 becomes 91, after which the count no
            // longer grows.
            if (toAdd && AppSettings.ExpenseCount < 91)
            {
                AppSettings.ExpenseCount += 1;
            }

            return expenses;
        }

        /// <summary>
        /// CurrencyMultip is -1 and is used to negate advance amounts below.
        /// </summary>
        private void updateModel(ExpenseModel exp)
        {
            int CurrencyMultip = -1;


            //ACCEPTE PAS LES DUPLICATIONS - ON LES SUPPRIME
            if(exp.MealExternalGuests != null)
            {
                // Example: "a,b,,a, " splits to a, b, a and a space; Distinct gives a, b and the
                // space; the whitespace filter leaves "a,b". Distinct runs before trimming, so "
                // a" and "a" both remain.
                var guests = exp.MealExternalGuests.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                   .Distinct()
                                                   .Where(s => !String.IsNullOrWhiteSpace(s.Trim()))
                                                   .ToArray();
                exp.MealExternalGuests = String.Join(",", guests);
            }
            
            if (expense.MealInternalGuests != null)
            {
                var guests = exp.MealInternalGuests.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                   .Distinct()
                                                   .Where(s => !String.IsNullOrWhiteSpace(s.Trim()))
                                                   .ToArray();
                exp.MealInternalGuests = String.Join(",", guests);
            }
            //FIN ACCEPTE PAS LES DUPLICATIONS - ON LES SUPPRIME

            tracer.Debug("... meal guests updated ...");
            // Taken before the filter below so shouldApplyPayment knows whether a payment value
            // was present; paymentMethodAxe must be non-null here.
            var expPM = exp.ExpensesAxesValeurs?.FirstOrDefault(av => av.AxeID == paymentMethodAxe.ID);

            // Keeps only values whose axe is one of _AxeSpecifics; a null list becomes empty so
            // later adds work.
            if (exp.ExpensesAxesValeurs != null)
	            exp.ExpensesAxesValeurs.RemoveAll(av => !_AxeSpecifics.Any(i => i.AxeStatus.AxeID == av.AxeID));
            else
	            exp.ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>();

            // The selected method is written only when shouldApplyPayment allows it and the method
            // belongs to an axe (AxeID above 0).
            if (shouldApplyPayment(categ, paymentMethodAxe, expPM, exp) && _SelectedPaymentMethod != null && _SelectedPaymentMethod.AxeID > 0)
            {
                exp.ExpensesAxesValeurs.Add(new ExpensesAxesValeurModel { AxeID = paymentMethodAxe.ID, AxeValeurID = _SelectedPaymentMethod.ID});
            }

            tracer.Debug("... payment method updated ...");

            // Set complementary axes.
            if (_AxeComplementaires != null)
            {
                // Each complementary axis value is appended as is, with no duplicate check.
                foreach (var axeValeur in _AxeComplementaires)
                {
                    exp.ExpensesAxesValeurs.Add(axeValeur.Valeur);
                }	
            }

            tracer.Debug("... comp axes updated ...");

            // Calculate amount TTC if advance with amount <0
            if (categ?.Type == "Avance")
            {
                // Only positive amounts are negated, e.g. 50 becomes -50 and the calculated
                // reimbursable follows; null, zero or already negative amounts stay the same, so
                // saving again does not flip the sign back.
                if (exp.AmountTTC != null && exp.AmountTTC >0)
                {
                    exp.AmountTTC = exp.AmountTTC * CurrencyMultip;
                    exp.AmountReimbursableCalculated = exp.AmountTTC;
                }
            }
                tracer.Debug("... per diem updated ...");

            // Per-diem specifics are applied only for "PerDiem" categories, while the vehicle ID
            // is updated for every category.
            if (categ?.Type == "PerDiem")
            {
                updatePerDiem(exp);
            }

            updateVehiculeID(exp);
        }

        /// <summary>
        /// The helpers read categ.AxeStatus, so categ must be non-null. Cases: visible gives true;
        /// hidden with default gives true; hidden without default gives true with a linked
        /// transaction or an existing payment value, otherwise false.
        /// </summary>
        private bool shouldApplyPayment(ExpenseCategoryModel categ, AxeModel paymentMethodAxe, ExpensesAxesValeurModel existingPayment, ExpenseModel expense)
        {
            bool withDefaultValue = isPaymentMethodWithDefaultValue(categ, paymentMethodAxe);
            bool hidden = isPaymentMethodHidden(categ, paymentMethodAxe);
            // expense with unique transaction id applies payment method by default
            bool hasLinkedTransaction = expense.LinkedCardTransactionUniqueId != null;
            bool apply = categ != null && ((withDefaultValue || !hidden) || hasLinkedTransaction);

            if (existingPayment != null && hidden && !withDefaultValue)
            {
                apply = true;
            }

            return apply;
        }

        /// <summary>
        /// True when any status for the payment method axe is "Hidden".
        /// </summary>
        private bool isPaymentMethodHidden(ExpenseCategoryModel categ, AxeModel paymentMethodAxe)
        {
            return categ.AxeStatus.Any(st => st.AxeID == paymentMethodAxe.ID && st.Status == "Hidden");
        }

        /// <summary>
        /// True when a status for the payment method axe has an axe that applies its default when
        /// hidden, whatever that status currently is.
        /// </summary>
        private bool isPaymentMethodWithDefaultValue(ExpenseCategoryModel categ, AxeModel paymentMethodAxe)
        {
            return categ.AxeStatus.Any(st => st.AxeID == paymentMethodAxe.ID && st.Axe.ApplyDefaultAxeValueIfStatusHidden == true);
        }
        #endregion
    }
}
