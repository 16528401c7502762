using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Tolerance status values for each <see cref="ICogDataAnalysisChannel"/>.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogDataAnalysisToleranceStatusConstants is a bitwise enumeration.
	/// </para>
	/// </remarks>
	[CogDocSummary("Tolerance status values for each ICogDataAnalysisChannel.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/CONTENT' />")]
	public enum CogDataAnalysisToleranceStatusConstants
	{
		/// <summary>
		/// The value is within the specified limits.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToleranceStatusConstants"]/constant[@name="cogDataAnalysisToleranceStatusPass"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The value is within the specified limits.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToleranceStatusPass\"]/CONTENT' />")]
		Pass						= 0,

		/// <summary>
		/// The value is less than the WarnLowLimit but greater than or equal to the RejectLowLimit.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToleranceStatusConstants"]/constant[@name="cogDataAnalysisToleranceStatusWarnLow"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The value is less than the WarnLowLimit but greater than or equal to the RejectLowLimit.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToleranceStatusWarnLow\"]/CONTENT' />")]
		WarnLow						= 1 << 0,

		/// <summary>
		/// The value is greater than the WarnHighLimit but less than or equal to the RejectHighLimit.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToleranceStatusConstants"]/constant[@name="cogDataAnalysisToleranceStatusWarnHigh"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The value is greater than the WarnHighLimit but less than or equal to the RejectHighLimit.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToleranceStatusWarnHigh\"]/CONTENT' />")]
		WarnHigh					= 1 << 1,

		/// <summary>
		/// The value is less than the RejectLowLimit.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToleranceStatusConstants"]/constant[@name="cogDataAnalysisToleranceStatusRejectLow"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The value is less than the RejectLowLimit.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToleranceStatusRejectLow\"]/CONTENT' />")]
		RejectLow					= 1 << 2,

		/// <summary>
		/// The value is greater than the RejectHighLimit.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToleranceStatusConstants"]/constant[@name="cogDataAnalysisToleranceStatusRejectHigh"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The value is greater than the RejectHighLimit.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToleranceStatusRejectHigh\"]/CONTENT' />")]
		RejectHigh					= 1 << 3,

		/// <summary>
		/// The value has not been set to a new value before testing the tolerance limits, that is, the value was invalid (i.e. stale or not set).
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToleranceStatusConstants"]/constant[@name="cogDataAnalysisToleranceStatusInvalidValue"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The value has not been set to a new value before testing the tolerance limits, that is, the value was invalid (i.e. stale or not set).")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToleranceStatusInvalidValue\"]/CONTENT' />")]
		InvalidValue				= 1 << 4
	}
}
