/*
 * Calculates tax on an amount in both directions: Rate, Taxe, HT and TTC are string properties,
 * and editing one recomputes the others. Each setter stores its value, runs a matching *Changed
 * method, then raises its own change. Those methods write the other backing fields directly, so
 * setters do not trigger one another, and raise those fields' changes themselves. Validation is
 * added only after the navigation parameters have been assigned. Save returns only Rate and Taxe.
 */
namespace obsario.Mobile.Core.ViewModels.Expense
{
    using System;
    using System.Linq;
    using System.Windows.Input;
    using ZendaNoFramework;
    using MvvmCross.Commands;
    using obsario.Manager;
    using obsario.Mobile.Core.Helpers;
    using obsario.Mobile.Core.ValidationRules;
    using obsario.common.Helpers;
    using telveTor.MvvmCross.Validator;
    using telveTor.MvvmCross;
	
	public class TaxeCalculatorViewModel : BaseViewModel<TaxeCalculatorViewModel .NavigationParameter, TaxeCalculatorViewModel.NavigationResult>
	{
		[InjectField]
		private IAppManager appManager;

        public class NavigationParameter
        {
			public string messageId { get; set; }

            public string Currency { get; set; }

            public string Rate { get; set; }

            public string Taxe { get; set; }
        }

		public class NavigationResult
		{
			public ViewModelResult Result { get; set; }

			public string Rate { get; set; }

			public string Taxe { get; set; }
		}

		/// <summary>
		/// Backing fields written directly by the *Changed methods, which avoids re-entering the
		/// property setters.
		/// </summary>
		internal string _Rate;
		internal string _Taxe;
		internal string _HT;
		internal string _TTC;
		private string _Currency = string.Empty;

		//Currency
		public string Currency
		{
			get{ return _Currency; }
			set
			{
				_Currency = value;
				this.RaisePropertyChanged(() => this.Currency);
			}
		}



		//Rate
        public IValidationErrors RateErrors { get; set; }
		public string Rate
		{
			get{ return _Rate; }
			set
			{
				_Rate = value;

				rateChanged();

				this.RaisePropertyChanged(() => this.Rate);
			}
		}

		//Taxe
        public IValidationErrors TaxeErrors { get; set; }
		public string Taxe
		{
			get{ return _Taxe; }
			set
			{
				_Taxe = value;
				taxeChanged();

				this.RaisePropertyChanged(() => this.Taxe);
			}
		}


		//HT
		public string HT
		{
			get{ return _HT; }
			set
			{
				_HT = value;

				htChanged();
				this.RaisePropertyChanged(() => this.HT);
			}
		}


		//TTC
		public string TTC
		{
			get{ return _TTC; }
			set
			{
				_TTC = value;

				ttcChanged();

				this.RaisePropertyChanged(() => this.TTC);
			}
		}


		/// <summary>
		/// Let f be Rate.ToDecimal().ToFraction(). Then Taxe = TTC/(1+f)*f and HT = TTC-Taxe. With
		/// f = 0.2 and TTC 120, Taxe is 20 and HT is 100. If 1+f is null or zero, Taxe is "0".
		/// </summary>
		void ttcChanged()
		{
			_Taxe = ((decimal) 1 + _Rate.ToDecimal().ToFraction()).GetValueOrDefault() != default(decimal) ? ((_TTC.ToDecimal() / ((decimal) 1 + _Rate.ToDecimal().ToFraction())) * _Rate.ToDecimal().ToFraction())?.Fix(digits:2).ToString() : 0.ToString();
			_HT = (_TTC.ToDecimal() - _Taxe.ToDecimal())?.Fix(digits:2).ToString();

			this.RaisePropertyChanged(() => Taxe);
			this.RaisePropertyChanged(() => HT);
		}

		/// <summary>
		/// TTC = Taxe/f*(1+f), so with f = 0.2 and Taxe 20, TTC is 120 and HT is 100. A zero or
		/// null f sets TTC to "0" instead of dividing by zero.
		/// </summary>
		void taxeChanged()
		{
			_TTC = _Rate.ToDecimal().ToFraction().GetValueOrDefault() != default(decimal) ? ((_Taxe.ToDecimal() / _Rate.ToDecimal().ToFraction()) * ((decimal) 1 + _Rate.ToDecimal().ToFraction()))?.Fix(digits:2).ToString() : 0.ToString();
			_HT = (_TTC.ToDecimal() - _Taxe.ToDecimal())?.Fix(digits:2).ToString();

			this.RaisePropertyChanged(() => TTC);
			this.RaisePropertyChanged(() => HT);
		}

		/// <summary>
		/// Needs no zero guard because it only multiplies: with f = 0.2 and HT 100, Taxe is 20 and
		/// TTC is 120.
		/// </summary>
		void htChanged()
		{
			_Taxe = (_HT.ToDecimal() * (_Rate.ToDecimal().ToFraction()))?.Fix(digits:2).ToString();
			_TTC = (_Taxe.ToDecimal() + _HT.ToDecimal())?.Fix(digits:2).ToString();

			this.RaisePropertyChanged(() => Taxe);
			this.RaisePropertyChanged(() => TTC);
		}

		/// <summary>
		/// A zero or unparsable rate clears Taxe first. The other values are then recomputed from
		/// the first non-zero of TTC, Taxe, HT, in that order, so an entered TTC is kept and the
		/// rest are derived from it.
		/// </summary>
		void rateChanged()
		{
			if (Rate.ToDecimal().GetValueOrDefault() == Decimal.Zero)
			{
				_Taxe = null;
				this.RaisePropertyChanged(() => Taxe);
			}

			if (TTC.ToDecimal().GetValueOrDefault() != Decimal.Zero)
			{
				ttcChanged();

				return;
			}

			if (Taxe.ToDecimal().GetValueOrDefault() != Decimal.Zero)
			{
				taxeChanged();

				return;
			}

			if (HT.ToDecimal().GetValueOrDefault() != Decimal.Zero)
			{
				htChanged();

				return;
			}

		}

		public bool IsValid()
		{
			// Invalid when Taxe is zero, negative or unparsable, or when Rate is negative. A zero
			// Rate passes this check.
			return _Taxe.ToDecimal().GetValueOrDefault() <= Decimal.Zero ? false : _Rate.ToDecimal().GetValueOrDefault() < Decimal.Zero ? false : true;
		}

		public override void Prepare()
		{
			this.ClearAllValidation();
			// Validation stays off while StartSafeAsync assigns the parameters, so the initial
			// values raise no errors.
			this.DisableValidation();

			Title = appManager.Translate("EXPENSE_TAX_CALCULATOR");
		}

		protected override void StartSafeAsync()
		{
			Currency = Param.Currency;
			// Rate is set before Taxe, so rateChanged runs before a tax value exists. Setting Taxe
			// afterwards derives TTC and HT from it.
			Rate = Param.Rate;
			Taxe = Param.Taxe;

			this.AddValidationFor(() => Taxe).WithErrorProperty(() => TaxeErrors).Min(Decimal.Zero);
			this.AddValidationFor(() => Rate).WithErrorProperty(() => RateErrors).Positive().Max(100);

			this.SaveValidationState();
			this.EnableValidation();
		}

		public System.Windows.Input.ICommand Save
		{
			get
			{
				return new MvxCommand(
					save
				);
			}
		}

		private void save()
		{
			// Turned on here so a Save attempt reports errors even on fields the user never
			// edited.
			this.EnableValidation();

			if (this.AllErrors.HasAnyRealError())
			{
				return;
			}

			// HT and TTC are not returned. The caller receives only Rate and Taxe, as strings.
			ReturnResult(
				new NavigationResult
				{
                    Result = ViewModelResult.Ok,
					Rate = Rate,
					Taxe = Taxe
				}
			);

		}
	}

}
