namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/CONTENT' />
	[Flags]
	[CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/CONTENT' />")]
	public enum CogIntersectLineCircleLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordDiagInputImageByReference"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		InputImageByReference = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		InputImageDeepCopy = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordDiagLine"]/CONTENT' />
        [CogDocSummary("Include a copy of the given line graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordDiagLine""]/CONTENT' />")]
		Line = 0x10,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordDiagInputCircle"]/CONTENT' />
        [CogDocSummary("Include a copy of the given circle graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordDiagInputCircle""]/CONTENT' />")]
		InputCircle = 0x20,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineCircleLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineCircleLastRunRecordDiagAll""]/CONTENT' />")]
		All = ~0,
	}
}
