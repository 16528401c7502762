using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies whether the bin mode of the Histogram operation is user settable
	//     and whether the useful range is applied if the bin mode is set to Automatic
	//     or Uniform.  Compatibility behaviors of Min and Max by Image type:
	//
	//      Grey Image:  0 and 255  Grey16, Grey14, Grey12 and Grey10 Image: useful
	//     range  Range16 Image : image range.
	//
	// See System.Enum
	public enum HistogramBinModeConstants
	{
		/// <summary>
		/// Starts at 1, so Uniform is 2 and Auto is 3. A default 0 is not a named member.
		/// </summary>
		Compatibility = 1,
		Uniform,
		Auto
	}

	// Summary:
	//     Specifies the current values to return.
	[Flags]
	public enum HistogramCurrentRecordConstants : uint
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
		//     Return the current InputImageMask in the current record.
		InputImageMask = 8u,
		//
		// Summary:
		//     Return the entire current record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run record values to return.
	[Flags]
	public enum HistogramLastRunRecordConstants : uint
	{
		// Summary:
		//     No last run record should be returned.
		None = 0u,
		//
		// Summary:
		//     Return the Histogram in the last run record.
		Histogram = 1u,
		//
		// Summary:
		//     Return the CumulativeHistogram in the last run record.
		CumulativeHistogram = 2u,
		//
		// Summary:
		//     Return the Mean in the last run record.
		Mean = 4u,
		//
		// Summary:
		//     Return the Median in the last run record.
		Median = 8u,
		//
		// Summary:
		//     Return the entire last run record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the last run diagnostics record values to return.
	[Flags]
	public enum HistogramLastRunRecordDiagConstants : uint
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
		Region = 256u,
		//
		// Summary:
		//     Return the InputImageMask in the last run diagnostics record.
		InputImageMask = 4096u,
		//
		// Summary:
		//     Return the entire last run diagnostics record.
		All = 4294967295u
	}

	// Summary:
	//     Specifies the result graphic display.
	[Flags]
	public enum HistogramResultGraphicConstants : uint
	{
		// Summary:
		//     No graphic.
		None = 0u,
		//
		// Summary:
		//     Tooltip text.
		TipText = 1u,
		//
		// Summary:
		//     Histogram axes.
		Axes = 2u,
		//
		// Summary:
		//     Histogram.
		Histogram = 0x10u,
		//
		// Summary:
		//     Cumulative histogram.
		CumulativeHistogram = 0x20u,
		//
		// Summary:
		//     Mean vertical line.
		Mean = 0x40u,
		//
		// Summary:
		//     Median vertical line.
		Median = 0x80u,
		//
		// Summary:
		//     All graphics.
		All = 4294967295u
	}
}
