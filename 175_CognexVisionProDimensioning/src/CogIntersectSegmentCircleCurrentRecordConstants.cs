namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleCurrentRecordConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleCurrentRecordConstants""]/CONTENT' />")]
	public enum CogIntersectSegmentCircleCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleCurrentRecordConstants"]/constant[@name="cogIntersectSegmentCircleCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleCurrentRecordConstants""]/constant[@name=""cogIntersectSegmentCircleCurrentRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleCurrentRecordConstants"]/constant[@name="cogIntersectSegmentCircleCurrentRecordInputImage"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleCurrentRecordConstants""]/constant[@name=""cogIntersectSegmentCircleCurrentRecordInputImage""]/CONTENT' />")]
		InputImage = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleCurrentRecordConstants"]/constant[@name="cogIntersectSegmentCircleCurrentRecordSegment"]/CONTENT' />
        [CogDocSummary("Include a reference to the given line segment graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleCurrentRecordConstants""]/constant[@name=""cogIntersectSegmentCircleCurrentRecordSegment""]/CONTENT' />")]
		Segment = 0x2,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleCurrentRecordConstants"]/constant[@name="cogIntersectSegmentCircleCurrentRecordInputCircle"]/CONTENT' />
        [CogDocSummary("Include a reference to the given circle graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleCurrentRecordConstants""]/constant[@name=""cogIntersectSegmentCircleCurrentRecordInputCircle""]/CONTENT' />")]
		InputCircle = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectSegmentCircleCurrentRecordConstants"]/constant[@name="cogIntersectSegmentCircleCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectSegmentCircleCurrentRecordConstants""]/constant[@name=""cogIntersectSegmentCircleCurrentRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
