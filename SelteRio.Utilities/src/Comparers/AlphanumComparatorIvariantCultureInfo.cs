using System;
using System.Collections.Generic;
using System.Globalization;

namespace SelteRio.Utilities.Comparers
{
    /// <summary>
    /// Natural order of the values' texts: runs of digits compare by their number ("W2" before
    /// "W10"), other runs by text in the invariant culture, ignoring case.
    /// </summary>
    public class AlphanumComparatorIvariantCultureInfo<T> : IComparer<T>
    {
        public int Compare(T x, T y)
        {
            string first = x?.ToString() ?? "";
            string second = y?.ToString() ?? "";
            int i = 0, j = 0;

            while (i < first.Length && j < second.Length)
            {
                string firstChunk = NextChunk(first, ref i);
                string secondChunk = NextChunk(second, ref j);

                int result;
                if (char.IsDigit(firstChunk[0]) && char.IsDigit(secondChunk[0]))
                {
                    // Compared as numbers of any length: fewer significant digits is smaller.
                    string firstDigits = firstChunk.TrimStart('0'), secondDigits = secondChunk.TrimStart('0');
                    result = firstDigits.Length != secondDigits.Length ? firstDigits.Length.CompareTo(secondDigits.Length) : string.CompareOrdinal(firstDigits, secondDigits);
                }
                else
                {
                    result = string.Compare(firstChunk, secondChunk, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            return (first.Length - i).CompareTo(second.Length - j);
        }

        private static string NextChunk(string text, ref int index)
        {
            int start = index;
            bool digits = char.IsDigit(text[index]);
            while (index < text.Length && char.IsDigit(text[index]) == digits)
            {
                index++;
            }

            return text.Substring(start, index - start);
        }
    }
}
