using System;
using System.Collections.Concurrent;

namespace obsario.common.Services
{
    /// <summary>
    /// In-memory cache of loaded models, keyed by the model type and its ID. With UseCache off
    /// nothing is kept: Contains answers false and Get runs the loader each time.
    /// </summary>
    public class CacheService
    {
        private readonly ConcurrentDictionary<(Type, string), object> items = new ConcurrentDictionary<(Type, string), object>();

        public bool UseCache { get; set; } = true;

        public bool Contains<T>(object key)
        {
            return UseCache && items.ContainsKey((typeof(T), key?.ToString()));
        }

        /// <summary>
        /// Returns the cached value, or loads it with the given function and keeps it. Without a
        /// function, a value that is not cached is default(T).
        /// </summary>
        public T Get<T>(object key, Func<T> load = null)
        {
            var cacheKey = (typeof(T), key?.ToString());
            if (UseCache && items.TryGetValue(cacheKey, out var cached))
            {
                return (T)cached;
            }

            if (load == null)
            {
                return default(T);
            }

            T value = load();
            if (UseCache && value != null)
            {
                items[cacheKey] = value;
            }
            return value;
        }
    }
}
