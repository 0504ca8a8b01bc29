/*
 * Finds every non-overlapping position of one string inside another, scanning left to right and
 * resuming after each match.
 */
using System;
using System.Collections.Generic;

namespace obsario.Mobile.Provider
{
    public static class StringExt
    {
        public static List<int> AllIndexesOf(string str, string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentException("the string to find may not be empty", "value");
            }
            List<int> indexes = new List<int>();
            int index = 0;
            while (true)
            {
                index = str.IndexOf(value, index);
                if (index == -1)
                {
                    return indexes;
                }
                indexes.Add(index);
                // Jumping past the whole match keeps results non-overlapping: searching "aa" in
                // "aaaa" gives 0 and 2, not 0, 1 and 2.
                index += value.Length;
            }
        }
    }
}
