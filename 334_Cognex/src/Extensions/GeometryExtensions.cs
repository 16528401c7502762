/*
 * Helpers that invert a WPF affine Matrix using its determinant, and test whether a string
 * contains a substring under a chosen comparison.
 */
using System;
using System.Windows.Media;

namespace Extensions
{
	internal static class GeometryExtensions
	{
		public static bool TryInvert(this Matrix matrix, out Matrix inverse)
		{
			double determinant = matrix.M11 * matrix.M22 - matrix.M12 * matrix.M21;
			// Only an exact zero determinant fails, and the input matrix is then returned
			// unchanged as the out value.
			if (determinant == 0.0)
			{
				inverse = matrix;
				return false;
			}
			Matrix original = matrix;
			matrix.M11 = original.M22 / determinant;
			matrix.M12 = -1.0 * original.M12 / determinant;
			matrix.M21 = -1.0 * original.M21 / determinant;
			matrix.M22 = original.M11 / determinant;
			// The new offsets are the old offsets negated and mapped through the inverted linear
			// part.
			matrix.OffsetX = (original.OffsetY * original.M21 - original.OffsetX * original.M22) / determinant;
			matrix.OffsetY = (original.OffsetX * original.M12 - original.OffsetY * original.M11) / determinant;
			inverse = matrix;
			return true;
		}

		public static bool ContainsText(this string text, string value, StringComparison comparison)
		{
			return text.IndexOf(value, comparison) >= 0;
		}
	}
}
