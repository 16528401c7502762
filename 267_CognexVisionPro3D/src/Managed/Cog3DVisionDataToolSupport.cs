// What the stitch and rerender tools share (no part held it): stripping the images out of a copy of the input
// that is serialized without input images, and the XY limits a dragged destination rectangle shows.
using System;
using System.Collections.Generic;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	internal static class Cog3DVisionDataToolSupport
	{
		/// <summary>
		/// Replaces each image of container (a copy: its entries are shared with the live container) by null, and each
		/// child container by a stripped copy of it; the keys stay.
		/// </summary>
		internal static void StripImages(PellaRioDataContainer container)
		{
			if (container == null)
				return;
			for (int i = 0; i < container.Count; i++)
			{
				IPellaRioData data = container[i];
				PellaRioDataContainer child = data as PellaRioDataContainer;
				if (child != null)
				{
					PellaRioDataContainer copy = new PellaRioDataContainer(child);
					StripImages(copy);
					container[i] = copy;
				}
				else if (data is ICogImage)
					container[i] = null;
			}
		}

		/// <summary>The limits the rectangle shows: X and Y from its corner, the maxima its corner plus its size.</summary>
		internal static void GetLimits(CogRectangle bounds, out double xMin, out double xMax, out double yMin, out double yMax)
		{
			xMin = bounds.X;
			xMax = bounds.X + bounds.Width;
			yMin = bounds.Y;
			yMax = bounds.Y + bounds.Height;
		}
	}
}
