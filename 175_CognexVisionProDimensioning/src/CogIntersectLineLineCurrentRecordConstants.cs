namespace Cognex.VisionPro.Dimensioning
{
	using System;
	using Cognex.VisionPro.Implementation.Internal;

	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineCurrentRecordConstants"]/CONTENT' />
	[Flags]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineCurrentRecordConstants""]/CONTENT' />")]
	public enum CogIntersectLineLineCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineCurrentRecordConstants"]/constant[@name="cogIntersectLineLineCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineCurrentRecordConstants""]/constant[@name=""cogIntersectLineLineCurrentRecordNone""]/CONTENT' />")]
		None = 0,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineCurrentRecordConstants"]/constant[@name="cogIntersectLineLineCurrentRecordInputImage"]/CONTENT' />
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineCurrentRecordConstants""]/constant[@name=""cogIntersectLineLineCurrentRecordInputImage""]/CONTENT' />")]
		InputImage = 0x1,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineCurrentRecordConstants"]/constant[@name="cogIntersectLineLineCurrentRecordLineA"]/CONTENT' />
        [CogDocSummary("Include a reference to the given line A graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineCurrentRecordConstants""]/constant[@name=""cogIntersectLineLineCurrentRecordLineA""]/CONTENT' />")]
		LineA = 0x2,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineCurrentRecordConstants"]/constant[@name="cogIntersectLineLineCurrentRecordLineB"]/CONTENT' />
        [CogDocSummary("Include a reference to the given line B graphic in the CurrentRecord.")]
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineCurrentRecordConstants""]/constant[@name=""cogIntersectLineLineCurrentRecordLineB""]/CONTENT' />")]
		LineB = 0x4,

		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogIntersectLineLineCurrentRecordConstants"]/constant[@name="cogIntersectLineLineCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectLineLineCurrentRecordConstants""]/constant[@name=""cogIntersectLineLineCurrentRecordAll""]/CONTENT' />")]
		All = ~0,
	}
}
