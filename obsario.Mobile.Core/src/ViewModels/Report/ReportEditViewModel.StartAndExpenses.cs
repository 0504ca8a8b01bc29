/*
 * Loads an expense report for editing, or creates a new one, and builds the list of its expenses
 * for display. Prepare resets the state for each navigation. StartSafeAsync then reads the
 * currency, date format and report types, loads or creates the report, and turns each expense
 * display model into an ExpenseItem through mapExpenseDisplayToViewModel. It also starts a
 * background task that builds the pending-expense list. addExpense puts the pending-expense menu
 * and a one-time OCR hint in front of expense creation. onExpenseActions builds the action sheet
 * for one expense, whose callbacks lead to delete, clone, move, per-diem edit or transaction
 * linking. saveReport persists only editable reports that are new or renamed, then requests a
 * sync.
 */
using ZendaNoFramework.Core.Extension;
using ZendaNoFramework.Core.Impl;
using ZendaNoFramework.Core.Model;

using MvvmCross.Commands;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Services.CameraServices;
using obsario.Mobile.Core.WebServices;
using obsario.Messages.ExpenseReport;
using obsario.Mobile.Core.ViewModels.Expense;

using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Acr.UserDialogs;
using Humanizer;

using obsario.Manager;
using obsario.Exceptions;
using obsario.Resources;

using obsario.common.Helpers;


namespace obsario.Mobile.Core.ViewModels.Report
{
	public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>
	{
        /// <summary>
        /// Sends the contact-support message as a help email whose subject carries the connected
        /// user's mail. The progress dialog is auto-shown only on iOS and is disposed once the send
        /// ends, whether it succeeded or failed.
        /// </summary>
        private async void onContactSupportResult(ContactSupportViewModel.NavigationResult obj)
        {
            using (UserDialogs.Instance.Progress(new ProgressDialogConfig
            {
                AutoShow = context.Platform == obsarioPlatform.iOS,
                Title = string.Empty
            }))
            {
                try
                {
                    await CoreHelper.SendHelpEmail(
                                       string.Format("[Remarque client] - [{0}]", connectedUser.Mail),
                                       obj.Message,
                                       CoreHelper.MobileStrings("REVIEW_APP_V2_CHOICE_NO_VALIDATION_MESSAGE")
                                   );
                }
                catch (Exception ex)
                {
                    // Errors go to the shared handler rather than propagating, because an async
                    // void method has no caller that could observe them.
                    ex.HandleException();
                }
            }
        }

		/// <summary>
		/// Loading starts true so the view shows a loading state until StartSafeAsync clears it.
		/// Registering Name for validation lets SaveValidationState snapshot it later.
		/// </summary>
		public ReportEditViewModel()
		{
			currency = "";
			_Loading = true;
			initialReportName = string.Empty;
			
			colors = new List<string>
			{
				"#2ecc71",
				"#9b59b6",
				"#34495e",
				"#2980b9",
				"#f1c40f",
				"#8e44ad",
				"#e74c3c",
				"#16a085",
				"#27ae60",
				"#3498db"
			};
			// The per-diem color map starts empty on each new instance.
			perDiemColors = new Dictionary<int, string>();

			AddValidationFor(()=> Name);
		}

		/// <summary>
		/// Clears everything StartSafeAsync fills, so a reused instance does not show the previous
		/// report's expenses, status, detail or type. loadingPending stays true until the
		/// background pending-expense task ends, which blocks addExpense until then.
		/// </summary>
		public override void Prepare()
		{
            ShowNewMenu = false;
			ShowEmptyView = false;
			Loading = true;
			syncOccured = false;
			loadingPending = true;
			initialReportName = string.Empty;
			_expensesOc = new ObservableCollection<ExpenseItem>();
			_expenses = new List<ExpenseItem>();
			_selectedStatus = null;
			_detail = null;
			_selectedReportType = null;
			_AdvancePaymentManualCount = null;
			Title = appManager.Translate("EXPENSE_REPORT");
		}

		protected override void StartSafeAsync()
		{
            // First throws if the user's currency ID or date format ID is absent from the app
            // manager's lists, which would abort the start.
            currency = appManager.Devises.First(d => d.ID == connectedUser.DeviseID).Sigle;
            ReportTypes = new ObservableCollection<ExpenseReportTypeModel>(reportManager.GetReportTypes(true));
			dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);

			// A null parameter or an ID of 0 means a new report. Its type ID comes from the
			// parameter, or 0 when there is no parameter, and it starts with no known categories.
			if (Param == null || Param.ID == 0)
			{
                report = reportManager.CreateReport(connectedUser.ID, availableAccountService.GetRealUser()?.UserID, connectedUser.CompanyID ?? 0, (Param == null ? 0 : Param.ReportTypeID), false);
				categs = new List<ExpenseCategoryModel>();
			}
			else
			{
				this.report = reportManager.Get((int)Param.ID);
				// A missing or soft-deleted report (Deleted set) ends navigation with
				// ViewModelResult.No and the requested ID, skipping everything below.
				if (this.report == null || this.report.Deleted != null)
				{
					ReturnResult(new NavigationResult { ReportID = (int)Param.ID, Result = ViewModelResult.No });
					return;
				}
				var expenses = this.expenseManager.GetExpenseViews(new ExpenseQueryOptions { ReportID = this.report.ID, IncludeMetadatas=true }
                );
				// Categories for the distinct category IDs are fetched before mapping.
				// mapExpenseDisplayToViewModel looks names up in categs and fetches any missing
				// ones one at a time.
				this.categs = this.categoryManager.GetCategories(expenses.Select(e => (int?)e.CategoryID).Distinct()
                );
				this._expenses.Clear();
				_expenses.AddRange(expenses.Select(mapExpenseDisplayToViewModel));
				refreshExpenses();
				loadDetails();
			}

			// updateStatuses reads the report's current status, so it must run after both branches
			// have set report.
			updateStatuses();

			// GetReportTypes(true) may leave out the report's own type. In that case the type is
			// fetched and appended so SelectedReportType can still be bound to it.
			var type = this._ReportTypes.FirstOrDefault(s => s.ID == report.ExpenseReportTypeID);
			if (type == null)
			{
				type = this.reportManager.GetReportType(report.ExpenseReportTypeID
                );
				this._ReportTypes.Add(type);
			}
			SelectedReportType = type;

			Title = report.Name;
			// saveReport compares Name against this value to detect a rename.
			initialReportName = report.Name;

			// A new report whose type auto-creates expenses is saved at once, so the expenses made
			// by the save can be read back under the new report ID. If the report is not editable,
			// saveReport returns early, the ID stays 0 and the list stays empty.
			if (SelectedReportType.WillCreateAutoExpense && report.ID == 0)
			{
				saveReport();
				var expenses = this.expenseManager.GetExpenseViews(new ExpenseQueryOptions { ReportID = this.report.ID }
                );
				this.categs = this.categoryManager.GetCategories(expenses.Select(e => (int?)e.CategoryID).Distinct()
                );
				this._expenses.Clear();
				_expenses.AddRange(expenses.Select(mapExpenseDisplayToViewModel));
				refreshExpenses();
				loadDetails();
			}

			updateShowStatusAction();
			updateShowEmptyView();
			// Passing false skips the advance-payment tutorial during start.
			calculTotal(false);
			// The task is not awaited, so Loading turns false while pending expenses may still be
			// loading. addExpense checks loadingPending, which is cleared only at the end of this
			// task.
			Task.Run(async () =>
			{
				// When no pending-expense document exists for the user, a manual sync is awaited
				// before the list is read.
				if (expensePendingManager.DocumentDoesNotExist(connectedUser.ID))
				{
					await DC.Resolve<SyncHandler>().RequestManualSync();
				}

				var expensePendings = expensePendingManager.GetListByUser(connectedUser.ID);

				var pendings = new ObservableCollection<ExpensePendingItem>();
				var textColor = DC.Resolve<IPlatformInfoService>().TextColor;

				foreach (var expensePending in expensePendings)
				{
					var expensePendingItem = new ExpensePendingItem
					{
						Source = expensePending,
						ID = expensePending.ID,
						CreationDate = StringHelper.CapitalizeFirstLetter(expensePending.CreationDate.ToString(dateFormat.Format)),
						Date = expensePending.Date.HasValue ? StringHelper.CapitalizeFirstLetter(expensePending.Date.Value.ToString(dateFormat.FormatLong)) : null,
						Description = expensePending.Description,
						Amount = expensePending.AmountTTC != null ? context.FormatAmount(
							connectedUser.CurrencyBeforeAmount,
							expensePending.AmountTTC,
							expensePending.Devise.Sigle,
							false,
							"Default",
							"0.00") : "-",
						IconGlyph = CoreHelper.GetCategoryTypeIcon(expensePending.CategType),
						IconTextColor = textColor
					};

					var item = expensePendingItem;
					// Taps are ignored while the item's receipt is loading. Otherwise the tap
					// closes the new menu and shows categories for this pending expense.
					item.Open = new MvxCommand(() =>
					{
						if (item.ReceiptLoading) return;
						ShowNewMenu = false;
						showCategoriesForExpensePendingAsync(expensePending);
					});

					pendings.Add(item);
				}

				ExpensePendings = pendings;
				// The count is read from the backing field that the ExpensePendings setter fills.
				ExpensePendingCount = _expensePendings.Count;

				// The pending-expense tutorial runs once, on the main thread. It shows only if it
				// has not been shown yet, the pending section is visible and the report is
				// editable. The flag is set before the event is raised.
				if (pendings.Any())
				{
					RunOnView(() =>
					{
						InvokeOnMainThread(() =>
						{
							if (AppSettings.IsTutoExpensePendingsShow || !ShowExpensePending || !Editable)
							{
								return;
							}
							AppSettings.IsTutoExpensePendingsShow = true;
							TutoRequested?.Invoke(this, new TutoRequestEventArgs { IsTutoExpensePending = true });
						});
					});
				}

				ExpensePendings = pendings;
				ExpensePendingCount = _expensePendings.Count;
				// Cleared last, so addExpense proceeds only once ExpensePendings holds the
				// finished list.
				loadingPending = false;
			});


			// The validation snapshot is taken after the report and its type are loaded.
			SaveValidationState();

			var categories = this.categoryManager.GetCategories(this.SelectedReportType.ID, 0);
			// Only the first activated category of type "Km" and of type "PerDiem" for the
			// selected report type is kept; each is null when none is activated.
			kmCat = categories.FirstOrDefault(c => c.Type== "Km" && c.Activated);
			perDiemCat = categories.FirstOrDefault(c => c.Type == "PerDiem" && c.Activated);
	
			AdvancePaymentManualTimeoutAffected = advancePaymentManager.GetAdvancePaymentManualTimeoutAffected(report.ID);
			AdvancePaymentManualTimeoutTotal = advancePaymentManager.GetAdvancePaymentManualTimeoutTotal();
		    Loading = false;
		}

		/// <summary>
		/// Offers a single-page or multi-page receipt capture for the current report; cancel does
		/// nothing.
		/// </summary>
		private void showOcrPictureChoices()
		{

			var actions = new List<ActionSheetOption>
			{
				new ActionSheetOption(MobileStrings.NEW_SIMPLE_RECEIPT, () =>
				{
					addExpenseFromOcr(report);
				}),
				new ActionSheetOption(MobileStrings.NEW_MULTI_PAGE_RECEIPT, () =>
				{
					addExpenseFromOcr(report, true);
				})
			};

			UserDialogs.Instance.ActionSheet(new ActionSheetConfig
			{
				Title = MobileStrings.RECEIPT_FROM_CAMERA,
				Cancel = new ActionSheetOption(obsarioApp.CANCEL),
				Options = actions
			});
		}

		/// <summary>
		/// An existing status collection is cleared and refilled rather than replaced, so bindings
		/// to the same instance see the change. Each status gets its display text, flagged when it
		/// matches the report's current status.
		/// </summary>
		private void updateStatuses()
		{
			var status = appManager.GetStatus();
			var actualStatus = report.GetActualStatus();

			if (_status != null)
			{
				_status.Clear();
			}
			else 
			{
				_status = new ObservableCollection<StatusModel>();
			}

			status.ForEach(s =>
			{
				_status.Add(s);
				s.StatusDisplay = GetStatusDisplay(s,s.Code == actualStatus);
			});
			// First throws if the report's current status code is not among the statuses returned
			// by the app manager.
			_selectedStatus = _status.First(s => s.Code == actualStatus);
		}

		/// <summary>
		/// Only the current status with code BillToClient can show a different label. When the
		/// navigation parameter's display name differs from the translation, that name is used
		/// instead.
		/// </summary>
		private string GetStatusDisplay(StatusModel status, bool isCurrentStatus)
		{
			var statusDisplay = appManager.Translate(status.TradCode);

			if (isCurrentStatus && status.Code == StatusCode.BillToClient && statusDisplay != Param.CurrentReportDisplayStatusName)
			{
				return Param.CurrentReportDisplayStatusName;
			}

			return statusDisplay;
		}

		private void loadDetails()
		{
			// Only the first detail row for the report is kept; Detail is null when there is none.
			Detail = expenseManager.GetReportDetails(report.ID).FirstOrDefault();
		}

		/// <summary>
		/// Only saved reports (ID above 0) are looked up, to read the manual advance-payment count
		/// and the company currency ID. Unsaved or unmatched reports get a count of 0 and leave
		/// companyDeviseID unchanged.
		/// </summary>
		private void calculTotal(bool doTuto = true)
		{
		    ReportDisplayModel reportDisplayModel = null;
		    if (report.ID > 0)
		    {
                reportDisplayModel = DC.Resolve<IReportManager>().GetModels(new ExpenseReportQueryOptions
                {
                    ID = report.ID,
                    ReportMasterType = SelectedReportType.MasterType
                }).FirstOrDefault();
            }

		    if (reportDisplayModel != null)
		    {
                AdvancePaymentManualCount = reportDisplayModel.AdvanceManualsCount;
                companyDeviseID = reportDisplayModel.CompanyDeviseID;
            } else
            {
                AdvancePaymentManualCount = 0;
            }


			if (doTuto)
			{
				tutoAdvancePayment();
			}
		}

		/// <summary>
		/// Does nothing while pending expenses are loading. With the new menu open, a plain call
		/// only closes it, while forceExpense closes it and goes on.
		/// </summary>
		private void addExpense(bool forceExpense = false)
		{
			if (loadingPending)
			{
				return;
			}
			if (ShowNewMenu)
			{
				ShowNewMenu = false;
				if (!forceExpense)
				{
					return;
				}
			}

			// Stops here when the archiving information does not validate; the close action is
			// passed to the validator.
			if (!CoreHelper.ValidateArchivingInfos(() => Close(this)))
			{
				return;
			}

			// With pending expenses and no force, each item gets a Delete command behind a
			// confirmation. Confirming deletes the item, requests a sync, removes it from the
			// list, updates the count and closes the menu once the list is empty. Receipts load
			// without being awaited, and the menu opens instead of a new expense.
			if (!forceExpense && ExpensePendings.Any())
			{
				foreach (var item in ExpensePendings)
				{
					item.Delete = new MvxCommand(() =>
					{
						UserDialogs.Instance.Confirm(new ConfirmConfig
						{
							Title = appManager.Translate("DELETE"),
							Message = appManager.Translate("EXPENSE_PENDING_DELETE_INFO"),
							CancelText = appManager.Translate("NO"),
							OkText = appManager.Translate("YES"),
							OnAction = (v) =>
							{
								if (!v)
								{
									return;
								}
								expensePendingManager.Delete(new ExpensePendingIDModel { ID = item.ID });
								RequestSync();
								ExpensePendings.Remove(item);
								RaisePropertyChanged(() => ExpensePendings);
								ExpensePendingCount = ExpensePendings.Count;
								if (!ExpensePendings.Any())
								{
									ShowNewMenu = false;
								}
							}
						});
					});

					// Notifies bound views, because the command was replaced after the item was
					// created.
					item.RaisePropertyChanged(() => item.Delete);
				}

				ExpensePendingItem.LoadReceipts(ExpensePendings.ToList()).ConfigureAwait(false);

				ShowNewMenu = true;
				return;
			}

			// The OCR hint is shown once. OK leads to newExpense, and cancel creates nothing.
			if (AppSettings.OcrEnabled && !AppSettings.IsOcrHintStadardExpenseShown)
			{
				AppSettings.IsOcrHintStadardExpenseShown = true;
				UserDialogs.Instance.Confirm(new ConfirmConfig
				{
					CancelText = appManager.Translate("CANCEL"),
					OkText = appManager.Translate("OK"),
					Message = CoreHelper.MobileStrings("OCR_ADD_STANDARD_EXPENSE_HINT"),
					OnAction = r =>
					{
						if (r)
						{
							newExpense();
						}
					}
				});
				return;
			}

			newExpense();
		}

		/// <summary>
		/// Categories not yet in categs are fetched and added, so the First lookup below always
		/// finds them. Line1 is the reference plus, for categorized expenses, either the translated
		/// multiple-expense text with the child count, or the description. When the description is
		/// empty, the translated category name is used instead.
		/// </summary>
		private ExpenseItem mapExpenseDisplayToViewModel(ExpenseDisplayModel e)
		{
			if (categs.All(c => c.ID != e.CategoryID) && e.CategoryID > 0)
			{
				categs.Add(categoryManager.GetCategory(e.CategoryID));
			}

			var description = e.Reference;

			if (e.CategoryID > 0)
			{
				if (e.Childs.Any())
				{
					description += " - " + appManager.Translate("EXPENSE_MULTIPLE").Replace("{{count}}", e.Childs.Count.ToString());
				}
				else
				{
					description += " - " + (string.IsNullOrEmpty(e.Description) ? appManager.Translate(categs.First(c => c.ID == e.CategoryID).TradCode) : e.Description);
				}
			}

			var textColor = DC.Resolve<IPlatformInfoService>().TextColor;

			// Reference drops the first character and parses the rest, so "X42" gives 42. The
			// amount turns to the success color when negative. IsBlocking is set by blocking
			// occurrences or limits. The receipt is shown in the success color only when probating
			// is done and the current user has probating archiving.
			return new ExpenseItem
			{
				Date = e.Date.HasValue ? StringHelper.CapitalizeFirstLetter(e.Date.Value.ToString(dateFormat.FormatLong)) : null,
				IconBgColor = e.IconBgColor,
				IconGlyph = e.IconGlyph,
				IconTextColor = e.IconTextColor,
				IsIncomplete = e.IsIncomplete,
                ShowPerDiemLabel = e.ExpensePerDiemID.HasValue && e.PerDiemLabel != null ,
                PerDiemLabelColor = getPerDiemLabelColor(e.ExpensePerDiemID),
                IsExpensePerDiemManyDays = e.IsExpensePerDiemManyDays,
                PerDiemLabel = e.PerDiemLabel,
                ExpensePerDiemID = e.ExpensePerDiemID ,
                Line1 = description,
				ID = e.ID,
				UniqueID = e.UniqueID,
				Amount = context.FormatAmount(
					connectedUser.CurrencyBeforeAmount,
					e.AmountTTC,
					e.Currency,
					false,
					"Default",
					"0.00"),
				AmountColor = e.AmountTTC < 0 ? CoreHelper.ColorSuccess : textColor,
				ReimbursableAmount = appManager.Translate("EXPENSE_AMOUNT_REIMBURSED") + " : " + context.FormatAmount(
					connectedUser.CurrencyBeforeAmount,
					e.AmountReimbursed,
					e.Currency,
					false,
					"Default",
					"0.00"),
				IsAlert = e.Alerts.Count > 0,
				IsClone = e.AlertCloneExpenseID != null,
				IsBlocking = (e.BlockingOccurences.Count > 0 || e.Limits.Count > 0),
				IsRefacturable = e.IsRebillable,
				IsNonRemboursable = !e.IsReimbursable,
				IsOBSARIOCardPayment = e.IsOBSARIOCardPayment,
				IsReceipt = e.ReceiptCount > 0,
				IsComment = !string.IsNullOrEmpty(e.Comment),
				IsRejected = e.IsRejected,
				IsDistanceAlert = e.MileageGoogleMapsDistanceDiff != null,
				IsVehicleStatusAlert = !string.IsNullOrEmpty(e.AlertVehicleStatus),
				ChildsCount = e.Childs.Count,
				CategoryID = e.CategoryID,
                OnActions = onExpenseActions,
                Reference = Int32.Parse(e.Reference.Substring(1)),
				ReceiptColor = e.ReceiptProbatingDone && CoreHelper.Context.Me.ProbatingArchiving ? CoreHelper.ColorSuccess : CoreHelper.ColorGray,
				IsPreApprouvedByExpense = e.ExpensePreApprovedByExpenseID != null,
				PreApprouvedByExpense = e.ExpensePreApprovedByExpenseID != null ? MobileStrings.EXPENSE_LINKED_TO_MISSION_ORDER_EXPENSE_SHORT : string.Empty,
				HasAssociatedTransaction = e.HasAssociatedTransaction,
				ExpenseBase = e,
				IsSplittedExpense = e.IsSplittedExpense
			};
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this returns false when the report is not editable,
		/// or when it already exists and its name is unchanged. An editable new report with ID 0 is
		/// always saved. After saving, AutoCreatedExpenses is cleared, the saved name is recorded
		/// and a sync is requested.
		/// </summary>
		private bool saveReport()
		{
			if (!isEditable || initialReportName == Name && report.ID != 0)
			{
				return false;
			}

			reportManager.Save(report);
			report.AutoCreatedExpenses = null;
			initialReportName = report.Name;

			RequestSync();

			return true;
		}

		private void updateShowEmptyView()
		{
			// The empty view appears only when there are no expenses and the new menu is closed.
			ShowEmptyView = (_expenses == null || _expenses.Count == 0) && !ShowNewMenu;
		}


		/// <summary>
		/// A report that is not editable shows a danger toast, whose wording depends on whether the
		/// type is MissionOrders. An expense generated by a per-diem is confirmed with the number
		/// of expenses in that allowance. An ordinary expense skips confirmation when
		/// showConfirmToast is false, and then deleteExpense receives false.
		/// </summary>
		private void onDeleteExpense(ExpenseItem expense, bool showConfirmToast = true)
		{
		    try
		    {
                if (!Editable)
                {
                    UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(SelectedReportType?.MasterType == "MissionOrders" ? "EXPENSE_DISABLED_SUBMITTED_ELEMENT" : "EXPENSE_DISABLED_SUBMITTED"))
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                        Duration = ToastConfig.DefaultDuration
                    });
                }
                else if (expense.ExpenseBase.ExpensePerDiemExpenseID.HasValue)
                {
                    if (showConfirmToast)
                    {

                        // The count goes into the message, and "<br />" is turned into a newline
                        // for the dialog.
                        var count = dailyAllowanceManager.CountExpenses(expense.ExpenseBase.ExpensePerDiemExpenseID.Value);

                        UserDialogs.Instance.Confirm(new ConfirmConfig
                        {
                            CancelText = appManager.Translate("CANCEL"),
                            OkText = appManager.Translate("DELETE"),
                            Message = appManager.Translate("DAILY_ALLOWANCE_EXPENSE_DELETE_MESSAGE")
                                                    .Replace("{{date}}", expense.Date)
                                                    .Replace("{{description}}", expense.Line1)
                                                    .Replace("{{count}}", count.ToString())
                                                    .Replace("<br />", "\n"),
                            OnAction = r =>
                            {
                                if (r)
                                {
                                    deleteExpense(expense, true);
                                }
                            }
                        });
                    } else
                    {
                        deleteExpense(expense, true);
                    }
                }
                else if (showConfirmToast)
                {
                    UserDialogs.Instance.Confirm(new ConfirmConfig
                    {
                        CancelText = appManager.Translate("CANCEL"),
                        OkText = appManager.Translate("DELETE"),
                        Message = appManager.Translate("EXPENSE_DELETE_MESSAGE")
                                                    .Replace("{{name}}", expense.Line1)
                                                    .Replace("{{report}}", Name),
                        OnAction = r =>
                        {
                            if (r)
                            {
                                deleteExpense(expense, true);
                            }
                        }
                    });
                }
                else
                {
                    deleteExpense(expense, false);
                }
            }
            catch(Exception e) {
                // obsarioException is handled without LogSelf. Any other exception is logged
                // first, then handled the same way.
                if (!(e is obsarioException)) LogSelf();
                CoreHelper.HandleException(e);
            }
		}

		/// <summary>
		/// Each optional action stays null unless it is allowed. Delete needs CanDeleteExpense to
		/// be true, and an auto-created expense also needs its category to allow deletion. Moving
		/// to another category or report needs CanModifyExpense to equal YesBoth. Clone is always
		/// passed.
		/// </summary>
		private async Task onExpenseActions(ExpenseItem expense)
		{
			Action deleteAction = null;

			if (SelectedReportType.CanDeleteExpense == true)
			{
				if (expense.ExpenseBase.AutoCreated != true || expense.ExpenseBase.CategAutoCreatedExpenseAllowDelete == true)
				{
					// The report is saved while the sheet is being built, before the user picks
					// delete.
					saveReport();
					deleteAction = () =>
					{
						onDeleteExpense(expense);
					};
				}
			}

			Action categoryAction = null;
			Action reportAction = null;


			if (SelectedReportType.CanModifyExpense == CanModifyExpenses.YesBoth.ToString())
			{
				if (expense.ExpenseBase.AutoCreated != true || expense.ExpenseBase.CategAutoCreatedExpenseAllowDelete == true)
				{
					categoryAction = () =>
					{
						onExpenseEditResult(false, expense, true);
					};
					reportAction = () =>
					{
						onExpenseEditResult(true, expense, true);
					};
				}
			}

            Action editPerDiemAction = null;
            if(expense.ExpensePerDiemID.HasValue)
            {
                // Only multi-day per-diem expenses get an edit action. The expense model is loaded
                // now to supply its PerDiemID to the selection screen.
                if (expense.IsExpensePerDiemManyDays == true)
                {
                    var expenseModel = expenseManager.GetExpense(expense.ID);
                    editPerDiemAction = () =>
                    {
                        DC.Resolve<NavigationService>().NavigateAsync<DailyAllowanceSelectionViewModel, DailyAllowanceSelectionViewModel.NavigationParameter, DailyAllowanceSelectionViewModel.AllowanceDelete>(new DailyAllowanceSelectionViewModel.NavigationParameter
                        {
                            ExpenseReportID = report.ID,
                            ExpenseReportTypeID = report.ExpenseReportTypeID,
                            ExpenseTypeMasterType = SelectedReportType.MasterType,
                            PerDiemID = expenseModel.PerDiemID,
                            PerDiemExpenseID = expense.ExpenseBase.ExpensePerDiemExpenseID.Value
                        }, onDailyAllowanceEditResult);
                    };
                }
            }

            Action showLinkTransactionAction = null;

            // Transaction linking is offered only for expenses that are not child split expenses,
            // and only when the user has an activated card.
            if (!expense.ExpenseBase.ExpenseModel.IsChildSplitExpense)
            {
                if (await issuedCardManager.HasAnyCardAlreadyActivatedAsync(connectedUser.ID))
                {
                    showLinkTransactionAction = () =>
                    {
                        onLinkTransaction(expense);
                    };
                }
            }

            CoreHelper.ShowExpenseActions(new ExpenseActionConfiguration.Builder()
                    .WithExpenseId(expense.ID)
                    .WithShowValidate(false)
                    .WithDeleteCallback(deleteAction)
                    .WithCloneCallback(() =>
                    {
                        onExpenseEditResult(true, expense, false);
                    })
                    .WithCategChangeCallback(categoryAction)
                    .WithReportChangeCallback(reportAction)
                    .WithReportMasterType(SelectedReportType.MasterType)
                    .WithEditPerDiemCallback(editPerDiemAction)
                    .WithLinkTransaction(showLinkTransactionAction)
                    .Build()
            );
        }

        /// <summary>
        /// The ExpenseItem is found in _expenses by ID and passed on even when no match makes it
        /// null.
        /// </summary>
        private void onLinkTransaction(ExpenseItem expenseItem)
        {
            var expense = this._expenses.FirstOrDefault(e => e.ExpenseBase.ID == expenseItem.ID);

            onExpenseEditResultLinkTransaction(expense);
        }
    }
}
