/*
 * Shows the bank transactions and expenses of one expense report side by side and lets the user
 * fix or file them. StartSafeAsync takes the report out of TempCache, then loadDatas derives a
 * date window from the report's expenses, gets the reconciliation pairs from the expense manager,
 * filters them and maps each one to a coloured BankPairItem bound through BankPairs. Tapping an
 * item opens an action sheet to edit the expense, move it to another report or correct its
 * exchange rate. The edit, category-chooser and new-expense flows open ExpenseEditViewModel and
 * return through onExpenseEditResult, which reloads the list. The report field is shared by every
 * later method, so StartSafeAsync must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using ZendaNoFramework.MvvmCross;
using MvvmCross.Commands;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Messenger;
using obsario.Customizations;
using obsario.Services;
using obsario.Model;
using Newtonsoft.Json;
using obsario.Mobile.Core.Helpers;
using obsario.common.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Report
{
    /// <summary>
    /// Param carries the NavigationParameter below; the report it points to is read once in
    /// StartSafeAsync and kept in the report field.
    /// </summary>
    public class BankReconsiliationViewModel : BaseViewModel<BankReconsiliationViewModel.NavigationParameter>
    {
        [InjectField] IExpenseManager expenseManager;
        [InjectField] IReportManager reportManager;
        [InjectField] ConnectedUser connectedUser;
        [InjectField] IAppManager appManager;
        [InjectField] In2fContext context;
        [InjectField] IPlatformInfoService platformService;
        [InjectField] OcrAssistant ocrAssistant;

        /// <summary>
        /// Theme colours are read from the platform service once in Prepare; mapToBankPairItem uses
        /// these cached values rather than querying the service for each row.
        /// </summary>
        string primaryColor;
        string textColor;
        string textColorInverse;
        string textColorLight;
        string textColorLightInverse;

        /// <summary>
        /// Starts as true so the view shows the busy state before the first load has run.
        /// </summary>
        bool loading = true;

        bool showEmptyView;
        /// <summary>
        /// Raises a change only when the value really differs, so repeated loads that stay empty do
        /// not re-notify the view.
        /// </summary>
        public bool ShowEmptyView
        {
            get { return showEmptyView; }
            set
            {
                if (showEmptyView == value) return;
                showEmptyView = value;
                RaisePropertyChanged(() => ShowEmptyView);
            }
        }

        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                if (loading != value)
                {
                    SetProperty<bool>(ref loading, value, nameof(Loading));
                }
            }
        }

        ObservableCollection<BankPairItem> bankPairs;
        /// <summary>
        /// The setter raises a change on every assignment; loadDatas replaces the whole collection
        /// rather than editing it in place.
        /// </summary>
        public ObservableCollection<BankPairItem> BankPairs
        {
            get { return bankPairs; }
            set
            {
                bankPairs = value;
                RaisePropertyChanged(() => BankPairs);
            }
        }

        ExpenseReportModel report;

        /// <summary>
        /// Resets the view flags and caches the theme colours that mapToBankPairItem later applies
        /// to each row.
        /// </summary>
        public override void Prepare()
        {
            ShowEmptyView = false;
            Loading = true;

            primaryColor = platformService.PrimaryColor;
            textColor = platformService.TextColor;
            textColorInverse = platformService.TextColorInverse;
            textColorLight = platformService.TextColorLight;
            textColorLightInverse = platformService.TextColorLightInverse;

            Title = appManager.Translate("EXPENSE_LIST_MODE_BANKLINK");
        }

        /// <summary>
        /// ReportCacheKey is the TempCache key the caller pushed the report under. Editable decides
        /// whether expenses that belong to this same report open read-only in editExpense.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }

            public string ReportCacheKey { get; set; }

            public bool Editable { get; set; }
        }

        protected override void StartSafeAsync()
        {
            Loading = true;

            // The pulled report supplies the ID, type, name and creation date that loadDatas and
            // every navigation handler read.
            report = TempCache.Pull<ExpenseReportModel>(Param.ReportCacheKey);

            loadDatas();
        }

        /// <summary>
        /// Rebuilds BankPairs from scratch. It is run at start and again after each edit, delete,
        /// clone, report switch or rate correction.
        /// </summary>
        void loadDatas()
        {
            Loading = true;

            var expenses = expenseManager.GetExpenses(new ExpenseQueryOptions { ReportID = report.ID });
            // Both bounds start at the report's creation date, so a report whose expenses have no
            // date gets a one-day range.
            var dtReportMin = report.CreationDate;
            var dtReportMax = report.CreationDate;
            if (expenses.Any(e => e.ExpenseDate != null))
            {
                // Only expenses with an ExpenseDate are counted, so Min and Max always have a
                // value to work on.
                dtReportMin = expenses.Where(e => e.ExpenseDate != null).Min(e => e.ExpenseDate.Value);
                dtReportMax = expenses.Where(e => e.ExpenseDate != null).Max(e => e.ExpenseDate.Value);
            }

            // The search window extends one month before the first expense and one week after the
            // last. For example, expenses dated 10 March to 20 March give dtMin 10 February and
            // dtMax 27 March.
            var dtMin = dtReportMin.AddMonths(-1);
            var dtMax = dtReportMax.AddDays(7);

            // Transactions and expenses of the connected user in the widened window are fetched,
            // then paired by the manager.
            var bankReconsilliation = expenseManager.GetBankReconsiliationModel(connectedUser.ID, dtMin, dtMax);

            var pairs = expenseManager.MakeReconsiliation(bankReconsilliation);

            // An expense that has no matching transaction but was paid with a pro payment method
            // gets a CreditCard warning. A warning object is created first if the pair has none,
            // so mapToBankPairItem shows the card text in the primary colour.
            foreach (var pair in pairs)
            {
                if (pair.Expense != null && pair.Transaction == null)
                {
                    if (pair.Expense.PaymentMethodIsPro.GetValueOrDefault())
                    {
                        if (pair.Warning == null)
                        {
                            pair.Warning = new ReconsiliationWarning();
                        }

                        pair.Warning.CreditCard = true;
                    }
                }
            }

            // A pair is kept in four cases: an unmatched transaction in the margin before the
            // report range, an unmatched transaction in the margin after it, any transaction
            // inside the range, or any expense inside the range. With a range of 10–20 March, a
            // transaction on 5 March that is "OK" is dropped, an unmatched one on 5 March is kept,
            // and one on 15 March is always kept. Nullable date comparisons are false when the
            // date is null, so undated items only pass through another clause.
            var items = pairs.Where(p =>
                (p.Transaction != null
                && p.Status != "OK"
                && p.Transaction.ExpenseDate < dtReportMin
                && p.Transaction.ExpenseDate > dtMin)
                ||
                (p.Transaction != null
                && p.Status != "OK"
                && p.Transaction.ExpenseDate > dtReportMax
                && p.Transaction.ExpenseDate < dtMax)
                ||

                (p.Transaction != null
                && p.Transaction.ExpenseDate >= dtReportMin
                && p.Transaction.ExpenseDate <= dtReportMax)
                ||
                (p.Expense != null
                && p.Expense.ExpenseDate >= dtReportMin
                && p.Expense.ExpenseDate <= dtReportMax)

                ).Select(p => mapToBankPairItem(p));

            // The Select is lazy, so the mapping runs here when the collection is built. The empty
            // view then follows the resulting count.
            BankPairs = new ObservableCollection<BankPairItem>(items);
            ShowEmptyView = BankPairs.Count == 0;
            Loading = false;
        }

        /// <summary>
        /// Turns a reconciliation pair into a display item: formatted amounts, dates and icons for
        /// each side, plus colours chosen from the pair's status and warnings.
        /// </summary>
        BankPairItem mapToBankPairItem(ReconsiliationPair rp)
        {
            var item = new BankPairItem
            {
                Expense = rp.Expense != null ? new PairItem<ExpenseLight>
                {
                    Amount = context.FormatAmount(connectedUser, rp.Expense.AmountTTC, rp.Expense.CurrencySigle),
                    OptionalAmount = rp.Expense.ImputCompanyDeviseConvRate != 1 ? context.FormatAmount(connectedUser, Math.Round(rp.Expense.AmountTTC.Value * rp.Expense.ImputCompanyDeviseConvRate.Value, 2), rp.Expense.CompanyCurrencySigle) : string.Empty,
                    Date = rp.Expense?.ExpenseDate?.ToString("dddd dd MMMM"),
                    CategoryType = rp.Expense?.CategoryType.GetCategoryTypeIcon(),
                    CreditCardTradCode = rp.Expense?.PaymentMethodTradCode ?? "NO_CREDIT_CARD",
                    CreditCardIsPro = rp.Expense?.PaymentMethodIsPro,
                    CreditCardID = rp.Expense?.PaymentMethodId,
                    ReportName = rp.Expense?.ReportName,
                    Source = rp.Expense
                } : null,
                Transaction = rp.Transaction != null ? new PairItem<BankTransactionModel>
                {
                    Amount = context.FormatAmount(connectedUser, rp.Transaction.Amount, rp.Transaction.Currency),
                    OptionalAmount = rp.Transaction.OriginalDeviseID is not null ? context.FormatAmount(connectedUser, rp.Transaction.OriginalAmount, rp.Transaction.OriginalCurrency) : string.Empty,
                    Date = rp.Transaction?.ExpenseDate?.ToString("dddd dd MMMM"),
                    CategoryType = rp.Transaction?.CategoryType.GetCategoryTypeIcon(),
                    CreditCardTradCode = rp.Transaction?.CreditCardTradCode,
                    Source = rp.Transaction
                } : null,
                OnNewExpenseClick = async (BankPairItem bankPair) => await onNewExpenseClick(bankPair),
                Source = rp
            };

            // A pair whose status is "OK" counts as matched. This flag picks between the matched
            // and unmatched colour schemes below.
            var b = rp.Status == "OK";

            // Matched rows get a tinted background, with a second tint when any warning is set.
            // Unmatched rows get a plain background on web and a fully transparent one elsewhere.
            // In the dark theme, matched rows use the inverse text colours. Each field switches to
            // the primary colour when its own warning flag is set.
            if (AppSettings.Theme == ThemeType.Dark.ToString())
            {
                item.BackgroundColor = b ? (rp.Warning.Any ? "#FFECB3DD" : "#DCEDC8DD") : context.Platform == obsarioPlatform.web ? "#232323" : "#FFFFFF00";
                item.AmountColor = (rp.Warning?.Amount ?? false) ? primaryColor : (b ? textColorInverse : textColor);
                item.CategTypeColor = (rp.Warning?.Category ?? false) ? primaryColor : (b ? textColorInverse : textColor);
                item.DateColor = (rp.Warning?.Date ?? false) ? primaryColor : (b ? textColorLightInverse : textColor);
                item.CreditCardColor = (rp.Warning?.CreditCard ?? false) ? primaryColor : (b ? textColorLightInverse : textColor);
                // Expenses that already belong to the current report get a fixed highlight colour
                // for the report name.
                item.ReportColor = rp.Expense?.ReportID == report.ID ? "#7B1FA2" : (b ? textColorLightInverse : textColor);
            }
            else
            {
                // The light theme uses the same structure with different alpha on the matched
                // tints. It uses the normal and light text colours whether or not the pair is
                // matched.
                item.BackgroundColor = b ? (rp.Warning.Any ? "#FFECB399" : "#DCEDC899") : context.Platform == obsarioPlatform.web ? "#FFFFFF" : "#FFFFFF00";
                item.AmountColor = (rp.Warning?.Amount ?? false) ? primaryColor : textColor;
                item.CategTypeColor = (rp.Warning?.Category ?? false) ? primaryColor : textColor;
                item.DateColor = (rp.Warning?.Date ?? false) ? primaryColor : textColorLight;
                item.CreditCardColor = (rp.Warning?.CreditCard ?? false) ? primaryColor : textColorLight;
                item.ReportColor = rp.Expense?.ReportID == report.ID ? "#7B1FA2" : textColorLight;
            }

            return item;
        }

        /// <summary>
        /// Runs the OCR assistant for the report's type and goes on to create an expense only when
        /// it returns a category. Any failure is logged and passed to the shared exception handler.
        /// </summary>
        async Task onNewExpenseClick(BankPairItem item)
        {
            try
            {
                var r = await ocrAssistant.RunAsync(report.ExpenseReportTypeID, false);

                if (r.ExpenseCategoryID.HasValue)
                {
                    createNewExpenseOfCategory(r.ExpenseCategoryID.Value, item);
                }
            }
            catch (Exception exception)
            {
                LogSelf();
                exception.HandleException(true);
            }
        }

        /// <summary>
        /// The transaction is pushed under a fresh key so the edit screen can prefill the new
        /// expense from it. Whether the OCR result is applied follows the app setting.
        /// </summary>
        void createNewExpenseOfCategory(int expenseCategoryID, BankPairItem item)
        {
            var expenseCacheKey = context.NewGuid();

            TempCache.Push(expenseCacheKey, item.Transaction.Source);

            var parameters = new ViewModels.Expense.ExpenseEditViewModel.NavigationParameter
            {
                CategoryID = expenseCategoryID,
                ReportID = report.ID,
                ReportUniqueID = report.UniqueID,
                ApplyOcrResult = AppSettings.OcrEnabled,
                DocumentID = CoreHelper.OcrDocumentID,
                TransactionCacheKey = expenseCacheKey
            };

            ShowViewModelForResult<ViewModels.Expense.ExpenseEditViewModel, ViewModels.Expense.ExpenseEditViewModel.NavigationParameter, ViewModels.Expense.ExpenseEditViewModel.NavigationResult>(parameters, onExpenseEditResult);
        }

        /// <summary>
        /// For ChangeCategory, the cached expense is pulled and, if its category really changed,
        /// pushed back under the same key for the edit screen. For Ok, a new expense is built from
        /// the item's transaction, which needs a non-null item. When called from newExpense, item
        /// is null, so only ChangeCategory leads to navigation.
        /// </summary>
        void onCategoryChooserResult(CategoryChooserViewModel.NavigationResult result, string documentId = "", BankPairItem item = null)
        {
            ExpenseEditViewModel.NavigationParameter parameters;

            if (result.Result == ViewModelResult.ChangeCategory)
            {
                parameters = new ExpenseEditViewModel.NavigationParameter
                {
                    CategoryID = result.CategoryID,
                    ReportID = report.ID,
                    ReportUniqueID = report.UniqueID,
                    ExpenseCacheKey = result.ExpenseCacheKey
                };

                // don't do anything if category was not changed at all
                var expense = TempCache.Pull<ExpenseModel>(result.ExpenseCacheKey);
                if (expense.ExpenseCategoryID == result.CategoryID)
                {
                    return;
                }

                TempCache.Push(result.ExpenseCacheKey, expense);
            }
            else if (result.Result == ViewModelResult.Ok && item != null)
            {
                var expenseCacheKey = context.NewGuid();

                TempCache.Push(expenseCacheKey, item.Transaction.Source);

                parameters = new ViewModels.Expense.ExpenseEditViewModel.NavigationParameter
                {
                    CategoryID = result.CategoryID,
                    ReportID = report.ID,
                    ReportUniqueID = report.UniqueID,
                    DocumentID = documentId,
                    TransactionCacheKey = expenseCacheKey
                };
            }
            else return;

            ShowViewModelForResult<ViewModels.Expense.ExpenseEditViewModel, ViewModels.Expense.ExpenseEditViewModel.NavigationParameter, ViewModels.Expense.ExpenseEditViewModel.NavigationResult>(parameters, onExpenseEditResult);
        }

        /// <summary>
        /// Deletes the expense and then requests a sync. Application exceptions skip logging, other
        /// exceptions are logged, and both go to the handler.
        /// </summary>
        void deleteExpense(long expenseId)
        {
            try
            {
                expenseManager.Delete(new ExpenseIDModel { ID = expenseId });
                RequestSync();
            }
            catch (Exception exception)
            {
                if (!(exception is obsarioException))
                {
                    LogSelf();
                }
                exception.HandleException(true);
            }
        }

        /// <summary>
        /// Handles every edit-screen outcome. Delete removes the expense before the reload.
        /// ChangeCategory reopens the category chooser and returns without reloading. Clone shows a
        /// toast naming the report the copy landed in. Every other result falls straight through to
        /// loadDatas.
        /// </summary>
        void onExpenseEditResult(ExpenseEditViewModel.NavigationResult result)
        {
            Loading = true;

            if (result.Result == ViewModelResult.Delete)
            {
                deleteExpense(result.ExpenseID);
            }
            else if (result.Result == ViewModelResult.ChangeCategory)
            {
                if (context.Platform == obsarioPlatform.web)
                {
                    // run this on view because this is the case if we come from maui devexi, after delete userdialog
                    RunOnView(() => newExpense(result.ExpenseCacheKey));
                }
                else
                {
                    newExpense(result.ExpenseCacheKey);
                }

                Loading = false;
                return;
            }
            else if (result.Result == ViewModelResult.Clone)
            {
                // Expects the query to return the cloned expense first. The current report's name
                // is used unless the clone lives in another report, in which case that report's
                // name is looked up.
                var expenses = expenseManager.GetExpenseViews(new ExpenseQueryOptions { IDs = new List<long> { result.ExpenseID } });

                var reportName = report.Name;
                if (expenses[0].ReportID != report.ID)
                {
                    var expenseReport = reportManager.Get(expenses[0].ReportID);
                    reportName = expenseReport.Name;
                }

                RunOnView(() => UserDialogs.Instance.Toast(string.Format(appManager.Translate("EXPENSE_CLONED"), reportName)));
            }

            loadDatas();
        }

        /// <summary>
        /// Opens the category chooser for the report's type and excludes PerDiem categories, passed
        /// as a JSON list. The cache key is forwarded only when non-empty so the chooser can change
        /// an existing expense's category.
        /// </summary>
        void newExpense(string expenseCacheKey)
        {
            CoreHelper.ClearOcrTask();

            var parameters = new CategoryChooserViewModel.NavigationParameter
            {
                ReportTypeID = report.ExpenseReportTypeID,
                ExcludedCategoryTypes = JsonConvert.SerializeObject(new List<string> { "PerDiem" })
            };

            if (!string.IsNullOrEmpty(expenseCacheKey))
            {
                parameters.ExpenseCacheKey = expenseCacheKey;
            }

            ShowViewModelForResult<CategoryChooserViewModel, CategoryChooserViewModel.NavigationParameter, CategoryChooserViewModel.NavigationResult>(parameters, r => onCategoryChooserResult(r));
        }

        /// <summary>
        /// Opens the edit screen for the item's expense. For this report, read-only follows
        /// Param.Editable. For another report, it returns silently when the expense has no report
        /// or that report can't be loaded. Otherwise it edits within that report, allowing edits
        /// only at the NDFv6_Validée_chef status or for Free and Pro accounts.
        /// </summary>
        void editExpense(BankPairItem item, bool useTemplate = false)
        {
            var parameters = new ExpenseEditViewModel.NavigationParameter
            {
                ExpenseID = (int)item.Expense.Source.ID,
                ReportID = report.ID,
                ReportUniqueID = report.UniqueID,
            };

            if (item.Source.Expense.ReportID == report.ID)
            {
                parameters.EditDisabled = !Param.Editable;
            }
            else
            {
                if (item.Source.Expense.ReportID.GetValueOrDefault() == 0)
                {
                    return;
                }

                var expenseReport = reportManager.Get(item.Source.Expense.ReportID.Value);

                if (expenseReport == null)
                {
                    return;
                }

                parameters.ReportID = item.Source.Expense.ReportID.Value;
                parameters.ReportUniqueID = expenseReport.UniqueID;

                var status = expenseReport.GetActualStatus();
                var mobileContext = (MobileContext)context;
                var cardlessAccountChief = status == StatusCode.NDFv6_Validée_chef || mobileContext.Me.AccountType == "Free" || mobileContext.Me.AccountType == "Pro";
                parameters.EditDisabled = !cardlessAccountChief;
            }

            // With useTemplate and a transaction present, the transaction is cached so the edit
            // screen can use it to correct the expense.
            if (useTemplate && item.HasTransaction)
            {
                var expenseCacheKey = context.NewGuid();

                TempCache.Push(expenseCacheKey, item.Transaction.Source);

                parameters.TransactionCacheKey = expenseCacheKey;
            }

            ShowViewModelForResult<ViewModels.Expense.ExpenseEditViewModel, ViewModels.Expense.ExpenseEditViewModel.NavigationParameter, ViewModels.Expense.ExpenseEditViewModel.NavigationResult>(parameters, onExpenseEditResult);
        }

        /// <summary>
        /// Offers target reports with status 10, master type "Reports" and the same report type as
        /// the current report, excluding the report the expense is already in. A danger-coloured
        /// toast is shown when none qualify.
        /// </summary>
        void switchReport(ExpenseLight expense)
        {
            var reports = reportManager.GetModels(new ExpenseReportQueryOptions { Status = new List<int> { 10 }, ReportMasterType = "Reports" })
                .Where(r => r.ExpenseReportTypeID == report.ExpenseReportTypeID && r.ID != expense.ReportID)
                .ToList();

            if (!reports.Any())
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_SWITCH_REPORT_NO_REPORT"))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            UserDialogs.Instance.ActionSheet(new ActionSheetConfig
            {
                Title = appManager.Translate("EXPENSE_SWITCH_REPORT"),
                Cancel = new ActionSheetOption(appManager.Translate("CANCEL"), null, null),
                Options = reports
                    .Select(r => new ActionSheetOption($"{r.Name} - {context.FormatAmount(connectedUser, r.AmountTTC, r.Currency)} ({r.ExpensesCount})", () => onReportSwitched(expense, (int)r.ID), null))
                    .ToList()
            });
        }

        /// <summary>
        /// Loads the full expense, reassigns it to the chosen report, saves and syncs. It then
        /// reuses the Ok path of onExpenseEditResult to reload the list.
        /// </summary>
        void onReportSwitched(ExpenseLight expense, int reportID)
        {
            var e = expenseManager.GetExpense(expense.ID);
            e.ExpenseReportID = reportID;
            expenseManager.Save(e);
            RequestSync();

            onExpenseEditResult(new ExpenseEditViewModel.NavigationResult { Result = ViewModelResult.Ok, ExpenseID = e.ID });
        }

        /// <summary>
        /// Only items with an expense get a menu; transaction-only rows do nothing when tapped.
        /// </summary>
        void onItemClick(BankPairItem item)
        {
            if (item.HasExpense)
            {
                var options = new List<ActionSheetOption>
                {
                    new ActionSheetOption(CoreHelper.MobileStrings("EXPENSE_EDIT"), () => {

                        // When a transaction is paired and warnings exist, the Yes/No answer
                        // becomes useTemplate. Yes edits using the transaction as a template, No
                        // edits the expense as it is.
                        if (item.HasTransaction && item.Source.Warning.Any)
                        {
                            UserDialogs.Instance.Confirm(new ConfirmConfig
                            {
                                OkText = appManager.Translate("YES"),
                                CancelText = appManager.Translate("NO"),
                                Message = CoreHelper.MobileStrings("BANK_RECONSILIATION_FIX_EXPENSE_MOBILE"),
                                OnAction = r => editExpense(item, r)
                            });
                            return;
                        }

                        editExpense(item, false);
                    }, "ic_pencil.png"),
                    new ActionSheetOption(appManager.Translate("EXPENSE_SWITCH_REPORT"), () => switchReport(item.Expense.Source), "ic_exchange.png"),
                };

                // The exchange-rate correction is offered only when the pair carries a ConvRate
                // warning.
                if (item.Source.Warning?.ConvRate ?? false)
                {
                    options.Add(new ActionSheetOption(appManager.Translate("RECONSILIATION_CORRECT_EXCHANGE_RATE"), () => correctEchangeRate(item), "ic_cogs.png"));
                }

                UserDialogs.Instance.ActionSheet(new ActionSheetConfig
                {
                    Title = appManager.Translate("EXPENSE_ACTIONS"),
                    Cancel = new ActionSheetOption(appManager.Translate("CANCEL"), null, null),
                    Options = options
                });
            }
        }

        /// <summary>
        /// Sets the company conversion rate to transaction amount divided by expense amount, so the
        /// converted expense matches the bank. For example, a 100 expense matched to a 110
        /// transaction gives a rate of 1.1.
        /// </summary>
        void correctEchangeRate(BankPairItem p)
        {
            var f = (p.Source.Transaction.Amount / p.Source.Expense.AmountTTC).Fix(12);

            var expense = expenseManager.GetExpense(p.Source.Expense.ID);

            // The calculated rate is saved only the first time, so repeated corrections keep the
            // value that existed before any correction.
            if (expense.CompanyConvRateCalculated is null)
            {
                expense.CompanyConvRateCalculated = expense.ImputCompanyDeviseConvRate;
            }

            expense.ImputCompanyDeviseConvRate = f;

            // The user-currency rate is overwritten too, keeping its own first value, but only
            // when the user currency is the imputation currency.
            if (expense.UserDeviseID == expense.ImputCompanyDeviseID)
            {
                if (expense.UserConvRateCalculated is null)
                {
                    expense.UserConvRateCalculated = expense.UserDeviseConvRate;
                }
                expense.UserDeviseConvRate = f;
            }

            expenseManager.Save(expense);

            onExpenseEditResult(new ExpenseEditViewModel.NavigationResult { Result = ViewModelResult.Ok, ExpenseID = expense.ID });
        }

        /// <summary>
        /// Each read builds a new command that routes the selected row to onItemClick.
        /// </summary>
        public virtual IMvxCommand ItemSelected
        {
            get
            {
                return new MvxCommand<BankPairItem>(onItemClick);
            }
        }
    }
}
