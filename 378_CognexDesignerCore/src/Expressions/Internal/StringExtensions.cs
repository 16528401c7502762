using System;

namespace Cognex.Designer.Core.Expressions.Internal;

static class StringExtensions
{
    //
    // Summary:
    //     Counts the number of times a string appears in a string.
    //
    // Parameters:
    //   source:
    //     The source string.
    //
    //   value:
    //     The string value to count the occurrences of.
    //
    //   allowOverlap:
    //     If the string value should count overlapping occurrences in the source string.
    //
    //   comparisonType:
    //     (Optional) one of the enumeration values that specifies the rules for the search.
    //
    // Returns:
    //     The number of occurrences of value in source.
    public static int Count(this string source, string value, bool allowOverlap,
        StringComparison comparisonType = StringComparison.Ordinal)
    {
        // Searches the whole of source.
        return Count(source, value, 0, source.Length, allowOverlap, comparisonType);
    }

    //
    // Summary:
    //     Counts the number of times a string appears in a string.
    //
    // Parameters:
    //   source:
    //     The source string.
    //
    //   value:
    //     The string value to count the occurrences of.
    //
    //   startIndex:
    //     (Optional) The starting position of source.
    //
    //   allowOverlap:
    //     (Optional) If the string value should count overlapping occurrences in the source
    //     string.
    //
    //   comparisonType:
    //     (Optional) one of the enumeration values that specifies the rules for the search.
    //
    // Returns:
    //     The number of occurrences of value in a substring of a source that begins at startIndex.
    public static int Count(this string source, string value, int startIndex = 0,
        bool allowOverlap = false, StringComparison comparisonType = StringComparison.Ordinal)
    {
        // The window runs from startIndex to the end of source.
        return Count(source, value, startIndex, source.Length - startIndex, allowOverlap, comparisonType);
    }

    //
    // Summary:
    //     Counts the number of times a string appears in a string.
    //
    // Parameters:
    //   source:
    //     The source string.
    //
    //   value:
    //     The string value to count the occurrences of.
    //
    //   startIndex:
    //     The starting position of source.
    //
    //   count:
    //     The length of the source match area.
    //
    //   allowOverlap:
    //     (Optional) If the string value should count overlapping occurrences in the source
    //     string.
    //
    //   comparisonType:
    //     (Optional) one of the enumeration values that specifies the rules for the search.
    //
    // Returns:
    //     The number of occurrences of value in a substring of a source that begins at startIndex.
    //     and spans the length specified.
    //
    // Exceptions:
    //   T:System.ArgumentNullException:
    //     source is null.
    public static int Count(this string source, string value, int startIndex,
        int count, bool allowOverlap, StringComparison comparisonType = StringComparison.Ordinal)
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        // An empty value would match at every index, and without overlap the step would be zero,
        // so the loop would never advance.
        if (value.Length == 0)
        {
            throw new ArgumentException(@"cannot count zero-length strings", nameof(value));
        }

        if (startIndex < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(startIndex));
        }

        if (startIndex > source.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startIndex));
        }

        // nothing to search
        if (source.Length == 0)
        {
            return 0;
        }

        // An empty source returns 0 before count is validated, so a negative count is accepted
        // there.
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(count));
        }

        // search area is completely outside the source
        if (count > startIndex + source.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(count));
        }

        // This is the step after a hit: 1 counts overlapping occurrences, value.Length does not.
        // Counting "aa" in "aaaa" gives 3 with overlap and 2 without.
        var offset = allowOverlap ? 1 : value.Length;
        // This is the last index at which value can still start and fit inside the window.
        var searchRangeEnd = startIndex + count - value.Length;
        int pos;
        var result = 0;

        while (startIndex <= searchRangeEnd)
        {
            pos = source.IndexOf(value, startIndex, count, comparisonType);

            if (pos < 0)
            {
                return result;
            }

            result++;
            // Count shrinks by the characters consumed, so the next IndexOf still ends at the
            // original window end. Counting "ab" in "abab" from 0 with count 4: the hit is at 0,
            // count becomes 2, and the search resumes at 2.
            count -= pos - startIndex + offset;
            startIndex = pos + offset;
        }

        return result;
    }
}
