using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration for selecting a center arc adornment for the elliptical annulus section.
	/// </summary>
	/// <remarks>
	/// <para>
	/// CogEllipticalAnnulusSectionCenterArcAdornmentConstants is not a flags enumeration.
	/// </para>
	/// </remarks>
	[CogDocSummary("Enumeration for selecting a center arc adornment for the elliptical annulus section.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipticalAnnulusSectionCenterArcAdornmentConstants\"]/CONTENT' />")]
	public enum CogEllipticalAnnulusSectionCenterArcAdornmentConstants
	{
		/// <summary>
		/// Configures the elliptical annulus section to show no center arc adornment.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipticalAnnulusSectionCenterArcAdornmentConstants"]/constant[@name="cogEllipticalAnnulusSectionCenterArcAdornmentNone"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Configures the elliptical annulus section to show no center arc adornment.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipticalAnnulusSectionCenterArcAdornmentConstants\"]/constant[@name=\"cogEllipticalAnnulusSectionCenterArcAdornmentNone\"]/CONTENT' />")]
		None					= 0,

		/// <summary>
		/// Configures the elliptical annulus section to show a solid center arc adornment.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipticalAnnulusSectionCenterArcAdornmentConstants"]/constant[@name="cogEllipticalAnnulusSectionCenterArcAdornmentSolidArc"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Configures the elliptical annulus section to show a solid center arc adornment.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipticalAnnulusSectionCenterArcAdornmentConstants\"]/constant[@name=\"cogEllipticalAnnulusSectionCenterArcAdornmentSolidArc\"]/CONTENT' />")]
		SolidArc				= 1,

		/// <summary>
		/// Configures the elliptical annulus section to show a dotted center arc adornment.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogEllipticalAnnulusSectionCenterArcAdornmentConstants"]/constant[@name="cogEllipticalAnnulusSectionCenterArcAdornmentDottedArc"]/CONTENT' />
		/// </remarks>
		[CogDocSummary("Configures the elliptical annulus section to show a dotted center arc adornment.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogEllipticalAnnulusSectionCenterArcAdornmentConstants\"]/constant[@name=\"cogEllipticalAnnulusSectionCenterArcAdornmentDottedArc\"]/CONTENT' />")]
		DottedArc				= 2
	};
}
