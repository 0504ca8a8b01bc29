/*
 * Backs the account-creation wizard: it loads languages, currencies and countries from bundled
 * JSON assets into combo lists, picks defaults from the device culture, validates the company and
 * account steps, and creates the account on the server. Init must run before anything else,
 * because it calls firstInit, which builds the lists and the two validators that the other members
 * use. Choosing a language changes the default thread cultures, then closes this wizard and opens
 * a new one, so Init runs again on a fresh instance. After a successful sign-up it refreshes the
 * token, downloads the initial database and moves to the main screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Model;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using Newtonsoft.Json;
using obsario.Manager;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels
{
    public class WizardViewModel : BaseViewModel
    {
        public override bool IsLoggedViewModel
        {
            get { return false; }
        }


        /// <summary>
        /// Filled in by injection; both services are used from firstInit and Init onward.
        /// </summary>
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private IAssetLoaderService assetLoader;

        /// <summary>
        /// Created in firstInit and guarding the company step: the entities size and the company
        /// name.
        /// </summary>
        private IViewModelValidator companyValidator;
        /// <summary>
        /// Guards the account step, email and password; Init keeps it disabled until
        /// ValidateAccount turns it on.
        /// </summary>
        private IViewModelValidator accountValidator;

        private List<LanguageModel> _Languages;
        public List<LanguageModel> Languages
        {
            get { return _Languages; }
            set
            {
                _Languages = value;
                RaisePropertyChanged(() => Languages);
            }
        }
        private LanguageModel _SelectedLanguage;
        public LanguageModel SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set
            {
                // Setting the same language again is ignored, so the wizard is not closed and
                // reopened for nothing.
                if (_SelectedLanguage == value)
                    return;

                _SelectedLanguage = value;
                RaisePropertyChanged(() => SelectedLanguage);

                onCultureChange();
            }
        }

        private List<ComboItem> _Countries;
        public List<ComboItem> Countries
        {
            get { return _Countries; }
            set
            {
                _Countries = value;
                RaisePropertyChanged(() => Countries);
            }
        }
        private ComboItem _SelectedCountry;
        public ComboItem SelectedCountry
        {
            get { return _SelectedCountry; }
            set
            {
                _SelectedCountry = value;
                // Follows the country with its currency by matching the currency ID to the
                // country's DeviseID; when no currency matches, the current currency is kept.
                SelectedCurrency = _Currencies.FirstOrDefault(c => ((c.Tag as DeviseModel).ID == (_SelectedCountry.Tag as CountryModel).DeviseID)) ?? SelectedCurrency;
                RaisePropertyChanged(() => SelectedCountry);
            }
        }

        private List<ComboItem> _Currencies;
        public List<ComboItem> Currencies
        {
            get { return _Currencies; }
            set
            {
                _Currencies = value;
                RaisePropertyChanged(() => Currencies);
            }
        }
        private ComboItem _SelectedCurrency;
        public ComboItem SelectedCurrency
        {
            get { return _SelectedCurrency; }
            set
            {
                _SelectedCurrency = value;
                RaisePropertyChanged(() => SelectedCurrency);
            }
        }



        public IValidationErrors EntitiesSizeErrors { get; set; }
        private List<ComboItem> _EntitiesSizes;
        public List<ComboItem> EntitiesSizes
        {
            get { return _EntitiesSizes; }
            set
            {
                _EntitiesSizes = value;
                RaisePropertyChanged(() => EntitiesSizes);
            }
        }
        private ComboItem _SelectedEntitiesSize;
        public ComboItem SelectedEntitiesSize
        {
            get { return _SelectedEntitiesSize; }
            set
            {
                _SelectedEntitiesSize = value;
                RaisePropertyChanged(() => SelectedEntitiesSize);
            }
        }


        public IValidationErrors CompanyNameErrors { get; set; }
        private string _CompanyName = string.Empty;
        public string CompanyName
        {
            get { return _CompanyName; }
            set
            {
                _CompanyName = value;
                RaisePropertyChanged(() => CompanyName);
            }
        }

		public IValidationErrors PhoneErrors { get; set; }
		private string _Phone = string.Empty;
		public string Phone
		{
			get { return _Phone; }
			set
			{
				_Phone = value;
				RaisePropertyChanged(() => Phone);
			}
		}


		public IValidationErrors EmailErrors { get; set; }
        private string _Email = string.Empty;
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public IValidationErrors PasswordErrors { get; set; }
        private string _Password = string.Empty;
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                RaisePropertyChanged(() => Password);
            }
        }



        /// <summary>
        /// Each read of these command properties builds a new MvxCommand.
        /// </summary>
        public ICommand NavigateToLogin
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(onNavigateToLogin);
            }
        }

        public ICommand CreateAccountCompany
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(async () =>
                {
                    await onCreateAccount(true);
                });
            }
        }

        public ICommand CreateAccountPerso
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(async () =>
                {
                    await onCreateAccount(false);
                });
            }
        }



        /// <summary>
        /// Sets the backing fields directly rather than the properties, so no culture change is
        /// triggered and the country setter's currency lookup does not run.
        /// </summary>
        public void Init()
        {
            firstInit();

            accountValidator.Enabled = false;
            LanguageModel lang;

            // Language entries flagged "us" are shown with the "en" flag.
            foreach (var l in _Languages.Where(l => l.Flag == "us"))
            { 
                l.Flag = "en";
            }

            // Takes the language whose code matches the device's two-letter language, else
            // English; First throws if the list has no "EN" entry.
            var defaultLang = _Languages.FirstOrDefault(l => l.Code.ToUpper() == CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToUpper()) ?? _Languages.First(l => l.Code.ToUpper() == "EN");
            lang = defaultLang;
            _SelectedLanguage = lang;

            Title = "OBSARIO - " + appManager.Translate("ACCOUNT_CREATION", lang.Code);



            // Country cultures are matched against the language code, so three languages are
            // mapped to their country code first, e.g. a Danish device gives "DA", which becomes
            // "DK"; unmatched cultures fall back to the "FR" country.
            var lookForCulture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToUpper();
            if (lookForCulture == "EN")
                lookForCulture = "US";
            if (lookForCulture == "DA")
                lookForCulture = "DK";
            if (lookForCulture == "SV")
                lookForCulture = "SE";

            var country = _Countries.FirstOrDefault(l => (l.Tag as CountryModel).Culture.ToUpper() == lookForCulture) ?? _Countries.First(l => (l.Tag as CountryModel).Culture.ToUpper() == "FR");

            _SelectedCountry = country;

            // Unlike the country setter, there is no fallback here: if no currency has the
            // country's DeviseID, the selection stays null.
            _SelectedCurrency = _Currencies.FirstOrDefault(c => ((c.Tag as DeviseModel).ID == (_SelectedCountry.Tag as CountryModel).DeviseID));


            // The first entry, with a null Code, is a blank placeholder that ValidateCompany
            // rejects.
            _EntitiesSizes = new List<ComboItem>()
            {
                new ComboItem(){ Title = " ", Code = null},
                new ComboItem(){ Title = "< 10", Code = "<10"},
                new ComboItem(){ Title = "10 - 49", Code = "10-49"},
                new ComboItem(){ Title = "50 - 99", Code = "50-99"},
                new ComboItem(){ Title = "100 - 249", Code = "100-249"},
                new ComboItem(){ Title = "250 - 1000", Code = "250-1000"},
                new ComboItem(){ Title = "> 1000", Code = ">1000"}
            };

            SelectedEntitiesSize = _EntitiesSizes.First(e => e.Code == null);


            // Localization errors are swallowed so the wizard still opens.
            try
            {
                CoreHelper.Localize(lang.Code);
            }
            catch { }

        }

        public bool ValidateCompany()
        {
            companyValidator.Enabled = true;
            // The placeholder entry is caught here with an alert, before the validator's result is
            // consulted.
            if (_SelectedEntitiesSize.Code == null)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Title = obsarioApp.WARNING,
                    Message = Resources.MobileStrings.ACCOUNT_CREATION_ENTITIES_SIZE_ERROR
                });
                return false;
            }
            return !companyValidator.HasError;
        }

        public bool ValidateAccount()
        {
            accountValidator.Enabled = true;
            return !accountValidator.HasError;
        }



        /// <summary>
        /// Runs only once per instance: the non-null language list marks it as done.
        /// </summary>
        private void firstInit()
        {
            if (_Languages != null)
                return;

            _Languages = JsonConvert.DeserializeObject<List<LanguageModel>>(assetLoader.LoadLanguages());

            _Currencies = JsonConvert.DeserializeObject<List<DeviseModel>>(assetLoader.LoadCurrencies()).Select(c =>
            {
                var item = new ComboItem();
                // Code keeps the currency ID as text and Tag the source model; onCreateAccount
                // parses Code back to an int.
                item.Code = c.ID.ToString();
                // Title combines label, symbol and code, e.g. "Euro (€ EUR)", and the list is
                // sorted by it.
                item.Title = c.Libelle + " (" + c.Sigle + " " + c.Code + ")";
                item.Tag = c;
                return item;
            }).OrderBy(c => c.Title).ToList();

            _Countries = JsonConvert.DeserializeObject<List<CountryModel>>(assetLoader.LoadCountries()).Select(c =>
            {
                var item = new ComboItem();
                item.Code = c.ID.ToString();
                item.Title = c.Name;
                item.Tag = c;
                return item;
            }).OrderBy(c => c.Title).ToList();



            #region Company

            companyValidator = new ViewModelValidator(this);

            companyValidator.For(() => SelectedEntitiesSize).WithErrorProperty(() => EntitiesSizeErrors).Required();
            companyValidator.For(() => CompanyName).WithErrorProperty(() => CompanyNameErrors).Required();

            #endregion


            #region Account

            accountValidator = new ViewModelValidator(this);

            accountValidator.For(() => Email).WithErrorProperty(() => EmailErrors).Required();
            // The password must have at least six characters as well as being present.
            accountValidator.For(() => Password).WithErrorProperty(() => PasswordErrors).MinLength(6).Required();

            #endregion
        }

        private void onNavigateToLogin()
        {
            // The login screen is shown before this wizard is closed.
            ShowViewModel<LoginViewModel>();
            Close(this);
        }


        /// <summary>
        /// Static, so the chosen language code outlives the wizard instance that is closed below;
        /// it stays null until a language is picked.
        /// </summary>
        private static string currentCulture;
        public static string CurrentCulture { get { return currentCulture; } }

        private void onCultureChange()
        {
            var lang = new CultureInfo(this._SelectedLanguage.Code);
            CultureInfo.DefaultThreadCurrentCulture = lang;
            CultureInfo.DefaultThreadCurrentUICulture = lang;
            currentCulture = _SelectedLanguage.Code;

            // Reopening the wizard rebuilds its strings under the new culture; the new instance's
            // Init picks its defaults again.
            Close(this);
            ShowViewModel<WizardViewModel>();
        }



        /// <summary>
        /// isCompany chooses the "Corporate" or "Pro" account type; the company name, entities size
        /// and phone are sent in both cases.
        /// </summary>
        private async Task onCreateAccount(bool isCompany)
        {
            if (!ValidateAccount())
            {
                string Errors = string.Empty;
                // Builds one alert text from the password and email errors, separated by a newline
                // when both are present.
                if (PasswordErrors != null && PasswordErrors.Any())
                {
                    Errors += Resources.MobileStrings.ACCOUNT_CREATION_PASSWORD_ERROR;
                }
                if (EmailErrors != null && EmailErrors.Any())
                {
                    if (!string.IsNullOrEmpty(Errors)) Errors += "\n";
                    Errors += Resources.MobileStrings.ACCOUNT_CREATION_EMAIL_ERROR;
                }
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Title = obsarioApp.WARNING,
                    Message = Errors
                });
                return;
            }

            // The dialog notifier stays open for the whole request and is disposed when the using
            // block ends, whatever the outcome.
            var syncHelper = DC.Resolve<SyncMobileHelper>();
            using (var loader = new SyncDialogNotifier(syncHelper))
            {
				try
				{
                    // Drops any current connection before the server URL is switched for the new
                    // account.
                    CoreHelper.DisconnectCore();
					var backEnv = CoreHelper.GetEnvironmentName(Email);
					// An e-mail carrying ".obsario<env>" selects that environment's server. The
					// suffix is then stripped case-insensitively, so the address sent to the
					// server does not contain it.
					if (!string.IsNullOrEmpty(backEnv) && CoreHelper.EnvironmentsUrls.ContainsKey(backEnv))
					{
                        CoreHelper.SwitchToEnvironmentUrl(backEnv);
						Email = Regex.Replace(Email, Regex.Escape(".obsario" + backEnv), string.Empty, RegexOptions.IgnoreCase);
					}
					else
					{
						// Addresses listed as dev accounts use the sandbox; otherwise the
						// configured server URL is used if it is a known environment key, and
						// production if it is not.
						var isInDevMod = App.DevAccount.Contains(Email.ToLower());
						if (isInDevMod)
							CoreHelper.SwitchToSandboxUrl();
						else if (CoreHelper.EnvironmentsUrls.ContainsKey(AppSettings.ServerUrl))
							CoreHelper.SwitchToEnvironmentUrl(AppSettings.ServerUrl);
						else
							CoreHelper.SwitchToProdUrl();
					}
                    
                    // Country and currency Codes are the IDs stored as text in firstInit;
                    // int.Parse throws if a selection has no numeric code, and the exception
                    // reaches HandleException below.
                    var created = await syncHelper.CreateAccount(this._SelectedLanguage.Code, Email, Password,
                        int.Parse(this._SelectedCountry.Code), int.Parse(this._SelectedCurrency.Code), 
                        (isCompany ? "Corporate" : "Pro"), 
                        this._SelectedEntitiesSize.Code, CompanyName, Phone);

					// If creation or authentication returns false, the wizard stays open and no
					// message is shown from here.
					if (created)
					{
						var analytics = DC.Resolve<IAnalyticsService>();
						analytics.SendEvent("sign_up", new Dictionary<string, string>{
							{ "method", "integrated" }
						});

						var authenticated = await syncHelper.RefreshAuthToken();
						if (authenticated)
						{
                            try
                            {
								// A failed download resets the connected user and rethrows, so the
								// outer handler reports it and the main screen is not opened.
								await syncHelper.GetInitialDatabase();
							}
							catch
							{
                                CoreHelper.ResetConnectedUser();
								throw;
							}
							// The main screen is shown before this wizard is closed.
							ShowViewModel<MainViewModel>();
							Close(this);
						}
					}
				}
				catch (Exception ex)
				{
					// Every exception from the account creation is handed to HandleException and
					// is not rethrown.
					CoreHelper.HandleException(ex);
				}
			}
        }



        /// <summary>
        /// Left empty, so this wizard does nothing on this call.
        /// </summary>
        public override void onGoToLogin()
        {
        }



        /// <summary>
        /// Generic combo entry: Title is shown, Code identifies the choice, and Tag holds the
        /// source model that the selection logic casts back.
        /// </summary>
        public class ComboItem: obsarioModel
        {
            public string Title { get; set; }
            public string Code { get; set; }
            public object Tag { get; set; }
        }
    }
}
