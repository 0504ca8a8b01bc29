/*
 * Shows the daily-allowance expense lines computed for one or more per diems, lets the user switch
 * each line's deductions and overnights on or off, and recalculates the line amounts before
 * handing the list back. The per-diem list arrives through TempCache under the key in the
 * navigation parameter. StartSafeAsync turns every expense of every step into a
 * DailyAllowanceResultItem, and each item edits the expense objects of that list in place. Each
 * item recomputes Expense.AmountTTC with one of three formulas chosen by PerDiemType. A
 * single-option toggle raises applyAllHandler so the parent can offer to copy the choice to the
 * following lines. Validate and OnClosing both push the edited list under a new TempCache key and
 * return it, with Ok or Cancel respectively.
 */
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Common;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class DailyAllowanceExpenseEditResultViewModel : BaseViewModel<DailyAllowanceExpenseEditResultViewModel.NavigationParameter, DailyAllowanceExpenseEditResultViewModel.NavigationResult>
    {
        /// <summary>
        /// Set to Ok only by Validate; OnClosing sends Cancel in the navigation result without
        /// touching this property.
        /// </summary>
        public ViewModelResult ViewModelResult { get; private set; }

        /// <summary>
        /// Input from the calling screen: ExpensePerDiemsCacheKey names the TempCache entry holding
        /// the per-diem list to show, and the other values are echoed back in the result.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public bool IsManyDaysDailyAllowance { get; set; }
            public string ExpensePerDiemsCacheKey { get; set; }
            public string CategoryID { get; set; }
            public bool FillAnalytics { get; set; }
        }

        /// <summary>
        /// Returned to the caller both on validation and on close; ExpensePerDiemsCacheKey then
        /// points at the edited list pushed under a new key.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public bool IsManyDaysDailyAllowance { get; set; }
            public List<long> ExpenseIDs { get; set; }
            public string CategoryID { get; set; }
            public string ExpensePerDiemsCacheKey { get; set; }
            public bool FillAnalytics { get; set; }
        }

        /// <summary>
        /// A new MvxCommand is built on every get; it refuses to go on when there are no result
        /// lines, otherwise stores the edited list and closes with Ok.
        /// </summary>
        public ICommand Validate
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (!HaveResult)
                    {
                        // The command stops after the alert and the screen stays open.
                        _ = UserDialogs.Instance.Alert(new AlertConfig { Title = obsario.Resources.obsarioApp.VALIDATION_NOT_POSSIBLE, Message = obsario.Resources.obsarioApp.DAILY_ALLOWANCE_NO_RESULT_MESSAGE });
                        return;
                    }

                    // The progress dialog is shown for the length of the block and disposed when
                    // it ends, including when ReturnResult throws.
                    using (UserDialogs.Instance.Progress(new ProgressDialogConfig { IsDeterministic = false, AutoShow = true, Title = string.Empty }))
                    {
                        // A new key is generated each time, so the pushed list does not reuse the
                        // incoming ExpensePerDiemsCacheKey.
                        var cacheKey = context.NewGuid();
                        obsario.Mobile.Core.Helpers.TempCache.Push(cacheKey, ExpensePerDiems);

                        ViewModelResult = ViewModelResult.Ok;
                        ReturnResult(new DailyAllowanceExpenseEditResultViewModel.NavigationResult
                        {
                            Result = ViewModelResult.Ok,
                            FillAnalytics = Param.FillAnalytics,
                            IsManyDaysDailyAllowance = Param.IsManyDaysDailyAllowance,
                            ExpensePerDiemsCacheKey = cacheKey,
                            CategoryID = Param.CategoryID
                        });
                    };
                }
                );
            }
        }

        private List<ExpensePerDiemModel> expensePerDiems;
        /// <summary>
        /// Per-diem models pulled from TempCache in StartSafeAsync; the result items change the
        /// expense objects inside this list directly, so pushing it back returns the user's edits.
        /// </summary>
        public List<ExpensePerDiemModel> ExpensePerDiems
        {
            get { return expensePerDiems; }
            set
            {
                expensePerDiems = value;
                RaisePropertyChanged(() => ExpensePerDiems);
            }
        }

        private ObservableCollection<DailyAllowanceResultItem> expensesResult;
        /// <summary>
        /// The setter also raises HaveResult, because that value is derived from this collection
        /// and bindings to both must refresh together.
        /// </summary>
        public ObservableCollection<DailyAllowanceResultItem> ExpensesResult
        {
            get { return expensesResult; }
            set
            {
                expensesResult = value;
                RaisePropertyChanged(() => ExpensesResult);
                RaisePropertyChanged(() => HaveResult);
            }
        }
        /// <summary>
        /// True when at least one result line exists; Validate uses it to refuse an empty
        /// validation.
        /// </summary>
        public bool HaveResult
        {
            get
            {
                return ExpensesResult.Any();
            }
        }

        private bool fillAnalytics;
        /// <summary>
        /// Copied from Param at start; Validate reads Param.FillAnalytics directly when building
        /// its result.
        /// </summary>
        public bool FillAnalytics
        {
            get { return fillAnalytics; }
            set
            {
                fillAnalytics = value;
                RaisePropertyChanged(() => FillAnalytics);
            }
        }

        /// <summary>
        /// These static fields start as null and are marked InjectField; the nested
        /// DailyAllowanceResultItem reads them too, which a nested type can do with private
        /// statics, so all code below relies on them being set before StartSafeAsync runs.
        /// </summary>
        [InjectField]
        static private ConnectedUser connectedUser = null;

        [InjectField]
        static private IAppManager appManager = null;

        [InjectField]
        static private IDailyAllowanceManager dailyAllowanceManager = null;

        [InjectField]
        static private In2fContext context = null;

        /// <summary>
        /// Asks MvvmCross to raise property-change notifications on the UI thread, so bindings
        /// update whatever thread a recalculation runs on.
        /// </summary>
        public override void Prepare()
        {
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);
            Title = obsario.Resources.MobileStrings.EXPENSES_TO_CREATE;
        }

        [InjectField]
        static private ICategoryManager categoryManager = null;

        /// <summary>
        /// Builds one result line per expense of every step of every per diem, in list order; a
        /// line's index in ExpensesResult is what the apply-to-all logic uses to find the lines
        /// after it.
        /// </summary>
        protected override void StartSafeAsync()
        {
            FillAnalytics = Param.FillAnalytics;

            // The list itself comes through TempCache; the navigation parameter carries only its
            // key.
            ExpensePerDiems = obsario.Mobile.Core.Helpers.TempCache.Pull<List<ExpensePerDiemModel>>(Param.ExpensePerDiemsCacheKey);

            var dailyAllowanceResultItems = new ObservableCollection<DailyAllowanceResultItem>();
            foreach (var expensePerDiem in ExpensePerDiems)
            {
                // Flattened across all steps of this per diem; its count becomes
                // TotalExpensesCount, e.g. steps holding 3 and 2 expenses give 5 lines, each with
                // TotalExpensesCount 5.
                var expensePerDiemExpenses = expensePerDiem.ExpensePerDiemSteps.SelectMany(s => s.ExpensePerDiemExpenses);

                foreach (var expensePerDiemExpense in expensePerDiemExpenses)
                {
                    // The step is searched across all per diems by StepUniqueID and must exist,
                    // since First throws otherwise; its PlaceLabel becomes the visited place.
                    expensePerDiemExpense.Expense.VisitedPlace = ExpensePerDiems.SelectMany(p => p.ExpensePerDiemSteps).Where(p => expensePerDiemExpense.StepUniqueID == p.UniqueID).First().PlaceLabel;
                    // Chosen place and applied rate come from the first rate only, so each expense
                    // needs at least one rate. These three values must be set before the item is
                    // created, because the ExpensePerDiemExpense setter runs loadAxes, which
                    // copies them into axis values.
                    expensePerDiemExpense.Expense.ChosenPlace = expensePerDiemExpense.Rates.First().PerDiemAmount.InputPlaceName;
                    expensePerDiemExpense.Expense.AppliedRate = appManager.Translate(expensePerDiemExpense.Rates.First().PerDiemVariable.ProvisionalName);

                    // The object initializer runs after the constructor, so expensePerDiem is
                    // already set when the ExpensePerDiemExpense setter builds axes and options.
                    var dailyAllowanceResultItem = new DailyAllowanceResultItem(expensePerDiem) { ExpensePerDiemExpense = expensePerDiemExpense, TotalExpensesCount = expensePerDiemExpenses.Count() };
                    // This subscription lets a toggle on one line offer to update the later lines;
                    // onOptionalVariableChecked invokes the event directly, so each item needs a
                    // subscriber.
                    dailyAllowanceResultItem.applyAllHandler += Result_applyAllHandler;
                    dailyAllowanceResultItems.Add(dailyAllowanceResultItem);
                }
            }

            // Assigned once after filling, so the list binding and HaveResult are notified a
            // single time.
            ExpensesResult = new ObservableCollection<DailyAllowanceResultItem>(dailyAllowanceResultItems);
        }

        /// <summary>
        /// Receives the toggled option from a line and finds that line's position. Unless nothing
        /// follows the line or it uses the 24-hour rule, it asks whether to copy the change to
        /// every later line.
        /// </summary>
        private void Result_applyAllHandler(object sender, Helpers.CoreHelper.OptionalVariable e)
        {
            var idx = ExpensesResult.IndexOf((DailyAllowanceResultItem)sender);
            if (idx == (ExpensesResult.Count - 1) || e.IsTwentyFourHoursPerdiem) // Last Line or 24 Hours Per Diem Rule
            {
                // Nothing TO DO
                return;
            }

            // The message is picked by whether the option was switched on or off, with {{name}}
            // replaced by the option's translated title, which is also the key used to match
            // options on later lines.
            _ = UserDialogs.Instance.Confirm(
                new ConfirmConfig
                {
                    Message = e.IsActivated ? appManager.Translate("DAILY_ALLOWANCE_SELECT_ALL").Replace("{{name}}", e.Title) : appManager.Translate("DAILY_ALLOWANCE_DESELECT_ALL").Replace("{{name}}", e.Title),
                    OkText = appManager.Translate("YES"),
                    CancelText = appManager.Translate("NO"),
                    Title = appManager.Translate("HELP"),
                    OnAction = (o) =>
                    {
                        // Declining keeps the change on the current line only.
                        if (!o)
                        {
                            return;
                        }

                        // idx was taken before the dialog opened, so the updated lines are those
                        // after the sender's position at the time of the toggle.
                        onActionResultApplyAllHandler(idx, e);
                    }
                }
                );
        }

        private void onActionResultApplyAllHandler(int idx, Helpers.CoreHelper.OptionalVariable e)
        {
            for (var index = idx + 1; index < ExpensesResult.Count; index++)
            {
                var result = ExpensesResult[index];
                // Matching is by translated title, so options with the same display name on
                // different lines are treated as the same option.
                foreach (var deduction in result.ExpensePerDiemExpense.Deductions)
                {
                    if (appManager.Translate(deduction.PerDiemVariable.ProvisionalName) == e.Title)
                    {
                        result.ApplyOptionSelection(deduction, e);
                    }
                }

                foreach (var overnight in result.ExpensePerDiemExpense.Overnights)
                {
                    if (appManager.Translate(overnight.PerDiemVariable.ProvisionalName) == e.Title)
                    {
                        result.ApplyOptionSelection(overnight, e);
                    }
                }

                // Each updated line is recalculated with the formula of its per-diem type.
                if (result.IsCalendarDayRulePerDiem)
                {
                    // Calendar-day lines compute from grouped variables, so the matching groups
                    // are switched too, before the recalculation reads them.
                    foreach (var group in result.OptionalGroupedVariables.Where((g) => g.Title == e.Title))
                    {
                        group.IsActivated = e.IsActivated;
                    }

                    result.calculateCalendarDayRuleNewAmount();
                }
                else
                {
                    result.calculateNewAmount();
                }
            }
        }

        public static List<PerDiemModel> PerDiemCache { get; } = new List<PerDiemModel>();

        /// <summary>
        /// Closing also pushes the current list under a new key and returns Cancel, so the caller
        /// gets the edited per diems even without validation; FillAnalytics is not set in this
        /// result.
        /// </summary>
        public override bool OnClosing()
        {
            var cacheKey = context.NewGuid();
            obsario.Mobile.Core.Helpers.TempCache.Push(cacheKey, ExpensePerDiems);

            this.ReturnResult(new DailyAllowanceExpenseEditResultViewModel.NavigationResult
            {
                Result = ViewModelResult.Cancel,
                IsManyDaysDailyAllowance = Param.IsManyDaysDailyAllowance,
                CategoryID = Param.CategoryID,
                ExpensePerDiemsCacheKey = cacheKey
            });
            return false;
        }

        /// <summary>
        /// One displayed expense line. It wraps an expense of a per diem and exposes its deduction
        /// and overnight options. Whenever an option changes, it recomputes Expense.AmountTTC with
        /// the formula matching the per diem's PerDiemType.
        /// </summary>
        public class DailyAllowanceResultItem : MvxViewModel
        {
            /// <summary>
            /// Parent per diem: its PerDiemType selects the formula, and its steps are searched
            /// when an option has no amount yet.
            /// </summary>
            readonly ExpensePerDiemModel expensePerDiem;

            private ObservableCollection<Helpers.CoreHelper.OptionalVariable> optionalVariables;
            /// <summary>
            /// Number of expense lines in the same per diem, set by the parent view model.
            /// </summary>
            internal int TotalExpensesCount;

            public bool IsNotCalendarDayRulePerDiem => !IsCalendarDayRulePerDiem;

            /// <summary>
            /// PerDiemType strings select one of three calculations: TwentyFourHoursRule,
            /// CalendarDayRule, or any other value, which uses the plain formula in
            /// calculateNewAmount.
            /// </summary>
            public bool IsNotTwentyFourHoursRulePerDiem => expensePerDiem.PerDiemType != "TwentyFourHoursRule";
            public bool IsCalendarDayRulePerDiem => expensePerDiem.PerDiemType == "CalendarDayRule";

            public DailyAllowanceResultItem(ExpensePerDiemModel expensePerDiem)
            {
                this.expensePerDiem = expensePerDiem;
            }

            /// <summary>
            /// Built by CoreHelper from the current options. The 24-hour variant takes no grouped
            /// variables, and the null-conditional calls cover lines whose OptionalGroupedVariables
            /// was never created because the type is not CalendarDayRule.
            /// </summary>
            public string PerDiemDescription
            {
                get
                {
                    if (expensePerDiem.PerDiemType == "TwentyFourHoursRule")
                    {
                        return CoreHelper.GetPerDiemCalculationDetailTwentyFourHours(
                            this.ExpensePerDiemExpense,
                            expensePerDiemExpense.Rates,
                            this.OptionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").ToList(),
                            this.OptionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").ToList(),
                            appManager.GetDevise(ExpensePerDiemExpense.Expense.DeviseID).Sigle);
                    }

                    return CoreHelper.GetPerDiemCalculationDetail(
                        this.ExpensePerDiemExpense,
                        expensePerDiemExpense.Rates,
                        this.OptionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").ToList(),
                        this.OptionalGroupedVariables?.Where((o) => o.Type == "Deduction").ToList(),
                        this.OptionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").ToList(),
                        this.OptionalGroupedVariables?.Where((o) => o.Type == "Overnight").ToList(),
                        appManager.GetDevise(ExpensePerDiemExpense.Expense.DeviseID).Sigle,
                        expensePerDiem.PerDiemType);
                }
            }

            private ObservableCollection<Helpers.CoreHelper.OptionalGroupedVariable> optionalGroupedVariables;

            private string chosenPlaceLabel;
            private string visitedPlaceLabel;
            private string appliedRateLabel;

            /// <summary>
            /// Fills the expense's axis values for the category's non-hidden, non-deleted axes
            /// specific to its category type, and sets the labels for the three place and rate
            /// axes. Axes that already have a value are skipped, so reassigning
            /// ExpensePerDiemExpense adds no duplicates, but the matching label is then left unset.
            /// </summary>
            void loadAxes()
            {
                // Created when absent, so the Add calls below always have a list.
                ExpensePerDiemExpense.Expense.ExpensesAxesValeurs ??= new List<ExpensesAxesValeurModel>();
                // A missing ExpenseCategoryID falls back to its default value before the lookup.
                var catRef = categoryManager.GetCategory(ExpensePerDiemExpense.Expense.ExpenseCategoryID.GetValueOrDefault());
                foreach (var axeStatus in catRef.AxeStatus)
                {
                    if (axeStatus.Status == "Hidden")
                    {
                        continue;
                    }

                    if (!axeStatus.Axe.Deleted.HasValue && axeStatus.Axe.CategTypeSpecific == catRef.Type)
                    {
                        if (ExpensePerDiemExpense.Expense.ExpensesAxesValeurs.Any(av => av.AxeID == axeStatus.AxeID))
                        {
                            continue;
                        }

                        // Axis codes other than the three below add nothing.
                        switch (axeStatus.Axe.CategTypeSpecificCode)
                        {
                            case "AxeCatSpeVisitedPlace":
                                ExpensePerDiemExpense.Expense.ExpensesAxesValeurs.Add(new
                                ExpensesAxesValeurModel
                                {
                                    AxeID = axeStatus.AxeID,
                                    Value = ExpensePerDiemExpense.Expense.VisitedPlace
                                });
                                this.VisitedPlaceLabel = appManager.Translate(axeStatus.Axe.TradCode);
                                break;

                            case "AxeCatSpeChosenPlace":
                                ExpensePerDiemExpense.Expense.ExpensesAxesValeurs.Add(new
                                ExpensesAxesValeurModel
                                {
                                    AxeID = axeStatus.AxeID,
                                    Value = ExpensePerDiemExpense.Expense.ChosenPlace
                                });
                                this.ChosenPlaceLabel = appManager.Translate(axeStatus.Axe.TradCode);
                                break;

                            case "AxeCatSpeAppliedRate":
                                ExpensePerDiemExpense.Expense.ExpensesAxesValeurs.Add(new
                                ExpensesAxesValeurModel
                                {
                                    AxeID = axeStatus.AxeID,
                                    Value = ExpensePerDiemExpense.Expense.AppliedRate
                                });
                                this.AppliedRateLabel = appManager.Translate(axeStatus.Axe.TradCode);
                                break;
                        };
                    }
                }
            }

            void createOptionalGroupedVariables()
            {
                if (expensePerDiem.PerDiemType == "CalendarDayRule")
                {
                    var optionalGroupedVariables = new List<Helpers.CoreHelper.OptionalGroupedVariable>();

                    // Deductions
                    foreach (var deduction in this.optionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction")
                                                                    .GroupBy((d) => d.ExpensePerDiemVariableAmount.PerDiemVariable.SpecificType))
                    {
                        // A group counts as activated when any of its per-place members is
                        // activated, and that member also decides the initially selected place.
                        var activated = deduction.FirstOrDefault((d) => d.IsActivated);

                        // Places lists each distinct PerDiemPlace ID once, with the input place
                        // name of its first member. For deductions, IsInHostPlace is true when a
                        // rate's variable is the one named by
                        // DeductionApplyIfApplyPerDiemVariableID and that rate applies only on the
                        // host place.
                        var optionalGroupedVariable = new Helpers.CoreHelper.OptionalGroupedVariable
                        {
                            UniqueID = context.NewGuid(),
                            IsActivated = activated != null,
                            Type = "Deduction",
                            Title = appManager.Translate(deduction.First().ExpensePerDiemVariableAmount.PerDiemVariable.ProvisionalName),
                            ExpensePerDiemVariableAmounts = deduction.Select((d) => d.ExpensePerDiemVariableAmount).ToList(),
                            Places = deduction.GroupBy((a) => a.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlace.ID).Select(
                                    (a) => new Helpers.CoreHelper.OptionalGroupedVariablePlace
                                    {
                                        InputPlaceName = a.First().ExpensePerDiemVariableAmount.PerDiemAmount.InputPlaceName,
                                        PerDiemPlaceID = a.Key,
                                        IsInHostPlace = this.expensePerDiemExpense.Rates.Any((r) => r.PerDiemVariable.ID == a.First().ExpensePerDiemVariableAmount.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID
                                                                                                   && r.PerDiemVariable.RatesApplyPlaceType == "OnlyOnHostPlace"),
                                        DeductionApplyIfApplyPerDiemVariableID = a.First().ExpensePerDiemVariableAmount.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID
                                    }
                                             ).ToList()
                        };

                        // Example: members at places P1 and P2 with the P2 member activated select
                        // P2; with none activated the first place, P1, is selected. FirstOrDefault
                        // leaves SelectedPlace null when no place matches, a case the calculation
                        // passes over through its SelectedPlace null checks.
                        optionalGroupedVariable.SelectedPlace = activated != null
                                                                ? optionalGroupedVariable.Places.FirstOrDefault((p) => p.PerDiemPlaceID == activated.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlaceID)
                                                                : optionalGroupedVariable.Places.First();
                        // Group toggles go to the calendar-day handler, not
                        // onOptionalVariableChecked, so they do not raise applyAllHandler.
                        optionalGroupedVariable.OnOptionalVariableChecked = onOptionalCalendarDayRuleVariableChecked;
                        optionalGroupedVariables.Add(optionalGroupedVariable);
                    }

                    // Overnights
                    foreach (var overnight in this.optionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight")
                                                                    .GroupBy((d) => d.ExpensePerDiemVariableAmount.PerDiemVariable.SpecificType))
                    {
                        var activated = overnight.FirstOrDefault((d) => d.IsActivated);

                        // For overnights, IsInHostPlace is true as soon as any rate of the line
                        // applies only on the host place.
                        var optionalGroupedVariable = new Helpers.CoreHelper.OptionalGroupedVariable
                        {
                            UniqueID = context.NewGuid(),
                            IsActivated = activated != null,
                            Type = "Overnight",
                            Title = appManager.Translate(overnight.First().ExpensePerDiemVariableAmount.PerDiemVariable.ProvisionalName),
                            ExpensePerDiemVariableAmounts = overnight.Select((d) => d.ExpensePerDiemVariableAmount).ToList(),
                            Places = overnight.GroupBy((a) => a.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlace.ID).Select(
                                    (a) => new Helpers.CoreHelper.OptionalGroupedVariablePlace
                                    {
                                        InputPlaceName = a.First().ExpensePerDiemVariableAmount.PerDiemAmount.InputPlaceName,
                                        PerDiemPlaceID = a.Key,
                                        IsInHostPlace = this.expensePerDiemExpense.Rates.Any((r) => r.PerDiemVariable.RatesApplyPlaceType == "OnlyOnHostPlace"),
                                        DeductionApplyIfApplyPerDiemVariableID = a.First().ExpensePerDiemVariableAmount.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID
                                    }
                                             ).ToList()
                        };


                        optionalGroupedVariable.SelectedPlace = activated != null
                                                                ? optionalGroupedVariable.Places.FirstOrDefault((p) => p.PerDiemPlaceID == activated.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlaceID)
                                                                : optionalGroupedVariable.Places.First();
                        optionalGroupedVariable.OnOptionalVariableChecked = onOptionalCalendarDayRuleVariableChecked;
                        optionalGroupedVariables.Add(optionalGroupedVariable);
                    }

                    // Only CalendarDayRule lines get this collection; for other types it stays
                    // null.
                    OptionalGroupedVariables = new ObservableCollection<Helpers.CoreHelper.OptionalGroupedVariable>(optionalGroupedVariables);
                }
            }

            /// <summary>
            /// Deductions come first and overnights second, in one list that the setter publishes
            /// with a single change notification.
            /// </summary>
            void createOptionalVariables()
            {
                var optionalVariables = new List<Helpers.CoreHelper.OptionalVariable>();
                createOptionalVariables(optionalVariables, ExpensePerDiemExpense.Deductions);
                createOptionalVariables(optionalVariables, ExpensePerDiemExpense.Overnights);

                OptionalVariables = new ObservableCollection<Helpers.CoreHelper.OptionalVariable>(optionalVariables);
            }

            void createOptionalVariables(List<Helpers.CoreHelper.OptionalVariable> optionalVariables, List<ExpensePerDiemVariableAmountModel> expensePerDiemVariableAmounts)
            {
                // Under the 24-hour rule every option starts off and is flagged
                // IsTwentyFourHoursPerdiem, which the parent uses to skip apply-to-all. Other
                // rules start from the stored Activated flag, with null read as off.
                var is24HoursRule = expensePerDiem.PerDiemType == "TwentyFourHoursRule";

                foreach (var expensePerVariableAmount in expensePerDiemVariableAmounts)
                {
                    var optionalVariable = new Helpers.CoreHelper.OptionalVariable
                    {
                        UniqueID = context.NewGuid(),
                        ExpensePerDiemVariableAmount = expensePerVariableAmount,
                        Title = appManager.Translate(expensePerVariableAmount.PerDiemVariable.ProvisionalName),
                        IsActivated = !is24HoursRule && expensePerVariableAmount.Activated.GetValueOrDefault(),
                        IsTwentyFourHoursPerdiem = is24HoursRule,
                        DeductionRatioLimit = ExpensePerDiemExpense.DeductionRatioLimit,
                        OnOptionalVariableChecked = onOptionalVariableChecked
                    };

                    optionalVariables.Add(optionalVariable);
                }
            }

            /// <summary>
            /// Returns the extra reimbursement to add on top of the net amount. When flagged, that
            /// is a fixed amount; otherwise, if the variable has no
            /// RatesAndDeductionPerDiemVariableID, it is a percentage of the total clamped at zero.
            /// In every other case it returns null and nothing is added. Example: a total of 80
            /// with AdditionalPercentage 25 gives 80 × 25/100 = 20; a total of -10 gives 0.
            /// </summary>
            private decimal? getAdditionalReimbursmentAmount(PerDiemVariableModel additionalReimbursment, decimal? totalAmount)
            {
                int maxPercentageValue = 100;
                if (additionalReimbursment != null)
                {
                    if (additionalReimbursment.AdditionalIsFixedAmount.GetValueOrDefault())
                    {
                        return additionalReimbursment.AdditionalFixedAmount;
                    }
                    else if (additionalReimbursment.RatesAndDeductionPerDiemVariableID == null)
                    {
                        // A null AdditionalPercentage makes the product null, and the callers then
                        // add nothing.
                        return (totalAmount > 0 ? totalAmount : 0) * (additionalReimbursment.AdditionalPercentage / (decimal)maxPercentageValue);
                    }
                }

                return null;
            }

            /// <summary>
            /// Runs when the user toggles a single option. It writes the state back to the model,
            /// loads a missing amount and recalculates. It then raises applyAllHandler so the
            /// parent can offer to copy the change to later lines.
            /// </summary>
            private void onOptionalVariableChecked(object sender, EventArgs eventArgs)
            {
                var optionalVariable = (Helpers.CoreHelper.OptionalVariable)sender;
                var variable = optionalVariable.ExpensePerDiemVariableAmount;
                variable.Activated = optionalVariable.IsActivated;
                // The option may have no PerDiemAmount yet. It is then fetched from the manager
                // for the step this expense belongs to, and that step must exist in the parent per
                // diem.
                if (variable.PerDiemAmount == null)
                {
                    var step = expensePerDiem.ExpensePerDiemSteps.First((s) => this.expensePerDiemExpense.StepUniqueID == s.UniqueID);
                    variable.PerDiemAmount = dailyAllowanceManager.GetAmount(optionalVariable.ExpensePerDiemVariableAmount.PerDiemVariable, step);
                }

                if (expensePerDiem.PerDiemType == "TwentyFourHoursRule")
                {
                    calculateNewTwentyFourHoursPerdiemAmount(optionalVariable);
                }
                else
                {
                    calculateNewAmount();
                }

                this.applyAllHandler.Invoke(this, optionalVariable);
            }

            /// <summary>
            /// For types other than the 24-hour rule, the result is the first rate's amount minus
            /// activated deductions, plus any additional reimbursement, plus activated overnights.
            /// The final amount is floored at zero. Example: rate 50, deductions 10 and 5, then 10%
            /// additional on 35 adds 3.5, and an overnight of 20 gives 35 + 3.5 + 20 = 58.5.
            /// </summary>
            internal void calculateNewAmount()
            {
                if (!IsNotTwentyFourHoursRulePerDiem)
                {
                    // Any option will do here, since every option of the line carries the same
                    // DeductionRatioLimit copied from the expense; with no options nothing is
                    // recalculated.
                    var option = OptionalVariables.FirstOrDefault();
                    if (option != null)
                    {
                        calculateNewTwentyFourHoursPerdiemAmount(option);
                    }

                    return;
                }

                var rateAmount = ExpensePerDiemExpense.Rates.First().PerDiemAmount.Amount;
                // Sum skips null amounts, so an activated deduction without a loaded amount
                // deducts nothing.
                var deductionsSum = OptionalVariables.Where((d) => d.IsActivated && d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").Sum((d) => d.ExpensePerDiemVariableAmount.PerDiemAmount?.Amount);
                decimal? amountResult = rateAmount - deductionsSum;
                decimal? additionalReimbursmentVariableAmount = getAdditionalReimbursmentAmount(ExpensePerDiemExpense.AdditionalReimbursmentVariable, amountResult);
                if (additionalReimbursmentVariableAmount != null)
                {
                    ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentVariableAmount;
                    amountResult = amountResult + ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated;
                }

                // Example: rate 10 with a deduction of 15 gives -5; an overnight of 20 then makes
                // the amount 20 rather than 15, so deductions never reduce the overnights.
                amountResult = amountResult < 0 ? OptionalVariables.Where((d) => d.IsActivated && d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").Sum((d) => d.ExpensePerDiemVariableAmount.PerDiemAmount?.Amount)
                                                : (amountResult + OptionalVariables.Where((d) => d.IsActivated && d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight").Sum((d) => d.ExpensePerDiemVariableAmount.PerDiemAmount?.Amount));

                ExpensePerDiemExpense.Expense.AmountTTC = amountResult > 0 ? amountResult : 0;

                RaisePropertyChanged(() => Amount);
                RaisePropertyChanged(() => PerDiemDescription);
            }

            /// <summary>
            /// Uses the sum of all rates' AmountCalculated, and it weights deductions by their
            /// counts. Each deduction's amount is multiplied by its parsed PerDiemDeductionCount.
            /// The ratio-limited deductions are capped together at DeductionRatioLimit percent of
            /// the rate total.
            /// </summary>
            private void calculateNewTwentyFourHoursPerdiemAmount(Helpers.CoreHelper.OptionalVariable optionVariable)
            {
                var rateAmount = ExpensePerDiemExpense.Rates.Sum((v) => v.AmountCalculated);

                var deductions = OptionalVariables.Where((d) => d.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction").ToList();

                var deductionsSum = new Dictionary<bool, decimal>{
                    { true, deductions.Where((s) => s.ExpensePerDiemVariableAmount.PerDiemVariable.DeductionIsRatioLimited.GetValueOrDefault()).Sum(
                        (z) =>
                        {
                            // An empty or unparsable count leaves 0, so that deduction adds
                            // nothing; the overnights below default to 1 instead.
                            int.TryParse(z.PerDiemDeductionCount, out int count);
                            // AmountCalculated is used when present, otherwise the raw
                            // PerDiemAmount.Amount.
                            return (z.ExpensePerDiemVariableAmount.AmountCalculated ?? z.ExpensePerDiemVariableAmount.PerDiemAmount.Amount) * count;}
                        ) },
                    { false, deductions.Where((s) => !s.ExpensePerDiemVariableAmount.PerDiemVariable.DeductionIsRatioLimited.GetValueOrDefault()).Sum(
                        (z) =>
                        {
                            int.TryParse(z.PerDiemDeductionCount, out int count);
                            return (z.ExpensePerDiemVariableAmount.AmountCalculated ?? z.ExpensePerDiemVariableAmount.PerDiemAmount.Amount) * count;}
                        ) }
                };

                // Without a limit the ratio is 1, so the cap equals the whole rate total.
                var ratioLimit = decimal.One;
                if (optionVariable.DeductionRatioLimit.HasValue)
                {
                    ratioLimit = optionVariable.DeductionRatioLimit.Value / 100M;
                }

                // Example: a rate total of 100 and a limit of 40 give a cap of 40. Limited
                // deductions of 15 × 3 = 45 are cut to 40, and an unlimited deduction of 10 × 1 is
                // taken in full. That leaves 100 - 40 - 10 = 50 before the additional
                // reimbursement and overnights.
                var deductionsSumMaxLimit = DecimalHelper.Fix(rateAmount * ratioLimit);
                var overnightsSum = OptionalVariables.Where((o) => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight")
                                                     .Sum(
                                                            (d) => {
                                                                var count = int.TryParse(d.PerDiemDeductionCount, out int parsedCount) ? parsedCount : 1;
                                                                // A null AmountCalculated makes the product null,
                                                                // which Sum skips.
                                                                return d.ExpensePerDiemVariableAmount.AmountCalculated * count;}
                                                         );

                // Both keys are always in the dictionary, so these lookups only split out the two
                // sums.
                deductionsSum.TryGetValue(true, out decimal deductionsSumLimitedRatio);
                deductionsSum.TryGetValue(false, out decimal deductionsSumNoLimitedRatio);

                var amountResult = rateAmount - (deductionsSumLimitedRatio > deductionsSumMaxLimit
                                                    ? deductionsSumMaxLimit
                                                    : deductionsSumLimitedRatio);
                amountResult = amountResult - deductionsSumNoLimitedRatio;

                decimal? additionalReimbursmentVariableAmount = getAdditionalReimbursmentAmount(ExpensePerDiemExpense.AdditionalReimbursmentVariable, amountResult);
                if(additionalReimbursmentVariableAmount != null)
                {
                    ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentVariableAmount.Value;
                    amountResult = amountResult + ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated;
                }

                // Same rule as the other formulas: a negative net is replaced by the overnights
                // alone, and the stored amount never goes below zero.
                amountResult = amountResult < 0 ? overnightsSum
                                : (amountResult
                                    + overnightsSum);
                ExpensePerDiemExpense.Expense.AmountTTC = amountResult > 0 ? amountResult : 0 ;

                RaisePropertyChanged(() => Amount);
                RaisePropertyChanged(() => PerDiemDescription);
            }

            /// <summary>
            /// Handles a group toggle on a calendar-day line: the state is written only to the
            /// member amount for the selected place, then the line is recalculated; with no
            /// selected place nothing changes.
            /// </summary>
            public void onOptionalCalendarDayRuleVariableChecked(object sender, EventArgs eventArgs)
            {
                var optionalGroupedVariable = (Helpers.CoreHelper.OptionalGroupedVariable)sender;
                var variable = optionalGroupedVariable.SelectedPlace != null ? optionalGroupedVariable.ExpensePerDiemVariableAmounts.First((d) => d.PerDiemAmount.PerDiemPlaceID == optionalGroupedVariable.SelectedPlace.PerDiemPlaceID) : null;
                if (variable == null)
                {
                    return;
                }

                variable.Activated = optionalGroupedVariable.IsActivated;

                calculateCalendarDayRuleNewAmount();
            }

            /// <summary>
            /// Sums each rate's AmountCalculated after subtracting the deductions that apply to it.
            /// It then adds the additional reimbursement computed on that net, and finally the
            /// activated overnights of the selected places.
            /// </summary>
            internal void calculateCalendarDayRuleNewAmount()
            {
                decimal deductionsSum = 0;
                decimal overnightSum = 0;
                var deductions = OptionalGroupedVariables.Where((v) => v.Type == "Deduction");

                foreach (var rate in ExpensePerDiemExpense.Rates)
                {
                    decimal realAmountByRate = rate.AmountCalculated ?? 0;

                    // A deduction applies to a rate when it is on, its selected place is the
                    // rate's place, and it is either unrestricted or tied to this rate's variable.
                    foreach (var deduction in deductions.Where((d) => d.IsActivated && d.SelectedPlace != null && rate.PerDiemAmount.PerDiemPlaceID == d.SelectedPlace.PerDiemPlaceID
                                                                   && (d.SelectedPlace.DeductionApplyIfApplyPerDiemVariableID == null || d.SelectedPlace.DeductionApplyIfApplyPerDiemVariableID == rate.PerDiemVariable.ID)))
                    {
                        // It is subtracted only when its place counts as the host place, or when
                        // another activated group outside the host place shares the same place.
                        if(deduction.SelectedPlace.IsInHostPlace || deductions.Any(o => o.IsActivated && !o.SelectedPlace.IsInHostPlace && o.SelectedPlace.PerDiemPlaceID == deduction.SelectedPlace.PerDiemPlaceID && o.UniqueID != deduction.UniqueID))
                        {
                            var amount = deduction.ExpensePerDiemVariableAmounts.First((o) => o.PerDiemAmount.PerDiemPlaceID == deduction.SelectedPlace.PerDiemPlaceID).AmountCalculated ?? 0;
                            realAmountByRate -= DecimalHelper.Fix(amount);
                        }
                    }

                    // Each rate is floored at zero on its own, so a large deduction on one rate
                    // cannot lower another. Example: rates of 60 at P1 and 40 at P2 with a
                    // deduction of 25 at host place P1 give 35 + 40 = 75.
                    if (realAmountByRate < 0)
                    {
                        realAmountByRate = 0;
                    }

                    deductionsSum += DecimalHelper.Fix(realAmountByRate);
                }

                // deductionsSum holds the net of all rates after deductions, and the additional
                // reimbursement is computed on that net.
                var amountResult = deductionsSum;
                decimal? additionalReimbursmentVariableAmount = getAdditionalReimbursmentAmount(ExpensePerDiemExpense.AdditionalReimbursmentVariable, amountResult);
                if (additionalReimbursmentVariableAmount != null)
                {
                    ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentVariableAmount;
                    amountResult += ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated.Value;
                }

                // Overnights add the raw PerDiemAmount.Amount of the selected place, not
                // AmountCalculated.
                foreach (var overnight in OptionalGroupedVariables.Where((v) => v.Type == "Overnight"))
                {
                    if (overnight.IsActivated && overnight.SelectedPlace != null)
                    {
                        overnightSum += overnight.ExpensePerDiemVariableAmounts.First((o) => o.PerDiemAmount.PerDiemPlaceID == overnight.SelectedPlace.PerDiemPlaceID).PerDiemAmount.Amount;
                    }
                }

                if (amountResult < 0)
                {
                    amountResult = overnightSum;
                }
                else
                {
                    amountResult += overnightSum;
                }

                ExpensePerDiemExpense.Expense.AmountTTC = amountResult > 0 ? amountResult : 0;

                RaisePropertyChanged(() => Amount);
                RaisePropertyChanged(() => PerDiemDescription);
            }

            /// <summary>
            /// Raised by onOptionalVariableChecked with the toggled option; the parent subscribes
            /// when it creates the line.
            /// </summary>
            internal event EventHandler<Helpers.CoreHelper.OptionalVariable> applyAllHandler;
            public ObservableCollection<Helpers.CoreHelper.OptionalVariable> OptionalVariables
            {
                get { return optionalVariables; }
                set
                {
                    optionalVariables = value;
                    RaisePropertyChanged(() => this.OptionalVariables);
                }
            }

            public ObservableCollection<Helpers.CoreHelper.OptionalGroupedVariable> OptionalGroupedVariables
            {
                get { return optionalGroupedVariables; }
                set
                {
                    optionalGroupedVariables = value;
                    RaisePropertyChanged(() => this.OptionalGroupedVariables);
                }
            }

            /// <summary>
            /// Formatted from Expense.AmountTTC with the connected user's CurrencyBeforeAmount
            /// setting and the currency's Sigle; each calculation raises a change for it after
            /// updating the amount.
            /// </summary>
            public string Amount
            {
                get
                {
                    return context.FormatAmount(connectedUser.CurrencyBeforeAmount, ExpensePerDiemExpense.Expense.AmountTTC, appManager.GetDevise(ExpensePerDiemExpense.Expense.DeviseID).Sigle);
                }
            }

            public string ChosenPlaceLabel
            {
                get { return chosenPlaceLabel; }
                set
                {
                    chosenPlaceLabel = value;
                    RaisePropertyChanged(() => ChosenPlaceLabel);
                }
            }

            public string VisitedPlaceLabel
            {
                get { return visitedPlaceLabel; }
                set
                {
                    visitedPlaceLabel = value;
                    RaisePropertyChanged(() => VisitedPlaceLabel);
                }
            }

            public string AppliedRateLabel
            {
                get { return appliedRateLabel; }
                set
                {
                    appliedRateLabel = value;
                    RaisePropertyChanged(() => AppliedRateLabel);
                }
            }

            private ExpensePerDiemExpenseModel expensePerDiemExpense;
            /// <summary>
            /// Setting the expense rebuilds everything derived from it in this order: axes, then
            /// the option list, then the grouped options, which read the option list and so must
            /// come last.
            /// </summary>
            public ExpensePerDiemExpenseModel ExpensePerDiemExpense
            {
                get { return expensePerDiemExpense; }
                set
                {
                    expensePerDiemExpense = value;
                    this.loadAxes();
                    this.createOptionalVariables();
                    this.createOptionalGroupedVariables();
                    RaisePropertyChanged(() => this.ExpensePerDiemExpense);
                }
            }

            /// <summary>
            /// Replaces the expense's Deductions and Overnights with only the activated options, so
            /// deactivated ones are dropped from the model.
            /// </summary>
            public void Save()
            {
                this.ExpensePerDiemExpense.Deductions = OptionalVariables.Where((v) => v.IsActivated && v.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction")
                                                                         .Select((v) => v.ExpensePerDiemVariableAmount).ToList();
                this.ExpensePerDiemExpense.Overnights = OptionalVariables.Where((v) => v.IsActivated && v.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight")
                                                                         .Select((v) => v.ExpensePerDiemVariableAmount).ToList();
            }

            /// <summary>
            /// Applies a copied on/off state from another line to the first option here with the
            /// same title, and loads a missing amount for the passed model.
            /// </summary>
            internal void ApplyOptionSelection(ExpensePerDiemVariableAmountModel expensePerDiemVariableAmount, Helpers.CoreHelper.OptionalVariable option)
            {
                var variable = OptionalVariables.First((elem) => elem.Title == option.Title);
                // The callback is detached while IsActivated is set, so any notification from that
                // change does not reach onOptionalVariableChecked and raise the apply-to-all
                // prompt again from this line; the caller recalculates instead.
                variable.OnOptionalVariableChecked -= onOptionalVariableChecked;
                variable.IsActivated = option.IsActivated;
                variable.OnOptionalVariableChecked += onOptionalVariableChecked;

                // Also written to the model, so the state travels with the list pushed back to the
                // caller.
                variable.ExpensePerDiemVariableAmount.Activated = variable.IsActivated;
                // When the passed model has no amount, it is fetched using the matched option's
                // variable and this line's step, which must exist.
                if (expensePerDiemVariableAmount.PerDiemAmount == null)
                {
                    var step = expensePerDiem.ExpensePerDiemSteps.First((s) => this.expensePerDiemExpense.StepUniqueID == s.UniqueID);
                    expensePerDiemVariableAmount.PerDiemAmount = dailyAllowanceManager.GetAmount(variable.ExpensePerDiemVariableAmount.PerDiemVariable, step);
                }
            }
        }
    }
}
