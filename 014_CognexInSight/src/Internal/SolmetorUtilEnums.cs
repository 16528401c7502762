using System;
using System.Runtime.InteropServices;
using Cognex.InSight;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Specifies the operational status.
	/// </summary>
	/// <remarks>
	/// This namespace is intended for internal use only
	/// </remarks>
	[ComVisible(false)]
	public enum SolmetorOperationalStatus
	{
		/// <summary>
		/// not powered or busy with something
		/// </summary>
		Idle = 0,
		/// <summary>
		/// mission critical
		/// </summary>
		Busy,
		/// <summary>
		/// to be determined by testing
		/// </summary>
		Maintenance,		
	}

		/// <summary>
		/// Defines IO statistics types
		/// </summary>
    [ComVisible(false)]
		public enum SolmetorStatisticsType
		{
			/// <summary>
			/// Counts all encoder pulses
			/// </summary>
			EncoderCount = 0,
			/// <summary>
			/// Counts the number of missed external triggers
			/// </summary>
			MissedTriggerCount,
			/// <summary>
			/// Total number of overwrites of latched outputs
			/// </summary>
			OutputOverlappedCnt,
			/// <summary>
			/// Total number of times the queue was full when an image should have been saved
			/// </summary>
			OutputOverrunCnt,
			/// <summary>
			/// Number of times an output message could not go out becuase the output queue was full
			/// </summary>
			OutputBufferFullCnt
		}

		// Encoded input directionality
		[ComVisible(false)]
		public enum SolmetorLineScanEncoderDirection
		{
			/// <summary>
			/// Value 0, the same number as SolmetorEncoderDirection.Standard.
			/// </summary>
			Standard = 0x00,
			/// <summary>
			/// Value 1, the same number as SolmetorEncoderDirection.Alternate.
			/// </summary>
			Alternate = 0x01,
		}

		/// <summary>
		/// Defines behavioral sequences in encoders and their pulserow streams
		/// </summary>
    [ComVisible(false)]
		public enum SolmetorLineScanEncoderType
		{
			/// <summary>
			/// Value 0, whereas SolmetorEncoderType.SingleLine is 1, so the two enums are not
			/// interchangeable.
			/// </summary>
			SingleLine = 0x00,
			/// <summary>
			/// Value 1.
			/// </summary>
			Quadrature = 0x01,
			/// <summary>
			/// Value 2; SolmetorEncoderType has no member for it.
			/// </summary>
			DiffQuadrature = 0x02,
		}

		/// <summary>
		/// Describe text rendering options
		/// </summary>
		[Flags]
    [ComVisible(false)]
    public enum SolmetorTextFormat
		{
			/// <summary>
			///  The margins at the top are at the edge of the bounds
			/// </summary>
			Top = 0x00000000,
			/// <summary>
			/// The margins at the left are at the edge of the bounds
			/// </summary>
			Left = 0x00000000,     
			/// <summary>
			/// Centers the text horizontally
			/// </summary>
			Center = 0x00000001,   
			/// <summary>
			/// Aligns text to the right
			/// </summary>
			Right = 0x00000002,
			/// <summary>
			/// Centers the text vertically
			/// </summary>
			VCenter = 0x00000004,
			/// <summary>
			/// The margins at the bottom are at the edge of the bounds
			/// </summary>
			Bottom = 0x00000008,     
			/// <summary>
			/// Allow wrapping text on word boundaries
			/// </summary>
			WordBreak = 0x00000010,
			/// <summary>
			/// Forces rendering all text on a single line (except where newline characters exist)
			/// </summary>
			SingleLine = 0x00000020,
			/// <summary>
			/// Show tab expansion characters in the text
			/// </summary>
			ExpandTabs = 0x00000040,
			/// <summary>
			/// Automatically find tab formatting
			/// </summary>
			TabStop = 0x00000080,
			/// <summary>
			/// Draws the text without clipping
			/// </summary>
			NoClip = 0x00000100,
			/// <summary>
			/// Include the font extrenal leading in the line height.
			/// </summary>
			ExternalLeading = 0x00000200,
			/// <summary>
			/// Ignores all mnemonics and underlines
			/// </summary>
			NoPrefix = 0x00000800,
			/// <summary>
			/// Uses the system font to calculate text metrics.
			/// </summary>
			Internal = 0x00001000,
			/// <summary>
			/// Layout in a way that is convenient for editing multilined text
			/// </summary>
			EditControl = 0x00002000,
			/// <summary>
			/// Trims from the middle of the text until the text fits within the bounding box
			/// </summary>
			PathEllipses = 0x00004000,
			/// <summary>
			/// Trims from the ends of the text until the text fits within the bounding box
			/// </summary>
			EndEllipses = 0x00008000,
			/// <summary>
			/// Layout text right-to-left for fonts that support it (Hebrew or Arabic)
			/// </summary>
			RtlReading = 0x00020000,
			/// <summary>
			/// Trims from the middle of the text at a word boundary until the text fits within the bounding box
			/// </summary>
			WordEllipses = 0x00040000,
			/// <summary>
			/// Draws the InSight-specific symbols using a string to represent values (like \x01 for the green up arrow on UT commands)
			/// </summary>
			DrawInSightSymbols = 0x00100000,
			/// <summary>
			/// Mask of the text drawing flags
			/// </summary>
			DrawTextMask = 0x0007FFFF,
			/// <summary>
			/// Flags that the text needs no horizontal justification
			/// </summary>
			HorizontalUnspecified = unchecked((int)0x10000000), 
			/// <summary>
			/// Flags that the text needs no vertical justification
			/// </summary>
			VerticalUnspecified = unchecked((int)0x20000000)
		}
}
