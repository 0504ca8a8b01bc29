/*
 * Declares the application-wide contract for reference data, translations and account or company
 * settings. Reference data includes date formats, countries, currencies, languages, statuses,
 * profiles and roles. The settings side covers companies, currency conversion rates, SSO identity
 * providers, kilometre barems and account or application parameters. Most lookups are synchronous,
 * and a few saves return Task. Cache-related members sit alongside the plain lookups:
 * RemoveBaremFromCache pairs with BaremsKm, CacheAccountTrad with the Translate overloads, and
 * GetCompanyFromCache with GetCompany.
 */
using System;
namespace obsario.Manager
{
    public interface IAppManager : In2fManager
    {


        System.Collections.Generic.List<obsario.Model.DateFormatModel> AccountingDateFormats { get; }

        System.Collections.Generic.List<obsario.Model.CountryModel> Countries { get; }

        System.Collections.Generic.List<obsario.Model.DateFormatModel> DateFormats { get; }

        /// <summary>
        /// RawDevises sits beside Devises and DeviseWithSameSigle, and GetDevise and GetUsedDevise
        /// below select between forms through their raw and normalize flags.
        /// </summary>
        System.Collections.Generic.List<obsario.Model.DeviseModel> RawDevises { get; }

        System.Collections.Generic.List<obsario.Model.DeviseModel> Devises { get; }

        System.Collections.Generic.List<obsario.Model.DeviseModel> DeviseWithSameSigle { get; }

        obsario.Model.CountryModel FrenchCountry { get; }

        System.Collections.Generic.List<obsario.Model.LanguageModel> Languages { get; }

        System.Collections.Generic.List<obsario.Model.LanguageDisplayModel> LanguagesWithUsedInfo { get; }

        System.Threading.Tasks.Task SaveLanguagesUsedAsync(System.Collections.Generic.List<obsario.Model.LanguageDisplayModel> languages);

        /// <summary>
        /// Three overloads resolve a translation code: with no extra context, for an explicit
        /// culture, or within an AppModule.
        /// </summary>
        string Translate(string tradCode);

        string Translate(string tradCode, string culture);

        string Translate(obsario.Model.AppModule appModule, string tradCode);

        #region Methods

        bool DeleteCompany(int id);

        void EnableDevise(obsario.Model.DeviseModel devise);

        System.Collections.Generic.List<obsario.Model.CompanyModel> GetCompanies(obsario.Model.CompanyQueryOptions options);

        obsario.Model.CompanyModel GetCompany(int id, obsario.Model.CompanyQueryOptions queryOptions = null);

        /// <summary>
        /// The id is a long, unlike the int company and account IDs, and raw defaults to false.
        /// </summary>
        obsario.Model.DeviseModel GetDevise(long id, bool raw = false);

        System.Collections.Generic.List<obsario.Model.StatusModel> GetStatus();

        /// <summary>
        /// normalize defaults to true, so callers get the normalized form unless they pass false.
        /// </summary>
        System.Collections.Generic.List<obsario.Model.DeviseModel> GetUsedDevise(bool normalize = true);

        int NewCompany(obsario.Model.AccountValidationModel model);

        System.Threading.Tasks.Task SaveCompany(obsario.Model.CompanyModel company);

        System.Collections.Generic.List<obsario.Model.UserProfileModel> GetProfiles();

        System.Collections.Generic.List<obsario.Model.RoleModel> GetRoles();

        System.Collections.Generic.List<obsario.Model.ExpenseReportTypeWfProfileModel> GetWorkflowProfiles(int reportTypeID);

        System.Collections.Generic.List<obsario.Model.VehiculeBaremKmValuesModel> GetBarem(int id);

        obsario.Model.AccountModel GetAccount(int id);

        System.Collections.Generic.List<obsario.Model.VehiculeBaremKmModel> BaremsKm { get; }

        /// <summary>
        /// Takes a barem ID, so a single entry can be dropped from the cache behind BaremsKm
        /// without clearing the rest.
        /// </summary>
        void RemoveBaremFromCache(int baremID);

        System.Collections.Generic.List<obsario.Model.DeviseConvRateModel> GetDeviseConvRates(int companyId, long deviseId);
        
        /// <summary>
        /// GetCurrentDeviseConvRate takes no date, while GetDeviseConvRate below picks a rate for a
        /// given DateTime; both take a company ID and a currency ID.
        /// </summary>
        obsario.Model.DeviseConvRateModel GetCurrentDeviseConvRate(int companyId, long deviseId);

        obsario.Model.DeviseConvRateModel GetDeviseConvRate(int companyId, long deviseId, DateTime date);

        void SaveDeviseConvRates(System.Collections.Generic.List<obsario.Model.DeviseConvRateModel> deviseConvRates);

        void SetForeignExpenseConvRateBonus(int companyID, decimal foreignExpenseConvRateBonus);

        /// <summary>
        /// accountId defaults to -1 when no account is passed.
        /// </summary>
        System.Collections.Generic.List<obsario.Model.SsoIdentityProviderModel> GetIdentityProviders(int accountId = -1);

        System.Threading.Tasks.Task Save(obsario.Model.SsoIdentityProviderModel model, bool isGalratixAuthAudience);

        System.Threading.Tasks.Task<bool> IsGalratixAuthAudience(Guid uniqueAccountId);
        
        /// <summary>
        /// idpId defaults to an empty Guid when only the integer ID is given.
        /// </summary>
        System.Threading.Tasks.Task Delete(int ssoIdPId, Guid idpId = default(Guid));
        void SaveProfiles(System.Collections.Generic.List<obsario.Model.UserProfileModel> userProfiles);
        void SaveRoles(System.Collections.Generic.List<obsario.Model.RoleModel> roles);
        void CacheAccountTrad(int accountId);

        System.Collections.Generic.List<obsario.Model.CompanyAccountNumberModel> SaveAccountNumbers(int companyID, System.Collections.Generic.List<obsario.Model.CompanyAccountNumberModel> value);
        void SavePredictiveParams(int companyID, decimal rank3MaxAmount, decimal forfeitScore, string distanceType);

        /// <typeparam name="T">
        /// Acceptables types:
        ///     obsario.Model.AuthentifiationAccountParamQueryOptions,
        ///     obsario.Model.ProductConfigurationAccountParamQueryOptions,
        ///     obsario.Model.IntegrationAccountParamQueryOptions,
        ///     obsario.Model.AdminAccountParamQueryOptions
        /// </typeparam>
        object GetAccountParam<T>(T options) where T : obsario.Model.AccountParamQueryOptions;

        /// <summary>
        /// The non-generic overload returns the parameter as a string, and the generic one returns
        /// it as a reference type T.
        /// </summary>
        string GetApplicationParam(string key);

        T GetApplicationParam<T>(string key) where T : class;

        System.Collections.Generic.List<obsario.Model.Models.CountryCurrencyModel> GetCountriesCurrencies();

        obsario.Model.CompanyModel GetCompanyFromCache(int companyID, obsario.Model.CompanyQueryOptions queryOptions = null);

        System.Collections.Generic.List<string> GetWebArchivingCountries();
        #endregion
    }
}
