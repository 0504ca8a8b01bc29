/*
 * Contract for translations at two levels: user translations scoped by account id and culture, and
 * app translations by culture only. Each getter has a single-code overload returning a string and
 * a list overload returning a dictionary keyed by code. Setters come in sync and async pairs, with
 * audit variants that also take an entity name, a property name and a nullable entity id.
 */
using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ITranslationProvider
    {
        string GetUserTranslation(string tradCode, string culture, int accountID);
        Dictionary<string, string> GetUserTranslation(List<string> tradCodes, string culture, int accountID);

        string GetAppTranslation(string tradCode, string culture);
        Dictionary<string, string> GetAppTranslation(List<string> tradCodes, string culture);

        /// <summary>
        /// autoCommit defaults to true on all four setters.
        /// </summary>
        void SetUserTranslation(string tradCode, string value, string culture, int accountID, bool autoCommit = true);
        Task SetUserTranslationAsync(string tradCode, string value, string culture, int accountID, bool autoCommit = true);
        void SetUserTranslationWithAudit(string tradCode, string value, string culture, int accountID, string entityName, string propertyName, long? entityId, bool autoCommit = true);
        Task SetUserTranslationWithAuditAsync(string tradCode, string value, string culture, int accountID, string entityName, string propertyName, long? entityId, bool autoCommit = true);


        List<TraductionModel> Get(string lang, int accountID);
        List<TraductionModel> GetTemplateTrads(string language);
        /// <summary>
        /// Template translations can be read for one language or a list of languages, and the list
        /// form also has an async variant.
        /// </summary>
        List<TraductionModel> GetTemplateTrads(IEnumerable<string> languageList);
        Task<List<TraductionModel>> GetTemplateTradsAsync(IEnumerable<string> languageList);
        void SetCommonTranslations(IEnumerable<TraductionModel> commonTranslations);

    }
}
