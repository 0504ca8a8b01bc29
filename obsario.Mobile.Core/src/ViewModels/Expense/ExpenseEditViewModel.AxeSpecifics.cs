/*
 * Builds and maintains the category-specific fields of the expense edit screen, and loads the
 * expense's first receipt. loadAxeSpecifics filters the current category's axis statuses into
 * AxeDrawer items, fills them from prefills, defaults or the expense, then wires each one to
 * onAxeSpeChange. onAxeSpeChange writes each edited drawer value back onto the expense and runs
 * recalculations that depend on the category type. Vehicle changes from either method go through
 * vehicleProofFenraren, which reads the chosen vehicle and switches the Compteur and vehicle-proof
 * drawers between Mandatory and Hidden. The fields expense, categ, _AxeSpecifics,
 * _AxeComplementaires and oldVehicleID are shared state across these methods.
 */
namespace obsario.Mobile.Core.ViewModels.Expense
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Collections.ObjectModel;

    using obsario.Mobile.Core.ViewModelResults;
    using obsario.Mobile.Core.Navigation;
    using obsario.Mobile.Core.Helpers;

    using obsario.Model;
    using obsario.Model.Enum;
    using obsario.Manager;
    using obsario.Services;

    using ZendaNoFramework;

    using Acr.UserDialogs;

    using Microsoft.Maui.Graphics;

    using MvvmCross.Localization;

    using obsario.Resources;

    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        #region Axe Specific
        /// <summary>
        /// Rebuilds _AxeSpecifics from categ. isCategChange and oldCateg only matter for a saved
        /// expense (ID not 0), where shouldApplyCategPrefill decides whether a Specific prefill
        /// replaces the stored value, and where a vehicle id may be carried over. Each call creates
        /// new drawers, so handlers attached by an earlier call stay on the discarded drawers.
        /// </summary>
        private void loadAxeSpecifics(bool isCategChange, ExpenseCategoryModel oldCateg)
        {
            // With no category there is nothing to build, and _AxeSpecifics keeps its previous
            // content.
            if (categ == null)
            {
                return;
            }

            // categ is passed by ref and this runs before the filter, so any change the helper
            // makes for the expense's per diem type is what the filter below sees.
            CoreHelper.HideAxeCatSpeAppliedRateOnTwentyFourHoursPerDiem(expense.ExpensePerDiemType, ref categ);

            // Keeps statuses of this category's type that are not deleted and are either not
            // Hidden or flagged to apply their default when hidden, minus the listed SpecificCode
            // values and AxeCatSpeRoadVehicule. Results are ordered by RankOrder with AxeID as
            // tie-break. Each drawer gets a fresh copy of the status, so later Status changes in
            // vehicleProofFenraren touch only the drawer, not categ.AxeStatus.
            _AxeSpecifics = categ.AxeStatus.Where(st => {
                // When IsFenraren holds, the odometer fields of this category are always kept, even
                // if deleted or hidden, because vehicleProofFenraren later switches them between
                // Mandatory and Hidden and needs the drawers to exist.
                if (CoreHelper.IsFenraren() && st.Axe.CategTypeSpecific == categ.Type && (st.Axe.CategTypeSpecificCode == "AxeCatSpeCompteur" || st.Axe.CategTypeSpecificCode == "AxeCatSpeFuelCompteur"))
                {
                    return true;
                }

                return !st.Axe.Deleted.HasValue && (st.Status != "Hidden" || st.Axe.ApplyDefaultAxeValueIfStatusHidden == true) &&
                        st.Axe.CategTypeSpecific == categ.Type &&
                        st.Axe.SpecificCode != "Receipt" &&
                        st.Axe.SpecificCode != "Comment" &&
                        st.Axe.SpecificCode != "Description" &&
                        st.Axe.SpecificCode != "Rebillable" &&
                        st.Axe.SpecificCode != "Reimbursable" &&
                        st.Axe.SpecificCode != "PaymentMethod" &&
                        st.Axe.SpecificCode != "Tax" &&
                        st.Axe.SpecificCode != "Date" &&
                        st.Axe.SpecificCode != "AmountTTC" &&
                        st.Axe.CategTypeSpecificCode != "AxeCatSpeRoadVehicule";
            }).OrderBy(st => st.Axe.RankOrder).ThenBy(st => st.AxeID).Select(st => new AxeDrawer(DC, blackColor)
            {
                AxeStatus = new AxeStatusInCategModel
                {
                    Amount = st.Amount,
                    Axe = st.Axe,
                    AxeID = st.AxeID,
                    Category = st.Category,
                    DefaultRebillableValue = st.DefaultRebillableValue,
                    DefaultValue = st.DefaultValue,
                    DeviseID = st.DeviseID,
                    ExpenseCategoryID = st.ExpenseCategoryID,
                    ForcedReimbursableValue = st.ForcedReimbursableValue,
                    ID = st.ID,
                    PrefillAxeValeurID = st.PrefillAxeValeurID,
                    PrefillType = st.PrefillType,
                    ShowGMapsAlert = st.ShowGMapsAlert,
                    Status = st.Status
                },
                Valeur = new ExpensesAxesValeurModel()
                {
                    AxeID = st.AxeID
                },
                onRequestExpenseUniqueID = () => expense?.UniqueID,
                onRequestExpenseDate = () => ExpenseDate
            }).ToList();

            this.refreshAxeSpecifics();

            foreach (AxeDrawer item in _AxeSpecifics)
            {
                // Prefills with specific and smart behaviours
                if (expense.ID == 0)
                {
                    if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule" || item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule")
                    {
                        // Hidden drawers are prefilled only when
                        // ApplyDefaultAxeValueIfStatusHidden is true, matching the rule in the
                        // filter above.
                        if (!(item.AxeStatus.Status == "Hidden") || item.AxeStatus.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
                        {
                            // Any PrefillType other than null or "Nothing" suppresses the default
                            // vehicle, yet only "Specific" with a PrefillAxeValeurID writes
                            // anything, so any other prefill type leaves the vehicle empty.
                            if (item.AxeStatus.PrefillType != null && item.AxeStatus.PrefillType != "Nothing")
                            {
                                if (item.AxeStatus.PrefillType == "Specific" && item.AxeStatus.PrefillAxeValeurID != null)
                                {
                                    // The id goes both onto the expense field for this code and
                                    // onto the drawer's Valeur, so expense and drawer agree.
                                    if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule")
                                    {
                                        expense.FuelVehiculeID = item.AxeStatus.PrefillAxeValeurID;
                                    }
                                    else
                                    {
                                        expense.AxeVehiculeID = item.AxeStatus.PrefillAxeValeurID;
                                    }
                                    item.Valeur.AxeValeurID = item.AxeStatus.PrefillAxeValeurID;
                                }
                            }
                            else if ((context as MobileContext).Me.DefaultVehicle != null)
                            {
                                // Without a usable prefill type, the user's DefaultVehicle fills
                                // the same two places.
                                if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule")
                                {
                                    expense.FuelVehiculeID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                                }
                                else
                                {
                                    expense.AxeVehiculeID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                                }
                                item.Valeur.AxeValeurID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                            }
                        }
                    }
                    // Default MealType value
                    else if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeRestoMealType")
                    {
                        // Example: PrefillType "Specific" with PrefillAxeValeurID 2 gives meal
                        // type 2; with a null id it stays 1; any other prefill type also gives 1.
                        // Value mirrors the result as text.
                        expense.MealType = 1;
                        if (item.AxeStatus.PrefillType == "Specific")
                        {
                            expense.MealType = (byte)(item.AxeStatus.PrefillAxeValeurID ?? 1);
                        }
                        item.Value = expense.MealType.ToString();
                    }
                }
                // expense is already saved
                else if (shouldApplyCategPrefill(isCategChange, oldCateg, item.AxeStatus) && item.AxeStatus.PrefillType == "Specific")
                {
                    // The drawer's Valeur is replaced outright, discarding what was loaded for
                    // this saved expense. Vehicle ids are written back through
                    // SetAxeSpecificValue; codes other than the three below are left untouched.
                    switch (item.AxeStatus.Axe.CategTypeSpecificCode)
                    {
                        case "AxeCatSpeFuelVehicule":
                        case "AxeCatSpeVehicule":
                            item.Valeur = new ExpensesAxesValeurModel()
                            {
                                AxeID = item.AxeStatus.AxeID,
                                ExpenseID = expense.ID,
                                Value = null,
                                AxeValeurID = item.AxeStatus.PrefillAxeValeurID
                            };
                            item.AxeValeurID = item.Valeur.AxeValeurID;
                            CoreHelper.SetAxeSpecificValue(expense, item.AxeStatus.Axe.CategTypeSpecificCode, item.AxeValeurID);
                            break;
                        case "AxeCatSpeRestoMealType":
                            // Only prefill ids 0, 1 and 2 are taken as a MealType; anything else,
                            // null included, becomes 1. Example: 5 gives 1, 2 gives 2. The meal
                            // type is stored as text in Value with no AxeValeurID.
                            MealType mealType = (MealType)((item.AxeStatus.PrefillAxeValeurID == 0 || item.AxeStatus.PrefillAxeValeurID == 1 || item.AxeStatus.PrefillAxeValeurID == 2) ? item.AxeStatus.PrefillAxeValeurID.Value : 1);
                            item.Valeur = new ExpensesAxesValeurModel()
                            {
                                AxeID = item.AxeStatus.AxeID,
                                ExpenseID = expense.ID,
                                Value = ((int)mealType).ToString(),
                                AxeValeurID = null
                            };
                            expense.MealType = (byte)mealType;
                            break;
                    }
                }
                else
                {
                    // Work with expense values
                    CoreHelper.SetAxeSpecificValueFromExpense(item, expense, item.AxeStatus.Axe);

                    // On a category change of a saved expense, an empty vehicle drawer first takes
                    // an id from another vehicle field of the expense; only if the expense's field
                    // for this code is still null does DefaultVehicle fill it.
                    if (expense.ID != 0 && isCategChange)
                    {
                        if (item.AxeValeurID == null && item.IsAxeSpecificVehicle())
                        {
                            this.refillVehicleFromExpense(item);
                        }

                        if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule" || item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule")
                        {
                            if ((context as MobileContext).Me.DefaultVehicle != null)
                            {
                                if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule" && expense.FuelVehiculeID == null)
                                {
                                    expense.FuelVehiculeID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                                    item.Valeur.AxeValeurID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                                }
                                else if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule" && expense.AxeVehiculeID == null)
                                {
                                    expense.AxeVehiculeID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                                    item.Valeur.AxeValeurID = (context as MobileContext)?.Me.DefaultVehicle?.ID;
                                }
                            }
                        }
                    }
                }

                // Drawers whose id stayed null get no selection call, so their combo keeps its
                // initial state.
                if (item.AxeValeurID != null)
                {
                    item.AxeCombo.SetSelectedAxeValeurID(item.AxeValeurID.Value);
                }

                // Runs with load true for every vehicle drawer, so the stored vehicle-proof value
                // is kept. It reads _AxeSpecifics, which is why the list must be assigned first;
                // later calls return early through the oldVehicleID check unless the resolved
                // vehicle changed in between.
                if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule" ||
                    item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeRoadVehicule" ||
                    item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule")
                {
                    this.vehicleProofFenraren(true);
                }

                // For predefined dropdowns, Value holds the ID of a PredefinedValues entry as
                // text, which is parsed to select the matching entry.
                if (item.ShowDefinedDropdown && !string.IsNullOrEmpty(item.Value))
                {
                    int id = int.Parse(item.Value);

                    item.SelectedPredefinedValue = item.PredefinedValues.First(i => i.ID == id);
                }

                // Attached only after the prefills and refills, so the assignments above never run
                // through onAxeSpeChange.
                item.PropertyChanged += (s, e) => {
                    this.onAxeSpeChange(e, item);
                };
            }

            // Title, currency update and list notification run after the loop so they see the
            // finished drawers.
            AxeSpecificsTitle = CoreHelper.GetExpenseCategoryAxeSepecificsTitle(categ.Type);

            this.updateAxeDevise();

            this.RaisePropertyChanged(() => AxeSpecifics);
        }

        /// <summary>
        /// AxeValeurID changes are written onto the expense by category code, Value changes by
        /// axis. A vehicle change re-runs vehicleProofFenraren with load false, which clears the
        /// proof choice when the vehicle differs. The category-type recalculations and error
        /// notifications run for every property change, including property names other than these
        /// two.
        /// </summary>
        private void onAxeSpeChange(System.ComponentModel.PropertyChangedEventArgs e, AxeDrawer item)
        {
            if (e.PropertyName == "AxeValeurID")
            {
                CoreHelper.SetAxeSpecificValue(expense, item.AxeStatus.Axe.CategTypeSpecificCode, item.AxeValeurID);

                if (item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule" ||
                    item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeRoadVehicule" ||
                    item.AxeStatus.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule")
                {
                    this.vehicleProofFenraren();
                }
            }
            else if (e.PropertyName == "Value")
            {
                CoreHelper.SetAxeSpecificValue(expense, item.AxeStatus.Axe, item.Value);
            }

            // Example: a Value edit on a Hotel drawer recomputes limits and then re-runs
            // onAmountChanged(false); on Resto only the limits are recomputed.
            if (categ.Type == "Fuel")
            {
                recalculateFuelInfo();
            }
            else if (categ.Type == "Resto" || categ.Type == "Hotel")
            {
                limits = updateLimitsFromExpense();
                updateLimits();

                // Update taxes on hotels automatically when changing tax amount
                if (e.PropertyName == "Value" && categ.Type == "Hotel")
                {
                    onAmountChanged(false);
                }
            }

            // Codes are matched by substring, so any code containing TipAmount qualifies, but only
            // on Taxi, Resto or Hotel categories.
            if (e.PropertyName == "Value" && item.AxeStatus.Axe.CategTypeSpecificCode.Contains("TipAmount") &&
                (categ.Type == "Taxi" || categ.Type == "Resto" || categ.Type == "Hotel"))
            {
                updateTaxesAmount();
            }

            // Raised on each change so the errors shown follow every edit.
            this.RaisePropertyChanged(() => AxeSpecificsErrors);
            this.RaisePropertyChanged(() => AxeSpecificsErrorsMessages);
        }

        /// <summary>
        /// Moves a vehicle id held in another vehicle field of the expense onto this drawer's
        /// field. CoreHelper.GetField turns each code into an ExpenseModel property name, read and
        /// written by reflection. The first code whose property is non-null wins: that property is
        /// set to null, and the value goes to the property for the drawer's own code and to
        /// AxeValeurID. Example: if that property holds 12, it becomes null while the drawer's
        /// property and AxeValeurID become 12.
        /// </summary>
        private void refillVehicleFromExpense(AxeDrawer item)
        {
            foreach (string axeCatSpeXVehicule in CoreHelper.GetAxesSpecificVehicleCodes(item))
            {
                string expenseMember = CoreHelper.GetField(axeCatSpeXVehicule);
                object value = typeof(ExpenseModel).GetProperty(expenseMember).GetValue(expense);

                if (value != null)
                {
                    string axeCatSpeName = CoreHelper.GetField(item.AxeStatus.Axe.CategTypeSpecificCode);

                    item.AxeValeurID = (int?)value;
                    typeof(ExpenseModel).GetProperty(expenseMember).SetValue(expense, null);
                    typeof(ExpenseModel).GetProperty(axeCatSpeName).SetValue(expense, (int)value);

                    // Stops after one move, so at most one source field is cleared.
                    break;
                }
            }
        }

        /// <summary>
        /// Loads only the first receipt's document through ReceiptHandler. With no receipts Receipt
        /// becomes null; if the fetch throws, ReceiptError is set and Receipt keeps its previous
        /// value. keepLoading true leaves ReceiptLoading as it is; this method never sets it to
        /// true. The receipt properties are notified in every case.
        /// </summary>
        private async Task loadReceiptsAsync(bool keepLoading = false)
        {
            // Reset first so an earlier failure does not persist after a successful load or an
            // empty receipt list.
            ReceiptError = false;

            if (expense.Receipts != null && expense.Receipts.Count > 0)
            {
                tracer.Debug("Loading first receipt.");

                try
                {
                    Receipt = await DC.Resolve<ReceiptHandler>().GetAsync(expense.Receipts[0].Document, true, true);
                }
                catch (System.Exception)
                {
                    ReceiptError = true;
                }
            }
            else
            {
                Receipt = null;
            }

            if (!keepLoading)
            {
                ReceiptLoading = false;
            }

            this.RaisePropertyChanged(() => ShowReceipt);
            this.RaisePropertyChanged(() => ReceiptCount);
            this.RaisePropertyChanged(() => ReceiptHash);
            this.RaisePropertyChanged(() => SecondReceiptHash);
            this.RaisePropertyChanged(() => ReceiptSize);
        }

        /// <summary>
        /// Makes odometer and vehicle-proof fields mandatory, or hides them, depending on the
        /// selected vehicle. It does nothing if the category has no VehicleProofFenraren axis.
        /// </summary>
        private void vehicleProofFenraren(bool load = false)
        {
            // Also returns when there is no expense, category or status list.
            if (expense == null || categ == null || categ.AxeStatus == null || !categ.AxeStatus.Any(a => a.Axe.SpecificCode == "VehicleProofFenraren"))
            {
                return;
            }

            int? vehiculeId = null;

            // Priority: FuelVehiculeID, then MileageVehiculeID, then AxeVehiculeID, the last
            // ignored on Parking and Toll. Example: Fuel null, Mileage 5, Axe 7 gives 5; on
            // Parking with only Axe 7 set, the id stays null and the hidden case applies.
            if (expense.FuelVehiculeID.HasValue)
            {
                vehiculeId = expense.FuelVehiculeID;
            }
            else if (expense.MileageVehiculeID.HasValue)
            {
                vehiculeId = expense.MileageVehiculeID;
            }
            else if (expense.AxeVehiculeID.HasValue && categ.Type != "Parking" && categ.Type != "Toll")
            {
                vehiculeId = expense.AxeVehiculeID;
            }

            // Returns when oldVehicleID already equals the resolved id, both null included, so the
            // drawers are reconfigured only when the vehicle actually changes.
            if (oldVehicleID == vehiculeId)
            {
                return;
            }

            oldVehicleID = vehiculeId;

            // The Compteur drawers come from _AxeSpecifics and the proof drawer from
            // _AxeComplementaires; any of the three may be null, and each branch checks before
            // use.
            AxeDrawer carMaintenanceCompteurAxeDrawer = _AxeSpecifics?.FirstOrDefault(a => a.AxeStatus.Axe?.CategTypeSpecific == "CarMaintenance" && a.AxeStatus.Axe?.CategTypeSpecificCode == "AxeCatSpeCompteur");
            AxeDrawer fuelCompteurAxeDrawer = _AxeSpecifics?.FirstOrDefault(a => a.AxeStatus.Axe?.CategTypeSpecific == "Fuel" && a.AxeStatus.Axe?.CategTypeSpecificCode == "AxeCatSpeFuelCompteur");
            AxeDrawer vehicleProofFenrarenAxeDrawer = _AxeComplementaires?.FirstOrDefault(a => a.AxeStatus.Axe?.SpecificCode == "VehicleProofFenraren");

            if (vehiculeId != null)
            {
                IVehicleManager vehicleManager = DC.Resolve<IVehicleManager>();

                VehiculeModel vehicule = vehicleManager.Get(vehiculeId.Value);
                // The type found by this UniqueID is used only by the second branch; if no type
                // has it, that branch cannot be taken.
                VehiculeTypeModel personalVehicleType = vehicleManager.Types.FirstOrDefault(c => c.UniqueID == "REF_8");

                // A vehicle not flagged IsVehiculePerso, loan or rental, and with an
                // Immatriculation, makes the Compteur drawers Mandatory; their values are kept and
                // only re-notified.
                if (vehicule != null && !vehicule.IsVehiculePerso && vehicule.IsVehiculeLoan != true && vehicule.IsVehiculeRental != true && !string.IsNullOrEmpty(vehicule.Immatriculation))
                {
                    if (fuelCompteurAxeDrawer != null)
                    {
                        fuelCompteurAxeDrawer.AxeStatus.Status = "Mandatory";

                        fuelCompteurAxeDrawer.RaisePropertyChanged(() => fuelCompteurAxeDrawer.IsMandatory);
                        fuelCompteurAxeDrawer.RaisePropertyChanged(() => fuelCompteurAxeDrawer.Value);
                    }
                    if (carMaintenanceCompteurAxeDrawer != null)
                    {
                        carMaintenanceCompteurAxeDrawer.AxeStatus.Status = "Mandatory";

                        carMaintenanceCompteurAxeDrawer.RaisePropertyChanged(() => carMaintenanceCompteurAxeDrawer.IsMandatory);
                        carMaintenanceCompteurAxeDrawer.RaisePropertyChanged(() => carMaintenanceCompteurAxeDrawer.Value);
                    }

                    if (vehicleProofFenrarenAxeDrawer != null)
                    {
                        // The prefix list differs by branch: A_ and AB_ here, B_ and AB_ in the
                        // personal-type branch.
                        vehicleProofFenrarenAxeDrawer.onRequestCodeStartWith = () => new List<string>() { "A_", "AB_" };

                        // On a user change of vehicle the earlier proof choice and the combo are
                        // reset; during load the stored value is kept.
                        if (!load)
                        {
                            vehicleProofFenrarenAxeDrawer.AxeValeurID = null;
                            vehicleProofFenrarenAxeDrawer.AxeCombo?.SetSelectedAxeValeurID(0);
                        }

                        vehicleProofFenrarenAxeDrawer.AxeStatus.Status = "Mandatory";

                        vehicleProofFenrarenAxeDrawer.RaisePropertyChanged(() => vehicleProofFenrarenAxeDrawer.IsMandatory);
                        vehicleProofFenrarenAxeDrawer.RaisePropertyChanged(() => vehicleProofFenrarenAxeDrawer.AxeValeurID);
                    }

                    // Both lists are refreshed and notified because drawers in each had their
                    // status changed.
                    this.refreshAxeComplementaires();
                    this.RaisePropertyChanged(() => AxeComplementaires);
                    this.refreshAxeSpecifics();
                    this.RaisePropertyChanged(() => AxeSpecifics);
                }
                else if (vehicule != null && personalVehicleType != null && vehicule.VehiculeTypeID == personalVehicleType.ID)
                {
                    // Personal-type vehicle: the Compteur drawers are hidden and their values set
                    // to null, while the proof drawer still becomes Mandatory.
                    if (fuelCompteurAxeDrawer != null)
                    {
                        fuelCompteurAxeDrawer.AxeStatus.Status = "Hidden";

                        fuelCompteurAxeDrawer.RaisePropertyChanged(() => fuelCompteurAxeDrawer.IsMandatory);
                        fuelCompteurAxeDrawer.Value = null;
                        fuelCompteurAxeDrawer.RaisePropertyChanged(() => fuelCompteurAxeDrawer.Value);
                    }
                    if (carMaintenanceCompteurAxeDrawer != null)
                    {
                        carMaintenanceCompteurAxeDrawer.AxeStatus.Status = "Hidden";

                        carMaintenanceCompteurAxeDrawer.RaisePropertyChanged(() => carMaintenanceCompteurAxeDrawer.IsMandatory);
                        carMaintenanceCompteurAxeDrawer.Value = null;
                        carMaintenanceCompteurAxeDrawer.RaisePropertyChanged(() => carMaintenanceCompteurAxeDrawer.Value);
                    }

                    if (vehicleProofFenrarenAxeDrawer != null)
                    {
                        vehicleProofFenrarenAxeDrawer.onRequestCodeStartWith = () => new List<string>() { "B_", "AB_" };

                        if (!load)
                        {
                            vehicleProofFenrarenAxeDrawer.AxeValeurID = null;
                            vehicleProofFenrarenAxeDrawer.AxeCombo?.SetSelectedAxeValeurID(0);
                        }

                        vehicleProofFenrarenAxeDrawer.AxeStatus.Status = "Mandatory";

                        vehicleProofFenrarenAxeDrawer.RaisePropertyChanged(() => vehicleProofFenrarenAxeDrawer.IsMandatory);
                        vehicleProofFenrarenAxeDrawer.RaisePropertyChanged(() => vehicleProofFenrarenAxeDrawer.AxeValeurID);
                    }

                    this.refreshAxeComplementaires();
                    this.RaisePropertyChanged(() => AxeComplementaires);
                    this.refreshAxeSpecifics();
                    this.RaisePropertyChanged(() => AxeSpecifics);
                }
                else
                {
                    // Any other vehicle, including an id for which vehicleManager.Get returns
                    // null, gets the hidden case, as does having no vehicle at all.
                    this.vehicleProofFenrarenAxeHidden(fuelCompteurAxeDrawer, carMaintenanceCompteurAxeDrawer, vehicleProofFenrarenAxeDrawer);
                }
            }
            else
            {
                this.vehicleProofFenrarenAxeHidden(fuelCompteurAxeDrawer, carMaintenanceCompteurAxeDrawer, vehicleProofFenrarenAxeDrawer);
            }
        }

        #endregion
    }
}
