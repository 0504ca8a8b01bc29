using System;
using System.Collections.Generic;

namespace obsario.common.Helpers
{
    public static class CollectionHelper
    {
        /// <summary>
        /// The value stored under key; when there is none, it is made by fill and stored first.
        /// </summary>
        public static TValue GetOrFill<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> fill)
        {
            if (!dictionary.TryGetValue(key, out var value))
            {
                value = fill();
                dictionary[key] = value;
            }

            return value;
        }
    }
}
