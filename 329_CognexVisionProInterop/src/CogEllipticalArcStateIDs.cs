/*
 * Names the state IDs of an elliptical arc, from display settings up to geometry fields, using
 * explicit anchors with implicit increments between them.
 */
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	public enum CogEllipticalArcStateIDs
	{
		cogEllipticalArc_Interactive = 16846863,
		cogEllipticalArc_TipText = 16846871,
		/// <summary>
		/// Visible and Color take the next values, 16846858 and 16846859. LineWidthInScreenPixels
		/// likewise follows LineStyle at 16846861.
		/// </summary>
		cogEllipticalArc_SelectedSpaceName = 16846857,
		cogEllipticalArc_Visible,
		cogEllipticalArc_Color,
		cogEllipticalArc_LineStyle = 16846860,
		cogEllipticalArc_LineWidthInScreenPixels,
		cogEllipticalArc_GraphicDOFEnable = 16846875,
		/// <summary>
		/// CenterX anchors a block that counts up by one, so UnitCircleParams ends at 16986128.
		/// </summary>
		cogEllipticalArc_CenterX = 16986113,
		cogEllipticalArc_CenterY,
		cogEllipticalArc_RadiusX,
		cogEllipticalArc_RadiusY,
		cogEllipticalArc_Rotation,
		cogEllipticalArc_AngleStart,
		cogEllipticalArc_AngleSpan,
		cogEllipticalArc_ArcLength,
		cogEllipticalArc_StartX,
		cogEllipticalArc_StartY,
		cogEllipticalArc_EndX,
		cogEllipticalArc_EndY,
		cogEllipticalArc_StartPointAdornment,
		cogEllipticalArc_EndPointAdornment,
		cogEllipticalArc_DirectionAdornment,
		cogEllipticalArc_UnitCircleParams
	}
}
