/*
 * Resource key constants, each equal to its own name, used for lookups through
 * CogLocalizer.GetString with typeof(CogResourceKeys) to fetch localized tab, label, help and
 * tooltip text.
 */
namespace Cognex.VisionPro.SurfaceFX.Controls.Resources
{
	public class CogResourceKeys
	{
		public const string RkHelpFile = "RkHelpFile";
		/// <summary>
		/// Passed as a constant to the help viewer's title lookup; the other keys are passed as
		/// string literals by the edit control.
		/// </summary>
		public const string RkBrowsigatorCogSurfaceFXEditV2 = "RkBrowsigatorCogSurfaceFXEditV2";
		public const string RkSettingsTab = "RkSettingsTab";
		public const string RkGraphicsTab = "RkGraphicsTab";
		public const string RkBrightness = "RkBrightness";
		public const string RkContrast = "RkContrast";
		/// <summary>
		/// Labels the field bound to RunParams.Smoothness.
		/// </summary>
		public const string RkStandardDeviation = "RkStandardDeviation";
		public const string RkShowSearchRegion = "RkShowSearchRegion";
		public const string RkInputs = "RkInputs";
		public const string RkDiagnostics = "RkDiagnostics";
		public const string RkDiagnosticsShowInputImages = "RkDiagnosticsShowInputImages";
		public const string RkDiagnosticsShowGridAlignedRegion = "RkDiagnosticsShowGridAlignedRegion";
		public const string RkBrightnessTip = "RkBrightnessTip";
		public const string RkContrastTip = "RkContrastTip";
		public const string RkStandardDeviationTip = "RkStandardDeviationTip";
		public const string RkShowSearchRegionTip = "RkShowSearchRegionTip";
		/// <summary>
		/// Spelled "Diagnostic" without the s, matching the literal the edit control passes for the
		/// input-images tooltip, unlike the checkbox's own "Diagnostics" key.
		/// </summary>
		public const string RkDiagnosticShowInputImagesTip = "RkDiagnosticShowInputImagesTip";
		public const string RkDiagnosticsShowGridAlignedRegionTip = "RkDiagnosticsShowGridAlignedRegionTip";
	}
}
