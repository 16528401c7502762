#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistancePointSegmentLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagInputImageByReference"]/CONTENT' />
		/// <summary>Include a reference to the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		InputImageByReference = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
		/// <summary>Include a deep copy of the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		[CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		InputImageDeepCopy = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagPoint"]/CONTENT' />
		/// <summary>Include a copy of the given point graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagPoint""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given point graphic in the LastRunRecord.")]
		Point = 0x00000010,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagSegment"]/CONTENT' />
		/// <summary>Include a copy of the given line segment graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagSegment""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given line segment graphic in the LastRunRecord.")]
		Segment = 0x00000020,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagArrow"]/CONTENT' />
		/// <summary>Include an arrow graphic indicating the distance in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagArrow""]/CONTENT' />")]
		[CogDocSummary("Include an arrow graphic indicating the distance in the LastRunRecord.")]
		Arrow = 0x00000040,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointSegmentLastRunRecordDiagConstants"]/constant[@name="cogDistancePointSegmentLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointSegmentLastRunRecordDiagAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
