/*
 * Shows the details of one card transaction and offers actions on it: open or create the linked
 * expense, attach a receipt, or ask for a higher card limit. StartSafeAsync starts
 * loadTransactionDetailsAsync, which looks the transaction up by unique ID or numeric ID and
 * copies its fields into bindable properties through setTransactionDetails. If the transaction is
 * not found locally, a manual sync is requested, and the lookup runs once more when that sync
 * finishes. Screens opened from here report back through callbacks that reload the details. The
 * caller gets Ok on Cancel and NotFound when the transaction cannot be loaded.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Acr.UserDialogs;
using Newtonsoft.Json;
using System.Net.Http;
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;
using obsario.Structure;
using obsario.Resources;
using obsario.Services;
using obsario.Manager;
using obsario.Mobile.Core.Extensions;
using obsario.Model.Manager;
using obsario.Mobile.Core.Error;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using obsario.Mobile.Core.ViewModels.Receipts;
using obsario.Model.UI;
using obsario.Model.Models;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    /// <summary>
    /// The base class supplies Param, built from NavigationParameter, and ReturnResult, which sends
    /// a NavigationResult back to the screen that opened this one.
    /// </summary>
    public class MyCardTransactionsDetailViewModel : BaseViewModel<MyCardTransactionsDetailViewModel.NavigationParameter, MyCardTransactionsDetailViewModel.NavigationResult>
    {
        #region Inject

        /// <summary>
        /// None of the injected fields below is assigned in this class; every method that uses them
        /// assumes they are already set.
        /// </summary>
        [InjectField]
        IAppManager appManager;

        [InjectField]
        In2fContext context;

        [InjectField]
        ConnectedUser connectedUser;

        [InjectField]
        IMyCardTransactionManager myCardTransactionManager;

        [InjectField]
        IExpenseManager expenseManager;

        [InjectField]
        IReportManager reportManager;

        [InjectField]
        MyCardApiClient myCardApi;

        [InjectField]
        IConnectivity connectivity;

        [InjectField]
        IUserDialogs userDialogs;
        #endregion
        #region Init

        private string transactionOriginalAmount;
        private string merchantInfo;
        private string transactionDate;
        private string lastFour;
        private string bankStatus;
        private string bankStatusColor;
        private string addExpenseTextButton;
        private bool loading;
        /// <summary>
        /// Starts false; setTransactionDetails overwrites it from transactionItem.IsAborted() on
        /// each load.
        /// </summary>
        private bool isAborted = false;
        private string expenseReportName;
        private string expenseCategoryName;
        private bool isLinkedToExpense;
        private string iconGlyph;
        private string iconTextColor;
        private string iconBgColor;
        private string expenseReference;
        /// <summary>
        /// Nullable because a transaction may have no expense; addReceipt and the parameterless
        /// showLinkedExpense read .Value, so they need a linked expense.
        /// </summary>
        private long? expenseID;
        private int issuedCardID;
        private bool showLinkedExpenseButton;
        private bool showAddExpenseButton;
        private bool showAddReceiptButton;
        private bool showIncreaseLimitButton;
        private string refusalReason;
        /// <summary>
        /// Fetched from the card API only when the refusal reason is a limit failure and the device
        /// is online; otherwise it keeps whatever value it had before.
        /// </summary>
        private IssuedCardListDetail issuedCard;
        #endregion
        #region UI

        /// <summary>
        /// Each setter below returns early on an equal value, so bindings are notified only on a
        /// real change and repeated reloads with the same data raise nothing.
        /// </summary>
        public string TransactionOriginalAmount
        {
            get => transactionOriginalAmount;
            set
            {
                if (transactionOriginalAmount == value)
                    return;

                transactionOriginalAmount = value;
                RaisePropertyChanged(() => TransactionOriginalAmount);
            }
        }

        public string MerchantInfo
        {
            get => merchantInfo;
            set
            {
                if (merchantInfo == value)
                    return;

                merchantInfo = value;
                RaisePropertyChanged(() => MerchantInfo);
            }
        }

        public string TransactionDate
        {
            get => transactionDate;
            set
            {
                if (transactionDate == value)
                    return;

                transactionDate = value;
                RaisePropertyChanged(() => TransactionDate);
            }
        }

        public string LastFour
        {
            get => lastFour;
            set
            {
                if (lastFour == value)
                    return;

                lastFour = value;
                RaisePropertyChanged(() => LastFour);
            }
        }

        /// <summary>
        /// Set from transactionItem.Id on each load; addLinkedExpenseAsync uses it to fetch the
        /// payment detail.
        /// </summary>
        private int CardTransactionID { get; set; }

        public string BankStatus
        {
            get => bankStatus;
            set
            {
                if (bankStatus == value)
                    return;

                bankStatus = value;
                RaisePropertyChanged(() => BankStatus);
            }
        }

        public string BankStatusColor
        {
            get => bankStatusColor;
            set
            {
                if (bankStatusColor == value)
                    return;

                bankStatusColor = value;
                RaisePropertyChanged(() => BankStatusColor);
            }
        }

        public string AddExpenseTextButton
        {
            get => addExpenseTextButton;
            set
            {
                if (addExpenseTextButton == value)
                    return;

                addExpenseTextButton = value;
                RaisePropertyChanged(() => AddExpenseTextButton);
            }
        }

        public bool Loading
        {
            get => loading;
            set
            {
                if (loading == value)
                    return;

                loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        public bool IsAborted
        {
            get => isAborted;
            set
            {
                if (isAborted == value)
                    return;

                isAborted = value;
                RaisePropertyChanged(() => IsAborted);
            }
        }
        public string ExpenseReportName
        {
            get { return expenseReportName; }
            set
            {
                if (expenseReportName == value)
                    return;
                expenseReportName = value;
                RaisePropertyChanged(() => ExpenseReportName);
            }
        }

        public string ExpenseCategoryName
        {
            get { return expenseCategoryName; }
            set
            {
                if (expenseCategoryName == value) return;
                expenseCategoryName = value;
                RaisePropertyChanged(() => ExpenseCategoryName);
            }
        }

        public bool IsLinkedToExpense
        {
            get => isLinkedToExpense;
            set
            {
                if (isLinkedToExpense == value)
                    return;

                isLinkedToExpense = value;
                RaisePropertyChanged(() => IsLinkedToExpense);
            }
        }

        public string IconGlyph
        {
            // Returns an empty string instead of null, so the view always receives a string even
            // when the category has no glyph.
            get { return iconGlyph ?? string.Empty; }
            set
            {
                if (iconGlyph == value)
                    return;
                iconGlyph = value;
                RaisePropertyChanged(() => IconGlyph);
            }
        }

        public string IconTextColor
        {
            get { return iconTextColor; }
            set
            {
                if (iconTextColor == value)
                    return;
                iconTextColor = value;
                RaisePropertyChanged(() => IconTextColor);
            }
        }

        public string IconBgColor
        {
            get { return iconBgColor; }
            set
            {
                if (iconBgColor == value)
                    return;
                iconBgColor = value;
                RaisePropertyChanged(() => IconBgColor);
            }
        }

        public string ExpenseReference
        {
            get { return expenseReference; }
            set
            {
                if (expenseReference == value) return;
                expenseReference = value;
                RaisePropertyChanged(() => ExpenseReference);
            }
        }

        public long? ExpenseID
        {
            get { return expenseID; }
            set
            {
                if (expenseID == value) return;
                expenseID = value;
                RaisePropertyChanged(() => ExpenseID);
            }
        }
        public int IssuedCardID
        {
            get => issuedCardID;
            set
            {
                if (issuedCardID == value)
                    return;
                issuedCardID = value;
                RaisePropertyChanged(() => IssuedCardID);
            }
        }
        public bool ShowLinkedExpenseButton
        {
            get => showLinkedExpenseButton;
            set
            {
                if (showLinkedExpenseButton == value)
                    return;
                showLinkedExpenseButton = value;
                RaisePropertyChanged(() => ShowLinkedExpenseButton);
            }
        }
        public bool ShowAddExpenseButton
        {
            get => showAddExpenseButton;
            set
            {
                if (showAddExpenseButton == value)
                    return;
                showAddExpenseButton = value;
                RaisePropertyChanged(() => ShowAddExpenseButton);
            }
        }
        public bool ShowAddReceiptButton
        {
            get => showAddReceiptButton;
            set
            {
                if (showAddReceiptButton == value)
                    return;
                showAddReceiptButton = value;
                RaisePropertyChanged(() => ShowAddReceiptButton);
            }
        }
        public bool ShowIncreaseLimitButton
        {
            get { return showIncreaseLimitButton; }
            set
            {
                if (showIncreaseLimitButton == value)
                {
                    return;
                }
                showIncreaseLimitButton = value;
                RaisePropertyChanged(() => ShowIncreaseLimitButton);
            }
        }

        public string RefusalReason
        {
            get => refusalReason;
            set
            {
                if (refusalReason == value)
                    return;
                refusalReason = value;
                RaisePropertyChanged(() => RefusalReason);
                // ShowRefusalReason has no backing field and is computed from refusalReason, so
                // its change must be raised here.
                RaisePropertyChanged(() => ShowRefusalReason);
            }
        }
        /// <summary>
        /// Only null hides the reason; an empty string still counts as present.
        /// </summary>
        public bool ShowRefusalReason => refusalReason != null;
        public IssuedCardListDetail IssuedCard
        {
            get { return issuedCard; }
            set
            {
                if (issuedCard == value)
                {
                    return;
                }
                issuedCard = value;
                RaisePropertyChanged(() => IssuedCard);
            }
        }
        #endregion
        #region Command

        /// <summary>
        /// Each getter builds a new command with no CanExecute check; which buttons are visible is
        /// controlled by the Show* properties.
        /// </summary>
        public IMvxCommand ShowLinkedExpenseClick
        {
            get
            {
                return new MvxCommand(showLinkedExpense);
            }
        }
        public IMvxCommand AddLinkedExpenseClick
        {
            get
            {
                return new MvxAsyncCommand(addLinkedExpenseAsync);
            }
        }
        public IMvxCommand AddReceiptClick
        {
            get
            {
                return new MvxCommand(addReceipt);
            }
        }

        public IMvxAsyncCommand IncreaseLimitRequestClick
        {
            get
            {
                return new MvxAsyncCommand(() => navigateToIncreaseLimitRequestAsync());
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// Turns the loading state on before StartSafeAsync runs, so the view shows it from the
        /// first frame.
        /// </summary>
        public void Init()
        {
            Loading = true;
        }

        /// <summary>
        /// The returned task is not awaited; loadTransactionDetailsAsync catches exceptions from
        /// the lookup and from filling the properties.
        /// </summary>
        protected override void StartSafeAsync()
        {
            loadTransactionDetailsAsync();
        }

        public override void Cancel()
        {
            // The result is handed back before base.Cancel runs, so the calling screen receives Ok
            // when the user leaves this one.
            ReturnResult(new NavigationResult { Result = ViewModelResult.Ok });

            base.Cancel();
        }

        /// <summary>
        /// Needs ExpenseID and the expense's ExpenseReportID to have values. The document manager
        /// stores the captured picture as a receipt, and the expense editor then opens with the new
        /// document's ID.
        /// </summary>
        private void addReceipt()
        {
            var expense = expenseManager.GetExpense(ExpenseID.Value);

            var report = reportManager.Get(expense.ExpenseReportID.Value);

            DC.Resolve<PictureHandler>().TakeNewPicture(PictureContext.Receipt, async documentFile =>
            {
                var document = ZendaNoFramework.ZendaNo.DefaultContainer.Resolve<IDocumentManager>().AddReceipt(documentFile.File,
                    documentFile.Type, null, null, "", documentFile.Source, documentFile.FileName, documentFile.OriginalFileStream, false);

                showLinkedExpense(report, expense, document.ID);
            }, getPermissionFunc);
        }

        /// <summary>
        /// Checks connectivity first, then shows a progress dialog while it checks whether a limit
        /// change is allowed and fetches the current limits, then opens the increase-limits screen.
        /// </summary>
        private async Task navigateToIncreaseLimitRequestAsync()
        {
            try
            {
                if (!isConnected())
                    return;

                // The using block disposes the progress dialog when the block exits, including on
                // the early return and when GetMyCardLimitsAsync throws.
                using (userDialogs.Progress(new ProgressDialogConfig { Title = String.Empty, AutoShow = true, IsDeterministic = false }))
                {
                    // IssuedCard is dereferenced without a null check. The button is shown only
                    // when IssuedCard?.AllowChangeLimit is true, so IssuedCard is set whenever the
                    // button is visible.
                    if (!_IsChangeLimitAllowed(IssuedCard))
                    {
                        displayChangeLimitNotAllowedToast();
                        return;
                    }

                    var limits = await myCardApi.GetMyCardLimitsAsync(IssuedCard.Id);

                    var parameter = new MyCardIncreaseLimitsViewModel.NavigationParameter
                    {
                        CurrentCardId = IssuedCard.Id,
                        CurrentCardType = IssuedCard.Type,
                        CurrentLimits = limits
                    };

                    ShowViewModelForResult<MyCardIncreaseLimitsViewModel, MyCardIncreaseLimitsViewModel.NavigationParameter, MyCardIncreaseLimitsViewModel.NavigationResult>(parameter, onIncreaseLimitsSaveResult);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as the limits request, is logged and passed to HandleException
                // instead of reaching the command.
                LogSelf();
                ex.HandleException();
            }
        }

        /// <summary>
        /// Shows a communication-failure toast when offline, and returns false so the caller can
        /// stop.
        /// </summary>
        private bool isConnected()
        {
            if (!connectivity.IsConnected)
                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.CommunicationFailure) { BackgroundColor = CoreHelper.ColorDanger.FromHex(), Duration = ToastConfig.DefaultDuration });

            return connectivity.IsConnected;
        }

        /// <summary>
        /// Example: AllowChangeLimit true with Status "Active" gives true; the same card with
        /// Status "Closed" or "Expired" gives false. The comparison is exact and case-sensitive.
        /// </summary>
        private static bool _IsChangeLimitAllowed(IssuedCardListDetail issuedCardDetail)
        {
            return issuedCardDetail.AllowChangeLimit && issuedCardDetail.Status != "Expired" && issuedCardDetail.Status != "Closed";
        }


        private void displayChangeLimitNotAllowedToast()
        {
            UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("INCREASE_LIMIT_REQUEST_NOT_ALLOWED")) { BackgroundColor = CoreHelper.ColorDanger.FromHex(), Duration = ToastConfig.DefaultDuration });
        }

        private void onIncreaseLimitsSaveResult(MyCardIncreaseLimitsViewModel.NavigationResult result)
        {
            // A null result, or any result other than Ok, shows no toast.
            if (result == null || result.Result != ViewModelResult.Ok)
                return;

            RunOnView(() =>
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("SEND_REQUEST_DONE")) { BackgroundColor = CoreHelper.ColorSuccess.FromHex(), Duration = ToastConfig.DefaultDuration });
            });
        }

        private Func<PictureMode, Task<bool>> getPermissionFunc { get; set; }

        /// <summary>
        /// The payment detail is pushed into TempCache, and only the returned key goes to
        /// PaymentReceivedViewModel. onPaymentReceivedResult later passes the same key to the
        /// expense editor as PaymentReceivedKey.
        /// </summary>
        private async Task addLinkedExpenseAsync()
        {
            var transactionPaymentDetail = await myCardTransactionManager.GetMyCardTransactionPaymentDetail(CardTransactionID);

            var paymentReceivedKey = TempCache.Push(transactionPaymentDetail);

            ShowViewModelForResult<PaymentReceivedViewModel, PaymentReceivedViewModel.NavigationParameter, PaymentReceivedViewModel.NavigationResult>(
                new PaymentReceivedViewModel.NavigationParameter { PaymentReceivedKey = paymentReceivedKey }, onPaymentReceivedResult);
        }

        /// <summary>
        /// Called at start and after every return from the expense editor, so the screen shows the
        /// latest link, report and receipt state.
        /// </summary>
        private async Task loadTransactionDetailsAsync()
        {
            Loading = true;
            try
            {
                var transactionItem = await getTransactionItemAsync();
                // Loading stays true while the sync runs; refreshTransactionDetailsAsync clears it
                // or returns NotFound.
                if (transactionItem == null)
                {
                    await handleBackgroundSyncAsync();
                    return;
                }

                await setTransactionDetails(transactionItem);

                Loading = false;
            }
            catch
            {
                // Any exception, including one thrown while filling the properties, is reported to
                // the caller as NotFound.
                returnNoTransactionFound();
            }

            // Runs after a successful load or after the catch, but not on the sync path, which
            // returns above.
            InvokeOnMainThread(() => RefreshHeader?.Invoke(null, null));
        }

        /// <summary>
        /// A non-empty unique ID takes precedence over the numeric ID. Example: Param {
        /// CardTransactionID = 42, CardTransactionUniqueID = "" } queries by Id = 42.
        /// FirstOrDefault returns null when nothing matches.
        /// </summary>
        private async Task<CardTransactionItem> getTransactionItemAsync()
        {
            CardTransactionQueryOptions queryOptions;
            if (string.IsNullOrEmpty(Param.CardTransactionUniqueID))
            {
                queryOptions = new CardTransactionQueryOptions { Id = Param.CardTransactionID };
            }
            else
            {
                queryOptions = new CardTransactionQueryOptions { UniqueID = Param.CardTransactionUniqueID };
            }

            return (await myCardTransactionManager.GetMyCardTransactionsAsync(queryOptions))
                    .FirstOrDefault();
        }

        private async Task setTransactionDetails(CardTransactionItem transactionItem)
        {
            // First throws when no date format has the user's DateFormatID; on the load path this
            // ends in NotFound.
            var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
            var limitTransactionRuleFailed = _HasLimitTransactionRuleFailed(transactionItem.RefusalReason);
            // The card is fetched only when it is needed, to decide whether the increase-limit
            // button is shown. When offline, IssuedCard keeps its earlier value, which may be
            // null.
            if (limitTransactionRuleFailed && connectivity.IsConnected)
            {
                IssuedCard = await myCardApi.GetMyCardAsync(transactionItem.IssuedCardID);
            }

            CardTransactionID = transactionItem.Id;
            LastFour = transactionItem.NumberFormat;
            MerchantInfo = transactionItem.Label;
            TransactionDate = transactionItem.TransactionDate(dateFormat);
            TransactionOriginalAmount = context.FormatAmount(connectedUser.CurrencyBeforeAmount, transactionItem.OriginalAmount,
                    transactionItem.OriginalDeviseSigle);
            BankStatus = transactionItem.BankStatus();
            BankStatusColor = _getBankStatusColor(transactionItem.Status);
            Title = MerchantInfo;
            IsAborted = transactionItem.IsAborted();
            AddExpenseTextButton = "+ " + MobileStrings.ADD_EXPENSE;
            IconGlyph = transactionItem.ExpenseCategoryIconGlyph;
            IconBgColor = transactionItem.ExpenseCategoryIconBgColor;
            IconTextColor = transactionItem.ExpenseCategoryIconTextColor;
            ExpenseReportName = transactionItem.ExpenseReportName;
            ExpenseReference = transactionItem.ExpenseReference;
            ExpenseID = transactionItem.ExpenseId;
            // Example: category type "meal" is translated with the key
            // "EXPENSE_CATEGORY_TYPE_MEAL"; a null type leaves the name null.
            ExpenseCategoryName = transactionItem.ExpenseCategoryType != null ? appManager.Translate("EXPENSE_CATEGORY_TYPE_" + transactionItem.ExpenseCategoryType.ToUpper()) : null;
            IsLinkedToExpense = transactionItem.IsLinkedToExpense();
            ShowLinkedExpenseButton = transactionItem.IsLinkedToExpense();
            ShowAddExpenseButton = transactionItem.CanDeclareExpense;
            // The receipt button needs both an exact "NotJustified" status and an open expense
            // report.
            ShowAddReceiptButton = transactionItem.JustificationStatus == "NotJustified" && transactionItem.IsExpenseReportOpen();
            RefusalReason = transactionItem.RefusalReasonTranslated;
            // Both conditions must hold: a limit-type refusal and a card that allows limit
            // changes. A null IssuedCard makes this false.
            ShowIncreaseLimitButton = limitTransactionRuleFailed && IssuedCard?.AllowChangeLimit == true;
            IssuedCardID = transactionItem.IssuedCardID;
        }

        /// <summary>
        /// Case-sensitive exact match against the four limit-rule refusal codes. A null or unknown
        /// reason gives false, so IssuedCard is not fetched.
        /// </summary>
        private static bool _HasLimitTransactionRuleFailed(string transactionRefusalReason)
        {
            var increaseLimitEligibleTransactionRefusalReasons = new[]
            {
                "MonthlyLimitTransactionRuleFailed",
                "WeeklyLimitTransactionRuleFailed",
                "DailyLimitTransactionRuleFailed",
                "PerTransactionLimitTransactionRuleFailed"
            };
            return increaseLimitEligibleTransactionRefusalReasons.Contains(transactionRefusalReason);
        }

        private async Task handleBackgroundSyncAsync()
        {
            // The subscription is made before RequestManualSync is awaited, so a SyncDone raised
            // while that request runs is not missed.
            await InvokeOnMainThreadAsync(async () =>
            {
                var syncHandler = DC.Resolve<SyncHandler>();
                // The handler removes itself the first time it runs, so only the next sync that
                // finishes triggers a reload from this view model.
                void onSyncDone(object s, EventArgs e)
                {
                    syncHandler.SyncDone -= onSyncDone;
                    // The reload is not awaited, so the event handler returns at once.
                    refreshTransactionDetailsAsync();
                }
                syncHandler.SyncDone += onSyncDone;
                await syncHandler.RequestManualSync();
            });
        }

        /// <summary>
        /// Unlike loadTransactionDetailsAsync, this has no try/catch and does not request another
        /// sync, so a second miss ends the lookup with NotFound.
        /// </summary>
        private async Task refreshTransactionDetailsAsync()
        {
            Loading = true;
            var transactionItem = await getTransactionItemAsync();
            if (transactionItem == null)
            {
                returnNoTransactionFound();
                return;
            }

            await setTransactionDetails(transactionItem);

            Loading = false;
        }

        /// <summary>
        /// Tells the caller that the transaction could not be shown.
        /// </summary>
        private void returnNoTransactionFound()
        {
            ReturnResult(new NavigationResult { Result = ViewModelResult.NotFound });
        }


        /// <summary>
        /// Editing is allowed only when the report has no sync error and it is either Open or the
        /// user's account type is "Free" or "Pro". Example: an Open report with no sync error and
        /// CanModifyExpense "YesBoth" is editable; with any other CanModifyExpense value,
        /// EditDisabled is true while ReportSubmited stays false.
        /// </summary>
        private void showLinkedExpense(ExpenseReportModel report, ExpenseModel expense, string documentID = null)
        {
            var statusCode = report.GetActualStatus();
            var reportType = reportManager.GetReportType(report.ExpenseReportTypeID);
            var isSync = !(report?.IsSyncError ?? false);
            var canEdit = isSync
                          && (statusCode == StatusCode.Open || (context as MobileContext).Me.AccountType == "Free" || (context as MobileContext).Me.AccountType == "Pro");
            var isEditDisabled = !canEdit || reportType.CanModifyExpense != "YesBoth";
            var param = new Mobile.Core.ViewModels.Expense.ExpenseEditViewModel.NavigationParameter
            {
                ExpenseID = (int)ExpenseID.Value,
                ExpenseUniqueID = expense.UniqueID,
                ReportID = expense.ExpenseReportID.Value,
                ReportUniqueID = report.UniqueID,
                EditDisabled = isEditDisabled,
                ReportSubmited = !canEdit,
                DocumentID = documentID,
                SyncErrorReport = report.IsSyncError ?? false
            };

            ShowViewModelForResult<Expense.ExpenseEditViewModel, Expense.ExpenseEditViewModel.NavigationParameter, Expense.ExpenseEditViewModel.NavigationResult>(param, result =>
            {
                // The editor's result is not inspected, and the reload task is not awaited.
                onEditExpenseResultAsync(result);
            });
        }

        /// <summary>
        /// Used by the ShowLinkedExpenseClick command; it reads the expense and its report through
        /// the local managers, so it needs ExpenseID and the expense's report ID to have values.
        /// </summary>
        private void showLinkedExpense()
        {
            var expense = expenseManager.GetExpense(ExpenseID.Value);
            var report = reportManager.Get(expense.ExpenseReportID.Value);
            showLinkedExpense(report, expense);
        }

        private async Task onEditExpenseResultAsync(Expense.ExpenseEditViewModel.NavigationResult result)
        {
            // Reloads whatever the editor returned, so changes or deletions show up here.
            await loadTransactionDetailsAsync();
        }

        private void onPaymentReceivedResult(PaymentReceivedViewModel.NavigationResult result)
        {

            // Creates a new expense from the category, report and receipt chosen on the
            // payment-received screen, and carries along the TempCache key pushed in
            // addLinkedExpenseAsync.
            var param = new Mobile.Core.ViewModels.Expense.ExpenseEditViewModel.NavigationParameter
            {
                CategoryID = result.CategoryID,
                ReportID = result.ReportID,
                ReportUniqueID = result.ReportUniqueID,
                ApplyOcrResult = result.ApplyOcrResult,
                DocumentID = result.DocumentID,
                AdditionalReceipts = result.AdditionalReceipts,
                PaymentReceivedKey = result.PaymentReceivedKey,
            };

            // Unlike showLinkedExpense, this passes context.Platform to the platform-aware
            // navigation call.
            ShowViewModelForResultByPlatform<Expense.ExpenseEditViewModel, Expense.ExpenseEditViewModel.NavigationParameter, Expense.ExpenseEditViewModel.NavigationResult>(param
                , result =>
                {
                    onAddExpenseResultAsync(result);
                }
                , context.Platform);
        }

        private async Task onAddExpenseResultAsync(Expense.ExpenseEditViewModel.NavigationResult result)
        {
            // Reloads after the new-expense flow, so the link and button visibility show what was
            // saved.
            await loadTransactionDetailsAsync();
        }

        /// <summary>
        /// Example: "Refused", "Expired", "Error" and "Cancelled" give "#e25331"; any other status,
        /// including null, gives "#55bc75". The comparisons are exact and case-sensitive.
        /// </summary>
        private static string _getBankStatusColor(string transactionStatus)
        {
            if (transactionStatus == "Refused" ||
                transactionStatus == "Expired" ||
                transactionStatus == "Error" ||
                transactionStatus == "Cancelled")
                return "#e25331";
            return "#55bc75";
        }

        #endregion
        #region Class

        /// <summary>
        /// getTransactionItemAsync uses CardTransactionUniqueID when it is non-empty and otherwise
        /// CardTransactionID.
        /// </summary>
        public class NavigationParameter
        {
            public int CardTransactionID { get; set; }
            public string CardTransactionUniqueID { get; set; }
        }

        public class NavigationResult
        {
            /// <summary>
            /// Ok when the user cancels; NotFound when the transaction is missing after a sync or
            /// the load throws.
            /// </summary>
            public ViewModelResult Result { get; set; }
        }
        #endregion

        /// <summary>
        /// A public field, not an event. It is invoked on the main thread with a null sender and
        /// null args after loadTransactionDetailsAsync finishes.
        /// </summary>
        public EventHandler RefreshHeader;
    }
}
