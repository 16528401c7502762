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
	public enum CopyRegionCurrentRecordConstants : uint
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
		//     Return the current DestinationImage in the current record.
		DestinationImage = 4u,
		//
		// Summary:
		//     Return the entire current record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run record values to return.
	[Flags]
	public enum CopyRegionLastRunRecordConstants : uint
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
		//     Return the DestinationRegion in the last run record.
		DestinationRegion = 2u,
		//
		// Summary:
		//     Return the entire last run record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run diagnostics record values to return.
	[Flags]
	public enum CopyRegionLastRunRecordDiagConstants : uint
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
		//     Return the AlignmentPoints in the last run diagnostics record.
		AlignmentPoints = 16u,
		//
		// Summary:
		//     Return the entire last run diagnostics record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the image depth for the output image.
	//
	// See System.Enum
	public enum CopyRegionOutputImageTypeConstants
	{
		/// <summary>
		/// Implicit values from 0 (Grey) to 8 (Range16). Reordering members would change stored
		/// numbers.
		/// </summary>
		Grey,
		RGB,
		HSI,
		Grey10,
		Grey12,
		Grey14,
		Grey16,
		Grey8,
		Range16
	}

	// Summary:
	//     Specifies SpaceTree mode value for tool.
	//
	// See System.Enum
	public enum CopyRegionSpaceTreeModeConstants
	{
		/// <summary>
		/// Values 0 to 3. The Merge members combine the two sources named in the member.
		/// </summary>
		UseDestination,
		CopyInput,
		UseDestinationMergeInput,
		CopyInputMergeDestination
	}
}
