#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleCurrentRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of data that can be provided in the Tool's CurrentRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleCurrentRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[Flags]
	public enum CogDistanceSegmentCircleCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleCurrentRecordConstants"]/constant[@name="cogDistanceSegmentCircleCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentCircleCurrentRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleCurrentRecordConstants"]/constant[@name="cogDistanceSegmentCircleCurrentRecordInputImage"]/CONTENT' />
		/// <summary>Include a reference to the input image in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentCircleCurrentRecordInputImage""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		InputImage = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleCurrentRecordConstants"]/constant[@name="cogDistanceSegmentCircleCurrentRecordSegment"]/CONTENT' />
		/// <summary>Include a reference to the given line segment graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentCircleCurrentRecordSegment""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given line segment graphic in the CurrentRecord.")]
		Segment = 0x00000002,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleCurrentRecordConstants"]/constant[@name="cogDistanceSegmentCircleCurrentRecordCircle"]/CONTENT' />
		/// <summary>Include a reference to the given circle graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentCircleCurrentRecordCircle""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given circle graphic in the CurrentRecord.")]
		Circle = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleCurrentRecordConstants"]/constant[@name="cogDistanceSegmentCircleCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentCircleCurrentRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
