/*
 * Serves translated text from two sources: built-in app resources with an English fallback, and
 * rows of a SQLite Traductions table for an account plus account 1. User lookups first search an
 * in-memory list holding one culture's rows. That list is reloaded when the culture changes or
 * after ClearCache or SetCommonTranslations set it to null. Writes go to the database first and
 * are mirrored into the list when they concern the cached culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Model;
using obsario.Model.Enumeration;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using obsario.Provider.Proxy;
using drasaVik.Resources.Localizable;
using SQLite;

namespace obsario.Mobile.Provider
{
	public partial class TranslationProvider : SqlBaseProvider, ITranslationProvider
	{
		[InjectField]
		private IDbProvider dbProvider;
		private readonly obsarioAppResource resx = new obsarioAppResource();
		private string currentCulture;
		/// <summary>
		/// Rows of currentCulture for the loading account and account 1; null means not yet loaded.
		/// </summary>
		private List<Traduction> translations;

		public void ClearCache()
		{
			translations = null;
		}

		public Dictionary<string, string> GetAppTranslation(List<string> tradCodes, string culture)
		{
			var res = new Dictionary<string, string>();
			// A code asked for twice, or none (an unset text), is looked up once or not at all.
			foreach (var tradCode in tradCodes.Where(t => t != null).Distinct())
			{
				res.Add(tradCode, GetAppTranslation(tradCode, culture));
			}
			return res;
		}

		public string GetAppTranslation(string tradCode, string culture)
		{
			var res = resx.GetString(tradCode, culture);
			// The resource returns a marker text when a code is missing, so for example "Save" in
			// "fr" yielding "Missing translation : Save (fr)" is retried in English; an English
			// miss keeps the marker.
			if (culture != "en" && res == $"Missing translation : {tradCode} ({culture})")
				res = resx.GetString(tradCode, "en");
			return res;
		}

		public Dictionary<string, string> GetUserTranslation(List<string> tradCodes, string culture, int accountID)
		{
			// Loads the cache once here so each single lookup in the loop finds it current.
			ensureTableIsLoaded(culture, accountID);
			var res = new Dictionary<string, string>();
			// A code asked for twice, or none (an unset text), is looked up once or not at all.
			foreach (var tradCode in tradCodes.Where(t => t != null).Distinct())
			{
				res.Add(tradCode, GetUserTranslation(tradCode, culture, accountID));
			}
			return res;
		}

		public string GetUserTranslation(string tradCode, string culture, int accountID)
		{
			ensureTableIsLoaded(culture, accountID);
			// A cache hit returns without touching the database.
			var res = translations.FirstOrDefault(t => t.TradCode == tradCode);
			if (res != null)
				return res.Value;

			// On a miss the query drops the language filter, matching this account or account 1 in
			// any culture; with no match the code itself is returned.
			var user = dbProvider.Get().Table<Traduction>().Where(t => t.TradCode == tradCode && (t.AccountID == accountID || t.AccountID == 1));
			if (user == null || user.Count() == 0)
				return tradCode;

			var englishTrad = user.Where(t => t.LanguageCode.ToLower() == "en").FirstOrDefault();
			if (englishTrad != null)
				return englishTrad.Value;

			// Without an English row, the first matching row of whatever language is used.
			return user.First().Value;
		}

		public void SetUserTranslation(string tradCode, string value, string culture, int accountID, bool autoCommit = true)
		{
			var connection = dbProvider.Get();
			var tradRow = connection.Table<Traduction>().FirstOrDefault(t => t.TradCode == tradCode && t.LanguageCode == culture);
			if (tradRow != null)
			{
				if (tradRow.Value == value)
					return;
				tradRow.Value = value;
				// The update is keyed on the found row's own AccountID, which can differ from the
				// accountID argument.
				var sql = "update Traductions set Value = ? where TradCode = ? and LanguageCode = ? and AccountID = ?";
				connection.Execute(sql, tradRow.Value, tradRow.TradCode, tradRow.LanguageCode, tradRow.AccountID);
				// Keeps the cached list in step only when it holds the culture just written.
				if (translations != null && culture == currentCulture)
					translations.First(t => t.TradCode == tradCode).Value = value;
			}
			else
			{
				tradRow = new Traduction()
				{
					AccountID = accountID,
					LanguageCode = culture,
					TradCode = tradCode,
					Value = value
				};
				connection.Insert(tradRow);
				if (translations != null && culture == currentCulture)
					translations.Add(tradRow);
			}
		}

		private void ensureTableIsLoaded(string culture, int accountID)
		{
			// Reloads when the culture changes or the cache was cleared.
			if (culture != currentCulture || translations == null)
			{
				var connection = dbProvider.Get();
				translations = connection.Table<Traduction>().Where(t => t.LanguageCode == culture && (t.AccountID == accountID || t.AccountID == 1)).ToList();
				currentCulture = culture;
			}
		}

		public bool AnyTranslation(string culture)
		{
			return dbProvider.Get().Table<Traduction>().Any(t => t.LanguageCode == culture);
		}

		public void SetCommonTranslations(IEnumerable<TraductionModel> commonTranslations)
		{
			var db = dbProvider.Get();
			var translationsToUpsert = commonTranslations.Select(ct => new Traduction
			{
				AccountID = ct.AccountID,
				TradCode = ct.TradCode,
				InitialTradCode = ct.InitialTradCode,
				LanguageCode = ct.LanguageCode,
				Value = ct.Value
			});
			// sqlite-net's "OR REPLACE" overwrites rows whose key already exists, all inside one
			// transaction; the cache is then dropped so the next read reloads the merged table.
			db.RunInTransaction(() => db.InsertAll(translationsToUpsert, "OR REPLACE", true));
			this.translations = null;
		}
	}
}
