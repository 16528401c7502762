/*
 * Declares a flat set of string constants where every value is spelled exactly like its field
 * name, so a key's text can be read straight off the identifier. Many keys come in pairs: a label
 * key and a matching key ending in Tip. The names group them by screen areas: settings, reference
 * points, region, graphics, and map-computation parameters. There is no state and there are no
 * methods, so nothing here depends on call order.
 */
namespace Cognex.VisionPro.PixelMap.Implementation.Resources
{
	/// <summary>
	/// The class holds only const fields, so callers read them through the type name and never need
	/// an instance. C# copies const values into every assembly that references them at compile
	/// time. Changing a value here therefore needs those assemblies rebuilt, or they keep using the
	/// old text.
	/// </summary>
	public class CogPixelMapControlsResourceKeys
	{
		public const string RkHelpFile = "RkHelpFile";

		public const string RkBrowsigatorCogPixelMapEditV2 = "RkBrowsigatorCogPixelMapEditV2";

		/// <summary>
		/// The three point-editing keys (add, insert, remove) have no Tip partners, unlike most
		/// keys that follow.
		/// </summary>
		public const string RkAddPoint = "RkAddPoint";

		public const string RkInsertPoint = "RkInsertPoint";

		public const string RkRemovePoint = "RkRemovePoint";

		public const string RkSettingsTab = "RkSettingsTab";

		/// <summary>
		/// Output depth, scale, offset and inverted each use the label-then-Tip pattern, with the
		/// Tip key directly after its label.
		/// </summary>
		public const string RkSettingsTabOutputDepth = "RkSettingsTabOutputDepth";

		public const string RkSettingsTabOutputDepthTip = "RkSettingsTabOutputDepthTip";

		public const string RkSettingsTabOutputScale = "RkSettingsTabOutputScale";

		public const string RkSettingsTabOutputScaleTip = "RkSettingsTabOutputScaleTip";

		public const string RkSettingsTabOutputOffset = "RkSettingsTabOutputOffset";

		public const string RkSettingsTabOutputOffsetTip = "RkSettingsTabOutputOffsetTip";

		public const string RkSettingsTabOutputInverted = "RkSettingsTabOutputInverted";

		public const string RkSettingsTabOutputInvertedTip = "RkSettingsTabOutputInvertedTip";

		public const string RkSettingsTabGroupPredefined = "RkSettingsTabGroupPredefined";

		public const string RkSettingsTabGroupPredefinedTip = "RkSettingsTabGroupPredefinedTip";

		/// <summary>
		/// Linear and Quantized each carry three keys: a label, a Tip, and a ButtonTip.
		/// LogarithmicHistogram below has only the label and Tip, with no ButtonTip.
		/// </summary>
		public const string RkSettingsTabLinear = "RkSettingsTabLinear";

		public const string RkSettingsTabLinearTip = "RkSettingsTabLinearTip";

		public const string RkSettingsTabLinearButtonTip = "RkSettingsTabLinearButtonTip";

		public const string RkSettingsTabQuantized = "RkSettingsTabQuantized";

		public const string RkSettingsTabQuantizedTip = "RkSettingsTabQuantizedTip";

		public const string RkSettingsTabQuantizedButtonTip = "RkSettingsTabQuantizedButtonTip";

		public const string RkSettingsTabLogarithmicHistogram = "RkSettingsTabLogarithmicHistogram";

		public const string RkSettingsTabLogarithmicHistogramTip = "RkSettingsTabLogarithmicHistogramTip";

		/// <summary>
		/// The Grey base key is followed by numbered variants running from 8 to 16 in steps of two.
		/// None of these keys has a Tip partner.
		/// </summary>
		public const string RkSettingsTabGrey = "RkSettingsTabGrey";

		public const string RkSettingsTabGrey8 = "RkSettingsTabGrey8";

		public const string RkSettingsTabGrey10 = "RkSettingsTabGrey10";

		public const string RkSettingsTabGrey12 = "RkSettingsTabGrey12";

		public const string RkSettingsTabGrey14 = "RkSettingsTabGrey14";

		public const string RkSettingsTabGrey16 = "RkSettingsTabGrey16";

		public const string RkReferencePointsTab = "RkReferencePointsTab";

		/// <summary>
		/// The header keys break the interleaved pattern. All five labels come first, then the five
		/// Tip keys in the same order: Points, InputRel, InputAbs, OutputRel, OutputAbs.
		/// </summary>
		public const string RkHeaderPoints = "RkHeaderPoints";

		public const string RkHeaderInputRel = "RkHeaderInputRel";

		public const string RkHeaderInputAbs = "RkHeaderInputAbs";

		public const string RkHeaderOutputRel = "RkHeaderOutputRel";

		public const string RkHeaderOutputAbs = "RkHeaderOutputAbs";

		public const string RkHeaderPointsTip = "RkHeaderPointsTip";

		public const string RkHeaderInputRelTip = "RkHeaderInputRelTip";

		public const string RkHeaderInputAbsTip = "RkHeaderInputAbsTip";

		public const string RkHeaderOutputRelTip = "RkHeaderOutputRelTip";

		public const string RkHeaderOutputAbsTip = "RkHeaderOutputAbsTip";

		/// <summary>
		/// The region tab label has no Tip of its own. Its only Tip key belongs to the region edit
		/// entry on the next key.
		/// </summary>
		public const string RkRegionTab = "RkRegionTab";

		public const string RkRegionTabRegionEditTip = "RkRegionTabRegionEditTip";

		public const string RkGraphicsTab = "RkGraphicsTab";

		public const string RkGraphicsTabInputs = "RkGraphicsTabInputs";

		public const string RkGraphicsTabInputsTip = "RkGraphicsTabInputsTip";

		public const string RkGraphicsTabDiagnostics = "RkGraphicsTabDiagnostics";

		public const string RkGraphicsTabDiagnosticsTip = "RkGraphicsTabDiagnosticsTip";

		public const string RkGraphicsTabInputsHistogram = "RkGraphicsTabInputsHistogram";

		public const string RkGraphicsTabInputsHistogramTip = "RkGraphicsTabInputsHistogramTip";

		public const string RkGraphicsTabInputsFinal = "RkGraphicsTabInputsFinal";

		public const string RkGraphicsTabInputsFinalTip = "RkGraphicsTabInputsFinalTip";

		public const string RkGraphicsTabInputsRaw = "RkGraphicsTabInputsRaw";

		public const string RkGraphicsTabInputsRawTip = "RkGraphicsTabInputsRawTip";

		public const string RkGraphicsTabInputsPoints = "RkGraphicsTabInputsPoints";

		public const string RkGraphicsTabInputsPointsTip = "RkGraphicsTabInputsPointsTip";

		public const string RkGraphicsTabInputsAxes = "RkGraphicsTabInputsAxes";

		public const string RkGraphicsTabInputsAxesTip = "RkGraphicsTabInputsAxesTip";

		/// <summary>
		/// One input-image key and three alternatives (without copy, with copy, none) follow, each
		/// paired with its own Tip key.
		/// </summary>
		public const string RkGraphicsTabInputImage = "RkGraphicsTabInputImage";

		public const string RkGraphicsTabInputImageTip = "RkGraphicsTabInputImageTip";

		public const string RkGraphicsTabInputImageWithoutCopy = "RkGraphicsTabInputImageWithoutCopy";

		public const string RkGraphicsTabInputImageWithoutCopyTip = "RkGraphicsTabInputImageWithoutCopyTip";

		public const string RkGraphicsTabInputImageWithCopy = "RkGraphicsTabInputImageWithCopy";

		public const string RkGraphicsTabInputImageWithCopyTip = "RkGraphicsTabInputImageWithCopyTip";

		public const string RkGraphicsTabInputImageNone = "RkGraphicsTabInputImageNone";

		public const string RkGraphicsTabInputImageNoneTip = "RkGraphicsTabInputImageNoneTip";

		public const string RkGraphicsTabRegion = "RkGraphicsTabRegion";

		public const string RkGraphicsTabRegionTip = "RkGraphicsTabRegionTip";

		/// <summary>
		/// This read-only key stands alone, with no Tip partner.
		/// </summary>
		public const string RkReferencePointsReadOnly = "RkReferencePointsReadOnly";

		public const string RkAutoCompute = "RkAutoCompute";

		public const string RkAutoComputeTip = "RkAutoComputeTip";

		public const string RkDefaultMissingPixel = "RkDefaultMissingPixel";

		public const string RkDefaultMissingPixelTip = "RkDefaultMissingPixelTip";

		/// <summary>
		/// This Tip key has no matching label key, unlike the DefaultMissingPixel pair just above
		/// it.
		/// </summary>
		public const string RkMissingPixelTip = "RkMissingPixelTip";

		public const string RkComputeMap = "RkComputeMap";

		public const string RkComputeMapTip = "RkComputeMapTip";

		/// <summary>
		/// AdvancedTip has no label partner, and ComputeMapParams has no Tip partner. Both are
		/// unpaired, in opposite ways.
		/// </summary>
		public const string RkAdvancedTip = "RkAdvancedTip";

		public const string RkComputeMapParams = "RkComputeMapParams";

		public const string RkHistogramParams = "RkHistogramParams";

		public const string RkHistogramParamsTip = "RkHistogramParamsTip";

		public const string RkInputParams = "RkInputParams";

		public const string RkInputParamsTip = "RkInputParamsTip";

		public const string RkOutputParams = "RkOutputParams";

		public const string RkOutputParamsTip = "RkOutputParamsTip";

		public const string RkAlgorithm = "RkAlgorithm";

		public const string RkAlgorithmTip = "RkAlgorithmTip";

		/// <summary>
		/// Tail fraction, standard-deviation multiplier and pad fraction each come as a Low and a
		/// High variant. Each variant has its own label and Tip, giving four keys per quantity.
		/// </summary>
		public const string RkLowTailFraction = "RkLowTailFraction";

		public const string RkLowTailFractionTip = "RkLowTailFractionTip";

		public const string RkHighTailFraction = "RkHighTailFraction";

		public const string RkHighTailFractionTip = "RkHighTailFractionTip";

		public const string RkLowStdDevMult = "RkLowStdDevMult";

		public const string RkLowStdDevMultTip = "RkLowStdDevMultTip";

		public const string RkHighStdDevMult = "RkHighStdDevMult";

		public const string RkHighStdDevMultTip = "RkHighStdDevMultTip";

		public const string RkLowPadFraction = "RkLowPadFraction";

		public const string RkLowPadFractionTip = "RkLowPadFractionTip";

		public const string RkHighPadFraction = "RkHighPadFraction";

		public const string RkHighPadFractionTip = "RkHighPadFractionTip";

		public const string RkOutputRange = "RkOutputRange";

		public const string RkOutputRangeTip = "RkOutputRangeTip";

		/// <summary>
		/// Output1Fraction and Output2Fraction follow the same label-then-Tip pairing as the keys
		/// above them.
		/// </summary>
		public const string RkOutput1Fraction = "RkOutput1Fraction";

		public const string RkOutput1FractionTip = "RkOutput1FractionTip";

		public const string RkOutput2Fraction = "RkOutput2Fraction";

		public const string RkOutput2FractionTip = "RkOutput2FractionTip";

		public const string RkShowHistogramStatistics = "RkShowHistogramStatistics";

		public const string RkShowHistogramStatisticsTip = "RkShowHistogramStatisticsTip";

		/// <summary>
		/// BadImageType is another unpaired key with no Tip.
		/// </summary>
		public const string RkBadImageType = "RkBadImageType";

		public const string RkMaxRangeMultiplier = "RkMaxRangeMultiplier";

		public const string RkMaxRangeMultiplierTip = "RkMaxRangeMultiplierTip";

		/// <summary>
		/// The last pair follows the usual label-then-Tip order. A new key added here should keep
		/// its value identical to its field name so the naming rule still holds.
		/// </summary>
		public const string RkOnlyUseRegionToComputeRefPoints = "RkOnlyUseRegionToComputeRefPoints";

		public const string RkOnlyUseRegionToComputeRefPointsTip = "RkOnlyUseRegionToComputeRefPointsTip";
	}
}
