/*
 * Lets the user request higher spending limits for an issued card whose current limits are passed
 * in. StartSafeAsync seeds the four editable values from the current limits. It then adds
 * validation only for the limits the card has: monthly unless the type is "VirtualUnique", and
 * weekly, daily and per-transaction only when the current value is positive. Each validated value
 * is required and must lie between its current value and MaxLimit. Save validates, sends all four
 * values with the comment behind a progress dialog, then closes with Ok or shows an error toast.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using telveTor.MvvmCross.MvxPlugins.Connectivity;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    /// <summary>
    /// View model for upgrading card limits.
    /// </summary>
    public class MyCardIncreaseLimitsViewModel : BaseViewModel<
        MyCardIncreaseLimitsViewModel.NavigationParameter,
        MyCardIncreaseLimitsViewModel.NavigationResult>
    {
        #region Injected fields

        [InjectField]
        private static IAppManager appManager;
        [InjectField]
        private IUserDialogs userDialogs;
        [InjectField]
        private IConnectivity connectivity;
        [InjectField]
        private IssuedCardLimitIncreaseApiClient issuedCardLimitIncreaseApi;
        #endregion

        #region Constants

        // Upper bound for requested limits.
        private const decimal MaxLimit = 100000m;

        #endregion

        #region Navigation parameters

        /// <summary>
        /// Supplied by the caller; CurrentLimits must be set, because the Has* properties and
        /// StartSafeAsync read it directly.
        /// </summary>
        public class NavigationParameter
        {
            public int CurrentCardId { get; set; }
            public string CurrentCardType { get; set; }
            public IssuedCardLimitsModel CurrentLimits { get; set; }
        }

        #endregion

        #region Navigation results

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current card ID.
        /// </summary>
        private int currentCardId => Param.CurrentCardId;

        /// <summary>
        /// Type of the current card.
        /// </summary>
        private string currentCardType => Param.CurrentCardType;

        /// <summary>
        /// Current limits of the card.
        /// </summary>
        public IssuedCardLimitsModel CurrentLimits => Param.CurrentLimits;
        #endregion

        #region Properties

        /// <summary>
        /// Receives the monthly rule's errors; it is only filled when HasMonthlyLimit added that
        /// rule.
        /// </summary>
        public IValidationErrors MonthlyLimitError { get; set; }
        private decimal? newMonthlyLimit;
        /// <summary>
        /// Monthly limit requested.
        /// </summary>
        public decimal? NewMonthlyLimit
        {
            get { return newMonthlyLimit; }
            set
            {
                if (newMonthlyLimit == value)
                {
                    return;
                }

                newMonthlyLimit = value;
                RaisePropertyChanged(() => NewMonthlyLimit);
            }
        }

        /// <summary>
        /// Indicates if the card has a monthly limit.
        /// </summary>
        public bool HasMonthlyLimit => currentCardType != "VirtualUnique";

        /// <summary>
        /// Only filled when the current weekly limit is positive.
        /// </summary>
        public IValidationErrors WeeklyLimitError { get; set; }
        private decimal? newWeeklyLimit;
        /// <summary>
        /// Weekly limit requested.
        /// </summary>
        public decimal? NewWeeklyLimit
        {
            get { return newWeeklyLimit; }
            set
            {
                if (newWeeklyLimit == value)
                {
                    return;
                }

                newWeeklyLimit = value;
                RaisePropertyChanged(() => NewWeeklyLimit);
            }
        }

        /// <summary>
        /// Indicates if the card has a weekly limit.
        /// </summary>
        public bool HasWeeklyLimit => CurrentLimits.WeeklyLimit != null && CurrentLimits.WeeklyLimit > 0;


        /// <summary>
        /// Only filled when the current daily limit is positive.
        /// </summary>
        public IValidationErrors DailyLimitError { get; set; }
        private decimal? newDailyLimit;
        /// <summary>
        /// Daily limit requested.
        /// </summary>
        public decimal? NewDailyLimit
        {
            get { return newDailyLimit; }
            set
            {
                if (newDailyLimit == value)
                {
                    return;
                }

                newDailyLimit = value;
                RaisePropertyChanged(() => NewDailyLimit);
            }
        }

        /// <summary>
        /// Indicates if the card has a daily limit.
        /// </summary>
        public bool HasDailyLimit => CurrentLimits.DailyLimit != null && CurrentLimits.DailyLimit > 0;

        /// <summary>
        /// Only filled when the current per-transaction limit is positive.
        /// </summary>
        public IValidationErrors PerTransactionLimitError { get; set; }
        private decimal? newPerTransactionLimit;
        /// <summary>
        /// Per transaction limit requested.
        /// </summary>
        public decimal? NewPerTransactionLimit
        {
            get { return newPerTransactionLimit; }
            set
            {
                if (newPerTransactionLimit == value)
                {
                    return;
                }

                newPerTransactionLimit = value;
                RaisePropertyChanged(() => NewPerTransactionLimit);
            }
        }

        /// <summary>
        /// Indicates if the card has a per transaction limit.
        /// </summary>
        public bool HasPerTransactionLimit => CurrentLimits.PerTransactionLimit != null && CurrentLimits.PerTransactionLimit > 0;

        /// <summary>
        /// Free text sent with the request; it has no validation rule.
        /// </summary>
        private string comment;
        /// <summary>
        /// User's comment.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set
            {
                if (comment == value)
                {
                    return;
                }

                comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }
        /// <summary>
        /// The comment attribut hint
        /// </summary>
        public string CommentHint => appManager.Translate(nameof(MobileStrings.EXPENSE_COMMENT));

        /// <summary>
        /// Command to save the limit increase request.
        /// </summary>
        public virtual ICommand Save => new MvxCommand(onSaveAsync);
        #endregion

        #region Initialization

        /// <summary>
        /// Seeds the values before building the rules, so an unchanged limit already meets its own
        /// minimum.
        /// </summary>
        protected override void StartSafeAsync()
        {
            Title = appManager.Translate(nameof(MobileStrings.INCREASE_LIMIT));
            NewMonthlyLimit = CurrentLimits.MonthlyLimit;
            NewWeeklyLimit = CurrentLimits.WeeklyLimit;
            NewDailyLimit = CurrentLimits.DailyLimit;
            NewPerTransactionLimit = CurrentLimits.PerTransactionLimit;

            createValidationRules();
        }

        private void createValidationRules()
        {
            // Clears earlier rules so that running this again does not duplicate them.
            ClearAllValidation();

            // For example, a "VirtualUnique" card with weekly 0 and daily 50 gets only a daily
            // rule, and its other fields go unchecked.
            if (HasMonthlyLimit)
            {
                addValidationForLimit(() => NewMonthlyLimit, () => MonthlyLimitError, CurrentLimits.MonthlyLimit);
            }

            if (HasWeeklyLimit)
            {
                addValidationForLimit(() => NewWeeklyLimit, () => WeeklyLimitError, CurrentLimits.WeeklyLimit);
            }

            if (HasDailyLimit)
            {
                addValidationForLimit(() => NewDailyLimit, () => DailyLimitError, CurrentLimits.DailyLimit);
            }

            if (HasPerTransactionLimit)
            {
                addValidationForLimit(() => NewPerTransactionLimit, () => PerTransactionLimitError, CurrentLimits.PerTransactionLimit);
            }
        }
        /// <summary>
        /// The current limit becomes the minimum, so limits can only rise. For a current daily
        /// limit of 50, values from 50 to 100000 pass, while 40 or 150000 fail. A null current
        /// value gives a minimum of 0.
        /// </summary>
        private void addValidationForLimit(Expression<Func<decimal?>> limitProperty, Expression<Func<IValidationErrors>> errorProperty, decimal? minLimit)
        {
            AddValidationFor(limitProperty)
                .WithErrorProperty(errorProperty)
                .Required()
                .Min(minLimit.GetValueOrDefault())
                .Max(MaxLimit);
        }

        #endregion

        #region Events

        private async void onSaveAsync()
        {
            // Applies the rules built at start before the error check below.
            EnableValidation();

            // Any validation error stops the save before a request is sent.
            if (AllErrors.HasAnyRealError())
            {
                return;
            }

            try
            {
                if (!connectivity.IsConnected)
                {
                    UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.CommunicationFailure)
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                        Duration = ToastConfig.DefaultDuration
                    });
                }

                // The dialog stays open for the request and the failure toast, and it closes when
                // the block ends or throws.
                using (userDialogs.Progress(new ProgressDialogConfig
                {
                    Title = string.Empty,
                    AutoShow = true,
                    IsDeterministic = false,
                }))
                {
                    // Id 0 marks a new request. Limits without a rule are sent as they were seeded
                    // or edited.
                    var request = new IssuedCardLimitIncreaseRequestRequest
                    {
                        Id = 0,
                        IssuedCardId = currentCardId,
                        MonthlyLimit = NewMonthlyLimit,
                        WeeklyLimit = NewWeeklyLimit,
                        DailyLimit = NewDailyLimit,
                        PerTransactionLimit = NewPerTransactionLimit,
                        Comment = Comment
                    };

                    // The API result is a plain success flag with no error details.
                    var isSuccess = await issuedCardLimitIncreaseApi.IncreaseLimitsAsync(request);

                    // Only success closes the screen; otherwise the user stays and can retry.
                    if (isSuccess)
                    {
                        var result = new NavigationResult { Result = ViewModelResult.Ok };
                        ReturnResult(result);
                        return;
                    }

                    UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                        Duration = ToastConfig.DefaultDuration
                    });
                }

            }
            catch (Exception ex)
            {
                // Logs and handles request exceptions so that the command does not fail silently.
                LogSelf();
                CoreHelper.HandleException(ex, true);
            }
        }
        #endregion
    }
}
