/*
 * Helpers for inverting a WPF affine Matrix and for substring search with a chosen
 * StringComparison.
 */
using System;
using System.Windows.Media;

namespace MatrixTextExtensions
{
	internal static class ExtensionMethods
	{
		public static bool TryInvert(this Matrix d, out Matrix e)
		{
			double i = d.M11 * d.M22 - d.M12 * d.M21;
			// An exact zero determinant returns false, with e set to the unchanged input.
			if (i == 0)
			{
				e = d;
				return false;
			}
			// o keeps the original values because d, a struct copy, is overwritten in place.
			Matrix o = d;
			d.M11 = o.M22 / i;
			d.M12 = -1 * o.M12 / i;
			d.M21 = -1 * o.M21 / i;
			d.M22 = o.M11 / i;
			d.OffsetX = (o.OffsetY * o.M21 - o.OffsetX * o.M22) / i;
			d.OffsetY = (o.OffsetX * o.M12 - o.OffsetY * o.M11) / i;
			e = d;
			return true;
		}
		public static bool ContainsText(this string d, string e, StringComparison i)
		{
			return d.IndexOf(e, i) >= 0;
		}
	}
}
