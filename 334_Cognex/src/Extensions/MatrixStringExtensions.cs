/*
 * Extension helpers that invert a 2D affine Matrix without throwing, and test for a substring with
 * a chosen StringComparison.
 */
using System;
using System.Windows.Media;

namespace Extensions
{
    internal static class MatrixStringExtensions
    {
        public static bool TryInvert(this Matrix matrix, out Matrix inverse)
        {
            double determinant = matrix.M11 * matrix.M22 - matrix.M12 * matrix.M21;
            // A singular matrix returns false and hands back the input unchanged.
            if (determinant == 0d)
            {
                inverse = matrix;
                return false;
            }

            // The entries are read from this copy because matrix is overwritten field by field
            // below.
            Matrix original = matrix;
            matrix.M11 = original.M22 / determinant;
            matrix.M12 = -1d * original.M12 / determinant;
            matrix.M21 = -1d * original.M21 / determinant;
            matrix.M22 = original.M11 / determinant;
            // The offsets move the negated translation through the inverted 2x2 part; e.g. scale 2
            // with offset (4,0) gives scale 0.5 and offset (-2,0).
            matrix.OffsetX = (original.OffsetY * original.M21 - original.OffsetX * original.M22) / determinant;
            matrix.OffsetY = (original.OffsetX * original.M12 - original.OffsetY * original.M11) / determinant;
            inverse = matrix;
            return true;
        }

        public static bool Contains(this string source, string value, StringComparison comparison)
        {
            // IndexOf returns -1 when absent, and an empty value matches at 0.
            return source.IndexOf(value, comparison) >= 0;
        }
    }
}
