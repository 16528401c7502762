#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[Flags]
	public enum CogDistancePointPointLastRunRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordConstants"]/constant[@name="cogDistancePointPointLastRunRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordConstants""]/constant[@name=""cogDistancePointPointLastRunRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointLastRunRecordConstants"]/constant[@name="cogDistancePointPointLastRunRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointLastRunRecordConstants""]/constant[@name=""cogDistancePointPointLastRunRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
