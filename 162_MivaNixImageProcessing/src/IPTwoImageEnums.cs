/*
 * For the two-image add, min/max and subtract operators, [Flags] masks choose which current,
 * last-run and diagnostic record entries to return, and plain enums hold each operator's mode
 * choices. The matching masks of the three operators use identical bit values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	/// <summary>
	/// Each member is its own bit, so InputImages | Regions | AlignmentPoints = 7; All sets all 32
	/// bits.
	/// </summary>
	[Flags]
	public enum IPTwoImageAddCurrentRecordConstants : uint
	{
		None = 0u,
		InputImages = 1u,
		Regions = 2u,
		AlignmentPoints = 4u,
		All = 4294967295u
	}

	/// <summary>
	/// OutputImage is bit 1 (value 2), the same bit as in the single-image last-run mask.
	/// </summary>
	[Flags]
	public enum IPTwoImageAddLastRunRecordConstants : uint
	{
		None = 0u,
		OutputImage = 2u,
		All = 4294967295u
	}

	/// <summary>
	/// Bits 0, 2, 5, 8, 9 and 10 are used; for example, Regions | OverlapMasks = 0x500.
	/// </summary>
	[Flags]
	public enum IPTwoImageAddLastRunRecordDiagConstants : uint
	{
		None = 0u,
		InputImagesByReference = 1u,
		InputImagesDeepCopy = 4u,
		TransformedRegionImages = 0x20u,
		Regions = 0x100u,
		ImageAlignmentPoints = 0x200u,
		OverlapMasks = 0x400u,
		All = 4294967295u
	}

	public enum IPTwoImageAddOverflowModeConstants
	{
		Bounded,
		Wrap,
		Shift
	}

	[Flags]
	public enum IPTwoImageMinMaxCurrentRecordConstants : uint
	{
		None = 0u,
		InputImages = 1u,
		Regions = 2u,
		AlignmentPoints = 4u,
		All = 4294967295u
	}

	[Flags]
	public enum IPTwoImageMinMaxLastRunRecordConstants : uint
	{
		None = 0u,
		OutputImage = 2u,
		All = 4294967295u
	}

	[Flags]
	public enum IPTwoImageMinMaxLastRunRecordDiagConstants : uint
	{
		None = 0u,
		InputImagesByReference = 1u,
		InputImagesDeepCopy = 4u,
		TransformedRegionImages = 0x20u,
		Regions = 0x100u,
		ImageAlignmentPoints = 0x200u,
		OverlapMasks = 0x400u,
		All = 4294967295u
	}

	public enum IPTwoImageMinMaxOperationConstants
	{
		Min,
		Max
	}

	[Flags]
	public enum IPTwoImageSubtractCurrentRecordConstants : uint
	{
		None = 0u,
		InputImages = 1u,
		Regions = 2u,
		AlignmentPoints = 4u,
		All = 4294967295u
	}

	[Flags]
	public enum IPTwoImageSubtractLastRunRecordConstants : uint
	{
		None = 0u,
		OutputImage = 2u,
		All = 4294967295u
	}

	[Flags]
	public enum IPTwoImageSubtractLastRunRecordDiagConstants : uint
	{
		None = 0u,
		InputImagesByReference = 1u,
		InputImagesDeepCopy = 4u,
		TransformedRegionImages = 0x20u,
		Regions = 0x100u,
		ImageAlignmentPoints = 0x200u,
		OverlapMasks = 0x400u,
		All = 4294967295u
	}

	/// <summary>
	/// Keeps the add modes' values 0 to 2 and adds Absolute as 3.
	/// </summary>
	public enum IPTwoImageSubtractOverflowModeConstants
	{
		Bounded,
		Wrap,
		Shift,
		Absolute
	}
}
