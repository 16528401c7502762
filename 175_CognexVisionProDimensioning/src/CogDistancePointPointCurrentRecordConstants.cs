#pragma warning disable 1591

using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
	/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointCurrentRecordConstants"]/CONTENT' />
	/// <summary>
	/// Enumeration of data that can be provided in the Tool's CurrentRecord.
	/// </summary>
	[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointCurrentRecordConstants""]/CONTENT' />")]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[Flags]
	public enum CogDistancePointPointCurrentRecordConstants
	{
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointCurrentRecordConstants"]/constant[@name="cogDistancePointPointCurrentRecordNone"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointCurrentRecordConstants""]/constant[@name=""cogDistancePointPointCurrentRecordNone""]/CONTENT' />")]
		None = 0x0,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointCurrentRecordConstants"]/constant[@name="cogDistancePointPointCurrentRecordInputImage"]/CONTENT' />
		/// <summary>Include a reference to the input image in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointCurrentRecordConstants""]/constant[@name=""cogDistancePointPointCurrentRecordInputImage""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
		InputImage = 0x00000001,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointCurrentRecordConstants"]/constant[@name="cogDistancePointPointCurrentRecordStartPoint"]/CONTENT' />
		/// <summary>Include a reference to the given start-point graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointCurrentRecordConstants""]/constant[@name=""cogDistancePointPointCurrentRecordStartPoint""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given start-point graphic in the CurrentRecord.")]
		StartPoint = 0x00000002,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointCurrentRecordConstants"]/constant[@name="cogDistancePointPointCurrentRecordEndPoint"]/CONTENT' />
		/// <summary>Include a reference to the given end-point graphic in the CurrentRecord.</summary>
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointCurrentRecordConstants""]/constant[@name=""cogDistancePointPointCurrentRecordEndPoint""]/CONTENT' />")]
		[CogDocSummary("Include a reference to the given end-point graphic in the CurrentRecord.")]
		EndPoint = 0x00000004,
		/// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointPointCurrentRecordConstants"]/constant[@name="cogDistancePointPointCurrentRecordAll"]/CONTENT' />
		[CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistancePointPointCurrentRecordConstants""]/constant[@name=""cogDistancePointPointCurrentRecordAll""]/CONTENT' />")]
		All = unchecked((int)(0xFFFFFFFF)),
	}
}

#pragma warning restore 1591
