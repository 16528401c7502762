using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies the current values to return.
	[Flags]
	public enum SobelEdgeCurrentRecordConstants : uint
	{
		// Summary:
		//     No current record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the current InputImage in the current record.
		InputImage = 2u,
		//
		// Summary:
		//     Return the current Region in the current record.
		Region = 4u,
		//
		// Summary:
		//     Return the entire current record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run record values to return.
	[Flags]
	public enum SobelEdgeLastRunRecordConstants : uint
	{
		// Summary:
		//     No last run record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the EdgeAngleImage in the last run record.
		EdgeAngleImage = 2u,
		//
		// Summary:
		//     Return the EdgeMagnitudeImage in the last run record.
		EdgeMagnitudeImage = 4u,
		//
		// Summary:
		//     Return the FinalMagnitudeImage in the last run record.
		FinalMagnitudeImage = 8u,
		//
		// Summary:
		//     Return the entire last run record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run diagnostics record values to return.
	[Flags]
	public enum SobelEdgeLastRunRecordDiagConstants : uint
	{
		// Summary:
		//     No last run diagnostics record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the InputImageByReference in the last run diagnostics record.
		InputImageByReference = 1u,
		//
		// Summary:
		//     Return the InputImageDeepCopy in the last run diagnostics record.
		InputImageDeepCopy = 4u,
		//
		// Summary:
		//     Return the Region in the last run diagnostics record.
		Region = 0x10u,
		//
		// Summary:
		//     Return the TransformedRegionPixels in the last run diagnostics record.
		TransformedRegionPixels = 0x20u,
		//
		// Summary:
		//     Return the entire last run diagnostics record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the optional post-process algorithm.
	//
	// See System.Enum
	public enum SobelEdgePostProcessModeConstants
	{
		/// <summary>
		/// None is 0, so a default value applies no post-process.
		/// </summary>
		None,
		PeakDetect,
		HysteresisThreshold
	}
}
