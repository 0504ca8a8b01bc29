/*
 * Normalizes a string in three passes following the Unicode canonical algorithm. First, each
 * character is expanded, either through a sorted lookup table or, for precomposed Hangul
 * syllables, arithmetically. Next, combining marks are bubbled into combining-class order.
 * Finally, each mark is merged back into the nearest preceding starter wherever the Hangul formula
 * or the SolutionSet tables give a single character. Normalize is the only entry point, and every
 * helper is static.
 */
using System.Text;

namespace Mivoza.Pdf.Pcl
{
    internal class PathService
    {
        /// <summary>
        /// 21 vowels times 28 trailing slots (including none) give 588 syllables per leading
        /// consonant; times 19 leading consonants this gives 11172 syllables.
        /// </summary>
        static readonly int HangulNCount = 21 * 28;
        static readonly int HangulSCount = 19 * HangulNCount;
        internal static string Normalize(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                // Characters in this range past the last syllable come back unchanged from
                // DecomposeHangul, so the wider upper bound here passes them through.
                if (ch >= 0xAC00 && ch <= 0xD7AF)
                {
                    result.Append(DecomposeHangul(ch));
                    continue;
                }
                // A result of -1 means there is no table entry and the character is copied as is;
                // otherwise the index selects a replacement string in PluginManager.activeValues.
                int decompositionIndex = FindDecompositionIndex(ch);
                if (decompositionIndex == -1)
                {
                    result.Append(ch);
                    continue;
                }
                result.Append(PluginManager.activeValues[decompositionIndex]);
            }
            // Marks must be in class order first, because the composition pass compares each mark
            // only with the class of the character just before it.
            SortCombiningMarks(result);
            // starterIndex is the latest class-0 character, the only slot a composed result is
            // written to; lastClass is the class of the preceding character still in the buffer.
            int lastClass = 0;
            int starterIndex = 0;
            for (int i = 0; i < result.Length; i++)
            {
                int currentClass = GetCombiningClass(result[i]);
                // A mark may join the starter when it directly follows it (lastClass 0) or when
                // the preceding mark has a different class; an equal class blocks it.
                if (i > 0 && (lastClass == 0 || lastClass != currentClass))
                {
                    char starter = result[starterIndex];
                    char combining = result[i];
                    int composed = Compose(starter, combining);
                    if (composed != -1)
                    {
                        result[starterIndex] = (char) composed;
                        // The post-decrement removes the merged mark and steps i back, so the
                        // loop's increment revisits the character that slid into this position.
                        result.Remove(startIndex: i--, length: 1);
                        // If the starter now sits right before the next character, nothing blocks
                        // it, so lastClass resets to 0; otherwise the remaining mark before it
                        // sets the class.
                        if (i == starterIndex)
                        {
                            lastClass = 0;
                            continue;
                        }
                        else
                        {
                            lastClass = GetCombiningClass(result[i - 1]);
                            continue;
                        }
                    }
                }
                // A class-0 character that did not compose becomes the new starter for later
                // marks.
                if (currentClass == 0)
                {
                    starterIndex = i;
                }
                lastClass = currentClass;
            }
            return result.ToString();
        }

        /// <summary>
        /// Binary search over PartitionType.activeValues read as (character, index) pairs, which
        /// must be sorted by character; high counts pairs, not slots.
        /// </summary>
        private static int FindDecompositionIndex(char ch)
        {
            int low = 0;
            int high = PartitionType.activeValues.Length / 2;
            while (true)
            {
                int middle = (low + high) / 2;
                int key = PartitionType.activeValues[middle * 2];
                if (ch == key)
                {
                    return PartitionType.activeValues[middle * 2 + 1];
                }
                // Once the window narrows to one pair without a match, the search gives -1.
                if (middle == low)
                {
                    break;
                }
                if (ch > key)
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }
            return -1;
        }

        /// <summary>
        /// The high byte picks a row through ActivityOptions.lastUri and the low byte indexes
        /// within it; a negative row means every character on that page has class 0.
        /// </summary>
        private static int GetCombiningClass(char ch)
        {
            int page = ch >> 8;
            int offset = ch & 0xFF;
            int pageIndex = ActivityOptions.lastUri[page];
            if (pageIndex > -1)
            {
                return ActivityOptions.activeValues[pageIndex, offset];
            }
            return 0;
        }

        /// <summary>
        /// Passes repeat until one makes no swap; each out-of-order mark is bubbled left past
        /// higher-class marks and stops at any starter, since class 0 never exceeds its class.
        /// </summary>
        private static void SortCombiningMarks(StringBuilder text)
        {
            bool sorted = false;
            while (!sorted)
            {
                sorted = true;
                int previousClass = 0;
                if (text.Length > 0)
                {
                    previousClass = GetCombiningClass(text[0]);
                }
                for (int i = 0; i < text.Length - 1; i++)
                {
                    int currentClass = GetCombiningClass(text[i + 1]);
                    if (currentClass != 0 && previousClass > currentClass)
                    {
                        for (int j = i + 1; j > 0; j--)
                        {
                            int otherClass = GetCombiningClass(text[j - 1]);
                            if (otherClass <= currentClass)
                            {
                                break;
                            }

                            char temp = text[j];
                            text[j] = text[j - 1];
                            text[j - 1] = temp;
                            sorted = false;
                        }
                        currentClass = previousClass;
                    }
                    previousClass = currentClass;
                }
            }
        }

        /// <summary>
        /// Uses the same page scheme as GetCombiningClass, but pages past the end of
        /// SolutionSet.nextMessage give -1 instead of being indexed.
        /// </summary>
        private static int GetCompositionIndex(char ch)
        {
            if (ch >> 8 >= SolutionSet.nextMessage.Length)
            {
                return -1;
            }
            int pageIndex = SolutionSet.nextMessage[ch >> 8];
            if (pageIndex == -1)
            {
                return -1;
            }
            return SolutionSet.rootOutput[pageIndex, ch & 0xFF];
        }

        /// <summary>
        /// Hangul is tried first; otherwise each character's composition index falls into a band
        /// bounded by nameCollection, activePath and optionsDisposed, and that band picks the
        /// table.
        /// </summary>
        private static int Compose(char first, char second)
        {
            int hangul = ComposeHangul(first, second);
            if (hangul != -1)
            {
                return hangul;
            }
            int firstIndex = GetCompositionIndex(first);
            // A first character in this band has exactly one partner, stored with its result in a
            // row of lastUri; any other second character gives -1.
            if (firstIndex >= SolutionSet.activePath && firstIndex < SolutionSet.optionsDisposed)
            {
                if (second == SolutionSet.lastUri[firstIndex - SolutionSet.activePath, 0])
                {
                    return SolutionSet.lastUri[firstIndex - SolutionSet.activePath, 1];
                }
                return -1;
            }
            int secondIndex = GetCompositionIndex(second);
            // A second character in the top band likewise pairs with exactly one first character
            // in activeGenerator.
            if (secondIndex >= SolutionSet.optionsDisposed)
            {
                if (first == SolutionSet.activeGenerator[secondIndex - SolutionSet.optionsDisposed, 0])
                {
                    return SolutionSet.activeGenerator[secondIndex - SolutionSet.optionsDisposed, 1];
                }
                return -1;
            }
            // Rows are chosen by the first character's band offset and columns by the second's; a
            // row can be shorter than the band, hence the length check.
            if (firstIndex >= 0 && firstIndex < SolutionSet.nameCollection && secondIndex >= SolutionSet.nameCollection && secondIndex < SolutionSet.activePath)
            {
                char[] pairs = SolutionSet.activeValues[firstIndex];
                if (secondIndex - SolutionSet.nameCollection < pairs.Length)
                {
                    char composed = pairs[secondIndex - SolutionSet.nameCollection];
                    // A '\0' cell marks a pair with no composition.
                    if (composed == '\0')
                    {
                        return -1;
                    }
                    return composed;
                }
            }
            return -1;
        }

        private static string DecomposeHangul(char ch)
        {
            // For example, U+AC01 gives index 1: leading 4352 + 0 (U+1100), vowel 4449 + 0
            // (U+1161), trailing 4519 + 1 (U+11A8).
            int syllableIndex = ch - 44032;
            if (syllableIndex < 0 || syllableIndex >= HangulSCount)
            {
                return ch.ToString();
            }
            StringBuilder result = new StringBuilder();
            int leading = 4352 + syllableIndex / HangulNCount;
            int vowel = 4449 + syllableIndex % HangulNCount / 28;
            int trailing = 4519 + syllableIndex % 28;
            result.Append((char)leading);
            result.Append((char)vowel);
            // Offset 0 from 4519 means the syllable has no final consonant, so only two characters
            // are produced.
            if (trailing != 4519)
            {
                result.Append((char)trailing);
            }
            return result.ToString();
        }

        /// <summary>
        /// Leading consonant plus vowel builds a syllable, and a syllable whose index divides by 28
        /// plus a trailing consonant adds the trailing offset. For example, U+1100 with U+1161
        /// gives U+AC00, and U+AC00 with U+11A8 gives U+AC01.
        /// </summary>
        private static int ComposeHangul(char first, char second)
        {
            int leadingIndex = first - 4352;
            if (0 <= leadingIndex && leadingIndex < 19)
            {
                int vowelIndex = second - 4449;
                if (0 <= vowelIndex && vowelIndex < 21)
                {
                    return 44032 + (leadingIndex * 21 + vowelIndex) * 28;
                }
            }
            int syllableIndex = first - 44032;
            if (0 <= syllableIndex && syllableIndex < HangulSCount && syllableIndex % 28 == 0)
            {
                int trailingIndex = second - 4519;
                if (0 < trailingIndex && trailingIndex < 28)
                {
                    return first + trailingIndex;
                }
            }
            return -1;
        }
    }
}
