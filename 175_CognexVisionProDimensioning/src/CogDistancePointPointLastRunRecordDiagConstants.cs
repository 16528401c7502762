#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistancePointPointLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagInputImageByReference"]/CONTENT' />
		/// <summary>Include a reference to the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		InputImageByReference = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
		/// <summary>Include a deep copy of the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		[CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		InputImageDeepCopy = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagStartPoint"]/CONTENT' />
		/// <summary>Include a copy of the given start-point graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagStartPoint""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given start-point graphic in the LastRunRecord.")]
		StartPoint = 0x00000010,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagEndPoint"]/CONTENT' />
		/// <summary>Include a copy of the given end-point graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagEndPoint""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given end-point graphic in the LastRunRecord.")]
		EndPoint = 0x00000020,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagArrow"]/CONTENT' />
		/// <summary>Include an arrow graphic indicating the distance in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagArrow""]/CONTENT' />")]
		[CogDocSummary("Include an arrow graphic indicating the distance in the LastRunRecord.")]
		Arrow = 0x00000040,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordDiagConstants"]/constant[@name="cogDistancePointPointLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointPointLastRunRecordDiagAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
