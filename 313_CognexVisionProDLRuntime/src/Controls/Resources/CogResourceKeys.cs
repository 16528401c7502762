/*
 * Defines a fixed set of public string constants, grouped by shared name prefixes, and each value
 * is spelled exactly like the constant's own identifier. Callers read them through the class name,
 * so a key is written as a checked member name rather than as a loose string literal. Because they
 * are const, the compiler copies each value into every assembly that references it, so a changed
 * value reaches those callers only after they are rebuilt. The class holds no state and no
 * methods, so no call order applies.
 */
namespace Cognex.VisionPro.DLRuntime.Controls.Resources
{
    /// <summary>
    /// Only constants are declared here, so nothing needs an instance; every member is read as
    /// CogResourceKeys.Name. When adding a key, keep the value identical to the identifier, as
    /// every existing entry does, so the two can never drift apart.
    /// </summary>
    public class CogResourceKeys
    {
        /// <summary>
        /// Stands alone, outside the prefixed groups below; like every key here its value equals
        /// its name, so renaming it without also changing the string would break that match.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";

        /// <summary>
        /// The main group of keys starts here and runs to the end of the Blue entries; the separate
        /// Tip group further down mirrors many of these names with Tip inserted after the Rk
        /// prefix.
        /// </summary>
        public const string RkBrowsigatorCogDLRuntimeEditV2 = "RkBrowsigatorCogDLRuntimeEditV2";
        public const string RkSettingsTab = "RkSettingsTab";
        public const string RkGraphicsTab = "RkGraphicsTab";
        public const string RkResultTab = "RkResultTab";
        public const string RkWorkspace = "RkWorkspace";
        public const string RkStream = "RkStream";
        public const string RkFileName = "RkFileName";
        public const string RkFileNameApplyFailed = "RkFileNameApplyFailed";
        /// <summary>
        /// RkState is followed by three keys that extend its name with Open, Partial and Closed;
        /// keep any new variant on the same RkState prefix so the family stays together.
        /// </summary>
        public const string RkState = "RkState";
        public const string RkStateOpen = "RkStateOpen";
        public const string RkStatePartial = "RkStatePartial";
        public const string RkStateClosed = "RkStateClosed";
        /// <summary>
        /// The Simple and Advanced keys form two parallel sets: Simple has Select and Close, while
        /// Advanced has Browse, Apply, Open and Close.
        /// </summary>
        public const string RkSimpleSelect = "RkSimpleSelect";
        public const string RkSimpleClose = "RkSimpleClose";
        public const string RkAdvancedBrowse = "RkAdvancedBrowse";
        public const string RkAdvancedApply = "RkAdvancedApply";
        public const string RkAdvancedOpen = "RkAdvancedOpen";
        public const string RkAdvancedClose = "RkAdvancedClose";
        public const string RkOpenDialogTitle = "RkOpenDialogTitle";
        public const string RkOpenDialogFilter = "RkOpenDialogFilter";
        public const string RkOpenFailed = "RkOpenFailed";
        public const string RkCloseFailed = "RkCloseFailed";
        public const string RkSelectedStreamName = "RkSelectedStreamName";
        public const string RkSelectedStreamNameError = "RkSelectedStreamNameError";
        public const string RkResults = "RkResults";
        public const string RkShowRedScoreMaps = "RkShowRedScoreMaps";
        public const string RkDiagnostics = "RkDiagnostics";
        /// <summary>
        /// RkShowInputImage has three variants with the WithoutCopy, WithCopy and None suffixes;
        /// the Tip group repeats all four names one for one.
        /// </summary>
        public const string RkShowInputImage = "RkShowInputImage";
        public const string RkShowInputImageWithoutCopy = "RkShowInputImageWithoutCopy";
        public const string RkShowInputImageWithCopy = "RkShowInputImageWithCopy";
        public const string RkShowInputImageNone = "RkShowInputImageNone";
        public const string RkShowRedDiags = "RkShowRedDiags";
        public const string RkShowRedDiagsWithHeatmap = "RkShowRedDiagsWithHeatmap";
        public const string RkShowGreenDiags = "RkShowGreenDiags";
        public const string RkShowBlueDiags = "RkShowBlueDiags";
        public const string RkTool = "RkTool";
        public const string RkViewProcessingError = "RkViewProcessingError";
        public const string RkViewPostProcessingError = "RkViewPostProcessingError";
        /// <summary>
        /// The Result keys split by the Red, Green and Blue words that follow RkResult, after the
        /// shared Tool, Type and View entries, and each colour set keeps its own field names.
        /// </summary>
        public const string RkResultTool = "RkResultTool";
        public const string RkResultType = "RkResultType";
        public const string RkResultView = "RkResultView";
        public const string RkResultRedMode = "RkResultRedMode";
        public const string RkResultRedThreshold = "RkResultRedThreshold";
        public const string RkResultRedScore = "RkResultRedScore";
        public const string RkResultRedFilteredScore = "RkResultRedFilteredScore";
        public const string RkResultRedUncertainty = "RkResultRedUncertainty";
        public const string RkResultRedScoresClass = "RkResultRedScoresClass";
        public const string RkResultRedScoresScore = "RkResultRedScoresScore";
        public const string RkResultRedLabelQuality = "RkResultRedLabelQuality";
        public const string RkResultRedCheckedLabelQuality = "RkResultRedCheckedLabelQuality";
        /// <summary>
        /// The four RkResultRedCheckedLabelQuality keys with X, Y, Width and Height suffixes extend
        /// the plain CheckedLabelQuality key above them.
        /// </summary>
        public const string RkResultRedCheckedLabelQualityX = "RkResultRedCheckedLabelQualityX";
        public const string RkResultRedCheckedLabelQualityY = "RkResultRedCheckedLabelQualityY";
        public const string RkResultRedCheckedLabelQualityWidth = "RkResultRedCheckedLabelQualityWidth";
        public const string RkResultRedCheckedLabelQualityHeight = "RkResultRedCheckedLabelQualityHeight";
        /// <summary>
        /// Green keys use Tags and BestTag prefixes with matching Name, Color and Score suffixes,
        /// so the BestTag and Tags triples line up member for member.
        /// </summary>
        public const string RkResultGreenThreshold = "RkResultGreenThreshold";
        public const string RkResultGreenUncertainty = "RkResultGreenUncertainty";
        public const string RkResultGreenExclusive = "RkResultGreenExclusive";
        public const string RkResultGreenBestTag = "RkResultGreenBestTag";
        public const string RkResultGreenBestTagName = "RkResultGreenBestTagName";
        public const string RkResultGreenBestTagColor = "RkResultGreenBestTagColor";
        public const string RkResultGreenBestTagScore = "RkResultGreenBestTagScore";
        public const string RkResultGreenTagsName = "RkResultGreenTagsName";
        public const string RkResultGreenTagsColor = "RkResultGreenTagsColor";
        public const string RkResultGreenTagsScore = "RkResultGreenTagsScore";
        public const string RkResultGreenLabelQuality = "RkResultGreenLabelQuality";
        public const string RkResultGreenSimilarityReference = "RkResultGreenSimilarityReference";
        public const string RkResultGreenUnknown = "RkResultGreenUnknown";
        public const string RkResultGreenLabeledTagsNames = "RkResultGreenLabeledTagsNames";
        /// <summary>
        /// Blue keys split into Match entries with ModelName, Score, String, X and Y, and Feature
        /// entries with Name, Score, X, Y, Width and Height.
        /// </summary>
        public const string RkResultBlueMatches = "RkResultBlueMatches";
        public const string RkResultBlueFeatures = "RkResultBlueFeatures";
        public const string RkResultBlueLabeled = "RkResultBlueLabeled";
        public const string RkResultBlueMatchModelName = "RkResultBlueMatchModelName";
        public const string RkResultBlueMatchScore = "RkResultBlueMatchScore";
        public const string RkResultBlueMatchString = "RkResultBlueMatchString";
        public const string RkResultBlueMatchX = "RkResultBlueMatchX";
        public const string RkResultBlueMatchY = "RkResultBlueMatchY";
        public const string RkResultBlueFeatureName = "RkResultBlueFeatureName";
        public const string RkResultBlueFeatureScore = "RkResultBlueFeatureScore";
        public const string RkResultBlueFeatureX = "RkResultBlueFeatureX";
        public const string RkResultBlueFeatureY = "RkResultBlueFeatureY";
        public const string RkResultBlueFeatureWidth = "RkResultBlueFeatureWidth";
        public const string RkResultBlueFeatureHeight = "RkResultBlueFeatureHeight";

        /// <summary>
        /// Each key from here to the end has Tip right after the Rk prefix; most of them match a
        /// key in the main group, such as RkTipFileName for RkFileName and RkTipResultView for
        /// RkResultView.
        /// </summary>
        public const string RkTipFileName = "RkTipFileName";
        public const string RkTipState = "RkTipState";
        /// <summary>
        /// These two mode-switch keys and RkTipAdvancedFileNameBuffer below have no counterpart
        /// without Tip in the main group, so a lookup that strips the Tip part from a name would
        /// find nothing for these three.
        /// </summary>
        public const string RkTipSwitchToAdvancedMode = "RkTipSwitchToAdvancedMode";
        public const string RkTipSwitchToSimpleMode = "RkTipSwitchToSimpleMode";
        public const string RkTipSimpleSelect = "RkTipSimpleSelect";
        public const string RkTipSimpleClose = "RkTipSimpleClose";
        public const string RkTipAdvancedBrowse = "RkTipAdvancedBrowse";
        public const string RkTipAdvancedFileNameBuffer = "RkTipAdvancedFileNameBuffer";
        public const string RkTipAdvancedApply = "RkTipAdvancedApply";
        public const string RkTipAdvancedOpen = "RkTipAdvancedOpen";
        public const string RkTipAdvancedClose = "RkTipAdvancedClose";
        public const string RkTipSelectedStreamName = "RkTipSelectedStreamName";
        public const string RkTipResults = "RkTipResults";
        public const string RkTipShowRedScoreMaps = "RkTipShowRedScoreMaps";
        public const string RkTipDiagnostics = "RkTipDiagnostics";
        public const string RkTipShowInputImage = "RkTipShowInputImage";
        public const string RkTipShowInputImageWithoutCopy = "RkTipShowInputImageWithoutCopy";
        public const string RkTipShowInputImageWithCopy = "RkTipShowInputImageWithCopy";
        public const string RkTipShowInputImageNone = "RkTipShowInputImageNone";
        public const string RkTipShowRedDiags = "RkTipShowRedDiags";
        public const string RkTipShowRedDiagsWithHeatmap = "RkTipShowRedDiagsWithHeatmap";
        public const string RkTipShowGreenDiags = "RkTipShowGreenDiags";
        public const string RkTipShowBlueDiags = "RkTipShowBlueDiags";
        /// <summary>
        /// Of the many RkResult keys, only RkResultTool and RkResultView have Tip counterparts, and
        /// this pair ends the class.
        /// </summary>
        public const string RkTipResultTool = "RkTipResultTool";
        public const string RkTipResultView = "RkTipResultView";
    }
}
