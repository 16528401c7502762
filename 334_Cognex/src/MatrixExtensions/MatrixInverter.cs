/*
 * Adds extension methods for inverting a 2D affine Matrix and for substring search with a chosen
 * StringComparison. ContainsText is built on IndexOfText.
 */
using System;
using System.Windows.Media;

namespace MatrixExtensions
{
    static class MatrixInverter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean TryInvert(this Matrix d, out Matrix e)
        {
            Double determinant = d.M11 * d.M22 - d.M12 * d.M21;
            if (determinant == 0)
            {
                e = d;
                return false;
            }

            // A snapshot of the original is needed because the fields of d are overwritten while
            // the later formulas still read the old values.
            Matrix source = d;
            d.M11 = source.M22 / determinant;
            d.M12 = -1 * source.M12 / determinant;
            d.M21 = -1 * source.M21 / determinant;
            d.M22 = source.M11 / determinant;
            d.OffsetX = (source.OffsetY * source.M21 - source.OffsetX * source.M22) / determinant;
            d.OffsetY = (source.OffsetX * source.M12 - source.OffsetY * source.M11) / determinant;
            e = d;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean ContainsText(this String d, String e, StringComparison o)
        {
            return IndexOfText(d, e, o) >= 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 IndexOfText(Object d, Object e, StringComparison o)
        {
            return ((String)d).IndexOf((String)e, o);
        }
    }
}
