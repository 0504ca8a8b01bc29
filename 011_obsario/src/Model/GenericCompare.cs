using System;
using System.Collections.Generic;

namespace obsario.Model
{
    /// <summary>
    /// Compares two items by one key, e.g. taxes by their rate, so that Distinct keeps one item
    /// per key.
    /// </summary>
    public class GenericCompare<T> : IEqualityComparer<T>
    {
        private readonly Func<T, object> key;

        public GenericCompare(Func<T, object> key)
        {
            this.key = key;
        }

        public bool Equals(T x, T y)
        {
            return object.Equals(key(x), key(y));
        }

        public int GetHashCode(T obj)
        {
            return key(obj)?.GetHashCode() ?? 0;
        }
    }
}
