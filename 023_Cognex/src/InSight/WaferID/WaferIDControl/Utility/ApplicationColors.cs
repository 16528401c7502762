/*
 * Fixed status colors, lime for on, red for error and yellow for warning; each getter returns a
 * known System.Drawing color.
 */
using System.Drawing;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for ApplicationColors.
	/// </summary>
	public sealed class ApplicationColors
	{
		public static Color OnColor
		{
			get { return Color.Lime; }
		}

		public static Color ErrorColor
		{
			get { return Color.Red; }
		}

		public static Color WarningColor
		{
			get { return Color.Yellow; }
		}

		private ApplicationColors()
		{
		}
	}
}
