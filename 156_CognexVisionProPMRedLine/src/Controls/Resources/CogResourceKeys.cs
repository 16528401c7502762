using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;

namespace Cognex.VisionPro.PMRedLine.Controls.Resources
{
	/// <summary>
	/// Holds resource key names for the PMRedLine Controls
	/// </summary>
	public class CogResourceKeys
	{
		// general
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";

		// Browsigator Edit Control V2
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkBrowsigatorPMRedLineEditV2 = "RkBrowsigatorPMRedLineEditV2";

		// PMR Edit Control V2
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkToolStateNoPatternAttached = "RkToolStateNoPatternAttached";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkToolStateTrained = "RkToolStateTrained";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkToolStateNoTrainImage = "RkToolStateNoTrainImage";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkToolStateUntrained = "RkToolStateUntrained";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainParamsTab = "RkTrainParamsTab";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainRegionAndOriginTab = "RkTrainRegionAndOriginTab";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkRunParamsTab = "RkRunParamsTab";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSearchRegionTab = "RkSearchRegionTab";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGraphicsTab = "RkGraphicsTab";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResultsTab = "RkResultsTab";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkPattern = "RkPattern";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimits = "RkGrainLimits";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAuto = "RkAuto";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitCoarse = "RkGrainLimitCoarse";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitFine = "RkGrainLimitFine";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkFeatureThreshold = "RkFeatureThreshold";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainTimeoutEnabled = "RkTrainTimeoutEnabled";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrain = "RkTrain";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrabTrainImage = "RkGrabTrainImage";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkLoadPattern = "RkLoadPattern";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkLoadPatternTitle = "RkLoadPatternTitle";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkLoadPatternFilter = "RkLoadPatternFilter";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkLoadPatternError = "RkLoadPatternError";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkLoadErrorCaption = "RkLoadErrorCaption";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSavePattern = "RkSavePattern";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSavePatternTitle = "RkSavePatternTitle";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSavePatternFilter = "RkSavePatternFilter";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSaveErrorCaption = "RkSaveErrorCaption";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainRegion = "RkTrainRegion";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainOrigin = "RkTrainOrigin";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkRegionMode = "RkRegionMode";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkCenterOrigin = "RkCenterOrigin";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkRegionModePixelAlignedBoundingBox = "RkRegionModePixelAlignedBoundingBox";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkRegionModePixelAlignedBoundingBoxAdjustMask = "RkRegionModePixelAlignedBoundingBoxAdjustMask";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkNumberToFind = "RkNumberToFind";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkReturnAllResults = "RkReturnAllResults";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAcceptThreshold = "RkAcceptThreshold";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkIgnorePolarity = "RkIgnorePolarity";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkContrastFractionThreshold = "RkContrastFractionThreshold";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkScoreUsingClutter = "RkScoreUsingClutter";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkCoarseAcceptThresholdFraction = "RkCoarseAcceptThresholdFraction";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAccuracyMode = "RkAccuracyMode";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTimeout = "RkTimeout";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkMilliseconds = "RkMilliseconds";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFZone = "RkDOFZone";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFNominal = "RkDOFNominal";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFLow = "RkDOFLow";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFHigh = "RkDOFHigh";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFOverlap = "RkDOFOverlap";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFAngle = "RkDOFAngle";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFScale = "RkDOFScale";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkXYOverlap = "RkXYOverlap";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAccuracyModeFast = "RkAccuracyModeFast";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAccuracyModeStandard = "RkAccuracyModeStandard";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAccuracyModeAccurate = "RkAccuracyModeAccurate";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainFeatures = "RkTrainFeatures";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResults = "RkResults";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDiagnostics = "RkDiagnostics";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowSearchImageMask = "RkShowSearchImageMask";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowTrainImageMask = "RkShowTrainImageMask";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowTrainImagePatternFeatures = "RkShowTrainImagePatternFeatures";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowOrigins = "RkShowOrigins";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowCoordinateAxes = "RkShowCoordinateAxes";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowMatchRegions = "RkShowMatchRegions";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowMatchInfo = "RkShowMatchInfo";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImage = "RkShowInputImage";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageWithoutCopy = "RkShowInputImageWithoutCopy";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageWithCopy = "RkShowInputImageWithCopy";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageNone = "RkShowInputImageNone";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowSearchRegion = "RkShowSearchRegion";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowDiagnosticSearchImageMask = "RkShowDiagnosticSearchImageMask";


		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkInvalidTrainImage = "RkInvalidTrainImage";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainingError = "RkTrainingError";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkInvalidTrainImageCaption = "RkInvalidTrainImageCaption";
		
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResultsCount = "RkResultsCount";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkOneResult = "RkOneResult";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResultColumnHeaders = "RkResultColumnHeaders";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResultAcceptedYes = "RkResultAcceptedYes";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResultAcceptedNo = "RkResultAcceptedNo";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkImageMaskEditorTip = "RkImageMaskEditorTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkPatternTip = "RkPatternTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkLoadPatternTip = "RkLoadPatternTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSavePatternTip = "RkSavePatternTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainTip = "RkTrainTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrabTrainImageTip = "RkGrabTrainImageTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainTimeoutEnabledTip = "RkTrainTimeoutEnabledTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainTimeoutTip = "RkTrainTimeoutTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkFeatureThresholdTip = "RkFeatureThresholdTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitCoarseAutoSelectTip = "RkGrainLimitCoarseAutoSelectTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitCoarseTip = "RkGrainLimitCoarseTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitFineAutoSelectTip = "RkGrainLimitFineAutoSelectTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitFineTip = "RkGrainLimitFineTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkGrainLimitsTip = "RkGrainLimitsTip";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainRegionTip = "RkTrainRegionTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainRegionModeTip = "RkTrainRegionModeTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainOriginTip = "RkTrainOriginTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkCenterOriginTip = "RkCenterOriginTip";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkNumberToFindTip = "RkNumberToFindTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkReturnAllResultsTip = "RkReturnAllResultsTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAcceptThresholdTip = "RkAcceptThresholdTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkIgnorePolarityTip = "RkIgnorePolarityTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkContrastFractionThresholdTip = "RkContrastFractionThresholdTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkScoreUsingClutterTip = "RkScoreUsingClutterTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAccuracyModeTip = "RkAccuracyModeTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTimeoutEnabledTip = "RkTimeoutEnabledTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTimeoutTip = "RkTimeoutTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkCoarseAcceptThresholdFractionEnabledTip = "RkCoarseAcceptThresholdFractionEnabledTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkCoarseAcceptThresholdFractionTip = "RkCoarseAcceptThresholdFractionTip";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFAngleTip = "RkDOFAngleTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAngleNominalTip = "RkAngleNominalTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAngleUnitsToggleTip = "RkAngleUnitsToggleTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFNominalRangeTip = "RkDOFNominalRangeTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAngleLowTip = "RkAngleLowTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAngleHighTip = "RkAngleHighTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkAngleOverlapTip = "RkAngleOverlapTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDOFScaleTip = "RkDOFScaleTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkScaleNominalTip = "RkScaleNominalTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkScaleLowTip = "RkScaleLowTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkScaleHighTip = "RkScaleHighTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkScaleOverlapTip = "RkScaleOverlapTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkXYOverlapTip = "RkXYOverlapTip";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkSearchRegionModeTip = "RkSearchRegionModeTip";

		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkTrainFeaturesTip = "RkTrainFeaturesTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowSearchImageMaskTip = "RkShowSearchImageMaskTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowTrainImageMaskTip = "RkShowTrainImageMaskTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowFeaturesTip = "RkShowFeaturesTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkResultsTip = "RkResultsTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowOriginsTip = "RkShowOriginsTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowCoordinateAxesTip = "RkShowCoordinateAxesTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowMatchRegionsTip = "RkShowMatchRegionsTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowMatchInfoTip = "RkShowMatchInfoTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkDiagnosticsTip = "RkDiagnosticsTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageTip = "RkShowInputImageTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageWithoutCopyTip = "RkShowInputImageWithoutCopyTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageWithCopyTip = "RkShowInputImageWithCopyTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowInputImageNoneTip = "RkShowInputImageNoneTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowSearchRegionTip = "RkShowSearchRegionTip";
		/// <summary>
		/// resource key name string.
		/// </summary>
		public const string RkShowDiagnosticSearchImageMaskTip = "RkShowDiagnosticSearchImageMaskTip";

	}
}
