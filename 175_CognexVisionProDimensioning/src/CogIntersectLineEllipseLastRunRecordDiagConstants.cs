namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/CONTENT' />
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/CONTENT' />")]
	public enum CogIntersectLineEllipseLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordDiagInputImageByReference"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		InputImageByReference = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		InputImageDeepCopy = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordDiagLine"]/CONTENT' />
        [CogDocSummary("Include a copy of the given line graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordDiagLine""]/CONTENT' />")]
		Line = 0x10,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordDiagEllipse"]/CONTENT' />
        [CogDocSummary("Include a copy of the given ellipse graphic in the LastRunRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordDiagEllipse""]/CONTENT' />")]
		Ellipse = 0x20,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogIntersectLineEllipseLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseLastRunRecordDiagConstants""]/constant[@name=""cogIntersectLineEllipseLastRunRecordDiagAll""]/CONTENT' />")]
		All = ~0,
	}
}
