/*
 * Wraps text for fixed-width display by filling each line word by word and joining the lines with
 * "\n". Text that is null, empty or already no longer than lineSize comes back exactly as given.
 */
using System.Collections.Generic;
using System.Text;

namespace obsario.Manager
{
    public static class StringLayoutExtensions
    {
        /// <summary>
        /// Breaks a text into lines of at most lineSize characters, at spaces where it can; a
        /// word longer than a line is cut.
        /// </summary>
        public static string FormatLineSize(this string text, int lineSize)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= lineSize)
            {
                return text;
            }

            var lines = new List<string>();
            var line = new StringBuilder();
            // Only spaces separate words, so a line break already in the text is counted as an
            // ordinary character of its word.
            foreach (string word in text.Split(' '))
            {
                string rest = word;
                // A word longer than lineSize is cut into lineSize slices. With lineSize 3,
                // "aaaaaaa bb" gives "aaa" and "aaa", then "a" stays open; "bb" needs 1+1+2 = 4 >
                // 3 characters, so it starts its own line.
                while (rest.Length > lineSize)
                {
                    if (line.Length > 0)
                    {
                        lines.Add(line.ToString());
                        line.Clear();
                    }
                    lines.Add(rest.Substring(0, lineSize));
                    rest = rest.Substring(lineSize);
                }
                if (line.Length > 0 && line.Length + 1 + rest.Length > lineSize)
                {
                    lines.Add(line.ToString());
                    line.Clear();
                }
                if (line.Length > 0)
                {
                    line.Append(' ');
                }
                line.Append(rest);
            }
            if (line.Length > 0)
            {
                lines.Add(line.ToString());
            }
            return string.Join("\n", lines);
        }
    }
}
