/*
 * Creates or edits an internal guest and returns a display label for it. Prepare clears the guest
 * and disables validation. StartSafeAsync loads the guest by ID or builds a new one tied to the
 * connected user's account and company, and the bound properties write straight into that shared
 * model. Both names are required, and a nested rule checks the mail for uniqueness; it stays off
 * except during onSave, so the manager lookup runs only when saving.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;

using ZendaNoFramework;

using obsario.Manager;
using obsario.Model;
using obsario.Provider;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.Helpers;

using telveTor.MvvmCross.Validator;
using telveTor.MvvmCross.Validator.Extensions;

namespace obsario.Mobile.Core.ViewModels
{
    public class InternalGuestEditViewModel : BaseViewModel<InternalGuestEditViewModel.NavigationParameter, InternalGuestEditViewModel.NavigationResult>
    {
        #region Members

        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAxeManager axeManager;
        /// <summary>
        /// Kept as a field so onSave can switch it on and off around validation.
        /// </summary>
        private readonly UniqueMailRule uniqueMailRule;
        

        #endregion

        #region Validators

        public IValidationErrors FirstnameErrors { get; set; }
        public string Firstname
        {
            get => InternalGuest?.Firstname;
            set
            {
                InternalGuest.Firstname = value;
                RaisePropertyChanged(() => Firstname);
            }
        }

        public IValidationErrors LastnameErrors { get; set; }
        public string Lastname
        {
            get => InternalGuest?.Lastname;
            set
            {
                InternalGuest.Lastname = value;
                RaisePropertyChanged(() => Lastname);
            }
        }

        public IValidationErrors MailErrors { get; set; }
        public string Mail
        {
            get => InternalGuest?.Mail;
            set
            {
                InternalGuest.Mail = value;
                RaisePropertyChanged(() => Mail);
            }
        }

        public IValidationErrors InformationErrors { get; set; }
        public string Information
        {
            get => InternalGuest?.Information;
            set
            {
                InternalGuest.Information = value;
                RaisePropertyChanged(() => Information);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Null until StartSafeAsync runs; the setters above depend on that order.
        /// </summary>
        private InternalGuestModel InternalGuest;

        #endregion

        #region Constructor

        public InternalGuestEditViewModel()
        {
            AddValidationFor(() => Firstname)
                .WithErrorProperty(() => FirstnameErrors)
                .Required();
            AddValidationFor(() => Lastname)
                .WithErrorProperty(() => LastnameErrors)
                .Required();
            // The lambda reads the guest's ID when the rule runs, so it sees the loaded or new
            // guest rather than the null field present during construction.
            uniqueMailRule = new UniqueMailRule(() => InternalGuest.ID);
            AddValidationFor(() => Mail)
                .WithErrorProperty(() => MailErrors)
                .AddRule(uniqueMailRule);
            // Information has no rules and is registered only to bind its error property.
            AddValidationFor(() => Information)
                .WithErrorProperty(() => InformationErrors);
        }

        #endregion

        #region Commands

        public virtual ICommand Save
        {
            get { return new MvxCommand(onSave); }
        }

        #endregion

        public override void Prepare()
        {
            DisableValidation();
            Title = appManager.Translate("INTERNAL_GUEST_TITLE_EDIT");
            InternalGuest = null;
        }

        protected override void StartSafeAsync()
        {
            // No parameter, or an ID of 0 or less, means a new guest.
            if (Param != null && Param.InternalGuestID > 0)
            {
                InternalGuest = axeManager.GetInternalGuest(Param.InternalGuestID);
                // An existing guest is validated at once, while a new one is not flagged until its
                // first save.
                EnableValidation();
            }
            else
            {
                InternalGuest = new InternalGuestModel();
                InternalGuest.UniqueID = DC.Resolve<In2fContext>().NewGuid();
                InternalGuest.AccountID = connectedUser.AccountID;
                // CompanyID.Value requires the connected user to have a company.
                InternalGuest.CompanyID = connectedUser.CompanyID.Value;
            }

            SaveValidationState();
        }

        #region Commands
        private void onSave()
        {
            // The uniqueness rule is on only for this pass: Mail is raised and validation enabled
            // while it is on, so this run includes the duplicate check, and turning it off
            // afterwards keeps later Mail edits from calling the manager.
            uniqueMailRule.Enabled = true;
            RaisePropertyChanged("Mail");
            EnableValidation();
            uniqueMailRule.Enabled = false;

            // A duplicate mail from the pass above counts here, so saving stops and the page stays
            // open.
            if (AllErrors.HasAnyRealError())
            {
                return;
            }

            try
            {
                axeManager.SaveInternalGuest(InternalGuest);

                RequestSync();
                string information = string.Empty;
                if (!string.IsNullOrEmpty(this.Information))
                {
                    information = " (" + this.Information +")";
                }
                // The label is last name, first name, then information in parentheses; Lastname
                // "L", Firstname "F" and Information "Sales" give "L F (Sales)", and with no
                // information the parenthesis is left off.
                ReturnResult(new NavigationResult() { Result = ViewModelResult.Ok, InternalGuest = InternalGuest.Lastname + " " + InternalGuest.Firstname + information });
            }
            catch (Exception ex)
            {
                LogSelf();
                ex.HandleException(true);
            }
        }

        #endregion

        #region ViewModels

        public class NavigationParameter
        {
            public string messageId { get; set; }
            public int InternalGuestID { get; set; }

            public NavigationParameter() { }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }

            public string InternalGuest { get; set; }

            public NavigationResult() { }
        }

        #endregion

        #region Custom rule

        /// <summary>
        /// Passes the account, company, current guest ID and mail to IsInternalGuestMailUnique and
        /// returns its answer.
        /// </summary>
        private class UniqueMailRule : IValidationRule
        {
            private readonly Func<int> valueId;
            private ConnectedUser cu;

            /// <summary>
            /// Defaults to false, so the rule accepts every value until onSave turns it on.
            /// </summary>
            public bool Enabled { get; set; }
            public UniqueMailRule(Func<int> valueId)
            {
                this.valueId = valueId;
                Message = ZendaNo.Resolve<IAppManager>().Translate("INTERNALGUEST_MAIL_NOT_UNIQUE");
            }

            public string Message { get; }

            public bool Validate(object value)
            {
                // A disabled rule, a null value or an empty mail all pass, so an empty mail is
                // never reported as a duplicate.
                if (!Enabled) return true;

                if (value == null)
                {
                    return true;
                }

                string mail = value.ToString();
                if (string.IsNullOrEmpty(mail))
                {
                    return true;
                }

                // The connected user is resolved on first use and reused by later checks.
                if (cu == null)
                {
                    cu = ZendaNo.Resolve<ConnectedUser>();
                }
                return ZendaNo.Resolve<IAxeManager>().IsInternalGuestMailUnique(cu.AccountID, cu.CompanyID.Value, valueId.Invoke(), mail);
            }
        }

        #endregion
    }
}
