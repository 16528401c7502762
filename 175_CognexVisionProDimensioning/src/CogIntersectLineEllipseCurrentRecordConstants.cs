namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseCurrentRecordConstants"]/CONTENT' />
	[Flags]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseCurrentRecordConstants""]/CONTENT' />")]
	public enum CogIntersectLineEllipseCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseCurrentRecordConstants"]/constant[@name="cogIntersectLineEllipseCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseCurrentRecordConstants""]/constant[@name=""cogIntersectLineEllipseCurrentRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseCurrentRecordConstants"]/constant[@name="cogIntersectLineEllipseCurrentRecordInputImage"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseCurrentRecordConstants""]/constant[@name=""cogIntersectLineEllipseCurrentRecordInputImage""]/CONTENT' />")]
		InputImage = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseCurrentRecordConstants"]/constant[@name="cogIntersectLineEllipseCurrentRecordLine"]/CONTENT' />
        [CogDocSummary("Include a reference to the given line graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseCurrentRecordConstants""]/constant[@name=""cogIntersectLineEllipseCurrentRecordLine""]/CONTENT' />")]
		Line = 0x2,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseCurrentRecordConstants"]/constant[@name="cogIntersectLineEllipseCurrentRecordEllipse"]/CONTENT' />
        [CogDocSummary("Include a reference to the given ellipse graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseCurrentRecordConstants""]/constant[@name=""cogIntersectLineEllipseCurrentRecordEllipse""]/CONTENT' />")]
		Ellipse = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineEllipseCurrentRecordConstants"]/constant[@name="cogIntersectLineEllipseCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineEllipseCurrentRecordConstants""]/constant[@name=""cogIntersectLineEllipseCurrentRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
