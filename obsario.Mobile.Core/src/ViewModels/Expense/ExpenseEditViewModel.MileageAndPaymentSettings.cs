using Acr.UserDialogs;
using ZendaNoFramework.Core;
using MvvmCross;
using MvvmCross.Plugin.PictureChooser;
using obsario.common.Helpers;
using obsario.Mobile.Core.ViewModels.Expense.Validation;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Resources;
using obsario.Services;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels.Expense;

public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Recomputes mileage state after a vehicle change, or at load when initial is true; initial
    /// keeps the stored reimbursable flag and indemnity and skips the onMileageInfoChanged refresh
    /// on most paths.
    /// </summary>
    private void onMileageVehicleChanged(bool initial = false)
    {
        // Scale lookup and distance-done both need the expense date, so without it nothing is
        // recomputed.
        if (reportType.MasterType != "Reports" || !expense.ExpenseDate.HasValue)
        {
            return;
        }
        MileageContextualInfo = string.Empty;
        MileageBaremName = null;
        VehiculeModel v = null;
        if (expense.MileageVehiculeID.HasValue)
        {
            v = DC.Resolve<obsario.Manager.IVehicleManager>().Get(expense.MileageVehiculeID.Value);
        }
        // The currency is chosen before the rest, because the scale conversion below converts into
        // _SelectedDevise.
        setMileageExpenseCurrency(v);
        // No vehicle: a category flat amount is shown locked, otherwise the indemnity stays
        // user-editable.
        if (!expense.MileageVehiculeID.HasValue)
        {
            kmDone = null;
            barems = null;
            IsReimbursable = true;
            IsReimbursableEnabled = true;
            if (categ.FixIK)
            {
                MileageIndemnite = categ.FixIKAmount.Value.ToString();
                MileageIndemniteEnabled = false;
            }
            else
            {
                MileageIndemniteEnabled = true;
                onMileageInfoChanged();
            }
            mileageVehicle = null;
            // forceNonReimbursable wins over the reimbursable defaults set just above.
            if (forceNonReimbursable == true)
            {
                expense.IsReimbursable = false;
                IsReimbursableEnabled = false;
            }
            return;
        }
        // A null distance from the manager becomes 0.
        kmDone = expenseManager.GetDistanceDone(expense.MileageVehiculeID.Value, expense.ExpenseDate.Value,
            expense.AffectedUserID, expense.ID).GetValueOrDefault();
        mileageVehicle = v;
        if (forceNonReimbursable == true)
        {
            expense.IsReimbursable = false;
            IsReimbursableEnabled = false;
        }
        else
        {
            // Only personal vehicles make reimbursement editable; on initial load the stored
            // reimbursable value is kept.
            IsReimbursableEnabled = v.IsVehiculePerso;
            if (!initial)
            {
                IsReimbursable = v.IsVehiculePerso;
            }
        }
        if (v.VehiculeBaremKmID != null)
        { //le véhicule a un barème
            MileageIndemnite = null;
            MileageBaremName = appManager.BaremsKm.First(ba => ba.ID == v.VehiculeBaremKmID.Value).Name;
            var ba = appManager.GetBarem(v.VehiculeBaremKmID.Value);
            int? searchFuelID = null;
            // If some band matches type, horsepower range, date window and the vehicle's own fuel,
            // those fuel bands are used. Otherwise searchFuelID stays null, and only bands whose
            // fuel is null are kept. Example: a 5 CV vehicle with no band for its fuel falls back
            // to the fuel-less bands covering 5 CV.
            if (ba.Any(b => b.VehiculeTypeID == v.VehiculeTypeID && b.NbCvFrom <= v.NbChevaux && b.NbCvUntil >= v.NbChevaux
                            && b.AppliesFrom <= expense.ExpenseDate &&
                            (b.AppliesUntil == null || b.AppliesUntil >= expense.ExpenseDate) &&
                            b.VehiculeFuelID == v.VehiculeFuelID))
            {
                searchFuelID = v.VehiculeFuelID;
            }
            barems = ba.Where(b => b.VehiculeTypeID == v.VehiculeTypeID && b.NbCvFrom <= v.NbChevaux && b.NbCvUntil >= v.NbChevaux
                                   && b.AppliesFrom <= expense.ExpenseDate &&
                                   (b.AppliesUntil == null || b.AppliesUntil >= expense.ExpenseDate) &&
                                   b.VehiculeFuelID == searchFuelID)
                .OrderBy(b => b.Kmstart).ToList();
            // The first band's currency stands for the whole scale; if it is not in Devises, no
            // conversion rate is requested.
            var baremCurrencyID = barems.FirstOrDefault()?.DeviseID;
            ExpenseDeviseModel baremCurrency = Devises.FirstOrDefault(d => d.ID == baremCurrencyID);
            if (baremCurrency != null)
            {
                // The continuation runs off the UI thread, so only onMileageInfoChanged is
                // marshalled back. A rate of zero or less leaves the bands' existing rates
                // unchanged. The lambda reads the barems field when it runs, not the list built
                // here.
                DC.Resolve<In2fRateService>()
                    .GetAsync(null, baremCurrency.Code, _SelectedDevise.Code, ExpenseDate.Value, connectedUser.ID,
                        connectedUser.CompanyID).ContinueWith(t =>
                    {
                        if (t.Result > decimal.Zero)
                        {
                            foreach (var barem in barems)
                            {
                                barem.ExpenseToBaremConvRate = t.Result;
                            }
                        }
                        if (!initial)
                            InvokeOnMainThread(() => onMileageInfoChanged());
                    });
            }
        }
        else
        {
            //pas de barème
            barems = null;
            // The prior value is kept so a manually entered indemnity can be restored below.
            var prev = MileageIndemnite;
            var isNew = expense.ID == 0;
            var newCategory = Param.CategoryID != 0;
            // The vehicle's rate is copied on user changes, for new expenses, or when navigation
            // supplied a category; a null IndemniteKm yields an empty string.
            if (!initial || isNew || newCategory)
            {
                MileageIndemnite = v.IndemniteKm.ToString();
            }
            // Company vehicle without its own rate: restore the previous entry, or clear it if
            // there was none.
            if (!v.IsVehiculePerso && !v.IndemniteKm.HasValue)
            { //au cas où on a un prev de l'indemnité saisie préalablement
                if (!string.IsNullOrEmpty(prev))
                    MileageIndemnite = prev;
                else
                    MileageIndemnite = null;
            }

            if (!initial)
                onMileageInfoChanged();
        }

        var me = (context as MobileContext).Me;
        // The indemnity is editable for non-personal vehicles, or for personal ones when the
        // account type is neither Corporate nor AdvancedCorporate.
        MileageIndemniteEnabled = !v.IsVehiculePerso
                                  || (me.AccountType != "Corporate"
                                      && me.AccountType != "AdvancedCorporate");

        // The vehicle's initial kilometres are added only when the expense year equals
        // VehiculePersoPeriodeInit. Example: kmDone 1200 and initial 3000 in that year gives 4200;
        // in another year it gives 1200.
        string distanceDoneFormat =
            appManager.Translate("EXPENSE_MILEAGE_DISTANCE_DONE").Replace("{{distance}}",
                (kmDone.GetValueOrDefault() + (expense.ExpenseDate.Value.Year == v.VehiculePersoPeriodeInit
                        ? v.VehiculePersoNbKmInit.GetValueOrDefault()
                        : 0))
                .ToString()).Replace("{{unit}}", _MileageDistanceAddon);
        // The date placeholder is January 1 of the expense year, in the user's date format.
        MileageContextualInfo = distanceDoneFormat.Replace("{{date}}",
            new DateTime(expense.ExpenseDate.Value.Year, 1, 1).ToString(me.DateFormat));
    }

    /// <summary>
    /// Uses the company imputation currency by default, and the user's currency when the category
    /// has no flat rate and there is no vehicle or the vehicle uses a scale. It compares against
    /// expense.DeviseID, and only then changes SelectedDevise and refreshes the unit label.
    /// </summary>
    private void setMileageExpenseCurrency(VehiculeModel v)
    {
        //Devise par défaut
        long currencyId = expense.ImputCompanyDeviseID;
        if (!categ.FixIK && (v == null || v.VehiculeBaremKmID != null))
        {
            //Pas d'indemnité kilométrique forfaitaire sur catégorie
            //Si pas véhicule ou véhicule Fiscal, indemnité Forfaitaire
            currencyId = expense.UserDeviseID;
        }
        if (currencyId != expense.DeviseID)
        {
            var chosenCurrency = _Devises.First(d => d.ID == currencyId);
            SelectedDevise = chosenCurrency;
            MileageIndemniteAddon = getMileageAddon();
        }
    }

    /// <summary>
    /// Builds the indemnity unit label as the currency symbol, " / ", then the distance unit.
    /// </summary>
    private string getMileageAddon()
    {
        return SelectedDevise.Sigle + " / " + MileageDistanceAddon;
    }

    /// <summary>
    /// A newly saved favourite trip is reloaded, given the current distance unit and added to the
    /// list even when it cannot be applied to this expense.
    /// </summary>
    private async Task onFavTripEditResult(FavTripEditViewModel.NavigationResult result)
    {
        if (result.Result == ViewModelResult.Ok)
        {
            var favtrip = DC.Resolve<obsario.Manager.IUserManager>().GetFavoriteTrip(result.FavTripID);
            var favtripItem = DefaultMapper.Mapper.MapToFavTripItem(favtrip);
            favtripItem.DistanceUnit = _MileageDistanceAddon;
            _FavTrips.Add(favtripItem);
            if (!canSelectFavTrip(favtripItem))
                return;
            await setFavTripInfo(favtripItem);
        }
    }

    /// <summary>
    /// The home-work distance is counted once per flagged leg, starting from home and returning
    /// home, so both flags give twice the distance.
    /// </summary>
    private void updateDistanceInfo()
    {
        if (MileageRemoveHomeToWork || MileageRemoveWorkToHome)
        {
            decimal distance = 0;
            if (expense.MileageIsStartedFromHome == true)
                distance += affectedUser.HomeWorkDistance ?? 0;
            if (expense.MileageIsReturnedToHome == true)
                distance += affectedUser.HomeWorkDistance ?? 0;

            MileageDistanceInfo =
                appManager.Translate("EXPENSE_MILEAGE_DEDUCTED_DISTANCE").Replace("{{distance}}",
                    obsario.common.Helpers.DecimalHelper.Fix(distance, 1).ToString()).Replace("{{unit}}", MileageDistanceAddon);
        }
        else
        {
            MileageDistanceInfo = null;
        }
    }

    /// <summary>
    /// The difference alert applies only when the category's Receipt axe enables ShowGMapsAlert and
    /// is Optional or Mandatory. AlertDistance becomes true when the entered and calculated
    /// distances differ, and null otherwise.
    /// </summary>
    private void updateMileageGmapDifferenceMessage()
    {
        var axeInCategory = categ.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Receipt");
        if (axeInCategory != null && axeInCategory.ShowGMapsAlert == true
            && (axeInCategory.Status == "Optional" || axeInCategory.Status == "Mandatory"))
        {
            if (expense.MileageDistance != expense.MileageGoogleMapsDistanceCalculated)
            {
                MileageGmapDifferenceMessage = appManager.Translate("EXPENSE_DISTANCE_GMAPS_DIFFERENCE_MESSAGE").Replace("{{distance}}",
                    obsario.common.Helpers.DecimalHelper.Fix(expense.MileageGoogleMapsDistanceCalculated ?? 0, 2).ToString())
                .Replace("{{unit}}", MileageDistanceAddon);
                expense.AlertDistance = true;
                return;
            }
        }

        MileageGmapDifferenceMessage = null;
        expense.AlertDistance = null;
    }

    /// <summary>
    /// For Road expenses under GmapFullMandatory this only explains the lock through an alert; it
    /// changes nothing.
    /// </summary>
    public void onEditDistance()
    {
        var axeInCategory = categ.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Receipt");
        if (axeInCategory == null || expense.ExpenseType != "Road")
            return;

        if (axeInCategory.Status != "GmapFullMandatory")
            return;

        UserDialogs.Instance.Alert(new AlertConfig()
        {
            Title = appManager.Translate("EXPENSE_DISTANCE_GMAPS_LOCKED_TITLE"),
            Message = appManager.Translate("EXPENSE_DISTANCE_GMAPS_LOCKED_MESSAGE"),
            OkText = appManager.Translate("OK")
        });
    }

    /// <summary>
    /// Under GmapFullMandatory only self-entered favourite trips may be applied; the alert goes
    /// through RunOnView because callers may be off the UI thread.
    /// </summary>
    private bool canSelectFavTrip(FavTripItem favTrip)
    {
        if (categ.AxeStatus.Any(s => s.Axe.SpecificCode == "Receipt"
                                     && s.Status == "GmapFullMandatory"))
        {
            if (favTrip.Source != (int)FavouriteSource.SelfEntry)
            {
                this.RunOnView(() => UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Title = appManager.Translate("SELECTION_NOT_POSSIBLE"),
                    Message = appManager.Translate("EXPENSE_DISTANCE_GMAPS_LOCKED_FAVTRIP_MESSAGE"),
                    OkText = appManager.Translate("OK")
                }));
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// updateModel runs first so the expense's axe values reflect the current fields before they
    /// are read.
    /// </summary>
    public void onAutoCommentClick()
    {
        if (!AutoCommentByFieldsEnabled)
            return;

        updateModel(expense);

        var axeFrom = _AxeComplementaires.FirstOrDefault(ac => ac.AxeStatus.AxeID == axeFromId);
        var axeTo = _AxeComplementaires.FirstOrDefault(ac => ac.AxeStatus.AxeID == axeToId);
        var expenseAxeTimeType = expense.ExpensesAxesValeurs.FirstOrDefault(eav => eav.AxeID == axeTimeTypeId);
        // The from, to and time-type values are all required; if any is missing, only an alert is
        // shown.
        if (axeFrom?.Value == null || axeTo?.Value == null || expenseAxeTimeType?.AxeValeurID == null)
        {
            UserDialogs.Instance.Alert(new AlertConfig()
            {
                Title = appManager.Translate("CANNOT_ADD_COMMENT_AUTOMATICALLY"),
                Message = appManager.Translate("AUTO_COMMENT_MISSING_VALUES"),
                OkText = appManager.Translate("OK")
            });
            return;
        }

        if(Comment == null)
            Comment = "";

        // A newline is added only between existing text and the new line, never at the start.
        if(!string.IsNullOrEmpty(Comment) && !Comment.EndsWith("\n"))
            Comment += "\n";

        var timeType = axeManager.GetAxeValeur<AxeValeurModel>(expenseAxeTimeType.AxeValeurID.Value);
        // Appends "date - from-to - code" using the connected user's date format.
        Comment += expense.ExpenseDate.GetValueOrDefault().ToString(
                       appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format) + " - "
                   + axeFrom.Value + "-" + axeTo.Value + " - " + timeType.Code;

        // Shifts the destination into the origin and clears the destination, so the next click
        // continues the chain. Example: from A, to B becomes from B, to empty.
        axeFrom.Value = axeTo.Value;
        axeTo.Value = null;
    }

    /// <summary>
    /// An expense counts as foreign when flagged abroad under an AbroadExpense axe, or when its
    /// currency differs from the company's unless the company keeps taxes. Existing taxes are
    /// copied into oldExpenseTaxes before clearing so they can come back.
    /// </summary>
    private void applyNoTax()
    {
        //déclarer les frais à l'étranger
        if (categ?.AxeStatus.Any(a => a.Axe.SpecificCode == "AbroadExpense") == true && IsAbroadExpense.GetValueOrDefault()
            || SelectedDevise.ID != company.DeviseID && company.KeepTaxeEvenIfDifferentCurrency != true)
        {
            expense.IsForeignExpense = true;
            if (expense.ExpenseTaxes?.Any() == true)
            {
                oldExpenseTaxes = DefaultMapper.Mapper.MapToExpenseTaxeModel(expense.ExpenseTaxes).ToList();
                expense.ExpenseTaxes.Clear();
            }

            // Reports the taxes as edited with Ok so amounts dependent on taxes refresh.
            onTaxeEdited(new TaxeEditViewModel.NavigationResult { Result = ViewModelResult.Ok });
            return;
        }

        if (expense.IsForeignExpense == true)
        { //remet les taxes car le user passe ré=éditer les taxes
            if (currentTaxe.Activated)
            {
                // With taxes activated and no meaningful saved taxes (none, or all zero), the
                // category's automatic tax type is applied instead.
                if (oldExpenseTaxes == null || !oldExpenseTaxes.Any() || oldExpenseTaxes.All(t => t.Amount == 0))
                {
                    //Applique la taxe automatique qui est défini a défaut sur aucune taxe si la saisie des taxes n'a pas été faite dans la saisie
                    if (categ?.TaxAutoCalculationID != null)
                    {
                        // Takes the latest rate starting on or before the expense date, or today
                        // when there is no date. Example: with rates starting before and after the
                        // expense date, the earlier one is used.
                        var rate = currentTaxe.TaxTypes.First(tt => tt.ID == categ.TaxAutoCalculationID.Value).Rates?.Where(ra => ra.AppliesFrom <= expense.ExpenseDate.GetValueOrDefault(DateTime.Today))
                            .OrderByDescending(ra => ra.AppliesFrom)
                            .FirstOrDefault()?.Rate;
                        if (rate != null)
                        {
                            expense.ExpenseTaxes.Add(new obsario.Model.ExpenseTaxeModel { Rate = rate.Value, Amount = 0, AmountTTC = 0 });
                            updateTaxesAmount();
                        }
                    }
                }
            }
            else
            {
                // With taxes not activated, the saved list is put back as it was.
                if (oldExpenseTaxes != null)
                    expense.ExpenseTaxes = oldExpenseTaxes;
            }
        }

        expense.IsForeignExpense = false;
        onTaxeEdited(new TaxeEditViewModel.NavigationResult { Result = ViewModelResult.Ok });
    }

    /// <summary>
    /// Trims the comment and every non-empty axe value in place.
    /// </summary>
    private void trimExpenseValues()
    {
        expense.Comment = expense.Comment?.Trim();
        var expenseAxeValues = expense.ExpensesAxesValeurs?.Where(eav => !string.IsNullOrEmpty(eav.Value));
        if (expenseAxeValues != null)
        {
            foreach (var expenseAxeValue in expenseAxeValues)
            {
                expenseAxeValue.Value = expenseAxeValue.Value?.Trim();
            }
        }
    }

    /// <summary>
    /// Reloads the category's accounting accounts for the company; without a category the previous
    /// list stays.
    /// </summary>
    private void loadCategoryAccountingAccounts()
    {
        if (categ == null)
            return;
        categoryAccountingAccounts?.Clear();
        categoryAccountingAccounts =
            categoryAccountingAccountsManager.GetCategoryAccountingAccounts(categ.ID, company.ID);
    }

    /// <summary>
    /// Same reload for payment-method settings, which updatePaymentMethodSettings reads afterwards.
    /// </summary>
    private void loadCategoryPaymentMethodSettings()
    {
        if (categ == null)
            return;
        categoryPaymentMethodSettings.Clear();
        categoryPaymentMethodSettings =
            categoryPaymentMethodSettingsManager.GetPaymentMethodSettingsByCategoryAndCompany(categ.ID, company.ID);
    }

    /// <summary>
    /// Returns the account mapped to an axe value, or null when there is no value, no list or no
    /// match.
    /// </summary>
    private string getCategoryAccountingAccountByAxeValeur(int? axeValeurID)
    {
        if (!axeValeurID.HasValue || categoryAccountingAccounts == null)
            return null;
        return categoryAccountingAccounts
            .FirstOrDefault(caa => caa.AxeValeurID == axeValeurID)?.Account;
    }

    /// <summary>
    /// Returns the first setting for the payment-method type, or null for an empty type.
    /// </summary>
    private obsario.Model.Models.CategoryPaymentMethodSettings.CategoryPaymentMethodSettingModel getCategoryPaymentMethodSettingByPaymentMethodType(string paymentMethodType)
    {
        if (string.IsNullOrEmpty(paymentMethodType))
            return null;
        return categoryPaymentMethodSettings
            .FirstOrDefault(cpm => cpm.PaymentMethodType == paymentMethodType);
    }

    //Compute display state of the "ExceedingOrToReimburse" checkbox depending on the config
    private void checkExceedingOrToReimburse()
    {
        // The checkbox shows only when the payment method debits the company and the category has
        // a non-hidden ExceedingOrToReimburse axe. When hidden, the value is forced false so no
        // stale choice remains.
        bool isCompanyDebited = SelectedPaymentMethod != null && SelectedPaymentMethod.IsDebitingCompany;
        bool showExceedingOrToReimburseCheckbox = categ != null && categ.AxeStatus.Any(st => st.Axe.SpecificCode == "ExceedingOrToReimburse" && st.Status != "Hidden");
        ShowExceedingOrToReimburse = isCompanyDebited && showExceedingOrToReimburseCheckbox;

        if(!ShowExceedingOrToReimburse)
        {
            this.IsExceedingOrToReimburse = false;
        }
    }

    /// <summary>
    /// Needs categoryPaymentMethodSettings loaded first. The alert text changes only when the
    /// setting has ShowAlert; otherwise the current text is left.
    /// </summary>
    private void updatePaymentMethodSettings()
    {
        obsario.Model.Models.CategoryPaymentMethodSettings.CategoryPaymentMethodSettingModel pmParam = this.getCategoryPaymentMethodSettingByPaymentMethodType(_SelectedPaymentMethod?.Type);

        if (pmParam != null)
        {
            this._AdditionalReceipt = pmParam.AdditionalReceipt;
            if (pmParam.ShowAlert)
            {
                PaymentMethodAlert = pmParam?.AlertTradCode != null && !paymentMethodAlertHidden() ? appManager.Translate(pmParam.AlertTradCode) : String.Empty;
                this.RaisePropertyChanged(() => PaymentMethodAlert);
            }

            // A second-receipt slot appears only when a receipt is mandatory, exactly one receipt
            // exists and the setting allows it.
            ShowAdditionalReceipt = this.receiptIsMandatory() && ReceiptCount == 1 && pmParam.AdditionalReceipt;
        }
        else
        {
            PaymentMethodAlert = String.Empty;
            ShowAdditionalReceipt = false;
            this._AdditionalReceipt = false;
        }
        // The receipt count shows only when there are receipts and the additional-receipt slot is
        // hidden.
        ShowReceiptCount = ReceiptCount > 0 && !ShowAdditionalReceipt;
        this.RaisePropertyChanged(() => this.SecondReceiptHash);
    }

    /// <summary>
    /// A Receipt axe with Mandatory status makes a receipt mandatory. A positive threshold limits
    /// this to amounts reaching threshold times ImputCompanyDeviseConvRate. Example: threshold 50
    /// and rate 1.1 require a receipt from 55; an unparsable amount counts as 0.
    /// </summary>
    private bool receiptIsMandatory()
    {
        AxeStatusInCategModel axeInCategory = categ?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Receipt");
        if (axeInCategory == null || axeInCategory.Status != "Mandatory")
        {
            return false;
        }

        if (axeInCategory.Amount.HasValue && axeInCategory.Amount.Value > 0)
        {
            return AmountTTC != null
                   && (AmountTTC.ToDecimal() ?? 0) >= (axeInCategory.Amount * expense.ImputCompanyDeviseConvRate);
        }

        return true;
    }
}
