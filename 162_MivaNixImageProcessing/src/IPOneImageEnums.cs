/*
 * Option sets for single-image operators: plain enums pick one choice per setting, while the
 * [Flags] enums are bit masks that are ORed together to choose record contents or 3x3 neighbour
 * cells.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	public enum IPComputationPolicyConstants
	{
		UseCenterPel,
		UseCarePelsMinFraction
	}

	public enum IPOneImageAddSubtractConstantOverflowModeConstants
	{
		Bounded,
		Wrap
	}

	/// <summary>
	/// Declared row by row from the top-left, so values run 0 to 8 and Center is 4 (row 1 times 3
	/// plus column 1).
	/// </summary>
	public enum IPOneImageConvolve3x3PositionConstants
	{
		NorthWest,
		North,
		NorthEast,
		West,
		Center,
		East,
		SouthWest,
		South,
		SouthEast
	}

	/// <summary>
	/// Each member is its own bit, so several are ORed together; All sets all 32 bits.
	/// </summary>
	[Flags]
	public enum IPOneImageCurrentRecordConstants : uint
	{
		None = 0u,
		InputImage = 1u,
		Region = 2u,
		All = 4294967295u
	}

	public enum IPOneImageFillModeConstants
	{
		FillDark,
		FillLight
	}

	public enum IPOneImageFlipRotateOperationConstants
	{
		None,
		Rotate90Deg,
		Rotate180Deg,
		Rotate270Deg,
		Flip,
		FlipAndRotate90Deg,
		FlipAndRotate180Deg,
		FlipAndRotate270Deg
	}

	public enum IPOneImageHighPassFilterProcessingModeConstants
	{
		Gauss,
		Mean,
		Median
	}

	/// <summary>
	/// OutputImage is bit 1 (value 2); bit 0 has no name, though All still includes it.
	/// </summary>
	[Flags]
	public enum IPOneImageLastRunRecordConstants : uint
	{
		None = 0u,
		OutputImage = 2u,
		All = 4294967295u
	}

	/// <summary>
	/// Bits 0, 2, 4, 5 and 8 are used; for example, InputImageByReference | Region gives 0x101.
	/// </summary>
	[Flags]
	public enum IPOneImageLastRunRecordDiagConstants : uint
	{
		None = 0u,
		InputImageByReference = 1u,
		InputImageDeepCopy = 4u,
		IntermediateImages = 0x10u,
		TransformedRegionImage = 0x20u,
		Region = 0x100u,
		All = 4294967295u
	}

	public enum IPOneImageMissingPixelDirectionConstants
	{
		Horizontal = 1,
		Vertical,
		Both
	}

	public enum IPOneImageMissingPixelGlobalValueModeConstants
	{
		Fixed = 1,
		ImageMinimum,
		ImageMaximum,
		ImageAverage
	}

	public enum IPOneImageMissingPixelValueComputationConstants
	{
		NeighborMinimum = 1,
		NeighborMaximum,
		NeighborInterpolation,
		Global
	}

	public enum IPOneImageMorphology3x3ElementTypeConstants
	{
		Type3x3Square = 1,
		Type3x3Diamond,
		Type1x3Line0Deg,
		Type1x3Line45Deg,
		Type1x3Line90Deg,
		Type1x3Line135Deg,
		TypeCustom
	}

	public enum IPOneImageMorphologyOperationConstants
	{
		Erode = 1,
		Dilate,
		Open,
		Close,
		DilateMinusErode,
		CloseMinusOriginal,
		OriginalMinusOpen
	}

	/// <summary>
	/// One bit per neighbour plus Center, so any set of 3x3 cells fits in one mask; for example, N
	/// | S | Center = 0x2 | 0x20 | 0x100 = 0x122.
	/// </summary>
	[Flags]
	public enum IPOneImageMorphologyPositionConstants : uint
	{
		None = 0u,
		NE = 1u,
		N = 2u,
		NW = 4u,
		W = 8u,
		SW = 0x10u,
		S = 0x20u,
		SE = 0x40u,
		E = 0x80u,
		Center = 0x100u
	}

	public enum IPOneImageMultiplyConstantOverflowModeConstants
	{
		Bounded,
		Wrap
	}

	public enum IPOneImageOutputSelectConstants
	{
		Image,
		ImageAndMask
	}

	public enum IPOneImagePelSetOperationConstants
	{
		SetCarePels = 1,
		SetDontCarePels
	}

	public enum IPOneImageQuantizeLevelConstants
	{
		s2,
		s4,
		s8,
		s16,
		s32,
		s64,
		s128
	}
}
