/*
 * Reads translations from the Traductions table, either for one language and account or as the
 * template rows of account 1 for a set of languages. The write methods are wrappers: each ends in
 * SetUserTranslation with the same code, value, culture, account and autoCommit, and the
 * Task-returning ones complete synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Reads of the Traductions table by language, and the write variants of SetUserTranslation.
	/// Template texts are the rows of the default account (1).
	/// </summary>
	public partial class TranslationProvider
	{
		const int templateAccountID = 1;

		public List<TraductionModel> Get(string lang, int accountID)
		{
			// Language and account must both match; the rows are loaded, then copied to models.
			return dbProvider.Get().Table<Traduction>().Where(t => t.LanguageCode == lang && t.AccountID == accountID).ToList()
				.CopyAllTo<TraductionModel>();
		}

		public List<TraductionModel> GetTemplateTrads(string language)
		{
			return GetTemplateTrads(new[] { language });
		}

		public List<TraductionModel> GetTemplateTrads(IEnumerable<string> languageList)
		{
			// The languages are listed once so the query tests a fixed set; an empty list matches
			// no row.
			var languages = languageList.ToList();
			return dbProvider.Get().Table<Traduction>().Where(t => t.AccountID == templateAccountID && languages.Contains(t.LanguageCode)).ToList()
				.CopyAllTo<TraductionModel>();
		}

		public Task<List<TraductionModel>> GetTemplateTradsAsync(IEnumerable<string> languageList)
		{
			return Task.FromResult(GetTemplateTrads(languageList));
		}

		public Task SetUserTranslationAsync(string tradCode, string value, string culture, int accountID, bool autoCommit = true)
		{
			SetUserTranslation(tradCode, value, culture, accountID, autoCommit);
			return Task.CompletedTask;
		}

		/// <summary>
		/// The device keeps no audit trail: the translation is written as SetUserTranslation does.
		/// </summary>
		public void SetUserTranslationWithAudit(string tradCode, string value, string culture, int accountID, string entityName, string propertyName, long? entityId, bool autoCommit = true)
		{
			// entityName, propertyName and entityId are not used; only the translation arguments
			// are passed on.
			SetUserTranslation(tradCode, value, culture, accountID, autoCommit);
		}

		public Task SetUserTranslationWithAuditAsync(string tradCode, string value, string culture, int accountID, string entityName, string propertyName, long? entityId, bool autoCommit = true)
		{
			SetUserTranslationWithAudit(tradCode, value, culture, accountID, entityName, propertyName, entityId, autoCommit);
			return Task.CompletedTask;
		}
	}
}
