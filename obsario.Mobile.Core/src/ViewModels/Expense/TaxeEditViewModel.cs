/*
 * Lets the user set the tax breakdown of an expense pulled from a temporary cache, either as up to
 * three editable lines or as one chosen mode, and writes the result into that expense object.
 * StartSafeAsync loads the expense and builds the modes: advanced at rate -1, foreign at -2, then
 * one per category tax type at its rate on the expense date. It then picks the starting mode and
 * fills the lines from stored taxes and default rates. Each TaxeItem keeps its rate, tax, HT and
 * TTC values consistent by recomputing the others whenever one is set. Save clears the expense's
 * tax lines and rebuilds them from the selected mode before returning Ok.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.Expense
{
	public class TaxeEditViewModel : BaseViewModel<TaxeEditViewModel.NavigationParameter,
		TaxeEditViewModel.NavigationResult>
	{
		public class NavigationParameter
		{
			public string messageId { get; set; }
			/// <summary>
			/// Key under which the caller stored the ExpenseModel; StartSafeAsync pulls it from
			/// TempCache with this key.
			/// </summary>
			public string CacheKey { get; set; }
		}

		public class NavigationResult
		{
			public ViewModelResult Result { get; set; }
		}

		[InjectField] private ConnectedUser connectedUser;

		[InjectField] private IAppManager appManager;
		[InjectField] private In2fContext context;

		private string _ExpenseAmount;

		public string ExpenseAmount
		{
			get { return _ExpenseAmount; }
			set
			{
				_ExpenseAmount = value;
				RaisePropertyChanged(() => ExpenseAmount);
			}
		}

		private string _ExpenseAmountCaption = string.Empty;

		public string ExpenseAmountCaption
		{
			get { return _ExpenseAmountCaption; }
			set
			{
				_ExpenseAmountCaption = value;
				RaisePropertyChanged(() => ExpenseAmountCaption);
			}
		}

		/// <summary>
		/// Rate doubles as a code: -1 marks the advanced multi-line mode, -2 the foreign mode, and
		/// a positive value a fixed tax rate as a fraction.
		/// </summary>
		public class CalculationMode
		{
			public string Title { get; set; }
			public decimal Rate { get; set; }

			/// <summary>
			/// Two modes are equal when their rates match, whatever their titles, so two tax types
			/// sharing one rate yield modes that compare equal.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (!(obj is CalculationMode))
					return false;

				return Rate.Equals((obj as CalculationMode)!.Rate);
			}

			public override int GetHashCode()
			{
				return Rate.GetHashCode();
			}
		}

		private List<CalculationMode> _Modes;

		public List<CalculationMode> Modes
		{
			get { return _Modes; }
			set
			{
				_Modes = value;
				RaisePropertyChanged(() => Modes);
			}
		}

		private CalculationMode _SelectedMode;

		public CalculationMode SelectedMode
		{
			get { return _SelectedMode; }
			set
			{
				_SelectedMode = value;
				// onModeChanged runs before the change is raised, so ShowAdvanced and
				// TaxDescription are already updated when listeners see the new mode.
				onModeChanged();
				RaisePropertyChanged(() => SelectedMode);
			}
		}

		private string _TaxDescription = string.Empty;

		public string TaxDescription
		{
			get { return _TaxDescription; }
			set
			{
				_TaxDescription = value;
				RaisePropertyChanged(() => TaxDescription);
			}
		}

		private bool _ShowAdvanced;

		public bool ShowAdvanced
		{
			get { return _ShowAdvanced; }
			set
			{
				if (_ShowAdvanced == value)
					return;

				_ShowAdvanced = value;
				RaisePropertyChanged(() => ShowAdvanced);
			}
		}

		private bool _NoTaxe;

		public bool NoTaxe
		{
			get { return _NoTaxe; }
			set
			{
				if (_NoTaxe == value)
					return;

				_NoTaxe = value;
				// Relies on the order built in StartSafeAsync: Modes[0] is the advanced mode and
				// Modes[1] the foreign mode.
				if (_NoTaxe)
					SelectedMode = Modes[1];
				else
					SelectedMode = Modes[0];

				RaisePropertyChanged(() => NoTaxe);
			}
		}

		/// <summary>
		/// One tax line, where Rate holds a percent string and Taxe, HT and TTC hold amounts. Each
		/// setter stores its value, then recomputes the others through their backing fields, so the
		/// recomputation never re-enters another setter and only the edited property raises a
		/// change.
		/// </summary>
		public class TaxeItem : MvxValidationViewModel
		{
			private readonly TaxeEditViewModel parent;

			public TaxeItem(TaxeEditViewModel parent)
			{
				this.parent = parent;
			}

			private string _Title = string.Empty;

			public string Title
			{
				get { return _Title; }
				set
				{
					_Title = value;
					RaisePropertyChanged(() => Title);
				}
			}

			private string _Currency = string.Empty;

			public string Currency
			{
				get { return _Currency; }
				set
				{
					_Currency = value;
					RaisePropertyChanged(() => Currency);
				}
			}

			public IValidationErrors RateErrors { get; set; }

			internal string _Rate;

			public string Rate
			{
				get { return _Rate; }
				set
				{
					_Rate = value;
					rateChanged();
					RaisePropertyChanged(() => Rate);
				}
			}

			public IValidationErrors TaxeErrors { get; set; }

			internal string _Taxe;

			public string Taxe
			{
				get { return _Taxe; }
				set
				{
					_Taxe = value;
					taxeChanged();
					RaisePropertyChanged(() => Taxe);
				}
			}

			internal string _HT;

			public string HT
			{
				get { return _HT; }
				set
				{
					_HT = value;
					htChanged();
					RaisePropertyChanged(() => HT);
				}
			}

			internal string _TTC;

			public string TTC
			{
				get { return _TTC; }
				set
				{
					_TTC = value;
					ttcChanged();
					RaisePropertyChanged(() => TTC);
				}
			}

			/// <summary>
			/// A new command is created on each read.
			/// </summary>
			public ICommand Calculator
			{
				get { return new MvxCommand(calculator); }
			}

			private void calculator()
			{
				var param = new TaxeCalculatorViewModel.NavigationParameter
				{
					Currency = Currency,
					Rate = Rate,
					Taxe = Taxe
				};
				parent.ShowViewModelForResult<TaxeCalculatorViewModel, TaxeCalculatorViewModel.NavigationParameter,
					TaxeCalculatorViewModel.NavigationResult>(param, onTaxeCalculator);
			}

			/// <summary>
			/// Rate is applied before Taxe, so the final HT and TTC come from the returned tax at
			/// the returned rate; refreshItem then makes the list show fields changed without
			/// notifications.
			/// </summary>
			private void onTaxeCalculator(TaxeCalculatorViewModel.NavigationResult result)
			{
				if (result.Result == ViewModelResult.Ok)
				{
					Rate = result.Rate;
					Taxe = result.Taxe;
					parent.refreshItem(this);
				}
			}

			/// <summary>
			/// With r the rate turned into a fraction by ToFraction, Taxe = TTC / (1 + r) * r and
			/// HT = TTC - Taxe; at r = 0.2, TTC 120 gives Taxe 20 and HT 100.
			/// </summary>
			private void ttcChanged()
			{
				_Taxe = ((_TTC.ToDecimal() / (1 + _Rate.ToDecimal().ToFraction()))*_Rate.ToDecimal().ToFraction())?.Fix(2)
					.ToString();
				_HT = (_TTC.ToDecimal() - _Taxe.ToDecimal())?.Fix(2).ToString();
			}

			/// <summary>
			/// A zero or missing rate returns early because the tax is divided by it; otherwise TTC
			/// = Taxe / r * (1 + r), so Taxe 20 at r = 0.2 gives TTC 120 and HT 100.
			/// </summary>
			private void taxeChanged()
			{
				if (_Rate.ToDecimal().GetValueOrDefault() == 0)
					return;

				_TTC = ((_Taxe.ToDecimal() / _Rate.ToDecimal().ToFraction()) * (1 + _Rate.ToDecimal().ToFraction()))?.Fix(2)
					.ToString();
				_HT = (_TTC.ToDecimal() - _Taxe.ToDecimal())?.Fix(2).ToString();
			}

			/// <summary>
			/// Taxe = HT * r and TTC = HT + Taxe; HT 100 at r = 0.2 gives Taxe 20 and TTC 120.
			/// </summary>
			private void htChanged()
			{
				_Taxe = (_HT.ToDecimal() * _Rate.ToDecimal().ToFraction())?.Fix(2).ToString();
				_TTC = (_Taxe.ToDecimal() + _HT.ToDecimal())?.Fix(2).ToString();
			}

			/// <summary>
			/// A zero rate first drops the tax, then the amounts are rebuilt from the first
			/// non-zero source in the order TTC, Taxe, HT, so an entered TTC wins over the others.
			/// </summary>
			private void rateChanged()
			{
				if (_Rate.ToDecimal().GetValueOrDefault() == 0)
					_Taxe = null;

				if (_TTC.ToDecimal().GetValueOrDefault() != 0)
				{
					ttcChanged();
					return;
				}

				if (_Taxe.ToDecimal().GetValueOrDefault() != 0)
				{
					taxeChanged();
					return;
				}

				if (_HT.ToDecimal().GetValueOrDefault() != 0)
					htChanged();
			}

			/// <summary>
			/// A null tax or rate makes the lifted comparison false, so incomplete lines count as
			/// invalid and save skips them.
			/// </summary>
			public bool IsValid()
			{
				return _Taxe.ToDecimal() > 0 && _Rate.ToDecimal() > 0;
			}

			public class NavigationResult
			{
				public ViewModelResult Result { get; set; }
			}
		}

		private ObservableCollection<TaxeItem> _Taxes;

		public ObservableCollection<TaxeItem> Taxes
		{
			get { return _Taxes; }
			set
			{
				_Taxes = value;
				RaisePropertyChanged(() => Taxes);
			}
		}

		public ICommand Save
		{
			get { return new MvxCommand(save); }
		}

		private decimal? expenseAmountTTC;
		private ExpenseModel expense;

		public override void Prepare()
		{
			// The caption goes to its backing field only while still empty, so no change is
			// raised; validation stays off until StartSafeAsync has filled the form.
			if (_ExpenseAmountCaption == string.Empty)
				_ExpenseAmountCaption = appManager.Translate("EXPENSE_AMOUNT_TAX_INCLUDED") + " (" +
				                        appManager.Translate("EXPENSE").ToLower() + ")";

			ClearAllValidation();
			DisableValidation();
		}

		string taxName;

		internal void refreshItem(TaxeItem item)
		{
			// Removing and reinserting the item at its index makes the collection raise changes,
			// so bound views redraw a line whose fields were set without notifications.
			var index = Taxes.IndexOf(item);
			Taxes.RemoveAt(index);
			Taxes.Insert(index, item);
		}

		private string currency;

		protected override void StartSafeAsync()
		{
			// err turns rate fractions into the percent values the lines hold.
			int err = 100;

			// expense must be loaded before any SelectedMode is set, since onModeChanged reads its
			// amount.
			expense = TempCache.Pull<ExpenseModel>(Param.CacheKey);
			currency = appManager.Devises.First(d => d.ID == expense.DeviseID).Sigle;
			taxName = DC.Resolve<ITaxManager>().GetTaxName();
			expenseAmountTTC = expense.AmountTTC;

			Title = taxName;
			updateExpenseAmount();
			// The form always offers three lines, titled with the tax name and a 1-based index.
			var taxes = new ObservableCollection<TaxeItem>()
			{
				new TaxeItem(this),
				new TaxeItem(this),
				new TaxeItem(this)
			};

			for (int i = 0; i < taxes.Count; i++)
			{
				taxes[i].Title = $"{taxName} {i + 1}";
				taxes[i].Currency = currency;
			}
			var cat = DC.Resolve<ICategoryManager>().GetCategory(expense.ExpenseCategoryID!.Value);
			
			var modes = new List<CalculationMode>()
			{
				new CalculationMode { Title = appManager.Translate("EXPENSE_TAXE_ADVANCED"), Rate = -1 },
				new CalculationMode { Title = appManager.Translate("EXPENSE_FOREIGN"), Rate = -2 },
			};

			// For each tax type of the category, the newest rate starting on or before the expense
			// date becomes a mode titled in percent, so 0.055 shows as 5.5 %.
			foreach (var type in cat!.TaxTypes)
			{
				var rate =
					type.Rates.Where(rate => rate is not null).OrderByDescending(rate => rate.AppliesFrom.Date)
					.FirstOrDefault(rate => rate.AppliesFrom.Date <= expense.ExpenseDate.GetValueOrDefault().Date)
					?.Rate;
				if (rate is not null)
					modes.Add(new CalculationMode
						{ Title = $"{(rate.Value * 100).ToString("0.##")} %", Rate = rate.Value });
			}

			Modes = modes;

			var company = appManager.GetCompany(connectedUser.CompanyID.GetValueOrDefault());
			if (expense.IsForeignExpense == true && company.KeepTaxeEvenIfDifferentCurrency != true)
			{
				// _NoTaxe is set through its field because its setter would pick the mode again by
				// index.
				SelectedMode = modes.First(m => m.Rate == -2);
				_NoTaxe = true;
			}
			else
			{
				SelectedMode = modes.First(m => m.Rate == -1);
				_NoTaxe = false;
			}

			// Stored lines fill the lines that have no rate yet, in order, with the stored
			// fraction rate turned into a percent; stored lines past the third find no free line.
			foreach (var per in expense.ExpenseTaxes)
			{
				var tax = taxes.FirstOrDefault(ti => ti.Rate.ToDecimal() == null);
				if (tax is not null)
				{
					tax._Rate = (per.Rate * 100).Fix(2).ToString();
					tax._Taxe = per.Amount.ToString();
					tax._TTC = per.AmountTTC.ToString();
					tax._HT = (tax._TTC.ToDecimal() - tax._Taxe.ToDecimal()).ToString();
				}
			}

			// Deafult
			List<decimal?>? rates = null;
			// If reading the category rates throws, the error is traced and rates stays null,
			// which falls through to the activated tax types of the expense report type.
			try
			{
				rates = cat.TaxTypes.Select(tt => tt.Rates
					.Where(rate => rate.AppliesFrom.Date <= expense.ExpenseDate.GetValueOrDefault().Date)
					.OrderByDescending(rate => rate.AppliesFrom.Date).FirstOrDefault()?.Rate).ToList();
			}
			catch (Exception exception)
			{
				tracer.Error(exception);
			}

			if (rates == null)
				rates = DC.Resolve<ITaxManager>().GetTaxe(expense.ExpenseReportTypeID).TaxTypes.Where(tt => tt.Activated)
					.Select(tt => tt.Rates
						.Where(rate => rate.AppliesFrom.Date <= expense.ExpenseDate.GetValueOrDefault().Date)
						.OrderByDescending(rate => rate.AppliesFrom.Date).FirstOrDefault()?.Rate).ToList();

			// Each line left unfilled gets the first positive default rate no line uses yet; with
			// defaults 0.2 and 0.1 and one stored line at 20, the second line gets 10 and the
			// third gets no rate.
			for (int i = expense.ExpenseTaxes.Count; i < 3; i++)
			{
				var tax = taxes[i];
				decimal? rate = rates.FirstOrDefault(r =>
					r is > decimal.Zero && !taxes.Any(t => t._Rate.ToDecimal() == (r * err)));
				tax._Rate = (rate * err)?.Fix(2).ToString();
			}

			// The line details are shown unless the starting mode is foreign.
			_ShowAdvanced = !_NoTaxe;
			AddValidationFor(() => ShowAdvanced);

			foreach (var tax in taxes)
			{
				// Taxe must be at least zero, and Rate must be positive and at most 100, as a
				// percent.
				AddValidationFor(tax, vm => vm.Taxe).WithErrorProperty(tax, vm => vm.TaxeErrors).Min(decimal.Zero);
				AddValidationFor(tax, vm => vm.Rate).WithErrorProperty(tax, vm => vm.RateErrors).Positive().Max(100);
			}

			// The bound list is replaced from the main thread.
			InvokeOnMainThread(() => Taxes = taxes);

			SaveValidationState();
			EnableValidation();
		}

		private void onModeChanged()
		{
			if (SelectedMode is null)
				return;

			// Only the advanced mode shows the editable lines.
			ShowAdvanced = SelectedMode.Rate == -1;
			updateTaxeDescription();
		}

		private void updateTaxeDescription()
		{
			// A fixed rate shows the tax contained in the expense TTC at that rate, so 120 at 0.2
			// gives 20; the negative advanced and foreign codes clear the text.
			if (_SelectedMode.Rate > decimal.Zero)
				TaxDescription = appManager.Translate("EXPENSE_TAX_ADVANCED_LINE")
					.Replace("{{rate}}", (SelectedMode.Rate * 100).ToString("0.##") + " %")
					.Replace("{{amount}}",
						context.FormatAmount(connectedUser,
							expense.AmountTTC.GetValueOrDefault() / (1 + SelectedMode.Rate) * SelectedMode.Rate, currency));
			else
				TaxDescription = string.Empty;
		}

		private void updateExpenseAmount()
		{
			ExpenseAmount = context.FormatAmount(connectedUser, expenseAmountTTC, currency);
		}

		private void save()
		{
			EnableValidation();

			// Line errors block saving only while the lines are shown; in the foreign or a
			// fixed-rate mode they are ignored.
			if (AllErrors.HasAnyRealError() && ShowAdvanced) return;

			// Only the -2 mode marks the expense foreign; any other selection clears the flag.
			expense.IsForeignExpense = SelectedMode.Rate == -2;

			// The stored taxes are always cleared. The advanced mode writes its lines back and a
			// fixed-rate mode one line at its rate, with the tax it shows; the foreign mode saves
			// no tax lines.
			expense.ExpenseTaxes.Clear();
			if (SelectedMode.Rate == -1)
				foreach (var taxItem in Taxes)
				{
					// Rates are stored back as fractions, the reverse of the percent conversion
					// done when loading.
					if (taxItem.IsValid())
						expense.ExpenseTaxes.Add(new ExpenseTaxeModel
						{
							ExpenseID = expense.ID,
							AmountTTC = taxItem.TTC.ToDecimal(),
							Rate = taxItem.Rate.ToDecimal().ToFraction().GetValueOrDefault(),
							Amount = taxItem.Taxe.ToDecimal().GetValueOrDefault()
						});
				}
			else if (SelectedMode.Rate > decimal.Zero)
				expense.ExpenseTaxes.Add(new ExpenseTaxeModel
				{
					ExpenseID = expense.ID,
					AmountTTC = expense.AmountTTC,
					Rate = SelectedMode.Rate,
					Amount = (expense.AmountTTC.GetValueOrDefault() / (1 + SelectedMode.Rate) * SelectedMode.Rate).Fix(2)
				});

			// Only Ok is returned; the edits are made on expense.
			ReturnResult(new NavigationResult { Result = ViewModelResult.Ok });
		}
	}
}
