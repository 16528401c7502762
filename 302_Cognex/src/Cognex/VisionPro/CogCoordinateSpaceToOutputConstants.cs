using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration that specifies which coordinate space will be selected in the output image of a calibration or fixturing operation.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogCoordinateSpaceToOutputConstants is not a flags enumeration.  It is various or and tool dependent.
	/// </para>
	/// <para>
	/// Please consult the documentation of the particular calibration or fixturing operation for the valid enums.
	/// </para>
	/// </remarks>
	[CogDocSummary("Enumeration that specifies which coordinate space will be selected in the output image of a calibration or fixturing operation.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateSpaceToOutputConstants\"]/CONTENT' />")]
	public enum CogCoordinateSpaceToOutputConstants
	{
		/// <summary>
		/// The selected space of the output image will be a fully-qualified copy of the child space name.  Note: the child space is the new space defined by a calibration or fixturing operation.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateSpaceToOutputConstants"]/constant[@name="cogCoordinateSpaceToOutputChildSpace"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The selected space of the output image will be a fully-qualified copy of the child space name.  Note: the child space is the new space defined by a calibration or fixturing operation.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateSpaceToOutputConstants\"]/constant[@name=\"cogCoordinateSpaceToOutputChildSpace\"]/CONTENT' />")]
		ChildSpace			= 0,

		/// <summary>
		/// The selected space of the output image will be a fully-qualified copy of the parent space name.  Note: the parent space is the selected space of the input image.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogCoordinateSpaceToOutputConstants"]/constant[@name="cogCoordinateSpaceToOutputParentSpace"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("The selected space of the output image will be a fully-qualified copy of the parent space name.  Note: the parent space is the selected space of the input image.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCoordinateSpaceToOutputConstants\"]/constant[@name=\"cogCoordinateSpaceToOutputParentSpace\"]/CONTENT' />")]
		ParentSpace			= 1
	}
}
