/*
 * String constants whose values each equal their own names, used as lookup keys for localized
 * text. Callers pass typeof(CogResourceKeys) and one of these values to CogLocalizer.GetString, as
 * the histogram panel and the enabled-images list do. The value, not the constant's name, is what
 * gets looked up, so changing a value changes which entry is fetched while renaming a constant
 * changes only the code that refers to it.
 */
namespace Cognex.VisionPro.Trevista.Controls.Resources
{
  public class CogResourceKeys
  {
    /// <summary>
    /// Key for the help file entry, kept apart from the display-text keys that follow.
    /// </summary>
    public const string RkHelpFile = "RkHelpFile";
    // Strings for NewPaint
    public const string RkBrowsigatorCogTrevistaEditV2 = "RkBrowsigatorCogTrevistaEditV2";
    public const string RkSettingsTab = "RkSettingsTab";
    public const string RkAdvancedTab = "RkAdvancedTab";
    public const string RkEnabledResultImages = "RkEnabledResultImages";
    public const string RkInputImageInfo = "RkInputImageInfo";
    public const string RkLightSequence = "RkLightSequence";
    public const string RkImageScanType = "RkImageScanType";
    public const string RkDiagonal = "RkDiagonal";
    public const string RkAxial = "RkAxial";
    public const string RkUnknown = "RkUnknown";

    /// <summary>
    /// Labels for the two image scan types, alongside RkImageScanType, RkDiagonal, RkAxial and
    /// RkUnknown above.
    /// </summary>
    public const string RkScanTypeArea = "RkScanTypeArea";
    public const string RkScanTypeLine = "RkScanTypeLine";

    /// <summary>
    /// Text for when no input image is present.
    /// </summary>
    public const string RkNoInput = "RkNoInput";

    /// <summary>
    /// Labels for the two processing targets; their tooltips are RkCpuTip and RkGpuTip further
    /// down.
    /// </summary>
    public const string RkCpu = "RkCpu";
    public const string RkGpu = "RkGpu";

    /// <summary>
    /// Labels for GPU device selection and for whether a GPU was found.
    /// </summary>
    public const string RkGpuDeviceIndex = "RkGpuDeviceIndex";
    public const string RkGpuDectected = "RkGpuDectected";
    public const string RkGpuNotDectected = "RkGpuNotDectected";

    public const string RkEnabled = "RkEnabled";

    /// <summary>
    /// Labels for the sensor correction settings group and its fields; each has a matching key in
    /// the tooltip block below.
    /// </summary>
    public const string RkSensorCorrectionParams = "RkSensorCorrectionParams";
    public const string RkDomeDiameter = "RkDomeDiameter";
    public const string RkPixelSize = "RkPixelSize";
    public const string RkSensorCompensationModifier = "RkSensorCompensationModifier";
    public const string RkCPUProcessingParams = "RkCPUProcessingParams";
    public const string RkThreadCount = "RkThreadCount";
    /// <summary>
    /// Labels for the float mapping settings, including the black and white levels shown as marker
    /// lines in the histogram panel.
    /// </summary>
    public const string RkFloatMapping = "RkFloatMapping";
    public const string RkBlackLevel = "RkBlackLevel";
    public const string RkWhiteLevel = "RkWhiteLevel";
    public const string RkBitDepth = "RkBitDepth";
    public const string Rk16Bit = "Rk16Bit";
    public const string Rk8Bit =  "Rk8Bit";
    public const string RkDepthMode = "RkDepthMode";
    public const string RkDepthLevel = "RkDepthLevel";
    /// <summary>
    /// The five result-image labels used by the enabled-images list, which adds them in the order
    /// Greyscale, Depth, Contour, ShapeHorizontal, ShapeVertical.
    /// </summary>
    public const string RkGreyscale = "RkGreyscale";
    public const string RkShapeHorizontal = "RkShapeHorizontal";
    public const string RkShapeVertical = "RkShapeVertical";
    public const string RkDepth = "RkDepth";
    public const string RkContour = "RkContour";
    public const string RkShading1 = "RkShading1";
    public const string RkShading2 = "RkShading2";
    public const string RkShading3 = "RkShading3";
    public const string RkShading4 = "RkShading4";
    public const string RkNone = "RkNone";

    /// <summary>
    /// RkHistogramLabel is drawn at the top left of the histogram panel.
    /// </summary>
    public const string RkHistogramLabel = "RkHistogramLabel";
    /// <summary>
    /// Tooltip keys; most end in Tip, but RkThreadCountToolTip and
    /// RkSensorCompensationModifierToolTip end in ToolTip, so references must use those exact
    /// names.
    /// </summary>
    public const string RkHistogramTip = "RkHistogramTip";
    public const string RkImageScanTypeTip = "RkImageScanTypeTip";
    public const string RkLightSequenceTip = "RkLightSequenceTip";
    /// <summary>
    /// Set as the tooltip of the enabled-images checked list.
    /// </summary>
    public const string RkEnabledResultImagesTip = "RkEnabledResultImagesTip";
    public const string RkGreyscaleTip = "RkGreyscaleTip";
    public const string RkShapeHorizontalTip = "RkShapeHorizontalTip";
    public const string RkShapeVerticalTip = "RkShapeVerticalTip";
    public const string RkDepthTip = "RkDepthTip";
    public const string RkContourTip = "RkContourTip";
    public const string RKFloatMappingTip = "RKFloatMappingTip";
    public const string RkBlackLevelTip = "RkBlackLevelTip";
    public const string RkWhiteLevelTip = "RkWhiteLevelTip";
    public const string RkBitDepthTip = "RkBitDepthTip";
    public const string Rk8BitTip = "Rk8BitTip";
    public const string Rk16BitTip = "Rk16BitTip";
    public const string RkDepthLevelTip = "RkDepthLevelTip";
    public const string RkDepthModeTip = "RkDepthModeTip";
    public const string RkCpuTip = "RkCpuTip";
    public const string RkGpuTip = "RkGpuTip";
    public const string RkGpuDeviceIndexTip = "RkGpuDeviceIndexTip";
    public const string RkGpuDectectedTip = "RkGpuDectectedTip";
    public const string RkProcessingParamsTip = "RkProcessingParamsTip";
    public const string RkThreadCountToolTip = "RkThreadCountToolTip";
    public const string RkSensorCorrectionParamsTip = "RkSensorCorrectionParamsTip";
    public const string RkDomeDiameterTip = "RkDomeDiameterTip";
    public const string RkPixelSizeTip = "RkPixelSizeTip";
    public const string RkSensorCompensationModifierToolTip = "RkSensorCompensationModifierToolTip";
    /// <summary>
    /// Tooltip keys for the graphics result and diagnostics options.
    /// </summary>
    public const string RkGraphicsResultsLabelTip = "RkGraphicsResultsLabelTip";
    public const string RkGraphicsResultImagesTip = "RkGraphicsResultImagesTip";
    public const string RkDiagnosticsLabelTip = "RkDiagnosticsLabelTip";
    public const string RkTipShowInputImageTip = "RkTipShowInputImageTip";
    public const string RkWithoutCopyTip = "RkWithoutCopyTip";
    public const string RkWithCopyTip = "RkWithCopyTip";
    public const string RkNoDiagnosticsTip = "RkNoDiagnosticsTip";
  }
}
