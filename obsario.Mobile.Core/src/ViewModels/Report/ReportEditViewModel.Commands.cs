/*
 * Provides the report editor's bindable commands and the screens that follow a category choice.
 * Save, export and reload call saveReport when needed and pass every exception to
 * CoreHelper.HandleException, logging this view model's state only for exceptions that are not
 * obsarioException. A category choice goes to onCategoryChooserResult. It either opens the plain
 * expense editor or, for a PerDiem category, uses the user's active per diems to decide between
 * showing an action sheet of rules and opening a daily allowance editor directly. The chosen rule
 * reaches that editor as a DailyAllowanceTypeSelected pushed into TempCache under a new GUID key,
 * and both daily allowance results lead to the same result screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using Belrizo.Common;
using Belrizo.Common.Services;
using MvvmCross.Commands;
using obsario.Connector;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Mapping;
using obsario.Model;
using obsario.Model.Request;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>
    {
        #region Properties

        /// <summary>
        /// Changing Detail also raises change notifications for ShowDetail, DetailMessage and
        /// ShowDetailIncomplete, so bound views refresh those values at the same time.
        /// </summary>
        public ExpenseModel Detail
        {
            get { return _detail; }
            set
            {
                _detail = value;
                RaisePropertyChanged(() => Detail);
                RaisePropertyChanged(() => ShowDetail);
                RaisePropertyChanged(() => DetailMessage);
                RaisePropertyChanged(() => ShowDetailIncomplete);
            }
        }

        public bool ShowDetailIncomplete
        {
            // A null Detail, or a null IsIncomplete, counts as complete, so the marker stays
            // hidden.
            get { return Detail?.IsIncomplete ?? false; }
        }

        public bool ShowContextualAction
        {
            // This is false when SelectedReportType is null or its MasterType is anything other
            // than "Reports".
            get { return SelectedReportType?.MasterType == "Reports"; }
        }

        public string ContextualActionIcon
        {
            // The icon depends only on whether perDiemCat is null. kmCat has no effect on it.
            get { return perDiemCat == null ? "n2fi-ik" : "fal-suitcase"; }
        }

        public string ContextualActionText
        {
            // The key is taken from perDiemCat first, then kmCat, then the fixed key. The label
            // therefore names the per diem category whenever both categories exist.
            get { return appManager.Translate(perDiemCat?.TradCode ?? kmCat?.TradCode ?? "EXPENSE_CATEGORY_TYPE_KM"); }
        }

        /// <summary>
        /// Each read of a command property here builds a new MvxCommand, so no command object or
        /// state is shared between reads.
        /// </summary>
        public IMvxCommand ContextualAction
        {
            get { return new MvxCommand(onContextualAction); }
        }

        public IMvxCommand OpenDocUrl
        {
            get { return new MvxCommand(onOpenDocUrl); }
        }

        public IMvxCommand EditDetail
        {
            get { return new MvxCommand(onEditDetail); }
        }
        /// <summary>
        /// The outcome depends on IsStateChanged, syncOccured and the report's ID. Result Yes is
        /// returned whenever a sync occurred, and Ok is returned after a plain save.
        /// </summary>
        public IMvxCommand Save
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (IsStateChanged)
                    {
                        try
                        {
                            // If saveReport throws, neither ReturnResult runs, so the screen stays
                            // open after HandleException has dealt with the error.
                            saveReport();
                            if (syncOccured)
                            {
                                ReturnResult(new NavigationResult
                                {
                                    ReportID = report.ID,
                                    Result = ViewModelResult.Yes,
                                });
                            }
                            else
                            {
                                ReturnResult(new NavigationResult
                                {
                                    ReportID = report.ID,
                                    Result = ViewModelResult.Ok,
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only exceptions that are not obsarioException are logged with this
                            // view model's state. Every exception is still passed to
                            // HandleException for the user.
                            if (!(ex is obsarioException))
                            {
                                LogSelf();
                            }

                            CoreHelper.HandleException(ex, true);
                        }
                    }
                    else
                    {
                        // With no changes, a sync still returns Yes. A report with a positive ID
                        // either goes to the main view or returns Ok. Anything else is cancelled.
                        if (syncOccured)
                        {
                            ReturnResult(new NavigationResult
                            {
                                ReportID = report.ID,
                                Result = ViewModelResult.Yes,
                            });
                        }
                        else if (report != null && report.ID > 0)
                        {
                            // The navigation parameter decides whether leaving an unchanged,
                            // already stored report goes to the main view instead of returning a
                            // result.
                            if (Param.ShouldNavigateToMainViewWhenCancel)
                            {
                                NavigateToMainView();
                            }
                            else
                            {
                                ReturnResult(new NavigationResult
                                {
                                    ReportID = report.ID,
                                    Result = ViewModelResult.Ok,
                                });
                            }
                        }
                        else
                        {
                            // This branch is reached when report is null or its ID is 0 or less,
                            // for example a new report that was opened and left untouched.
                            Cancel();
                        }
                    }
                });
            }
        }

        public IMvxCommand Export
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    try
                    {
                        // A null report ends the command silently, before anything is saved or
                        // exported.
                        if (report == null)
                        {
                            return;
                        }

                        // A report with ID 0 is saved first, and report.ID is read only after
                        // that. The export therefore uses whatever ID saving leaves on the report.
                        if (report.ID == 0)
                        {
                            saveReport();
                        }

                        // Export and ExportMail follow the same steps and differ only in the
                        // boolean passed to ExportToPdf: true here, false there.
                        await CoreHelper.ExportToPdf(report.ID, true);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is obsarioException))
                        {
                            LogSelf();
                        }

                        CoreHelper.HandleException(ex, true);
                    }
                });
            }
        }

        public IMvxCommand ExportMail
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    try
                    {
                        // Unlike Export, this command has no null check on report before reading
                        // report.ID.
                        if (report.ID == 0)
                        {
                            saveReport();
                        }

                        await CoreHelper.ExportToPdf(report.ID, false);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is obsarioException))
                        {
                            LogSelf();
                        }

                        CoreHelper.HandleException(ex, true);
                    }
                });
            }
        }

        public IMvxCommand ExportXls
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    try
                    {
                        if (report.ID == 0)
                        {
                            saveReport();
                        }

                        // The spreadsheet export is keyed by UniqueID rather than ID, but it still
                        // saves a report whose ID is 0 first.
                        await CoreHelper.ExportToXls(report.UniqueID);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is obsarioException))
                        {
                            LogSelf();
                        }

                        CoreHelper.HandleException(ex, true);
                    }
                });
            }
        }

        public IMvxCommand ExportRebillable
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    try
                    {
                        // All returns true for an empty Expenses list, so a report with no
                        // expenses also shows the alert. The check runs before saving, so in that
                        // case nothing is saved or exported.
                        if (Expenses.All(e => !e.ExpenseBase.IsRebillable))
                        {
                            UserDialogs.Instance.Alert(CoreHelper.MobileStrings("NO_REBILLABLE_EXPENSE"));
                            return;
                        }

                        if (report.ID == 0)
                        {
                            saveReport();
                        }

                        await CoreHelper.ExportRebillable(report.UniqueID);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is obsarioException))
                        {
                            LogSelf();
                        }

                        CoreHelper.HandleException(ex, true);
                    }
                });
            }
        }

        public IMvxCommand Delete
        {
            get { return new MvxCommand(onDelete); }
        }

        public virtual ICommand AddExpenseConfirmed
        {
            // AddExpenseConfirmed and AddExpense call the same addExpense and differ only in the
            // flag they pass.
            get { return new MvxCommand(() => { addExpense(true); }); }
        }

        public virtual ICommand AddExpense
        {
            get { return new MvxCommand(() => { addExpense(false); }); }
        }

        public virtual ICommand AddOcrExpense
        {
            // The current report object is passed along together with a false flag.
            get { return new MvxCommand(() => { addExpenseFromOcr(report, false); }); }
        }

        public virtual ICommand ShowOcrPictureChoices
        {
            get { return new MvxCommand(showOcrPictureChoices); }
        }

        public virtual ICommand Submit
        {
            get { return new MvxCommand(onSubmit); }
        }

        public virtual ICommand Recall
        {
            get { return new MvxCommand(onRecall); }
        }

        public virtual ICommand ExpenseSelected
        {
            get { return new MvxCommand<ExpenseItem>(onExpenseSelected); }
        }

        public virtual ICommand ShowBankReconsiliation
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // A new GUID key per tap keeps each pushed report separate in TempCache. The
                    // next screen receives only the key, not the report itself.
                    var cacheKey = Guid.NewGuid().ToString();
                    TempCache.Push(cacheKey, report);

                    var p = new BankReconsiliationViewModel.NavigationParameter
                    {
                        ReportCacheKey = cacheKey,
                        Editable = Editable,
                    };

                    ShowViewModel<BankReconsiliationViewModel, BankReconsiliationViewModel.NavigationParameter>(p);
                });
            }
        }

        public ICommand ReloadCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // saveReport runs before the refresh flag is cleared and the sync starts. If
                    // saving throws, IsRefreshing is left as it was and doSync never runs.
                    saveReport();
                    IsRefreshing = false;
                    doSync();
                });
            }
        }

        public virtual ICommand OpenActions
        {
            get
            {
                return new MvxCommand(() =>
                {
                    onShowActions();
                });
            }
        }

        public virtual ICommand OpenAdvancePaymentActions
        {
            get
            {
                return new MvxCommand(() =>
                {
                    advancePaymentActions();
                });
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Handles only the Ok and ChangeCategory results. Any other result closes the chooser with
        /// nothing further opened.
        /// </summary>
        private void onCategoryChooserResult (CategoryChooserViewModel.NavigationResult result)
        {
            if (result.Result == ViewModelResult.Ok || result.Result == ViewModelResult.ChangeCategory)
            {
                if (result.CategoryType == "PerDiem")
                {
                    var p = new DailyAllowanceExpenseEditViewModel.NavigationParameter
                    {
                        CategoryID = result.CategoryID,
                        ReportID = report.ID,
                        ReportUniqueID = report.UniqueID,
                    };

                    var options = new List<ActionSheetOption>();

                    // Only the connected user's active per diems are considered, and the rule
                    // choices are built from their Type values.
                    var perdiems = dailyAllowanceManager.GetActiveUserPerDiems(connectedUser.ID);

                    // The classic flag is 1 or 0, however many classic per diems there are. A null
                    // Type counts as classic.
                    var _hasClassicRulePerdiem = perdiems.Any(d => d.Type == "ClassicRule" || d.Type == null) ? 1 : 0;
                    // Calendar day per diems count once per host place. For example, two of them
                    // sharing one HostPlaceID form a single group and a single option.
                    var perdiemsCalendarDayRule = perdiems.Where(d => d.Type == "CalendarDayRule").GroupBy(d => d.HostPlaceID).ToList();
                    var perdiemsTwentyFourHours = perdiems.Where(d => d.Type == "TwentyFourHoursRule").ToList();

                    // The menu is shown when more than one choice exists. With one classic and two
                    // calendar day per diems at different host places, the count is 1 + 2 + 0 = 3.
                    // With two classic per diems only, it is 1, so no menu is built.
                    if (perdiemsTwentyFourHours.Count + _hasClassicRulePerdiem + perdiemsCalendarDayRule.Count > 1)
                    {
                        // The classic option opens a second action sheet to pick a many days or a
                        // day trip. Its cache entry is pushed only when that option is tapped.
                        if (_hasClassicRulePerdiem > 0)
                        options.Add(new ActionSheetOption(appManager.Translate("DAILY_ALLOWANCE_CLASSIC_RULE"), () =>
                        {

                            // Each option sets PerDiemTypeCacheKey on the object returned by
                            // MapToNavigationParameter, not on p.
                            var pCopy = p.MapToNavigationParameter();

                            var cacheKey = Guid.NewGuid().ToString();
                            TempCache.Push(cacheKey, new DailyAllowanceTypeSelected
                            {
                                Type = "ClassicRule",
                            });

                            pCopy.PerDiemTypeCacheKey = cacheKey;

                            var classicOptions = new List<ActionSheetOption>();

                            classicOptions.Add(new ActionSheetOption(appManager.Translate("DAILY_ALLOWANCE_MANY_DAYS_TRIP"), () =>
                            {
                                ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                    DailyAllowanceExpenseEditViewModel.NavigationResult>(pCopy, onDailyAllowanceManyDaysEditResult);
                            }));


                            classicOptions.Add(new ActionSheetOption(appManager.Translate("DAILY_ALLOWANCE_DAY_TRIP"), () =>
                            {
                                ShowViewModelForResult<DailyAllowanceExpenseEditDayViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                        DailyAllowanceExpenseEditViewModel.NavigationResult>(pCopy, onDailyAllowanceDayEditResult);
                            }));

                            // The nested sheet is shown after the same delay used for the outer
                            // menu.
                            Task.Run(() =>
                            {
                                // Un délai préventif de 200ms évite des bugs de double fenetre lors de la fermeture
                                Task.Delay(200).Wait();
                                UserDialogs.Instance.ActionSheet(new ActionSheetConfig
                                {
                                    Title = appManager.Translate("DAILY_ALLOWANCE_TRIP_TYPE"),
                                    Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                                    Options = classicOptions
                                });
                            });
                        }));

                        // One option is built per host place group. The cache entry for each is
                        // pushed while the menu is built, before the user picks anything.
                        foreach (var pygroup in perdiemsCalendarDayRule)
                        {
                            var cacheKey = Guid.NewGuid().ToString();
                            // The label and the cached name come from the group's first per diem.
                            var hostPlaceName = pygroup.First().HostPlaceInputName;

                            var pCopy = p.MapToNavigationParameter();

                            TempCache.Push(cacheKey, new DailyAllowanceTypeSelected
                            {
                                Type = "CalendarDayRule",
                                HostPlaceID = pygroup.Key,
                                HostPlaceInputName = hostPlaceName
                            });

                            pCopy.PerDiemTypeCacheKey = cacheKey;

                            options.Add(new ActionSheetOption(appManager.Translate("DAILY_ALLOWANCE_CALENDAR_DAY_RULE") + " / " + hostPlaceName, () =>
                            {                             
                                ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                    DailyAllowanceExpenseEditViewModel.NavigationResult>(pCopy, onDailyAllowanceManyDaysEditResult);
                            }));
                        }

                        // The 24-hour options come last, one per per diem, so each keeps its own
                        // host place and name.
                        options.AddRange(addTwentyFourHoursPerdiemToActionSheet(perdiemsTwentyFourHours, p));
                    }
                    else
                    {
                        // Exactly one choice exists here, and the first per diem's Type decides
                        // which one. An empty list has a null Type and falls through to the
                        // classic path.
                        if (perdiems.FirstOrDefault()?.Type == "CalendarDayRule")
                        {
                            var cacheKey = Guid.NewGuid().ToString();
                            TempCache.Push(cacheKey, new DailyAllowanceTypeSelected
                            {
                                Type = "CalendarDayRule",
                                HostPlaceID = perdiems.First().HostPlaceID,
                                HostPlaceInputName = perdiems.First().HostPlaceInputName
                            });

                            p.PerDiemTypeCacheKey = cacheKey;

                            // The calendar day editor opens directly with p and no action sheet,
                            // using the first per diem's host place.
                            ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                    DailyAllowanceExpenseEditViewModel.NavigationResult>(p, onDailyAllowanceManyDaysEditResult);
                        }
                        else if (perdiems.FirstOrDefault()?.Type == "TwentyFourHoursRule")
                        {
                            // A single 24-hour per diem also opens the many days editor directly,
                            // with its host place passed through TempCache.
                            var cacheKey = Guid.NewGuid().ToString();
                            var hostPlaceName = perdiems.First().HostPlaceInputName;

                            var pCopy = p.MapToNavigationParameter();

                            TempCache.Push(cacheKey, new DailyAllowanceTypeSelected
                            {
                                Type = "TwentyFourHoursRule",
                                HostPlaceID = perdiems.First().HostPlaceID,
                                HostPlaceInputName = hostPlaceName
                            });

                            pCopy.PerDiemTypeCacheKey = cacheKey;

                            ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                    DailyAllowanceExpenseEditViewModel.NavigationResult>(pCopy, onDailyAllowanceManyDaysEditResult);
                        }
                        else
                        {
                            // Classic rule, or no active per diem at all: the trip type is still
                            // asked. The cache entry is pushed now, and p is shared by both
                            // options.
                            var cacheKey = Guid.NewGuid().ToString();
                            TempCache.Push(cacheKey, new DailyAllowanceTypeSelected
                            {
                                Type = "ClassicRule",
                            });

                            p.PerDiemTypeCacheKey = cacheKey;

                            options.Add(new ActionSheetOption(appManager.Translate("DAILY_ALLOWANCE_MANY_DAYS_TRIP"), () =>
                            {
                                ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                        DailyAllowanceExpenseEditViewModel.NavigationResult>(p, onDailyAllowanceManyDaysEditResult);
                            }));

                            options.Add(new ActionSheetOption(appManager.Translate("DAILY_ALLOWANCE_DAY_TRIP"), () =>
                            {
                                ShowViewModelForResult<DailyAllowanceExpenseEditDayViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                                        DailyAllowanceExpenseEditViewModel.NavigationResult>(p, onDailyAllowanceDayEditResult);
                            }));
                        }
                    }

                    // options remains empty in the single calendar day and single 24-hour paths,
                    // which have already navigated, so no sheet is shown there.
                    if (options.Any())
                    {
                        Task.Run(() =>
                        {
                            // Un délai préventif de 200ms évite des bugs de double fenetre lors de la fermeture
                            Task.Delay(200).Wait();
                            UserDialogs.Instance.ActionSheet(new ActionSheetConfig
                            {
                                Title = appManager.Translate("DAILY_ALLOWANCE_TRIP_TYPE"),
                                Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                                Options = options
                            });
                        });
                    }
                }
                else
                {
                    // Any category other than PerDiem opens the standard expense editor for this
                    // report.
                    var p = new ExpenseEditViewModel.NavigationParameter
                    {
                        CategoryID = result.CategoryID,
                        ReportID = report.ID,
                        ReportUniqueID = report.UniqueID
                    };

                    // For ChangeCategory, the result's ExpenseCacheKey is forwarded. A plain Ok
                    // opens the editor without one.
                    if (result.Result == ViewModelResult.ChangeCategory)
                    {
                        p.ExpenseCacheKey = result.ExpenseCacheKey;
                    }

                    ShowViewModelForResult<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>
                        (p, onExpenseEditResult);
                }
            }
        }

        /// <summary>
        /// Builds one option per 24-hour per diem. Each option has its own cache key, pushed
        /// immediately, and its label reads as the translated rule, then the host place, then the
        /// per diem name in parentheses.
        /// </summary>
        private IEnumerable<ActionSheetOption> addTwentyFourHoursPerdiemToActionSheet(List<PerDiemModel> perDiemsTwentyFourHours, DailyAllowanceExpenseEditViewModel.NavigationParameter navigationParameter)
        {
            var perdiemActionSheetButton = new List<ActionSheetOption>();
            foreach (var perdiem in perDiemsTwentyFourHours)
            {

                var cacheKey = Guid.NewGuid().ToString();
                var hostPlaceName = perdiem.HostPlaceInputName;

                var pCopy = navigationParameter.MapToNavigationParameter();

                TempCache.Push(cacheKey, new DailyAllowanceTypeSelected
                {
                    Type = "TwentyFourHoursRule",
                    HostPlaceID = perdiem.HostPlaceID,
                    HostPlaceInputName = hostPlaceName
                });

                pCopy.PerDiemTypeCacheKey = cacheKey;

                ActionSheetOption perdiemOptionButton = new ActionSheetOption(
                    $"{appManager.Translate("DAILY_ALLOWANCE_24_HOUR_RULE")} / {hostPlaceName} ({perdiem.Name})", 
                        () =>
                        {
                            ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter,
                            DailyAllowanceExpenseEditViewModel.NavigationResult>(pCopy, onDailyAllowanceManyDaysEditResult);
                        });
                perdiemActionSheetButton.Add(perdiemOptionButton);
            }
            return perdiemActionSheetButton;
        }

        /// <summary>
        /// Both daily allowance results open the same result screen and validate through
        /// onDailyAllowanceResultValidate. This one sets IsManyDaysDailyAllowance to true and
        /// passes the category ID as a string.
        /// </summary>
        private void onDailyAllowanceManyDaysEditResult(DailyAllowanceExpenseEditViewModel.NavigationResult obj)
        {
            var navigationParameter = new DailyAllowanceExpenseEditResultViewModel.NavigationParameter
            {
                IsManyDaysDailyAllowance = true,
                ExpensePerDiemsCacheKey = obj.ExpensePerDiemsCacheKey,
                CategoryID = obj.CategoryID.ToString(),
                FillAnalytics = canFillPerdiemAnalytics(obj.CategoryID)
            };

            ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditResultViewModel,
                DailyAllowanceExpenseEditResultViewModel.NavigationParameter,
                DailyAllowanceExpenseEditResultViewModel.NavigationResult
            >(navigationParameter, onDailyAllowanceResultValidate, context.Platform);
        }

        /// <summary>
        /// Matches the many days handler except that IsManyDaysDailyAllowance is false.
        /// </summary>
        private void onDailyAllowanceDayEditResult(DailyAllowanceExpenseEditViewModel.NavigationResult obj)
        {
            var navigationParameter = new DailyAllowanceExpenseEditResultViewModel.NavigationParameter
            {
                IsManyDaysDailyAllowance = false,
                ExpensePerDiemsCacheKey = obj.ExpensePerDiemsCacheKey,
                CategoryID = obj.CategoryID.ToString(),
                FillAnalytics = canFillPerdiemAnalytics(obj.CategoryID)
            };

            ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditResultViewModel,
                DailyAllowanceExpenseEditResultViewModel.NavigationParameter,
                DailyAllowanceExpenseEditResultViewModel.NavigationResult>(navigationParameter, onDailyAllowanceResultValidate, context.Platform);
        }
        #endregion
    }
}
