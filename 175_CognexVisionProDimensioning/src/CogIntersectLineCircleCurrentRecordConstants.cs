namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleCurrentRecordConstants"]/CONTENT' />
	[Flags]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleCurrentRecordConstants""]/CONTENT' />")]
	public enum CogIntersectLineCircleCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleCurrentRecordConstants"]/constant[@name="cogIntersectLineCircleCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleCurrentRecordConstants""]/constant[@name=""cogIntersectLineCircleCurrentRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleCurrentRecordConstants"]/constant[@name="cogIntersectLineCircleCurrentRecordInputImage"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleCurrentRecordConstants""]/constant[@name=""cogIntersectLineCircleCurrentRecordInputImage""]/CONTENT' />")]
		InputImage = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleCurrentRecordConstants"]/constant[@name="cogIntersectLineCircleCurrentRecordLine"]/CONTENT' />
        [CogDocSummary("Include a reference to the given line graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleCurrentRecordConstants""]/constant[@name=""cogIntersectLineCircleCurrentRecordLine""]/CONTENT' />")]
		Line = 0x2,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleCurrentRecordConstants"]/constant[@name="cogIntersectLineCircleCurrentRecordCircle"]/CONTENT' />
        [CogDocSummary("Include a reference to the given circle graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleCurrentRecordConstants""]/constant[@name=""cogIntersectLineCircleCurrentRecordCircle""]/CONTENT' />")]
		Circle = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineCircleCurrentRecordConstants"]/constant[@name="cogIntersectLineCircleCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineCircleCurrentRecordConstants""]/constant[@name=""cogIntersectLineCircleCurrentRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
