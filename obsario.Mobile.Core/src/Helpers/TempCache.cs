using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace obsario.Mobile.Core.Helpers
{
    /// <summary>
    /// Process-wide store with no expiry and no locking; entries stay until removed through
    /// ClearForKey or Clear.
    /// </summary>
    internal static class TempCache
    {
        private static readonly Dictionary<string, object> cache =
            new Dictionary<string, object>();

        /// <summary>
        /// The prefix is only the file name without extension, so two callers with the same file
        /// name in different folders share one prefix.
        /// </summary>
        private static string getKeyPrefix(string callerFilePath)
        {
            return System.IO.Path.GetFileNameWithoutExtension(callerFilePath);
        }

        private static string getCacheKey(string callerFilePath, string key)
        {
            // Example: a caller file "Foo.cs" with key "abc" gives the stored key "Foo_abc".
            return getKeyPrefix(callerFilePath) + "_" + key;
        }

        /// <summary>
        /// Adds the passed value to the cache with the given key.
        /// </summary>
        /// <param name="key">Cache key</param>
        /// <param name="value">Value to save</param>
        /// <param name="callerFilePath">optionnal, file path of the caller, useful if you want to clear the cache for him</param>
        public static void Push(
            string key,
            object value,
            [CallerFilePath] string callerFilePath = "")
        {
            // Dictionary.Add throws if the same caller file pushes the same key twice, so a key
            // must be cleared before being pushed again.
            cache.Add(getCacheKey(callerFilePath, key), value);
        }

        /// <summary>
        /// Adds the passed value to the cache.
        /// </summary>
        /// <param name="value">Value to save</param>
        /// <param name="callerFilePath">optionnal, file path of the caller, useful if you want to clear the cache for him</param>
        public static string Push(
            object value,
            [CallerFilePath] string callerFilePath = "")
        {
            // A fresh GUID per call means this overload never collides with an earlier entry.
            var key = Guid.NewGuid().ToString();
            cache.Add(getCacheKey(callerFilePath, key), value);
            return key;
        }

        /// <summary>
        /// Get the data store for the corresponding key in the cache
        /// </summary>
        /// <typeparam name="T">Expected type of the value</typeparam>
        /// <param name="key">Cache key (last portion of the key without file prefix)</param>
        /// <returns>Data or null if not found</returns>
        public static T Pull<T>(this string key, [CallerFilePath] string callerFilePath = "")
        {
            // Lookup matches by suffix and ignores the caller prefix, so any caller can pull an
            // entry; with several keys ending the same way, the first one enumerated wins.
            var cacheKey =
                cache.Keys.FirstOrDefault(k => k.EndsWith(key));

            if (string.IsNullOrEmpty(cacheKey))
            {
                return default(T);
            }

            // The cast throws if the stored value is not a T; the entry stays in the cache after
            // being pulled.
            return (T)cache[cacheKey];

        }

        /// <summary>
        ///  Clear cache for a given string
        /// </summary>
        public static void ClearForKey(string key)
        {

            // Same suffix match as Pull, and only the first matching entry is removed.
            var cacheKey =
                cache.Keys.FirstOrDefault(k => k.EndsWith(key));

            if (string.IsNullOrEmpty(cacheKey))
            {
                return;
            }

            cache.Remove(cacheKey);

        }

        /// <summary>
        /// Clear all entries associated to the provided caller file path
        /// </summary>
        /// <param name="callerFilePath">Caller's file path</param>
        public static void Clear([CallerFilePath] string callerFilePath = "")
        {
            var cacheKey =
                getKeyPrefix(callerFilePath);

            // Keys are copied to a list first because removing entries while enumerating the
            // dictionary keys would throw.
            cache.Keys.Where(k => k.StartsWith(cacheKey))
                .ToList()
                .ForEach(k => cache.Remove(k));
        }
    }
}
