/*
 * Edit screen for an expense's user and company exchange rates. It loads the expense from
 * TempCache with the key it was opened with, and shows the amount, the currency labels and the
 * calculated and stored rates. Each rate field and its desired-amount field stay in sync through
 * their setters: amount equals AmountTTC times rate, and rate equals amount divided by AmountTTC.
 * Prepare hides both sections and turns validation off. StartSafeAsync shows only the sections
 * whose currency differs and adds rules for them. Save turns validation on and returns the parsed
 * rates.
 */
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class ExchangeRateEditViewModel : BaseViewModel<ExchangeRateEditViewModel.NavigationParameter, ExchangeRateEditViewModel.NavigationResult>
    {
        #region OnDisplayed

        public static Action OnOpened { get; set; }
		
		#endregion

        #region Model

        /// <summary>
        /// ExpenseCacheKey names the TempCache entry that StartSafeAsync reads the expense from.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public int ReportTypeID { get; set; }
            public string ExpenseCacheKey { get; set; }
        }
        /// <summary>
        /// The rates chosen by the user, with Ok or Cancel.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public decimal UserConvRate { get; set; }
            public decimal CompanyConvRate { get; set; }
        }

        #endregion
		
        #region Service
		
        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private In2fContext context;
		
		#endregion

        /// <summary>
        /// Set in StartSafeAsync. The rate and desired-amount setters read AmountTTC from it, so
        /// they can only run after loading.
        /// </summary>
        private ExpenseModel expense;

        #region Model properties

        private string expenseAmount;
        public string ExpenseAmount
        {
            get { return expenseAmount; }
            set
            {
                // Setting the same text again does nothing: no notification is raised and nothing
                // is recomputed.
                if (expenseAmount == value)
                    return;

                expenseAmount = value;
                RaisePropertyChanged(() => ExpenseAmount);
            }
        }

        private string userCurrency;
        public string UserCurrency
        {
            get { return userCurrency; }
            set
            {
                if (userCurrency == value)
                    return;

                userCurrency = value;
                RaisePropertyChanged(() => UserCurrency);
            }
        }

        private string userConvRateCalculated;
        public string UserConvRateCalculated
        {
            get { return userConvRateCalculated; }
            set
            {
                if (userConvRateCalculated == value)
                    return;

                userConvRateCalculated = value;
                RaisePropertyChanged(() => UserConvRateCalculated);
            }
        }

        private string userDesiredAmount;
        public string UserDesiredAmount
        {
            get { return userDesiredAmount; }
            set
            {
                if (userDesiredAmount == value)
                    return;

                userDesiredAmount = value;

                // Rate from desired amount: 150 / 100 gives 1.5. The field is written directly, so
                // the UserConvRate setter and its recomputation do not run again. A null or
                // unparsable input gives "0". An AmountTTC of zero also gives "0".
                userConvRate = (expense.AmountTTC == 0 ? null : value.ToDecimal() / expense.AmountTTC)?.ToString("0.############") ?? '0'.ToString(); ;

                RaisePropertyChanged(() => UserDesiredAmount);
                RaisePropertyChanged(() => UserConvRate);
            }
        }

        public IValidationErrors UserConvRateErrors { get; set; }
        private string userConvRate;
        /// <summary>
        /// Stored with its plural error property so validation can report on it.
        /// </summary>
        public string UserConvRate
        {
            get { return userConvRate; }
            set
            {
                if (userConvRate == value)
                    return;

                // The desired amount is written to its field rather than through its setter, so no
                // reverse recomputation follows. For example, rate "1.5" on an AmountTTC of 100
                // gives "150". The result is rounded to two decimals, and a rate that cannot be
                // parsed gives "0".
                userConvRate = value;

                userDesiredAmount = (expense.AmountTTC * value.ToDecimal())?.ToString("0.##") ?? '0'.ToString();

                RaisePropertyChanged(() => UserConvRate);
                RaisePropertyChanged(() => UserDesiredAmount);
            }
        }

        private string companyCurrency;
        public string CompanyCurrency
        {
            get { return companyCurrency; }
            set
            {
                if (companyCurrency == value)
                    return;

                companyCurrency = value;
                RaisePropertyChanged(() => CompanyCurrency);
            }
        }

        private string companyConvRateCalculated;
        public string CompanyConvRateCalculated
        {
            get { return companyConvRateCalculated; }
            set
            {
                if (companyConvRateCalculated == value)
                    return;

                companyConvRateCalculated = value;
                RaisePropertyChanged(() => CompanyConvRateCalculated);
            }
        }

        private string companyDesiredAmount;
        public string CompanyDesiredAmount
        {
            get { return companyDesiredAmount; }
            set
            {
                if (companyDesiredAmount == value)
                    return;

                companyDesiredAmount = value;
                // Unlike the user side, this goes through the CompanyConvRate setter. That setter
                // rewrites companyDesiredAmount from the rate rounded to 8 decimals. For example,
                // 1 on an AmountTTC of 3 gives rate "0.33333333", and the amount then reads back
                // as "1". A zero AmountTTC gives the rate "0".
                CompanyConvRate = (expense.AmountTTC == 0 ? null : value.ToDecimal() / expense.AmountTTC)?.ToString("0.########") ?? '0'.ToString();

                RaisePropertyChanged(() => CompanyDesiredAmount);
                RaisePropertyChanged(() => CompanyConvRate);
            }
        }

        public IValidationErrors CompanyConvRateErrors { get; set; }
        private string companyConvRate;
        public string CompanyConvRate
        {
            get { return companyConvRate; }
            set
            {
                if (companyConvRate == value)
                    return;

                companyConvRate = value;

                // Rounded to two decimals; a rate that cannot be parsed gives "0".
                companyDesiredAmount = (expense.AmountTTC * value.ToDecimal())?.ToString("0.##") ?? '0'.ToString(); ;

                RaisePropertyChanged(() => CompanyConvRate);
                RaisePropertyChanged(() => CompanyDesiredAmount);
            }
        }

        /// <summary>
        /// Built from two translated strings each time it is read.
        /// </summary>
        public string CompanyCurrencyCaption
        {
            get { return $"{appManager.Translate("USER_CURRENCY")} ({appManager.Translate("COMPANY")})"; }
        }

        #endregion

        #region ViewModel properties

        private bool showUser;
        /// <summary>
        /// Set by StartSafeAsync to true when the user currency differs from the expense currency;
        /// it controls both the user section and its validation.
        /// </summary>
        public bool ShowUser
        {
            get { return showUser; }
            set
            {
                if (showUser == value)
                    return;

                showUser = value;
                RaisePropertyChanged(() => ShowUser);
            }
        }

        private bool showCompany;
        /// <summary>
        /// True only when the company currency differs from both the expense currency and the user
        /// currency.
        /// </summary>
        public bool ShowCompany
        {
            get { return showCompany; }
            set
            {
                if (showCompany == value)
                    return;

                showCompany = value;
                RaisePropertyChanged(() => ShowCompany);
            }
        }

        #endregion

        #region Action

        /// <summary>
        /// A shown rate that is empty or not positive keeps the screen open with its error.
        /// When user and company currency labels match, the user rate is also returned as the
        /// company rate. Unparsable text yields 0. Without a cache key the result is Cancel.
        /// </summary>
        public virtual ICommand Save =>
        new MvxCommand(() =>
        {
            // Rules exist only for the sections shown, so a hidden rate is never checked.
            EnableValidation();
            if (AllErrors.HasAnyRealError())
                return;

            var result = new NavigationResult
            {
                Result = string.IsNullOrEmpty(Param.ExpenseCacheKey) ? ViewModelResult.Cancel : ViewModelResult.Ok,
                CompanyConvRate = (UserCurrency == CompanyCurrency ? userConvRate : companyConvRate).ToDecimal().GetValueOrDefault(),
                UserConvRate = userConvRate.ToDecimal().GetValueOrDefault(),
            };

            ReturnResult(result);
        });
		
		#endregion
		
        public override void Prepare()
        {
            // Validation stays off until Save, so the view does not show errors while the fields
            // are first filled.
            ClearAllValidation();
            DisableValidation();

            ShowCompany = false;
            ShowUser = false;

            Title = appManager.Translate("CURRENCY_EXCHANGE_RATES");
        }
        protected override void StartSafeAsync()
        {
            // If the cache key is empty, the later Save still returns Cancel. The lines below read
            // from expense without checking it for null.
            expense = TempCache.Pull<ExpenseModel>(Param.ExpenseCacheKey);
            // First throws if no currency has the expense's ID.
            var devise = appManager.Devises.First(d => d.ID == expense.DeviseID);
            // The label is the symbol, followed by the code in parentheses when the two differ:
            // symbol "$" and code "USD" give "$ (USD)", while equal values give just one of them.
            ExpenseAmount = context.FormatAmount(connectedUser, expense.AmountTTC, devise.Sigle + (devise.Sigle != devise.Code ? " (" + devise.Code + ")" : String.Empty), false, "Default");
            devise = appManager.Devises.First(d => d.ID == expense.UserDeviseID);
            UserCurrency = devise.Sigle + (devise.Sigle != devise.Code ? " (" + devise.Code + ")" : String.Empty);
            // The calculated rate falls back to the stored rate, then to 0.
            UserConvRateCalculated = (expense.UserConvRateCalculated ?? expense.UserDeviseConvRate ?? 0).ToString("0.############");
            // Goes through the setter, so UserDesiredAmount is filled at the same time.
            UserConvRate = (expense.UserDeviseConvRate ?? 0).ToString("0.############");
            devise = appManager.Devises.First(d => d.ID == expense.ImputCompanyDeviseID);
            CompanyCurrency = devise.Sigle + (devise.Sigle != devise.Code ? " (" + devise.Code + ")" : String.Empty);
            CompanyConvRateCalculated = (expense.CompanyConvRateCalculated??expense.ImputCompanyDeviseConvRate ?? 0).ToString("0.############");
            // Through the setter as well, which also fills CompanyDesiredAmount.
            CompanyConvRate = (expense.ImputCompanyDeviseConvRate ?? 0).ToString("0.############");

            ShowUser = expense.UserDeviseID != expense.DeviseID;
            ShowCompany = expense.ImputCompanyDeviseID != expense.DeviseID && expense.ImputCompanyDeviseID != expense.UserDeviseID;

            if (showUser)
            {
                // Both rules apply only when the user section is visible: the rate must be given
                // and must be positive.
                AddValidationFor(() => UserConvRate).WithErrorProperty(() => UserConvRateErrors).Positive().Required();
            }

            if (showCompany)
            {
                AddValidationFor(() => CompanyConvRate).WithErrorProperty(() => CompanyConvRateErrors).Positive().Required();
            }
        }
    }
}
