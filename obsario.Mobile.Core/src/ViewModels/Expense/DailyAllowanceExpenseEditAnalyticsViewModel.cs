/*
 * Edits one set of analytics axes, and optionally a mission order link, for a batch of daily
 * allowance expenses passed in through TempCache. StartSafeAsync pulls the per diem list by the
 * key in the parameter and loads the category. It builds the mission order drawer when enabled,
 * builds the axe drawers, seeds their values from the first expense and only then creates
 * validation rules. Validate writes the axe values, the rebillable flag and the link onto every
 * step expense. Both Validate and OnClosing push the list back under a fresh key and return it
 * with an Ok or Cancel result.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using obsario.Model;
using MvvmCross.Commands;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.Helpers;
using Acr.UserDialogs;
using obsario.Mobile.Core.Services;
using obsario.Model.Models;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Model.Enum;
using obsario.Provider;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class DailyAllowanceExpenseEditAnalyticsViewModel : BaseViewModel<DailyAllowanceExpenseEditAnalyticsViewModel.NavigationParameter, DailyAllowanceExpenseEditAnalyticsViewModel.NavigationResult>, IAnalyticsViewModel
    {
        /// <summary>
        /// Injected dependencies; context is static, so one instance is shared by every instance of
        /// this view model.
        /// </summary>
        [ZendaNoFramework.InjectField]
        private ConnectedUser connectedUser;

        [ZendaNoFramework.InjectField]
        private Manager.IAppManager appManager;

        [ZendaNoFramework.InjectField]
        private Manager.ICategoryManager categoryManager;

        [ZendaNoFramework.InjectField]
        private Manager.IAxeManager axeManager;

        [ZendaNoFramework.InjectField]
        private static In2fContext context;

        [ZendaNoFramework.InjectField]
        private Manager.IExpenseManager expenseManager;

        /// <summary>
        /// Input from the caller: the TempCache key of the per diem list and the category whose
        /// axes are edited.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public bool IsManyDaysDailyAllowance { get; set; }
            public string ExpensePerDiemsCacheKey { get; set; }
            public int CategoryID { get; set; }
        }

        /// <summary>
        /// Returned to the caller, which reads the edited per diem list back from TempCache with
        /// ExpensePerDiemsCacheKey.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public bool IsManyDaysDailyAllowance { get; set; }
            public List<long> ExpenseIDs { get; set; }
            public int CategoryID { get; set; }
            public string ExpensePerDiemsCacheKey { get; set; }
        }

        private MissionOrderLinkDrawer _missionOrderLink;

        public MissionOrderLinkDrawer MissionOrderLink
        {
            get => _missionOrderLink;
            set
            {
                _missionOrderLink = value;
                RaisePropertyChanged(() => MissionOrderLink);
            }
        }

        /// <summary>
        /// True only when a category is loaded, the account has mission orders activated and the
        /// category links expenses to mission orders as Mandatory or Optional.
        /// </summary>
        public bool ShowMissionOrderLinked => category is not null && CoreHelper.Context.Me.Account.MissionOrderActivated == true && (category?.ExpensesLinkedToMissionOrder == $"Mandatory" || category?.ExpensesLinkedToMissionOrder == $"Optional");
        public string HintMessage => appManager.Translate("DAILY_ALLOWANCE_ANALYTICS_HINT");
        /// <summary>
        /// These fixed flags hide the rebillable, reimbursable, abroad and comment fields, since
        /// those are not edited here.
        /// </summary>
        public bool ShowRebillable => false;
        public bool ShowReimbursable => false;
        public bool ShowAbroadExpense => false;
        public bool ShowComment => false;
        public bool AutoCommentByFieldsEnabled => false;

        /// <summary>
        /// Worked out by updateRebillable from the selected axe values and written onto every
        /// expense by Validate.
        /// </summary>
        bool isRebillable
        {
            get;
            set;
        }

        private List<AxeDrawer> axeComplementaires;

        /// <summary>
        /// Views see only axes that are not Hidden, while the field also keeps hidden axes that
        /// apply a default value, so those values still reach the expenses.
        /// </summary>
        public List<AxeDrawer> AxeComplementaires
        {
            get => axeComplementaires?.Where(ad => ad.AxeStatus.Status != nameof(AxeStatusTypeEnum.Hidden))
                .ToList();
            set
            {
                axeComplementaires = value;
                RaisePropertyChanged(() => AxeComplementaires);
            }
        }

        /// <summary>
        /// One entry per axe whose selected value sets rebillability, paired with that value;
        /// rebuilt entry by entry in updateRebillable.
        /// </summary>
        List<Tuple<AxeDrawer, AxeValeurModel>> axeImpactRebillable
        {
            get;
            set;
        }

        public ICommand Validate
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Nothing is returned while a rule other than a warning fails, such as a
                    // negative number or a missing mandatory mission order link.
                    if (AllErrors.HasAnyRealError())
                    {
                        return;
                    }

                    // Analytics go onto the expenses before the list is pushed to the cache, so
                    // the caller reads the edited list.
                    addAnalyticsToPerDiemExpenses();
                    addMissionOrderLinkToPerdiemExpenses();

                    // The caller gets this new key in the result and pulls the list with it.
                    string ExpensePerDiemsCacheKey = context.NewGuid();
                    TempCache.Push(
                        ExpensePerDiemsCacheKey,
                        expensePerDiems
                    );

                    // The indeterminate progress dialog stays up while the result is returned and
                    // is dismissed when the using block ends.
                    using (UserDialogs.Instance.Progress(new ProgressDialogConfig
                    {
                        IsDeterministic = false,
                        AutoShow = true,
                        Title = string.Empty
                    }))
                    {
                        ReturnResult(new NavigationResult
                        {
                            Result = ViewModelResult.Ok,
                            IsManyDaysDailyAllowance = Param.IsManyDaysDailyAllowance,
                            ExpensePerDiemsCacheKey = ExpensePerDiemsCacheKey,
                            CategoryID = Param.CategoryID
                        });
                    }
                });
            }
        }

        /// <summary>
        /// The first step expense across all per diems; a mission order link is set on it while
        /// editing, then copied to every expense on validation.
        /// </summary>
        ExpenseModel firstExpense => expensePerDiems.SelectMany(epd => epd.ExpensePerDiemSteps)
            .SelectMany(s => s.ExpensePerDiemExpenses).FirstOrDefault()?.Expense;

        public override void Prepare()
        {
            // Validation is off and empty until createValidationRules has built rules for the
            // loaded axes.
            ClearAllValidation();
            DisableValidation();

            // Property changes are raised on the UI thread, so changes made inside the Task.Run in
            // linkExpenseToMissionOrder still reach the view there.
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);

            Title = Resources.MobileStrings.EXPENSES_TO_CREATE;
            blackColor = DC.Resolve<IPlatformInfoService>().TextColor;
            // Reset here; StartSafeAsync loads the category and the axes again.
            category = default;
            axeComplementaires = default;
            MissionOrderLink = default;
        }

        /// <summary>
        /// Pulled from TempCache in StartSafeAsync; every method below reads or edits these shared
        /// models.
        /// </summary>
        List<ExpensePerDiemModel> expensePerDiems;

        ExpenseCategoryModel category;
        string blackColor;

        protected override void StartSafeAsync()
        {
            // Must come first: the trip period, the axe loading and firstExpense all read this
            // list.
            expensePerDiems =
                TempCache.Pull<List<ExpensePerDiemModel>>(Param.ExpensePerDiemsCacheKey);
            category = categoryManager.GetCategory(Param.CategoryID);
            // Created before the axes are loaded, because their AxeValeurID handlers call
            // updateRebillable, which uses this list.
            axeImpactRebillable = new List<Tuple<AxeDrawer, AxeValeurModel>>();

            if (ShowMissionOrderLinked)
            {
                MissionOrderLink = new MissionOrderLinkDrawer(
                    context,
                    expenseManager,
                    this.navigationService,
                    this.appManager,
                    this.connectedUser
                );

                MissionOrderLink.ShowMissionOrderLinker = true;
                // A chosen mission order is stored on the first expense and may copy its analytics
                // into the axes.
                MissionOrderLink.LinkDone += async (_, missionOrderExpense) =>
                {
                    await linkExpenseToMissionOrder(missionOrderExpense);
                };
                // Removing the link clears it only on the first expense.
                MissionOrderLink.DeleteLinkDone += (_, _) =>
                {
                    firstExpense.ExpensePreApprovedByExpense = null;
                    firstExpense.ExpensePreApprovedByExpenseID = null;
                };

                // The drawer is given the category and the trip period so it can offer matching
                // mission orders; no report or current expense exists yet.
                MissionOrderLink?.Update(
                    reportID: null,
                    category: category,
                    currentExpenseID: null,
                    currentExpensePeriod: getTripPeriod(),
                    missionOrderExpense: null
                );
            }

            // Axes must be loaded before rules are made, since one rule is added per axe drawer.
            loadComplementaryAxes();
            createValidationRules();
            // Saves the state right after loading, with the seeded values in place.
            SaveValidationState();
        }

        /// <summary>
        /// Spans the earliest to the latest step date over all per diems, so three steps on
        /// consecutive days give a range from the first to the third day.
        /// </summary>
        DateTimeRange getTripPeriod()
        {
            DateTime firstDay = expensePerDiems.SelectMany(epd => epd.ExpensePerDiemSteps).Min(s => s.Date);
            DateTime lastDay = expensePerDiems.SelectMany(epd => epd.ExpensePerDiemSteps).Max(s => s.Date);

            return new DateTimeRange(firstDay, lastDay);
        }

        /// <summary>
        /// The link and the analytics copy run in the background while a progress dialog is shown.
        /// </summary>
        async Task linkExpenseToMissionOrder(ExpenseMissionOrderModel linkResultSelectedExpense)
        {
            using (UserDialogs.Instance.Progress(new ProgressDialogConfig
            {
                IsDeterministic = false,
                AutoShow = true,
                Title = string.Empty
            }))
            {
                await Task.Run(() =>
                {
                    firstExpense.ExpensePreApprovedByExpense = linkResultSelectedExpense;
                    firstExpense.ExpensePreApprovedByExpenseID = linkResultSelectedExpense.ID;

                    // Mission order analytics are copied into the axe drawers only when the
                    // category's setting is YesAll or YesOnlyEmpty.
                    if (category.CopyAxeValuesFromMissionOrder == "YesAll" || category.CopyAxeValuesFromMissionOrder == "YesOnlyEmpty")
                    {
                        CoreHelper.CopyMissionOrderAnalyticsToExpense(
                            category,
                            firstExpense.ExpensePreApprovedByExpense.ID,
                            null,
                            axeComplementaires,
                            firstExpense.ID
                        );
                    }
                });
            }
        }

        void createValidationRules()
        {
            foreach (AxeDrawer ad in axeComplementaires)
            {
                // Combo axes are checked on the selected value ID and other axes on the typed
                // value; each entry reports into the matching error property.
                var axeValidationEntry =
                    ad.AxeStatus.Axe.IsCombo()
                        ? AddValidationFor(ad, ad => ad.AxeValeurID).WithErrorProperty(ad, ad => ad.AxeValeurIDErrors)
                        : AddValidationFor(ad, ad => ad.Value).WithErrorProperty(ad, ad => ad.ValueErrors);

                // Numeric axes reject values below zero.
                if (ad.AxeStatus.Axe.Type == "DecimalInput" || ad.AxeStatus.Axe.Type == "IntegerInput")
                {
                    axeValidationEntry.Min(0);
                }

                // A mandatory axe left empty raises only a warning, which the HasAnyRealError
                // check in Validate lets through.
                if (ad.AxeStatus.Status == nameof(AxeStatusTypeEnum.Mandatory))
                {
                    axeValidationEntry.WarnRequired();
                }
            }

            if (ShowMissionOrderLinked)
            {
                // Under the Optional setting no rule is added, so an unlinked batch is accepted.
                if (category?.ExpensesLinkedToMissionOrder == $"Mandatory")
                {
                    AddValidationFor(MissionOrderLink, m => m.IsMissionOrderLinked).Required(false);
                }
            }

            // Turned on only after all rules exist.
            EnableValidation();
        }

        /// <summary>
        /// Cancel still hands the list back, under a new key, so the caller keeps the per diem
        /// data; axes are not written onto the expenses here.
        /// </summary>
        public override bool OnClosing()
        {
            string ExpensePerDiemsCacheKey = context.NewGuid();
            TempCache.Push(
                ExpensePerDiemsCacheKey,
                expensePerDiems
            );
            ReturnResult(new NavigationResult
            {
                Result = ViewModelResult.Cancel,
                IsManyDaysDailyAllowance = Param.IsManyDaysDailyAllowance,
                CategoryID = Param.CategoryID,
                ExpensePerDiemsCacheKey = ExpensePerDiemsCacheKey
            });
            return false;
        }

        void loadComplementaryAxes()
        {
            // Statuses must come first, since the defaults are written into the drawers made
            // there.
            loadAxeStatuses();
            loadDefaultAxeValues();
        }

        void loadAxeStatuses()
        {
            // With no category, the axe list keeps its reset value and no drawers are built.
            if (category == default)
            {
                return;
            }

            // Taken once from the first step expense; each drawer's onRequestExpenseDate returns
            // this same date.
            DateTime? expenseDate = expensePerDiems.SelectMany(p => p.ExpensePerDiemSteps).SelectMany(s => s.ExpensePerDiemExpenses).FirstOrDefault()?.Expense?.ExpenseDate;

            // Cost center is always kept, and the vehicle proof axe only under the Fenraren check.
            // Other axes must not be deleted and not specific to this category type. They must be
            // visible, or hidden but still applying a default value. The fields handled elsewhere
            // on the expense are left out.
            axeComplementaires = category.AxeStatus.Where(st =>
                    st.Axe.SpecificCode == "CostCenter" ||
                    (
                        CoreHelper.IsFenraren() && st.Axe.SpecificCode == "VehicleProofFenraren"
                    )
                    ||
                    (
                        st.Axe.Deleted == null &&
                        (st.Status != nameof(AxeStatusTypeEnum.Hidden) || st.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
                        && st.Axe.CategTypeSpecific != category.Type &&
                        st.Axe.SpecificCode != "Receipt"
                        && st.Axe.SpecificCode != "Comment" &&
                        st.Axe.SpecificCode != "Description"
                        && st.Axe.SpecificCode != "Rebillable" &&
                        st.Axe.SpecificCode != "Reimbursable"
                        && st.Axe.SpecificCode != "PaymentMethod" &&
                        st.Axe.SpecificCode != "Tax"
                        && st.Axe.SpecificCode != "Date" &&
                        st.Axe.SpecificCode != "AmountTTC"
                    )
                )
                .OrderBy(st => st.Axe.RankOrder)
                .ThenBy(st => st.AxeID)
                .Select(st => new AxeDrawer(DC, blackColor)
                {
                    AxeStatus = DefaultMapper.Mapper.MapToAxeStatusInCategModel(st),
                    onRequestParentAxeValeurID =
                        () =>
                            axeComplementaires.FirstOrDefault(ac => ac.AxeStatus.AxeID == st.Axe.ParentAxeID)
                                ?.AxeValeurID,
                    onRequestExpenseDate = () => expenseDate
                })
                .ToList();

            // Wires the parent and child combos and makes every combo axe refresh rebillability
            // when its value changes.
            foreach (AxeDrawer item in axeComplementaires)
            {
                if (item.AxeCombo != default)
                {
                    if (item.AxeStatus?.Axe != null)
                    {
                        AxeDrawer axeParent = axeComplementaires.FirstOrDefault(p => p.AxeStatus.Axe.ID == item.AxeStatus.Axe.ParentAxeID);
                        if (axeParent != default)
                        {
                            // When this action runs on the parent combo, a mandatory child whose
                            // parent value has exactly one child value gets that value, for
                            // example ID 42; in all other cases the child's selection is set to 0.
                            axeParent.AxeCombo.Childrens.Add(() =>
                            {
                                int axeValeurADefaut = 0;
                                if (axeParent.AxeValeurID.HasValue && item.IsMandatory)
                                {
                                    List<AxeValeurModel> parentAxeValeurs = axeManager.GetAxeValeurs<AxeValeurModel>(item.AxeStatus.AxeID, new AxeValeurQueryOptions { ParentAxeValeurID = axeParent.AxeValeurID });
                                    if (parentAxeValeurs.Count == 1)
                                    {
                                        axeValeurADefaut = parentAxeValeurs[0].ID;
                                        item.Valeur = new ExpensesAxesValeurModel
                                        {
                                            AxeValeurID = axeValeurADefaut,
                                            AxeID = item.AxeStatus.AxeID
                                        };
                                    }
                                }
                                item.AxeCombo.OnSelectAxeValeurID(axeValeurADefaut);
                            });
                        }

                        // Each combo axe with an axe definition recalculates the rebillable flag
                        // whenever its selected value ID changes.
                        item.PropertyChanged += (s, e) =>
                        {
                            if (e.PropertyName == nameof(AxeDrawer.AxeValeurID))
                            {
                                updateRebillable(item);
                            }
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most one entry per axe in axeImpactRebillable and sets isRebillable from the
        /// entry that ranks first.
        /// </summary>
        void updateRebillable(AxeDrawer item)
        {
            // The axe's old entry is removed first, so a new selection replaces it rather than
            // adding a second one.
            var ari = axeImpactRebillable.FirstOrDefault(r => r.Item1.AxeStatus.Axe.ID == item.AxeStatus.AxeID);
            if (ari != null)
            {
                axeImpactRebillable.Remove(ari);
            }
            AxeValeurModel a = null;
            // Client axes are looked up as ClientModel, other axes as AxeValeurModel; an empty
            // selection is looked up as ID 0.
            if (item.AxeStatus.Axe.Type == "Client")
            {
                a = axeManager.GetAxeValeur<ClientModel>(item.AxeValeurID.GetValueOrDefault());
            }
            else
            {
                a = axeManager.GetAxeValeur<AxeValeurModel>(item.AxeValeurID.GetValueOrDefault());
            }
            // Only values whose impact is NotRebillable or Rebillable are kept; any other value
            // leaves this axe without an entry.
            if (a?.ImpactRebillableValue == nameof(obsario.Model.Enum.TypeOfRebillabilityEnum.NotRebillable) || a?.ImpactRebillableValue == nameof(obsario.Model.Enum.TypeOfRebillabilityEnum.Rebillable))
            {
                axeImpactRebillable.Add(new Tuple<AxeDrawer, AxeValeurModel>(item, a));
            }

            // Lowest axe RankOrder wins, then lowest ImpactRebillableRankOrder, with null counted
            // as 999; axe rank 1 set to Rebillable beats axe rank 2 set to NotRebillable, giving
            // true.
            var am = axeImpactRebillable.OrderBy(a => a.Item1.AxeStatus.Axe.RankOrder).ThenBy(a => a.Item1.AxeStatus.Axe.ImpactRebillableRankOrder ?? 999).FirstOrDefault();
            // When no selected value impacts rebillability, isRebillable is reset to false.
            if (am == null)
            {
                isRebillable = false;
                return;
            }

            switch (am.Item2.ImpactRebillableValue)
            {
                case nameof(obsario.Model.Enum.TypeOfRebillabilityEnum.NotRebillable):
                    isRebillable = false;
                    break;
                case nameof(obsario.Model.Enum.TypeOfRebillabilityEnum.Rebillable):
                    isRebillable = true;
                    break;
            }
        }

        /// <summary>
        /// Seeds the drawers from the axe values of the first step expense that has an Expense;
        /// First requires at least one such expense.
        /// </summary>
        void loadDefaultAxeValues()
        {
            List<ExpensesAxesValeurModel> dailyAllowanceAnalytics = expensePerDiems
                .SelectMany(p => p.ExpensePerDiemSteps).Where(s => s.ExpensePerDiemExpenses != null)
                .SelectMany(s => s.ExpensePerDiemExpenses).Where(epd => epd.Expense != null).Select(epd => epd.Expense.ExpensesAxesValeurs).First();

            // Parent axes come first, then by rank and ID, so a child is filled after the parent
            // value it asks for through onRequestParentAxeValeurID.
            foreach (var item in axeComplementaires.OrderBy(o => o.AxeStatus.Axe.ParentAxeID != null ? 1 : 0).ThenBy(o => o.AxeStatus.Axe.RankOrder).ThenBy(o => o.AxeStatus.AxeID))
            {
                // A drawer that already holds a value is left as it is.
                if (item.Valeur != null)
                {
                    continue;
                }

                ExpensesAxesValeurModel v = dailyAllowanceAnalytics.FirstOrDefault(a => a.AxeID == item.AxeStatus.AxeID);
                // Every remaining drawer gets an entry with just its AxeID, so an axe with no seed
                // value still yields an entry when the values are written to the expenses.
                item.Valeur = new ExpensesAxesValeurModel
                {
                    AxeID = item.AxeStatus.AxeID
                };

                // A combo with a seeded value ID selects it both on the drawer and in the combo
                // and skips the free-value copy.
                if (item.AxeStatus.Axe.IsCombo() && v != null && v.AxeValeurID != null)
                {
                    item.AxeValeurID = v.AxeValeurID.Value;
                    item.AxeCombo.SetSelectedAxeValeurID(item.AxeValeurID.Value);
                    continue;
                }

                if (v?.Value != null)
                {
                    item.Value = v.Value;
                }
            }
        }

        /// <summary>
        /// Applied to every step expense of every per diem, including hidden axes that are still in
        /// the field.
        /// </summary>
        void addAnalyticsToPerDiemExpenses()
        {
            foreach (var expense in expensePerDiems.SelectMany(epd => epd.ExpensePerDiemSteps).SelectMany(s => s.ExpensePerDiemExpenses))
            {
                expense.Expense.IsRebillable = isRebillable;
                // Old entries for the edited axes are removed before adding, so each axe ends up
                // with one entry per expense; axes not handled here are kept.
                expense.Expense.ExpensesAxesValeurs.RemoveAll(eav => axeComplementaires.Any(ca => ca.AxeStatus.AxeID == eav.AxeID));
                // Drawers with no Valeur add nothing, so the axe's old entry is dropped.
                foreach (var item in axeComplementaires.Where(ac => ac.Valeur != null))
                {
                    expense.Expense.ExpensesAxesValeurs.Add(item.Valeur);
                }
            }
        }

        void addMissionOrderLinkToPerdiemExpenses()
        {
            // Nothing is done when there is no drawer or no mission order is linked.
            if (MissionOrderLink is null || MissionOrderLink?.IsMissionOrderLinked == false)
            {
                return;
            }

            foreach (var epd in expensePerDiems.SelectMany(epd => epd.ExpensePerDiemSteps).SelectMany(s => s.ExpensePerDiemExpenses))
            {
                // Every step expense, not just the first, gets the linked mission order ID.
                epd.Expense.ExpensePreApprovedByExpenseID = MissionOrderLink.MissionOrderExpense.ID;
            }
        }
    }
}
