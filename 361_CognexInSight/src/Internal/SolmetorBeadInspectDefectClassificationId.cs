using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Defines IDs for flag values returned in statistics of type
	/// SolmetorBeadInspectStatisticsRecord.FlagsId.Defects.
	/// </summary>
    [Guid("DD8E0555-8E78-4F2B-BF89-47545178DC8B")]
	[ComVisible(false)]
	public enum SolmetorBeadInspectDefectClassificationId
	{
        /// <summary>
        /// Each defect is a distinct bit, so one record can carry several defects OR-ed together.
        /// </summary>
        UnderFill = 0x01,
		TooNarrow = 0x02,
		OverFill = 0x04,
		TooWide = 0x08,
		Step = 0x10,
		MissingBothEdges = 0x20,
		MissingFirstEdge = 0x40,
		/// <summary>
		/// Bits 0x100 through 0x4000 are unused. NoBeadPathFound sits well above them.
		/// </summary>
		MissingSecondEdge = 0x80,
		/// <summary>
		/// In the case that no beadpath is found (Illegal), 
		/// the SolmetorBeadInspectSpreadsheet only reports the ID NoBeadPathFound.
		/// The other defects reported by the device will not be evaluated
		/// </summary>
        NoBeadPathFound = 0x8000,
        // the names 332's defect view models give the missing-edge defects
        MissingEdge0 = MissingFirstEdge, MissingEdge1 = MissingSecondEdge, MissingEdges = MissingBothEdges
	}
}
