using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Model.Models;
using obsario.Services;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    /// <summary>
    /// Amount, currency, date, tax, limit, forfeit, fuel and per diem upkeep of the expense screen:
    /// the methods the other pieces call when a field changes.
    /// </summary>
    public sealed partial class ExpenseEditViewModel
    {
        /// <summary>
        /// Company-currency amount of this expense as stored when the screen opened; the period
        /// totals already count it, so it is taken out before the edited amount is added.
        /// </summary>
        private decimal storedCompanyAmount;

        /// <summary>
        /// The category's payment method field, read when the payment method is prefilled.
        /// </summary>
        private AxeStatusInCategModel asPayment;

        /// <summary>
        /// Set to keep every forfeit of the category, counter-only ones included.
        /// </summary>
        private bool forced;

        #region Amount

        /// <summary>
        /// fulledited: the amount text is re-read from the expense (taxes or rates rewrote it);
        /// otherwise the typed text stays as it is.
        /// </summary>
        private void onAmountChanged(bool fulledited)
        {
            if (expense == null)
                return;

            if (fulledited)
            {
                amountTTC = null;
                RaisePropertyChanged(() => AmountTTC);
            }

            if (taxCalculable && expense.ExpenseTaxes != null && expense.ExpenseTaxes.Count == 1)
                updateTaxesAmount();

            updateConvertedAmount();
            updateLimits();
        }

        /// <summary>
        /// The amount can be typed unless it is computed: a forfeit, a mileage, a per diem or
        /// several tax rates (the reasons onAmountDisabledClick explains).
        /// </summary>
        private void updateAmountEnabled()
        {
            bool computed = categ == null
                || (categ.LimitOrForfeitOrNone == "Forfeit" && forfeitAmount.HasValue)
                || (expense?.ExpenseType == "Road" && !categ.FixIK)
                || expense?.ExpenseType == "PerDiem"
                || (expense?.ExpenseTaxes?.Count ?? 0) > 1;

            AmountEnabled = Editable && !computed;
            RaisePropertyChanged(() => CurrencyEnabled);
        }

        /// <summary>
        /// The distance is locked when the receipt rule makes the map distance mandatory.
        /// </summary>
        private void updateDistanceEnabled()
        {
            bool gmapLocked = categ?.AxeStatus?.Any(s => s.Axe.SpecificCode == "Receipt" && s.Status == "GmapFullMandatory") == true;
            DistanceEnabled = Editable && !gmapLocked;
        }

        /// <summary>
        /// Shows the amount in the user's currency when the expense is in another one.
        /// </summary>
        private void updateConvertedAmount()
        {
            if (expense == null || userDevise == null || expense.DeviseID == userDevise.ID || !expense.AmountTTC.HasValue)
            {
                AmountConverted = string.Empty;
                return;
            }

            if (updateChangeRateFailed || !expense.UserDeviseConvRate.HasValue)
            {
                AmountConverted = appManager.Translate("EXCHANGE_RATE_NOT_AVAILABLE");
                return;
            }

            decimal converted = DecimalHelper.Fix(expense.AmountTTC.Value * expense.UserDeviseConvRate.Value, 2);
            AmountConverted = context.FormatAmount(connectedUser, converted, userDevise.Sigle);
        }

        #endregion

        #region Currency and date

        /// <summary>
        /// Asks the rate service for expense-to-user and expense-to-company rates on the expense
        /// date; a rate that cannot be had keeps the previous one and flags the failure.
        /// </summary>
        private async Task updateChangeRateAsync()
        {
            if (expense == null)
                return;

            var devise = appManager.Devises.FirstOrDefault(d => d.ID == expense.DeviseID);
            var toUser = appManager.Devises.FirstOrDefault(d => d.ID == expense.UserDeviseID);
            var toCompany = appManager.Devises.FirstOrDefault(d => d.ID == expense.ImputCompanyDeviseID);
            if (devise == null)
                return;

            RefreshingChangeRate = true;
            updateChangeRateFailed = false;
            try
            {
                var rateService = DC.Resolve<In2fRateService>();
                DateTime date = expense.ExpenseDate ?? DateTime.Today;

                if (toUser != null)
                {
                    decimal rate = toUser.ID == devise.ID ? 1 : await rateService.GetAsync(null, devise.Code, toUser.Code, date, connectedUser.ID, connectedUser.CompanyID);
                    if (rate > 0)
                        expense.UserDeviseConvRate = rate;
                    else
                        updateChangeRateFailed = true;
                }

                if (toCompany != null)
                {
                    decimal rate = toCompany.ID == devise.ID ? 1 : await rateService.GetAsync(null, devise.Code, toCompany.Code, date, connectedUser.ID, connectedUser.CompanyID);
                    if (rate > 0)
                        expense.ImputCompanyDeviseConvRate = rate;
                    else
                        updateChangeRateFailed = true;
                }

                // Rates fetched again replace a rate edited by hand.
                expense.UserConvRateCalculated = null;
                expense.CompanyConvRateCalculated = null;
            }
            catch (Exception e)
            {
                tracer.Warning($"Exchange rate refresh failed: {e.Message}");
                updateChangeRateFailed = true;
            }
            finally
            {
                RefreshingChangeRate = false;
            }

            ShowEditExchangeRate = expense.DeviseID != expense.UserDeviseID || expense.DeviseID != expense.ImputCompanyDeviseID;
            updateConvertedAmount();
        }

        private async Task onDeviseChangedAsync()
        {
            if (expense == null)
                return;

            expense.IsForeignExpense = expense.DeviseID != expense.UserDeviseID;
            saveNeeded = true;

            await updateChangeRateAsync();

            InvokeOnMainThread(() =>
            {
                updateAxeDevise();
                updateMaxOccurences();
                onAmountChanged(false);
            });
        }

        /// <summary>
        /// A date is required while the date field is shown; only mission orders may be dated in
        /// the future.
        /// </summary>
        private bool checkDateIsValid(DateTime? value)
        {
            if (!value.HasValue)
                return !ShowDate;

            if (reportType?.MasterType != "MissionOrders" && value.Value.Date > DateTime.Today)
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_DATE_IN_FUTURE"))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rates, limits and occurrence counts depend on the date.
        /// </summary>
        private async Task onDateChangedAsync()
        {
            if (expense == null)
                return;

            saveNeeded = true;

            if (expense.DeviseID != expense.UserDeviseID || expense.DeviseID != expense.ImputCompanyDeviseID)
                await updateChangeRateAsync();

            InvokeOnMainThread(() =>
            {
                loadCategoryLimits();
                updateMaxOccurences();
                onAmountChanged(false);

                MissionOrderLink?.Update(
                    Param.ReportID,
                    categ,
                    expense.ID,
                    new DateTimeRange(expense.ExpenseDate, expense.ExpenseDate),
                    expense.ExpensePreApprovedByExpense);
            });
        }

        /// <summary>
        /// Money fields of the category carry the expense's currency symbol.
        /// </summary>
        private void updateAxeDevise()
        {
            string sigle = _SelectedDevise?.Sigle ?? appManager.Devises.FirstOrDefault(d => d.ID == expense?.DeviseID)?.Sigle;

            foreach (AxeDrawer drawer in (_AxeSpecifics ?? new List<AxeDrawer>()).Concat(_AxeComplementaires ?? new List<AxeDrawer>()))
            {
                if (drawer.AxeStatus?.Axe?.Type == DataTypeString.Axe.DataTypeString.Money)
                    drawer.Addon = sigle;
            }
        }

        #endregion

        #region Taxes

        /// <summary>
        /// With one tax line, the tax is taken back out of the amount (tips excluded): amount 120
        /// at a rate of 0.2 gives a tax of 20.
        /// </summary>
        private void updateTaxesAmount()
        {
            if (expense?.ExpenseTaxes == null || !taxCalculable)
                return;

            if (expense.ExpenseTaxes.Count == 1)
            {
                decimal tips = (_AxeSpecifics ?? new List<AxeDrawer>())
                    .Where(d => d.AxeStatus?.Axe?.CategTypeSpecificCode?.Contains("TipAmount") == true)
                    .Sum(d => d.Value.ToDecimal() ?? 0);

                decimal amountTTC = (expense.AmountTTC ?? 0) - tips;
                var tax = expense.ExpenseTaxes[0];
                tax.AmountTTC = amountTTC;
                tax.Amount = DecimalHelper.Fix(amountTTC - amountTTC / (1 + tax.Rate), 2);
            }

            updateTaxeDescription();
        }

        /// <summary>
        /// "20 % : 3.50 €, 5.5 % : 1.10 €"; empty without tax lines.
        /// </summary>
        private void updateTaxeDescription()
        {
            string sigle = appManager.Devises.FirstOrDefault(d => d.ID == expense?.DeviseID)?.Sigle;

            TaxDescription = expense?.ExpenseTaxes == null || !expense.ExpenseTaxes.Any()
                ? string.Empty
                : string.Join(", ", expense.ExpenseTaxes.Select(t => $"{(t.Rate * 100).ToString("0.##")} % : {context.FormatAmount(connectedUser, t.Amount, sigle)}"));

            RaisePropertyChanged(() => TaxHash);
        }

        #endregion

        #region Limits, forfeits and occurrences

        /// <summary>
        /// The category's limits granted to the user (its own and those of its axis values), in
        /// the expense's currency, and the period totals they are checked against.
        /// </summary>
        private void loadCategoryLimits()
        {
            allLimits.Clear();
            if (categ == null || expense == null)
                return;

            decimal rate = expense.ImputCompanyDeviseConvRate.GetValueOrDefault(1);
            if (rate <= 0)
                rate = 1;

            var categoryLimits = (categ.Limits ?? new List<ExpenseCategoryLimitModel>())
                .Concat((categ.AxeLimits ?? new List<ExpenseCategoryAxeLimitDisplayModel>()).SelectMany(al => al.ExpenseCategoryAxeValeurLimits ?? new List<ExpenseCategoryLimitModel>()))
                .Where(l => l.AxeValeurGrantings == null || !l.AxeValeurGrantings.Any() || l.AxeValeurGrantings.Any(g => userMemberships.Contains(g.AxeValeurID)));

            foreach (var l in categoryLimits)
            {
                allLimits.Add(new ExpenseLimit
                {
                    Period = l.Period,
                    BaseAmount = l.Amount,
                    MaxAmount = DecimalHelper.Fix(l.Amount / rate, 2),
                    Alert = l.IsAlert,
                    RuleUniqueID = l.UniqueID,
                    MaxProportionalAmount = l.MaxProportionalAmount,
                    AxeValeurID = l.AxeValeurID,
                    SpecificAxeID = l.SpecificAxeID,
                    SpecificAxe = l.SpecificAxe,
                    SpecificValue = l.SpecificValue
                });
            }

            if (allLimits.Any(l => l.Period != "Expense") && expense.ExpenseDate.HasValue)
            {
                categInfo = DC.Resolve<IExpensePeriodManager>().GetPeriodAmounts(categ, expense);
                storedCompanyAmount = expense.ID != 0 ? (expense.AmountTTC ?? 0) * rate : 0;
            }
            else
            {
                categInfo = null;
            }

            limits = updateLimitsFromExpense();
        }

        /// <summary>
        /// Checks the amount against the first applicable limit: an alert limit warns, a blocking
        /// one also tells how much will be reimbursed.
        /// </summary>
        private void updateLimits()
        {
            foreach (var m in categValidationMessages.Where(m => !m.IsMaxOccurence && !m.IsFlatRate).ToList())
                categValidationMessages.Remove(m);

            ReimbursableMessage = string.Empty;

            if (expense == null || categ == null || limits == null || !limits.Any() || expense.IsReimbursable == false)
            {
                RaisePropertyChanged(() => CategValidationMessages);
                return;
            }

            decimal rate = expense.ImputCompanyDeviseConvRate.GetValueOrDefault(1);
            if (rate <= 0)
                rate = 1;

            decimal amount = expense.AmountTTC ?? 0;

            foreach (var limit in limits)
            {
                decimal alreadySpent = (periodAmount(limit.Period) - storedCompanyAmount) / rate;
                limit.CurrentAmount = DecimalHelper.Fix(Math.Max(0, alreadySpent), 2);

                decimal allowed = limit.MaxAmount - limit.CurrentAmount;
                if (amount <= allowed)
                    continue;

                string sigle = _SelectedDevise?.Sigle;
                string text = appManager.Translate(limit.Alert ? categ.LimitAlertText : categ.LimitBlocText);
                if (string.IsNullOrEmpty(text) || text == categ.LimitAlertText || text == categ.LimitBlocText)
                    text = appManager.Translate(limit.Alert ? "EXPENSE_LIMIT_ALERT" : "EXPENSE_LIMIT_EXCEEDED");

                categValidationMessages.Add(new ErrorMessage
                {
                    Message = text.Replace("{{amount}}", context.FormatAmount(connectedUser, limit.MaxAmount, sigle)),
                    Alert = limit.Alert
                });

                if (!limit.Alert)
                {
                    decimal reimbursed = Math.Max(0, allowed);
                    ReimbursableMessage = appManager.Translate("EXPENSE_AMOUNT_REIMBURSED") + " : " + context.FormatAmount(connectedUser, reimbursed, sigle);
                }

                break;
            }

            RaisePropertyChanged(() => CategValidationMessages);
        }

        private decimal periodAmount(string period)
        {
            if (categInfo == null)
                return 0;

            switch (period)
            {
                case "Yearly": return categInfo.YearAmount;
                case "Monthly": return categInfo.MonthAmount;
                case "Weekly": return categInfo.WeekAmount;
                case "Daily": return categInfo.DayAmount;
                default: return 0;
            }
        }

        /// <summary>
        /// Adds the occurrence message when the category's count for the period would go past
        /// its maximum with this expense.
        /// </summary>
        private void updateMaxOccurences()
        {
            foreach (var m in categValidationMessages.Where(m => m.IsMaxOccurence).ToList())
                categValidationMessages.Remove(m);

            if (categ == null || expense == null || !categ.MaxOccurenceActivated || !expense.ExpenseDate.HasValue || expense.IsReimbursable == false)
            {
                RaisePropertyChanged(() => CategValidationMessages);
                return;
            }

            var counts = DC.Resolve<IExpensePeriodManager>().GetPeriodCounts(categ, expense);
            int count;
            switch (categ.MaxOccurencePeriod)
            {
                case "Year": count = counts.YearCount; break;
                case "Month": count = counts.MonthCount; break;
                case "Week": count = counts.WeekCount; break;
                default: count = counts.DayCount; break;
            }

            // A saved expense is already counted; a new one adds itself.
            if (expense.ID == 0)
                count++;

            if (count > categ.MaxOccurence.GetValueOrDefault())
            {
                categValidationMessages.Add(new ErrorMessage
                {
                    Message = appManager.Translate(categ.MaxOccurenceIsAlert ? categ.MaxOccurenceAlertText : categ.MaxOccurenceBlocText),
                    Alert = categ.MaxOccurenceIsAlert,
                    IsMaxOccurence = true
                });
            }

            RaisePropertyChanged(() => CategValidationMessages);
        }

        /// <summary>
        /// A forfeit category fixes the amount: the selected axis value's forfeit, else the
        /// category's, times the quantity when it is priced per unit.
        /// </summary>
        private void loadForfeit()
        {
            foreach (var m in categValidationMessages.Where(m => m.IsFlatRate).ToList())
                categValidationMessages.Remove(m);

            if (categ == null || expense == null || categ.LimitOrForfeitOrNone != "Forfeit")
            {
                forfeitAmount = null;
                ShowForfeitQty = false;
                updateAmountEnabled();
                return;
            }

            forfeitAmount = axeForfeit?.Amount ?? categ.ForfeitAmount;
            ShowForfeitQty = categ.ForfeitWithQuantity == true && forfeitAmount.HasValue;

            if (forfeitAmount.HasValue)
            {
                int quantity = categ.ForfeitWithQuantity == true ? expense.ForfeitQty ?? 1 : 1;
                decimal total = quantity * forfeitAmount.Value;
                if (expense.AmountTTC != total)
                    AmountTTC = total.ToString();

                categValidationMessages.Add(new ErrorMessage
                {
                    Message = appManager.Translate("EXPENSE_FLAT_RATE").Replace("{{amount}}", context.FormatAmount(connectedUser, forfeitAmount, _SelectedDevise?.Sigle)),
                    Alert = true,
                    IsFlatRate = true
                });
            }

            updateAmountEnabled();
        }

        #endregion

        #region Budget, fuel, vehicle proof, per diem

        /// <summary>
        /// A saved expense shows the budget transaction it consumes.
        /// </summary>
        private void updateExpenseBudgetTransaction()
        {
            if (expense == null || expense.ID == 0 || expense.BudgetTransaction != null)
                return;

            expense.BudgetTransaction = budgetManager.GetBudgetTransactions(new BudgetTransactionQueryOptions
            {
                ExpensesIDs = new List<long> { expense.ID }
            })?.FirstOrDefault();
        }

        /// <summary>
        /// The distance since the vehicle's previous fill-up, from the odometer readings of its
        /// fuel expenses, and the consumption it gives with the volume.
        /// </summary>
        private void recalculateFuelInfo()
        {
            decimal? mileage = expense?.FuelMileage.ToDecimal();
            if (expense?.FuelVehiculeID == null || !mileage.HasValue)
            {
                fuelVehicle = null;
                AxeSpecificContextualInfo = string.Empty;
                return;
            }

            var previous = expenseManager.GetExpenses(new ExpenseQueryOptions
            {
                VehicleID = expense.FuelVehiculeID,
                CategoryType = "Fuel",
                DateMax = expense.ExpenseDate
            })
                .Where(e => e.ID != expense.ID && e.FuelVehiculeID == expense.FuelVehiculeID)
                .Select(e => e.FuelMileage.ToDecimal())
                .Where(m => m.HasValue && m.Value < mileage.Value)
                .Max();

            fuelVehicle = new FuelInfo
            {
                VehicleID = expense.FuelVehiculeID.Value,
                Distance = previous.HasValue ? (int?)(int)(mileage.Value - previous.Value) : null
            };

            if (fuelVehicle.Distance == null)
            {
                AxeSpecificContextualInfo = string.Empty;
                return;
            }

            string info = appManager.Translate("EXPENSE_FUEL_DISTANCE").Replace("{{distance}}", fuelVehicle.Distance.ToString());
            decimal? volume = expense.FuelVolume.ToDecimal();
            if (volume.HasValue && fuelVehicle.Distance > 0)
                info += " - " + appManager.Translate("EXPENSE_FUEL_CONSUMPTION").Replace("{{consumption}}", DecimalHelper.Fix(volume.Value * 100 / fuelVehicle.Distance.Value, 1).ToString());

            AxeSpecificContextualInfo = info;
        }

        /// <summary>
        /// Without a vehicle that needs a proof, the odometer and proof fields are hidden and
        /// emptied.
        /// </summary>
        private void vehicleProofFenrarenAxeHidden(AxeDrawer fuelCompteurAxeDrawer, AxeDrawer carMaintenanceCompteurAxeDrawer, AxeDrawer vehicleProofFenrarenAxeDrawer)
        {
            foreach (var counter in new[] { fuelCompteurAxeDrawer, carMaintenanceCompteurAxeDrawer }.Where(d => d != null))
            {
                counter.AxeStatus.Status = "Hidden";
                counter.Value = null;
                counter.RaisePropertyChanged(() => counter.IsMandatory);
                counter.RaisePropertyChanged(() => counter.Value);
            }

            if (vehicleProofFenrarenAxeDrawer != null)
            {
                vehicleProofFenrarenAxeDrawer.AxeStatus.Status = "Hidden";
                vehicleProofFenrarenAxeDrawer.AxeValeurID = null;
                vehicleProofFenrarenAxeDrawer.RaisePropertyChanged(() => vehicleProofFenrarenAxeDrawer.IsMandatory);
                vehicleProofFenrarenAxeDrawer.RaisePropertyChanged(() => vehicleProofFenrarenAxeDrawer.AxeValeurID);
            }

            this.refreshAxeComplementaires();
            this.RaisePropertyChanged(() => AxeComplementaires);
            this.refreshAxeSpecifics();
            this.RaisePropertyChanged(() => AxeSpecifics);
        }

        /// <summary>
        /// The calculation of the per diem amount, as the per diem result screen shows it.
        /// </summary>
        private string getPerDiemDetailText()
        {
            var perDiem = expense?.ExpensePerDiemExpense;
            if (perDiem == null)
                return string.Empty;

            var variables = PerDiemOptionalVariables?.ToList() ?? new List<CoreHelper.OptionalVariable>();
            var deductions = variables.Where(o => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").ToList();
            var overnights = variables.Where(o => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").ToList();
            string sigle = appManager.GetDevise(expense.DeviseID).Sigle;

            if (expense.ExpensePerDiemType == "TwentyFourHoursRule")
                return CoreHelper.GetPerDiemCalculationDetailTwentyFourHours(perDiem, perDiem.Rates, deductions, overnights, sigle);

            return CoreHelper.GetPerDiemCalculationDetail(
                perDiem,
                perDiem.Rates,
                deductions,
                PerDiemOptionalGroupedVariables?.Where(o => o.Type == "Deduction").ToList(),
                overnights,
                PerDiemOptionalGroupedVariables?.Where(o => o.Type == "Overnight").ToList(),
                sigle,
                expense.ExpensePerDiemType);
        }

        #endregion

        #region Axes

        /// <summary>
        /// A value picked in an additional axis: its rebillable and comment rules, then the limit
        /// or forfeit it selects.
        /// </summary>
        private void updateAxeCompValueCancelable(AxeDrawer item)
        {
            updateAxeCompValue(item);
            if (categ?.LimitOrForfeitOrNone != null)
                updateAxeCompLimitsAndForfeit(item);
        }

        #endregion

        #region Validation, mission order link, view

        /// <summary>
        /// The amount and date are required; fields the category makes mandatory only warn, so an
        /// expense can be saved incomplete. Numbers cannot be negative.
        /// </summary>
        private void createValidationRules()
        {
            if (ShowAmount)
                AddValidationFor(() => AmountTTC).Required().WithErrorProperty(() => AmountTTCErrors);

            if (ShowDate)
                AddValidationFor(() => ExpenseDate).Required();

            string statusOf(string specificCode) => categ?.AxeStatus?.FirstOrDefault(st => st.Axe.SpecificCode == specificCode)?.Status;

            if (ShowDescription && statusOf("Description") == "Mandatory")
                AddValidationFor(() => Description).WarnRequired().WithErrorProperty(() => DescriptionErrors);

            if (statusOf("Comment") == "Mandatory")
                AddValidationFor(() => Comment).WarnRequired().WithErrorProperty(() => CommentErrors);

            if (receiptIsMandatory())
            {
                AddValidationFor(() => ReceiptHash).WarnRequired(string.Empty).WithErrorProperty(() => ReceiptHashErrors);
                AddValidationFor(() => SecondReceiptHash).WarnRequired(string.Empty).WithErrorProperty(() => SecondReceiptHashErrors);
            }

            if (ShowPaymentMethod && statusOf("PaymentMethod") == "Mandatory")
                AddValidationFor(() => SelectedPaymentMethod).WarnRequiredIf(() => SelectedPaymentMethod == null || SelectedPaymentMethod.ID == 0).WithErrorProperty(() => PaymentMethodErrors);

            if (ShowTax && statusOf("Tax") == "Mandatory")
                AddValidationFor(() => TaxDescription).WarnRequired(string.Empty).WithErrorProperty(() => TaxDescriptionErrors);

            if (ShowMileage)
                AddValidationFor(() => MileageDistance).Required().WithErrorProperty(() => MileageDistanceErrors);

            if (ShowForfeitQty)
                AddValidationFor(() => ForfeitQty).Required().WithErrorProperty(() => ForfeitQtyErrors);

            foreach (AxeDrawer ad in (_AxeSpecifics ?? new List<AxeDrawer>()).Concat(_AxeComplementaires ?? new List<AxeDrawer>()))
            {
                if (ad.AxeStatus?.Axe == null || ad.AxeStatus.Status == "Hidden")
                    continue;

                var entry = ad.AxeStatus.Axe.IsCombo()
                    ? AddValidationFor(ad, d => d.AxeValeurID).WithErrorProperty(ad, d => d.AxeValeurIDErrors)
                    : AddValidationFor(ad, d => d.Value).WithErrorProperty(ad, d => d.ValueErrors);

                if (ad.AxeStatus.Axe.Type == "DecimalInput" || ad.AxeStatus.Axe.Type == "IntegerInput")
                    entry.Min(0);

                if (ad.IsMandatory)
                    entry.WarnRequired();
            }

            if (ShowMissionOrderLinked && MissionOrderLink != null && categ.ExpensesLinkedToMissionOrder == "Mandatory")
                AddValidationFor(MissionOrderLink, m => m.IsMissionOrderLinked);
        }

        private async void missionOrderLinkDone(object sender, ExpenseMissionOrderModel missionOrderExpense)
        {
            await linkExpenseToMissionOrder(missionOrderExpense);
        }

        private void missionOrderLinkDeleted(object sender, EventArgs e)
        {
            expense.ExpensePreApprovedByExpense = null;
            expense.ExpensePreApprovedByExpenseID = null;
            saveNeeded = true;
        }

        /// <summary>
        /// Runs the action once the view is shown, and completes when it has run.
        /// </summary>
        private Task RunOnViewAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>();
            RunOnView(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        private static bool isOfVariableType(CoreHelper.OptionalVariable variable, string type)
            => variable.ExpensePerDiemVariableAmount?.PerDiemVariable?.Type == type;

        #endregion

        #region Completeness

        /// <summary>
        /// Complete when no validation rule other than a warning fails.
        /// </summary>
        private bool isComplete()
        {
            return !AllErrors.HasAnyRealError();
        }

        /// <summary>
        /// An expense completed on the device is no longer flagged incomplete.
        /// </summary>
        private void isCompleteInternally()
        {
            if (expense == null || expense.IsIncomplete != true)
                return;

            expense.IsIncomplete = false;
            saveNeeded = true;
        }

        #endregion
    }
}
