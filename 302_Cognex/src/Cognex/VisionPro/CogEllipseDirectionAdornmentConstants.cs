#if !CORE_OPTIMIZE
using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration for ellipse direction adornments.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogEllipseDirectionAdornmentConstants is not a flags enumeration.
	/// </para>
	/// </remarks>
	[CogDocSummary("Enumeration for ellipse direction adornments.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDirectionAdornmentConstants\"]/CONTENT' />")]
	public enum CogEllipseDirectionAdornmentConstants
	{
		/// <summary>
		/// Configures the ellipse to show no adornment in this direction.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDirectionAdornmentConstants"]/constant[@name="cogEllipseDirectionAdornmentNone"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Configures the ellipse to show no adornment in this direction.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDirectionAdornmentConstants\"]/constant[@name=\"cogEllipseDirectionAdornmentNone\"]/CONTENT' />")]
		None					= 0,

		/// <summary>
		/// Configures the ellipse to show an open arrow adornment in this direction.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDirectionAdornmentConstants"]/constant[@name="cogEllipseDirectionAdornmentArrow"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Configures the ellipse to show an open arrow adornment in this direction.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDirectionAdornmentConstants\"]/constant[@name=\"cogEllipseDirectionAdornmentArrow\"]/CONTENT' />")]
		Arrow					= 1,

		/// <summary>
		/// Configures the ellipse to show a solid arrow adornment in this direction.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipseDirectionAdornmentConstants"]/constant[@name="cogEllipseDirectionAdornmentSolidArrow"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Configures the ellipse to show a solid arrow adornment in this direction.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipseDirectionAdornmentConstants\"]/constant[@name=\"cogEllipseDirectionAdornmentSolidArrow\"]/CONTENT' />")]
		SolidArrow				= 2
	};
}
#endif
