/*
 * Merges a smart-scan (OCR) result into the expense being edited, builds a new expense with
 * defaults, loads the currency list and decides whether the editor may close. applyOcrResult first
 * attaches the scanned document as a receipt, then copies every OCR value onto the expense's Ocr*
 * properties, and then fills only the visible form fields that are still empty or at their
 * default, marking each filled field with ColorInfo. The isExpensePending flag sends pending
 * expenses down the same path but skips analytics, tutorials, help screens and toasts.
 * createNewExpense relies on categ, connectedUser, company and currentTaxe being loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using obsario.Mobile.Core.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Resources;
using MvvmCross;
using Humanizer;
using System.Diagnostics;
using ZendaNoFramework;
using Newtonsoft.Json;
using System.Diagnostics.Contracts;
using Newtonsoft.Json.Linq;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        private void applyOcrResult(SmartScanResult ocrResult, bool isExpensePending = false)
        {
            tracer.Debug(isExpensePending ? "Applying Expense Pending." : "Applying OCR results.");
			// A receipt is attached only when the drawer is shown, the scan returned a document ID
			// and the expense has no receipt yet, so a repeated scan does not stack a second
			// receipt.
			if (ShowReceiptDrawer && !string.IsNullOrEmpty(ocrResult.DocumentID) && !expense.Receipts.Any())
            {
				var documentManager = DC.Resolve<IDocumentManager>();
				var me = DC.Resolve<obsario.Provider.ConnectedUser>();

                DocumentModel document = documentManager.Get(ocrResult.DocumentID);
                if (document is not null)
                {
					// Falls back to the context's user when the resolved connected user is null.
					var defaultReceiptSize = me?.DefaultReceiptSize ?? CoreHelper.Context.Me.DefaultReceiptSize;
					// PDF documents are forced to full size unless the user's default hides
					// receipts.
					if (document.Type == "Pdf" && defaultReceiptSize != "Hidden")
						defaultReceiptSize = "Full";

					expense.Receipts.Add(new ReceiptModel
					{
						Document = document,
						Document_ID = ocrResult.DocumentID,
						ExpenseID = expense.ID,
						Size = defaultReceiptSize
					});
                }
                else
                    UserDialogs.Instance.Alert(new AlertConfig() { OkText = obsarioApp.OK, Title = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_LOADING_TITLE_ERROR, Message = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_LOADING_ERROR });

                // The receipt list is reloaded after either branch, whether the receipt was added
                // or the error alert was shown.
                loadReceiptsAsync(false);
            }

            // Cleared before the failure return so the loading state also ends when the scan
            // failed.
            ReceiptLoading = false;

            // Failure handling applies only to real scans; a pending expense always continues to
            // the field mapping.
            if (!isExpensePending && !ocrResult.Success)
            {
                DC.Resolve<telveTor.MvvmCross.MvxPlugins.Analytics.IAnalyticsService>()
                    .SendEvent("OCR", CustomAnalytics.CreateActionParam("exception"));
                handleOcrException(ocrResult);

                return;
            }
            // The raw OCR values are stored on the expense even when the matching form fields are
            // not filled below.
            expense.OcrAmountTTC = ocrResult.AmountTTC;
            // An empty OCR currency keeps whatever currency was stored before.
            if (!string.IsNullOrEmpty(ocrResult.Currency))
            {
                expense.OcrCurrency = ocrResult.Currency;
            }
            expense.OcrDate = ocrResult.Date;
            expense.OcrFuelVolume = ocrResult.FuelVolume;
            expense.OcrHotelNights = ocrResult.HotelNights;
            expense.OcrHotelTaxAmount = ocrResult.HotelTaxAmount;
            expense.OcrTipAmount = ocrResult.TipAmount;
            expense.OcrSiren = ocrResult.Siren;
            expense.OcrSiret = ocrResult.Siret;
            expense.OcrTvaIntra = ocrResult.VatNumber;
            expense.OcrFuelType = ocrResult.FuelType;
            expense.OcrExpenseTime = ocrResult.ExpenseTime;
            expense.OcrDescription = ocrResult.Description;
            if (ocrResult.Taxes is not null)
            {
                // Taxes and categories are kept as JSON strings on the expense.
                expense.OcrTaxes = JsonConvert.SerializeObject(ocrResult.Taxes);
            }
			if (ocrResult.ExpenseCategories is not null)
			{
				expense.OcrExpenseCategories = JsonConvert.SerializeObject(ocrResult.ExpenseCategories);
			}
			// True when AmountCalculated is null or false, meaning the amount was read from the
			// receipt rather than computed.
			expense.OcrAmountRead = !ocrResult.AmountCalculated.GetValueOrDefault(false);

			// The date is replaced only when it is unset, default or today, which is the value
			// createNewExpense gives a new expense, so a date the user picked is kept; per-diem
			// expenses keep their own date.
			if (ShowDate && 
                (!ExpenseDate.HasValue || ExpenseDate.Value.Date == default || ExpenseDate.Value.Date == DateTime.Today)
                && ocrResult.Date.HasValue  && expense?.ExpenseType != "PerDiem")
            {
                ExpenseDate = ocrResult.Date.Value;
                DateTextColor = CoreHelper.ColorInfo;
                if (!isExpensePending) DC.Resolve<telveTor.MvvmCross.MvxPlugins.Analytics.IAnalyticsService>()
                            .SendEvent("OCR", CustomAnalytics.CreateActionParam("success.date"));
            }

            // case when the OCR takes more time than the options, don't put the amount
            var useTutoAlert = true;
            // The amount is filled only when the field is empty, the OCR amount is positive, the
            // category is not a forfeit and the expense is not a per-diem.
            if (ShowAmount && string.IsNullOrEmpty(AmountTTC) && ocrResult?.AmountTTC > 0 && categ?.LimitOrForfeitOrNone != "Forfeit" && expense?.ExpenseType != "PerDiem")
            {
                AmountTTC = ocrResult.AmountTTC.ToString();
                AmountTextColor = CoreHelper.ColorInfo;
                if (!isExpensePending)
                {
                    DC.Resolve<telveTor.MvvmCross.MvxPlugins.Analytics.IAnalyticsService>()
                        .SendEvent("OCR", CustomAnalytics.CreateActionParam("success.amount"));

                    // On the first successful amount, the tutorial is shown after 150 ms on a
                    // continuation, and the success toast below is suppressed.
                    if (!AppSettings.IsTutoOcrDoneShown)
                    {
                        useTutoAlert = false;
                        Task.Delay(150).ContinueWith(t =>
                        {
                            AppSettings.IsTutoOcrDoneShown = true;
                            ViewCommand?.Invoke("Show_TutoOcrDone");
                        });
                    }
                }
            }
            else if (!isExpensePending)
            {
                // The compound assignment increments the stored counter and yields the new value;
                // the help page opens only when it reaches 1 or 10 (0→1 shows it, 1→2 does not).
                var nbOcrFail = AppSettings.OcrFailureCount += 1;
                if (nbOcrFail == 1 || nbOcrFail == 10)
                {
                    useTutoAlert = false;
                    this.ShowViewModel<OcrHelpViewModel>();
                }
            }

            if (!isExpensePending && useTutoAlert)
            {
                // A green toast is shown when a date or a positive amount was read; otherwise a
                // danger-coloured "no result" toast is shown.
                if (ocrResult?.Date is not null || ocrResult?.AmountTTC > 0)
                {
                    var tConfSucess = CoreHelper.FromHex(CoreHelper.ColorSuccess);

                    var sucesssMessage = CoreHelper.MobileStrings("OCR_SCAN_DONE");
                    CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance, new ToastConfig(sucesssMessage)
                    {
                        BackgroundColor = tConfSucess,
                        Duration = TimeSpan.FromMilliseconds(2500)
                    });
                }
                else
                {
                    var tConfError = CoreHelper.FromHex(CoreHelper.ColorDanger);

                    var errorMessage = CoreHelper.MobileStrings("OCR_SCAN_DONE_NO_RESULT");
                    CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance, new ToastConfig(errorMessage)
                    {
                        BackgroundColor = tConfError,
                        Duration = TimeSpan.FromMilliseconds(2500)
                    });
                }
            }

            // Snapshot used after applyNoTax to tell whether the tax description changed.
            var previousTaxDesc = TaxDescription;
            // Traced case by case: with no auto-calculation ID, OCR taxes always apply; with an ID
            // and zero tax types they apply; with an ID and several tax types they apply only when
            // OCR found at least two taxes; with an ID and exactly one tax type they never apply.
            if (ShowTax && currentTaxe.Activated && (!categ.TaxAutoCalculationID.HasValue ||
                    categ.TaxTypes.Count > 1 || !categ.TaxTypes.Any()) &&
                ocrResult.Taxes?.Any() == true && (!categ.TaxAutoCalculationID.HasValue ||
                    categ.TaxTypes.Count <= 1 || ocrResult.Taxes.Count >= 2))
            {
                foreach (var tax in ocrResult.Taxes)
                {
                    // OCR rates are percentages and stored rates are fractions (20 becomes 0.2); a
                    // line with the same rate is updated instead of duplicated.
                    var exptax = expense.ExpenseTaxes?.FirstOrDefault(et => et.Rate == tax.Rate / 100);
                    if (exptax is null)
                    {
                        exptax = new ExpenseTaxeModel();
                        expense.ExpenseTaxes.Add(exptax);

                        exptax.Rate = tax.Rate / 100;
                    }
                    exptax.Amount = tax.Amount;
                }
                updateTaxeDescription();
                TaxeTextColor = CoreHelper.ColorInfo;
            }

            // Runs whether or not OCR taxes were applied.
            applyNoTax();
            // An unchanged description resets the colour to normal text, which is ColorInfo on the
            // dark theme and black otherwise.
            if (previousTaxDesc == TaxDescription) 
                TaxeTextColor = AppSettings.Theme == "Dark" ? CoreHelper.ColorInfo : CoreHelper.ColorBlack;

            // Currency is left alone for forfeit amounts and per-diem expenses.
            if (!string.IsNullOrEmpty(ocrResult.Currency) && !forfeitAmount.HasValue && expense?.ExpenseType != "PerDiem")
            {
                // The user's currency matches by symbol or code; the company check comes after it,
                // so the company currency wins when both match.
                if (ocrResult.Currency == userDevise.Sigle || ocrResult.Currency == userDevise.Code)
                {
                    SelectedDevise = Devises.FirstOrDefault(d => d.ID == userDevise.ID);
                }

                if (ocrResult.Currency == companyDevise.Sigle || ocrResult.Currency == companyDevise.Code)
                {
                    SelectedDevise = Devises.FirstOrDefault(d => d.ID == companyDevise.ID);
                }
                else if (ocrResult.Currency != userDevise.Sigle && ocrResult.Currency != userDevise.Code)
                {
                    var devisesUsed = Devises
                        .Where(d => d.Sigle == ocrResult.Currency.ToUpper() || d.Code == ocrResult.Currency)
                        .ToList();
                    // Several matches are ordered by key: IDs 34, 11 and 6 get keys 1, 2 and 3,
                    // and others keep their own ID. For example, between 6 and 34, 34 is chosen;
                    // between 6 and 40, 6 is chosen (3 < 40).
                    if (devisesUsed.Count > 1)
                    {
                        SelectedDevise = devisesUsed.OrderBy(d =>
                        {
                            switch (d.ID)
                            {
                                case 6:
                                    return 3;
                                case 11:
                                    return 2;
                                case 34:
                                    return 1;
                            }
                            return d.ID;
                        }).First();
                    }
                    else if (devisesUsed.Count == 1)
                    {
                        SelectedDevise = devisesUsed.First();
                    }
                }
            }

            // The vendor text is applied when the account setting is null or true; existing text
            // is kept and the OCR text appended after a space.
            if ((context as MobileContext).Me.Account.SmartScanReadVendor.GetValueOrDefault(true) && 
                !string.IsNullOrEmpty(ocrResult.Description) && ShowDescription)
            {
                if (string.IsNullOrEmpty(Description))
                {
                    Description = ocrResult.Description;
                }
                else
                {
                    Description += " " + ocrResult.Description;
                }
                DescriptionTextColor = CoreHelper.ColorInfo;
            }

            // For each category-specific field, only the first matching visible field is filled,
            // and RaisePropertyChanged makes the view show the new value.
            if (categ.Type == "Fuel")
            {
                if (ocrResult.FuelVolume is not null)
                {
                    var field = _AxeSpecifics
                        .FirstOrDefault(asp => asp.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVolume" &&
                                               asp.AxeStatus.Status != "Hidden");
                    if (field is not null)
                    {
                        field.ValueAsDecimal = ocrResult.FuelVolume.ToString();
                        field.TextColor = CoreHelper.ColorInfo;

                        field.RaisePropertyChanged(nameof(AxeDrawer.ValueAsDecimal));
                    }
                }
            }
            if (categ.Type == "Hotel")
            {
                if (ocrResult.HotelNights is not null)
                {
                    var nightsField = _AxeSpecifics
                        .FirstOrDefault(asp => asp.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeHotelNbNights" &&
                                               asp.AxeStatus.Status != "Hidden");
                    if (nightsField is not null)
                    {
                        nightsField.ValueAsDecimal = ocrResult.HotelNights.ToString();
                        nightsField.TextColor = CoreHelper.ColorInfo;
                        nightsField.RaisePropertyChanged(nameof(AxeDrawer.ValueAsDecimal));
                    }
                }
            }
            if (categ.Type == "Hotel")
            {
                if (ocrResult.HotelTaxAmount is not null)
                {
                    var taxField = _AxeSpecifics
                        .FirstOrDefault(asp => asp.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeHotelTaxAmount" &&
                                               asp.AxeStatus.Status != "Hidden");
                    if (taxField is not null)
                    {
                        taxField.ValueAsDecimal = ocrResult.HotelTaxAmount.ToString();
                        taxField.TextColor = CoreHelper.ColorInfo;
                        taxField.RaisePropertyChanged(nameof(AxeDrawer.ValueAsDecimal));
                    }
                }
            }
            if (categ.Type == "Hotel" || categ.Type == "Resto" || categ.Type == "Taxi")
            {
                if (ocrResult.TipAmount is not null)
                {
                    // The tip field must also belong to the current category type, since hotel,
                    // restaurant and taxi each can carry one.
                    var tipField = _AxeSpecifics.FirstOrDefault(asp =>
                        asp.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeTipAmount" &&
                        asp.AxeStatus.Axe.CategTypeSpecific == categ.Type && asp.AxeStatus.Status != "Hidden");
                    if (tipField is not null)
                    {
                        tipField.ValueAsDecimal = ocrResult.TipAmount.ToString();
                        tipField.TextColor = CoreHelper.ColorInfo;
                        tipField.RaisePropertyChanged(nameof(AxeDrawer.ValueAsDecimal));
                    }
                }
            }
            // The VAT number fills the first visible complementary field coded VatNumber, only
            // when OCR returned one.
            if (_AxeComplementaires.Any(a => a.AxeStatus.Axe.SpecificCode == "VatNumber" &&
                                             a.AxeStatus.Status != "Hidden") && !string.IsNullOrEmpty(ocrResult.VatNumber))
            {
                AxeDrawer tvaIntra = _AxeComplementaires.First(a => a.AxeStatus.Axe.SpecificCode == "VatNumber" &&
                                                                    a.AxeStatus.Status != "Hidden");
                tvaIntra.Value = ocrResult.VatNumber;
                tvaIntra.TextColor = CoreHelper.ColorInfo;
                tvaIntra.RaisePropertyChanged(nameof(AxeDrawer.Value));
            }


            // Uses the time stored on the expense above; without a time the meal type is left as
            // is.
            if (categ.Type == "Resto")
            {
                if (expense.OcrExpenseTime.HasValue)
					deduceMealType(expense.OcrExpenseTime.Value.TimeOfDay);
            }

			// Shows the last OCR result only for real scans and when the setting is on.
			if (!isExpensePending && AppSettings.OcrDisplayResultInExpense)
				CoreHelper.ShowLastOcrResult();

            tracer.Debug(isExpensePending ? "Expense Pending applied." : "OCR applied.");
        }

        /// <summary>
        /// First throws when no restaurant meal-type field exists, and again when the guessed value
        /// matches no predefined value ID; the field is skipped when hidden or when its prefill
        /// type is Specific.
        /// </summary>
        private void deduceMealType(TimeSpan ocrExpenseTime)
        {
            var field = _AxeSpecifics.First(asp => asp.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeRestoMealType");
            if (field.AxeStatus.Status != "Hidden" && field.AxeStatus.PrefillType != "Specific")
            {
                var mealvalue = (int)expenseManager.GuessMealTypeByOcr(ocrExpenseTime);
                field.Value = mealvalue.ToString();
                field.SelectedPredefinedValue = field.PredefinedValues.First(i => i.ID == mealvalue);
                field.TextColor = CoreHelper.ColorInfo;
            }
        }

        /// <summary>
        /// Unsaved changes open the change alert and block closing; the base class can also veto.
        /// Only then is any running OCR cancelled and its indicator disposed, with exceptions
        /// swallowed so closing still succeeds.
        /// </summary>
        public override bool OnClosing()
        {
            if (saveNeeded)
            {
                ShowCloseChangeAlertDialog();
                return false;
            }
            if (!base.OnClosing())
            {
                return false;
            }
            try
            {
                ocrCancellaction?.Cancel();
                ocrCancellaction = null;
                ocrIndicator?.Dispose();
                ocrIndicator = null;
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Currencies are sorted by label and flagged as foreign when they differ from the user's
        /// currency.
        /// </summary>
        private void loadCurrencies()
        {
            _Devises = appManager.GetUsedDevise(true)
                .OrderBy(d => d.Libelle)
                .Select(d => new ExpenseDeviseModel(d) { ForeignCurrency = userDevise.ID != d.ID })
                .ToList();

            // The "other currency" action entry (ID 0) is appended after sorting, so it always
            // stays last.
            _Devises.Add(new ExpenseDeviseModel(
                            new DeviseModel
                            {
                                ID = 0,
                                Sigle = "fa-external-link-square",
                                Libelle = appManager.Translate("OTHER_CURRENCY")
                            }) { IsAction = true });
            // Assigned to the field directly, bypassing the SelectedDevise property; the result is
            // null when the user's currency is not in the list.
            _SelectedDevise = Devises.FirstOrDefault(d => d.ID == connectedUser.DeviseID);
        }

        /// <summary>
        /// Both conversion rates start at 1 and are refreshed by updateChangeRateAsync once
        /// companyDevise is set; Param.ReportID must have a value because the reference lookup
        /// reads it with .Value.
        /// </summary>
        private void createNewExpense()
        {
            int changeRate = 1;
            expense = new ExpenseModel
            {
                ExpenseReportTypeID = categ.ExpenseReportTypeID,
                AccountingAccount = categ.AccountingAccount,
                ExpenseReportID = Param.ReportID,
                ExpenseCategoryID = categ.ID,
                DeviseID = connectedUser.DeviseID,
                UserDeviseID = connectedUser.DeviseID,
                UserDeviseConvRate = changeRate,
                AffectedUserID = connectedUser.ID,
                CreationUserID = connectedUser.ID,
                CreationDate = DateTime.Now.ToUniversalTime(),
                UniqueID = context.NewGuid(),
                IsReimbursable = true,
                ExpenseType = "Expense",
                ImputCompanyDeviseID = company.DeviseID,
                ImputCompanyDeviseConvRate = changeRate,
            };

            // A missing Date axis counts as visible, so the expense gets today's date unless the
            // axis is explicitly hidden.
            var axeStatus = categ.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Date");
            if (axeStatus is null || axeStatus.Status != "Hidden")
            {
                expense.ExpenseDate = DateTime.Today;
            }
            expense.Reference = reportManager.GetNextReference(expense.ExpenseReportID.Value);
            expense.ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>();
            expense.Receipts = new List<ReceiptModel>();
            expense.ExpenseTaxes = new List<ExpenseTaxeModel>();
            // Must be set before updateChangeRateAsync is called.
            companyDevise = appManager.Devises.First(d => d.ID == company.DeviseID);
            updateChangeRateAsync();

            // Km maps to Road, Inter to Time and PerDiem to PerDiem; every other category keeps
            // the Expense type set above.
            if (categ.Type == "Km")
            {
                expense.ExpenseType = "Road";

                if (!categ.FixIK)
                    initMileageVehicleFromPrefill(expense);
            }
            else if (categ.Type == "Inter")
            {
                expense.ExpenseType = "Time";
            }

            else if (categ.Type == "PerDiem")
            {
                expense.ExpenseType = "PerDiem";
            }

            if (currentTaxe.Activated)
            {
                if (categ.TaxAutoCalculationID.GetValueOrDefault() > 0)
                {
                    // Picks the most recent rate whose start is on or before the expense date
                    // (today when there is none): with rates starting at T1 < T2 and the date
                    // between them, T1's rate is used. First throws if the auto-calculation ID is
                    // not among the tax types.
                    var rate = currentTaxe.TaxTypes.First(tt => tt.ID == categ.TaxAutoCalculationID.Value).Rates?.
                        Where(ra => ra.AppliesFrom <= expense.ExpenseDate.GetValueOrDefault(DateTime.Today))
                        .OrderByDescending(ra => ra.AppliesFrom)
                        .FirstOrDefault()?.Rate;

                    if (rate is not null)
                    {
                        // A zero-amount tax line is added so the configured rate is present before
                        // any amount is entered.
                        expense.ExpenseTaxes.Add(new ExpenseTaxeModel()
                        {
                            Rate = rate.Value,
                            Amount = 0,
                            AmountTTC = 0
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The vehicle comes from the user's default; when there is none, IsReimbursable keeps the
        /// true set by createNewExpense.
        /// </summary>
        private void initMileageVehicleFromPrefill(ExpenseModel expense)
        {
            expense.MileageVehiculeID = (context as MobileContext).Me.DefaultVehicle?.ID;
            if ((context as MobileContext)?.Me.DefaultVehicle is not null)
            {
                expense.IsReimbursable = (context as MobileContext)?.Me.DefaultVehicle.IsVehiculePerso;
            }
        }
    }
}
