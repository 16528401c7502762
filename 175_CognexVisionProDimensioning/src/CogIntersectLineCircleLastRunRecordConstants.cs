namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordConstants""]/CONTENT' />")]
	public enum CogIntersectLineCircleLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordIntersectionPoints"]/CONTENT' />
        [CogDocSummary("Include a graphic indicating the intersection point(s) in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordIntersectionPoints""]/CONTENT' />")]
		IntersectionPoints = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
