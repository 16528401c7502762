using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies how pixels in the output region are treated when the pixels in
	//     the input region are not completely contained by the input image.
	//
	// See System.Enum
	public enum AffineTransformClipModeConstants
	{
		/// <summary>
		/// Underlying values 0, 1 and 2, in declaration order.
		/// </summary>
		Zeroes,
		Fill,
		Error
	}

	// Summary:
	//     Specifies the current values to return.
	[Flags]
	public enum AffineTransformCurrentRecordConstants : uint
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
	public enum AffineTransformLastRunRecordConstants : uint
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
		//     Return the OutputImageMask in the last run record.
		OutputImageMask = 2u,
		//
		// Summary:
		//     Return the entire last run record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run diagnostics record values to return.
	[Flags]
	public enum AffineTransformLastRunRecordDiagConstants : uint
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
		Region = 8u,
		//
		// Summary:
		//     Return the entire last run diagnostics record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the sampling mode for the transform.
	//
	// See System.Enum
	public enum AffineTransformSamplingModeConstants
	{
		/// <summary>
		/// Numbering starts at 3, so BilinearAccurate is 4. The default value 0 is not a named
		/// member.
		/// </summary>
		HighPrecision = 3,
		BilinearAccurate
	}
}
