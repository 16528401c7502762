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
	public enum ImageConvertCurrentRecordConstants : uint
	{
		// Summary:
		//     No current record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the current InputImage in the current record.
		InputImage = 1u,
		//
		// Summary:
		//     Return the current Region in the current record.
		Region = 2u,
		//
		// Summary:
		//     Return the entire current record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run record values to return.
	[Flags]
	public enum ImageConvertLastRunRecordConstants : uint
	{
		// Summary:
		//     No last run record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the OutputImage in the last run record.
		OutputImage = 1u,
		//
		// Summary:
		//     Return the entire last run record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run diagnostics record values to return.
	[Flags]
	public enum ImageConvertLastRunRecordDiagConstants : uint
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
		InputImageDeepCopy = 2u,
		//
		// Summary:
		//     Return the Region in the last run diagnostics record.
		Region = 4u,
		//
		// Summary:
		//     Return the entire last run diagnostics record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the run mode.
	//
	// See System.Enum
	public enum ImageConvertRunModeConstants
	{
		/// <summary>
		/// Starts at 1, so IntensityFromWeightedRGB is 10. A default 0 is not a named member.
		/// </summary>
		Intensity = 1,
		HSI,
		IntensityFromBayer,
		RGBFromBayer,
		HSIFromBayer,
		Plane0,
		Plane1,
		Plane2,
		RGB,
		IntensityFromWeightedRGB
	}
}
