/*
 * Edits one payment method held in the base class's axeValeur, exposing its pro flag,
 * company-debit flag, counterpart account and type as bindable properties that write straight to
 * the model and raise change notifications. Start builds the selectable payment types, each titled
 * by translation, and SelectedType maps between that list and the model's Type code. Creating a
 * new entry applies default values, deferred when the type list does not exist yet. Validation
 * covers the four edited properties, and saving hands the model to the axe manager.
 */
using obsario.Manager;
using obsario.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class PaymentMethodEditViewModel : BaseAxeValeurEditViewModel<PaymentMethodModel>
    {
        #region Private Fields

        [ZendaNoFramework.InjectFieldAttribute]
        private obsario.Provider.ConnectedUser _connectedUser;
        [ZendaNoFramework.InjectFieldAttribute]
        private IAppManager _appManager;
        [ZendaNoFramework.InjectFieldAttribute]
        private IAxeManager _axeManager;

        /// <summary>
        /// Selectable payment types, null until Start fills it; SelectedType and OnCreatingEntry
        /// both read it.
        /// </summary>
        private List<PaymentType> _Types;

        #endregion Private Fields

        #region Base 

        protected override obsario.Provider.ConnectedUser connectedUser
        {
            get
            {
                return _connectedUser;
            }
        }

        protected override IAppManager appManager
        {
            get
            {
                return _appManager;
            }
        }

        protected override IAxeManager axeManager
        {
            get
            {
                return _axeManager;
            }
        }

        #endregion Base 

        #region DataProperties 


        public bool IsPro
        {
            get
            {
                return axeValeur != null && axeValeur.IsPro;
            }
            // Setting false also clears IsDebitingCompany, so a method that is not pro never stays
            // flagged as debiting the company. The setter needs axeValeur to be set, while the
            // getter returns false when it is not.
            set
            {
                axeValeur.IsPro = value;

                if(!IsPro)
                {
                    IsDebitingCompany = false;
                }

                RaisePropertyChanged(() => IsPro);
            }
        }

        public List<PaymentType> Types
        {
            get
            {
                return _Types;
            }
            set
            {
                _Types = value;

                RaisePropertyChanged(() => Types);
            }
        }

        public PaymentType SelectedType
        {
            get
            {
                // Finds the list entry whose Type equals the model's code, giving null when
                // axeValeur is null or no entry matches.
                return _Types.FirstOrDefault(t => t.Type == axeValeur?.Type);
            }
            set
            {
                if (axeValeur != null)
                {
                    // Only the type code is stored on the model; the translated title stays in the
                    // list.
                    axeValeur.Type = value.Type;
                }

                RaisePropertyChanged(() => SelectedType);
            }
        }



        public bool IsDebitingCompany
        {
            get
            {
                return axeValeur != null && axeValeur.IsDebitingCompany;
            }
            set
            {
                axeValeur.IsDebitingCompany = value;
                RaisePropertyChanged(() => IsDebitingCompany);
            }
        }

        public string CounterPartAccountCorp
        {
            get
            {
                return axeValeur?.CounterPartAccountCorp;
            }
            set
            {
                axeValeur.CounterPartAccountCorp = value;
                RaisePropertyChanged(() => CounterPartAccountCorp);
            }
        }

        #endregion DataProperties

        public override void Start()
        {
            base.Start();
            // Each title comes from the key PAYMENT_METHOD_TYPE_ plus the upper-cased code, e.g.
            // "BankTransfer" gives PAYMENT_METHOD_TYPE_BANKTRANSFER; sorting by translated title
            // makes the order follow the current language.
            _Types = new List<PaymentType>()
            {
                new PaymentType(appManager, "BankTransfer")
                ,new PaymentType(appManager, "Cash")
                ,new PaymentType(appManager, "Check")
                ,new PaymentType(appManager, "CreditCard")
                ,new PaymentType(appManager, "DirectDebit")
                ,new PaymentType(appManager, "ElectronicTolling")
                ,new PaymentType(appManager, "Other")
                ,new PaymentType(appManager, "Paypal")
            }.OrderBy(s => s.Title).ToList();
        }

        public class PaymentType
        {
            public string Title { get; set; }
            public string Type { get; set; }

            public PaymentType(IAppManager appManager, string type)
            {
                Type = type;
                Title = appManager.Translate("PAYMENT_METHOD_TYPE_" + Type.ToUpper());
            }

            #region Object members

            /// <summary>
            /// Equality and hash use only Type, so two entries with the same code but different
            /// titles compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is PaymentType && this.Type == (obj as PaymentType).Type;
            }

            public override int GetHashCode()
            {
                return Type.GetHashCode();
            }

            #endregion Object members
        }

        #region methods
        #region Overrideable

        protected override void OnCreatingEntry()
        {
            if (_Types == null)
            {
                // Without the type list, the defaults are applied after a 250 ms delay on the main
                // thread, relying on Start having filled _Types by then; RaiseAllPropertiesChanged
                // then refreshes bindings for the values written directly to the model.
                Task.Delay(250).ContinueWith(ta =>
                {
                    InvokeOnMainThread(() =>
                    {
                        axeValeur.CounterPartAccountCorp = "401000";
                        axeValeur.Type = "Other";
                        SelectedType = _Types.First(t => t.Type == "Other");
                        RaiseAllPropertiesChanged();
                    }, true);
                });
            }
            else
            {
                // New entries default to type Other and counterpart account 401000; assigning
                // SelectedType raises its change notification.
                axeValeur.CounterPartAccountCorp = "401000";
                axeValeur.Type = "Other";
                SelectedType = _Types.First(t => t.Type == "Other");
            }
        }

        #region valuesValidation

        protected override void OnCreateValidationRules()
        {
            // Registers validation for each property the view edits.
            AddValidationFor(() => IsPro);
            AddValidationFor(() => SelectedType);
            AddValidationFor(() => IsDebitingCompany);
            AddValidationFor(() => CounterPartAccountCorp);
        }

        protected override void OnSave()
        {
            axeManager.SavePaymentMethod(axeValeur, false);
        }

        #endregion valuesValidation

        #endregion Overrideable
        #endregion methods
    }
}
