/*
 * Computes the per-diem amount shown in AmountTTC from rates, deductions, overnight amounts and an
 * additional reimbursement, and exposes the mileage, linking and OCR text-colour properties of the
 * expense edit view model. Checking an optional variable runs onOptionalVariableChecked, which
 * fills a missing amount from dailyAllowanceManager and either computes the total itself or hands
 * off to updateTwentyFourHoursPerdiemAmount for the "TwentyFourHoursRule" type. Grouped variables
 * go through onOptionalCalendarDayRuleVariableChecked to calculateCalendarDayRuleNewAmount. All
 * three calculations subtract deductions, add the additional reimbursement, and then add overnight
 * amounts, using the overnight sum alone when the subtotal is negative. Mileage setters write
 * parsed values into the shared expense model and then call onMileageInfoChanged.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Manager.Constant;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers;
using telveTor.MvvmCross;
using telveTor.MvvmCross.MessageDispatcher.Messages;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using telveTor.MvvmCross.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        private void onOptionalVariableChecked(object sender, EventArgs eventArgs)
        {
            // The sender must be a CoreHelper.OptionalVariable; any other sender type makes this
            // cast throw.
            var optionVariable = (CoreHelper.OptionalVariable)sender;

            // A variable's amount is fetched only the first time it is needed, using the expense's
            // per-diem expense ID or 0 when that ID is null, and is then reused on later checks.
            if (optionVariable.ExpensePerDiemVariableAmount.PerDiemAmount == null)
            {
                optionVariable.ExpensePerDiemVariableAmount.PerDiemAmount = dailyAllowanceManager.GetAmount(optionVariable.ExpensePerDiemVariableAmount.PerDiemVariable, expense.ExpensePerDiemExpenseID.GetValueOrDefault());
            }

            // The 24-hour rule has its own calculation, so the generic formula below is skipped
            // for it.
            if (expense.ExpensePerDiemType == "TwentyFourHoursRule")
            {
                updateTwentyFourHoursPerdiemAmount(optionVariable);
                return;
            }

            // Starts from the first rate's amount and subtracts only activated "Deduction"
            // variables; Sum ignores null amounts and gives 0 for none. First throws when Rates is
            // empty. Example: a rate of 20 with activated deductions of 8 and 15 gives -3.
            decimal? diemAmount = expense.ExpensePerDiemExpense.Rates.First().PerDiemAmount.Amount - PerDiemOptionalVariables.Where(d => d.IsActivated && d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").Sum(d => d.ExpensePerDiemVariableAmount.PerDiemAmount?.Amount);
            // The reimbursement is derived from the amount after deductions, so it must be
            // computed before overnight amounts are added.
            decimal? additionalReimbursmentAmount = getAdditionalReimbursmentAmount(expense.ExpensePerDiemExpense.AdditionalReimbursmentVariable, diemAmount);
            if (additionalReimbursmentAmount != null)
            {
                expense.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentAmount;
                diemAmount += expense.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated;
            }

            // A negative subtotal is discarded in favour of the activated overnight sum alone;
            // otherwise the overnight sum is added. Continuing the example, -3 with an overnight
            // of 30 becomes 30, while a subtotal of 12 with the same overnight becomes 42.
            diemAmount = (diemAmount < 0 ? PerDiemOptionalVariables.Where(d => d.IsActivated && d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").Sum(d => d.ExpensePerDiemVariableAmount.PerDiemAmount?.Amount) : diemAmount + PerDiemOptionalVariables.Where(d => d.IsActivated && d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").Sum(d => d.ExpensePerDiemVariableAmount.PerDiemAmount?.Amount));
            // A zero or negative result is displayed as "0".
            AmountTTC = diemAmount > 0 ? diemAmount.ToString() : "0";
        }

        /// <summary>
        /// Computes the 24-hour-rule total. Deductions flagged as ratio-limited are capped at a
        /// percentage of the summed rates, and the triggering variable's DeductionRatioLimit sets
        /// that percentage. Unlike the generic path, deductions and overnight amounts are taken
        /// from every variable of that type, whatever its IsActivated value.
        /// </summary>
        private void updateTwentyFourHoursPerdiemAmount(CoreHelper.OptionalVariable optionVariable)
        {
            // The base is the sum of every rate's calculated amount, not just the first rate.
            decimal? diemAmount = expense.ExpensePerDiemExpense.Rates.Sum(s => s.AmountCalculated);
            // A ratio of 1 means the cap equals the whole base when the variable has no
            // DeductionRatioLimit.
            decimal maxRatioLimit = 1;
            List<CoreHelper.OptionalVariable> deductions = PerDiemOptionalVariables.Where(d => d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").ToList();
            Dictionary<bool, decimal> SortedDeductions = new Dictionary<bool, decimal>();
            // GetSortedDeductionsAmount is a local function declared further down. It can be
            // called here because deductions is already assigned.
            SortedDeductions.Add(true, GetSortedDeductionsAmount(true));
            SortedDeductions.Add(false, GetSortedDeductionsAmount(false));
            if (optionVariable.DeductionRatioLimit != null)
                maxRatioLimit = optionVariable.DeductionRatioLimit.Value / 100;

            decimal? availableRatio = (diemAmount * maxRatioLimit).Fix();
            decimal? overnightAmount = PerDiemOptionalVariables.Where(d => d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").Sum(
                d => {
                    // When the count is missing or not a number, each overnight amount counts
                    // once.
                    int z = int.TryParse(d.PerDiemDeductionCount, out int r) ? r : 1;
                    return d.ExpensePerDiemVariableAmount.AmountCalculated * z;
                });

            // true selects deductions with DeductionIsRatioLimited set, and false selects those
            // where it is false or null. Each uses AmountCalculated, falling back to
            // PerDiemAmount.Amount, multiplied by PerDiemDeductionCount. Here int.Parse throws on
            // a null or non-numeric count.
            decimal GetSortedDeductionsAmount(bool sorted) => deductions.Where(s => sorted ? s.ExpensePerDiemVariableAmount.PerDiemVariable.DeductionIsRatioLimited ?? false : !(s.ExpensePerDiemVariableAmount.PerDiemVariable.DeductionIsRatioLimited ?? false))
                                                                .Sum(z => (z.ExpensePerDiemVariableAmount.AmountCalculated ?? z.ExpensePerDiemVariableAmount.PerDiemAmount.Amount) * int.Parse(z.PerDiemDeductionCount));

            SortedDeductions.TryGetValue(true, out decimal limitedDeductions);
            SortedDeductions.TryGetValue(false, out decimal notLimitedDeductions);

            // Limited deductions are capped at availableRatio. Example: rates totalling 50 with a
            // 40% limit give a cap of 20, so limited deductions of 30 only remove 20 and leave 30.
            diemAmount = (diemAmount - (limitedDeductions > availableRatio && availableRatio != null ? availableRatio : limitedDeductions));
            // Deductions that are not ratio-limited are always subtracted in full; 5 of them take
            // the example from 30 to 25.
            diemAmount = (diemAmount - notLimitedDeductions);

            // The reimbursement is based on the total after both kinds of deduction.
            var additionalReimbursmentAmount = getAdditionalReimbursmentAmount(expense.ExpensePerDiemExpense.AdditionalReimbursmentVariable, diemAmount);
            if (additionalReimbursmentAmount != null)
            {
                expense.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated = new decimal?(additionalReimbursmentAmount.Value);
                diemAmount = diemAmount + expense.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated.GetValueOrDefault();
            }


            // Assigns the final total back to diemAmount and sets AmountTTC in one step, with the
            // same negative-subtotal and "0" rules as the generic path.
            AmountTTC = (diemAmount = diemAmount < 0 ? overnightAmount : diemAmount + overnightAmount) > 0 ? diemAmount.ToString() : "0";
        }

        public void onOptionalCalendarDayRuleVariableChecked(object sender, EventArgs eventArgs)
        {
            // The sender must be a CoreHelper.OptionalGroupedVariable; the group holds one amount
            // per place.
            var optionVariable = (CoreHelper.OptionalGroupedVariable)sender;

            // Picks the group's amount for the selected place. First throws when no amount has the
            // selected place's PerDiemPlaceID.
            ExpensePerDiemVariableAmountModel selectedPlace = optionVariable.SelectedPlace != null ?
                optionVariable.ExpensePerDiemVariableAmounts.
                                                        First(d => d.PerDiemAmount.PerDiemPlaceID == optionVariable.SelectedPlace.PerDiemPlaceID)
                : null;
            // Without a selected place there is nothing to activate, so the total is left
            // unchanged.
            if (selectedPlace == null)
                return;

            // The group's checked state is copied onto the chosen place's amount, because the
            // calculation below reads the Activated flag of each amount.
            selectedPlace.Activated = optionVariable.IsActivated;

            if (selectedPlace.PerDiemAmount == null)
                selectedPlace.PerDiemAmount = dailyAllowanceManager.GetAmount(selectedPlace.PerDiemVariable, expense.ExpensePerDiemExpenseID.GetValueOrDefault());

            calculateCalendarDayRuleNewAmount();
        }

        /// <summary>
        /// Computes the calendar-day-rule total. Every applicable deduction is subtracted from each
        /// rate separately, each rate is floored at zero, and the results are summed. Example:
        /// rates of 25 and 25 with an applicable deduction of 10 give 15 + 15 = 30.
        /// </summary>
        internal void calculateCalendarDayRuleNewAmount()
        {
            decimal totalAmount = 0;

            //calculate total amount => total without overnight rates
            decimal overnightAmount = 0;
            foreach (ExpensePerDiemVariableAmountModel rate in expense.ExpensePerDiemExpense.Rates)
            {
                decimal rateCalculatedAmount = rate.AmountCalculated ?? 0;

                foreach (var deduction in PerDiemOptionalGroupedVariables.Where(d => d.ExpensePerDiemVariableAmounts.Any(z => z.PerDiemVariable.Type == "Deduction")))
                {
                    // A deduction group applies only when its selected place is flagged
                    // IsInHostPlace or when any group contains a "Professional" variable;
                    // otherwise it is skipped for this rate.
                    if (deduction.SelectedPlace?.IsInHostPlace != true && !PerDiemOptionalGroupedVariables.Any(d => d.ExpensePerDiemVariableAmounts.Any(z => z.PerDiemVariable.Type == "Professional")))
                        continue;

                    // When no amount in the group is activated, the deduction counts as zero.
                    decimal? deductionAmount = deduction.ExpensePerDiemVariableAmounts.FirstOrDefault(d => d.Activated ?? false)?.AmountCalculated;
                    rateCalculatedAmount -= (deductionAmount ?? 0).Fix();
                }

                // The floor applies per rate, so a large deduction on one rate cannot reduce
                // another rate's amount.
                if (rateCalculatedAmount < 0)
                    rateCalculatedAmount = 0;

                totalAmount += rateCalculatedAmount.Fix();
            }

            //calculate external variable amount
            decimal? additionalReimbursmentAmount = getAdditionalReimbursmentAmount(expense.ExpensePerDiemExpense.AdditionalReimbursmentVariable, totalAmount);
            if (additionalReimbursmentAmount != null)
            {
                expense.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentAmount;
                totalAmount += expense.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated.GetValueOrDefault();
            }

            //Add overnight amount
            foreach (var overnight in PerDiemOptionalGroupedVariables.Where(d => d.ExpensePerDiemVariableAmounts.Any(c => c.PerDiemVariable.Type == "Overnight")))
            {
                // Only activated groups with a selected place contribute. Each adds the amount of
                // its first activated entry, and First throws when none of its entries is
                // activated. In the example, an overnight of 40 raises 30 to 70.
                if (overnight.IsActivated && overnight.SelectedPlace != null)
                    overnightAmount += overnight.ExpensePerDiemVariableAmounts.First(d => d.Activated ?? false).PerDiemAmount.Amount;
            }

            totalAmount = totalAmount < 0 ? overnightAmount : totalAmount + overnightAmount;

            AmountTTC = totalAmount > 0 ? totalAmount.ToString() : "0";
        }

        public bool ShowMileage
        {
            get
            {
                if (categ == null)
                    return false;

                // Mileage fields are shown only for categories of type "Km".
                return categ.Type == "Km";
            }
        }

        public bool ShowMileageVehicle
        {
            get
            {
                if (categ == null)
                    return false;

                // The vehicle choice is hidden for categories with FixIK set.
                return !categ.FixIK;
            }
        }

        public string MileageContextualInfo
        {
            get => _MileageContextualInfo;
            set
            {
                _MileageContextualInfo = value;
                RaisePropertyChanged(() => MileageContextualInfo);
                // ShowMileageContextualInfo depends on this text, so its change is raised here as
                // well.
                RaisePropertyChanged(() => ShowMileageContextualInfo);
            }
        }

        public bool ShowMileageContextualInfo
        {
            get
            {
                if (string.IsNullOrEmpty(MileageContextualInfo))
                    return false;

                // The info is shown only when the text is non-empty and the category does not have
                // FixIK set.
                return !categ.FixIK;
            }
        }

        public List<AxeDrawer> AxeMileage
        {
            get => _AxeMileage;
            set
            {
                _AxeMileage = value;
                RaisePropertyChanged(() => AxeMileage);
            }
        }

        public IValidationErrors MileageDistanceErrors { get; set; }

        public string MileageDistance
        {
            get
            {
                // The text is taken from the expense the first time it is read. While expense is
                // null it stays null, so the next read tries again.
                if (_MileageDistance == null)
                    _MileageDistance = expense?.MileageDistance.ToString();

                return _MileageDistance;
            }
            set
            {
                // Setting the same text again returns early, which avoids a redundant
                // recalculation and change notification.
                if (_MileageDistance == value)
                    return;

                _MileageDistance = value;
                // The parsed value is stored on the expense before onMileageInfoChanged runs.
                expense.MileageDistance = value.ToDecimal();
                onMileageInfoChanged();
                RaisePropertyChanged(() => MileageDistance);
            }
        }

        public string MileageDistanceAddon
        {
            get => _MileageDistanceAddon;
            set
            {
                _MileageDistanceAddon = value;
                RaisePropertyChanged(() => MileageDistanceAddon);
            }
        }

        public IValidationErrors MileageIndemniteErrors { get; set; }

        public string MileageIndemnite
        {
            get
            {
                // Initialised lazily from MileageRateImputed, in the same way as MileageDistance.
                if (_MileageIndemnite == null)
                    _MileageIndemnite = expense?.MileageRateImputed.ToString();

                return _MileageIndemnite;
            }
            set
            {
                if (_MileageIndemnite == value)
                    return;

                _MileageIndemnite = value;
                // The parsed rate is written to the expense before onMileageInfoChanged runs, in
                // the same way as the distance.
                expense.MileageRateImputed = value.ToDecimal();
                onMileageInfoChanged();
                RaisePropertyChanged(() => MileageIndemnite);
            }
        }

        public string MileageIndemniteAddon
        {
            get => _MileageIndemniteAddon;
            set
            {
                _MileageIndemniteAddon = value;
                RaisePropertyChanged(() => MileageIndemniteAddon);
            }
        }

        public bool MileageRemoveHomeToWork
        {
            get
            {
                // A null flag or a missing expense reads as false.
                if (expense != null)
                    return expense.MileageIsStartedFromHome.GetValueOrDefault();

                return false;
            }
            set
            {
                // Ignores the change when there is no expense or the value is unchanged, so
                // onMileageInfoChanged runs only on real changes.
                if (expense == null || expense.MileageIsStartedFromHome == value)
                    return;

                expense.MileageIsStartedFromHome = value;
                onMileageInfoChanged();
            }
        }

        public bool MileageRemoveWorkToHome
        {
            get
            {
                if (expense != null)
                    return expense.MileageIsReturnedToHome.GetValueOrDefault();

                return false;
            }
            set
            {
                // Same guard as MileageRemoveHomeToWork, applied to MileageIsReturnedToHome.
                if (expense == null || expense.MileageIsReturnedToHome == value)
                    return;

                expense.MileageIsReturnedToHome = value;
                onMileageInfoChanged();
            }
        }

        public string MileageGmapDifferenceMessage
        {
            get => _MileageGmapDifferenceMessage;
            set
            {
                _MileageGmapDifferenceMessage = value;
                RaisePropertyChanged(() => MileageGmapDifferenceMessage);
            }
        }

        public bool ShowRemoveHomeWorkDistance => connectedUser.RemoveHomeWorkDistance;

        public List<FavTripItem> FavTrips
        {
            get => _FavTrips;
            set
            {
                _FavTrips = value;
                RaisePropertyChanged(() => FavTrips);
            }
        }

        public bool MileageIndemniteEnabled
        {
            get => _MileageIndemniteEnabled;
            set
            {
                _MileageIndemniteEnabled = value;
                RaisePropertyChanged(() => MileageIndemniteEnabled);
            }
        }

        public string MileageBaremName
        {
            get => _MileageBaremName;
            set
            {
                _MileageBaremName = value;
                RaisePropertyChanged(() => MileageBaremName);
            }
        }

        public string MileageDistanceInfo
        {
            get => _MileageDistanceInfo;
            set
            {
                _MileageDistanceInfo = value;
                RaisePropertyChanged(() => MileageDistanceInfo);
            }
        }

        public MissionOrderLinkDrawer MissionOrderLink
        {
            get => _missionOrderLink;
            set
            {
                _missionOrderLink = value;
                RaisePropertyChanged(() => MissionOrderLink);
            }
        }

        public CardTransactionLinkDrawer CardTransactionlinkDrawer
        {
            get => _cardTransactionlinkDrawer;
            set
            {
                _cardTransactionlinkDrawer = value;
                RaisePropertyChanged(() => CardTransactionlinkDrawer);
            }
        }

        public bool ShowMissionOrderLinked
        {
            get
            {
                if(categ == null)
                    return false;

                // The account must have mission orders activated; a null setting counts as off.
                if (!CoreHelper.Context.Me.Account.MissionOrderActivated.GetValueOrDefault())
                    return false;

                // Links are offered only for report types whose master type is Reports, so a null
                // reportType hides them, and never for Detail categories.
                if (reportType?.MasterType != EReportType.Reports.ToString() || categ.Type == EExpenseEntryType.Detail.ToString())
                    return false;

                // Both Mandatory and Optional link settings show the link; any other value hides
                // it.
                if (categ?.ExpensesLinkedToMissionOrder == EExpenseLink.Mandatory.ToString())
                    return true;

                if (categ?.ExpensesLinkedToMissionOrder == EExpenseLink.Optional.ToString())
                    return true;
                return false;
            }
        }

        public bool ShowCardTransactionLinked
        {
            get
            {
                if (SelectedPaymentMethod == null)
                    return false;

                // A card transaction can be linked only when the selected payment method is
                // flagged IsOBSARIOCard.
                return SelectedPaymentMethod.IsOBSARIOCard;
            }
        }

        public bool AutoCommentByFieldsEnabled
        {
            get => _AutoCommentByFieldsEnabled;
            set
            {
                _AutoCommentByFieldsEnabled = value;
                RaisePropertyChanged(() => AutoCommentByFieldsEnabled);
            }
        }

        /// <summary>
        /// Each read of these command properties creates a new command instance.
        /// </summary>
        public ICommand FavTripSelected => new MvxCommand<FavTripItem>(async r => { await onFavTripSelected(r); });

        public ICommand Save => new MvxCommand(saveAsync);

        /// <summary>
        /// When AxeMileage is set, this command opens the map instead of the camera.
        /// </summary>
        public ICommand TakePicture => new MvxCommand(() => { if (AxeMileage != null) onOpenMap(); else onTakePicture(); });

        public string AmountTextColor
        {
            get => _AmountTextColor;
            set
            {
                if (_AmountTextColor == value)
                    return;

                // Changing the colour to anything other than CoreHelper.ColorInfo sends an OCR
                // "correction.amount" analytics event. The other text-colour setters follow the
                // same pattern with their own action names.
                if (isCorrectingForFirstTime(_AmountTextColor, value))
                    DC.Resolve<IAnalyticsService>().SendEvent("OCR", CustomAnalytics.CreateActionParam("correction.amount"));

                _AmountTextColor = value;
                RaisePropertyChanged(() => AmountTextColor);
            }
        }

        public string DateTextColor
        {
            get => _DateTextColor;
            set
            {
                if (_DateTextColor == value)
                    return;

                if (isCorrectingForFirstTime(_DateTextColor, value))
                    DC.Resolve<IAnalyticsService>().SendEvent("OCR", CustomAnalytics.CreateActionParam("correction.date"));

                _DateTextColor = value;
                RaisePropertyChanged(() => DateTextColor);
            }
        }

        public string TaxeTextColor
        {
            get => _TaxeTextColor;
            set
            {
                if (_TaxeTextColor == value)
                    return;

                if (isCorrectingForFirstTime(_TaxeTextColor, value))
                    DC.Resolve<IAnalyticsService>().SendEvent("OCR", CustomAnalytics.CreateActionParam("correction.taxe"));

                _TaxeTextColor = value;
                RaisePropertyChanged(() => TaxeTextColor);
            }
        }

        public string DescriptionTextColor
        {
            get => _DescriptionTextColor;
            set
            {
                if (_DescriptionTextColor == value)
                    return;

                if (isCorrectingForFirstTime(_DescriptionTextColor, value))
                    DC.Resolve<IAnalyticsService>().SendEvent("OCR", CustomAnalytics.CreateActionParam("correction.description"));

                _DescriptionTextColor = value;
                RaisePropertyChanged(() => DescriptionTextColor);
            }
        }

        private bool isCorrectingForFirstTime(string src, string dst)
        {
            // Returns true for any change of colour except a change to CoreHelper.ColorInfo.
            // Example: ColorInfo to another colour is true, and a change back to ColorInfo is
            // false.
            if (dst == CoreHelper.ColorInfo || src == dst)
                return false;

            return true;
        }
    }
}
