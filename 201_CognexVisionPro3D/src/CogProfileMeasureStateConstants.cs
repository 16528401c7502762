using System;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// State flags that a cross-section operator's edit control reads from a change event. No part held this enum;
	/// its one member is the flag the operators raise when their selected region changes
	/// (<see cref="Cog3DRangeImageCrossSectionOperatorBase.SfSelectedRegionIndex"/>).
	/// </summary>
	[Flags]
	public enum CogProfileMeasureStateConstants : long
	{
		ShowSelectedRegion = Cog3DRangeImageCrossSectionOperatorBase.SfSelectedRegionIndex
	}
}
