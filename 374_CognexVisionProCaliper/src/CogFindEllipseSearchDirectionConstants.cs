/*
 * Names the two exclusive search directions for ellipse-finding calipers, relative to the ellipse
 * center.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
		"Indicates whether each caliper should search inward towards the center of the Ellipse, or outward away from the center of the Ellipse."
		)]
	public enum CogFindEllipseSearchDirectionConstants 
{
		/// <summary>
		/// Inward is 0, the default value of this enum.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
			"Caliper will search inward towards the center of the Ellipse.")
		]
		Inward = 0,

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
			 "Caliper will search outward away from the center of the Ellipse.")		]
		Outward = 1,
	}
}
