namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleLastRunRecordConstants"]/CONTENT' />
	[Flags]
	[CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleLastRunRecordConstants""]/CONTENT' />")]
	public enum CogIntersectSegmentCircleLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleLastRunRecordConstants"]/constant[@name="cogIntersectSegmentCircleLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleLastRunRecordConstants""]/constant[@name=""cogIntersectSegmentCircleLastRunRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleLastRunRecordConstants"]/constant[@name="cogIntersectSegmentCircleLastRunRecordIntersectionPoints"]/CONTENT' />
        [CogDocSummary("Include a graphic indicating the intersection point(s) in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleLastRunRecordConstants""]/constant[@name=""cogIntersectSegmentCircleLastRunRecordIntersectionPoints""]/CONTENT' />")]
		IntersectionPoints = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleLastRunRecordConstants"]/constant[@name="cogIntersectSegmentCircleLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleLastRunRecordConstants""]/constant[@name=""cogIntersectSegmentCircleLastRunRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
