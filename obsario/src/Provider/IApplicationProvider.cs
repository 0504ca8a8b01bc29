using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.Model;

namespace obsario.Provider;

/// <summary>
/// Contract for application-wide reference data: date formats, languages, currencies and rates,
/// statuses, roles, profiles, identity providers and parameters.
/// </summary>
public interface IApplicationProvider
{
    // > Get dates followats
    List<DateFormatModel> GetDateFormats(bool forAccounting);

    // > Get Languages
    List<LanguageModel> GetLanguages();

    // > Get Languages with used info
    List<LanguageDisplayModel> GetLanguagesWithUsedInfo(List<LanguageModel> languages);

    // > Every currency, and every country
    List<DeviseModel> GetDevises();
    List<CountryModel> GetCountries();

    // > Get Used Devises
    List<DeviseModel> GetUsedDevises();

    // > Enable a Devise.
    void EnableDevise(int deviseID);

    /// <summary>
    /// Currencies are passed as codes and the rate is looked up for a date.
    /// </summary>
    DeviseConversionRateModel GetConversionRate(string from, string to, System.DateTime date);

    void SaveDeviseConversionRate(string from, string to, System.DateTime date, decimal rate);

    // > Statuses
    List<StatusModel> GetStatus();

    AccountModel GetAccount(int id);

    List<RoleModel> GetRoles();

    // > Get Barem
    List<VehiculeBaremKmValuesModel> GetBarem(int id);

    Task SaveLanguagesUsedAsync(List<LanguageDisplayModel> languages);

    /// <summary>
    /// Rates here are per company and per currency ID, unlike GetConversionRate, which takes
    /// currency codes.
    /// </summary>
    List<DeviseConvRateModel> GetDeviseConvRates(int companyId, long deviseId);

    DeviseConvRateModel GetCurrentDeviseConvRate(int companyId, long deviseId);

    DeviseConvRateModel GetDeviseConvRate(int companyId, long deviseId, System.DateTime date);

    void SaveDeviseConvRates(List<DeviseConvRateModel> deviseConvRates);

    // > Profiles
    List<UserProfileModel> GetProfiles();

    // > Profiles
    void SaveProfiles(List<UserProfileModel> userProfiles);

    // > Roles
    void SaveRoles(List<RoleModel> roles);

    // > Identity providers
    List<SsoIdentityProviderModel> GetIdentityProviders(int accountId = -1);

    // > Save identity provider settings
    void Save(SsoIdentityProviderModel model);

    // > Delete identity provider settings
    Task Delete(int ssoIdPId, System.Guid idpId = new System.Guid());

    // > Get the mail support for the partner of the subscription
    string GetSupportMail(PlanSubscriptionModel currentSubscription, int partnerID);

    /// <summary>
    /// Determine if the current account have the right to use the bank reconciliation feature.
    /// This feature is available for accounts with a feature AutomatedPayments.
    /// </summary>
    bool CanUseBankReconsiliation(int accountId);

    /// <summary>
    /// Returns object, so callers must cast to the expected type.
    /// </summary>
    object GetAccountParam<T>(T options) where T : AccountParamQueryOptions;

    string GetApplicationParam(string key);

    /// <summary>
    /// T must be a reference type.
    /// </summary>
    T GetApplicationParam<T>(string key) where T : class;

    PlanSubscriptionModel GetActiveSubscription();

    List<string> GetWebArchivingCountries();
}
