using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Defines IDs for flag values returned in statistics of type
	/// SolmetorBeadInspectStatisticsRecord.FlagsId.Defects.
	/// </summary>
	[Guid("47BF81F8-E158-4D0B-884E-E8827CC2406F")]
	[ComVisible(false)]
	public enum SolmetorBeadInspectDefectFixId
	{
		/// <summary>
		/// Update &amp; Fit Parameter Range
		/// </summary>
		UpdateParameter = 0,
		/// <summary>
		/// Use Fill Edges
		/// </summary>
		UseFillEdges = 1,
		/// <summary>
		/// Adjust Mask Calipers
		/// </summary>
		MaskCalipers = 2,
		// the names 332's defect fix view model gives the fill-edges and mask fixes
		AllowFillToEdgesOfImage = UseFillEdges, MaskNaturalAlignmentFeatures = MaskCalipers
	}
}
