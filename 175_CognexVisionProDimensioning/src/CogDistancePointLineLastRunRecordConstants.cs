#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistancePointLineLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordConstants"]/constant[@name="cogDistancePointLineLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordConstants""]/constant[@name=""cogDistancePointLineLastRunRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointLineLastRunRecordConstants"]/constant[@name="cogDistancePointLineLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointLineLastRunRecordConstants""]/constant[@name=""cogDistancePointLineLastRunRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
