/*
 * Compares Color values by their packed ARGB integer, so a named colour and one built from the
 * same components count as equal. It hashes by that same integer, keeping hashing consistent with
 * equality. One lazily created instance, built in a thread-safe way, is shared by all callers.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.Controls.Theming
{
	internal sealed class ThemeColorComparer : IEqualityComparer<Color>
	{
		#region Static Fields

		private static readonly System.Lazy<ThemeColorComparer> sInstance = new System.Lazy<ThemeColorComparer>(() =>
			new ThemeColorComparer(), true);

		#endregion

		#region Constructors

		private ThemeColorComparer()
		{

		}

		#endregion

		#region Properties

		public static ThemeColorComparer Instance => sInstance.Value;

		#endregion

		#region IEqualityComparer<Color> Members

		bool IEqualityComparer<Color>.Equals(Color x, Color y)
		{
			int colorX = x.ToArgb();
			int colorY = y.ToArgb();

			return colorX == colorY;
		}

		int IEqualityComparer<Color>.GetHashCode(Color obj)
		{
			return obj.ToArgb();
		}

		#endregion
	}
}
