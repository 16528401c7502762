/*
 * Supplies a fixed set of public string constants, grouped by comments into caliper, find-line,
 * find-circle, find-ellipse and find-corner sections, and within each section into help, tab
 * caption, label, column header, tool tip and result keys. Every constant's value is exactly its
 * own identifier, so a key read from a log or a resource table maps straight back to the constant
 * that produced it. Nothing here looks anything up or holds state; the class only names the key
 * strings that other code passes around. Because identifiers in one class must be unique and each
 * value copies its identifier, no two constants share a value.
 */
namespace Cognex.VisionPro.Caliper.Implementation.Resources;

/// <summary>
/// Holds only const fields, so each use of a key is a compile-time constant that C# writes into the
/// calling assembly. If a value is changed here, callers in other assemblies keep the old string
/// until they are rebuilt. Keeping each value equal to its name keeps every key unique and easy to
/// search for.
/// </summary>
public class CogCaliperControlsResourceKeys
{
    // Help file
    public const string RkHelpFile = "RkHelpFile";

    // Base Caliper Edit
    public const string RkBrowsigatorCogCaliperEditV2 = "RkBrowsigatorCogCaliperEditV2";

    // Caliper Scoring Functions
    public const string RkCaliperScorerNameStraddle = "RkCaliperScorerNameStraddle";
    /// <summary>
    /// Nine scoring-name keys. Several differ only by a Neg or Norm suffix, such as Position,
    /// PositionNeg, PositionNorm and PositionNormNeg, and each still needs its own distinct key. A
    /// new scoring name needs a new constant here because no key is built by joining suffixes.
    /// </summary>
    public const string RkCaliperScorerNameSizeDiffNormAsym = "RkCaliperScorerNameSizeDiffNormAsym";
    public const string RkCaliperScorerNameContrast = "RkCaliperScorerNameContrast";
    public const string RkCaliperScorerNamePosition = "RkCaliperScorerNamePosition";
    public const string RkCaliperScorerNamePositionNeg = "RkCaliperScorerNamePositionNeg";
    public const string RkCaliperScorerNamePositionNorm = "RkCaliperScorerNamePositionNorm";
    public const string RkCaliperScorerNamePositionNormNeg = "RkCaliperScorerNamePositionNormNeg";
    public const string RkCaliperScorerNameSizeNorm = "RkCaliperScorerNameSizeNorm";
    public const string RkCaliperScorerNameSizeDiffNorm = "RkCaliperScorerNameSizeDiffNorm";

    // Scoring table column headers
    public const string RkCaliperScoringColumnHeadN = "RkCaliperScoringColumnHeadN";
    public const string RkCaliperScoringColumnHeadFunctionName = "RkCaliperScoringColumnHeadFunctionName";
    public const string RkCaliperScoringColumnHeadEnable = "RkCaliperScoringColumnHeadEnable";
    public const string RkCaliperScoringColumnHeadX0GreaterThanXC = "RkCaliperScoringColumnHeadX0GreaterThanXC";
    public const string RkCaliperScoringColumnHeadX0 = "RkCaliperScoringColumnHeadX0";
    public const string RkCaliperScoringColumnHeadX1 = "RkCaliperScoringColumnHeadX1";
    public const string RkCaliperScoringColumnHeadXC = "RkCaliperScoringColumnHeadXC";
    public const string RkCaliperScoringColumnHeadY0 = "RkCaliperScoringColumnHeadY0";
    public const string RkCaliperScoringColumnHeadY1 = "RkCaliperScoringColumnHeadY1";
    public const string RkCaliperScoringColumnHeadX0HGreaterThanXCH = "RkCaliperScoringColumnHeadX0HGreaterThanXCH";
    public const string RkCaliperScoringColumnHeadX0H = "RkCaliperScoringColumnHeadX0H";
    public const string RkCaliperScoringColumnHeadX1H = "RkCaliperScoringColumnHeadX1H";
    public const string RkCaliperScoringColumnHeadXCH = "RkCaliperScoringColumnHeadXCH";
    public const string RkCaliperScoringColumnHeadY0H = "RkCaliperScoringColumnHeadY0H";
    public const string RkCaliperScoringColumnHeadY1H = "RkCaliperScoringColumnHeadY1H";

    // Caliper tab captions
    public const string RkCaliperTabCaptionSettings = "RkCaliperTabCaptionSettings";
    public const string RkCaliperTabCaptionRegion = "RkCaliperTabCaptionRegion";
    public const string RkCaliperTabCaptionScoring = "RkCaliperTabCaptionScoring";
    public const string RkCaliperTabCaptionGraphics = "RkCaliperTabCaptionGraphics";
    public const string RkCaliperTabCaptionResults = "RkCaliperTabCaptionResults";

    // Caliper Settings tab labels
    public const string RkCaliperSettingsEdgeMode = "RkCaliperSettingsEdgeMode";
    public const string RkCaliperSettingsSingleEdge = "RkCaliperSettingsSingleEdge";
    public const string RkCaliperSettingsEdgePair = "RkCaliperSettingsEdgePair";
    public const string RkCaliperSettingsEdge0Polarity = "RkCaliperSettingsEdge0Polarity";
    public const string RkCaliperSettingsEdge1Polarity = "RkCaliperSettingsEdge1Polarity";
    public const string RkCaliperSettingsDarkToLight = "RkCaliperSettingsDarkToLight";
    public const string RkCaliperSettingsLightToDark = "RkCaliperSettingsLightToDark";
    public const string RkCaliperSettingsAnyPolarity = "RkCaliperSettingsAnyPolarity";
    public const string RkCaliperSettingsEdgePairWidth = "RkCaliperSettingsEdgePairWidth";
    public const string RkCaliperSettingsContrastThreshold = "RkCaliperSettingsContrastThreshold";
    public const string RkCaliperSettingsFilterHalfSizePixels = "RkCaliperSettingsFilterHalfSizePixels";
    public const string RkCaliperSettingsMaximumResults = "RkCaliperSettingsMaximumResults";

    // Caliper Graphics tab
    public const string RkCaliperGraphicsShowEdgesFound = "RkCaliperGraphicsShowEdgesFound";
    public const string RkCaliperGraphicsShowProjectionGraph = "RkCaliperGraphicsShowProjectionGraph";
    public const string RkCaliperGraphicsShowFilteredGraph = "RkCaliperGraphicsShowFilteredGraph";
    /// <summary>
    /// The literal is split onto the next line only for width; it is still a single string equal to
    /// the identifier.
    /// </summary>
    public const string RkCaliperGraphicsShowEdgesOnTransformedImage =
        "RkCaliperGraphicsShowEdgesOnTransformedImage";
    public const string RkCaliperGraphicsDiagnostics = "RkCaliperGraphicsDiagnostics";
    public const string RkCaliperGraphicsShowInputImage = "RkCaliperGraphicsShowInputImage";
    /// <summary>
    /// The three ShowInputImage variants (WithoutCopy, WithCopy, None) sit beside the plain
    /// ShowInputImage key, making four separate keys rather than one key with a modifier.
    /// </summary>
    public const string RkCaliperGraphicsShowInputImageWithoutCopy = "RkCaliperGraphicsShowInputImageWithoutCopy";
    public const string RkCaliperGraphicsShowInputImageWithCopy = "RkCaliperGraphicsShowInputImageWithCopy";
    public const string RkCaliperGraphicsShowInputImageNone = "RkCaliperGraphicsShowInputImageNone";
    public const string RkCaliperGraphicsShowRegion = "RkCaliperGraphicsShowRegion";
    public const string RkCaliperGraphicsShowAffineTransformedImage = "RkCaliperGraphicsShowAffineTransformedImage";

    // Caliper Results tab order
    public const string RkCaliperResultsSingle = "RkCaliperResultsSingle";

    // Caliper Results tab column headers
    public const string RkCaliperResultsColumnHeadID = "RkCaliperResultsColumnHeadID";
    public const string RkCaliperResultsColumnHeadScore = "RkCaliperResultsColumnHeadScore";
    public const string RkCaliperResultsColumnHeadEdge0 = "RkCaliperResultsColumnHeadEdge0";
    public const string RkCaliperResultsColumnHeadEdge1 = "RkCaliperResultsColumnHeadEdge1";
    public const string RkCaliperResultsColumnHeadMeasuredWidth = "RkCaliperResultsColumnHeadMeasuredWidth";
    public const string RkCaliperResultsColumnHeadX = "RkCaliperResultsColumnHeadX";
    public const string RkCaliperResultsColumnHeadY = "RkCaliperResultsColumnHeadY";
    public const string RkCaliperResultsColumnHeadScoringFunction = "RkCaliperResultsColumnHeadScoringFunction";
    public const string RkCaliperResultsColumnHeadContrastE0 = "RkCaliperResultsColumnHeadContrastE0";
    public const string RkCaliperResultsColumnHeadContrastE1 = "RkCaliperResultsColumnHeadContrastE1";
    public const string RkCaliperResultsColumnHeadDistanceE0 = "RkCaliperResultsColumnHeadDistanceE0";
    public const string RkCaliperResultsColumnHeadDistanceE1 = "RkCaliperResultsColumnHeadDistanceE1";
    public const string RkCaliperResultsColumnHeadXE0 = "RkCaliperResultsColumnHeadXE0";
    public const string RkCaliperResultsColumnHeadXE1 = "RkCaliperResultsColumnHeadXE1";
    public const string RkCaliperResultsColumnHeadYE0 = "RkCaliperResultsColumnHeadYE0";
    public const string RkCaliperResultsColumnHeadYE1 = "RkCaliperResultsColumnHeadYE1";

    // Caliper Settings tab tool tips
    public const string RkCaliperSettingsTipEdgeMode = "RkCaliperSettingsTipEdgeMode";
    public const string RkCaliperSettingsTipSingleEdge = "RkCaliperSettingsTipSingleEdge";
    public const string RkCaliperSettingsTipEdgePair = "RkCaliperSettingsTipEdgePair";
    public const string RkCaliperSettingsTipEdge0Polarity = "RkCaliperSettingsTipEdge0Polarity";
    public const string RkCaliperSettingsTipEdge1Polarity = "RkCaliperSettingsTipEdge1Polarity";
    public const string RkCaliperSettingsTipDarkToLight = "RkCaliperSettingsTipDarkToLight";
    public const string RkCaliperSettingsTipLightToDark = "RkCaliperSettingsTipLightToDark";
    public const string RkCaliperSettingsTipAnyPolarity = "RkCaliperSettingsTipAnyPolarity";
    public const string RkCaliperSettingsTipEdgePairWidth = "RkCaliperSettingsTipEdgePairWidth";
    public const string RkCaliperSettingsTipContrastThreshold = "RkCaliperSettingsTipContrastThreshold";
    public const string RkCaliperSettingsTipFilterHalfSizePixels = "RkCaliperSettingsTipFilterHalfSizePixels";
    public const string RkCaliperSettingsTipMaximumResults = "RkCaliperSettingsTipMaximumResults";

    // Caliper Graphics tab tool tips
    public const string RkCaliperGraphicsTipResults = "RkCaliperGraphicsTipResults";
    public const string RkCaliperGraphicsTipShowEdgesFound = "RkCaliperGraphicsTipShowEdgesFound";
    public const string RkCaliperGraphicsTipShowProjectionGraph = "RkCaliperGraphicsTipShowProjectionGraph";
    public const string RkCaliperGraphicsTipShowFilteredGraph = "RkCaliperGraphicsTipShowFilteredGraph";
    public const string RkCaliperGraphicsTipShowEdgesOnTransformedImage =
        "RkCaliperGraphicsTipShowEdgesOnTransformedImage";
    public const string RkCaliperGraphicsTipDiagnostics = "RkCaliperGraphicsTipDiagnostics";
    public const string RkCaliperGraphicsTipShowInputImage = "RkCaliperGraphicsTipShowInputImage";
    public const string RkCaliperGraphicsTipShowInputImageWithoutCopy =
        "RkCaliperGraphicsTipShowInputImageWithoutCopy";
    public const string RkCaliperGraphicsTipShowInputImageWithCopy =
        "RkCaliperGraphicsTipShowInputImageWithCopy";
    public const string RkCaliperGraphicsTipShowInputImageNone = "RkCaliperGraphicsTipShowInputImageNone";
    public const string RkCaliperGraphicsTipShowRegion = "RkCaliperGraphicsTipShowRegion";
    public const string RkCaliperGraphicsTipShowAffineTransformedImage =
        "RkCaliperGraphicsTipShowAffineTransformedImage";

    // Base Find Line Edit
    public const string RkBrowsigatorCogFindLineEditV2 = "RkBrowsigatorCogFindLineEditV2";

    // Find Line Tab captions
    public const string RkFindLineTabCaptionCaliperSettings = "RkFindLineTabCaptionCaliperSettings";
    public const string RkFindLineTabCaptionCaliperScoring = "RkFindLineTabCaptionCaliperScoring";
    public const string RkFindLineTabCaptionPointResults = "RkFindLineTabCaptionPointResults";

    // Find Line Settings tab labels
    public const string RkFindLineSettingsCaliper = "RkFindLineSettingsCaliper";
    public const string RkFindLineSettingsExpectedLineSegment = "RkFindLineSettingsExpectedLineSegment";
    public const string RkFindLineSettingsNumberOfCalipers = "RkFindLineSettingsNumberOfCalipers";
    public const string RkFindLineSettingsSearchLength = "RkFindLineSettingsSearchLength";
    public const string RkFindLineSettingsProjectionLength = "RkFindLineSettingsProjectionLength";
    public const string RkFindLineSettingsSearchDirection = "RkFindLineSettingsSearchDirection";
    public const string RkFindLineSettingsSwapSearchDirection = "RkFindLineSettingsSwapSearchDirection";
    public const string RkFindLineSettingsFitter = "RkFindLineSettingsFitter";
    /// <summary>
    /// NumberToIgnore and DecrementNumberToIgnore are separate keys, each with its own tip key in
    /// the tool-tip group.
    /// </summary>
    public const string RkFindLineSettingsNumberToIgnore = "RkFindLineSettingsNumberToIgnore";
    public const string RkFindLineSettingsDecrementNumberToIgnore = "RkFindLineSettingsDecrementNumberToIgnore";

    // Find Line Graphics tab labels
    public const string RkFindLineGraphicsInputs = "RkFindLineGraphicsInputs";
    public const string RkFindLineGraphicsShowAllCaliperRegionsInputs =
        "RkFindLineGraphicsShowAllCaliperRegionsInputs";
    public const string RkFindLineGraphicsShowBestFitLine = "RkFindLineGraphicsShowBestFitLine";
    public const string RkFindLineGraphicsShowBestFitLineSegment = "RkFindLineGraphicsShowBestFitLineSegment";
    public const string RkFindLineGraphicsShowUsedFitterDataPoints =
        "RkFindLineGraphicsShowUsedFitterDataPoints";
    public const string RkFindLineGraphicsShowIgnoredFitterDataPoints =
        "RkFindLineGraphicsShowIgnoredFitterDataPoints";
    public const string RkFindLineGraphicsShowCaliperEdgesFound = "RkFindLineGraphicsShowCaliperEdgesFound";
    /// <summary>
    /// These use the plural Graphs, so they are different strings from the singular
    /// RkCaliperGraphicsShowProjectionGraph and ShowFilteredGraph keys.
    /// </summary>
    public const string RkFindLineGraphicsShowProjectionGraphs = "RkFindLineGraphicsShowProjectionGraphs";
    public const string RkFindLineGraphicsShowFilteredGraphs = "RkFindLineGraphicsShowFilteredGraphs";
    public const string RkFindLineGraphicsShowCaliperEdgesFoundOnProjectionImage =
        "RkFindLineGraphicsShowCaliperEdgesFoundOnProjectionImage";
    public const string RkFindLineGraphicsShowExpectedLineSegment = "RkFindLineGraphicsShowExpectedLineSegment";

    // Find Line Result tab labels
    public const string RkFindLineResultsRMSError = "RkFindLineResultsRMSError";
    public const string RkFindLineResultsLine = "RkFindLineResultsLine";
    public const string RkFindLineResultsLineSegment = "RkFindLineResultsLineSegment";

    // Find Line Result tab column headings
    public const string RkFindLineResultsColumnHeadUsed = "RkFindLineResultsColumnHeadUsed";
    public const string RkFindLineResultsColumnHeadDistance = "RkFindLineResultsColumnHeadDistance";
    public const string RkFindLineResultsColumnHeadFound = "RkFindLineResultsColumnHeadFound";

    // Find Line Settings tab tool tips
    public const string RkFindLineSettingsTipCaliper = "RkFindLineSettingsTipCaliper";
    public const string RkFindLineSettingsTipExpectedLineSegment = "RkFindLineSettingsTipExpectedLineSegment";
    public const string RkFindLineSettingsTipNumberOfCalipers = "RkFindLineSettingsTipNumberOfCalipers";
    public const string RkFindLineSettingsTipSearchLength = "RkFindLineSettingsTipSearchLength";
    public const string RkFindLineSettingsTipProjectionLength = "RkFindLineSettingsTipProjectionLength";
    public const string RkFindLineSettingsTipSearchDirection = "RkFindLineSettingsTipSearchDirection";
    public const string RkFindLineSettingsTipSwapSearchDirection = "RkFindLineSettingsTipSwapSearchDirection";
    public const string RkFindLineSettingsTipFitter = "RkFindLineSettingsTipFitter";
    public const string RkFindLineSettingsTipNumberToIgnore = "RkFindLineSettingsTipNumberToIgnore";
    public const string RkFindLineSettingsTipDecrementNumberToIgnore =
        "RkFindLineSettingsTipDecrementNumberToIgnore";

    // Find Line Graphics tab tool tips
    public const string RkFindLineGraphicsTipShowAllCaliperRegionsInputs =
        "RkFindLineGraphicsTipShowAllCaliperRegionsInputs";
    public const string RkFindLineGraphicsTipShowBestFitLine = "RkFindLineGraphicsTipShowBestFitLine";
    public const string RkFindLineGraphicsTipShowBestFitLineSegment = "RkFindLineGraphicsTipShowBestFitLineSegment";
    public const string RkFindLineGraphicsTipShowUsedFitterDataPoints =
        "RkFindLineGraphicsTipShowUsedFitterDataPoints";
    public const string RkFindLineGraphicsTipShowIgnoredFitterDataPoints =
        "RkFindLineGraphicsTipShowIgnoredFitterDataPoints";
    public const string RkFindLineGraphicsTipShowCaliperEdgesFound =
        "RkFindLineGraphicsTipShowCaliperEdgesFound";
    /// <summary>
    /// Differs from the ShowAllCaliperRegionsInputs tip only by the missing Inputs ending; both are
    /// separate keys, and this one has no matching label key.
    /// </summary>
    public const string RkFindLineGraphicsTipShowAllCaliperRegions =
        "RkFindLineGraphicsTipShowAllCaliperRegions";
    public const string RkFindLineGraphicsTipShowProjectionGraphs = "RkFindLineGraphicsTipShowProjectionGraphs";
    public const string RkFindLineGraphicsTipShowFilteredGraphs = "RkFindLineGraphicsTipShowFilteredGraphs";
    public const string RkFindLineGraphicsTipShowCaliperEdgesFoundOnProjectionImage =
        "RkFindLineGraphicsTipShowCaliperEdgesFoundOnProjectionImage";
    /// <summary>
    /// Under the find-line prefix this tip has no find-line label key; the caliper label
    /// RkCaliperGraphicsShowAffineTransformedImage is a different string.
    /// </summary>
    public const string RkFindLineGraphicsTipShowAffineTransformedImage =
        "RkFindLineGraphicsTipShowAffineTransformedImage";
    public const string RkFindLineGraphicsTipShowExpectedLineSegment = "RkFindLineGraphicsTipShowExpectedLineSegment";

    // Find Line Results tab tool tips
    public const string RkFindLineResultsTipLine = "RkFindLineResultsTipLine";
    public const string RkFindLineResultsTipLineSegment = "RkFindLineResultsTipLineSegment";
    public const string RkFindLineResultsTipRMSError = "RkFindLineResultsTipRMSError";

    // Base Find Circle Edit
    public const string RkBrowsigatorCogFindCircleEditV2 = "RkBrowsigatorCogFindCircleEditV2";

    // Find Circle Settings tab labels
    public const string RkFindCircleSettingsExpectedCircularArc = "RkFindCircleSettingsExpectedCircularArc";
    /// <summary>
    /// Inward and Outward here are distinct from the find-ellipse Inward and Outward keys because
    /// the prefix differs, even though the trailing words match.
    /// </summary>
    public const string RkFindCircleSettingsInward = "RkFindCircleSettingsInward";
    public const string RkFindCircleSettingsOutward = "RkFindCircleSettingsOutward";
    public const string RkFindCircleSettingsRadiusConstraint = "RkFindCircleSettingsRadiusConstraint";

    // Find Circle Graphics tab labels
    public const string RkFindCircleGraphicsShowBestFitCircle = "RkFindCircleGraphicsShowBestFitCircle";
    public const string RkFindCircleGraphicsShowBestFitCircularArc = "RkFindCircleGraphicsShowBestFitCircularArc";
    public const string RkFindCircleGraphicsShowExpectedCircularArc =
        "RkFindCircleGraphicsShowExpectedCircularArc";

    // Find Circle Result tab labels
    public const string RkFindCircleResultsCircle = "RkFindCircleResultsCircle";
    public const string RkFindCircleResultsCircularArc = "RkFindCircleResultsCircularArc";

    // Find Circle Settings tab tool tips
    public const string RkFindCircleSettingsTipExpectedCircularArc =
        "RkFindCircleSettingsTipExpectedCircularArc";
    /// <summary>
    /// The find-circle prefix gives this tip and the SearchDirection tip after it their own
    /// strings, separate from the similarly named find-line and find-ellipse tips.
    /// </summary>
    public const string RkFindCircleSettingsTipNumberOfCalipers = "RkFindCircleSettingsTipNumberOfCalipers";
    public const string RkFindCircleSettingsTipSearchDirection = "RkFindCircleSettingsTipSearchDirection";
    public const string RkFindCircleSettingsTipInward = "RkFindCircleSettingsTipInward";
    public const string RkFindCircleSettingsTipOutward = "RkFindCircleSettingsTipOutward";
    /// <summary>
    /// EnableRadiusConstraint appears only as a tip, beside the RadiusConstraint tip; the only
    /// label is RkFindCircleSettingsRadiusConstraint.
    /// </summary>
    public const string RkFindCircleSettingsTipEnableRadiusConstraint = "RkFindCircleSettingsTipEnableRadiusConstraint";
    public const string RkFindCircleSettingsTipRadiusConstraint = "RkFindCircleSettingsTipRadiusConstraint";

    // Find Circle Graphics tab tool tips
    public const string RkFindCircleGraphicsTipShowBestFitCircle = "RkFindCircleGraphicsTipShowBestFitCircle";
    public const string RkFindCircleGraphicsTipShowBestFitCircularArc =
        "RkFindCircleGraphicsTipShowBestFitCircularArc";
    public const string RkFindCircleGraphicsTipShowExpectedCircularArc =
        "RkFindCircleGraphicsTipShowExpectedCircularArc";

    // Find Circle Result tab tool tips
    public const string RkFindCircleResultsTipCircle = "RkFindCircleResultsTipCircle";
    public const string RkFindCircleResultsTipCircularArc = "RkFindCircleResultsTipCircularArc";

    // Base Find Ellipse Edit
    public const string RkBrowsigatorCogFindEllipseEditV2 = "RkBrowsigatorCogFindEllipseEditV2";

    // Find Ellipse Settings tab labels
    public const string RkFindEllipseSettingsExpectedEllipticalArc = "RkFindEllipseSettingsExpectedEllipticalArc";
    public const string RkFindEllipseSettingsInward = "RkFindEllipseSettingsInward";
    public const string RkFindEllipseSettingsOutward = "RkFindEllipseSettingsOutward";

    // Find Ellipse Graphics tab labels
    public const string RkFindEllipseGraphicsShowBestFitEllipse = "RkFindEllipseGraphicsShowBestFitEllipse";
    public const string RkFindEllipseGraphicsShowBestFitEllipticalArc =
        "RkFindEllipseGraphicsShowBestFitEllipticalArc";

    public const string RkFindEllipseGraphicsShowExpectedEllipticalArc =
        "RkFindEllipseGraphicsShowExpectedEllipticalArc";

    // Find Ellipse Result tab labels
    public const string RkFindEllipseResultsEllipse = "RkFindEllipseResultsEllipse";
    public const string RkFindEllipseResultsEllipticalArc = "RkFindEllipseResultsEllipticalArc";

    // Find Ellipse Settings tab tool tips
    public const string RkFindEllipseSettingsTipExpectedEllipticalArc =
        "RkFindEllipseSettingsTipExpectedEllipticalArc";
    /// <summary>
    /// Like the find-circle tips of the same name, this and the SearchDirection tip exist only as
    /// tips in this section.
    /// </summary>
    public const string RkFindEllipseSettingsTipNumberOfCalipers = "RkFindEllipseSettingsTipNumberOfCalipers";
    public const string RkFindEllipseSettingsTipSearchDirection = "RkFindEllipseSettingsTipSearchDirection";
    public const string RkFindEllipseSettingsTipInward = "RkFindEllipseSettingsTipInward";
    public const string RkFindEllipseSettingsTipOutward = "RkFindEllipseSettingsTipOutward";

    // Find Ellipse Graphics tab tool tips
    public const string RkFindEllipseGraphicsTipShowBestFitEllipse = "RkFindEllipseGraphicsTipShowBestFitEllipse";
    public const string RkFindEllipseGraphicsTipShowBestFitEllipticalArc =
        "RkFindEllipseGraphicsTipShowBestFitEllipticalArc";
    public const string RkFindEllipseGraphicsTipShowExpectedEllipticalArc =
        "RkFindEllipseGraphicsTipShowExpectedEllipticalArc";

    // Find Ellipse Result tab tool tips
    public const string RkFindEllipseResultsTipEllipse = "RkFindEllipseResultsTipEllipse";
    public const string RkFindEllipseResultsTipEllipticalArc = "RkFindEllipseResultsTipEllipticalArc";

    // Find Ellipse Settings tab labels
    public const string RkFindEllipseFitConstraintAccurateRMSError = "RkFindEllipseFitConstraintAccurateRMSError";
    public const string RkFindEllipseFitConstraintAccurateRMSErrorTip = "RkFindEllipseFitConstraintAccurateRMSErrorTip";
    public const string RkFindEllipseFitConstraintOrientation = "RkFindEllipseFitConstraintOrientation";
    public const string RkFindEllipseFitConstraintOrientationTip = "RkFindEllipseFitConstraintOrientationTip";
    /// <summary>
    /// The ExpectedOrientation pair has no FitConstraint word and no Settings word in its names.
    /// </summary>
    public const string RkFindEllipseExpectedOrientation = "RkFindEllipseExpectedOrientation";
    public const string RkFindEllipseExpectedOrientationTip = "RkFindEllipseExpectedOrientationTip";

    // Base Find Corner Edit
    public const string RkBrowsigatorCogFindCornerEditV2 = "RkBrowsigatorCogFindCornerEditV2";

    // Check Buttons
    public const string RkFindCornerYes = "RkFindCornerYes";
    public const string RkFindCornerNo = "RkFindCornerNo";

    // Tabs
    public const string RkFindCornerTabCaptionPointsA = "RkFindCornerTabCaptionPointsA";
    public const string RkFindCornerTabCaptionPointsB = "RkFindCornerTabCaptionPointsB";

    // Settings - Expected Line Segment

    public const string RkFindCornerExpectedLineSegmentA = "RkFindCornerExpectedLineSegmentA";
    public const string RkFindCornerExpectedLineSegmentATip = "RkFindCornerExpectedLineSegmentATip";
    public const string RkFindCornerExpectedLineSegmentB = "RkFindCornerExpectedLineSegmentB";
    public const string RkFindCornerExpectedLineSegmentBTip = "RkFindCornerExpectedLineSegmentBTip";

    // Settings - Polarity

    public const string RkFindCornerEdge0Polarity = "RkFindCornerEdge0Polarity";
    public const string RkFindCornerEdge1Polarity = "RkFindCornerEdge1Polarity";

    // Settings - Corner

    public const string RkFindCornerShowFoundCorner = "RkFindCornerShowFoundCorner";
    public const string RkFindCornerShowFoundCornerTip = "RkFindCornerShowFoundCornerTip";


    // Result - Corner

    public const string RkFindCornerResultsCorner = "RkFindCornerResultsCorner";
    public const string RkFindCornerResultsFound = "RkFindCornerResultsFound";
    public const string RkFindCornerResultsFoundTip = "RkFindCornerResultsFoundTip";
    public const string RkFindCornerResultsX = "RkFindCornerResultsX";
    public const string RkFindCornerResultsXTip = "RkFindCornerResultsXTip";
    public const string RkFindCornerResultsY = "RkFindCornerResultsY";
    public const string RkFindCornerResultsYTip = "RkFindCornerResultsYTip";
    public const string RkFindCornerResultsLineA = "RkFindCornerResultsLineA";
    public const string RkFindCornerResultsLineB = "RkFindCornerResultsLineB";

    // Tool Tips
    

    public const string RkFindCornerPointsATip = "RkFindCornerPointsATip";
    public const string RkFindCornerPointsBTip = "RkFindCornerPointsBTip";
}
