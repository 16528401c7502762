/*
 * Compares colors by packed ARGB only, ignoring whether either is a named color.
 */
using System.Drawing;

namespace Cognex.Common
{
    public static class GraphicExtensions
    {
        public static bool IsEqual(this Color x, Color y)
        {
            return Equals(x.ToArgb(), y.ToArgb());
        }
    }
}
