namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordConstants""]/CONTENT' />")]
	public enum CogIntersectLineEllipseLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordIntersectionPoints"]/CONTENT' />
        [CogDocSummary("Include a graphic indicating the intersection point(s) in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordIntersectionPoints""]/CONTENT' />")]
		IntersectionPoints = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
