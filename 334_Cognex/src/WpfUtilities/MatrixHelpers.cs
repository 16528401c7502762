using System;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace WpfUtilities
{
    /// <summary>
    /// Some static utility functions for Matrix and string manipulation.
    /// </summary>
    internal static class MatrixHelpers
    {
        /// <summary>
        /// Calculate the inverse of a matrix
        /// </summary>
        /// <returns>Return true on success, return false on error.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryInvert(this Matrix input, out Matrix result)
        {
            // Only the 2x2 linear part decides invertibility, since the offsets of an affine
            // matrix never make it singular. An exact zero test means near-singular matrices still
            // invert, giving very large values.
            var determinant = input.M11 * input.M22 - input.M12 * input.M21;
            if (determinant == 0)
            {
                // On failure the caller gets the input back unchanged, so result is always
                // assigned.
                result = input;
                return false;
            }

            // Matrix is a struct, so temp is a copy and every formula below reads the original
            // values even as input is overwritten.
            var temp = input;

            input.M11 = temp.M22 / determinant;
            input.M12 = -1 * temp.M12 / determinant;
            input.M21 = -1 * temp.M21 / determinant;
            input.M22 = temp.M11 / determinant;
            // The new offset is minus the old offset taken through the inverted 2x2 part. Example:
            // scale 2 with offset (4,6) gives scale 0.5 with offset (-2,-3).
            input.OffsetX = (temp.OffsetY * temp.M21 - temp.OffsetX * temp.M22) / determinant;
            input.OffsetY = (temp.OffsetX * temp.M12 - temp.OffsetY * temp.M11) / determinant;

            result = input;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsText(this string str, string value, StringComparison comparison)
        {
            // A match at index 0 counts, so the test is >= 0 and not > 0.
            return str.IndexOf(value, comparison) >= 0;
        }
    }
}
