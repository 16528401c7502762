#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistancePointEllipseLastRunRecordDiagConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagInputImageByReference"]/CONTENT' />
		/// <summary>Include a reference to the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		InputImageByReference = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
		/// <summary>Include a deep copy of the input image in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
		[CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		InputImageDeepCopy = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagPoint"]/CONTENT' />
		/// <summary>Include a copy of the given point graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagPoint""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given point graphic in the LastRunRecord.")]
		Point = 0x00000010,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagEllipse"]/CONTENT' />
		/// <summary>Include a copy of the given ellipse graphic in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagEllipse""]/CONTENT' />")]
		[CogDocSummary("Include a copy of the given ellipse graphic in the LastRunRecord.")]
		Ellipse = 0x00000020,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagArrow"]/CONTENT' />
		/// <summary>Include an arrow graphic indicating the distance in the LastRunRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagArrow""]/CONTENT' />")]
		[CogDocSummary("Include an arrow graphic indicating the distance in the LastRunRecord.")]
		Arrow = 0x00000040,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordDiagAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistancePointEllipseLastRunRecordDiagAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
