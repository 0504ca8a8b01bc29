/*
 * Prepares the expense edit screen when it starts: a new expense (optionally fed by a running OCR
 * scan), a stored expense, or an expense handed over through TempCache under a cache key, whose
 * category may be swapped. StartSafeAsync first resets per-screen fields and loads currencies,
 * axes, company and tax name. It then resolves expense, category, report type and tax along one of
 * those paths. Later steps use the fields set there (expense, categ, reportType, currentTaxe,
 * categoryChanged, oldCateg, useOcr) to apply a bank transaction, forfeits, payment method,
 * accounting account, visibility flags and title. Validation rules are built and saved only after
 * every prefill, and Loading is cleared by a delayed continuation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework.EntityFrameworkExcelImport.Helpers;
using Humanizer;
using MvvmCross.Commands;
using obsario.AgreementCode.Model;
using obsario.AgreementCode.Models;
using obsario.DerivedModel.Models;
using obsario.DerivedModel.Models.PayloadModels;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Extensions;
using obsario.Model.Helpers;
using obsario.Model.Models;
using obsario.Model.Models.Options;
using obsario.Mobile.Core.Extensions;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Provider;
using obsario.Model.Provider;
using obsario.Mobile.Core.ViewModels.Picker;
using obsario.Resources;
using obsario.SharedConfiguration;
using Newtonsoft.Json;
using static obsario.Mobile.Core.ViewModels.Expense.ExpenseEditViewModel;
using KeyValuePair = System.Collections.Generic.KeyValuePair;
using Microcharts;
using SkiaSharp;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<NavigationParameter, NavigationResult>, IAnalyticsViewModel
    {
        /// <summary>
        /// The order of steps matters: the expense and categ must be resolved before the
        /// transaction, forfeits and payment method are applied, and the payment method must be
        /// chosen before the accounting account is looked up by it. createValidationRules and
        /// SaveValidationState run only after every field has been filled.
        /// </summary>
        protected override void StartSafeAsync()
        {
            // Loading stays true until the delayed continuation at the end of this method sets it
            // back to false.
            Loading = true;
            CanEditPaymentMethod = true;
            // First throws if the user's main currency ID is not among appManager.Devises, so that
            // list must already hold it.
            userDevise = appManager.Devises.First(d => d.ID == connectedUser.DeviseIDMain);
            ocrIndicator = null;
            // State from any previous expense is reset here before the paths below set their own
            // values.
            oldVehicleID = -1;

            loadCurrencies();

            // A user with no CompanyID loads the axes of company 0. The two First calls below
            // throw unless those axes include one with SpecificCode "PaymentMethod" and one with
            // "Tax".
            axes = axeManager.GetAxes(connectedUser.CompanyID ?? 0);
            paymentMethodAxe = axes.First(a => a.SpecificCode == "PaymentMethod");
            taxeAxe = axes.First(a => a.SpecificCode == "Tax");
            _taxName = taxManager.GetTaxName();
            company = appManager.GetCompany(connectedUser.CompanyID ?? 0);

            // Fresh collections are created here, so entries from an earlier load do not carry
            // over.
            AxeImpactRebillable = new List<Tuple<AxeDrawer, AxeValeurModel>>();
            AxeMakeCommentMandatory = new ObservableCollection<Tuple<int, AxeValeurModel>>();

            _IsRebillableEnabled = true;
            _IsAbroadExpenseEnabled = true;
            _IsExceedingOrToReimburseEnabled = true;
            _PaymentMethodAlert = string.Empty;
            _ShowAdditionalReceipt = false;
            _ShowReceiptCount = false;
            _AdditionalReceipt = false;

            // oldCateg and categoryChanged are set only on the cached-expense path, when the new
            // category keeps the same expense type. The axe loaders, the vehicle update and the
            // payment prefill check read them later.
            ExpenseCategoryModel oldCateg = null;
            var categoryChanged = false;

            // An expense counts as new only when there is no ExpenseID and no ExpenseCacheKey. For
            // example, ExpenseID 0 with ExpenseCacheKey "k1" takes the cached-expense branch, not
            // this one.
            var newExpense = (Param == null || Param.ExpenseID == 0) && string.IsNullOrEmpty(Param?.ExpenseCacheKey);
            if (newExpense)
            {
                // OCR handling starts only when the caller asked for it and an OCR task exists.
                // Otherwise the receipt spinner is simply turned off.
                if (Param != null && Param.ApplyOcrResult && CoreHelper.CurrentOcrTask != null)
                {
                    tracer.Debug("New expense from OCR.");

                    try
                    {
                        // The 30-second toast is shown only while the scan is still running.
                        // ocrIndicator keeps a handle to it, and it stays null when the task has
                        // already finished.
                        if (CoreHelper.CurrentOcrTask != null && !CoreHelper.CurrentOcrTask.IsCompleted)
                        {
                            tracer.Debug("Showing OCR processing toast.");
                            // R11_30
                            ocrIndicator = CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance, CoreHelper.MobileStrings("OCR_SCANNING"), TimeSpan.FromSeconds(30));
                        }

                        // useOcr is set after the toast call, so if showing the toast throws, the
                        // catch below only logs and the expense is edited without OCR results.
                        useOcr = true;
                    }
                    catch (Exception ex)
                    {
                        tracer.Warning($@"{nameof(ExpenseEditViewModel)}.{nameof(StartSafeAsync)}[OCR] : {ex.Message}");
                    }
                }
                else
                {
                    // Without OCR nothing is awaited for the receipt, so the loading flag is
                    // cleared at once.
                    ReceiptLoading = false;
                }

                tracer.Debug("get category");
                // Category, report type and tax settings all come from Param.CategoryID and the
                // category's ExpenseReportTypeID, and they are fetched before createNewExpense
                // runs.
                categ = categManager.GetCategory(Param.CategoryID);
                tracer.Debug("get report type");
                reportType = reportManager.GetReportType(categ.ExpenseReportTypeID);
                tracer.Debug("get taxe");
                currentTaxe = taxManager.GetTaxe(categ.ExpenseReportTypeID);

                tracer.Debug("start create new expense");
                createNewExpense();
                tracer.Debug("check receipt");
                // New expenses pass false to loadReceipt, while stored expenses pass true further
                // down.
                loadReceipt(false);
                // Additional receipts are handled only when the list is non-null and holds at
                // least one entry.
                if (Param.AdditionalReceipts?.Any() == true)
                {
                    handleAdditionalReceipts(Param.AdditionalReceipts);
                }

                tracer.Debug("creating new expense");
            }
            else
            {
                // load expense and expense metadatas...
                if (string.IsNullOrEmpty(Param?.ExpenseCacheKey))
                {
                    // Without a cache key the expense is loaded by its ID. With one, the in-memory
                    // copy from TempCache is used instead and may be moved to Param.CategoryID.
                    loadExistingExpenseAndMetadatas();
                }
                else
                {
                    expense = TempCache.Pull<ExpenseModel>(Param.ExpenseCacheKey);
                    // A category change is accepted only when the old and new categories give the
                    // same expense type.
                    if (expense.ExpenseCategoryID != Param.CategoryID)
                    {
                        var pendingExpenseCateg = categManager.GetCategory(Param.CategoryID);
                        oldCateg = categManager.GetCategory(expense.ExpenseCategoryID.Value);

                        // Maps the new category type to an expense type string: Km gives Road,
                        // Inter gives Time, PerDiem gives PerDiem, and anything else gives
                        // Expense. For example, moving from a Km category to a PerDiem one
                        // compares "Road" with "PerDiem" and is refused.
                        var paramExpenseType = (pendingExpenseCateg.Type == ExpenseCategoryType.Km ? ExpenseType.Road : (pendingExpenseCateg.Type == ExpenseCategoryType.Inter ? ExpenseType.Time : (pendingExpenseCateg.Type == ExpenseCategoryType.PerDiem ? ExpenseType.PerDiem : ExpenseType.Expense))).ToString();
                        var oldExpenseType = expense.ExpenseType;
                        // Advance categories are told apart from plain ones on both sides. Moving
                        // between an Avance category and an ordinary expense category gives
                        // ExpenseAvance against Expense, so the change is refused.
                        if (oldExpenseType == ExpenseType.Expense.ToString() && oldCateg.Type == ExpenseCategoryType.Avance.ToString())
                        {
                            oldExpenseType = ExpenseType.ExpenseAvance.ToString();
                        }
                        if (paramExpenseType == ExpenseType.Expense.ToString() && pendingExpenseCateg.Type == ExpenseCategoryType.Avance.ToString())
                        {
                            paramExpenseType = ExpenseType.ExpenseAvance.ToString();
                        }

                        // On a refused change the user only gets an alert. The cached expense
                        // keeps its old category, and categoryChanged stays false.
                        if (paramExpenseType != oldExpenseType)
                        {
                            RunOnView(() =>
                            {
                                UserDialogs.Instance.Alert(new AlertConfig
                                {
                                    Title = obsarioApp.WARNING,
                                    OkText = obsarioApp.OK,
                                    Message = CoreHelper.MobileStrings("CANNOT_EDIT_EXPENSE_TYPE")
                                });
                            });
                        }
                        else
                        {
                            categoryChanged = true;

                            // saveNeeded marks the expense as modified, because its category and
                            // accounting account now differ from what is stored.
                            saveNeeded = true;
                            expense.ExpenseCategoryID = Param.CategoryID;
                            expense.AccountingAccount = pendingExpenseCateg.AccountingAccount;
                            //clear no more valid inputs 
                            if (!string.IsNullOrEmpty(expense.PlaneFlightNumber) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFlightNumber))
                            {
                                expense.PlaneFlightNumber = null;
                            }
                            if (!string.IsNullOrEmpty(expense.PlaneDeparture) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFlightStart))
                            {
                                expense.PlaneDeparture = null;
                            }
                            if (!string.IsNullOrEmpty(expense.PlaneArrival) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFlightEnd))
                            {
                                expense.PlaneArrival = null;
                            }
                            if (!string.IsNullOrEmpty(expense.PlaneCompany) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFlightCompany))
                            {
                                expense.PlaneCompany = null;
                            }
                            if (!string.IsNullOrEmpty(expense.FuelVolume) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFuelVolume))
                            {
                                expense.FuelVolume = null;
                            }
                            if (!string.IsNullOrEmpty(expense.FuelMileage) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFuelCompteur))
                            {
                                expense.FuelMileage = null;
                            }
                            if (!string.IsNullOrEmpty(expense.HotelCheckInDate) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeHotelCheckInDate))
                            {
                                expense.HotelCheckInDate = null;
                            }
                            if (!string.IsNullOrEmpty(expense.HotelNights) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeHotelNbNights))
                            {
                                expense.HotelNights = null;
                            }
                            if (!string.IsNullOrEmpty(expense.HotelTaxAmount) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeHotelTaxAmount))
                            {
                                expense.HotelTaxAmount = null;
                            }
                            if (!string.IsNullOrEmpty(expense.TipAmount) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeTipAmount))
                            {
                                expense.TipAmount = null;
                            }
                            if (!string.IsNullOrEmpty(expense.RentalCarBrand) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeCarRentMarque))
                            {
                                expense.RentalCarBrand = null;
                            }
                            if (!string.IsNullOrEmpty(expense.RentalCarCompany) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeCarRentCompany))
                            {
                                expense.RentalCarCompany = null;
                            }
                            if (!string.IsNullOrEmpty(expense.MealInternalGuests) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeRestoInternalGuests))
                            {
                                expense.MealInternalGuests = null;
                            }
                            // Unlike the other fields, MealType ignores the status: it is kept
                            // whenever the axe exists in the new category, even when that axe is
                            // Hidden.
                            if (expense.MealType.HasValue && !pendingExpenseCateg.AxeStatus.Any(a => a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeRestoMealType))
                            {
                                expense.MealType = null;
                            }
                            if (!string.IsNullOrEmpty(expense.MealExternalGuests) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeRestoExternalGuests))
                            {
                                expense.MealExternalGuests = null;
                            }
                            if (!string.IsNullOrEmpty(expense.TrainNumber) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeTrainNumTrain))
                            {
                                expense.TrainNumber = null;
                            }
                            if (!string.IsNullOrEmpty(expense.TrainDeparture) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeTrainStart))
                            {
                                expense.TrainDeparture = null;
                            }
                            if (!string.IsNullOrEmpty(expense.TrainArrival) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeTrainEnd))
                            {
                                expense.TrainArrival = null;
                            }
                            if (!string.IsNullOrEmpty(expense.VisitedPlace) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeVisitedPlace))
                            {
                                expense.VisitedPlace = null;
                            }
                            if (!string.IsNullOrEmpty(expense.ChosenPlace) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeChosenPlace))
                            {
                                expense.ChosenPlace = null;
                            }
                            if (!string.IsNullOrEmpty(expense.AppliedRate) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeAppliedRate))
                            {
                                expense.AppliedRate = null;
                            }
                            if (!string.IsNullOrEmpty(expense.PlaneDepartureTime) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFlightStartTime))
                            {
                                expense.PlaneDepartureTime = null;
                            }
                            if (!string.IsNullOrEmpty(expense.PlaneArrivalTime) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeFlightEndTime))
                            {
                                expense.PlaneArrivalTime = null;
                            }
                            if (!string.IsNullOrEmpty(expense.TrainDepartureTime) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeTrainStartTime))
                            {
                                expense.TrainDepartureTime = null;
                            }
                            if (!string.IsNullOrEmpty(expense.TrainArrivalTime) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeTrainEndTime))
                            {
                                expense.TrainArrivalTime = null;
                            }

                            if (!string.IsNullOrEmpty(expense.RentalCarDeparture) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeCarRentStart))
                            {
                                expense.RentalCarDeparture = null;
                            }
                            if (!string.IsNullOrEmpty(expense.RentalCarArrival) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeCarRentEnd))
                            {
                                expense.RentalCarArrival = null;
                            }
                            if (!string.IsNullOrEmpty(expense.RentalCarDepartureTime) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeCarRentStartTime))
                            {
                                expense.RentalCarDepartureTime = null;
                            }
                            if (!string.IsNullOrEmpty(expense.RentalCarArrivalTime) && !pendingExpenseCateg.AxeStatus.Any(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeCarRentEndTime))
                            {
                                expense.RentalCarArrivalTime = null;
                            }
                            // A FixIK category clears any vehicle chosen on the expense.
                            if(pendingExpenseCateg.FixIK) 
                            {
                                // R13_19
                                expense.MileageVehiculeID = null;
                            }
                            // R13_19
                            if (oldCateg.FixIK && !pendingExpenseCateg.FixIK)
                            {
                                // Leaving a FixIK category for a non-FixIK one drops the imputed
                                // mileage rate and fills the vehicle again from the prefill
                                // settings.
                                expense.MileageRateImputed = null;
                                initMileageVehicleFromPrefill(expense);
                            }

                            // If the new category has no visible Tax axe, the expense's tax lines
                            // are replaced with an empty list.
                            if (!pendingExpenseCateg.AxeStatus.Exists(a => a.Status != AxeStatus.Hidden.ToString() && a.Axe.SpecificCode == AxeSpecificCode.Tax))
                            {
                                expense.ExpenseTaxes = new List<ExpenseTaxeModel>();
                            }

                            // categ is set here so the ??= below keeps the new category instead of
                            // reloading the stored one.
                            categ = pendingExpenseCateg;
                            RunOnView(() =>
                            {
                                UserDialogs.Instance.Toast(new ToastConfig(CoreHelper.MobileStrings("EXPENSE_CATEGORY_CHANGED"))
                                {
                                    Duration = TimeSpan.FromSeconds(4),
                                    Position = ToastPosition.Bottom
                                });
                            });
                        }
                    }
                }

                // Runs for both stored and cached expenses, after any category switch.
                loadReceipt(true);

                if (expense.ExpenseCategoryID != null)
                {
                    // The ??= fetches the expense's own category only when the category-change
                    // branch has not already set categ.
                    categ ??= categManager.GetCategory(expense.ExpenseCategoryID.Value);
                }
                else
                {
                    // A missing category is logged, and the later steps use null-conditional
                    // access on categ.
                    tracer.Warning($"No category defined for expense {expense.ID}");
                    // A null categ is logged, and the steps below that read the category skip
                    // it.
                    categ = null;
                }

                updateExpenseBudgetTransaction();

                // For advance categories the amount's sign is flipped on load, so 50 becomes -50
                // and -50 becomes 50. This happens only on this path, not for new expenses.
                if (categ?.Type == ExpenseCategoryType.Avance)
                {
                    expense.AmountTTC *= -1;
                }

                reportType = reportManager.GetReportType(expense.ExpenseReportTypeID);
                currentTaxe = taxManager.GetTaxe(expense.ExpenseReportTypeID);
                // Automatic tax lines are added only when taxes are activated, the category names
                // an auto-calculation tax type and the expense has no tax lines. Foreign expenses
                // qualify only if the company keeps taxes across currencies.
                if (currentTaxe.Activated && categ?.TaxAutoCalculationID != null)
                {
                    if (expense.ExpenseTaxes == null || !expense.ExpenseTaxes.Any())
                    {
                        if (expense.IsForeignExpense != true || company.KeepTaxeEvenIfDifferentCurrency == true)
                        {
                            // The list is reset to empty before the rate lookup, so it stays empty
                            // when no rate applies on or before the expense date.
                            expense.ExpenseTaxes = new List<ExpenseTaxeModel>();

                            var taxeType = currentTaxe.TaxTypes.FirstOrDefault(t => t.ID == categ.TaxAutoCalculationID);
                            if (taxeType != null && taxeType.Rates.Any(tr => tr.AppliesFrom <= expense.ExpenseDate))
                            {
                                // Takes the newest rate whose AppliesFrom is on or before the
                                // expense date. With rates starting on dates A and B, where A is
                                // earlier than B, an expense dated between A and B gets A's rate.
                                expense.ExpenseTaxes.Add(new ExpenseTaxeModel
                                {
                                    Rate = taxeType.Rates.Where(rate => rate.AppliesFrom <= expense.ExpenseDate).OrderByDescending(rate => rate.AppliesFrom).First().Rate
                                });
                            }
                        }
                    }
                }

                tracer.Debug("loading expense");
            }

            int forcedPmId = 0;
            // R12_30
            if (!string.IsNullOrEmpty(Param.TransactionCacheKey))
            {
                var trans = TempCache.Pull<BankTransactionModel>(Param.TransactionCacheKey);

                if (context.Platform == obsarioPlatform.iOS)
                {
                    RunOnView(() => applyTransaction(trans));
                }
                else
                {
                    applyTransaction(trans);
                }

                // The card ID becomes the forced payment method. A transaction with no card leaves
                // it at 0, which means nothing is forced.
                forcedPmId = trans.CreditCardID ?? 0;
                saveNeeded = true;
            }

            // The selected currency comes from the expense's own DeviseID, after any transaction
            // has been applied.
            _SelectedDevise = getExpenseDevise(expense.DeviseID);

            // Memberships are loaded only when some forfeit or limit of the category carries
            // grantings. The user's own ID is added so that groups and the user can be checked
            // alike.
            if (categ?.AxeLimits != null && (categ.AxeLimits.Any(al => al.ExpenseCategoryAxeValeurForfeits.Any(avf => avf.AxeValeurGrantings.Any()))
                || categ.AxeLimits.Any(al => al.ExpenseCategoryAxeValeurLimits.Any(avf => avf.AxeValeurGrantings.Any()))))
            {
                userMemberships = DC.Resolve<IUserManager>().GetMemberships(expense.AffectedUserID);
                userMemberships.Add(expense.AffectedUserID);
            }

            if (categ?.AxeLimits != null)
            {
                // A forfeit is kept when forced is set, when the category does not restrict itself
                // to counter items, when it has no reset periodicity, or when it carries
                // grantings. Each kept forfeit adds its amount and axe value to axeForfeits.
                foreach (var forfeit in categ.AxeLimits
                                            .SelectMany(al => al.ExpenseCategoryAxeValeurForfeits)
                                            .Where(avf => forced || !categ.IncludesCountersItemsOnly || avf.CounterResetPeriodicity == null || avf.AxeValeurGrantings.Any()))
                {
                    axeForfeits.Add(new ExpenseForfeit
                    {
                        Amount = forfeit.ForfeitAmount,
                        AxeValeurID = forfeit.AxeValeurID
                    });
                }
            }

            // The vehicle ID is updated for new expenses and for existing ones whose category did
            // not change here.
            if (expense.ID == 0 || !categoryChanged)
            {
                updateVehiculeID(expense);
            }

            updateAxeDevise();
            updateTaxeDescription();

            // First throws unless the account's confidential currency is in appManager.Devises.
            companyDevise = appManager.Devises.First(d => d.ID == connectedUser.ConfidentialAccountCurrencyID);

            var autoCommentByFields = appManager.GetAccountParam(new AccountParamQueryOptions { AccountID = connectedUser.AccountID, Key = "AutoCommentByFields" });
            // Auto-comment applies only when the account parameter AutoCommentByFields is "1" and
            // the German translation of the category, in lower case, is "zeit".
            if (autoCommentByFields != null && (string)autoCommentByFields == "1" && categ != null
                && appManager.Translate(categ.TradCode, culture: "de")?.ToLower() == "zeit")
            {
                // Among visible axes with no SpecificCode, the three needed axes are found by the
                // lower-cased German translation of their trad code. If several axes match, the
                // last one wins.
                foreach (var axestatus in categ.AxeStatus.Where(axestatut => axestatut.Axe.SpecificCode == null && axestatut.Status != AxeStatus.Hidden.ToString()))
                {
                    var tradCode = appManager.Translate(axestatus.Axe.TradCode, culture: "de");

                    if (tradCode != null)
                    {
                        if (tradCode.ToLower() == "von") axeFromId = axestatus.AxeID;
                        else if (tradCode.ToLower() == "bis") axeToId = axestatus.AxeID;
                        else if (tradCode.ToLower() == "zeitart") axeTimeTypeId = axestatus.AxeID;
                    }
                }

                // If any of the three axes is missing, an alert is shown and
                // AutoCommentByFieldsEnabled is not set.
                if (!axeFromId.HasValue || !axeToId.HasValue || !axeTimeTypeId.HasValue)
                {
                    UserDialogs.Instance.Alert(new AlertConfig
                    {
                        OkText = obsarioApp.OK,
                        Title = appManager.Translate("CANNOT_ADD_COMMENT_AUTOMATICALLY"),
                        Message = appManager.Translate("AUTO_COMMENT_REQUIRED_FIELDS_MISSING")
                    });
                }
                else
                {
                    AutoCommentByFieldsEnabled = true;
                }
            }

            // These statuses are null when categ is null or the axe is absent.
            var vehiculeAxeStatus = categ?.AxeStatus.FirstOrDefault(s => s.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeRoadVehicule);
            var receiptStatus = categ?.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == AxeSpecificCode.Receipt)?.Status;
            var descriptionStatus = categ?.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == AxeSpecificCode.Description)?.Status;
            var amountStatus = categ?.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == AxeSpecificCode.AmountTTC)?.Status;
            var taxStatus = categ?.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == AxeSpecificCode.Tax)?.Status;
            asPayment = categ?.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == AxeSpecificCode.PaymentMethod);
            var dateStatus = categ?.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == AxeSpecificCode.Date)?.Status;

            // A null status is never equal to "Hidden", so without a category, or when any of
            // these axes is missing, the main section is shown.
            ShowMainInfo = receiptStatus != AxeStatus.Hidden.ToString()
                    || descriptionStatus != AxeStatus.Hidden.ToString()
                    || amountStatus != AxeStatus.Hidden.ToString()
                    || taxStatus != AxeStatus.Hidden.ToString()
                    || dateStatus != AxeStatus.Hidden.ToString()
                    || (asPayment != null && asPayment?.Status != AxeStatus.Hidden.ToString());

            // Defaults are applied only to new expenses and to expenses whose category just
            // changed, so stored choices are not overwritten.
            if (expense.ID == 0 || categoryChanged)
            {
                IsRebillable = isCategoryRebillableByDefault();
                // The abroad flag is true only when the axe's DefaultValue is exactly "true". It
                // is false when the category is null or has no such axe.
                expense.IsAbroadExpense = categ?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeSpecificCode.AbroadExpense)?.DefaultValue == "true";

                applyNoTax();
            }

            loadCategoryLimits();
            loadForfeit();
            loadCategoryAccountingAccounts();

            loadCategoryPaymentMethodSettings();

            // categoryChanged and oldCateg are passed on so both axe loaders can handle values
            // carried over from the previous category.
            loadAxeComplementaires(categoryChanged, oldCateg);

            loadAxeSpecifics(categoryChanged, oldCateg);

            // Optional per-diem variables are created only when the per-diem section is shown.
            if (ShowPerDiem)
            {
                createOptionalVariables();
                createOptionalGroupedVariables();
            }

            // A stored applied rate is passed through appManager.Translate for display. An empty
            // value or a missing axe is left untouched.
            var axeAppliedRate = _AxeSpecifics?.FirstOrDefault(s => s.AxeStatus.Axe.CategTypeSpecificCode == AxeCatSpecificCode.AxeCatSpeAppliedRate);
            if (!string.IsNullOrEmpty(axeAppliedRate?.Value))
            {
                axeAppliedRate.Value = appManager.Translate(axeAppliedRate.Value);
            }
            // The list holds the payment methods available to the connected user, and a NONE entry
            // with ID 0 is then put at index 0. Every fallback below picks that entry.
            _PaymentMethods = axeManager.GetAxeValeurs<PaymentMethodModel>(paymentMethodAxe.ID, new AxeValeurQueryOptions
            {
                UserID = connectedUser.ID
            });
            _PaymentMethods.Insert(0, new PaymentMethodModel { TradCode = "NONE", ID = 0, Type = string.Empty });
            // New expenses and expenses with a card from a transaction get a prefilled method. The
            // transaction card has priority over the category and user defaults.
            if (expense.ID == 0 || forcedPmId > 0)
            {
                if (forcedPmId == 0)
                {
                    // A category without the payment method axe prefills no method.
                    if (asPayment != null && (asPayment.Status != AxeStatus.Hidden.ToString() || asPayment.Axe.ApplyDefaultAxeValueIfStatusHidden == true))
                    {
                        if (asPayment.PrefillType != null && asPayment.PrefillType != PrefillType.Nothing.ToString())
                        {
                            // A Specific prefill uses the category's PrefillAxeValeurID. A
                            // LastUsed prefill takes the first listed method that is not NONE and
                            // whose Hidden is false.
                            if (asPayment.PrefillType == PrefillType.Specific.ToString() && asPayment.PrefillAxeValeurID != null)
                            {
                                _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID == asPayment.PrefillAxeValeurID);
                            }
                            else if (asPayment.PrefillType == PrefillType.LastUsed.ToString())
                            {
                                _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID != 0 && !pm.Hidden == true);
                            }
                        }
                        else
                        {
                            // Without a category prefill type, the user's DefaultPaymentMethod
                            // parameter decides: "LAST" takes the first visible non-NONE method,
                            // and any other value is matched against UniqueID.
                            var paramPM = connectedUser.GetParameter(UserParameters.DefaultPaymentMethod);
                            if (!string.IsNullOrEmpty(paramPM))
                            {
                                if (paramPM == "LAST")
                                {
                                    _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID != 0 && !pm.Hidden == true);
                                }
                                else
                                {
                                    _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.UniqueID == paramPM);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For example, a transaction with CreditCardID 12 selects the method with ID
                    // 12, or NONE if the user's list does not contain it.
                    _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID == forcedPmId);
                }

                if (_SelectedPaymentMethod == null)
                {
                    _SelectedPaymentMethod = _PaymentMethods[0];
                }
            }
            else if (hasPaymentMethodCategoryPrefillToApply(categoryChanged, oldCateg, asPayment, expense))
            {
                // When the category prefill must be applied to an existing expense, the method is
                // taken from the expense's UsedCreditCardID.
                _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID == expense.UsedCreditCardID);
            }
            else
            {
                // Otherwise the stored payment axe value is used. If the user's list lacks it, the
                // value is fetched by ID and appended, so the saved method can still be shown.
                var paymentValue = expense.ExpensesAxesValeurs?.FirstOrDefault(ax => ax.AxeID == paymentMethodAxe.ID);
                if (paymentValue != null && paymentValue.AxeValeurID != null && paymentValue.AxeValeurID > 0)
                {
                    _SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID == paymentValue.AxeValeurID);

                    if (_SelectedPaymentMethod == null)
                    {
                        var pm = axeManager.GetAxeValeur<PaymentMethodModel>(paymentValue.AxeValeurID.Value);
                        if (pm != null)
                        {
                            _PaymentMethods.Add(pm);
                            _SelectedPaymentMethod = pm;
                        }
                    }
                }
            }

            // Any path that found no method ends on the NONE entry at index 0.
            if (_SelectedPaymentMethod == null)
            {
                _SelectedPaymentMethod = _PaymentMethods[0];
            }

            // The first argument is true for new expenses, forced cards and category changes,
            // which are the cases where defaults were just chosen rather than loaded.
            onPaymentMethodChanged(expense.ID == 0 || forcedPmId != 0 || categoryChanged, false);

            // For new or re-categorised expenses, the category's accounting account for the chosen
            // payment method replaces the current one, but only when it is non-empty.
            if (categoryChanged || newExpense)
            {
                var paymentMeth = _SelectedPaymentMethod?.ID;

                var id = getCategoryAccountingAccountByAxeValeur(paymentMeth);
                if (!string.IsNullOrEmpty(id))
                {
                    expense.AccountingAccount = id;
                }
            }

            updatePaymentMethodSettings();

            // Payment-received data is applied only to new expenses that are not being filled by
            // OCR.
            if (!useOcr && newExpense)
            {
                applyPaymentReceivedDataIfNeeded();
            }

            loadLinkedTransactionAsync();

            if (expense.ExpenseType == ExpenseType.Time.ToString())
            {
                _IsReimbursableEnabled = false;
            }

            // Mileage loading gets the vehicle axe status found earlier, which is null if the
            // category has no such axe.
            if (categ?.Type == ExpenseCategoryType.Km)
            {
                loadMileage(vehiculeAxeStatus);
            }

            if (categ?.Type == ExpenseCategoryType.PerDiem)
            {
                // The hint is used only when the translation is non-empty and differs from the raw
                // trad code. A code that comes back unchanged leaves DescriptionHint as it was.
                var tCodeHint = appManager.Translate(categ.TradCodeHint);
                if(!string.IsNullOrEmpty(tCodeHint) && tCodeHint != categ.TradCodeHint) {
                    DescriptionHint = tCodeHint;
                }
            }

            updateConvertedAmount();

            // Taxes count as calculable only when a report type was found and has taxes activated.
            taxCalculable = reportType != null && reportType.TaxActivated;

            // Tax amounts are recomputed only for expenses built from a transaction or from a
            // pending-expense cache key.
            if (!string.IsNullOrEmpty(Param?.TransactionCacheKey) || !string.IsNullOrEmpty(Param?.ExpensePendingCacheKey))
            {
                updateTaxesAmount();
            }

            updateLimits();

            updateMaxOccurences();

            // The linker is hidden once the report is submitted. Both events are subscribed before
            // Update runs, and Update gets the expense date as both ends of the range.
            if (ShowMissionOrderLinked)
            {
                MissionOrderLink = new MissionOrderLinkDrawer(context, expenseManager, navigationService, appManager, connectedUser);
                MissionOrderLink.ShowMissionOrderLinker = !Param.ReportSubmited;
                MissionOrderLink.LinkDone += missionOrderLinkDone;
                MissionOrderLink.DeleteLinkDone += missionOrderLinkDeleted;
                MissionOrderLink?.Update(
                    Param.ReportID,
                    categ,
                    expense?.ID,
                    new DateTimeRange(expense?.ExpenseDate, expense?.ExpenseDate),
                    expense?.ExpensePreApprovedByExpense);                
            }

            loadReceiptsAsync(useOcr);

            // The payment method shows whenever the category has that axe, whatever its status.
            // Tax shows only for non-advance categories with a visible Tax axe and a report type
            // with taxes activated.
            _ShowPaymentMethod = categ != null && categ.AxeStatus.Any(st => st.Axe.SpecificCode == AxeSpecificCode.PaymentMethod);
            _ShowTax = categ != null && categ.Type != ExpenseCategoryType.Avance && categ.AxeStatus.Any(st => st.Axe.SpecificCode == AxeSpecificCode.Tax && st.Status != AxeStatus.Hidden.ToString()) && reportType.TaxActivated;
            // Rebillable and reimbursable are shown unless the category explicitly hides them.
            // Amount and date below are also shown when their axe is missing.
            _ShowRebillable = categ == null || !categ.AxeStatus.Any(st => st.Axe.SpecificCode == AxeSpecificCode.Rebillable && st.Status == AxeStatus.Hidden.ToString());
            _ShowReimbursable = categ == null || !categ.AxeStatus.Any(st => st.Axe.SpecificCode == AxeSpecificCode.Reimbursable && st.Status == AxeStatus.Hidden.ToString());
            _ShowAbroadExpense = categ != null && categ.AxeStatus.Any(st => st.Axe.SpecificCode == AxeSpecificCode.AbroadExpense && st.Status != AxeStatus.Hidden.ToString());
            // AbroadExpenseLabel is raised only when the abroad section is visible.
            if (_ShowAbroadExpense)
            {
                RaisePropertyChanged(() => AbroadExpenseLabel);
            }
            var amountAxeStatus = categ?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeSpecificCode.AmountTTC);
            var dateAxeStatus = categ?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeSpecificCode.Date);
            _ShowAmount = amountAxeStatus == null || amountAxeStatus.Status != AxeStatus.Hidden.ToString();
            _ShowDate = dateAxeStatus == null || dateAxeStatus.Status != AxeStatus.Hidden.ToString();

            // A non-null first value overwrites expense.IsReimbursable. When v is true the toggle
            // is disabled, and v is kept in forceNonReimbursable.
            var (rebilableDefault, v) = isReimbursableByDefault(categoryChanged);
            if (rebilableDefault != null)
            {
                expense.IsReimbursable = rebilableDefault;
            }
          
            // The toggle also needs both the payment method and the vehicle to allow
            // reimbursement.
            IsReimbursableEnabled = !v && isPaymentMethodReimbursable() && isVehicleReimbursable();
            forceNonReimbursable = v;

            var title = string.Empty;
            // The reference starts the title except for Detail categories, and the translated
            // category name follows after " - ". For example, reference R-7 with category Hotel
            // gives "R-7 - Hotel".
            if (!string.IsNullOrWhiteSpace(expense.Reference))
            {
                if(categ?.Type != ExpenseCategoryType.Detail.ToString())
                    title = expense.Reference;
            }

            if (categ != null)
            {
                title += (string.IsNullOrWhiteSpace(title) ? "" : " - ") + appManager.Translate(categ.TradCode);
            }

            Title = title;

            // Rules are created and their state saved after every field above has been set.
            createValidationRules();

            SaveValidationState();

            // OCR tasks are prepared only when OCR is in use and a cancellation source exists to
            // supply their token.
            if (useOcr && ocrCancellaction != null)
            {
                prepareOcrTasks(ocrCancellaction.Token);
            }

            // The two visibility properties are raised once now and again 400 ms later on the view
            // thread.
            Task.Delay(400).ContinueWith(async _ =>
            {
                // Prevent crash on iOS
                // uncaught exception, reason: 'Property CCC~try16@CCC~block_invoke31 at path Items~try16'
                await RunOnViewAsync(() =>
                {
                    RaisePropertyChanged(() => ShowAxeSpecifics);
                    RaisePropertyChanged(() => ShowAxeComplementaires);
                });
            });

            RaisePropertyChanged(() => ShowAxeSpecifics);
            RaisePropertyChanged(() => ShowAxeComplementaires);
            loadTemplate();

            // Not awaited: Loading is set back to false about 500 ms later on a continuation,
            // after the delayed property updates above have been scheduled.
            Task.Delay(500).ContinueWith(_ => { Loading = false; });
        }
    }
}
