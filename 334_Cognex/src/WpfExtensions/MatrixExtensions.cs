/*
 * Extension helpers for WPF's affine Matrix and for strings: TryInvert inverts with the
 * closed-form 2x2 formula plus translation, and ContainsWithComparison delegates to
 * IndexOfWithComparison.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace WpfExtensions
{
    internal static class MatrixExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryInvert(this Matrix matrix, out Matrix inverse)
        {
            // Only the 2x2 linear part decides invertibility; on an exact zero the input comes
            // back unchanged.
            double determinant = matrix.M11 * matrix.M22 - matrix.M12 * matrix.M21;
            if (determinant == 0)
            {
                inverse = matrix;
                return false;
            }

            // Matrix is a struct, so this copy keeps the original values while the fields are
            // overwritten.
            Matrix source = matrix;
            matrix.M11 = source.M22 / determinant;
            matrix.M12 = -1 * source.M12 / determinant;
            matrix.M21 = -1 * source.M21 / determinant;
            matrix.M22 = source.M11 / determinant;
            // Offsets are negated and passed through the inverted linear part: scale 2 with
            // OffsetX 4 gives determinant 4 and OffsetX (0 - 4*2)/4 = -2.
            matrix.OffsetX = (source.OffsetY * source.M21 - source.OffsetX * source.M22) / determinant;
            matrix.OffsetY = (source.OffsetX * source.M12 - source.OffsetY * source.M11) / determinant;
            inverse = matrix;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsWithComparison(this string text, string value, StringComparison comparison)
        {
            return IndexOfWithComparison(text, value, comparison) >= 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfWithComparison(object text, object value, StringComparison comparison)
        {
            // Both arguments must be strings for these casts to succeed.
            return ((string)text).IndexOf((string)value, comparison);
        }
    }
}
