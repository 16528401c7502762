namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/CONTENT' />")]
	public enum CogIntersectCircleCircleLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectCircleCircleLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectCircleCircleLastRunRecordDiagInputImageByReference"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		InputImageByReference = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectCircleCircleLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		InputImageDeepCopy = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectCircleCircleLastRunRecordDiagCircleA"]/CONTENT' />
        [CogDocSummary("Include a copy of the given circle A graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordDiagCircleA""]/CONTENT' />")]
		CircleA = 0x10,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectCircleCircleLastRunRecordDiagCircleB"]/CONTENT' />
        [CogDocSummary("Include a copy of the given circle B graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordDiagCircleB""]/CONTENT' />")]
		CircleB = 0x20,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectCircleCircleLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordDiagAll""]/CONTENT' />")]
		All = ~0,
	}
}
