/*
 * Three public enumerations configure a caliper: whether a result is one edge or a pair, which
 * brightness transition counts as an edge, and how the image is sampled. The types hold no logic;
 * each type and member carries a summary attribute with inline text and a remarks attribute whose
 * text is an include directive. That directive selects an entry in a merged XML documentation file
 * by enum name and constant name.
 */
using System.Security.Permissions;

namespace Cognex.VisionPro.Caliper
{
	/// <summary>
	/// Numbering starts at 1, so a zero-initialized field or default(CogCaliperEdgeModeConstants)
	/// holds 0, which matches no named member; code reading these values should not assume the
	/// default is SingleEdge.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of caliper edge-finding modes.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperEdgeModeConstants\"]/CONTENT' />")]
	public enum CogCaliperEdgeModeConstants
	{
		/// <summary>
		/// The remarks path names the constant by a string, so renaming the C# member leaves it
		/// pointing at the same XML entry; only editing the path string changes the entry it pulls
		/// in.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperEdgeModeConstants\"]/constant[@name=\"cogCaliperEdgeModeSingle\"]/CONTENT' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Each result is comprised of a single edge.")]
		SingleEdge = 1,

		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperEdgeModeConstants\"]/constant[@name=\"cogCaliperEdgeModePair\"]/CONTENT' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Each result is comprised of a pair of edges.")]
		Pair = 2,
	}

	/// <summary>
	/// As with edge mode, 0 is unnamed here. DontCare is 3, which equals DarkToLight | LightToDark
	/// numerically, although the enum has no Flags attribute.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of polarity possibilities.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperPolarityConstants\"]/CONTENT' />")]
	public enum CogCaliperPolarityConstants
	{
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Edges are indicated by a dark to light transition.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperPolarityConstants\"]/constant[@name=\"cogCaliperPolarityDarkToLight\"]/CONTENT' />")]
		DarkToLight = 1,

		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperPolarityConstants\"]/constant[@name=\"cogCaliperPolarityLightToDark\"]/CONTENT' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Edges are indicated by a light to dark transition.")]
		LightToDark = 2,

		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperPolarityConstants\"]/constant[@name=\"cogCaliperPolarityDontCare\"]/CONTENT' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Edges are indicated by a dark to light or a light to dark transition.")]
		DontCare = 3,
	}

	/// <summary>
	/// The values 2 and 4 leave 0, 1 and 3 unnamed; casting those integers to this type still
	/// compiles, and Enum.IsDefined tells them apart from the two named modes.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSamplingModeConstants\"]/CONTENT' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of affine sampling modes.")]
	public enum CogCaliperSamplingModeConstants
	{
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSamplingModeConstants\"]/constant[@name=\"cogCaliperSamplingModeBilinearInterpolation\"]/CONTENT' />")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Use bilinear interpolation.")]
		BilinearInterpolation = 2,

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Use bilinear accurate.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSamplingModeConstants\"]/constant[@name=\"cogCaliperSamplingModeBilinarAccurate\"]/CONTENT' />")]
		BilinearAccurate = 4,
	}
}
