#if !CORE_OPTIMIZE
using System;
using System.Drawing;
using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration for the degree of freedom constants of an interactive ellipse shape.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogEllipseDOFConstants is a flags enumeration.
	/// </para>
	/// </remarks>
	[Flags]
	[CogDocSummary("Enumeration for the degree of freedom constants of an interactive ellipse shape.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/CONTENT' />")]
	public enum CogEllipseDOFConstants
	{
		/// <summary>
		/// Disables interactive manipulation of all degrees of freedom for the ellipse.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDOFConstants"]/constant[@name="cogEllipseDOFNone"]/CONTENT' />
		/// </remarks>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/constant[@name=\"cogEllipseDOFNone\"]/CONTENT' />")]
		None						= 0,

		/// <summary>
		/// Enables interactive manipulation of both radii of the ellipse independently.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDOFConstants"]/constant[@name="cogEllipseDOFSize"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of both radii of the ellipse independently.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/constant[@name=\"cogEllipseDOFSize\"]/CONTENT' />")]
		Size						= 1 << 0,

		/// <summary>
		/// Enables interactive manipulation of both radii of the ellipse while keeping the ratio of their lengths constant.  Note: If the 'Size' DOF is enabled, it will override this one.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDOFConstants"]/constant[@name="cogEllipseDOFScale"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of both radii of the ellipse while keeping the ratio of their lengths constant.  Note: If the 'Size' DOF is enabled, it will override this one.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/constant[@name=\"cogEllipseDOFScale\"]/CONTENT' />")]
		Scale						= 1 << 1,

		/// <summary>
		/// Enables interactive manipulation of the rotation of the ellipse.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDOFConstants"]/constant[@name="cogEllipseDOFRotation"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of the rotation of the ellipse.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/constant[@name=\"cogEllipseDOFRotation\"]/CONTENT' />")]
		Rotation					= 1 << 2,

		/// <summary>The radii, as the ellipse editor names them: the same bit as Size.</summary>
		Radius = Size,

		/// <summary>
		/// Enables interactive manipulation of the X,Y position of the ellipse's center.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDOFConstants"]/constant[@name="cogEllipseDOFPosition"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of the X,Y position of the ellipse's center.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/constant[@name=\"cogEllipseDOFPosition\"]/CONTENT' />")]
		Position					= unchecked((int)unchecked(1 << 31)),

		/// <summary>
		/// Enables interactive manipulation of all degrees of freedom for the ellipse.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDOFConstants"]/constant[@name="cogEllipseDOFAll"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Enables interactive manipulation of all degrees of freedom for the ellipse.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDOFConstants\"]/constant[@name=\"cogEllipseDOFAll\"]/CONTENT' />")]
		All							= -1
	}
}
#endif
