/*
 * Builds and runs the settings screen as a tree of preference objects, loads the connected user's
 * stored values into it, and writes edits back to the user record and to AppSettings. Init builds
 * the tree through loadPreferences, but only on the first call or when a different user is
 * connected. StartSafeAsync then fills the payment method choices, calls init() to copy stored
 * values into every preference, snapshots validation state and clears the loading flag. Edits run
 * through each preference's OnValueChanged callback; OnPreferenceViewDestroy saves through
 * saveSettingsAsync when the state changed. Optional preferences stay null when not shown, and
 * init and save check each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using obsario;
using obsario.common;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Provider;
using obsario.Resources;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Core.WebServices;
using obsario.SharedConfiguration;
using telveTor.MvvmCross.Preference;
using Newtonsoft.Json;
using obsario.Mobile.Provider;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public class SettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Stored values of the bankTransferType choices. The chosen one is written to
        /// connectedUser.RefundType, and isSepaTransferType compares against TransferTypeSepa to
        /// pick the validation rules and labels for the bank fields.
        /// </summary>
        private const string TransferTypeSepa = "SEPA";
        private const string TransferTypeOther = "OTHER";

        /// <summary>
        /// None of these readonly fields is assigned in this class, and the constructor is empty.
        /// They must already be set when Init, StartSafeAsync and the preference callbacks use
        /// them.
        /// </summary>
        [InjectField] private readonly ConnectedUser connectedUser;
        [InjectField] private readonly IAxeManager axeManager;
        [InjectField] private readonly IAppManager appManager;
        [InjectField] private readonly In2fContext context;
        [InjectField] private readonly IVehicleManager vehicleManager;
        [InjectField] private readonly ITranslationProvider translationProvider;
        [InjectField] private readonly IUserManager userManager;
        [InjectField] private readonly IAvailableAccountService availableAccountService;

        /// <summary>
        /// Id of the user the preference tree was last built for. Init compares it with
        /// connectedUser.ID and rebuilds when another user has logged in since.
        /// </summary>
        private int currentUserID;

        /// <summary>
        /// Set to true after the first build. Together with currentUserID it lets Init reuse the
        /// existing tree when the same user returns to the screen.
        /// </summary>
        private bool initialized;
        public bool Initialized
        {
            get { return initialized; }
            set { SetProperty(ref initialized, value); }
        }

        /// <summary>
        /// True only when probating archiving is on and the module name equals the given literal,
        /// compared after lowercasing both sides. A null module name makes the comparison false.
        /// When true, validateTaxPayerIdentification rejects a blank tax number and loadPreferences
        /// marks the field as a required warning.
        /// </summary>
        private bool isTaxPayerMandatory => CoreHelper.Context.Me.ProbatingArchiving &&
                                            CoreHelper.Context.Me.ProbatingArchivingModule?.ToLower() == "Aruba".ToLower();
        /// <summary>
        /// False for accounts whose mail ends with "@" followed by the configured no-mail domain.
        /// For those users loadPreferences shows a single information row in the email notification
        /// category instead of the email toggles.
        /// </summary>
        public bool IsRealEmailUser => !connectedUser.Mail.EndsWith($"@{GlobalSettings.Instance.NoMailDomain}");

        /// <summary>
        /// The whole notification section is built only when the account type is anything other
        /// than "Pro".
        /// </summary>
        public bool DisplayNotificationTabs => CoreHelper.Context.Me.AccountType != "Pro";

        /// <summary>
        /// Each read of this property creates a new command instance.
        /// </summary>
        public ICommand NavigateToReportList => new MvxCommand(() => { NavigateToMainView(); });

        /// <summary>
        /// Raised at most once per installation. StartSafeAsync sets
        /// AppSettings.IsTutoNotificationOptinsTabShown before raising it on the main thread.
        /// </summary>
        public event EventHandler<EventArgs> OnNotificationOptinsTutorialRequest;
        /// <summary>
        /// Preference fields created by loadPreferences. Some of them may stay null: the bank
        /// editors exist only on Android when bank input is allowed, ocrAutoDetectCategoriesEnabled
        /// only when the user may switch it, and the notification toggles only for matching roles.
        /// init, validation setup and save all check for null before touching them.
        /// </summary>
        private MvxListPreference language;
        private MvxActionPreference vehicle;
        private MvxListPreference distanceUnit;
        private MvxListPreference volumeUnit;
        private MvxBooleanPreference currencyBeforeAmount;
        private MvxListPreference dateFormat;
        private MvxListPreference devise;
        private MvxListPreference paymentMethod;
        private MvxStringPreference pdfReference;
        private MvxBooleanPreference pdfShowComment;
        private MvxBooleanPreference pdfShowProof;
        private MvxBooleanPreference pdfShowAxes;
        private MvxBooleanPreference pdfShowAccountingAccount;
        private MvxBooleanPreference pdfShowValidation;
        private MvxListPreference pdfSubtitle;
        private MvxPreferenceCategory userGeneralInfo;
        private MvxStringPreference firstName;
        private MvxStringPreference lastName;
        private MvxStringPreference phoneMobile;
        private MvxStringPreference phonePro;
        private MvxStringPreference taxPayerIdentificationNumber;
        private MvxBooleanPreference syncAuto;
        private MvxActionPreference syncNow;
        private MvxActionPreference resetData;
        private MvxBooleanPreference ocrEnabled;
        private MvxBooleanPreference ocrAutoDetectCategoriesEnabled;
        private MvxPreferenceCategory userBankInfo;
        /// <summary>
        /// bankTransferType, bic, iban, bankName and routingNumber are created together. init and
        /// saveSettingsAsync test bic alone to decide whether the whole bank group exists.
        /// </summary>
        private MvxListPreference bankTransferType;
        private MvxStringPreference bic;
        private MvxStringPreference iban;
        private MvxStringPreference bankName;
        private MvxStringPreference routingNumber;
        /// <summary>
        /// Replaces the inline bank editors on platforms other than Android and opens a separate
        /// bank info screen.
        /// </summary>
        private MvxActionPreference showBankInfo;
        private MvxListPreference appTheme;
        private MvxBooleanPreference notifMobileWhenManagerRejects;
        private MvxBooleanPreference notifMobileWhenNDFPayed;
        private MvxBooleanPreference notifMobileWhenNeedToApproveNDF;
        private MvxBooleanPreference notifMobileWhenNeedToApproveODM;
        private MvxBooleanPreference notifMobileWhenExpenseIsModified;
        private MvxBooleanPreference notifMobileWhenExpenseOwnerAnswersConversation;
        private MvxBooleanPreference notifEmailWhenManagerRejects;
        private MvxBooleanPreference notifEmailWhenNDFPayed;
        private MvxBooleanPreference notifEmailWhenNeedToApproveNDF;
        private MvxBooleanPreference notifEmailWhenNeedToVerifyNDF;
        private MvxBooleanPreference notifEmailWhenNeedToAccountNDF;
        private MvxBooleanPreference notifEmailWhenNeedToApproveODM;
        private MvxBooleanPreference notifEmailWhenNeedToVerifyODM;
        private MvxBooleanPreference notifEmailWhenNeedToAccountODM;
        private MvxBooleanPreference notifEmailWhenExpenseIsModified;
        private MvxBooleanPreference notifEmailWhenAdvancePaymentResquestIsCreated;
        private MvxBooleanPreference notifEmailWhenNeedToApproveVehicle;
        private MvxBooleanPreference notifEmailWhenExpenseOwnerAnswersConversation;
        /// <summary>
        /// Category containers. catUserInfo has no title and groups userGeneralInfo with the
        /// optional bank category.
        /// </summary>
        private MvxPreferenceCategory catPersonalInfo;
        private MvxPreferenceCategory catExportPdf;
        private MvxPreferenceCategory catUserInfo;
        private MvxPreferenceCategory catSynchronizeInfo;
        private MvxPreferenceCategory catOcrInfo;
        private MvxPreferenceCategory catMobileNotif;
        private MvxPreferenceCategory catEmailNotif;
        /// <summary>
        /// Last known auto-sync state. syncAuto's callback asks for confirmation only when the
        /// switch goes from true to false.
        /// </summary>
        private bool initialSyncAuto;
        /// <summary>
        /// Default vehicle picked on this screen, where null means none. saveSettingsAsync stores
        /// its UniqueID, or null, as the DefaultVehicleID parameter.
        /// </summary>
        private VehiculeModel selectedVehicle { get; set; }

        /// <summary>
        /// Always exposes the same group instance. loadPreferences clears and refills it rather
        /// than replacing it, so anything bound to Preferences keeps working after a rebuild.
        /// </summary>
        public IMvxPreferenceGroup Preferences => preferences;

        private readonly IMvxPreferenceGroup preferences = new MvxPreferenceGroup();
        /// <summary>
        /// True from Init until StartSafeAsync has finished init(). While it is set, the IBAN and
        /// BIC validators and canChangeTaxPayerIdentificationNumber accept any value, so loading
        /// stored data never clears a field or shows a dialog.
        /// </summary>
        private bool loading;

        /// <summary>
        /// Does nothing; all setup happens in Init and StartSafeAsync.
        /// </summary>
        public SettingsViewModel()
        {
        }

        /// <summary>
        /// Result callback of the currency chooser opened by the "0" entry of devise. A result
        /// other than Ok leaves everything as it was. A currency missing from the list is first
        /// enabled through appManager.EnableDevise, then the choices are rebuilt exactly as
        /// loadPreferences builds them. The new value is set only after that rebuild, because
        /// devise's OnValueChanged looks the value up with First and would throw if the entry were
        /// missing.
        /// </summary>
        private void onCurrencyChoosed(CurrencyChooserViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok) return;

            // La devise sélectionnée n'existe pas dans la liste
            if (devise.Choices.FirstOrDefault(d => d.Value == result.CurrencyID.ToString()) == null)
            {
                // First throws if the returned CurrencyID is not in appManager.Devises.
                var deviseModel = appManager.Devises.First(d => d.ID == result.CurrencyID);
                appManager.EnableDevise(deviseModel);
            }

            // reload the list of devises
            devise.Choices.Clear();
            devise.Choices.AddRange(from l in appManager.GetUsedDevise(true).OrderBy(l => l.Libelle)
                select new ListPreferenceItem(l.ID.ToString(), l.Sigle + " " + l.Libelle + " (" + l.Code + ")"));
            // Sentinel entry with value "0". Selecting it makes devise's callback open the chooser
            // instead of keeping "0" as the value.
            devise.Choices.Add(new ListPreferenceItem(0.ToString(), appManager.Translate("OTHER_CURRENCY")));

            // Fires devise's OnValueChanged with a real id, which sets the summary to the matching
            // list title.
            devise.Value = result.CurrencyID.ToString();
        }

        /// <summary>
        /// Result callback of the vehicle list. A default VehicleID means the user picked the empty
        /// item, so the selection is cleared. Any other id is loaded through vehicleManager.
        /// </summary>
        private void onVehicleSelected(VehicleListViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok)
                return;

            selectedVehicle = 
                result.VehicleID != default 
                ? vehicleManager.Get(result.VehicleID) 
                : null;

            displayVehicleName();
        }

        /// <summary>
        /// vehicle has no value of its own, so its Summary shows the name and is also the property
        /// validation tracks.
        /// </summary>
        private void displayVehicleName()
        {
            vehicle.Summary = selectedVehicle == null ? string.Empty : selectedVehicle?.DisplayName();
        }

        /// <summary>
        /// Called before the view starts. Sets the title and raises the loading flag on every call,
        /// but rebuilds the preference tree only on first use or after a user switch. For example,
        /// a second visit by the same user skips loadPreferences and keeps the existing preference
        /// objects.
        /// </summary>
        public void Init()
        {
            Title = appManager.Translate("SETTINGS");

            // Set even when no rebuild happens, so the init() that StartSafeAsync runs next
            // repopulates the fields without triggering validation dialogs.
            loading = true;

            if (!Initialized || connectedUser.ID != currentUserID)
            {
                loadPreferences();
                currentUserID = connectedUser.ID;
                Initialized = true;
            }
        }

        /// <summary>
        /// Rebuilds the payment method choices on every start, then populates all values and ends
        /// the loading phase. It needs a company axis whose SpecificCode is "PaymentMethod",
        /// because First throws otherwise. A null CompanyID is queried as 0 through
        /// GetValueOrDefault. The values are read for the current user.
        /// </summary>
        protected override void StartSafeAsync()
        {
            var axe = axeManager.GetAxes(connectedUser.CompanyID.GetValueOrDefault()).First(a => a.SpecificCode == "PaymentMethod");
            var paymentMethods = axeManager.GetAxeValeurs<PaymentMethodModel>(axe.ID, new AxeValeurQueryOptions
                                                                              {
                                                                                  UserID = connectedUser.ID
                                                                              });
            // Two entries are placed before the real payment methods: "NONE" at index 0, with an
            // empty UniqueID, and "last used" at index 1, with UniqueID "LAST". Their negative ids
            // keep the pro or personal suffix off their labels, and index 0 is the fallback
            // paymentMethod's callback uses for unknown values.
            paymentMethods.Insert(0, new PaymentMethodModel
                                     {
                                         ID = -2,
                                         UniqueID = "",
                                         TradCode = "NONE"
                                     });
            paymentMethods.Insert(1, new PaymentMethodModel
                                     {
                                         ID = -1,
                                         UniqueID = "LAST",
                                         TradCode = "USER_DEFAULT_PAYEMENT_METHOD_LAST_USED"
                                     });
            paymentMethod.Choices.Clear();
            // Label rule: a real method with a positive id, for example one with IsPro true, shows
            // its translated name followed by the translated PAYMENT_METHOD_PRO_SHORT text in
            // parentheses. The two synthetic entries show only their translated name.
            paymentMethod.Choices.AddRange(from pm in paymentMethods
                                           select new ListPreferenceItem(pm.UniqueID, appManager.Translate(pm.TradCode) + (pm.ID > 0 ? " (" +
                                               appManager.Translate(pm.IsPro ? "PAYMENT_METHOD_PRO_SHORT" : "PAYMENT_METHOD_PERSO_SHORT") + ")" : "")));

            // Must run after the choices above are filled. Setting paymentMethod.Value fires a
            // callback that falls back to Choices[0] when the stored value is not in the list.
            init();
            // Taken after init() so the snapshot holds the user's stored values rather than the
            // empty preferences.
            SaveValidationState();
            loading = false;

            // The flag is saved before the event is raised, so the tutorial request is not
            // repeated even if the handler fails.
            if (!AppSettings.IsTutoNotificationOptinsTabShown)
            {
                AppSettings.IsTutoNotificationOptinsTabShown = true;
                InvokeOnMainThread(() =>
                {
                    OnNotificationOptinsTutorialRequest?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        /// <summary>
        /// Copies the connected user's fields, parameters and AppSettings into the preferences.
        /// Each assignment fires that preference's OnValueChanged, which rebuilds its summary. It
        /// runs after each start and again after every sync through onSyncDone. Boolean parameters
        /// stored as strings count as on only when they equal "true" exactly.
        /// </summary>
        private void init()
        {
            language.Value = connectedUser.Culture;
            distanceUnit.Value = connectedUser.DistanceMeasureIsKm ? "1" : "0";
            volumeUnit.Value = connectedUser.VolumeMeasureUnit;
            dateFormat.Value = connectedUser.DateFormatID.ToString();
            // devise is set before currencyBeforeAmount because the latter's summary preview reads
            // devise.Value to pick the currency symbol.
            devise.Value = connectedUser.DeviseID.ToString();
            currencyBeforeAmount.Value = connectedUser.CurrencyBeforeAmount.GetValueOrDefault();

            // A vehicle is looked up only when a unique id is stored. An empty parameter leaves
            // selectedVehicle as it is.
            var vehicleUniqueID = connectedUser.GetParameter(UserParameters.DefaultVehicleID);
            if (!string.IsNullOrEmpty(vehicleUniqueID))
            {
                selectedVehicle = vehicleManager.Get(vehicleUniqueID);
            }
            
            displayVehicleName();

            pdfReference.Value = connectedUser.GetParameter(UserParameters.Reference);
            pdfShowComment.Value = connectedUser.GetParameter(UserParameters.ShowComments) == "true";
            pdfShowProof.Value = connectedUser.GetParameter(UserParameters.ShowProofs) == "true";
            pdfShowAxes.Value = connectedUser.GetParameter(UserParameters.ShowAxes) == "true";
            pdfShowAccountingAccount.Value = connectedUser.GetParameter(UserParameters.ShowAccountingAccount) == "true";
            pdfShowValidation.Value = connectedUser.GetParameter(UserParameters.ShowValidation) == "true";
            pdfSubtitle.Value = connectedUser.GetParameter(UserParameters.Subtitle);

            paymentMethod.Value = connectedUser.GetParameter(UserParameters.DefaultPaymentMethod);

            firstName.Value = connectedUser.FirstName;
            lastName.Value = connectedUser.LastName;
            phoneMobile.Value = connectedUser.PhoneNumberMobile;
            phonePro.Value = connectedUser.PhoneNumberPro;
            taxPayerIdentificationNumber.Value = connectedUser.TaxpayerIdentificationNumber;

            syncAuto.Value = AppSettings.AutoSyncEnabled;
            initialSyncAuto = AppSettings.AutoSyncEnabled;

            ocrEnabled.Value = AppSettings.OcrEnabled;
            // Null when the user cannot switch OCR category detection, because loadPreferences did
            // not create the preference.
            if (ocrAutoDetectCategoriesEnabled != null)
            {
                ocrAutoDetectCategoriesEnabled.Value = connectedUser.IsOcrAutoDetectCategoriesEnabled;
            }

            appTheme.Value = AppSettings.Theme;

            // bic exists only when the Android bank editors were built, so this guards the whole
            // bank group.
            if (bic != null)
            {
                // A stored RefundType wins. Without one, the type is derived from the routing
                // number: an empty one gives SEPA and a non-empty one gives OTHER. The type is set
                // before bic and iban so that their callbacks, which check isSepaTransferType,
                // already see the right type.
                bankTransferType.Value = connectedUser.RefundType == null ?
                    string.IsNullOrEmpty(connectedUser.RoutingNumber) ? TransferTypeSepa : TransferTypeOther :
                    connectedUser.RefundType;
                bic.Value = connectedUser.SwiftOrBic;
                iban.Value = connectedUser.AccountNumber;
                bankName.Value = connectedUser.BankName;
                routingNumber.Value = connectedUser.RoutingNumber;
            }

            // Mobile toggles come from string user parameters read through GetBooleanParameter. A
            // toggle not created for this user's role is skipped.
            if (notifMobileWhenManagerRejects != null)
                notifMobileWhenManagerRejects.SetValue(connectedUser.GetBooleanParameter(UserParameters.MobileWhenManagerRejects));
            if (notifMobileWhenNDFPayed != null)
                notifMobileWhenNDFPayed.SetValue(connectedUser.GetBooleanParameter(UserParameters.MobileWhenNDFPayed));
            if (notifMobileWhenNeedToApproveNDF != null)
                notifMobileWhenNeedToApproveNDF.SetValue(connectedUser.GetBooleanParameter(UserParameters.MobileWhenNeedToApproveNDF));
            if (notifMobileWhenNeedToApproveODM != null)
                notifMobileWhenNeedToApproveODM.SetValue(connectedUser.GetBooleanParameter(UserParameters.MobileWhenNeedToApproveODM));
            if (notifMobileWhenExpenseIsModified != null)
                notifMobileWhenExpenseIsModified.SetValue(connectedUser.GetBooleanParameter(UserParameters.MobileWhenExpenseIsModified));
            if (notifMobileWhenExpenseOwnerAnswersConversation != null)
                notifMobileWhenExpenseOwnerAnswersConversation.SetValue(connectedUser.GetBooleanParameter(UserParameters.MobileWhenExpenseOwnerAnswersConversation));

            // The email toggles for manager rejection, payment and NDF approval, verification and
            // accounting map to dedicated ConnectedUser properties instead of parameters.
            if (notifEmailWhenManagerRejects != null)
                notifEmailWhenManagerRejects.SetValue(connectedUser.EmailWhenManagerRejects);
            if (notifEmailWhenNDFPayed != null)
                notifEmailWhenNDFPayed.SetValue(connectedUser.EmailWhenNDFPayed);
            if (notifEmailWhenNeedToApproveNDF != null)
                notifEmailWhenNeedToApproveNDF.SetValue(connectedUser.EmailWhenNeedToApproveNDF);
            if (notifEmailWhenNeedToVerifyNDF != null)
                notifEmailWhenNeedToVerifyNDF.SetValue(connectedUser.EmailWhenNeedToVerifyNDF);
            if (notifEmailWhenNeedToAccountNDF != null)
                notifEmailWhenNeedToAccountNDF.SetValue(connectedUser.EmailWhenNeedToAccountNDF.GetValueOrDefault());
            // A stored parameter equal to the literal string "null" means no ODM choice was saved
            // yet, so the matching NDF setting is shown instead. For example, if the parameter
            // holds "null" and EmailWhenNeedToApproveNDF is true, the toggle appears on.
            if (notifEmailWhenNeedToApproveODM != null)
                notifEmailWhenNeedToApproveODM.SetValue(
                    connectedUser.GetParameter(UserParameters.EmailWhenNeedToApproveODM) == "null" ? 
                        connectedUser.EmailWhenNeedToApproveNDF : 
                        connectedUser.GetBooleanParameter(UserParameters.EmailWhenNeedToApproveODM)
                );
            if (notifEmailWhenNeedToVerifyODM != null)
                notifEmailWhenNeedToVerifyODM.SetValue(
                    connectedUser.GetParameter(UserParameters.EmailWhenNeedToVerifyODM) == "null" ?
                        connectedUser.EmailWhenNeedToVerifyNDF :
                        connectedUser.GetBooleanParameter(UserParameters.EmailWhenNeedToVerifyODM)
                );
            // Same fallback as above. The NDF accounting flag is nullable, and a missing value
            // counts as false.
            if (notifEmailWhenNeedToAccountODM != null)
                notifEmailWhenNeedToAccountODM.SetValue(
                    connectedUser.GetParameter(UserParameters.EmailWhenNeedToAccountODM) == "null" ? 
                        connectedUser.EmailWhenNeedToAccountNDF.GetValueOrDefault() :
                        connectedUser.GetBooleanParameter(UserParameters.EmailWhenNeedToAccountODM)
                );
            if (notifEmailWhenExpenseIsModified != null)
                notifEmailWhenExpenseIsModified.SetValue(connectedUser.GetBooleanParameter(UserParameters.EmailWhenExpenseIsModified));
            if (notifEmailWhenAdvancePaymentResquestIsCreated != null)
                notifEmailWhenAdvancePaymentResquestIsCreated.SetValue(connectedUser.GetBooleanParameter(UserParameters.EmailWhenAdvancePaymentResquestIsCreated));
            if (notifEmailWhenNeedToApproveVehicle != null)
                notifEmailWhenNeedToApproveVehicle.SetValue(connectedUser.GetBooleanParameter(UserParameters.EmailWhenNeedToApproveVehicle));
            if (notifEmailWhenExpenseOwnerAnswersConversation != null)
                notifEmailWhenExpenseOwnerAnswersConversation.SetValue(connectedUser.GetBooleanParameter(UserParameters.EmailWhenExpenseOwnerAnswersConversation));

            // Refreshes every bound property on the main thread once all values are in place.
            InvokeOnMainThread(() => RaiseAllPropertiesChanged());
        }

        /// <summary>
        /// Maps a theme key to its localized label. "Auto" and any unknown key both produce the
        /// THEME_AUTO text.
        /// </summary>
        private string getThemeColorName(string color)
        {
            switch (color)
            {
                case "Orange":
                    return CoreHelper.MobileStrings("THEME_ORANGE");
                case "Blue":
                    return CoreHelper.MobileStrings("THEME_BLUE");
                case "Purple":
                    return CoreHelper.MobileStrings("THEME_PURPLE");
                case "Green":
                    return CoreHelper.MobileStrings("THEME_GREEN");
                case "Red":
                    return CoreHelper.MobileStrings("THEME_RED");
                case "Dark":
                    return CoreHelper.MobileStrings("THEME_DARK");
                case "Auto":
                default:
                    return CoreHelper.MobileStrings("THEME_AUTO");
            }
        }

        /// <summary>
        /// Rebuilds the whole preference tree for the current user. It first clears all validation
        /// and all preferences, then adds categories to the root in this order: personal info, PDF
        /// export, user info, OCR, synchronization and, if allowed, notifications. It needs a
        /// non-null CompanyID, because .Value throws otherwise, and a company country present in
        /// appManager.Countries. Validation is registered at the end, only for the preferences that
        /// were created.
        /// </summary>
        private void loadPreferences()
        {
            this.ClearAllValidation();

            preferences.ClearPreferences();

            var company = appManager.GetCompany(connectedUser.CompanyID.Value);
            var country = appManager.Countries.First(c => c.ID == company.CountryID);

            // language category
            catPersonalInfo = new MvxPreferenceCategory
            {
                Title = appManager.Translate("USER_GENERAL_INFO")
            };
            // The category is attached to the root before its children exist; the children are
            // added once all of them are built.
            preferences.AddPreference(catPersonalInfo);

            // language
            language = new MvxListPreference
            {
                Title = appManager.Translate("LANGUAGE"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // The summary is looked up among appManager.Languages, and First throws
                        // for an unknown code. onLanguageChange then decides whether the new
                        // language can be applied or has to be reverted.
                        s.Summary = appManager.Languages.First(l => l.Code == e).Name;
                        onLanguageChange();
                    }
            };
            language.Choices.AddRange(from l in appManager.Languages
                select new ListPreferenceItem(l.Code, l.Name + " (" + l.Code + ")"));

            // devises
            devise = new MvxListPreference
            {
                Title = appManager.Translate("USER_CURRENCY"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // The "0" sentinel first resets the value to the user's stored currency,
                        // which re-enters this callback with a real id and restores the summary.
                        // It then opens the chooser, whose result is handled by onCurrencyChoosed.
                        if (e == 0.ToString())
                        {
                            devise.Value = DC.Resolve<ConnectedUser>().DeviseID.ToString();
                            ShowViewModelForResult<CurrencyChooserViewModel, CurrencyChooserViewModel.NavigationResult>(onCurrencyChoosed);
                        }
                        else
                        {
                            var itm = devise.Choices.First(ve => ve.Value == e);
                            s.Summary = itm.Title;
                        }
                    }
            };
            // Each entry shows symbol, label and code, sorted by label, and its value is the
            // currency id as a string. The "0" sentinel is always appended last.
            devise.Choices.AddRange((from l in appManager.GetUsedDevise(true).OrderBy(l => l.Libelle)
                select new ListPreferenceItem(l.ID.ToString(), l.Sigle + " " + l.Libelle + " (" + l.Code + ")")));
            devise.Choices.Add(new ListPreferenceItem(0.ToString(), appManager.Translate("OTHER_CURRENCY")));

            // Theme
            appTheme = new MvxListPreference
            {
                Title = CoreHelper.MobileStrings("THEME"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // The summary is updated first. When the value equals the saved theme, as
                        // happens when init loads AppSettings.Theme, the callback stops there, so
                        // loading the screen never restarts it or reloads the theme.
                        s.Summary = appTheme.Choices.First(ve => ve.Value == e).Title;
                        if (AppSettings.Theme == e)
                            return;

                        AppSettings.Theme = e;
                        appTheme.Value = AppSettings.Theme;

                        // On Android a theme change asks the main view to restart. Other platforms
                        // receive a "ReloadTheme" view command instead.
                        if (context.Platform == obsarioPlatform.Android)
                        {
                            MainViewMessenger.RaisePleaseRestart("settings");
                            return;
                        }

                        ViewCommand.Invoke("ReloadTheme");
                    }
            };
            appTheme.Choices.Add(new ListPreferenceItem("Orange", getThemeColorName("Orange")));
            appTheme.Choices.Add(new ListPreferenceItem("Blue", getThemeColorName("Blue")));
            appTheme.Choices.Add(new ListPreferenceItem("Purple", getThemeColorName("Purple")));
            appTheme.Choices.Add(new ListPreferenceItem("Green", getThemeColorName("Green")));
            appTheme.Choices.Add(new ListPreferenceItem("Red", getThemeColorName("Red")));
            appTheme.Choices.Add(new ListPreferenceItem("Dark", getThemeColorName("Dark")));
            appTheme.Choices.Add(new ListPreferenceItem("Auto", getThemeColorName("Auto")));

            // user's vehicle
            vehicle = new MvxActionPreference
            {
                Title = appManager.Translate("USER_DEFAULT_VEHICLE"),
                Action = () => { openVehiclesSelection(); }
            };

            // user's payment method
            paymentMethod = new MvxListPreference
            {
                Title = appManager.Translate("USER_DEFAULT_PAYMENT_METHOD"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // A stored value missing from the choices is replaced by Choices[0], the
                        // "NONE" entry with an empty value. That re-enters this callback, which
                        // then finds the entry. This relies on StartSafeAsync having filled the
                        // choices before init sets the value.
                        var itm = paymentMethod.Choices.FirstOrDefault(ve => ve.Value == e);
                        if (itm == null)
                        {
                            paymentMethod.Value = paymentMethod.Choices[0].Value;
                            return;
                        }

                        s.Summary = itm.Title;
                    }
            };

            // view order of the currency with the amount
            currencyBeforeAmount = new MvxBooleanPreference
            {
                Title = appManager.Translate("USER_CURRENCY_BEFORE_AMOUNT"),
                OnValueChanged =
                    (s, e) =>
                        s.Summary =
                            context.FormatAmount(
                                e,
                                123.45m,
                                string.IsNullOrEmpty(devise.Value) ? "$" : appManager.GetUsedDevise(true)
                                                                          .FirstOrDefault(d => d.ID == int.Parse(devise.Value))?.Sigle,
                                false)
            };

            // date format
            dateFormat = new MvxListPreference
            {
                Title = appManager.Translate("USER_DATE_FORMAT"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // Besides the summary, this changes the date format on the current context
                        // user immediately, before anything is saved.
                        var itm = dateFormat.Choices.First(ve => ve.Value == e);
                        s.Summary = itm.Title;
                        CoreHelper.Context.Me.DateFormat = appManager.DateFormats.First(f => f.ID.ToString() == e).Format;
                    }
            };
            // Each choice shows the format string next to a fixed sample date rendered in that
            // format, so formats with the same pattern length can be told apart.
            dateFormat.Choices.AddRange(from v in appManager.DateFormats
                select new ListPreferenceItem(v.ID.ToString(), v.Format + " (" + new DateTime(2014, 3, 13).ToString(v.Format) + ")"));

            // distance unit
            distanceUnit = new MvxListPreference
            {
                Title = appManager.Translate("USER_DISTANCE_UNIT"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // "1" means kilometres and "0" means miles. saveSettingsAsync turns "1"
                        // into DistanceMeasureIsKm = true.
                        var itm = distanceUnit.Choices.First(ve => ve.Value == e);
                        s.Summary = itm.Title;
                    }
            };
            distanceUnit.Choices.Add(new ListPreferenceItem(1.ToString(), appManager.Translate("KM")));
            distanceUnit.Choices.Add(new ListPreferenceItem(0.ToString(), appManager.Translate("MILES")));

            // volume unit
            volumeUnit = new MvxListPreference
            {
                Title = appManager.Translate("USER_VOLUME_UNIT"),
                OnValueChanged =
                    (s, e) =>
                    {
                        // Unlike the other list callbacks, an unknown stored unit does not throw;
                        // it just leaves the summary empty.
                        var itm = volumeUnit.Choices.FirstOrDefault(ve => ve.Value == e);

                        s.Summary = itm != null ? itm.Title : string.Empty;
                    }
            };
            // Stored values are "Liter", "Gallon" and "kWh". Each label is the translation of the
            // upper-cased value, for example "LITER".
            volumeUnit.Choices.Add(new ListPreferenceItem("Liter", appManager.Translate("Liter".ToUpper())));
            volumeUnit.Choices.Add(new ListPreferenceItem("Gallon", appManager.Translate("Gallon".ToUpper())));
            volumeUnit.Choices.Add(new ListPreferenceItem("kWh", appManager.Translate("kWh".ToUpper())));


            // add preferences into category
            catPersonalInfo.AddPreference(language);
            catPersonalInfo.AddPreference(devise);
            catPersonalInfo.AddPreference(vehicle);
            catPersonalInfo.AddPreference(paymentMethod);
            catPersonalInfo.AddPreference(distanceUnit);
            catPersonalInfo.AddPreference(volumeUnit);
            catPersonalInfo.AddPreference(currencyBeforeAmount);
            catPersonalInfo.AddPreference(dateFormat);
            catPersonalInfo.AddPreference(appTheme);

            // export pdf
            catExportPdf = new MvxPreferenceCategory
            {
                Title = appManager.Translate("USER_EXPORT_PDF")
            };
            preferences.AddPreference(catExportPdf);

            // No change callback, so its summary stays the help text while the value is edited.
            pdfReference = new MvxStringPreference
            {
                Title = appManager.Translate("USER_REFERENCE"),
                Summary = appManager.Translate("USER_REFERENCE_HELP")
            };

            pdfShowComment = new MvxBooleanPreference
            {
                Title = appManager.Translate("USER_SHOW_COMMENTS"),
                Summary = appManager.Translate("USER_SHOW_COMMENTS_HELP")
            };

            pdfShowProof = new MvxBooleanPreference
            {
                Title = appManager.Translate("USER_SHOW_PROOFS"),
                Summary = appManager.Translate("USER_SHOW_PROOFS_HELP")
            };

            pdfShowAxes = new MvxBooleanPreference
            {
                Title = appManager.Translate("USER_SHOW_AXES"),
                Summary = appManager.Translate("USER_SHOW_AXES_HELP")
            };

            pdfShowAccountingAccount = new MvxBooleanPreference
            {
                Title = appManager.Translate("USER_SHOW_ACCOUNTING_ACCOUNT")
            };

            pdfShowValidation = new MvxBooleanPreference
            {
                Title = appManager.Translate("USER_SHOW_VALIDATION")
            };

            // An empty value keeps an empty summary. Otherwise the translation key is built from
            // the value, for example "FullMonth" gives "PDF_SUBTITLE_FULLMONTH".
            pdfSubtitle = new MvxListPreference
            {
                Title = appManager.Translate("USER_SUBTITLE"),
                OnValueChanged =
                    (s, e) =>
                    {
                        s.Summary = string.IsNullOrEmpty(e) ? e : appManager.Translate("PDF_SUBTITLE_" + e.ToUpper());
                    }
            };
            pdfSubtitle.Choices.Add(new ListPreferenceItem("Automatic", appManager.Translate("PDF_SUBTITLE_" + "Automatic".ToUpper())));
            pdfSubtitle.Choices.Add(new ListPreferenceItem("FullMonth", appManager.Translate("PDF_SUBTITLE_" + "FullMonth".ToUpper())));
            pdfSubtitle.Choices.Add(new ListPreferenceItem("None", appManager.Translate("PDF_SUBTITLE_" + "None".ToUpper())));

            catExportPdf.AddPreference(pdfReference);
            catExportPdf.AddPreference(pdfSubtitle);
            catExportPdf.AddPreference(pdfShowComment);
            catExportPdf.AddPreference(pdfShowProof);
            catExportPdf.AddPreference(pdfShowAxes);
            catExportPdf.AddPreference(pdfShowAccountingAccount);
            catExportPdf.AddPreference(pdfShowValidation);

            // Untitled container holding userGeneralInfo and, on Android with bank input allowed,
            // the bank category.
            catUserInfo = new MvxPreferenceCategory();
            preferences.AddPreference(catUserInfo);

            userGeneralInfo = new MvxPreferenceCategory
            {
                Title = appManager.Translate("USER_SETTINGS")
            };
            catUserInfo.AddPreference(userGeneralInfo);

            // prénom
            firstName = new MvxStringPreference
            {
                Title = appManager.Translate("USER_FIRSTNAME"),
                OnValueChanged =
                    (s, e) =>
                    {
                        s.Summary = s.Value;
                    }
            };
            // Corporate account types get a read-only row that only shows an alert. The firstName
            // preference is still created, filled by init and written back by saveSettingsAsync,
            // so the stored first name is saved unchanged.
            if (CoreHelper.Context.Me.AccountType == "AdvancedCorporate" || CoreHelper.Context.Me.AccountType == "Corporate")
            {
                userGeneralInfo.AddPreference(new MvxActionPreference
                {
                    Title = appManager.Translate("USER_FIRSTNAME"),
                    Summary = CoreHelper.Context.Me.Firstname,
                    Action = () =>
                    {
                        UserDialogs.Instance.Alert(new AlertConfig()
                        {
                            OkText = appManager.Translate("CLOSE"),
                            Message = appManager.Translate("USER_NAME_DISABLED")
                        });
                    }
                });
            }
            else
            {
                userGeneralInfo.AddPreference(firstName);
            }

            // nom
            lastName = new MvxStringPreference
            {
                Title = appManager.Translate("USER_LASTNAME"),
                OnValueChanged =
                    (s, e) =>
                    {
                        s.Summary = s.Value;
                    }
            };
            // Same read-only substitution for the last name, with the same round trip of the
            // hidden lastName preference.
            if (CoreHelper.Context.Me.AccountType == "AdvancedCorporate" || CoreHelper.Context.Me.AccountType == "Corporate")
            {
                userGeneralInfo.AddPreference(new MvxActionPreference
                {
                    Title = appManager.Translate("USER_LASTNAME"),
                    Summary = CoreHelper.Context.Me.Lastname,
                    Action = () =>
                    {
                        UserDialogs.Instance.Alert(new AlertConfig()
                        {
                            OkText = appManager.Translate("CLOSE"),
                            Message = appManager.Translate("USER_NAME_DISABLED")
                        });
                    }
                });
            }
            else
            {
                userGeneralInfo.AddPreference(lastName);
            }

            // téléphones
            phoneMobile = new MvxStringPreference
            {
                Title = appManager.Translate("USER_PHONE_MOBILE"),
                OnValueChanged =
                    (s, e) =>
                    {
                        s.Summary = s.Value;
                    }
            };
            userGeneralInfo.AddPreference(phoneMobile);

            phonePro = new MvxStringPreference
            {
                Title = appManager.Translate("USER_PHONE_PRO"),
                OnValueChanged =
                    (s, e) =>
                    {
                        s.Summary = s.Value;
                    }
            };
            userGeneralInfo.AddPreference(phonePro);

            // The tax number field is always created, filled and saved, but it is visible, and
            // validated, only when the company's country culture is "it", compared in lower case.
            bool displayTaxpayerIdentificationNumber = country.Culture.ToLower() == "it";

            taxPayerIdentificationNumber = new MvxStringPreference
            {
                Title = appManager.Translate("TAXPAYER_IDENTIFICATION_NUMBER"),
                CanChangeValue = canChangeTaxPayerIdentificationNumber,
                OnValueChanged =
                    (s, e) =>
                    {
                        s.Summary = s.Value;
                    },
                Visible = displayTaxpayerIdentificationNumber
            };
            userGeneralInfo.AddPreference(taxPayerIdentificationNumber);

            // Bank details are offered only when the company lets users enter them and the session
            // is not a connect-as session. Android gets inline editors; other platforms get a
            // single action that opens a separate edit screen.
            if (company.UsersCanInputBankInfo.GetValueOrDefault() && !availableAccountService.IsConnectAs())
            {
                if (context.Platform == obsarioPlatform.Android)
                {
                    userBankInfo = new MvxPreferenceCategory
                    {
                        Title = appManager.Translate(obsarioApp.USER_BANK_INFO_2)
                    };
                    catUserInfo.AddPreference(userBankInfo);

                    bankTransferType = new MvxListPreference
                    {
                        Title = obsarioApp.USER_BANK_SEPA,
                        OnValueChanged = (sender, value) =>
                        {
                            // Switching the type relabels BIC and IBAN, shows the routing number
                            // only for OTHER, and re-runs onIbanChange on the current account
                            // number. For example, switching from OTHER to SEPA while an account
                            // number that is not an IBAN is entered clears it and shows an alert,
                            // unless loading is set.
                            sender.Summary = isSepaTransferType() ? obsarioApp.SEPA : obsarioApp.OTHER;
                            bic.Title = isSepaTransferType() ? obsarioApp.USER_BIC : obsarioApp.USER_BIC_SWIFT;
                            routingNumber.Visible = !isSepaTransferType();
                            iban.Title = isSepaTransferType() ? obsarioApp.USER_IBAN : obsarioApp.USER_BANK_ACCOUNT_NUMBER;
                            onIbanChange(iban, iban.Value);
                        }
                    };
                    bankTransferType.Choices.Add(new ListPreferenceItem(TransferTypeSepa, obsarioApp.SEPA));
                    bankTransferType.Choices.Add(new ListPreferenceItem(TransferTypeOther, obsarioApp.OTHER));

                    bankName = new MvxStringPreference
                    {
                        Title = appManager.Translate("USER_BANK_NAME"),
                        OnValueChanged =
                            (s, e) =>
                            {
                                s.Summary = s.Value;
                            }
                    };
                    // onBicChange validates the BIC only for SEPA transfers.
                    // onRoutingNumberChanged shows help text when the field is empty.
                    bic = new MvxStringPreference
                    {
                        Title = appManager.Translate("USER_BIC"),
                        OnValueChanged = onBicChange
                    };

                    routingNumber = new MvxStringPreference
                    {
                        Title = appManager.Translate("USER_BANK_ROUTING_NUMBER"),
                        OnValueChanged = onRoutingNumberChanged
                    };

                    iban = new MvxStringPreference
                    {
                        Title = appManager.Translate("USER_IBAN"),
                        OnValueChanged = onIbanChange
                    };

                    userBankInfo.AddPreference(bankTransferType);
                    userBankInfo.AddPreference(bankName);
                    userBankInfo.AddPreference(bic);
                    userBankInfo.AddPreference(routingNumber);
                    userBankInfo.AddPreference(iban);
                }
                else
                {
                    showBankInfo = new MvxActionPreference
                    {
                        Title = appManager.Translate("REPORT_SUBMIT_SET_BANKINFO"),
                        Action = () =>
                        {
                            ShowViewModel<BankInfoEditViewModel>();
                        }
                    };
                    userGeneralInfo.AddPreference(showBankInfo);
                }
            }

            catOcrInfo = new MvxPreferenceCategory
            {
                Title = CoreHelper.MobileStrings("OCR_SETTINGS")
            };
            preferences.AddPreference(catOcrInfo);
            ocrEnabled = new MvxBooleanPreference
            {
                Title = CoreHelper.MobileStrings("OCR_ENABLED")
            };
            catOcrInfo.AddPreference(ocrEnabled);
            
            // The category detection switch exists only for users allowed to toggle it; otherwise
            // the field stays null and is skipped everywhere.
            if (connectedUser.IsOcrAutoDetectCategoriesSwitchable)
            {
                ocrAutoDetectCategoriesEnabled = new MvxBooleanPreference
                {
                    Title = Resources.obsarioApp.OCR_AUTO_DETECT_CATEGORIES_TITLE
                };

                catOcrInfo.AddPreference(ocrAutoDetectCategoriesEnabled);
            }

            catSynchronizeInfo = new MvxPreferenceCategory
            {
                Title = CoreHelper.MobileStrings("SYNCHRONIZE_SETTINGS")
            };
            preferences.AddPreference(catSynchronizeInfo);
            syncNow = new MvxActionPreference
            {
                Title = CoreHelper.MobileStrings("SYNCHRONIZE_NOW"),
                Action = () =>
                {
                    doSync();
                }
            };
            // Turning auto sync off while it was on asks for confirmation; turning it on never
            // asks. This handler first records false. If the user cancels, setting the value back
            // to true re-enters the handler with true, and the dialog callback then copies the
            // final value into initialSyncAuto.
            syncAuto = new MvxBooleanPreference
            {
                Title = CoreHelper.MobileStrings("SYNCHRONIZE_AUTO"),
                OnValueChanged = (s, e) =>
                {
                    if (!e && initialSyncAuto)
                    {
                        UserDialogs.Instance.Confirm(new ConfirmConfig()
                        {
                            Title = CoreHelper.MobileStrings("SYNCHRONIZE_AUTO"),
                            Message = CoreHelper.MobileStrings("SYNCHRONIZE_AUTO_WARNING"),
                            CancelText = obsarioApp.CANCEL,
                            OnAction = r =>
                            {
                                if (!r)
                                {
                                    syncAuto.Value = true;
                                }
                                initialSyncAuto = syncAuto.Value;
                            }
                        });
                    }
                    initialSyncAuto = e;
                }
            };
            // Reset marks an initial sync as required and then starts a manual sync, through
            // doReset.
            resetData = new MvxActionPreference
            {
                Title = CoreHelper.MobileStrings("SYNCHRONIZE_RESET"),
                Action = () =>
                {
                    doReset();
                }
            };

            catSynchronizeInfo.AddPreference(syncAuto);
            catSynchronizeInfo.AddPreference(syncNow);
            catSynchronizeInfo.AddPreference(resetData);

            // Two subcategories, mobile and email, sit under one untitled container added to the
            // root.
            if (DisplayNotificationTabs)
            {
                var catNotif = new MvxPreferenceCategory();
                catNotif.AddPreference(catMobileNotif = new MvxPreferenceCategory
                {
                    Title = CoreHelper.MobileStrings("MOBILE_NOTIFICATION_SETTINGS")
                });
                catNotif.AddPreference(catEmailNotif = new MvxPreferenceCategory
                {
                    Title = CoreHelper.MobileStrings("EMAIL_NOTIFICATION_SETTINGS")
                });
                
                preferences.AddPreference(catNotif);

                // Role flags decide which optional toggles are created. The three mission order
                // flags are nullable and count as false when missing.
                var canApprove = connectedUser.UserRole.CanApprove;
                var canValidate = connectedUser.UserRole.CanValidate;
                var canComptabiliser = connectedUser.UserRole.CanComptabiliser;

                var canApproveMissionOrder = connectedUser.UserRole.CanApproveMissionOrder.GetValueOrDefault();
                var canValidateMissionOrder = connectedUser.UserRole.CanValidateMissionOrder.GetValueOrDefault();
                var canComptabiliserMissionOrder = connectedUser.UserRole.CanComptabiliserMissionOrder.GetValueOrDefault();

                // canApproveVehicle, either account administration or the advance payment
                // permission, gates the advance payment request email toggle. canDefineSettings
                // gates the vehicle approval email toggle.
                var canApproveVehicle = connectedUser.UserRole.CanAdministrateAccount || connectedUser.Can("CanDefineSettings", "MANAGE_ADVANCE_PAYMENT");
                var canDefineSettings = connectedUser.UserRole.CanAdministrateAccount;
                // The conversation-reply toggles appear only when internal mail is activated and
                // the user holds at least one of the four roles.
                var displayEntryUsers = connectedUser.InternalMailActivated.GetValueOrDefault() && (canDefineSettings || canComptabiliser || canValidate || canApprove);

                // Translated singular name of the mission order, computed once here and inserted
                // into the three ODM text pairs.
                var elementName =appManager.Translate(Core.Helpers.CoreHelper.Context.Me.Account.MissionOrderSingularNameTradCode);

                // Each pair, a short title and a long summary, is wrapped in a Lazy, so its
                // translations are fetched only when a toggle using it is built. When the mobile
                // and email toggles share an event, the pair is fetched once and reused.
                var forManagerRejectsTexts = new Lazy<(string, string)>(() =>
                {                    
                    var shortText = CoreHelper.MobileStrings("USER_MAIL_REJECTED_SHORT");
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_REJECTED", connectedUser.Culture);
                    
                    return (shortText, longText);
                });

                var forNeedToApproveNDFTexts = new Lazy<(string, string)>(() =>
                {
                    // The short template receives the translated "EXPENSE_REPORT" word as its
                    // format argument. The long text is the app translation in the user's culture.
                    var shortText = string.Format(CoreHelper.MobileStrings("USER_MAIL_APPROVAL_NEEDED_SHORT_V2"), translationProvider.GetAppTranslation("EXPENSE_REPORT", connectedUser.Culture));
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_APPROVAL_NEEDED", connectedUser.Culture);
                    
                    return (shortText, longText);
                });

                var forNeedToVerifyNDFTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = string.Format(CoreHelper.MobileStrings("USER_MAIL_VERIFY_NEEDED_SHORT_V2"), translationProvider.GetAppTranslation("EXPENSE_REPORT", connectedUser.Culture));
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_VERIFY_NEEDED", connectedUser.Culture);
                    
                    return (shortText, longText);
                });

                var forNeedToAccountNDFTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = string.Format(CoreHelper.MobileStrings("USER_MAIL_ACCOUNTING_NEEDED_SHORT_V2"), translationProvider.GetAppTranslation("EXPENSE_REPORT", connectedUser.Culture));
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_ACCOUNTING_NEEDED", connectedUser.Culture);
                    
                    return (shortText, longText);
                });

                var forNeedToApproveODMTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = string.Format(CoreHelper.MobileStrings("USER_MAIL_APPROVAL_NEEDED_SHORT_V2"), elementName);
                    // The long ODM texts substitute the literal placeholder "{{elementname}}" with
                    // the mission order name computed above.
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_APPROVAL_ELEMENT_NEEDED", connectedUser.Culture).Replace("{{elementname}}", elementName);
                    
                    return (shortText, longText);
                });

                var forNeedToVerifyODMTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = string.Format(CoreHelper.MobileStrings("USER_MAIL_VERIFY_NEEDED_SHORT_V2"), elementName);
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_VERIFY_ELEMENT_NEEDED", connectedUser.Culture).Replace("{{elementname}}", elementName);
                    
                    return (shortText, longText);
                });

                var forNeedToAccountODMTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = string.Format(CoreHelper.MobileStrings("USER_MAIL_ACCOUNTING_NEEDED_SHORT_V2"), elementName);
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_ACCOUNTING_ELEMENT_NEEDED", connectedUser.Culture).Replace("{{elementname}}", elementName);
                    
                    return (shortText, longText);
                });

                var forNDFPayedTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = CoreHelper.MobileStrings("USER_MAIL_PAYED_SHORT");
                    var longText = "";
                
                    // With mission orders activated, the payment text names the user's own mission
                    // order term, lower-cased, in place of "{{missionOrder}}". Otherwise the
                    // generic payment text is used.
                    if (connectedUser.MissionOrderActivated.GetValueOrDefault())
                    {
                        var userMissionOrderName = translationProvider.GetUserTranslation(connectedUser.MissionOrderSingularNameTradCode, connectedUser.Culture, connectedUser.AccountID).ToLowerInvariant();
                        longText = translationProvider.GetAppTranslation("USER_MAIL_ELEMENT_PAYED", connectedUser.Culture).Replace("{{missionOrder}}", userMissionOrderName);
                    }
                    else
                    {
                        longText = translationProvider.GetAppTranslation("USER_MAIL_PAYED", connectedUser.Culture);
                    }

                    return (shortText, longText);
                });

                var forExpenseIsModifiedTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = CoreHelper.MobileStrings("USER_MAIL_EXPENSE_MODIFIED_SHORT");
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_EXPENSE_MODIFIED", connectedUser.Culture);

                    return (shortText, longText);
                });

                var forAdvancePaymentRequestCreatedTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = CoreHelper.MobileStrings("USER_MAIL_ADVANCE_PAYMENT_REQUEST_CREATED_SHORT");
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_ADVANCE_PAYMENT_REQUEST_CREATED", connectedUser.Culture);

                    return (shortText, longText);
                });

                var forNeedToApproveVehicleTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = CoreHelper.MobileStrings("USER_MAIL_VEHICLE_APPROVAL_NEEDED_SHORT");
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_VEHICLE_APPROVAL_NEEDED", connectedUser.Culture);

                    return (shortText, longText);
                });

                var forExpenseOwnerAnswersConversationTexts = new Lazy<(string, string)>(() =>
                {
                    var shortText = CoreHelper.MobileStrings("USER_MAIL_EXPENSE_OWNER_ANSWERS_CONVERSATION_SHORT");
                    var longText = translationProvider.GetAppTranslation("USER_MAIL_EXPENSE_OWNER_ANSWERS_CONVERSATION", connectedUser.Culture);
                
                    return (shortText, longText);
                });

                // The rejection, payment and expense-modified mobile toggles are always created in
                // this section; the other mobile toggles depend on role flags.
                notifMobileWhenManagerRejects = makeBooleanPreference(forManagerRejectsTexts);

                notifMobileWhenNDFPayed = makeBooleanPreference(forNDFPayedTexts);

                if (canApprove)
                {
                    notifMobileWhenNeedToApproveNDF = makeBooleanPreference(forNeedToApproveNDFTexts);
                }

                if (canApproveMissionOrder)
                {
                    notifMobileWhenNeedToApproveODM = makeBooleanPreference(forNeedToApproveODMTexts);
                }

                notifMobileWhenExpenseIsModified = makeBooleanPreference(forExpenseIsModifiedTexts);

                if (displayEntryUsers)
                {
                    notifMobileWhenExpenseOwnerAnswersConversation = makeBooleanPreference(forExpenseOwnerAnswersConversationTexts);
                }

                //Regroup all active notifMobile preferences
                catMobileNotif.AddPreferences(new[] {
                    notifMobileWhenManagerRejects,
                    notifMobileWhenNDFPayed,
                    notifMobileWhenNeedToApproveNDF,
                    notifMobileWhenNeedToApproveODM,
                    notifMobileWhenExpenseIsModified,
                    notifMobileWhenExpenseOwnerAnswersConversation
                }.Where(p => p != null));


                // Email toggles follow the same pattern but depend on more role flags, and they
                // exist only for users with a real mailbox.
                if (IsRealEmailUser)
                {
                    notifEmailWhenManagerRejects = makeBooleanPreference(forManagerRejectsTexts);

                    notifEmailWhenNDFPayed = makeBooleanPreference(forNDFPayedTexts);

                    if (canApprove)
                    {
                        notifEmailWhenNeedToApproveNDF = makeBooleanPreference(forNeedToApproveNDFTexts);
                    }

                    if (canValidate)
                    {
                        notifEmailWhenNeedToVerifyNDF = makeBooleanPreference(forNeedToVerifyNDFTexts);
                    }
                    if (canComptabiliser)
                    {
                        notifEmailWhenNeedToAccountNDF = makeBooleanPreference(forNeedToAccountNDFTexts);
                    }

                    if (canApproveMissionOrder)
                    {
                        notifEmailWhenNeedToApproveODM = makeBooleanPreference(forNeedToApproveODMTexts);
                    }

                    if (canValidateMissionOrder)
                    {
                        notifEmailWhenNeedToVerifyODM = makeBooleanPreference(forNeedToVerifyODMTexts);
                    }

                    if (canComptabiliserMissionOrder)
                    {
                        notifEmailWhenNeedToAccountODM = makeBooleanPreference(forNeedToAccountODMTexts);
                    }

                    notifEmailWhenExpenseIsModified = makeBooleanPreference(forExpenseIsModifiedTexts);

                    if (canApproveVehicle)
                    {
                        notifEmailWhenAdvancePaymentResquestIsCreated = makeBooleanPreference(forAdvancePaymentRequestCreatedTexts);
                    }

                    if (canDefineSettings)
                    {
                        notifEmailWhenNeedToApproveVehicle = makeBooleanPreference(forNeedToApproveVehicleTexts);
                    }

                    if (displayEntryUsers)
                    {
                        notifEmailWhenExpenseOwnerAnswersConversation = makeBooleanPreference(forExpenseOwnerAnswersConversationTexts);
                    }

                    //Regroup all active notifEmail preferences
                    catEmailNotif.AddPreferences(new[] {
                        notifEmailWhenManagerRejects,
                        notifEmailWhenNDFPayed,
                        notifEmailWhenNeedToApproveNDF,
                        notifEmailWhenNeedToVerifyNDF,
                        notifEmailWhenNeedToAccountNDF,
                        notifEmailWhenNeedToApproveODM,
                        notifEmailWhenNeedToVerifyODM,
                        notifEmailWhenNeedToAccountODM,
                        notifEmailWhenExpenseIsModified,
                        notifEmailWhenAdvancePaymentResquestIsCreated,
                        notifEmailWhenNeedToApproveVehicle,
                        notifEmailWhenExpenseOwnerAnswersConversation
                    }.Where(p => p != null));
                }
                else
                {
                    // Users without a real mailbox get a single row whose empty action does
                    // nothing and whose summary includes their mail address.
                    catEmailNotif.AddPreference(new MvxActionPreference()
                    {
                        Title = translationProvider.GetAppTranslation("INFORMATION", connectedUser.Culture),
                        Summary = string.Format(CoreHelper.MobileStrings("BOOLEAN_PREF_ONLY_FOR_REAL_MAIL_USER"), connectedUser.Mail),
                        Action = () => { }
                    });
                }
            }

            // validation
            AddValidationFor(language, vm => vm.Value);
            AddValidationFor(vehicle, vm => vm.Summary);
            AddValidationFor(paymentMethod, vm => vm.Value);
            AddValidationFor(currencyBeforeAmount, vm => vm.Value);
            AddValidationFor(dateFormat, vm => vm.Value);
            AddValidationFor(distanceUnit, vm => vm.Value);
            AddValidationFor(volumeUnit, vm => vm.Value);
            AddValidationFor(devise, vm => vm.Value);
            AddValidationFor(pdfReference, vm => vm.Value);
            AddValidationFor(pdfShowComment, vm => vm.Value);
            AddValidationFor(pdfShowProof, vm => vm.Value);
            AddValidationFor(pdfShowAxes, vm => vm.Value);
            AddValidationFor(pdfShowAccountingAccount, vm => vm.Value);
            AddValidationFor(pdfShowValidation, vm => vm.Value);
            AddValidationFor(pdfSubtitle, vm => vm.Value);
            AddValidationFor(firstName, vm => vm.Value);
            AddValidationFor(lastName, vm => vm.Value);
            AddValidationFor(phoneMobile, vm => vm.Value);
            AddValidationFor(phonePro, vm => vm.Value);
            if (displayTaxpayerIdentificationNumber)
            {
                // The tax number is tracked only when it is visible, and flagged with a required
                // warning only when isTaxPayerMandatory holds.
                var validationEntry = AddValidationFor(taxPayerIdentificationNumber, vm => vm.Value);
                if (isTaxPayerMandatory)
                {
                    validationEntry.WarnRequired();
                }
            }
            AddValidationFor(syncAuto, vm => vm.Value);
            AddValidationFor(ocrEnabled, vm => vm.Value);
            if (ocrAutoDetectCategoriesEnabled != null)
            {
                AddValidationFor(ocrAutoDetectCategoriesEnabled, vm => vm.Value);
            }

            // Same condition that created the Android bank editors, so all five fields are
            // non-null here.
            if (company.UsersCanInputBankInfo.GetValueOrDefault() && !availableAccountService.IsConnectAs() &&
                context.Platform == obsarioPlatform.Android)
            {
                AddValidationFor(bankName, vm => vm.Value);
                AddValidationFor(bic, vm => vm.Value);
                AddValidationFor(routingNumber, vm => vm.Value);
                AddValidationFor(iban, vm => vm.Value);
                AddValidationFor(bankTransferType, vm => vm.Value);
            }

            //Add validations only for active pref
            foreach (var pref in new[]
            {
                notifMobileWhenManagerRejects,
                notifMobileWhenNDFPayed,
                notifMobileWhenNeedToApproveNDF,
                notifMobileWhenNeedToApproveODM,
                notifMobileWhenExpenseIsModified,
                notifMobileWhenExpenseOwnerAnswersConversation,
                notifEmailWhenManagerRejects,
                notifEmailWhenNDFPayed,
                notifEmailWhenNeedToApproveNDF,
                notifEmailWhenNeedToVerifyNDF,
                notifEmailWhenNeedToAccountNDF,
                notifEmailWhenNeedToApproveODM,
                notifEmailWhenNeedToVerifyODM,
                notifEmailWhenNeedToAccountODM,
                notifEmailWhenExpenseIsModified,
                notifEmailWhenAdvancePaymentResquestIsCreated,
                notifEmailWhenNeedToApproveVehicle,
                notifEmailWhenExpenseOwnerAnswersConversation
            })
            {
                // Null entries are toggles this user's role or mailbox did not get, so they are
                // left out of validation.
                if (pref != null)
                    AddValidationFor(pref, vm => vm.Value);
            }
        }

        /// <summary>
        /// Edit gate for the tax number. While loading, any value is accepted so stored data can be
        /// shown. Otherwise an empty validation result accepts the value. Any other result is a
        /// translation key, which is shown in a warning-coloured toast before the edit is refused.
        /// </summary>
        private bool canChangeTaxPayerIdentificationNumber(MvxEditablePreference<string> sender, string value)
        {
            if (loading) return true;

            string validateResult = validateTaxPayerIdentification(value);
            if (string.IsNullOrEmpty(validateResult))
            {
                return true;
            }

            UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(validateResult))
            {
                BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
            });
            return false;
        }

        /// <summary>
        /// Returns a translation key describing the problem, or an empty string when the value is
        /// acceptable. For example, when the field is not mandatory, a value of only spaces returns
        /// empty and is accepted without calling the format check. When it is mandatory, the same
        /// value returns "REQUIRED_FIELD".
        /// </summary>
        private string validateTaxPayerIdentification(string value)
        {
            if (isTaxPayerMandatory && string.IsNullOrWhiteSpace(value))
            {
                return "REQUIRED_FIELD";
            }

            if (!string.IsNullOrWhiteSpace(value))
            {
                if (!userManager.ValidateTaxPayerIdentificationNumber(value))
                {
                    return "INVALID_TAX_PAYER_IDENTIFICATION_NUMBER";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Only meaningful when the Android bank editors exist, since it reads
        /// bankTransferType.Value directly.
        /// </summary>
        private bool isSepaTransferType()
        {
            return bankTransferType.Value == TransferTypeSepa;
        }

        /// <summary>
        /// Forces the Lazy text pair and splits the tuple into the new toggle's Title and Summary.
        /// </summary>
        private MvxBooleanPreference makeBooleanPreference(Lazy<(string, string)> texts)
        {
            var pref = new MvxBooleanPreference();
            (pref.Title, pref.Summary) = texts.Value;
            return pref;
        }

        /// <summary>
        /// The empty item is offered only when a vehicle is already selected, so the user can clear
        /// it. A cleared pick arrives in onVehicleSelected as a default id.
        /// </summary>
        private void openVehiclesSelection()
        {
            var args = new VehicleListViewModel.NavigationParameter();

            if (selectedVehicle != null)
            {
                args.ShowEmptyItem = true;
            }

            ShowViewModelForResult<VehicleSelectListViewModel, VehicleListViewModel.NavigationParameter, VehicleListViewModel.NavigationResult>(args,
                onVehicleSelected);
        }

        /// <summary>
        /// An IBAN is checked only when the value is non-empty, loading is off and the type is
        /// SEPA. An invalid IBAN clears both summary and value and shows an alert. Clearing
        /// re-enters this callback with an empty value, which skips the check. The summary shows
        /// the value itself, or for an empty value nothing under SEPA and account number help text
        /// under OTHER.
        /// </summary>
        private void onIbanChange(MvxEditablePreference<string> sender, string value)
        {
            if (!string.IsNullOrEmpty(value) && !loading && isSepaTransferType())
            {
                if (!new SepaValidator().IbanIsValid(value))
                {
                    sender.Summary = string.Empty;
                    sender.Value = string.Empty;
                    UserDialogs.Instance.Alert(appManager.Translate("USER_IBAN_INFO"));
                    return;
                }
            }
            sender.Summary = string.IsNullOrEmpty(sender.Value) ? isSepaTransferType() ? string.Empty : obsarioApp.USER_ACCOUNT_NUMBER_HELP : sender.Value;
        }

        /// <summary>
        /// An empty routing number shows short help text as its summary.
        /// </summary>
        private void onRoutingNumberChanged(MvxEditablePreference<string> sender, string value)
        {
            sender.Summary = string.IsNullOrEmpty(value) ? MobileStrings.USER_ROUTING_NUMBER_SHORT_HELP : value;
        }

        /// <summary>
        /// Same flow as onIbanChange: only a non-empty SEPA BIC entered after loading is checked,
        /// and an invalid one is cleared with an alert.
        /// </summary>
        private void onBicChange(MvxEditablePreference<string> sender, string value)
        {
            if (!string.IsNullOrEmpty(value) && !loading && isSepaTransferType())
            {
                if (!new SepaValidator().BicIsValid(value))
                {
                    sender.Summary = string.Empty;
                    sender.Value = string.Empty;
                    UserDialogs.Instance.Alert(appManager.Translate("USER_BIC_INFO"));
                    return;
                }
            }
            sender.Summary = sender.Value;
        }

        /// <summary>
        /// Re-translates titles and help texts on the existing preferences after a language change,
        /// without rebuilding the tree. The OCR title also gets " (BETA)" appended here.
        /// </summary>
        private void localize()
        {
            catPersonalInfo.Title = appManager.Translate("USER_GENERAL_INFO");
            language.Title = appManager.Translate("LANGUAGE");
            devise.Title = appManager.Translate("USER_CURRENCY");
            vehicle.Title = appManager.Translate("USER_DEFAULT_VEHICLE");
            paymentMethod.Title = appManager.Translate("USER_DEFAULT_PAYMENT_METHOD");
            currencyBeforeAmount.Title = appManager.Translate("USER_CURRENCY_BEFORE_AMOUNT");
            distanceUnit.Title = appManager.Translate("USER_DISTANCE_UNIT");
            volumeUnit.Title = appManager.Translate("USER_VOLUME_UNIT");

            catExportPdf.Title = appManager.Translate("USER_EXPORT_PDF");
            pdfReference.Title = appManager.Translate("USER_REFERENCE");
            pdfReference.Summary = appManager.Translate("USER_REFERENCE_HELP");
            pdfShowComment.Title = appManager.Translate("USER_SHOW_COMMENTS");
            pdfShowComment.Summary = appManager.Translate("USER_SHOW_COMMENTS_HELP");
            pdfShowProof.Title = appManager.Translate("USER_SHOW_PROOFS");
            pdfShowProof.Summary = appManager.Translate("USER_SHOW_PROOFS_HELP");
            pdfShowValidation.Title = appManager.Translate("USER_SHOW_VALIDATION");
            pdfSubtitle.Title = appManager.Translate("USER_SUBTITLE");
            pdfShowAxes.Title = appManager.Translate("USER_SHOW_AXES");
            pdfShowAxes.Summary = appManager.Translate("USER_SHOW_AXES_HELP");
            pdfShowAccountingAccount.Title = appManager.Translate("USER_SHOW_ACCOUNTING_ACCOUNT");

            userGeneralInfo.Title = appManager.Translate("USER_SETTINGS");
            firstName.Title = appManager.Translate("USER_FIRSTNAME");
            lastName.Title = appManager.Translate("USER_LASTNAME");
            phoneMobile.Title = appManager.Translate("USER_PHONE_MOBILE");
            phonePro.Title = appManager.Translate("USER_PHONE_PRO");
            taxPayerIdentificationNumber.Title = appManager.Translate("TAXPAYER_IDENTIFICATION_NUMBER");

            catSynchronizeInfo.Title = CoreHelper.MobileStrings("SYNCHRONIZE_SETTINGS");
            syncNow.Title = CoreHelper.MobileStrings("SYNCHRONIZE_NOW");
            syncAuto.Title = CoreHelper.MobileStrings("SYNCHRONIZE_AUTO");
            resetData.Title = CoreHelper.MobileStrings("SYNCHRONIZE_RESET");

            catOcrInfo.Title = CoreHelper.MobileStrings("OCR_SETTINGS");
            ocrEnabled.Title = CoreHelper.MobileStrings("OCR_ENABLED") + " (BETA)";
        }

        /// <summary>
        /// Saves only when the validation state reports a change. The save task is started but not
        /// awaited, so this catch sees only exceptions thrown before the save's first await; later
        /// failures are handled inside saveSettingsAsync.
        /// </summary>
        public void OnPreferenceViewDestroy()
        {
            try
            {
                if (IsStateChanged)
                    saveSettingsAsync();
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }
        }

        /// <summary>
        /// Copies every preference back onto connectedUser and AppSettings, saves the user, reloads
        /// the context user and requests a sync. dateFormat and devise values must parse as
        /// integers; devise never keeps the "0" sentinel because its callback restores a real id.
        /// Optional toggles that were not created are not written, so their stored values stay
        /// unchanged. Any exception is logged and passed to CoreHelper.HandleException.
        /// </summary>
        private async Task saveSettingsAsync()
        {
            try
            {
                connectedUser.Culture = language.Value;
                connectedUser.CurrencyBeforeAmount = currencyBeforeAmount.Value;
                // "1" is kilometres, as set up by distanceUnit's choices.
                connectedUser.DistanceMeasureIsKm = distanceUnit.Value == "1";
                connectedUser.VolumeMeasureUnit = volumeUnit.Value;
                connectedUser.DateFormatID = int.Parse(dateFormat.Value);
                connectedUser.DeviseID = int.Parse(devise.Value);
                connectedUser.FirstName = firstName.Value;
                connectedUser.LastName = lastName.Value;
                connectedUser.PhoneNumberMobile = phoneMobile.Value.Truncate(20);
                connectedUser.PhoneNumberPro = phonePro.Value.Truncate(20);
                connectedUser.TaxpayerIdentificationNumber = taxPayerIdentificationNumber.Value;
                // A null selectedVehicle stores a null default vehicle id.
                connectedUser.SetParameter(UserParameters.DefaultVehicleID, selectedVehicle?.UniqueID);
                connectedUser.SetParameter(UserParameters.DefaultPaymentMethod, paymentMethod.Value);
                connectedUser.SetParameter(UserParameters.Reference, pdfReference.Value);
                connectedUser.SetParameter(UserParameters.ShowComments, pdfShowComment.Value ? "true" : "false");
                connectedUser.SetParameter(UserParameters.ShowProofs, pdfShowProof.Value ? "true" : "false");
                connectedUser.SetParameter(UserParameters.ShowAxes, pdfShowAxes.Value ? "true" : "false");
                connectedUser.SetParameter(UserParameters.ShowAccountingAccount, pdfShowAccountingAccount.Value ? "true" : "false");
                connectedUser.SetParameter(UserParameters.ShowValidation, pdfShowValidation.Value ? "true" : "false");
                connectedUser.SetParameter(UserParameters.Subtitle, pdfSubtitle.Value);
                if (notifMobileWhenManagerRejects != null)
                    connectedUser.SetParameter(UserParameters.MobileWhenManagerRejects, notifMobileWhenManagerRejects.Value ? "true" : "false");
                if (notifMobileWhenNDFPayed != null)
                    connectedUser.SetParameter(UserParameters.MobileWhenNDFPayed, notifMobileWhenNDFPayed.Value ? "true" : "false");
                if (notifMobileWhenNeedToApproveNDF != null)
                    connectedUser.SetParameter(UserParameters.MobileWhenNeedToApproveNDF, notifMobileWhenNeedToApproveNDF.Value ? "true" : "false");
                if (notifMobileWhenNeedToApproveODM != null)
                    connectedUser.SetParameter(UserParameters.MobileWhenNeedToApproveODM, notifMobileWhenNeedToApproveODM.Value ? "true" : "false");
                if (notifMobileWhenExpenseIsModified != null)
                    connectedUser.SetParameter(UserParameters.MobileWhenExpenseIsModified, notifMobileWhenExpenseIsModified.Value ? "true" : "false");
                if (notifMobileWhenExpenseOwnerAnswersConversation != null)
                    connectedUser.SetParameter(UserParameters.MobileWhenExpenseOwnerAnswersConversation, notifMobileWhenExpenseOwnerAnswersConversation.Value ? "true" : "false");

                if (notifEmailWhenManagerRejects != null)
                    connectedUser.EmailWhenManagerRejects = notifEmailWhenManagerRejects.Value;
                if (notifEmailWhenNDFPayed != null)
                    connectedUser.EmailWhenNDFPayed = notifEmailWhenNDFPayed.Value;
                if (notifEmailWhenNeedToApproveNDF != null)
                    connectedUser.EmailWhenNeedToApproveNDF = notifEmailWhenNeedToApproveNDF.Value;
                if (notifEmailWhenNeedToVerifyNDF != null)
                    connectedUser.EmailWhenNeedToVerifyNDF = notifEmailWhenNeedToVerifyNDF.Value;
                if (notifEmailWhenNeedToAccountNDF != null)
                    connectedUser.EmailWhenNeedToAccountNDF = notifEmailWhenNeedToAccountNDF.Value;
                if (notifEmailWhenNeedToApproveODM != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenNeedToApproveODM, notifEmailWhenNeedToApproveODM.Value ? "true" : "false");
                if (notifEmailWhenNeedToVerifyODM != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenNeedToVerifyODM, notifEmailWhenNeedToVerifyODM.Value ? "true" : "false");
                if (notifEmailWhenNeedToAccountODM != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenNeedToAccountODM, notifEmailWhenNeedToAccountODM.Value ? "true" : "false");
                if (notifEmailWhenExpenseIsModified != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenExpenseIsModified, notifEmailWhenExpenseIsModified.Value ? "true" : "false");
                if (notifEmailWhenAdvancePaymentResquestIsCreated != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenAdvancePaymentResquestIsCreated, notifEmailWhenAdvancePaymentResquestIsCreated.Value ? "true" : "false");
                if (notifEmailWhenNeedToApproveVehicle != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenNeedToApproveVehicle, notifEmailWhenNeedToApproveVehicle.Value ? "true" : "false");
                if (notifEmailWhenExpenseOwnerAnswersConversation != null)
                    connectedUser.SetParameter(UserParameters.EmailWhenExpenseOwnerAnswersConversation, notifEmailWhenExpenseOwnerAnswersConversation.Value ? "true" : "false");

                // Auto sync and OCR on/off live in AppSettings on the device, not on the user
                // record.
                AppSettings.AutoSyncEnabled = syncAuto.Value;

                AppSettings.OcrEnabled = ocrEnabled.Value;
                if (ocrAutoDetectCategoriesEnabled != null)
                {
                    connectedUser.SetParameter(UserParameters.OcrAutoDetectCategories,
                        ocrAutoDetectCategoriesEnabled.Value ? "true" : "false");
                }

                if (bic != null)
                {
                    // A SEPA transfer clears any routing number, so a value entered while OTHER
                    // was selected is not kept.
                    connectedUser.RefundType = bankTransferType.Value;

                    if (connectedUser.RefundType == TransferTypeSepa)
                    {
                        connectedUser.RoutingNumber = null;
                    }
                    else
                    {
                        connectedUser.RoutingNumber = routingNumber.Value;
                    }

                    connectedUser.SwiftOrBic = string.IsNullOrEmpty(bic.Value) && !string.IsNullOrEmpty(bic.Value) && isSepaTransferType() ? string.Empty : bic.Value;
                    connectedUser.AccountNumber = string.IsNullOrEmpty(iban.Value) && !string.IsNullOrEmpty(iban.Value) && isSepaTransferType() ? string.Empty : iban.Value;
                    connectedUser.BankName = bankName.Value;
                }

                // The user record is sent as a UserModel produced by mapToUserModel.
                await userManager.Save(mapToUserModel(connectedUser));

                ((MobileContext) context).Me = DC.Resolve<IUserManager>().WhoAmI();

                // Follows the save so that the changed user data is sent on the next sync.
                RequestSync();
            }
            catch (Exception exc)
            {
                LogSelf();
                CoreHelper.HandleException(exc, true);
            }
        }

        /// <summary>
        /// Copies the connected user into a new UserModel through a JSON round trip: properties are
        /// matched by serialized name, and data UserModel does not declare is dropped.
        /// </summary>
        private UserModel mapToUserModel(ConnectedUser connectedUser)
        {
            return JsonConvert
                .DeserializeObject<UserModel>(
                    JsonConvert.SerializeObject(connectedUser));
        }

        /// <summary>
        /// Applies a new language. It returns at once when the selection equals the stored culture,
        /// which also stops the re-entry caused by reverting the selector. A language that exists
        /// but is not used by the account is reverted with an alert. Otherwise settings are saved,
        /// translations are synced if none are present for the new culture, and then culture,
        /// cached translations and titles are refreshed.
        /// </summary>
        private async Task onLanguageChange()
        {
            if (connectedUser.Culture == language.Value)
                return;

            var mobileContext = (MobileContext)DC.Resolve<In2fContext>();

            if (appManager.LanguagesWithUsedInfo.Any(lu =>
                lu.Language.Code == language.Value && !lu.Used))
            {
                // Resetting the value re-enters the language callback, which returns early because
                // the selector now matches the stored culture.
                language.Value = connectedUser.Culture;

                // Users who can define settings get a message naming the account settings screen
                // where the language can be activated; others get a generic message.
                var message = mobileContext.Me.CanDefineSettings
                    ? string.Format(appManager.Translate("LANGUAGE_NOT_ACTIVATED_ADMIN"), appManager.Translate("ACCOUNT_SETTINGS"))
                    : appManager.Translate("LANGUAGE_NOT_ACTIVATED_USER");

                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = message,
                    OkText = appManager.Translate("OK")
                });
                return;
            }

            // Captured before saveSettingsAsync copies language.Value into connectedUser.Culture,
            // so the rollback below restores the previous culture.
            var strCulture = connectedUser.Culture;

            var saveTask = saveSettingsAsync();

            // When no translations exist locally for the new culture, the save is awaited behind a
            // progress dialog, an initial sync is marked required and a manual sync is awaited to
            // fetch them.
            if ((DC.Resolve<ITranslationProvider>() as TranslationProvider).AnyTranslation(language.Value) == false)
            {
                try
                {
                    // fait un sync complet pour récupérer les données de traductions
                    using (var progress = UserDialogs.Instance.Progress(show: true))
                    {
                        progress.Show();
                        await saveTask;
                    }

                    DC.Resolve<SyncMobileProvider>().SetInitialRequired();
                    await DC.Resolve<SyncHandler>().RequestManualSync();
                }
                catch (Exception)
                {
                    // rollback du culture
                    connectedUser.Culture = strCulture; // remet la valeur de base
                    // This re-enters the language callback, which returns early because the
                    // culture was just restored. The save that follows writes the old culture
                    // back.
                    language.Value = connectedUser.Culture; // reset la langue selector à la valeur de base
                    _ = saveSettingsAsync();
                    return; // quitte la fonction sans rien changer
                }
            }
            
            // Set on both the user and the context user before the global localization, the
            // translation cache clear and the title refresh.
            connectedUser.Culture = language.Value; 
            mobileContext.Me.Culture = language.Value;

            CoreHelper.Localize();

            (DC.Resolve<ITranslationProvider>() as TranslationProvider)?.ClearCache();

            localize();

            // Android restarts the main view to show the new language; other platforms rely on
            // localize() having updated the titles.
            if (mobileContext.Platform == obsarioPlatform.Android)
                MainViewMessenger.RaisePleaseRestart("settings");
        }

        /// <summary>
        /// Starts a manual sync without awaiting it.
        /// </summary>
        private void doSync()
        {
            DC.Resolve<SyncHandler>().RequestManualSync();
        }

        /// <summary>
        /// After every sync the preferences are reloaded from the refreshed user through init().
        /// </summary>
        public override void onSyncDone(bool initial = false)
        {
            base.onSyncDone(initial);
            init();
        }

        /// <summary>
        /// Marks the next sync as an initial one and then starts a manual sync.
        /// </summary>
        private void doReset()
        {
            DC.Resolve<SyncMobileProvider>().SetInitialRequired();
            doSync();
        }
    }
}
