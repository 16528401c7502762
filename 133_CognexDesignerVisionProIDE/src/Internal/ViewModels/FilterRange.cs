/*
 * Parses a single number or a "min-max" pair of numbers into the minimum and maximum indexes of a
 * filter.
 */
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
    internal int MinIndex { get; set; }

    internal static bool TryParse(string text, out FilterRange result)
    {
      // Dash is the only separator, and empty parts are dropped: "3-7" gives 3..7, "4" gives 4..4,
      // "-5" gives 5..5, and "1-2-3" fails with three parts.
      var range = text.Trim().Split(new[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
      if (range.Length is 1)
      {
        if (int.TryParse(range.Single().Trim(), out var minMax))
        {
          result = new FilterRange(minMax, minMax);
          return true;
        }
      }
      else if (range.Length is 2)
      {
        if (int.TryParse(range[0].Trim(), out var min) && int.TryParse(range[1].Trim(), out var max))
        {
          result = new FilterRange(min, max);
          return true;
        }
      }

      // Any other part count, or a part that is not an integer, yields null and false.
      result = null;
      return false;
    }
  }
}
