using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies the source for the reference pixel levels. Source A is the set
	//     of Low, VeryLow and Darkest levels, and Source B is the set of High, VeryHigh
	//     and Brightest levels.
	//
	// See System.Enum
	public enum PixelMapAlgorithmConstants
	{
		/// <summary>
		/// MinMax is 0, Tails is 1 and MeanStdDev is 2. TypeRange is set to 4, so 3 is not a named
		/// member.
		/// </summary>
		MinMax,
		Tails,
		MeanStdDev,
		TypeRange = 4
	}

	// Summary:
	//     Specifies the current values to return.
	[Flags]
	public enum PixelMapCurrentRecordConstants : uint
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
		//     Return the current CoordinateAxes in the current record.
		CoordinateAxes = 4u,
		//
		// Summary:
		//     Return the current Histogram in the current record.
		Histogram = 8u,
		//
		// Summary:
		//     Return the current ReferencePoints in the current record.
		ReferencePoints = 0x10u,
		//
		// Summary:
		//     Return the current RawMappingFunction in the current record.
		RawMappingFunction = 0x20u,
		//
		// Summary:
		//     Return the current FinalMappingFunction in the current record.
		FinalMappingFunction = 0x40u,
		//
		// Summary:
		//     Return the current LogarithmicHistogram in the current record.
		LogarithmicHistogram = 0x80u,
		//
		// Summary:
		//     Return the current HistogramStatistics in the current record.
		HistogramStatistics = 0x100u,
		//
		// Summary:
		//     Return the entire current record.
		All = 4294967295u
	}

	// Summary:
	//     Image depth for the output image.  Final output and all intermediate results
	//     will be clipped to the full range of the specified output image depth.
	//
	// See System.Enum
	public enum PixelMapImageDepthConstants
	{
		/// <summary>
		/// Starts at 1, so Range16 is 7. A default 0 is not a named member.
		/// </summary>
		Grey = 1,
		Grey8,
		Grey10,
		Grey12,
		Grey14,
		Grey16,
		Range16
	}

	// Summary:
	//     Specifies the last run record values to return.
	[Flags]
	public enum PixelMapLastRunRecordConstants : uint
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
	public enum PixelMapLastRunRecordDiagConstants : uint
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
	//     Specifies how the output range is defined. The Full value indicates that
	//     the reference pixel levels are mapped onto the full range of the specified
	//     output image type, while the CustomRelative value indicates that the reference
	//     levels are mapped onto a subrange specified by a pair of normalized reference
	//     values.
	//
	// See System.Enum
	public enum PixelMapOutputRangeConstants
	{
		/// <summary>
		/// Starts at 1, so CustomRelative is 3. A default 0 is not a named member.
		/// </summary>
		Full = 1,
		FullInverted,
		CustomRelative
	}
}
