/*
 * Exposes the expense edit screen's bindable state for receipt display, visibility flags, the
 * forfeit quantity, analytic axe drawers and per-diem optional variables. Most properties wrap a
 * private field and raise change notifications, some also notifying the properties that derive
 * from them. Setting ForfeitQty writes to the expense and, for quantity-based forfeit categories,
 * recomputes AmountTTC. Per-diem options are built in two passes: createOptionalVariables turns
 * deductions and overnights into flat items, and createOptionalGroupedVariables then groups those
 * items by specific type for the calendar-day rule. Axe drawers are copied into an observable
 * collection on the main thread under a lock.
 */
using ZendaNoFramework;
using GoogleApi.Entities.Common.Enums;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.Helpers;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using telveTor.MvvmCross.Validator.Rules;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using obsario.Mobile.Core.ViewModels.Expense.Items;

namespace obsario.Mobile.Core.ViewModels.Expense
{
	public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
	{
		public bool ReceiptLoading
		{
			// Reads false whenever the receipt drawer is hidden, even if the backing field is
			// true.
			get { return _ReceiptLoading && ShowReceiptDrawer; }
			set
			{
				// Equal values return early, so no notification is raised for them.
				if (_ReceiptLoading == value)
				{
					return;
				}

				_ReceiptLoading = value;
				RaisePropertyChanged(() => ReceiptLoading);
				// ShowCamera is notified as well, so bindings that depend on it re-read it.
				RaisePropertyChanged(() => ShowCamera);
			}
		}

		public bool ReceiptError
		{
			get { return _ReceiptError && ShowReceiptDrawer; }
			set
			{
				// Unlike ReceiptLoading, this setter raises a notification even when the value has
				// not changed.
				_ReceiptError = value;
				RaisePropertyChanged(() => ReceiptError);
			}
		}

		public string ReceiptSize
		{
			get
			{
				// Only the first receipt's Size is used. For example, "Half" gives "1:2", and
				// "Hidden" gives an icon code that is wrapped in braces on UWP only. An unknown
				// size or no receipts gives an empty string.
				if(expense != null && expense.Receipts != null && expense.Receipts.Count > 0)
				{
					switch (expense.Receipts[0].Size)
					{
						case "Quarter":
							return "1:4";

						case "Half":
							return "1:2";

						case "Full":
							return "1:1";
						case "Hidden":
							if (context.Platform == obsarioPlatform.UWP)
								return "{fal-ban}";
							return "fal-ban";
						default:
							return string.Empty;
					}
				}
				else
					return string.Empty;
			}
		}

		public bool ShowRebillable
		{
            get { return _ShowRebillable; }
            set
			{
                _ShowRebillable = value;
				RaisePropertyChanged(() => ShowRebillable);
            }
		}

		public bool ShowReimbursable
		{
			get { return _ShowReimbursable; }
			set
			{
				_ShowReimbursable = value;
				RaisePropertyChanged(() => ShowReimbursable);
			}
		}

		public bool ShowAbroadExpense
		{
			get { return _ShowAbroadExpense; }
			set
			{
				_ShowAbroadExpense = value;
				RaisePropertyChanged(() => ShowAbroadExpense);
			}
		}

		public bool ShowExceedingOrToReimburse
		{
			get { return _ShowExceedingOrToReimburse; }
			set
			{
				_ShowExceedingOrToReimburse = value;
				RaisePropertyChanged(() => ShowExceedingOrToReimburse);
			}
		}

		public bool Editable
		{
			// Has no setter and raises no notification, so it reflects Param as it stood when
			// read.
			get { return !Param.EditDisabled; }
		}

		public bool ShowDisabledMessage
		{
			get { return !Editable; }
		}

		public string DisabledMessage
		{
			// Uses the submitted-report message when the report has a sync error or was submitted,
			// and the report-type message otherwise.
			get { return appManager.Translate(Param.SyncErrorReport || (Param?.ReportSubmited).GetValueOrDefault() ? "EXPENSE_DISABLED_SUBMITTED" : "EXPENSE_MODIFICATION_NOT_ALLOWED_BY_REPORTTYPE_V2"); }
		}

		public bool Loading
		{
			get
			{
				return loading;
			}
			set
			{
				if (loading == value)
				{
					return;
				}

				loading = value;
				RaisePropertyChanged(() => Loading);
			}
		}

		/// <summary>
		/// Permet d'afficher l'élément dans l'UI
		/// </summary>
		public bool ShowForfeitQty
		{
			get { return _ShowForfeitQty; }
			set
			{
				_ShowForfeitQty = value;
				RaisePropertyChanged(() => ShowForfeitQty);
				// The placeholder is notified together with the visibility flag so that both
				// refresh at once.
				RaisePropertyChanged(() => ForfeitQtyPlaceholder);
			}
		}

		public string ForfeitQtyPlaceholder
		{
			// Puts the translated category name in place of the "{{categ}}" token, or an empty
			// string when there is no category.
			get { return obsarioApp.EXPENSE_FORFEIT_QTY.Replace("{{categ}}", CategName); }
		}


		public IValidationErrors ForfeitQtyErrors { get; set; }

		/// <summary>
		/// Permet d'afficher l'élément dans l'UI
		/// </summary>
		public string ForfeitQty
		{
			get { return expense?.ForfeitQty?.ToString(); }
			set
			{
				// An empty or null input clears the quantity. Any other input is converted with
				// ToInt.
				if (string.IsNullOrEmpty(value))
					expense.ForfeitQty = null;
				else
					expense.ForfeitQty = value.ToInt();

				// The total is recomputed only for quantity-based forfeit categories whose unit
				// forfeit amount is known.
				if(expense != null && categ?.ForfeitWithQuantity == true && forfeitAmount != null)
				{
					// A cleared quantity counts as 1. For example, a quantity of 3 with a forfeit
					// amount of 12.50 sets AmountTTC to 37.50.
					int Qty = expense.ForfeitQty ?? 1;
					decimal? totalFees = (decimal)(Qty) * forfeitAmount;
					AmountTTC = totalFees.ToString();
				}

				RaisePropertyChanged(() => ForfeitQty);
			}
		}

		public string CategName
		{
			get
			{
				if (categ != null)
				{
					return appManager.Translate(categ.TradCode);
				}

				return string.Empty;
			}
		}

		public string ForfeitQtyHint
		{
			// Gives the same text as ForfeitQtyPlaceholder, computed inline.
			get { return obsarioApp.EXPENSE_FORFEIT_QTY.Replace("{{categ}}", categ == null ? string.Empty : appManager.Translate(categ.TradCode)); }
		}

		public string ActionIconButtonText
		{
			get
			{
				return obsarioApp.EXPENSE_ACTIONS;
			}
		}

		public string SaveIconButtonText
		{
			get
			{
				return obsarioApp.VALIDATE;
			}
		}

		public bool ShowAxeSpecifics
        {
			get
            {
                // True when at least one axe is not hidden. It is always false for a
                // calendar-day-rule per diem, and false when there are no axes.
                return _AxeSpecifics?.Any(
					a => a.AxeStatus.Status != "Hidden" &&
					(!ShowPerDiem || expense.ExpensePerDiemType != "CalendarDayRule")) == true;
            }
        }

		public ObservableCollection<AxeDrawer> AxeSpecifics
		{
			get { return _AxeSpecificsOc; }
		}

		private void refreshAxeSpecifics()
		{
            // The bound collection is changed on the main thread, and the lock keeps two refreshes
            // from interleaving their clear and add steps.
            InvokeOnMainThread(() =>
            {
                lock(axeSpeLocker)
				{
					// The collection is cleared and refilled rather than replaced, so the instance
					// returned by AxeSpecifics stays bound.
					_AxeSpecificsOc.Clear();
					if (_AxeSpecifics != null)
					{
						foreach (var ad in _AxeSpecifics
							.Where(ad => ad.AxeStatus.Status != "Hidden")
							.ToList())
						{
							_AxeSpecificsOc.Add(ad);
							// Each re-added drawer raises all its properties so the view re-reads
							// its values.
							ad.RaiseAllPropertiesChanged();
						}
                    }
				}
            });
        }

		public string AxeSpecificsTitle
		{
			get { return _AxeSpecificsTitle; }
			set
			{
				_AxeSpecificsTitle = value;
				RaisePropertyChanged(() => AxeSpecificsTitle);
			}
		}

		public string AxeSpecificContextualInfo
		{
			get { return _AxeSpecificContextualInfo; }
			set
			{
				_AxeSpecificContextualInfo = value;
				RaisePropertyChanged(() => AxeSpecificContextualInfo);
			}
		}

		private List<string> axeSpecificsErrors
        {
			get
            {
				// A drawer is selected only if it has at least one CustomValidationRule error, but
				// every message of a selected drawer is returned, including its other errors. The
				// query runs again on each read.
				return _AxeSpecifics
					?.Where(a => a.ValueErrors != null && a.ValueErrors.Any(ve => ve is CustomValidationRule))
					.SelectMany(a => a.ValueErrors.Select(ve => ve.Message))
					.ToList();
			}
        }

		/// <summary>
		/// False both when there are no axes and when no drawer has a custom-rule error.
		/// </summary>
		public bool AxeSpecificsErrors => axeSpecificsErrors?.Any() == true;

		public string AxeSpecificsErrorsMessages
        {
			get
            {
				// Null only when there are no axes. Otherwise the result may be an empty string.
				if (axeSpecificsErrors != null)
				{
					return string.Join("\r\n", axeSpecificsErrors);
				}
				return null;
			}
        }

		public bool ShowPerDiem
		{
			get { return categ != null && categ.Type == "PerDiem"; }
		}

		public bool IsCalendarDayRulePerDiem => ShowPerDiem && expense != null && expense.ExpensePerDiemType == "CalendarDayRule";
		public bool CanEditPerDiem => ShowPerDiem && expense != null && expense.IsExpensePerDiemManyDays.GetValueOrDefault();

		public ObservableCollection<CoreHelper.OptionalVariable> PerDiemOptionalVariables
		{
			get { return perDiemOptionalVariables; }
			set
			{
				perDiemOptionalVariables = value;
				RaisePropertyChanged(() => PerDiemOptionalVariables);
			}
		}

		public ObservableCollection<CoreHelper.OptionalGroupedVariable> PerDiemOptionalGroupedVariables
		{
			get { return perDiemOptionalGroupedVariables; }
			set
			{
				perDiemOptionalGroupedVariables = value;
				RaisePropertyChanged(() => PerDiemOptionalGroupedVariables);
			}
		}

		private void createOptionalVariables()
		{
			// Requires the expense and its per-diem data to be loaded. Deductions come before
			// overnights in the resulting list.
			var expensePerDiemVariableAmounts = this.expense.ExpensePerDiemExpense.Deductions;
			var perDiemProductVariableAmounts = this.expense.ExpensePerDiemExpense.Overnights;
			var optionalVariables = new List<CoreHelper.OptionalVariable>();
			createOptionalVariables(optionalVariables, expensePerDiemVariableAmounts);
			createOptionalVariables(optionalVariables, perDiemProductVariableAmounts);
			// A new collection instance replaces the old one, which raises the change
			// notification.
			PerDiemOptionalVariables = new ObservableCollection<CoreHelper.OptionalVariable>(optionalVariables);
		}

		private void createOptionalGroupedVariables()
		{
				List<CoreHelper.OptionalGroupedVariable> groupedVariables = new List<CoreHelper.OptionalGroupedVariable>();
			// Reads PerDiemOptionalVariables, so createOptionalVariables must run first. For other
			// per-diem types the grouped collection keeps its previous value.
			if (this.expense.ExpensePerDiemType == "CalendarDayRule")
			{
				// La somme des groupes des déductions
				foreach (var varGroup in PerDiemOptionalVariables
					.Where(o => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Deduction")
					.GroupBy(d => d.ExpensePerDiemVariableAmount.PerDiemVariable.SpecificType))
				{
					// A group counts as activated when any of its items is activated.
					var activated = varGroup.FirstOrDefault(d => d.IsActivated);
					// Places holds one entry per distinct place ID; for example, items at places
					// 1, 1 and 2 give two places. For deductions, IsInHostPlace is true when a
					// rate's variable is the one the deduction depends on and applies only on the
					// host place.
					var grouped = new CoreHelper.OptionalGroupedVariable()
					{
						UniqueID = context.NewGuid(),
						IsActivated = activated != null,
						Type = "Deduction",
						Title = appManager.Translate(varGroup.First().ExpensePerDiemVariableAmount.PerDiemVariable.ProvisionalName),
						ExpensePerDiemVariableAmounts = varGroup.Select(d => d.ExpensePerDiemVariableAmount).ToList(),
						Places = varGroup
								.GroupBy(a => a.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlaceID)
								.Select(a => new CoreHelper.OptionalGroupedVariablePlace()
								{
									InputPlaceName = a.First().ExpensePerDiemVariableAmount.PerDiemAmount.InputPlaceName,
									PerDiemPlaceID = a.Key,
									IsInHostPlace = expense.ExpensePerDiemExpense.Rates
										.Any(r => r.PerDiemVariable.ID == a.First().ExpensePerDiemVariableAmount.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID
										&& r.PerDiemVariable.RatesApplyPlaceType == "OnlyOnHostPlace"),
									DeductionApplyIfApplyPerDiemVariableID = a.First().ExpensePerDiemVariableAmount.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID
								})
								.ToList(),
						
					};
					// The selected place is that of the first activated item, or else the group's
					// first place. First cannot fail here, because every group has at least one
					// item.
					grouped.SelectedPlace = activated != null ? grouped.Places.FirstOrDefault(p => p.PerDiemPlaceID == activated.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlaceID) : grouped.Places.First();
					grouped.OnOptionalVariableChecked = onOptionalCalendarDayRuleVariableChecked;
					groupedVariables.Add(grouped);
				}
				// La somme des groupes des overnights
				foreach (var varGroup in PerDiemOptionalVariables
					.Where(o => o.ExpensePerDiemVariableAmount.PerDiemVariable.Type == "Overnight")
					.GroupBy(d => d.ExpensePerDiemVariableAmount.PerDiemVariable.SpecificType))
				{
					var activated = varGroup.FirstOrDefault(d => d.IsActivated);
					// Unlike deductions, IsInHostPlace here ignores the variable ID: it is true
					// for every place as soon as any rate applies only on the host place.
					var grouped = new CoreHelper.OptionalGroupedVariable()
					{
						UniqueID = context.NewGuid(),
						IsActivated = activated != null,
						Type = "Overnight",
						Title = appManager.Translate(varGroup.First().ExpensePerDiemVariableAmount.PerDiemVariable.ProvisionalName),
						ExpensePerDiemVariableAmounts = varGroup.Select(d => d.ExpensePerDiemVariableAmount).ToList(),
						Places = varGroup
								.GroupBy(a => a.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlaceID)
								.Select(a => new CoreHelper.OptionalGroupedVariablePlace()
								{
									InputPlaceName = a.First().ExpensePerDiemVariableAmount.PerDiemAmount.InputPlaceName,
									PerDiemPlaceID = a.Key,
									IsInHostPlace = expense.ExpensePerDiemExpense.Rates
										.Any(r => r.PerDiemVariable.RatesApplyPlaceType == "OnlyOnHostPlace"),
									DeductionApplyIfApplyPerDiemVariableID = a.First().ExpensePerDiemVariableAmount.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID
								})
								.ToList(),
						
					};
					grouped.SelectedPlace = activated != null ? grouped.Places.FirstOrDefault(p => p.PerDiemPlaceID == activated.ExpensePerDiemVariableAmount.PerDiemAmount.PerDiemPlaceID) : grouped.Places.First();
					// Both kinds of group use the calendar-day-rule callback, while flat items use
					// onOptionalVariableChecked.
					grouped.OnOptionalVariableChecked = onOptionalCalendarDayRuleVariableChecked;
					groupedVariables.Add(grouped);
				}

				PerDiemOptionalGroupedVariables = new ObservableCollection<CoreHelper.OptionalGroupedVariable>(groupedVariables);
			}
		}

		private void createOptionalVariables(List<CoreHelper.OptionalVariable> optionalVariables, List<ExpensePerDiemVariableAmountModel> expensePerDiemVariableAmounts)
		{
			// Under the 24-hour rule every item starts unchecked, whatever its stored Activated
			// value. Otherwise a null Activated reads as false.
			bool twentyFourHoursPerdiem = expense.ExpensePerDiemType == "TwentyFourHoursRule";


			foreach (var expensePerDiemVariableAmount in expensePerDiemVariableAmounts)
			{

				var optionalVariable = new CoreHelper.OptionalVariable()
				{
					UniqueID = context.NewGuid(),
					ExpensePerDiemVariableAmount = expensePerDiemVariableAmount,
					Title = appManager.Translate(expensePerDiemVariableAmount.PerDiemVariable.ProvisionalName),
					IsActivated = twentyFourHoursPerdiem ? false : expensePerDiemVariableAmount.Activated.GetValueOrDefault(),
					IsTwentyFourHoursPerdiem = twentyFourHoursPerdiem,
					DeductionRatioLimit = this.expense.ExpensePerDiemExpense?.DeductionRatioLimit,
					OnOptionalVariableChecked = onOptionalVariableChecked
				};

				optionalVariables.Add(optionalVariable);
			}
		}

		private decimal? getAdditionalReimbursmentAmount(PerDiemVariableModel additionalReimbursment, decimal? totalAmount)
		{
			// Kept as an int, but dividing a decimal? by it still gives decimal division: 25 / 100
			// gives 0.25.
			int Hundred = 100;
			if (additionalReimbursment != null)
			{
				// A fixed amount is returned as it is, and the total is ignored.
				if (additionalReimbursment.AdditionalIsFixedAmount.GetValueOrDefault())
				{
					return additionalReimbursment.AdditionalFixedAmount;
				}
				else if (!additionalReimbursment.RatesAndDeductionPerDiemVariableID.HasValue)
				{
					// A null, zero or negative total becomes 0. For example, a total of 80 at 25
					// percent gives 20, and a total of -10 gives 0.
					decimal? NormalizedAmount = totalAmount > 0 ? totalAmount : 0;
					decimal? NormalizedPercentage = additionalReimbursment.AdditionalPercentage / Hundred;
					if (NormalizedAmount != null && NormalizedPercentage != null)
						return NormalizedAmount * NormalizedPercentage;
					else
						return null;
				}
			}
			// Also reached when the variable is neither fixed nor free of a
			// RatesAndDeductionPerDiemVariableID, and when no variable is given.
			return null;
		}

	}
}
