using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration of data that can be provided in the Tool's CurrentRecord.  
	/// </summary>
	/// <remarks>
	/// <para>This enumeration can be logically ORed together and <see cref="CogFitLineCurrentRecordConstants.All"/>
	/// is provided for convenience.</para>
	/// </remarks>
	[Flags]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineCurrentRecordConstants\"]/CONTENT' />")]
	public enum CogFitLineCurrentRecordConstants
	{
		/// <summary>Include no data in the CurrentRecord.</summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineCurrentRecordConstants\"]/constant[@name=\"cogFitLineCurrentRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>Include the graphics image in the CurrentRecord.</summary>
		[CogDocSummary("Include the graphics image in the CurrentRecord.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineCurrentRecordConstants\"]/constant[@name=\"cogFitLineCurrentRecordInputImage\"]/CONTENT' />")]
		InputImage = 0x0001,
		/// <summary>Include a manipulable point marker for each input point in the current record.</summary>
		[CogDocSummary("Include a manipulable point marker for each input point in the current record.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineCurrentRecordConstants\"]/constant[@name=\"cogFitLineCurrentRecordInputPoints\"]/CONTENT' />")]
		InputPoints = 0x0002,
		/// <summary>The combination constant of all the data.</summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitLineCurrentRecordConstants\"]/constant[@name=\"cogFitLineCurrentRecordAll\"]/CONTENT' />")]
		All = unchecked((int)0xFFFFFFFF),
	}

}
