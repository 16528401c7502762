// The transform helper that the cross-section operators call to draw their results: the transform between two
// spaces of the profile's space tree, as a linear transform (the profile spaces are linked by linear transforms).
using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	internal static class Cog3DRangeImageCrossSectionSupport
	{
		/// <summary>The transform itself when it is linear; else its linear approximation at the origin.</summary>
		internal static CogTransform2DLinear dse(ICogTransform2D transform)
		{
			if (transform == null) throw new ArgumentNullException(nameof(transform));
			return transform as CogTransform2DLinear ?? transform.LinearTransform(0, 0);
		}
	}

	// The area operators' name of the same conversion: a transform as a linear one they keep.
	internal static class CogTransform2DLinearHelper
	{
		internal static CogTransform2DLinear ToCache(ICogTransform2D transform)
		{
			return Cog3DRangeImageCrossSectionSupport.dse(transform);
		}
	}

	// The decimals the point area result's tip texts show: two, as the area operator's own point tip texts round.
	internal static class Cog3DCsqResources
	{
		internal const int decimalPlaceToDisplay = 2;
	}

	internal static class Cog3DRangeImageCrossSectionOutputCalculationBase
	{
		internal static CogTransform2DLinear CogAffineTransformToCogLinearTransform(ICogTransform2D transform)
		{
			return Cog3DRangeImageCrossSectionSupport.dse(transform);
		}
	}
}
