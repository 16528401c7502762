namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordConstants""]/CONTENT' />")]
	public enum CogIntersectLineLineLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordConstants"]/constant[@name="cogIntersectLineLineLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordConstants"]/constant[@name="cogIntersectLineLineLastRunRecordIntersectionPoint"]/CONTENT' />
        [CogDocSummary("Include a graphic indicating the intersection point in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordIntersectionPoint""]/CONTENT' />")]
		IntersectionPoint = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordConstants"]/constant[@name="cogIntersectLineLineLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
