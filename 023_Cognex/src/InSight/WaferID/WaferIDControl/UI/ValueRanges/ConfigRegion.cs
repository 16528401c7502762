/*
 * Region size limits: at least 4 by 4, at most the given image width by 480; each call builds a
 * new Size.
 */
using System.Drawing;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for ConfigRegion.
	/// </summary>
	public sealed class ConfigRegion
	{
		public static Size MinSize
		{
			get { return new Size(4,4); }
		}

		public static Size MaxSize(int imageWidth)
		{
			return new Size(imageWidth,480);
		}
	
		private ConfigRegion()
		{
		}
	}
}
