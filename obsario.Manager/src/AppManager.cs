/*
 * Serves application-wide reference data and settings, mostly by delegating to injected providers.
 * Reference lists such as currencies, date formats, countries, languages and mileage scales are
 * loaded lazily into static fields, so the first load is shared by every instance in the process.
 * Translations and companies are cached per manager instance instead. Currency lists are rewritten
 * so that currencies sharing a symbol show their code, except one priority currency chosen from
 * the connected user's company or profile. Workflow getters fill a missing ApproveBeforeCheck with
 * true, and several reads depend on the injected connected user.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Globalization;

using ZendaNoFramework;
using ZendaNoFramework.Common;

using obsario.Provider;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Validation;
using obsario.Exceptions;
using obsario.Attributes;

namespace obsario.Manager
{
	public class AppManager : BaseManager, IAppManager, In2fManager
	{
		[InjectField]
		private IApplicationProvider appProvider;
		[InjectField]
		private ICompanyProvider companyProvider;
		[InjectField]
		private ITranslationProvider tradProvider;
		[InjectField] 
		private IReportTypeProvider reportTypeProvider;
        [InjectField] 
        private IWorkflowProvider workflowProvider;
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private BusinessLogic businessLogic;
        [InjectField]
        private ISyncManager syncManager;

        /// <summary>
        /// Translations per account ID, filled by CacheAccountTrad with the connected user's
        /// culture at that moment; Translate reads it only when the requested culture matches the
        /// user's culture.
        /// </summary>
        readonly Dictionary<int, List<TraductionModel>> tradCache = new Dictionary<int, List<TraductionModel>>();

		/// <summary>
		/// These static caches are filled on first read and shared by every instance; apart from
		/// the per-ID removal in RemoveBaremFromCache nothing here clears them, so later provider
		/// changes are not picked up.
		/// </summary>
		private static List<DeviseModel> devises;
		private static List<DeviseModel> deviseWithSameSigle;
		private static List<DateFormatModel> dateFormats;
		private static List<DateFormatModel> accountingDateFormats;
		private static List<CountryModel> countries;
		private static CountryModel frCountries;
		private static List<LanguageModel> languages;
		/// <summary>
		/// Unlike the static caches, this field is overwritten on every read of
		/// LanguagesWithUsedInfo.
		/// </summary>
		private List<LanguageDisplayModel> languagesWithUsedInfo;
		private static Dictionary<int, List<VehiculeBaremKmValuesModel>> barems;
		private static List<VehiculeBaremKmModel> baremsKm;
		/// <summary>
		/// Null until the first read; only a true result is kept, and a false one is recomputed on
		/// the next read.
		/// </summary>
		private bool? hasTransaction;
		/// <summary>
		/// Keyed by company ID plus serialized query options, and guarded by a lock on itself.
		/// </summary>
		private readonly Dictionary<string, CompanyModel> companiesCache = new Dictionary<string, CompanyModel>();

        /// <summary>
        /// Returns null until one of the currency accessors has triggered
        /// loadNormalizedCurrencySigle.
        /// </summary>
        public List<DeviseModel> DeviseWithSameSigle
		{
			get
			{
				return deviseWithSameSigle;
			}
		}

        /// <summary>
        /// Currencies with their stored symbols, exactly as loaded from the provider.
        /// </summary>
        public List<DeviseModel> RawDevises
        {
            get
            {
                loadNormalizedCurrencySigle();
                return devises;
            }
        }

        /// <summary>
        /// Returns fresh copies with ambiguous symbols replaced, so callers cannot alter the cached
        /// list through this property.
        /// </summary>
        public List<DeviseModel> Devises
		{
			get
			{
                loadNormalizedCurrencySigle();
                return normalizeCurrencySigle(devises);
            }
		}

        private void loadNormalizedCurrencySigle()
        {
            // Loads once per process, and computes the groups from that same load so both static
            // lists stay consistent.
            if (devises == null)
			{
				devises = appProvider.GetDevises();
				// Keeps every currency whose symbol appears more than once: two currencies sharing
				// "$" both land here, while a currency with a unique symbol does not.
				deviseWithSameSigle =  devises.GroupBy(d => d.Sigle).Where(g => g.Count() > 1).SelectMany((g) => g).ToList();
			}
        }

        /// <summary>
        /// Requires deviseWithSameSigle to be loaded, which each caller ensures by calling
        /// loadNormalizedCurrencySigle first.
        /// </summary>
        private List<DeviseModel> normalizeCurrencySigle(List<DeviseModel> devises){
			// 34 is the fallback priority ID, used when neither the company's nor the user's
			// currency shares a symbol.
			int priorityDeviseID = 34;
            // Reads the company through the provider on every normalization; 0 stands for no
            // company.
            long companyDeviseId = connectedUser.CompanyID.HasValue ? this.companyProvider.Get(connectedUser.CompanyID.GetValueOrDefault()).DeviseID : 0;

            // The company currency wins over the user's own currency, and either counts only if it
            // is among the symbol-sharing currencies.
            if (companyDeviseId != 0 && deviseWithSameSigle.Any(g => g.ID == companyDeviseId)){
				priorityDeviseID = (int)companyDeviseId;
			}else if (deviseWithSameSigle.Any(g => g.ID == connectedUser.DeviseID)) {
				priorityDeviseID = (int)connectedUser.DeviseID;
			}

			List<DeviseModel> normalizedDevises = new List<DeviseModel>();
			foreach(DeviseModel devise in devises){
				// A shared-symbol currency other than the priority one shows its Code as its
				// symbol. Example: IDs 5 and 9 share a symbol and the company currency is 9, so 9
				// keeps the symbol and 5 gets its code.
				if (deviseWithSameSigle.Any(g => g.ID == devise.ID) && devise.ID != priorityDeviseID) {
                    normalizedDevises.Add(new DeviseModel()
                    {
                        Sigle = devise.Code,
						ID = devise.ID,
						Code = devise.Code,
						UniqueID = devise.UniqueID,
						CodeISO = devise.CodeISO,
						Libelle = devise.Libelle,
						OnlinePaymentMultiplicator = devise.OnlinePaymentMultiplicator,
						VatDecimalRound = devise.VatDecimalRound
                    });
				}
				else {
					// Unique-symbol currencies and the priority one keep their symbol; they are
					// still copied so the cached instances stay untouched.
					normalizedDevises.Add(new DeviseModel()
					{
					    Sigle = devise.Sigle,
						ID = devise.ID,
						Code = devise.Code,
						UniqueID = devise.UniqueID,
						CodeISO = devise.CodeISO,
						Libelle = devise.Libelle,
						OnlinePaymentMultiplicator = devise.OnlinePaymentMultiplicator,
						VatDecimalRound = devise.VatDecimalRound
					});
				}
			}
			return normalizedDevises;
		}

		public DeviseModel GetDevise(long id, bool raw = false)
		{
			// First throws InvalidOperationException when no currency has this ID.
			return (raw ? RawDevises : Devises).First((d) => d.ID == id);
		}

		public List<DeviseModel> GetUsedDevise(bool normalize = true)
		{
            loadNormalizedCurrencySigle();
            // The used list comes from the provider on each call, not from the static cache; only
            // the symbol groups are cached.
            return normalize ? normalizeCurrencySigle(appProvider.GetUsedDevises()) : appProvider.GetUsedDevises();
		}

		[ErrorContextResolver]
		public void EnableDevise(DeviseModel devise)
		{
            using (var transaction = this.syncManager.CreateTransaction(devise))
            {
                // Enables only a currency that is not already in use; the transaction is committed
                // either way.
                if (!appProvider.GetUsedDevises().Any((d) => d.ID == devise.ID))
                {
                    appProvider.EnableDevise((int)devise.ID);
                }

                transaction.Commit();
            }
		}

		public List<DeviseConvRateModel> GetDeviseConvRates(int companyId, long deviseId)
		{
			return appProvider.GetDeviseConvRates(companyId, deviseId);
		}

	    public DeviseConvRateModel GetCurrentDeviseConvRate(int companyId, long deviseId)
	    {
	        return this.appProvider.GetCurrentDeviseConvRate(companyId, deviseId);
	    }

	    public DeviseConvRateModel GetDeviseConvRate(int companyId, long deviseId, DateTime date)
	    {
	        return this.appProvider.GetDeviseConvRate(companyId, deviseId, date);
	    }

		public void SaveDeviseConvRates(List<DeviseConvRateModel> deviseConvRates)
		{
			appProvider.SaveDeviseConvRates(deviseConvRates);
		}

		public void SetForeignExpenseConvRateBonus(int companyID, decimal foreignExpenseConvRateBonus)
		{
			companyProvider.SetForeignExpenseConvRateBonus(companyID, foreignExpenseConvRateBonus);
		}

		public List<DateFormatModel> DateFormats
		{
			get
			{
				// Regular and accounting formats are cached separately, told apart by the boolean
				// passed to the provider.
				if (dateFormats == null)
					dateFormats = appProvider.GetDateFormats(false);
				return dateFormats;
			}
		}

		public List<DateFormatModel> AccountingDateFormats
		{
			get
			{
				if (accountingDateFormats == null)
					accountingDateFormats = appProvider.GetDateFormats(true);
				return accountingDateFormats;
			}
		}

		public List<CountryModel> Countries
		{
			get
			{
				if (countries == null)
				{
					countries = appProvider.GetCountries();
				}
				return countries;
			}
		}

		public CountryModel FrenchCountry
		{
			get {
				if (frCountries == null)
				{
					// Picks the first country whose culture is "fr" in any letter case; First
					// throws if the list has none.
					frCountries = Countries.First((CountryModel c) => {
						return c.Culture.ToLower() == "fr";
					});
				}
				return frCountries;
			}
		}

		public List<LanguageModel> Languages
		{
			get
			{
				if (languages == null) {
					languages = appProvider.GetLanguages();
				}

				// For a signed-in account a sorted copy is returned, which leaves the shared
				// static list in provider order.
				if (connectedUser != null && connectedUser.AccountID > 0) {
					var lgs = new List<LanguageModel> (languages);
					// The user's culture sorts first, and the rest follow by name.
					lgs.Sort((l1, l2) => (l1.Code == connectedUser.Culture ? -1 : (l2.Code == connectedUser.Culture ? 1 : l1.Name.CompareTo (l2.Name))));
					return lgs;
				}
				return languages;
			}
		}

		public List<LanguageDisplayModel> LanguagesWithUsedInfo
		{
			get
			{
				// Built from the possibly user-sorted Languages list, then sorted again the same
				// way.
				languagesWithUsedInfo = appProvider.GetLanguagesWithUsedInfo(Languages);

				if (connectedUser != null && connectedUser.AccountID > 0)
				{
                    var lgs = new List<LanguageDisplayModel>(languagesWithUsedInfo);
					lgs.Sort((l1, l2) => (l1.Language.Code == connectedUser.Culture ? -1 : (l2.Language.Code == connectedUser.Culture ? 1 : l1.Language.Name.CompareTo(l2.Language.Name))));
					return lgs;
				}
				return languagesWithUsedInfo;
			}
		}

		public Task SaveLanguagesUsedAsync(List<LanguageDisplayModel> languages)
		{
			return appProvider.SaveLanguagesUsedAsync(languages);
		}

		/// <summary>
		/// Does nothing if the account is already cached, even if the user's culture has changed
		/// since.
		/// </summary>
		public void CacheAccountTrad(int accountId)
		{
			if (!tradCache.ContainsKey(accountId))
			{
				tradCache.Add(accountId, tradProvider.Get(connectedUser.Culture, accountId));
			}
		}

		public string Translate(string tradCode)
		{
			string culture = string.Empty;
			// Without a user culture, the current thread culture's two-letter code is used,
			// falling back to "en" if reading it throws.
			if (connectedUser == null || string.IsNullOrEmpty(connectedUser.Culture))
			{
				try
				{
					culture = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				}
				catch (Exception)
				{
					culture = "en";
				}
			}
			else
			{
				culture = connectedUser.Culture;
			}
			return Translate(tradCode, culture);
		}

		public string Translate(string tradCode, string culture)
		{
			string ret = tradProvider.GetAppTranslation(tradCode, culture);
			// An empty result, or one containing the missing marker, falls through to the
			// account-level translations.
			if (string.IsNullOrEmpty(ret) || ret.Contains("Missing translation"))
			{
				// The cached account list is used only when it exists and the culture matches;
				// otherwise the provider is asked directly.
				if (connectedUser != null && tradCache.ContainsKey(connectedUser.AccountID) && connectedUser.Culture == culture)
				{
					ret = tradCache[connectedUser.AccountID].FirstOrDefault(t => t.TradCode == tradCode)?.Value;
				}
				else if (connectedUser != null)
				{
				    ret = tradProvider.GetUserTranslation(tradCode, culture, connectedUser.AccountID);
				}
			}

			// When nothing is found, the marker plus the code is returned rather than null, and it
			// is the same marker tested above.
			if (string.IsNullOrEmpty(ret))
				return "Missing translation: " + tradCode;
			// A value beginning with "@:" points to another code: "@:SAVE" is translated as "SAVE"
			// in the same culture, and chains resolve recursively.
			if (ret.StartsWith("@:"))
				ret = Translate(ret.Substring(2), culture);
			return ret;
		}

		public List<StatusModel> GetStatus()
		{
			return appProvider.GetStatus();
		}

        public CompanyModel GetCompany(int id, CompanyQueryOptions queryOptions = null)
        {
            return companyProvider.Get(id, queryOptions);
        }

        public List<CompanyModel> GetCompanies(CompanyQueryOptions options)
        {
            return companyProvider.GetList(options);
        }

        public async Task SaveCompany(CompanyModel company)
        {
            await companyProvider.Save(company);
        }

        public int NewCompany(AccountValidationModel model)
        {
            return companyProvider.New(model);
        }

        public bool DeleteCompany(int id)
        {
            // Deletes only a company with no reports and no users, and reports whether it did.
            if (companyProvider.GetReportsCount(id) <= 0 && companyProvider.GetUsersCount(id) <= 0)
            {
                companyProvider.Remove(id);
                return true;
            }
            return false;
        }

		public List<WorkflowStepModel> GetWorkflowSteps(int reportTypeID, int profileID, int companyID, string reportMasterType)
		{
            var steps = workflowProvider.GetSteps(reportTypeID, profileID, companyID);

		    // An empty step list is an error for every report master type except "MissionOrders".
		    if (!steps.Any() && reportMasterType != "MissionOrders")
		    {
		        throw new obsarioException(obsarioErrorCode.Error, "WORKFLOW_ERROR_NOT_FOUND");
		    }

		    return steps;
		}

		public WorkflowModel GetWorkflow(int ID, bool includeReportTypeChecking = false)
		{
			var workflow =  workflowProvider.Get(ID, includeReportTypeChecking);
			// A missing ApproveBeforeCheck is treated as true; the other workflow getters apply
			// the same default.
			workflow.ApproveBeforeCheck = workflow.ApproveBeforeCheck ?? true;
			return workflow;
		}

        public WorkflowModel GetWorkflow(int expenseReportTypeID, int userProfileID, int companyID)
		{
			var workflow = workflowProvider.Get(expenseReportTypeID, userProfileID, companyID);
			workflow.ApproveBeforeCheck = workflow.ApproveBeforeCheck ?? true;
			return workflow;
		}

		public List<WorkflowModel> GetWorkflows()
		{
			var workflows = workflowProvider.GetList();
		    foreach (var workflow in workflows)
		    {
		        workflow.ApproveBeforeCheck = workflow.ApproveBeforeCheck ?? true;
		    }

		    return workflows;
		}

		public List<WorkflowStepModel> GetWorkflowSteps(int wfID, bool withAxeName = false)
        {
            return workflowProvider.GetSteps(wfID, withAxeName);
        }

		public void SaveWorkflow(WorkflowModel workflow, List<WorkflowStepModel> steps)
		{
			workflowProvider.Save(workflow, steps);
		}

		public void DeleteWorkflow(int ID)
		{
			// ValidateDelete is called before the provider delete, with only the ID set on the
			// model.
			this.businessLogic.ValidateDelete(new WorkflowModel() { ID = ID });

			workflowProvider.Delete(ID);
		}

        public List<WorkflowModel> GetAvailableWorkflows(int userID, string reportMasterType)
        {
			var workflows = workflowProvider.GetAvailableWorkflows(userID, reportMasterType);
			foreach (var workflow in workflows)
			{
			    workflow.ApproveBeforeCheck = workflow.ApproveBeforeCheck ?? true;
			}

		    return workflows;
        }

		public List<UserProfileModel> GetProfiles()
        {
            return appProvider.GetProfiles();
        }

		public void SaveProfiles(List<UserProfileModel> userProfiles)
		{
			this.appProvider.SaveProfiles(userProfiles);
		}

		public void SaveRoles(List<RoleModel> roles)
		{
            appProvider.SaveRoles(roles);
		}

		public List<RoleModel> GetRoles()
		{
            return appProvider.GetRoles();
		}

		public List<VehiculeBaremKmValuesModel> GetBarem(int id)
		{
			// Scales are cached per ID in a static dictionary that is created on first use.
			if (barems == null)
				barems = new Dictionary<int, List<VehiculeBaremKmValuesModel>>();
			if (!barems.ContainsKey(id))
				barems.Add(id, appProvider.GetBarem(id));
			return barems[id];
		}

		public List<VehiculeBaremKmModel> BaremsKm
		{
			get {
				if (baremsKm == null)
					baremsKm = this.DC.Resolve<IVehicleProvider>().GetBaremes();
				return baremsKm;
			}
		}

		public AccountModel GetAccount(int id)
		{
			var account = appProvider.GetAccount(id);
		    // A missing minimum password length reads as 6.
		    account.PasswordMinLength = account.PasswordMinLength ?? 6;

            if (!string.IsNullOrEmpty(account.PublicApiSecret)){
				// Masks the secret: a 10-character value becomes its first character, 7 asterisks
				// and its last two characters, so the length is kept.
				account.PublicApiSecret = account.PublicApiSecret.Substring(0, 1)
				                          + new string(Enumerable.Repeat('*', account.PublicApiSecret.Length - 3).ToArray())
				                          + account.PublicApiSecret.Substring(account.PublicApiSecret.Length - 2, 2);
			}
			return account;
		}

		public List<SsoIdentityProviderModel> GetIdentityProviders(int accountId = -1)
		{
			return appProvider.GetIdentityProviders(accountId);
		}

		public async Task Save(SsoIdentityProviderModel model, bool isGalratixAuthAudience)
		{
			// The local save happens first; if the identity-provider update then throws, the local
			// save is not undone here.
			appProvider.Save(model);
			await this.DC.Resolve<IGalratixAuthProvider>().UpdateIdentityProvidersAsync(model, isGalratixAuthAudience);
		}

		public Task Delete(int ssoIdPId, Guid idpId = default(Guid))
		{
			return appProvider.Delete(ssoIdPId, idpId);
		}

		public bool HasTransaction
		{
			get
			{
				// Queries the connected user's bank transactions from three months ago to today;
				// once any is found the answer is cached, otherwise the query repeats on each
				// read.
				if (!hasTransaction.HasValue || !hasTransaction.GetValueOrDefault())
					hasTransaction = this.DC.Resolve<IBankProvider>().GetTransactions(connectedUser.ID, DateTime.Now.AddMonths(-3), DateTime.Today).Any();
				return hasTransaction.GetValueOrDefault();
			}
		}

		public List<CompanyAccountNumberModel> SaveAccountNumbers(int companyID, List<CompanyAccountNumberModel> value)
		{
			return companyProvider.SaveAccountNumbers(companyID, value);
		}

		public void SavePredictiveParams(int companyID, decimal rank3MaxAmount, decimal forfeitScore, string distanceType)
		{
			companyProvider.SavePredictiveParams(companyID, rank3MaxAmount, forfeitScore, distanceType);
		}

        public List<ExpenseReportTypeWfProfileModel> GetWorkflowProfiles(int reportTypeID)
        {
            return this.DC.Resolve<IReportTypeProvider>().GetWorkflowProfiles(reportTypeID);
        }

        /// <summary>
        /// Translations are shared by every module, so a module's text is the account's one.
        /// </summary>
        public string Translate(AppModule appModule, string tradCode)
        {
            return Translate(tradCode);
        }

        public void RemoveBaremFromCache(int baremID)
        {
            // Uses the null-conditional operator because the cache may not exist yet; a later
            // GetBarem reloads the removed ID.
            barems?.Remove(baremID);
        }

        public async Task<bool> IsGalratixAuthAudience(Guid uniqueAccountId)
        {
            var identityProviders = await this.DC.Resolve<IGalratixAuthProvider>().GetTenantIdentityProvidersAsync(uniqueAccountId.ToString());
            // True only when the tenant lookup returns a non-null, non-empty list.
            return identityProviders != null && identityProviders.Any();
        }

        public object GetAccountParam<T>(T options) where T : AccountParamQueryOptions
        {
            return appProvider.GetAccountParam(options);
        }

        public string GetApplicationParam(string key)
        {
            return appProvider.GetApplicationParam(key);
        }

        public T GetApplicationParam<T>(string key) where T : class
        {
            return appProvider.GetApplicationParam<T>(key);
        }

        /// <summary>
        /// Each country with its own currency, taken from the full currency list.
        /// </summary>
        public List<Model.Models.CountryCurrencyModel> GetCountriesCurrencies()
        {
            // Currency is null for a country whose DeviseID matches no currency; raw symbols are
            // used, not the normalized ones.
            return Countries.Select(c => new Model.Models.CountryCurrencyModel
            {
                Country = c,
                Currency = RawDevises.FirstOrDefault(d => d.ID == c.DeviseID)
            }).ToList();
        }

        /// <summary>
        /// Companies are read once per ID and options and then kept by this manager.
        /// </summary>
        public CompanyModel GetCompanyFromCache(int companyID, CompanyQueryOptions queryOptions = null)
        {
            // Null options serialize to "null", so company 12 without options is keyed "12|null",
            // and equal options give equal keys.
            var key = companyID + "|" + Newtonsoft.Json.JsonConvert.SerializeObject(queryOptions);
            // The lock is held during the provider read, so concurrent misses on any key wait
            // instead of loading twice.
            lock (companiesCache)
            {
                if (!companiesCache.TryGetValue(key, out var company))
                {
                    company = GetCompany(companyID, queryOptions);
                    companiesCache[key] = company;
                }
                return company;
            }
        }

        public List<string> GetWebArchivingCountries()
        {
            return appProvider.GetWebArchivingCountries();
        }
	}
}
