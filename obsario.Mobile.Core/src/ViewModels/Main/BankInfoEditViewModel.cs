/*
 * Edits the connected user's bank details as a preference group: one category holding a
 * transfer-type list and four text fields, filled from the connected user on each start and
 * written back on save. Choosing the transfer type relabels the fields and shows the routing
 * number only for the non-SEPA type. Saving validates BIC and IBAN only for SEPA, copies the
 * values onto connectedUser, saves a UserModel copy through the user manager, refreshes the
 * context's current user, requests a sync and closes. loadPreferences must run before
 * StartSafeAsync assigns field values, because the fields are created there.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.common;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using Newtonsoft.Json;
using telveTor.MvvmCross.Preference;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public class BankInfoEditViewModel : BaseViewModel
    {
        /// <summary>
        /// These keys serve both as the list choice values and as the stored RefundType.
        /// </summary>
        private const string TransferTypeSepa = "SEPA";
        private const string TransferTypeOther = "OTHER";
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private In2fContext context;
        private bool initialized;
        private int currentUserID;
        private readonly IMvxPreferenceGroup preferences = new MvxPreferenceGroup();
        private MvxPreferenceCategory userBankInfo;
        private MvxListPreference bankTransferType;
        private MvxStringPreference bankName;
        private MvxStringPreference bic;
        private MvxStringPreference routingNumber;
        private MvxStringPreference iban;

        /// <summary>
        /// The getter builds a new command object on every read.
        /// </summary>
        public ICommand Save => new MvxAsyncCommand(save);

        public bool Initialized
        {
            get => initialized;
            set => SetProperty(ref initialized, value);
        }

        public IMvxPreferenceGroup Preferences => preferences;

        public void Init()
        {
            Title = appManager.Translate("SETTINGS");
        }

        protected override void StartSafeAsync()
        {
            // Preferences are built only on first start, because loadPreferences adds a new
            // category to the group each time it runs; a user change only updates currentUserID.
            if (!Initialized || connectedUser.ID != currentUserID)
            {
                if (!Initialized)
                {
                    loadPreferences();
                }
                currentUserID = connectedUser.ID;
                Initialized = true;
            }
            // With no stored RefundType the type is inferred from the routing number: null or ""
            // gives "SEPA", while a value such as "021000021" gives "OTHER".
            if (connectedUser.RefundType == null)
            {
                bankTransferType.Value = string.IsNullOrEmpty(connectedUser.RoutingNumber) ? TransferTypeSepa : TransferTypeOther;
            }
            else
            {
                bankTransferType.Value = connectedUser.RefundType;
            }
            bic.Value = connectedUser.SwiftOrBic;
            iban.Value = connectedUser.AccountNumber;
            bankName.Value = connectedUser.BankName;
            routingNumber.Value = connectedUser.RoutingNumber;
        }

        private void loadPreferences()
        {
            userBankInfo = new MvxPreferenceCategory { Title = appManager.Translate(obsarioApp.USER_BANK_INFO_2) };
            preferences.AddPreference(userBankInfo);

            bankTransferType = new MvxListPreference
            {
                Title = obsarioApp.USER_BANK_SEPA,
                OnValueChanged = (sender, value) =>
                {
                    sender.Summary = isSepaTransferType() ? obsarioApp.SEPA : obsarioApp.OTHER;
                    bic.Title = isSepaTransferType() ? obsarioApp.USER_BIC : obsarioApp.USER_BIC_SWIFT;
                    routingNumber.Summary = isSepaTransferType() ? string.Empty : MobileStrings.USER_ROUTING_NUMBER_SHORT_HELP;
                    routingNumber.Visible = !isSepaTransferType();
                    iban.Title = isSepaTransferType() ? obsarioApp.USER_IBAN : obsarioApp.USER_BANK_ACCOUNT_NUMBER;
                    iban.Summary = isSepaTransferType() ? string.Empty :obsarioApp.USER_ACCOUNT_NUMBER_HELP;
                }
            };
            bankTransferType.Choices.Add(new ListPreferenceItem(TransferTypeSepa, obsarioApp.SEPA));
            bankTransferType.Choices.Add(new ListPreferenceItem(TransferTypeOther, obsarioApp.OTHER));
            bic = new MvxStringPreference {Title = appManager.Translate("USER_BIC")};
            iban = new MvxStringPreference { Title = appManager.Translate("USER_IBAN") };
            bankName = new MvxStringPreference { Title = appManager.Translate("USER_BANK_NAME") };
            routingNumber = new MvxStringPreference {Title = appManager.Translate("USER_BANK_ROUTING_NUMBER")};

            // The order of these calls is the order of the fields within the category.
            userBankInfo.AddPreference(bankTransferType);
            userBankInfo.AddPreference(bankName);
            userBankInfo.AddPreference(bic);
            userBankInfo.AddPreference(iban);
            userBankInfo.AddPreference(routingNumber);
        }

        /// <summary>
        /// A null or unknown value is not "SEPA", so it gets the OTHER labels and is saved without
        /// BIC/IBAN validation.
        /// </summary>
        private bool isSepaTransferType() => bankTransferType.Value == TransferTypeSepa;

        private async Task save()
        {
            try
            {
                var validator = new SepaValidator();
                // An empty BIC or IBAN is accepted; a non-empty invalid one shows an alert and
                // returns before anything on connectedUser is changed.
                if (isSepaTransferType() && !string.IsNullOrEmpty(bic.Value) && !validator.BicIsValid(bic.Value))
                {
                    UserDialogs.Instance.Alert(appManager.Translate("USER_BIC_INFO"));
                    return;
                }
                if (isSepaTransferType() && !string.IsNullOrEmpty(iban.Value) && !validator.IbanIsValid(iban.Value))
                {
                    UserDialogs.Instance.Alert(appManager.Translate("USER_IBAN_INFO"));
                    return;
                }

                // For the OTHER type, BIC and account number are stored exactly as entered, with
                // no validation.
                connectedUser.SwiftOrBic = !string.IsNullOrEmpty(bic.Value) && isSepaTransferType() && !validator.BicIsValid(bic.Value) ? string.Empty : bic.Value;
                connectedUser.AccountNumber = !string.IsNullOrEmpty(iban.Value) && isSepaTransferType() && !validator.IbanIsValid(iban.Value) ? string.Empty : iban.Value;
                
                connectedUser.BankName = bankName.Value;
                connectedUser.RefundType = bankTransferType.Value;
                // A SEPA save clears the routing number, so a later start with RefundType unset
                // would infer "SEPA" again.
                if (connectedUser.RefundType == TransferTypeSepa)
                {
                    connectedUser.RoutingNumber = null;
                }
                else
                {
                    connectedUser.RoutingNumber = routingNumber.Value;
                }

                // The saved user is re-read with WhoAmI so the context's Me reflects the server
                // copy before the sync is requested and the view closes.
                await DC.Resolve<IUserManager>().Save(mapToUserModel(connectedUser));
                ((MobileContext)context).Me = DC.Resolve<IUserManager>().WhoAmI();
                RequestSync();
                Close(this);
            }
            catch (Exception e)
            {
                // On failure the exception is logged and handed to the helper, and Close is
                // skipped, so the view stays open with the entered values.
                this.LogSelf();
                CoreHelper.HandleException(e, true);
            }
        }

        /// <summary>
        /// A JSON round-trip copies every property of connectedUser whose serialized name matches a
        /// UserModel property; properties without a matching name are dropped.
        /// </summary>
        private UserModel mapToUserModel(ConnectedUser connectedUser) => JsonConvert.DeserializeObject<UserModel>(JsonConvert.SerializeObject(connectedUser));
    }
}
