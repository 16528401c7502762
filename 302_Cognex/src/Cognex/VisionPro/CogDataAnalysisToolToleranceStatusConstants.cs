using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Aggregate tolerance status values for the <see cref="CogDataAnalysisTool"/>.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogDataAnalysisToolToleranceStatusConstants is a bitwise enumeration.  It is an aggregation of the statuses of each <see cref="CogDataAnalysisTool.Channels">channel</see> for which tolerance limits are actively enabled.
	/// </para>
	/// </remarks>
	[CogDocSummary("Aggregate tolerance status values for the CogDataAnalysisTool.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToolToleranceStatusConstants\"]/CONTENT' />")]
	public enum CogDataAnalysisToolToleranceStatusConstants
	{
		/// <summary>
		/// All <see cref="ICogDataAnalysisChannel.CurrentValue">CurrentValue</see> properties are within the specified limits.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToolToleranceStatusConstants"]/constant[@name="cogDataAnalysisToolToleranceStatusPass"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("All CurrentValue properties are within the specified limits.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToolToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToolToleranceStatusPass\"]/CONTENT' />")]
		Pass				= 0,

		/// <summary>
		/// One or more <see cref="ICogDataAnalysisChannel.CurrentValue">CurrentValue</see> properties do not meet the warning limits, but no values reject.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToolToleranceStatusConstants"]/constant[@name="cogDataAnalysisToolToleranceStatusWarn"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("One or more CurrentValue properties do not meet the warning limits, but no values reject.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToolToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToolToleranceStatusWarn\"]/CONTENT' />")]
		Warn				= 0x40400,

		/// <summary>
		/// One or more <see cref="ICogDataAnalysisChannel.CurrentValue">CurrentValue</see> properties do not meet the Reject limits.  Alternatively, if <see cref="CogDataAnalysisTool.RejectOnInvalidData">RejectOnInvalidData</see> was true, then invalid data may have produced the reject status.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogDataAnalysisToolToleranceStatusConstants"]/constant[@name="cogDataAnalysisToolToleranceStatusReject"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("One or more CurrentValue properties do not meet the Reject limits.  Alternatively, if RejectOnInvalidData was true, then invalid data may have produced the reject status.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogDataAnalysisToolToleranceStatusConstants\"]/constant[@name=\"cogDataAnalysisToolToleranceStatusReject\"]/CONTENT' />")]
		Reject				= 0x40410
	}
}
