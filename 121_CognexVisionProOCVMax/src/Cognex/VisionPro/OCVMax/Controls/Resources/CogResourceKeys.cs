/*
 * Holds string keys for the OCVMax control resources, each value spelled exactly like its own
 * identifier. Callers write CogResourceKeys.RkX instead of typing the literal, so a misspelled key
 * name fails at compile time rather than at lookup. Because the fields are const, their values are
 * copied into each referencing assembly when it is compiled, so changing a literal only takes
 * effect in those assemblies once they are rebuilt. The class has no state, and every member is
 * reached through the type name.
 */
namespace Cognex.VisionPro.OCVMax.Controls.Resources 
{
	/// <summary>
	/// Resource keys used for the controls
	/// </summary>
	public class CogResourceKeys
	{
		/// <summary>
		/// Const fields belong to the type, not to an instance, so an object made with this
		/// constructor exposes nothing extra.
		/// </summary>
		public CogResourceKeys() {}

		/// <summary>
		/// The string literal, not the field name, is what any lookup receives, so renaming a field
		/// leaves lookups unchanged while editing a literal changes the key itself.
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";
		public const string RkBrowsigatorCogOCVMaxEdit = "RkBrowsigatorCogOCVMaxEdit";

		/// <summary>
		/// The value of each key is only an identifier. The message text it stands for is not held
		/// in this class.
		/// </summary>
		public const string RkErrorSettingRunParamsArg	= "RkErrorSettingRunParamsArg";
		public const string RkSetupFailure = "RkSetupFailure";
		public const string RkNotPreparePatternStructure = "RkNotPreparePatternStructure";

		/// <summary>
		/// RkUntrain and RkTrain are separate keys, so the two actions can carry different text.
		/// </summary>
		public const string RkUntrain					= "RkUntrain";
		public const string RkTrain						= "RkTrain";

		public const string RkErrorReadingText			= "RkErrorReadingText";
		/// <summary>
		/// RkChar through RkNoneÂ are plain constants with no ordering or grouping that the code
		/// relies on, so inserting or reordering them affects nothing but readability.
		/// </summary>
		public const string RkChar						= "RkChar";
		public const string RkOK						= "RkOK";
		public const string RkStatus					= "RkStatus";
		public const string RkScore						= "RkScore";
		public const string RkConfusedWidth				= "RkConfusedWidth";
		public const string RkConfusionScore			= "RkConfusionScore";
		public const string RkDiagnostics				= "RkDiagnostics";
		public const string RkTimedOut					= "RkTimedOut";
		public const string RkVerified					= "RkVerified";
		public const string RkFailed					= "RkFailed";
		public const string RkNoMatchFound				= "RkNoMatchFound";
		public const string RkNone						= "RkNone";

		/// <summary>
		/// RkSelectFontFile, RkSingleFontFile and RkSelectedFontFile (declared further down) are
		/// three distinct keys despite their similar names.
		/// </summary>
		public const string RkFontFiles					= "RkFontFiles";
		public const string RkAllFiles					= "RkAllFiles";
		public const string RkSelectFontFile			= "RkSelectFontFile";
		public const string RkCouldNotFetchFont			= "RkCouldNotFetchFont";
		public const string RkSingleFontFile			= "RkSingleFontFile";

		/// <summary>
		/// Each training-failure key is independent of RkTrain and RkTrainingFailure, so a specific
		/// message and the general one can differ.
		/// </summary>
		public const string RkCannotTrainInputImageIsNull	= "RkCannotTrainInputImageIsNull";
		public const string RkTrainingFailure				= "RkTrainingFailure";
		public const string RkCannotTrainNoTextPatternIsDefined = "RkCannotTrainNoTextPatternIsDefined";
		public const string RkCannotTrainAlphabetListIsEmpty	= "RkCannotTrainAlphabetListIsEmpty";
		public const string RkUntrainingFailure				= "RkUntrainingFailure";

		/// <summary>
		/// The message key RkCannotAdjustPositionMustLoadFontFirst is separate from the two labels
		/// that follow, so all three are keyed independently.
		/// </summary>
		public const string RkCannotAdjustPositionMustLoadFontFirst	= "RkCannotAdjustPositionMustLoadFontFirst";
		public const string RkAdjustPosition			= "RkAdjustPosition";
		public const string RkLockPosition				= "RkLockPosition";

		public const string RkFont						= "RkFont";
		public const string RkText						= "RkText";
		public const string RkTuneAfterTrain			= "RkTuneAfterTrain";
		public const string RkNoiseLevel				= "RkNoiseLevel";
		public const string RkLow						= "RkLow";
		public const string RkHigh						= "RkHigh";
		public const string RkExtreme					= "RkExtreme";

		public const string RkRenderingParameters		= "RkRenderingParameters";
		/// <summary>
		/// X and Y variants are separate keys here and in the spacing entries below, so each axis
		/// can have its own text.
		/// </summary>
		public const string RkSpotSpacingScaleX			= "RkSpotSpacingScaleX";
		public const string RkSpotSpacingScaleY			= "RkSpotSpacingScaleY";
		public const string RkSpotSizeScale				= "RkSpotSizeScale";
		public const string RkAddedStrokeWidth			= "RkAddedStrokeWidth";
		public const string RkAddedCharSpacingX			= "RkAddedCharSpacingX";
		public const string RkAddedCharSpacingY			= "RkAddedCharSpacingY";

		public const string RkStringAndPosition			= "RkStringAndPosition";
		public const string RkImageParams				= "RkImageParams";
		public const string RkAdditionalSearchParameters= "RkAdditionalSearchParameters";
		/// <summary>
		/// RkScaleX, RkScaleUniform and RkScaleY are distinct keys even though RkScaleY is declared
		/// several lines later.
		/// </summary>
		public const string RkScaleX					= "RkScaleX";
		public const string RkScaleUniform				= "RkScaleUniform";
		public const string RkRange						= "RkRange";
		public const string RkNominal					= "RkNominal";
		public const string RkTo						= "RkTo";
		public const string RkAngleDeg					= "RkAngleDeg";
		public const string RkShearDeg					= "RkShearDeg";
		public const string RkScaleY					= "RkScaleY";
		public const string RkSearchMode				= "RkSearchMode";
		public const string RkWholeImage				= "RkWholeImage";
		public const string RkRegion					= "RkRegion";
		public const string RkYShift					= "RkYShift";
		public const string RkXShift					= "RkXShift";
		public const string RkPositionShift				= "RkPositionShift";
		/// <summary>
		/// RkAcceptThresholdLabel, declared below, holds a different value from this key, so the
		/// two can map to different text.
		/// </summary>
		public const string RkAcceptThreshold			= "RkAcceptThreshold";
		public const string RkCharacterParams			= "RkCharacterParams";
		public const string RkConfusion					= "RkConfusion";
		public const string RkConfidenceThreshold		= "RkConfidenceThreshold";
		public const string RkConfusionThreshold		= "RkConfusionThreshold";
		public const string RkSearchParameters			= "RkSearchParameters";
		public const string RkAcceptThresholdLabel		= "RkAcceptThresholdLabel";

		/// <summary>
		/// Like every other key, these advanced-parameter values equal their field names, which
		/// makes a key found in a resource table easy to trace back to its constant.
		/// </summary>
		public const string RkAdvancedParams			= "RkAdvancedParams";
		public const string RkTimeoutEnabled			= "RkTimeoutEnabled";
		public const string RkEarlyAcceptThreshold		= "RkEarlyAcceptThreshold";
		public const string RkEarlyFailThreshold		= "RkEarlyFailThreshold";
		public const string RkContrastThreshold			= "RkContrastThreshold";
		public const string RkXYOverlap					= "RkXYOverlap";
		public const string RkTimeoutMs					= "RkTimeoutMs";

		public const string RkResults					= "RkResults";
		public const string RkCharacterResults			= "RkCharacterResults";
		public const string RkOverallResults			= "RkOverallResults";
		/// <summary>
		/// These label keys differ from RkDiagnostics, RkScore and RkStatus declared earlier, so
		/// each pair can resolve to separate text.
		/// </summary>
		public const string RkDiagnosticsLabel			= "RkDiagnosticsLabel";
		public const string RkScoreLabel				= "RkScoreLabel";
		public const string RkStatusLabel				= "RkStatusLabel";

		public const string RkBrowse					= "RkBrowse";
		public const string RkClear						= "RkClear";

		public const string RkUpper						= "RkUpper";
		public const string RkLower						= "RkLower";
		public const string RkNumbers					= "RkNumbers";
		public const string RkAll						= "RkAll";

		/// <summary>
		/// RkLightOnDark and RkDarkOnLight differ only in word order, so editing either literal
		/// must keep the two values distinct.
		/// </summary>
		public const string RkPolarity					= "RkPolarity";
		public const string RkLightOnDark				= "RkLightOnDark";
		public const string RkDarkOnLight				= "RkDarkOnLight";

		public const string RkSelectedFontFile			= "RkSelectedFontFile";
		public const string RkSelectedFont				= "RkSelectedFont";
		public const string RkSelectedAlphabet			= "RkSelectedAlphabet";

		public const string RkRegistrationMode			= "RkRegistrationMode";
		public const string RkCleanPrint				= "RkCleanPrint";
		public const string RkTimeoutUnits				= "RkTimeoutUnits";

		public const string RkErrorSettingPatternText	= "RkErrorSettingPatternText";
		public const string RkWildcards					= "RkWildcards";

		public const string RkPositionSelection			= "RkPositionSelection";
		public const string RkSelectedPosition			= "RkSelectedPosition";

		/// <summary>
		/// RkVerify, RkNormal, RkAlways and RkIgnore are four unrelated constants; nothing in this
		/// class links them as a set.
		/// </summary>
		public const string RkVerify					= "RkVerify";
		public const string RkNormal					= "RkNormal";
		public const string RkAlways					= "RkAlways";
		public const string RkIgnore					= "RkIgnore";

		public const string RkKeySelection				= "RkKeySelection";
		public const string RkActions					= "RkActions";
		public const string RkAllPositions				= "RkAllPositions";
		public const string RkSelectedKeys				= "RkSelectedKeys";
		public const string RkAdd						= "RkAdd";
		public const string RkDelete					= "RkDelete";

		public const string RkVerification				= "RkVerification";
		public const string RkStartPoseSearch			= "RkStartPoseSearch";
		public const string RkImageSearch				= "RkImageSearch";
		public const string RkKeySearch					= "RkKeySearch";
		/// <summary>
		/// Every value in the class is unique, so no two fields share a key; a new constant should
		/// keep that property.
		/// </summary>
		public const string RkSetIndividually			= "RkSetIndividually";
	}
}
