/*
 * Keeps two process-wide stores of arbitrary objects, one keyed by generic type argument and one
 * by string, and in both the first write wins: Add ignores a key already present. Get casts the
 * stored object and returns default when the key is absent.
 */
using System.Collections.Generic;

namespace obsario.Mobile.Provider
{
    public static class ProviderCache
    {
        private static Dictionary<System.Type, object> _cache = new Dictionary<System.Type, object>();
        private static Dictionary<string, object> _cacheStr = new Dictionary<string, object>();

        /// <summary>
        /// Clear entire cache.
        /// </summary>
        public static void ClearAllCachedData()
        {
            // Replacing both dictionaries is the only way entries go away, since neither Add
            // overload overwrites.
            _cache = new Dictionary<System.Type, object>();
            _cacheStr = new Dictionary<string, object>();
        }

        public static void Add<T>(T value)
        {
            // Keys on the static type T rather than the runtime type of value, so Add<object>(x)
            // and Add<string>(x) fill separate slots.
            System.Type type = typeof(T);
            if (_cache.ContainsKey(type)) return;
            _cache.Add(type, value);
        }

        public static bool Contains<T>()
        {
            System.Type type = typeof(T);
            return _cache.ContainsKey(type);
        }

        public static T Get<T>()
        {
            System.Type type = typeof(T);
            if (_cache.ContainsKey(type))
            {
                return (T)_cache[type];
            }
            return default(T);
        }

        public static void Add(string key, object value)
        {
            if (_cacheStr.ContainsKey(key)) return;
            _cacheStr.Add(key, value);
        }

        public static bool Contains(string key)
        {
            return _cacheStr.ContainsKey(key);
        }

        public static T Get<T>(string key)
        {
            if (_cacheStr.ContainsKey(key))
            {
                return (T)_cacheStr[key];
            }
            return default(T);
        }
    }
}
