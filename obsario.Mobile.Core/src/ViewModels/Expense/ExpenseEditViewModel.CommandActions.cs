/*
 * Command handlers for the expense edit screen, working on the shared expense, categ and
 * reportType fields and reporting outcomes to the caller through ReturnResult with a
 * NavigationResult. Category change, clone and delete all end by returning a result, for category
 * change with the expense parked in TempCache under a fresh key. A report switch only records
 * switchReportId and reportChanged for later use. Most handlers first check Editable or per-diem
 * linkage and stop with a toast or alert. The updatePerDiem and updateVehiculeID helpers rewrite
 * per-diem deductions and overnights and vehicle links on a model according to the current rule
 * and category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Mobile.Core.Analytics;
using Newtonsoft.Json;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Mobile.Core.Extensions;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationModels;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Provider;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Expense
{
	public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
	{
		#region Commands action

		/// <summary>
		/// Rebuilds the model's per-diem deductions and overnights from the screen's optional
		/// variables. The rule is read from the edited expense's ExpensePerDiemType, not from the
		/// argument.
		/// </summary>
		private void updatePerDiem(ExpenseModel expenseModel)
		{
			// Both lists are emptied before refilling, so repeated calls replace entries instead
			// of piling up duplicates.
			expenseModel.ExpensePerDiemExpense.Deductions.Clear();
			expenseModel.ExpensePerDiemExpense.Overnights.Clear();

			switch (expense.ExpensePerDiemType)
			{
				// Calendar-day variables are grouped. Each activated one contributes the amount
				// whose PerDiemPlaceID equals its selected place, and First throws if no amount
				// matches that place.
				case "CalendarDayRule":
					expenseModel.ExpensePerDiemExpense.Deductions.AddRange(
						PerDiemOptionalGroupedVariables.Where(v => v.IsActivated && v.Type == "Deduction")
									   .Select(v => v.ExpensePerDiemVariableAmounts.First(a => a.PerDiemAmount.PerDiemPlaceID == v.SelectedPlace.PerDiemPlaceID)));
					expenseModel.ExpensePerDiemExpense.Overnights.AddRange(
						PerDiemOptionalGroupedVariables.Where(v => v.IsActivated && v.Type == "Overnight")
									   .Select(v => v.ExpensePerDiemVariableAmounts.First(a => a.PerDiemAmount.PerDiemPlaceID == v.SelectedPlace.PerDiemPlaceID)));
					break;
				case "TwentyFourHoursRule":
					var deductions = PerDiemOptionalVariables.Where(v => isOfVariableType(v, "Deduction"))
															 .Select(v => v.ExpensePerDiemVariableAmount);
					var overnights = PerDiemOptionalVariables.Where(v => isOfVariableType(v, "Overnight"))
															 .Select(v => v.ExpensePerDiemVariableAmount);
					expenseModel.ExpensePerDiemExpense.Deductions.AddRange(deductions);
					expenseModel.ExpensePerDiemExpense.Overnights.AddRange(overnights);
					break;
				// Any other rule takes each activated variable's single amount, split by the Type
				// of its PerDiemVariable.
				default:
					expenseModel.ExpensePerDiemExpense.Deductions.AddRange(
						PerDiemOptionalVariables.Where(v => v.IsActivated && v.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction")
												.Select(v => v.ExpensePerDiemVariableAmount));
					expenseModel.ExpensePerDiemExpense.Overnights.AddRange(
						PerDiemOptionalVariables.Where(v => v.IsActivated && v.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight")
												.Select(v => v.ExpensePerDiemVariableAmount));
					break;
			}
		}

		/// <summary>
		/// Keeps only the vehicle link that fits the category: Km keeps MileageVehiculeID, Fuel
		/// keeps FuelVehiculeID, other types clear both. For example, a Fuel category on an expense
		/// holding all three IDs leaves only FuelVehiculeID set.
		/// </summary>
		private void updateVehiculeID(ExpenseModel exp)
		{
			// On force ici la liaison vehicule a null
			// comme ca on a pas un message d'alerte avant
			// le changement de catégorie
			if ((categ != null) && (categ.Type == "Km"))
			{
				exp.AxeVehiculeID = null;
				exp.FuelVehiculeID = null;
			}
			else if ((categ != null) && (categ.Type == "Fuel"))
			{
				exp.AxeVehiculeID = null;
				exp.MileageVehiculeID = null;
			}
			else
			{
				exp.FuelVehiculeID = null;
				exp.MileageVehiculeID = null;
				// AxeVehiculeID survives only if the category has an axe status with the
				// vehicle-specific code. With no category at all it is left untouched.
				if (categ != null)
				{
					if (!categ.AxeStatus.Any(st => st.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule"))
						exp.AxeVehiculeID = null;
				}
			}
		}

		private void onReportChange()
		{
			if (!Editable)
			{
				UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_DISABLED_SUBMITTED")) { BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger), Duration = ToastConfig.DefaultDuration });
				return;
			}

			if (expense.IsChildSplitExpense)
			{
				UserDialogs.Instance.Alert(new AlertConfig
				{
					Title = MobileStrings.EXPENSE_SWITCH_REPORT_ON_SPLIT_CHILDREN_NOT_AVAILABLE_TITLE,
					Message = MobileStrings.EXPENSE_SWITCH_REPORT_ON_SPLIT_CHILDREN_NOT_AVAILABLE_MESSAGE
				});
				return;
			}


			// Candidate reports are those with status 10, of the same master type and the same
			// report type as the expense.
			var editableReports = reportManager.GetModels(new ExpenseReportQueryOptions
			{
				Status = new List<int> { 10 },
				ReportMasterType = reportType.MasterType
			}).Where(r => r.ExpenseReportTypeID == expense.ExpenseReportTypeID).ToList();

			// The expense's own report is removed so the sheet never offers a switch to where it
			// already is.
			var currentReport = editableReports.FirstOrDefault(r => r.ID == expense.ExpenseReportID);
			if (currentReport != null)
				editableReports.Remove(currentReport);

			if (!editableReports.Any())
			{
				// Mission-order reports use element wording for both the empty message and the
				// sheet title.
				string nothingKey = reportType.MasterType == "MissionOrders" ? "EXPENSE_SWITCH_REPORT_NO_ELEMENT" : "EXPENSE_SWITCH_REPORT_NO_REPORT";
				UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(nothingKey))
				{
					BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
					Duration = ToastConfig.DefaultDuration
				});

				return;
			}

			UserDialogs.Instance.ActionSheet(
				new ActionSheetConfig
				{
					Title = appManager.Translate(reportType.MasterType == "MissionOrders" ? "EXPENSE_SWITCH_ELEMENT" : "EXPENSE_SWITCH_REPORT"),
					Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
					Options = editableReports.Select(r => new ActionSheetOption($"{r.Name} - {context.FormatAmount(connectedUser, r.AmountTTC, r.Currency)} ({r.ExpensesCount})", () => { switchReport((int)r.ID, r.Name); })).ToList()
				}
			);
		}

		/// <summary>
		/// Runs from the action sheet callback. It only records the chosen report and raises
		/// reportChanged, and nothing is moved or saved here.
		/// </summary>
		private void switchReport(int reportID, string reportName)
		{
			switchReportId = reportID;
			//Execute on the UI thread because the click comes from the native UserDialog
			RunOnView(() =>
			{
				UserDialogs.Instance.Toast(appManager.Translate("EXPENSE_REPORT") + " : " + reportName + "\n" + appManager.Translate("VALIDATE_TO_APPLY_CHANGE"));
			});

			reportChanged = true;
		}

		private void onCategChange()
		{
			// Per-diem-generated expenses are refused before the Editable check, so they get the
			// explanatory alert even when read-only.
			if (expense.ExpensePerDiemExpenseID.HasValue)
			{
				RunOnView(() =>
				{
					UserDialogs.Instance.Alert(new AlertConfig
					{
						Title = appManager.Translate("INFORMATION"),
						Message = appManager.Translate("EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM").Replace("{{perDiem}}", appManager.Translate("DAILY_ALLOWANCE"))
					});
				});
				return;
			}

			if (!Editable)
			{
				UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_DISABLED_SUBMITTED")) { BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger), Duration = ToastConfig.DefaultDuration });
				return;
			}

			// updateModel is applied to expense before caching, so the object handed to the
			// category screen has passed through it.
			updateModel(expense);

			// A new GUID per call gives each hand-off its own cache slot. The caller finds the
			// expense again through ExpenseCacheKey.
			string cacheKey = Guid.NewGuid().ToString();
			TempCache.Push(cacheKey, expense);

			ReturnResult(new NavigationResult
			{
				Result = ViewModelResult.ChangeCategory,
				ExpenseCacheKey = cacheKey
			});
		}

		private void onLinkTransaction()
		{
			// The drawer is created lazily on first use and reused afterwards.
			if (CardTransactionlinkDrawer == null)
			{
				createTransactionLinkDrawer();
			}

			CardTransactionlinkDrawer.OpenLinker.Execute(null);
		}

		private void onClone()
		{
			// The guards run in order: Detail category, per-diem expense, unsaved expense (ID 0),
			// then validation errors. The first one that applies stops the clone.
			if (categ?.Type == "Detail")
			{
				RunOnView(() =>
				{
					UserDialogs.Instance.Alert(new AlertConfig
					{
						Title = appManager.Translate("INFORMATION"),
						Message = appManager.Translate("EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM").Replace("{{perDiem}}", missionOrderSingularName)
					});
				});
				return;
			}
			if (expense.ExpensePerDiemExpenseID.HasValue)
			{
				RunOnView(() =>
				{
					UserDialogs.Instance.Alert(new AlertConfig
					{
						Title = appManager.Translate("INFORMATION"),
						Message = appManager.Translate("EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM").Replace("{{perDiem}}", appManager.Translate("DAILY_ALLOWANCE"))
					});
				});
				return;
			}

			if (expense.ID == 0)
			{
				UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_CANNOT_CLONE_UNSAVED")) { BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger), Duration = ToastConfig.DefaultDuration });
				return;
			}

			EnableValidation();
			// EnableValidation runs first so AllErrors reflects the current input before it is
			// checked.
			if (AllErrors.HasAnyRealError())
			{
				return;
			}

			// Same report filter as a report switch, plus report types that allow expense
			// creation. A null flag counts as allowed.
			var editableReports = reportManager.GetModels(new ExpenseReportQueryOptions
			{
				Status = new List<int> { 10 },
				ReportMasterType = reportType.MasterType
			}).Where(r => r.ExpenseReportTypeID == expense.ExpenseReportTypeID && r.ReportTypeAllowExpenseCreation.GetValueOrDefault(true)).ToList();

			var currentReport = editableReports.FirstOrDefault(r => r.ID == expense.ExpenseReportID);
			// Unlike a switch, the current report stays a valid target. It is renamed with a
			// marker and moved to the top of the sheet, and the rename changes the fetched model's
			// Name.
			if (currentReport != null)
			{
				string currentReportKey = reportType.MasterType == "MissionOrders" ? "CURRENT_ELEMENT_REPORT" : "CURRENT_EXPENSE_REPORT";
				currentReport.Name = currentReport.Name + " (" + appManager.Translate(currentReportKey) + ")";
				editableReports.Remove(currentReport);
				editableReports.Insert(0, currentReport);
			}


			if (!editableReports.Any())
			{
				string nothingKey = reportType.MasterType == "MissionOrders" ? "EXPENSE_SWITCH_REPORT_NO_ELEMENT" : "EXPENSE_SWITCH_REPORT_NO_REPORT";
				UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(nothingKey))
				{
					BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
					Duration = ToastConfig.DefaultDuration
				});

				return;
			}

			// The option actions are async lambdas run as fire-and-forget delegates, so exceptions
			// from cloneExpense are caught inside the lambda.
			UserDialogs.Instance.ActionSheet(
				new ActionSheetConfig
				{
					Title = appManager.Translate("EXPENSE_CLONE_TITLE"),
					Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
					Options = editableReports.Select(r => new ActionSheetOption($"{r.Name} - {context.FormatAmount(connectedUser, r.AmountTTC, r.Currency)} ({r.ExpensesCount})", async () => { try { await cloneExpense((int)r.ID); } catch (Exception e) { e.HandleException(); } })).ToList()
				}
			);

		}

		private async Task cloneExpense(int reportID)
		{
			// A JSON round trip gives a separate object graph, so edits to the clone leave the
			// edited expense unchanged.
			ExpenseModel expenseClone = JsonConvert.DeserializeObject<ExpenseModel>(JsonConvert.SerializeObject(expense));

			expenseClone.ExpenseReportID = reportID;
			// The clone goes to the chosen report with CheckUserID cleared, then passes through
			// updateModel like a normal save.
			expenseClone.CheckUserID = null;
			updateModel(expenseClone);

			CreateExpenseTemplate expenseBody = DefaultMapper.Mapper.MapToCreateExpenseTemplate(expenseClone);
			// ExpenseCategoryID.Value throws if the category is unset.
			var expenseCloned = await expenseManager.CloneExpense(expenseClone.AffectedUserID, reportID, expenseClone.ExpenseCategoryID.Value, expenseBody);

			// The server copy is saved locally and a sync is requested before the screen returns
			// the new ID.
			expenseManager.Save(expenseCloned);
			RequestSync();
			// The counter stops increasing once it reaches 91.
			if (AppSettings.ExpenseCount < 91)
				AppSettings.ExpenseCount++;
			ReturnResult(new NavigationResult
			{
				Result = ViewModelResult.Clone,
				ExpenseID = expenseCloned.ID
			});
		}

		private void onDelete()
		{
			if (!Editable)
			{
				UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_DISABLED_SUBMITTED")) { BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger), Duration = ToastConfig.DefaultDuration });
				return;
			}

			// Assumes the expense belongs to a report, since .Value throws otherwise. The report
			// name feeds only the non-per-diem message.
			var report = DC.Resolve<IReportManager>().Get(expense.ExpenseReportID.Value);
			if (expense.ExpensePerDiemExpenseID.HasValue)
			{
				// For per-diem expenses the message reports how many expenses share the same
				// per-diem record.
				int perDiemExpensesCount = DC.Resolve<IDailyAllowanceManager>().CountExpenses(expense.ExpensePerDiemExpenseID.Value);
				UserDialogs.Instance.Confirm(new ConfirmConfig
				{
					CancelText = appManager.Translate("CANCEL"),
					OkText = appManager.Translate("DELETE"),
					Message = appManager.Translate("DAILY_ALLOWANCE_EXPENSE_DELETE_MESSAGE")
										.Replace("{{date}}", expense.ExpenseDate.GetValueOrDefault().ToString(appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format))
										.Replace("{{description}}", expense.Description)
										.Replace("{{count}}", perDiemExpensesCount.ToString()).Replace("<br />", "\n"),
					OnAction = new Action<bool>((r) =>
					{
						// Only a confirmed dialog proceeds to delete.
						if (r)
							delete();
					})
				});
			}
			else
			{
				UserDialogs.Instance.Confirm(new ConfirmConfig
				{
					CancelText = appManager.Translate("CANCEL"),
					OkText = appManager.Translate("DELETE"),
					Message = appManager.Translate("EXPENSE_DELETE_MESSAGE").Replace("{{name}}", expense.Reference + " " + appManager.Translate(categ.TradCode)).Replace("{{report}}", report.Name),
					OnAction = new Action<bool>((r) =>
					{
						if (r)
							delete();
					})
				});
			}
		}

		/// <summary>
		/// The confirmation callback can fire after the view model has stopped, hence the
		/// IsViewModelStarted guard. The deletion itself is left to whoever receives the Delete
		/// result with the expense ID.
		/// </summary>
		private void delete()
		{
			if (!IsViewModelStarted)
				return;
			try
			{
				ReturnResult(new NavigationResult
				{
					Result = ViewModelResult.Delete,
					ExpenseID = expense.ID
				});
			}
			catch (Exception e)
			{
				LogSelf();
				e.HandleException();
			}
		}

		/// <summary>
		/// Explains a disabled date field only for per-diem expenses. Other disabled cases show
		/// nothing.
		/// </summary>
		private void onDateDisabledClick()
		{
			if (DateEnabled)
				return;
			string toast = string.Empty;
			if (expense.ExpenseType == "PerDiem")
				toast = obsarioApp.EXPENSE_DATA_DISABLED_PERDIEM;
			if (!string.IsNullOrEmpty(toast))
			{
				UserDialogs.Instance.ToastOBSARIOCustom(
					new ToastConfig(toast)
						{
							BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
							Duration = ToastConfig.DefaultDuration
						});
			}
		}

		private void onAmountDisabledClick()
		{
			if (AmountEnabled)
				return;
			// The first matching reason wins, in this order: forfeit category, mileage, per-diem,
			// more than one tax line. A Forfeit category on a Road expense therefore shows the
			// forfeit message.
			string toast = string.Empty;
			if (categ.LimitOrForfeitOrNone == "Forfeit")
				toast = CoreHelper.MobileStrings("EXPENSE_AMOUNT_DISABLED_FORFEIT");
			else if (expense.ExpenseType == "Road")
				toast = CoreHelper.MobileStrings("EXPENSE_AMOUNT_DISABLED_MILEAGE");
			else if (expense.ExpenseType == "PerDiem")
				toast = CoreHelper.MobileStrings("EXPENSE_AMOUNT_DISABLED_PERDIEM");
			else if (expense.ExpenseTaxes.Count > 1)
				toast = CoreHelper.MobileStrings("EXPENSE_AMOUNT_DISABLED_MULTI_TAXE_RATE");

			// With no matching reason the tap is ignored without feedback.
			if (!string.IsNullOrEmpty(toast))
			{
				UserDialogs.Instance.ToastOBSARIOCustom(
					new ToastConfig(toast)
						{
							BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
							Duration = ToastConfig.DefaultDuration
						});
			}
		}


		#endregion
	}
}
