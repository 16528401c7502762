#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistancePointLineLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagInputImageByReference"]/CONTENT' />
		/// <summary>Include a reference to the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		InputImageByReference = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
		/// <summary>Include a deep copy of the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		[CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		InputImageDeepCopy = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagPoint"]/CONTENT' />
		/// <summary>Include a copy of the given point graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagPoint""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given point graphic in the LastRunRecord.")]
		Point = 0x00000010,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagLine"]/CONTENT' />
		/// <summary>Include a copy of the given line graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagLine""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given line graphic in the LastRunRecord.")]
		Line = 0x00000020,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagArrow"]/CONTENT' />
		/// <summary>Include an arrow graphic indicating the distance in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagArrow""]/CONTENT' />")]
		[CogDocSummary("Include an arrow graphic indicating the distance in the LastRunRecord.")]
		Arrow = 0x00000040,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordDiagConstants"]/constant[@name="cogDistancePointLineLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointLineLastRunRecordDiagAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
