/*
 * Keeps process-wide values in two static dictionaries, one keyed by type and one by string; a
 * string entry can itself hold a string-keyed dictionary used as a collection. Add keeps the first
 * value for a key and ignores later ones, while SetInCollection overwrites. Getters return
 * default(T) for a missing key and cast stored objects, so reading with the wrong type throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Cache utilisé coté mobile
	/// Ces méthodes manipulent un cache unique pour toute l'application
	/// Elles sont utilisés via l'injection de dépendance pour les providers Mobile
	/// le provider cloud gérer son propre cache, ce cache ne sert qu'à alimenter ces propres caches
	/// </summary>
	public static class MobileCacheProvider
	{
		/// <summary>
		/// The key is typeof(T) at the call site, so Add&lt;Base&gt;(derived) is found by
		/// Get&lt;Base&gt;() but not by Get&lt;Derived&gt;().
		/// </summary>
		static Dictionary<Type, object> _cache = new Dictionary<Type, object>();
		static Dictionary<string, object> _cacheStr = new Dictionary<string, object>();


		#region Clear

		/// <summary>
		/// Vide le cache
		/// </summary>
		public static void ClearAllCachedData()
		{
			// New dictionaries replace the old ones instead of being cleared, so any reference
			// held to the old dictionaries stays unchanged.
			_cache = new Dictionary<Type, object>();
			_cacheStr = new Dictionary<string, object>();
		}

		#endregion

		#region Add

		public static void Add<T>(T value)
		{
			Type t = typeof(T);
			// The first value stored for a type is kept; later Adds do nothing.
			if (_cache.ContainsKey(t))
				return;
			_cache.Add(t, value);
		}

		public static bool Contains<T>()
		{
			Type t = typeof(T);
			return _cache.ContainsKey(t);
		}

		#endregion

		#region Get

		public static T Get<T>()
		{
			Type t = typeof(T);
			if (_cache.ContainsKey(t))
				return (T)_cache[t];
			else
				return default(T);
		}

		#endregion

		#region Add, Get with string key

		public static void Add(string key, object value)
		{
			if (_cacheStr.ContainsKey(key))
				return;
			_cacheStr.Add(key, value);
		}

		internal static void SetInCollection(string collectionKey, string itemKey, object value, JsonSerializerSettings serializerSettings)
		{
			// The collection dictionary is created on first use; if the key already holds some
			// other kind of value, the cast below throws.
			if (!_cacheStr.ContainsKey(collectionKey))
				_cacheStr.Add(collectionKey, new Dictionary<string, object>());

			Dictionary<string, object> dic = (Dictionary<string, object>)_cacheStr[collectionKey];
			// Unlike Add, an existing item is overwritten.
			if (!dic.ContainsKey(itemKey))
				dic.Add(itemKey, value);
			else
				dic[itemKey] = value;
		}

		internal static void RemoveFromCollection(string collectionKey, string itemKey)
		{
			if (!_cacheStr.ContainsKey(collectionKey))
				return;

			Dictionary<string, object> dic = (Dictionary<string, object>)_cacheStr[collectionKey];
			if (dic.ContainsKey(itemKey))
				dic.Remove(itemKey);
		}

		internal static void Remove(string key)
		{
			if (!_cacheStr.ContainsKey(key))
				return;
			_cacheStr.Remove(key);
		}

		internal static T GetFromCollection<T>(string collectionKey, string itemKey, JsonSerializerSettings serializerSettings)
		{
			if (!_cacheStr.ContainsKey(collectionKey))
				return default(T);

			Dictionary<string, object> dic = (Dictionary<string, object>)_cacheStr[collectionKey];
			if (!dic.ContainsKey(itemKey))
				return default(T);
			// A missing collection or item gives default(T); a value of another type throws on the
			// cast.
			return (T)dic[itemKey];
		}

		public static bool Contains(string key)
		{
			return _cacheStr.ContainsKey(key);
		}

		public static T Get<T>(string key)
		{
			if (_cacheStr.ContainsKey(key))
				return (T)_cacheStr[key];
			else
				return default(T);
		}

        /// <summary>
        /// Does the same as Remove but is public.
        /// </summary>
        public static void Clear(string key)
        {
			if (_cacheStr.ContainsKey(key))
				_cacheStr.Remove(key);
        }
        #endregion
    }
}
