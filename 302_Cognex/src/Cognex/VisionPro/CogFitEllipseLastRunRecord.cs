using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{

	/// <summary>
	/// Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.  
	/// </summary>
	/// <remarks>
	/// <para>This enumeration can be logically ORed together and <see cref="CogFitEllipseLastRunRecordDiagConstants.All"/>
	/// is provided for convenience.</para>
	/// </remarks>
	[Flags]
	[CogDocSummary("Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordDiagConstants\"]/CONTENT' />")]
	public enum CogFitEllipseLastRunRecordDiagConstants
	{
		/// <summary>Do not include any diagnostic data.</summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordDiagNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>Include a reference to the graphics image in the LastRunRecord.</summary>
		[CogDocSummary("Include a reference to the graphics image in the LastRunRecord.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
		InputImageByReference = 0x0001,
		/// <summary>Include a deep copy of the graphics image in the LastRunRecord.</summary>
		[CogDocSummary("Include a deep copy of the graphics image in the LastRunRecord.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
		InputImageDeepCopy = 0x0004,
		/// <summary>Combination constant equal to result of ORing all the 
		/// the supported diagnostic constants together.</summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordDiagAll\"]/CONTENT' />")]
		All = unchecked((int)0xFFFFFFFF),
	}


	/// <summary>
	/// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.  
	/// </summary>
	/// <remarks>
	/// <para>This enumeration can be logically ORed together and <see cref="CogFitEllipseLastRunRecordConstants.All"/>
	/// is provided for convenience.</para>
	/// </remarks>
	[Flags]
	[CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordConstants\"]/CONTENT' />")]
	public enum CogFitEllipseLastRunRecordConstants
	{
		/// <summary>Do not include any non-diagnostic data.</summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>Include a point marker for each point used in the fitting in the LastRunRecord.</summary>
		[CogDocSummary("Include a point marker for each point used in the fitting in the LastRunRecord.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordUsedPoints\"]/CONTENT' />")]
		UsedPoints = 0x0001,
		/// <summary>Include a point marker for each point ignored in the fitting in the LastRunRecord.</summary>
		[CogDocSummary("Include a point marker for each point ignored in the fitting in the LastRunRecord.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordIgnoredPoints\"]/CONTENT' />")]
		IgnoredPoints = 0x0002,
		/// <summary>Include the fitted shape in the LastRunRecord.</summary>
		[CogDocSummary("Include the fitted shape in the LastRunRecord.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordEllipse\"]/CONTENT' />")]
		Ellipse = 0x0004,
		/// <summary>Combination constant equal to result of ORing all the 
		/// the supported non-diagnostic constants together.</summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogFitEllipseLastRunRecordConstants\"]/constant[@name=\"cogFitEllipseLastRunRecordAll\"]/CONTENT' />")]
		All = unchecked((int)0xFFFFFFFF),
	}

}
