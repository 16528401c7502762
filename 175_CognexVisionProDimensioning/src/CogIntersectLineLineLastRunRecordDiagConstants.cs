namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/CONTENT' />")]
	public enum CogIntersectLineLineLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineLineLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineLineLastRunRecordDiagInputImageByReference"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		InputImageByReference = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineLineLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		InputImageDeepCopy = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineLineLastRunRecordDiagLineA"]/CONTENT' />
        [CogDocSummary("Include a copy of the given line A graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordDiagLineA""]/CONTENT' />")]
		LineA = 0x10,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineLineLastRunRecordDiagLineB"]/CONTENT' />
        [CogDocSummary("Include a copy of the given line B graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordDiagLineB""]/CONTENT' />")]
		LineB = 0x20,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineLineLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineLineLastRunRecordDiagAll""]/CONTENT' />")]
		All = ~0,
	}
}
