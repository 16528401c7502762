#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentCurrentRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of data that can be provided in the Tool's CurrentRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentCurrentRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[Flags]
	public enum CogDistancePointSegmentCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentCurrentRecordConstants"]/constant[@name="cogDistancePointSegmentCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentCurrentRecordConstants""]/constant[@name=""cogDistancePointSegmentCurrentRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentCurrentRecordConstants"]/constant[@name="cogDistancePointSegmentCurrentRecordInputImage"]/CONTENT' />
		/// <summary>Include a reference to the input image in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentCurrentRecordConstants""]/constant[@name=""cogDistancePointSegmentCurrentRecordInputImage""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		InputImage = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentCurrentRecordConstants"]/constant[@name="cogDistancePointSegmentCurrentRecordPoint"]/CONTENT' />
		/// <summary>Include a reference to the given point graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentCurrentRecordConstants""]/constant[@name=""cogDistancePointSegmentCurrentRecordPoint""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given point graphic in the CurrentRecord.")]
		Point = 0x00000002,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentCurrentRecordConstants"]/constant[@name="cogDistancePointSegmentCurrentRecordSegment"]/CONTENT' />
		/// <summary>Include a reference to the given line segment graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentCurrentRecordConstants""]/constant[@name=""cogDistancePointSegmentCurrentRecordSegment""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given line segment graphic in the CurrentRecord.")]
		Segment = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentCurrentRecordConstants"]/constant[@name="cogDistancePointSegmentCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentCurrentRecordConstants""]/constant[@name=""cogDistancePointSegmentCurrentRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
