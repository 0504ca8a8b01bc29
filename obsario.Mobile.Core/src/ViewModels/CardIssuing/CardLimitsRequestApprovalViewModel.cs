/*
 * Shows a pending card limit increase request that arrives through the navigation parameter, and
 * lets the user approve it, possibly with edited amounts, or reject it with a reason. On start,
 * setupLimits copies the requested, validated and initial amounts of the monthly, weekly, daily
 * and per-transaction limits into bindable properties. createValidationRules then adds a
 * Required/Min/Max rule for each limit the request carries. Approval validates, sends only the
 * present limits to the API and returns an Ok result on success, while rejection first prompts for
 * a mandatory reason. A call that fails or throws leaves the screen open and shows an error toast.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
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

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
	public class CardLimitsRequestApprovalViewModel : BaseViewModel<
		CardLimitsRequestApprovalViewModel.NavigationParameter,
		CardLimitsRequestApprovalViewModel.NavigationResult>
	{
		[InjectField]
		private static IAppManager appManager;

		[InjectField]
		private IUserDialogs userDialogs;

		[InjectField]
		private IssuedCardLimitIncreaseApiClient issuedCardLimitIncreaseApi;

		/// <summary>
		/// Upper bound used both by the Max rule and by the warning text when the request has no
		/// MaxAmountLimit.
		/// </summary>
		private const int DefaultMaxLimit = 100000;

		public IssuedCardLimitCurrentAndRequested RequestedLimits => Param.RequestedLimits;

		public IValidationErrors MonthlyLimitError { get; set; }
		private decimal monthlyLimitRequested { get; set; }

		/// <summary>
		/// The setter raises PropertyChanged only when the value really changes; the weekly, daily
		/// and per-transaction amounts follow the same pattern.
		/// </summary>
		public decimal MonthlyLimitRequested
		{
			get => monthlyLimitRequested;
			set
			{
				if (monthlyLimitRequested == value) return;

				monthlyLimitRequested = value;
				RaisePropertyChanged(() => MonthlyLimitRequested);
			}
		}

		public decimal MonthlyLimitValidated { get; set; }
		public decimal MonthlyLimitInit { get; set; }
		/// <summary>
		/// A limit counts as present when its initial or requested amount is positive: init 0 and
		/// requested 500 gives true, both 0 gives false. When false, no rule is added for it and it
		/// is sent as null on approval.
		/// </summary>
		public bool HasMonthlyLimit => (RequestedLimits.MonthlyLimitInit > 0) || (RequestedLimits.MonthlyLimitRequested > 0);

		public IValidationErrors WeeklyLimitError { get; set; }
		private decimal weeklyLimitRequested { get; set; }

		public decimal WeeklyLimitRequested
		{
			get => weeklyLimitRequested;
			set
			{
				if (weeklyLimitRequested == value) return;
				weeklyLimitRequested = value;
				RaisePropertyChanged(() => WeeklyLimitRequested);
			}
		}

		public decimal WeeklyLimitValidated { get; set; }
		public decimal WeeklyLimitInit { get; set; }
		public bool HasWeeklyLimit => (RequestedLimits.WeeklyLimitInit > 0) || (RequestedLimits.WeeklyLimitRequested > 0);

		public IValidationErrors DailyLimitError { get; set; }
		private decimal dailyLimitRequested { get; set; }

		public decimal DailyLimitRequested
		{
			get => dailyLimitRequested;
			set
			{
				if (dailyLimitRequested == value) return;
				dailyLimitRequested = value;

				RaisePropertyChanged(() => DailyLimitRequested);
			}
		}

		public decimal DailyLimitValidated { get; set; }
		public decimal DailyLimitInit { get; set; }
		public bool HasDailyLimit => (RequestedLimits.DailyLimitInit > 0) || (RequestedLimits.DailyLimitRequested > 0);

		public IValidationErrors PerTransactionLimitError { get; set; }
		private decimal perTransactionLimitRequested { get; set; }

		public decimal PerTransactionLimitRequested
		{
			get => perTransactionLimitRequested;
			set
			{
				if (perTransactionLimitRequested == value) return;
				perTransactionLimitRequested = value;

				RaisePropertyChanged(() => PerTransactionLimitRequested);
			}
		}

		public decimal PerTransactionLimitValidated { get; set; }
		public decimal PerTransactionLimitInit { get; set; }
		public bool HasPerTransactionLimit => (RequestedLimits.PerTransactionLimitInit > 0) || (RequestedLimits.PerTransactionLimitRequested > 0);

		/// <summary>
		/// The requester's comment is hidden while editing, which is why the IsEditMode setter also
		/// raises ShowComment.
		/// </summary>
		public bool ShowComment => !string.IsNullOrWhiteSpace(RequestedLimits.Comment) && !IsEditMode;
		public bool ShowRefusedComment => !string.IsNullOrWhiteSpace(RequestedLimits.RefusedComment);
		/// <summary>
		/// Approve and reject are offered only while the status string is exactly "Waiting".
		/// </summary>
		public bool ShowActionButtons => RequestedLimits.Status == "Waiting";

		public virtual ICommand EditRequest => new MvxCommand(onEditRequest);
		public virtual ICommand CancelEditRequest => new MvxCommand(onCancelEditRequest);
		public virtual ICommand RejectRequest => new MvxCommand(onRejectRequestAsync);
		public virtual ICommand ApproveRequest => new MvxCommand(onApproveRequestAsync);

		private bool isEditMode { get; set; }

		public bool IsEditMode
		{
			get => isEditMode;
			set
			{
				if (isEditMode == value) return;
				isEditMode = value;
				RaisePropertyChanged(() => IsEditMode);
				RaisePropertyChanged(() => ShowComment);
			}
		}

		/// <summary>
		/// Message to display when some validation error occurs.
		/// </summary>
		public string ErrorMessageText
		{
			get
			{
				// F0 rounds to a whole number, so 2500.75 becomes "2501", which replaces the
				// {{limit}} placeholder in the translated text.
				string maxLimit = RequestedLimits.MaxAmountLimit.HasValue ? RequestedLimits.MaxAmountLimit.Value.ToString("F0") : DefaultMaxLimit.ToString();
				return appManager.Translate("INCREASE_LIMIT_APPROVAL_WARNING")
					.Replace("{{limit}}", maxLimit);
			}
		}

		/// <summary>
		/// Indicates if the validation error alert should be displayed when approval request is made.
		/// </summary>
		public bool ShowErrorMessage
		{
			get
			{
				if (RequestedLimits.Status != "Waiting")
					return false;

				// Lifted comparisons against a null MaxAmountLimit evaluate to false, so with no
				// maximum only HasError can make this true.
				return HasError
					|| RequestedLimits.MonthlyLimitRequested > RequestedLimits.MaxAmountLimit
					|| RequestedLimits.WeeklyLimitRequested > RequestedLimits.MaxAmountLimit
					|| RequestedLimits.DailyLimitRequested > RequestedLimits.MaxAmountLimit
					|| RequestedLimits.PerTransactionLimitRequested > RequestedLimits.MaxAmountLimit;
			}
		}

		/// <summary>
		/// setupLimits must run first, because createValidationRules reads the *Init properties it
		/// fills as the Min bounds.
		/// </summary>
		protected override void StartSafeAsync()
		{
			Title = appManager.Translate("INCREASE_LIMIT");

			setupLimits();
			createValidationRules();
		}

		private void setupLimits()
		{
			// Each amount falls back to 0 when RequestedLimits or the value itself is null.
			MonthlyLimitRequested = RequestedLimits?.MonthlyLimitRequested ?? 0.00m;
			WeeklyLimitRequested = RequestedLimits?.WeeklyLimitRequested ?? 0.00m;
			DailyLimitRequested = RequestedLimits?.DailyLimitRequested ?? 0.00m;
			PerTransactionLimitRequested = RequestedLimits?.PerTransactionLimitRequested ?? 0.00m;

			MonthlyLimitValidated = RequestedLimits?.MonthlyLimitValidated ?? 0.00m;
			WeeklyLimitValidated = RequestedLimits?.WeeklyLimitValidated ?? 0.00m;
			DailyLimitValidated = RequestedLimits?.DailyLimitValidated ?? 0.00m;
			PerTransactionLimitValidated = RequestedLimits?.PerTransactionLimitValidated ?? 0.00m;

			MonthlyLimitInit = RequestedLimits?.MonthlyLimitInit ?? 0.00m;
			WeeklyLimitInit = RequestedLimits?.WeeklyLimitInit ?? 0.00m;
			DailyLimitInit = RequestedLimits?.DailyLimitInit ?? 0.00m;
			PerTransactionLimitInit = RequestedLimits?.PerTransactionLimitInit ?? 0.00m;
		}

		private void createValidationRules()
		{
			// Existing rules are cleared so the rule set is rebuilt from scratch on every call.
			ClearAllValidation();
			if (HasMonthlyLimit)
			{
				// The initial limit is the minimum, so the approved amount cannot drop below it.
				// With init 1000 and max 5000, 800 fails and anything from 1000 to 5000 passes.
				addValidationForLimit(() => MonthlyLimitRequested, () => MonthlyLimitError, this.MonthlyLimitInit);
			}

			if (HasWeeklyLimit)
			{
				addValidationForLimit(() => WeeklyLimitRequested, () => WeeklyLimitError, this.WeeklyLimitInit);
			}

			if (HasDailyLimit)
			{
				addValidationForLimit(() => DailyLimitRequested, () => DailyLimitError, this.DailyLimitInit);
			}

			if (HasPerTransactionLimit)
			{
				addValidationForLimit(() => PerTransactionLimitRequested, () => PerTransactionLimitError, this.PerTransactionLimitInit);
			}
		}

		private void addValidationForLimit(Expression<Func<decimal>> limitProperty, Expression<Func<IValidationErrors>> errorProperty, decimal minLimit)
		{
			// A nullable maximum falls back to DefaultMaxLimit, for example 100000 when the
			// request carries none.
			var maxLimit = RequestedLimits.MaxAmountLimit ?? DefaultMaxLimit;

			AddValidationFor(limitProperty)
				.WithErrorProperty(errorProperty)
				.Required()
				.Min(minLimit)
				.Max(maxLimit);
		}

		private async void onRejectRequestAsync()
		{
			// The user's answer, whether OK or cancel, is passed to handleRejectActionAsync.
			var promptResult = await UserDialogs.Instance.PromptAsync(new PromptConfig()
			{
				Title = appManager.Translate("INCREASE_LIMIT_APPROVAL_REJECT_TITLE"),
				Message = appManager.Translate("REPORT_REJECT_COMMENT"),
				InputType = InputType.Default,
				OkText = appManager.Translate("OK"),
				CancelText = appManager.Translate("CANCEL")
			});

			await handleRejectActionAsync(promptResult);
		}

		private async Task handleRejectActionAsync(PromptResult promptResult)
		{
			// Cancelling the prompt does nothing.
			if (!promptResult.Ok)
				return;

			// An empty or whitespace reason only raises an alert, and no request is sent.
			if (string.IsNullOrWhiteSpace(promptResult.Text))
			{
				UserDialogs.Instance.Alert(new AlertConfig()
				{
					Message = appManager.Translate("INCREASE_LIMIT_APPROVAL_REJECT_REASON_REQUIRED"),
					OkText = appManager.Translate("OK")
				});
				return;
			}

			var request = new IssuedCardLimitIncreaseRequestRequest()
			{
				Id = RequestedLimits.Id,
				IssuedCardId = RequestedLimits.IssuedCardId,
				RefusedComment = promptResult.Text
			};

			// The progress dialog closes when the using block ends, including on the early return
			// after success.
			using (userDialogs.Progress(new ProgressDialogConfig()
			{
				Title = string.Empty,
				AutoShow = true,
				IsDeterministic = false
			}))
			{
				var result = false;
				try
				{
					result = await issuedCardLimitIncreaseApi.RefuseIncreaseLimitRequestAsync(request);
				}
				catch (Exception)
				{
					// A failed call is treated as not refused and shows the error toast below.
					result = false;
				}
				if (result)
				{
					var navResult = new CardLimitsRequestApprovalViewModel.NavigationResult()
					{
						Result = ViewModelResult.Ok
					};

					// Success hands an Ok NavigationResult back through ReturnResult.
					ReturnResult(navResult);
					return;
				}

				UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
				{
					BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
					Duration = ToastConfig.DefaultDuration,
				});
			}
		}

		private async void onApproveRequestAsync()
		{
			// Validation is enabled before AllErrors is read; any real error shows the max-limit
			// warning and stops the approval.
			EnableValidation();
			if (AllErrors.HasAnyRealError())
			{
				await userDialogs.AlertAsync(new AlertConfig()
				{
					Message = ErrorMessageText,
					OkText = appManager.Translate("OK")
				});
				return;
			}

			// All limits start as null, and only the present ones are filled, so absent limits
			// carry no value.
			var request = new IssuedCardLimitIncreaseRequestRequest()
			{
				Id = RequestedLimits.Id,
				IssuedCardId = RequestedLimits.IssuedCardId,
				MonthlyLimit = null,
				WeeklyLimit = null,
				DailyLimit = null,
				PerTransactionLimit = null,
			};

			if (HasMonthlyLimit)
				request.MonthlyLimit = MonthlyLimitRequested;

			if (HasWeeklyLimit)
				request.WeeklyLimit = WeeklyLimitRequested;

			if (HasDailyLimit)
				request.DailyLimit = DailyLimitRequested;

			if (HasPerTransactionLimit)
				request.PerTransactionLimit = PerTransactionLimitRequested;

			using (userDialogs.Progress(new ProgressDialogConfig()
			{
				Title = string.Empty,
				AutoShow = true,
				IsDeterministic = false
			}))
			{
				var result = false;
				try
				{
					result = await issuedCardLimitIncreaseApi.ApproveIncreaseLimitRequestAsync(request);
				}
				catch (Exception)
				{
					// A failed call is treated as not approved and shows the error toast below.
					result = false;
				}
				if (result)
				{
					var navResult = new CardLimitsRequestApprovalViewModel.NavigationResult()
					{
						Result = ViewModelResult.Ok
					};

					ReturnResult(navResult);
					return;
				}

				UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
				{
					BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
					Duration = ToastConfig.DefaultDuration,
				});
			}
		}

		private void onCancelEditRequest()
		{
			// Leaving edit mode turns validation off but keeps any edited amounts.
			DisableValidation();
			IsEditMode = false;
		}

		private void onEditRequest()
		{
			// Validation is switched on as soon as editing starts, so edited amounts are checked
			// against their Min/Max bounds.
			EnableValidation();
			IsEditMode = true;
		}

		public class NavigationParameter
		{
			public IssuedCardLimitCurrentAndRequested RequestedLimits { get; set; }
		}

		public class NavigationResult
		{
			public ViewModelResult Result { get; set; }
		}
	}
}
