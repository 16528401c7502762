#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleLastRunRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistanceSegmentCircleLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleLastRunRecordConstants"]/constant[@name="cogDistanceSegmentCircleLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceSegmentCircleLastRunRecordConstants"]/constant[@name="cogDistanceSegmentCircleLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
