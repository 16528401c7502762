/*
 * Parses text such as "3" or "2-7" into a pair of lower and upper indexes. A single number yields
 * a range whose ends are both that number, and any text that does not parse yields null and false.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using System.Linq;

    internal partial class FilterRange
    {
        internal FilterRange(int minIndex, int maxIndex)
        {
            MinIndex = minIndex;
            MaxIndex = maxIndex;
        }

        internal int MinIndex { get; set; }

        internal int MaxIndex { get; set; }

        internal static bool TryParse(string text, out FilterRange result)
        {
            // Empty pieces are dropped, so "4-" or "-4" parse as the single value 4, while empty
            // or whitespace-only text gives zero parts and fails.
            var parts = text.Trim().Split(new char[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
            switch (parts.Length)
            {
                // Both sides must parse as integers; "2-7" gives MinIndex 2 and MaxIndex 7, with
                // the two values kept in the order they were written.
                case 2:
                    {
                        int minIndex;
                        int maxIndex;
                        if (!int.TryParse(parts[0].Trim(), out minIndex))
                        {
                            result = null;
                            return false;
                        }

                        if (!int.TryParse(parts[1].Trim(), out maxIndex))
                        {
                            result = null;
                            return false;
                        }

                        result = new FilterRange(minIndex, maxIndex);
                        return true;
                    }
                case 1:
                    int value;
                    if (!int.TryParse(parts.Single().Trim(), out value))
                    {
                        result = null;
                        return false;
                    }

                    result = new FilterRange(value, value);
                    return true;
                // Three or more pieces, as in "1-2-3", are rejected.
                default:
                    result = null;
                    return false;
            }
        }
    }
}
