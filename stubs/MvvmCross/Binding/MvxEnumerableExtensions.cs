// Stands in for MvvmCross.Binding.Extensions.MvxEnumerableExtensions: Count and ElementAt on an
// untyped IEnumerable (an adapter's ItemsSource).
using System.Collections;

namespace MvvmCross.Binding.Extensions
{
    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable items)
        {
            if (items == null)
            {
                return 0;
            }
            if (items is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }
            return count;
        }

        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items == null)
            {
                return null;
            }
            if (items is IList list)
            {
                return list[position];
            }

            var enumerator = items.GetEnumerator();
            for (var i = 0; i <= position; i++)
            {
                enumerator.MoveNext();
            }
            return enumerator.Current;
        }
    }
}
