#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineCurrentRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of data that can be provided in the Tool's CurrentRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineCurrentRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[Flags]
	public enum CogDistancePointLineCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineCurrentRecordConstants"]/constant[@name="cogDistancePointLineCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineCurrentRecordConstants""]/constant[@name=""cogDistancePointLineCurrentRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineCurrentRecordConstants"]/constant[@name="cogDistancePointLineCurrentRecordInputImage"]/CONTENT' />
		/// <summary>Include a reference to the input image in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineCurrentRecordConstants""]/constant[@name=""cogDistancePointLineCurrentRecordInputImage""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		InputImage = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineCurrentRecordConstants"]/constant[@name="cogDistancePointLineCurrentRecordPoint"]/CONTENT' />
		/// <summary>Include a reference to the given point graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineCurrentRecordConstants""]/constant[@name=""cogDistancePointLineCurrentRecordPoint""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given point graphic in the CurrentRecord.")]
		Point = 0x00000002,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineCurrentRecordConstants"]/constant[@name="cogDistancePointLineCurrentRecordLine"]/CONTENT' />
		/// <summary>Include a reference to the given line graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineCurrentRecordConstants""]/constant[@name=""cogDistancePointLineCurrentRecordLine""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given line graphic in the CurrentRecord.")]
		Line = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineCurrentRecordConstants"]/constant[@name="cogDistancePointLineCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineCurrentRecordConstants""]/constant[@name=""cogDistancePointLineCurrentRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
