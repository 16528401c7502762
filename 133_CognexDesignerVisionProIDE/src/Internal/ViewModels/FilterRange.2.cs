/*
 * Parses filter index text into a range: "5" gives MinIndex and MaxIndex 5, and "3-8" gives 3 and
 * 8.
 */
using System;
using System.Linq;
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    internal class FilterRange
    {
        internal FilterRange(int min, int max)
        {
            MinIndex = min;
            MaxIndex = max;
        }
        internal int MaxIndex { get; set; }
        internal int MinIndex{ get; set; }
        internal static bool TryParse(string text, out FilterRange result)
        {
            // Empty parts are dropped, so "-5" reads as 5 and "3--8" as 3 to 8. The order is not
            // checked, so "8-3" gives MinIndex 8. Three or more parts fail with a null result.
            var ts = text.Trim().Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

            if (ts.Length == 1 && int.TryParse(ts.Single().Trim(), out int min))
            {
                result = new FilterRange(min,min);
                return true;
            }
            else if (ts.Length == 2 && int.TryParse(ts[0].Trim(), out min) && int.TryParse(ts[1].Trim(), out int max))
            {
                result = new FilterRange(min, max);
                return true;
            }
            result = null;
            return false;
        }
    }
}
