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
	public enum ImageSharpnessCurrentRecordConstants : uint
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
	public enum ImageSharpnessLastRunRecordConstants : uint
	{
		// Summary:
		//     No last run record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the entire last run record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run diagnostics record values to return.
	[Flags]
	public enum ImageSharpnessLastRunRecordDiagConstants : uint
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
	//     Specifies the sharpness image metric.
	//
	// See System.Enum
	public enum ImageSharpnessModeConstants
	{
		/// <summary>
		/// Single-bit values, but the enum has no Flags attribute, so each value stands for one
		/// metric.
		/// </summary>
		AutoCorrelation = 1,
		AbsDiff = 2,
		BandPass = 4,
		GradientEnergy = 8
	}
}
