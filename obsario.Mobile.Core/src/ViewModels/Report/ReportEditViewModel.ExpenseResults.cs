/*
 * Handles what the expense and daily allowance screens opened from the report editor send back,
 * and keeps the report's in-memory `_expenses` list and bound totals in step with it. Daily
 * allowance results go back and forth between a result screen and an optional analytics screen.
 * Per-diem models pass between them through `TempCache` under a cache key until one of them
 * returns Ok and expenses are generated. Expense edit results are dispatched by result kind to
 * handlers that insert, update, reload or remove entries in `_expenses` and then call
 * `refreshData`. The Ok path also raises tutorial or app-review prompts at fixed expense counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Messages;
using obsario.Mobile.Core.ViewModels.Mapping;
using obsario.Mobile.Core.ViewModels.Expense;
using TinyMessenger;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Manager;
using obsario.Model;
using obsario.Model.API;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Analytics;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>
	{
        #region Functions

        #region Expenses

        /// <summary>
        /// Runs when the daily allowance result screen closes. Ok either moves on to the analytics
        /// screen, when `FillAnalytics` is set, or pulls the cached per-diem list and generates
        /// expenses at once. Any other result reopens the single-day or many-days edit screen.
        /// `CategoryID` arrives as a string, and `int.Parse` throws if it is not numeric.
        /// </summary>
        private void onDailyAllowanceResultValidate(DailyAllowanceExpenseEditResultViewModel.NavigationResult obj)
		{
			if(obj.Result == ViewModelResult.Ok)
			{
				if (obj.FillAnalytics)
				{
                    var navigationParameter = new DailyAllowanceExpenseEditAnalyticsViewModel.NavigationParameter
                    {
                        IsManyDaysDailyAllowance = obj.IsManyDaysDailyAllowance,
                        ExpensePerDiemsCacheKey = obj.ExpensePerDiemsCacheKey,
                        CategoryID = int.Parse(obj.CategoryID)
                    };
                    ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditAnalyticsViewModel,
                        DailyAllowanceExpenseEditAnalyticsViewModel.NavigationParameter,
                        DailyAllowanceExpenseEditAnalyticsViewModel.NavigationResult>(navigationParameter, onResultDailyAllowanceAnalyticsValidate,
                        context.Platform);
                    // Returning here leaves expense generation to
                    // `onResultDailyAllowanceAnalyticsValidate`, which does it once the analytics
                    // screen comes back Ok.
                    return;
                }
				generateExpensesFromDailyAllowance(TempCache.Pull<List<ExpensePerDiemModel>>(obj.ExpensePerDiemsCacheKey));
                return;
			}
			    
			// A non-Ok result reopens the editor with the same cache key, so the per-diems already
			// entered are passed back for changes.
			var parameters = new DailyAllowanceExpenseEditViewModel.NavigationParameter
			{
				CategoryID = int.Parse(obj.CategoryID),
				ReportID = report.ID,
				ReportUniqueID = report.UniqueID,
				ExpensePerDiemsCacheKey = obj.ExpensePerDiemsCacheKey
			};

			// `IsManyDaysDailyAllowance` picks the many-days editor; otherwise the single-day
			// editor opens. Both share the same parameter and result types.
			if (obj.IsManyDaysDailyAllowance)
			{
				ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditManyDaysViewModel, 
					DailyAllowanceExpenseEditViewModel.NavigationParameter,
					DailyAllowanceExpenseEditViewModel.NavigationResult>(parameters, 
						onDailyAllowanceManyDaysEditResult, context.Platform);
			}
			else
			{
				ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditDayViewModel, 
					DailyAllowanceExpenseEditViewModel.NavigationParameter,
					DailyAllowanceExpenseEditViewModel.NavigationResult>(parameters, 
						onDailyAllowanceDayEditResult, context.Platform);
			}
		}

        /// <summary>
        /// Returns true only when the category allows analytics at creation and has at least one
        /// axis left to fill. For example, a category whose only visible axes are `Date` and
        /// `AmountTTC` gives `HasAnalyticsFill` false, so the result screen is told not to offer
        /// analytics.
        /// </summary>
        private bool canFillPerdiemAnalytics(int perDiemCategoryID)
        {
            var category = categoryManager.GetCategory(perDiemCategoryID);

            // Standard fields, hidden or deleted axes and axes specific to the category's own type
            // do not count. Under IsFenraren, the VehicleProofFenraren axis counts whatever its
            // other values are.
            bool HasAnalyticsFill()
                => category.AxeStatus.Any(st =>
                    (CoreHelper.IsFenraren() && (st.Axe.SpecificCode == "VehicleProofFenraren")) ||
                    (
                    (st.Axe.Deleted is null) &&
                    (st.Status != "Hidden") &&
                    (st.Axe.CategTypeSpecific != category.Type) &&
                    (st.Axe.SpecificCode != "Receipt") &&
                    (st.Axe.SpecificCode != "Comment") &&
                    (st.Axe.SpecificCode != "Description") &&
                    (st.Axe.SpecificCode != "Rebillable") &&
                    (st.Axe.SpecificCode != "Reimbursable") &&
                    (st.Axe.SpecificCode != "PaymentMethod") &&
                    (st.Axe.SpecificCode != "Tax") &&
                    (st.Axe.SpecificCode != "Date") &&
                    (st.Axe.SpecificCode != "AmountTTC")));

            // A null `PerDiemFillAnalyticsInCreation` counts as enabled. An explicit false
            // short-circuits the `&&`, so the axis scan never runs.
            return (!category.PerDiemFillAnalyticsInCreation.HasValue || category.PerDiemFillAnalyticsInCreation == true) && HasAnalyticsFill();
        }
        /// <summary>
        /// Runs when the analytics screen closes. Ok generates expenses from the cached per-diems.
        /// Any other result returns to the result screen with the same cache key and recomputes
        /// `FillAnalytics` from the category, so the analytics step is offered again on the next
        /// Ok. `CategoryID` is turned back into a string because the result screen takes it that
        /// way and `onDailyAllowanceResultValidate` parses it again.
        /// </summary>
        private void onResultDailyAllowanceAnalyticsValidate(DailyAllowanceExpenseEditAnalyticsViewModel.NavigationResult obj)
        {
            if (obj.Result == ViewModelResult.Ok)
            {
                generateExpensesFromDailyAllowance(TempCache.Pull<List<ExpensePerDiemModel>>(obj.ExpensePerDiemsCacheKey));
                return;
            }

            var parameters = new DailyAllowanceExpenseEditResultViewModel.NavigationParameter
            {
                IsManyDaysDailyAllowance = obj.IsManyDaysDailyAllowance,
                ExpensePerDiemsCacheKey = obj.ExpensePerDiemsCacheKey,
                CategoryID = obj.CategoryID.ToString(),
				FillAnalytics = canFillPerdiemAnalytics(obj.CategoryID)
            };

            ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditResultViewModel,
                        DailyAllowanceExpenseEditResultViewModel.NavigationParameter,
                        DailyAllowanceExpenseEditResultViewModel.NavigationResult>(parameters, onDailyAllowanceResultValidate,
                        context.Platform);
		}

		/// <summary>
		/// Runs after the user picks a category for a pending expense. Cancel only sends an
		/// analytics event and returns, leaving the messenger subscription in place. On Ok, the
		/// pending item is pushed to `TempCache` under a fresh key, so the expense editor can read
		/// it through `ExpensePendingCacheKey`. `DocumentID` is null when the item has no document.
		/// The subscription is dropped only after navigation starts.
		/// </summary>
		private void onExpensePendingCategoryChooserResult(CategoryChooserViewModel.NavigationResult result, ExpensePendingDisplayModel item)
		{
			if(result.Result != ViewModelResult.Ok)
			{
				DC.Resolve<IAnalyticsService>().SendEvent("ExpensePending", new Dictionary<string, string>{{"action", "canceled_by_user"}});
				return;
			}
			var key = context.NewGuid();
			TempCache.Push(key, item);
			var parameters = new ExpenseEditViewModel.NavigationParameter
			{
				CategoryID = result.CategoryID,
				ReportID = report.ID,
				ReportUniqueID = report.UniqueID,
				DocumentID = item.Document?.ID,
				ExpensePendingCacheKey = key
			};
			ShowViewModelForResult<ExpenseEditViewModel,
				ExpenseEditViewModel.NavigationParameter,
				ExpenseEditViewModel.NavigationResult>(parameters, onExpenseEditResult);
			if(categoryChooserToken != null)
				messengerHub.Unsubscribe(categoryChooserToken);
		}

		/// <summary>
		/// Raises change notifications for every bound summary property, then recomputes the total
		/// and the empty-view state. Handlers call it after changing `_expenses` so the header
		/// figures match the list.
		/// </summary>
		private void refreshData()
		{
			RaisePropertyChanged(() => ExpenseCount);
			RaisePropertyChanged(() => ReportAmount);
			RaisePropertyChanged(() => ReportAmountReimbursableText);
            RaisePropertyChanged(() => ShowAmountReimbursable);
            RaisePropertyChanged(() => AdvancePaymentManualCount);
            RaisePropertyChanged(() => ShowAdvancePaymentManual);
            RaisePropertyChanged(() => AdvancePaymentAmountText);
            RaisePropertyChanged(() => ShowAutoAdvancePaymentBalance);
            RaisePropertyChanged(() => AutoAdvancePaymentText);
            RaisePropertyChanged(() => AutoAdvancePaymentBalanceText);
            RaisePropertyChanged(() => AutoAdvancePaymentAmountAfterDeductionText);

            calculTotal(true);
			updateShowEmptyView();
        }
        /// <summary>
        /// A null result is ignored. Result kinds not listed here, such as Cancel, fall through the
        /// switch and change nothing.
        /// </summary>
        private void onExpenseEditResult(ExpenseEditViewModel.NavigationResult result)
        {
            if (result == null)
                return;

            switch (result.Result)
            {
                case ViewModelResult.Ok:
                    onExpenseEditResultOk(result);
                    break;
                case ViewModelResult.Clone:
                    onExpenseEditResultClone(result);
                    break;
                case ViewModelResult.ChangeCategory:
                    onExpenseEditResultChangeCategory(result);
                    break;
                case ViewModelResult.Delete:
                    onExpenseEditResultDelete(result);
                    break;
                case ViewModelResult.EditExpensePerDiem:
                    // The lookup can yield null when the expense is not in the list;
                    // `onEditExpensePerDiem` returns early in that case.
                    var item = _expenses.FirstOrDefault(e => e.ExpenseBase.ID == result.ExpenseID);
                    onEditExpensePerDiem(item);
                    break;
            }
        }

		/// <summary>
		/// Opens the card transaction linker for one expense. The lambda captures `expenseItem`, so
		/// the result handler knows which expense to reopen.
		/// </summary>
		private void onExpenseEditResultLinkTransaction(ExpenseItem expenseItem)
		{
			if (expenseItem is null)
				return;
			var parameters = new CardTransactionLinkerViewModel.NavigationParameter
			{
				DateFormat = dateFormat,
                ExpenseAffectedUserID = connectedUser.ID,
            };
			ShowViewModelForResult<CardTransactionLinkerViewModel, 
				CardTransactionLinkerViewModel.NavigationParameter,
				CardTransactionLinkerViewModel.NavigationResult>(parameters,
					result => onLinkTransactionResult(result, expenseItem));
		}

		/// <summary>
		/// Cancel ends here. Any other result saves the report first, then reopens the expense
		/// editor with the chosen `CardTransactionPaymentDetail`.
		/// </summary>
		private void onLinkTransactionResult(CardTransactionLinkerViewModel.NavigationResult obj, ExpenseItem expenseItem)
		{
			if(obj.Result == ViewModelResult.Cancel)
				return;
			saveReport();

			// Editing is allowed only when the report is editable and its type's
			// `CanModifyExpense` is exactly "YesBoth". `ReportSubmited` depends on `Editable`
			// alone.
			var editExpense = Editable && SelectedReportType.CanModifyExpense == "YesBoth";
			
			var parameters = new ExpenseEditViewModel.NavigationParameter
			{
				ExpenseID = (int)expenseItem.ID,
				ExpenseUniqueID = expenseItem.UniqueID,
				ReportID = report.ID,
				ReportUniqueID = report.UniqueID,
				EditDisabled = !editExpense,
				ReportSubmited = !Editable,
				SyncErrorReport = report.IsSyncError ?? false,
				cardTransactionPaymentDetail = obj.CardTransactionPaymentDetail
			};

			ShowViewModelForResult<ExpenseEditViewModel, 
				ExpenseEditViewModel.NavigationParameter,
				ExpenseEditViewModel.NavigationResult>(parameters, onExpenseEditResult);
		}

        /// <summary>
        /// Removes the deleted expense through `onDeleteExpense(currExp, false)` and shows a toast.
        /// If the ID is not in `_expenses`, nothing happens and no toast appears. On iOS the toast
        /// is marshalled through `RunOnView`; on other platforms it is called directly.
        /// </summary>
        private void onExpenseEditResultDelete(ExpenseEditViewModel.NavigationResult result)
        {
            var currExp = _expenses.FirstOrDefault(e => e.ExpenseBase.ID == result.ExpenseID);
            if (currExp is not null)
			{
                onDeleteExpense(currExp, false);
                if(context.Platform == obsarioPlatform.iOS)
                    RunOnView(() => UserDialogs.Instance.Toast(CoreHelper.MobileStrings("EXPENSE_DELETED")));
                else
                    UserDialogs.Instance.Toast(CoreHelper.MobileStrings("EXPENSE_DELETED"));
            }
        }

		/// <summary>
		/// Restarts the new-expense flow with the cached expense and a list holding "PerDiem". On
		/// Android this runs on a background task after a 500 ms delay; on other platforms it runs
		/// immediately.
		/// </summary>
		private void onExpenseEditResultChangeCategory(ExpenseEditViewModel.NavigationResult result)
		{
			if(context.Platform == obsarioPlatform.Android)
			{
				Task.Run(async () =>
				{
					await Task.Delay(500);
					newExpense(result.ExpenseCacheKey, new List<string>(){"PerDiem"});
				});
			}
			else
			{
				newExpense(result.ExpenseCacheKey, new List<string>(){"PerDiem"});
			}
		}

		/// <summary>
		/// Loads the clone by ID and reads `expenseViews[0]`. If the clone belongs to this report,
		/// it is mapped and inserted at the top of the list. Otherwise only the other report's name
		/// is looked up and `syncOccured` is set. Either way the toast names the report that
		/// received the clone.
		/// </summary>
		private void onExpenseEditResultClone(ExpenseEditViewModel.NavigationResult result)
		{
			var expenseViews = expenseManager.GetExpenseViews(new ExpenseQueryOptions
			{
				IDs = new List<long> { result.ExpenseID },
				IncludeMetadatas = true
				});
			var reportName = report.Name;
			if(expenseViews[0].ReportID == report.ID)
			{
				var displayExpense = mapExpenseDisplayToViewModel(expenseViews[0]);
				_expenses.Insert(0, displayExpense);
				refreshExpenses();
			}
			else
			{
				reportName = reportManager.Get(expenseViews[0].ReportID).Name;
				syncOccured = true;
			}
			refreshData();
			RunOnView(() =>
			{
				UserDialogs.Instance.Toast(string.Format(appManager.Translate("EXPENSE_CLONED"), reportName));
			});
		}

		/// <summary>
		/// Reloads the edited expense and handles three cases. If it moved to another report, it is
		/// removed from the list. If it is new to this list, it is inserted at the top. If it is
		/// already listed, fresh data is mapped onto the existing item in place, so its bound row
		/// updates.
		/// </summary>
		private void onExpenseEditResultOk(ExpenseEditViewModel.NavigationResult result)
		{
			var currExp = _expenses.FirstOrDefault(e => e.ExpenseBase.ID == result.ExpenseID);
			var expenseViews = expenseManager.GetExpenseViews(new ExpenseQueryOptions
			{
				IDs = new List<long> { result.ExpenseID },
				IncludeMetadatas = true
			});

			// Exactly one view is expected. Any other count returns before the list, the totals or
			// the prompts are touched.
			if(expenseViews is null || expenseViews.Count != 1)
				return;

			if(expenseViews[0].ReportID != report.ID)
			{
				// A moved per-diem expense takes with it every listed entry that shares its
				// `ExpensePerDiemID`, not only the edited one.
				if(expenseViews[0].Type == "PerDiem" && currExp != null)
				{
					_expenses.RemoveAll(e => e.ExpensePerDiemID == currExp.ExpensePerDiemID);
				}
				else if(currExp != null)
				{
					_expenses.Remove(currExp);
				}
				refreshExpenses();
				syncOccured = true;
				var reportName = reportManager.Get(expenseViews[0].ReportID)?.Name;

				// When `reportSwitchInitializedByReportEdit` is set, the toast is shown directly;
				// otherwise it goes through `RunOnView`. The text uses "ELEMENT_CHANGED" for the
				// "MissionOrders" master type and puts the target report's name in place of
				// {{name}}.
				if (reportSwitchInitializedByReportEdit)
				{
					UserDialogs.Instance.Toast(appManager.Translate(SelectedReportType?.MasterType == "MissionOrders" ?
						"ELEMENT_CHANGED": "EXPENSE_REPORT_CHANGED").Replace("{{name}}", reportName));
				}
				else
					RunOnView(() => UserDialogs.Instance.Toast(appManager.Translate(SelectedReportType?.MasterType == "MissionOrders" ?
						"ELEMENT_CHANGED": "EXPENSE_REPORT_CHANGED").Replace("{{name}}", reportName)));
			}
			else if(currExp is null)
			{
				var displayExpense = mapExpenseDisplayToViewModel(expenseViews[0]);
				_expenses.Insert(0, displayExpense);
				refreshExpenses();
			}
			else
			{
				CoreMapper.MapToExpenseItem(mapExpenseDisplayToViewModel(expenseViews[0]), currExp);
				currExp.RaiseAllPropertiesChanged();
			}

			// `ModifiedExpenses` lists other expenses changed as a side effect. Those still in
			// this report, other than the edited one, are reloaded. Those with no report or
			// another report are removed below. A null list skips both steps through `?.`.
			var modifiedExpenses = result.ModifiedExpenses
				?.Where(e => e.ExpenseReportID.HasValue
							&& e.ExpenseReportID.Value == report.ID
							&& e.ID != result.ExpenseID)
				.ToList();
			if(modifiedExpenses != null && modifiedExpenses.Any())
			{
				var updatedIds = modifiedExpenses.Select(e => e.ID).Distinct().ToList();
				updateExpensesInfos(updatedIds);
				refreshExpenses();
			}
			var movedExpenses = result.ModifiedExpenses
				?.Where(e => e.ExpenseReportID.HasValue == false || e.ExpenseReportID.Value != report.ID)
				.Select(p => p.ID).ToList();
			if(movedExpenses?.Count > 0)
			{
				_expenses.RemoveAll(p => movedExpenses.Contains(p.ID));
				refreshExpenses();
			}

			refreshData();
			// Milestone prompts: counts 1 and 3 each raise `TutoRequested` once, counts 10, 30 and
			// 90 each ask for a review once, and the `else if` chain allows at most one prompt per
			// call. Each flag is set before the prompt, so it is not repeated. Count 10 is tracked
			// by `IsPleaseComment7Shown`. For example, count 30 with `IsPleaseComment30Shown`
			// false sets that flag and opens the review dialog.
			RunOnView(() =>
			{
				if(AppSettings.ExpenseCount == 1 && AppSettings.IsTutoFirstExpenseShown == false)
				{
					AppSettings.IsTutoFirstExpenseShown = true;
					InvokeOnMainThread(() => TutoRequested?.Invoke(this, new TutoRequestEventArgs {ExpenseCount = 1}));
				}
				else if(AppSettings.ExpenseCount == 3 && AppSettings.IsTutoThirdExpenseShown == false)
				{
					AppSettings.IsTutoThirdExpenseShown = true;
					InvokeOnMainThread(() => TutoRequested?.Invoke(this, new TutoRequestEventArgs { ExpenseCount = 3 }));
				}
				else if(AppSettings.ExpenseCount == 10 && !AppSettings.IsPleaseComment7Shown
						|| AppSettings.ExpenseCount == 30 && !AppSettings.IsPleaseComment30Shown
						|| AppSettings.ExpenseCount == 90 && !AppSettings.IsPleaseComment90Shown)
				{
					if(AppSettings.ExpenseCount == 10)
						AppSettings.IsPleaseComment7Shown = true;
					else if(AppSettings.ExpenseCount == 30)
						AppSettings.IsPleaseComment30Shown = true;
					else if(AppSettings.ExpenseCount == 90)
						AppSettings.IsPleaseComment90Shown = true;

					// The review flow runs in a continuation after a 10 ms delay. Answering yes
					// opens a second dialog; accepting that opens the store and also marks 30 and
					// 90 as shown, so later milestones skip the prompt. Answering no opens contact
					// support with the Advice mail type, after a 500 ms delay on Android.
					Task.Delay(10).ContinueWith(t =>
					{
						UserDialogs.Instance.Confirm(new ConfirmConfig
						{
							CancelText = appManager.Translate("NO"),
							OkText = appManager.Translate("YES"),
							Title = CoreHelper.MobileStrings("REVIEW_APP_V2_TITLE"),
							Message = CoreHelper.MobileStrings("REVIEW_APP_V2_CHOICES_MESSAGE"),
							OnAction = yes =>
							{
								if(yes)
								{
									UserDialogs.Instance.Confirm(new ConfirmConfig
									{
										CancelText = CoreHelper.MobileStrings("REVIEW_APP_V2_LATER"),
										OkText = CoreHelper.MobileStrings("REVIEW_APP_V2"),
										Title = CoreHelper.MobileStrings("REVIEW_APP_TITLE"),
										Message = CoreHelper.MobileStrings("REVIEW_APP_V2_CHOICE_YES_MESSAGE"),
										OnAction = rating =>
										{
											if(rating)
											{
												AppSettings.IsPleaseComment30Shown = true;
												AppSettings.IsPleaseComment90Shown = true;
												CoreHelper.OpenStore();
											}
										}
									});
								}
								else
								{
									var param = new ContactSupportViewModel.NavigationParameter()
									{
										Title = CoreHelper.MobileStrings("CONTACT_US_ITEM_TITLE"),
										Hint = CoreHelper.MobileStrings("REVIEW_APP_V2_CHOICE_NO_MESSAGE"),
										MailObjectType = ContactSupportViewModel.MailObjectType.Advice
									};

									if(context.Platform == obsarioPlatform.Android)
									{
										Task.Run(async () =>
										{
											await Task.Delay(500);
											ShowViewModelForResult<ContactSupportViewModel, ContactSupportViewModel.NavigationParameter, ContactSupportViewModel.NavigationResult>(param, onContactSupportResult);
										});
									}
									else
									{
										ShowViewModelForResult<ContactSupportViewModel, ContactSupportViewModel.NavigationParameter, ContactSupportViewModel.NavigationResult>(param, onContactSupportResult);
									}
								}
							}
						});
					});
				}
			});
		}

		/// <summary>
		/// For each ID, the old entry is removed and a freshly loaded one is appended, so updated
		/// expenses move to the end of `_expenses`. An ID that no longer loads is simply removed.
		/// The caller calls `refreshExpenses` afterwards.
		/// </summary>
		private void updateExpensesInfos(List<long> expenseIds)
		{
			foreach(var expenseId in expenseIds)
			{
				_expenses.RemoveAll(ex => ex.ID == expenseId);
				var expenseViews = expenseManager.GetExpenseViews(new ExpenseQueryOptions { IDs = new List<long> { expenseId } });
				var expenseView = expenseViews.FirstOrDefault();
				if(expenseView != null)
				{
					var itemToBeUpdate = mapExpenseDisplayToViewModel(expenseView);
					_expenses.Add(itemToBeUpdate);
				}
			}
		}

		/// <summary>
		/// Reopens the per-diem editor for an existing expense. An expense without
		/// `ExpensePerDiemID` is ignored. The single per-diem is loaded, wrapped in a list and
		/// pushed under a new GUID key, because the editor reads its input from `TempCache`.
		/// </summary>
		private void onEditExpensePerDiem(ExpenseItem currExp)
		{
			if (currExp is null)
				return;

            if (!currExp.ExpensePerDiemID.HasValue)
				return;

			var cacheID = Guid.NewGuid().ToString();
			var expensePerDiem = new List<ExpensePerDiemModel> { dailyAllowanceManager.GetExpensePerDiem(currExp.ExpensePerDiemID.Value) };
			TempCache.Push(cacheID, expensePerDiem);
			var parameters = new DailyAllowanceExpenseEditViewModel.NavigationParameter
			{
				CategoryID = currExp.CategoryID,
				ReportID = report.ID,
				ReportUniqueID = report.UniqueID,
				ExpensePerDiemsCacheKey = cacheID
			};
			// A null `IsExpensePerDiemManyDays` is treated as false, so the single-day editor
			// opens.
			if(currExp.IsExpensePerDiemManyDays??false)
				ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditManyDaysViewModel, 
					DailyAllowanceExpenseEditViewModel.NavigationParameter,
					DailyAllowanceExpenseEditViewModel.NavigationResult>(parameters, 
						onDailyAllowanceManyDaysEditResult, context.Platform);
			else
				ShowViewModelForResultByPlatform<DailyAllowanceExpenseEditDayViewModel,
					DailyAllowanceExpenseEditViewModel.NavigationParameter,
					DailyAllowanceExpenseEditViewModel.NavigationResult>(parameters, 
						onDailyAllowanceDayEditResult, context.Platform);
		}

		#endregion

		#endregion
    }
}
