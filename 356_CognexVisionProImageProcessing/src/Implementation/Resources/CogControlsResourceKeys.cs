/*
 * Declares string constants whose values each repeat their own identifier exactly, grouped into
 * runs by a shared name prefix. The class holds no state and no methods, so other code only ever
 * reads these values. Because every member is const, the C# compiler copies each string into any
 * assembly that reads it, so a changed value reaches other assemblies only after they are rebuilt.
 * Any code that uses a value as a key depends on that exact text, letter case included, and not on
 * the identifier.
 */
namespace Cognex.VisionPro.ImageProcessing.Implementation.Resources
{
	/// <summary>
	/// An ordinary public class, not a static one, so it can be instantiated, but an instance gains
	/// nothing: C# lets const members be read only through the type name, never through an
	/// instance, and there are no instance members at all.
	/// </summary>
	public class CogControlsResourceKeys
	{
		/// <summary>
		/// Each value below is a copy of its identifier, so the compiler's rule that identifiers in
		/// one class are unique also makes every value here distinct. Renaming an identifier
		/// without editing its string leaves the key unchanged. Editing the string changes the key
		/// that every caller passes.
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";

		/// <summary>
		/// Entries with the RkBrowsigator prefix mark where a run of related names begins; the run
		/// after this one shares the RkImageConv prefix and continues until the next RkBrowsigator
		/// entry.
		/// </summary>
		public const string RkBrowsigatorCogImageConvEditV2 = "RkBrowsigatorCogImageConvEditV2";

		public const string RkImageConvRunParams = "RkImageConvRunParams";

		public const string RkImageConvRegion = "RkImageConvRegion";

		/// <summary>
		/// Many keys come in pairs where the second adds the suffix Tip to the first, as here. The
		/// suffix is plain text within the value, so a matching entry must carry the full suffixed
		/// string.
		/// </summary>
		public const string RkImageConvRegionTip = "RkImageConvRegionTip";

		public const string RkImageConvRegionShape = "RkImageConvRegionShape";

		public const string RkImageConvRunMode = "RkImageConvRunMode";

		public const string RkImageConvRunModeTip = "RkImageConvRunModeTip";

		/// <summary>
		/// Reset-button keys follow the same pairing, a base key and a Tip key. The weight and
		/// scale keys after them are spelled out once per colour: blue, green, red.
		/// </summary>
		public const string RkImageConvWghtRstBtn = "RkImageConvWghtRstBtn";

		public const string RkImageConvWghtRstBtnTip = "RkImageConvWghtRstBtnTip";

		public const string RkImageConvBlueWghtLbl = "RkImageConvBlueWghtLbl";

		public const string RkImageConvBlueWghtLblTip = "RkImageConvBlueWghtLblTip";

		public const string RkImageConvGreenWghtLbl = "RkImageConvGreenWghtLbl";

		public const string RkImageConvGreenWghtLblTip = "RkImageConvGreenWghtLblTip";

		public const string RkImageConvRedWghtLbl = "RkImageConvRedWghtLbl";

		public const string RkImageConvRedWghtLblTip = "RkImageConvRedWghtLblTip";

		public const string RkImageConvScaleRstBtn = "RkImageConvScaleRstBtn";

		public const string RkImageConvScaleRstBtnTip = "RkImageConvScaleRstBtnTip";

		public const string RkImageConvBlueScale = "RkImageConvBlueScale";

		public const string RkImageConvBlueScaleTip = "RkImageConvBlueScaleTip";

		public const string RkImageConvGreenScale = "RkImageConvGreenScale";

		public const string RkImageConvGreenScaleTip = "RkImageConvGreenScaleTip";

		/// <summary>
		/// Unlike the blue and green scale entries above, the red scale entries have no Tip member;
		/// the companion of RkImageConvRedScale adds UpDwn instead, so it is a separate string.
		/// </summary>
		public const string RkImageConvRedScaleUpDwn = "RkImageConvRedScaleUpDwn";

		public const string RkImageConvRedScale = "RkImageConvRedScale";

		public const string RkImageConvSharePix = "RkImageConvSharePix";

		public const string RkImageConvSharePixTip = "RkImageConvSharePixTip";

		/// <summary>
		/// The run from here to RkImageConvIntensityFromWeightedRGB has no Tip companions; each is
		/// a single key.
		/// </summary>
		public const string RkImageConvNonRegion = "RkImageConvNonRegion";

		public const string RkImageConvHSI = "RkImageConvHSI";

		public const string RkImageConvHSIFromBayer = "RkImageConvHSIFromBayer";

		public const string RkImageConvIntensity = "RkImageConvIntensity";

		public const string RkImageConvIntensityFromBayer = "RkImageConvIntensityFromBayer";

		/// <summary>
		/// Plane keys are numbered 0 through 2 in their names; there is no Plane3 in this class.
		/// </summary>
		public const string RkImageConvPlane0 = "RkImageConvPlane0";

		public const string RkImageConvPlane1 = "RkImageConvPlane1";

		public const string RkImageConvPlane2 = "RkImageConvPlane2";

		public const string RkImageConvRGB = "RkImageConvRGB";

		public const string RkImageConvRGBFromBayer = "RkImageConvRGBFromBayer";

		public const string RkImageConvIntensityFromWeightedRGB = "RkImageConvIntensityFromWeightedRGB";

		/// <summary>
		/// This Bayer type key is paired with a Tip key, like the region and run mode keys earlier
		/// in the run.
		/// </summary>
		public const string RkImageConvBayerType = "RkImageConvBayerType";

		public const string RkImageConvBayerTypeTip = "RkImageConvBayerTypeTip";

		/// <summary>
		/// Starts another prefixed run. The keys right after it carry only Rk and a number, not the
		/// prefix of this entry, so a search by prefix does not find them.
		/// </summary>
		public const string RkBrowsigatorCogHistogramEditV2 = "RkBrowsigatorCogHistogramEditV2";

		/// <summary>
		/// A purely numbered key says nothing in its text beyond the number. Any descriptive rename
		/// must keep the string value as it is, or lookups stop matching. The numbers skip values,
		/// for example from 1003 to 1006, so the set cannot be produced by counting upward.
		/// </summary>
		public const string Rk1001 = "Rk1001";

		public const string Rk1002 = "Rk1002";

		public const string Rk1003 = "Rk1003";

		public const string Rk1006 = "Rk1006";

		public const string Rk1007 = "Rk1007";

		public const string Rk1010 = "Rk1010";

		public const string Rk1011 = "Rk1011";

		public const string Rk1012 = "Rk1012";

		public const string Rk1013 = "Rk1013";

		public const string Rk1014 = "Rk1014";

		public const string Rk1015 = "Rk1015";

		public const string Rk1016 = "Rk1016";

		public const string Rk1017 = "Rk1017";

		public const string Rk1018 = "Rk1018";

		/// <summary>
		/// The numbered run keeps skipping, here 1019 is absent, so code that builds these names
		/// from integers would form strings that no constant here holds.
		/// </summary>
		public const string Rk1020 = "Rk1020";

		public const string Rk1021 = "Rk1021";

		public const string Rk1022 = "Rk1022";

		public const string Rk1023 = "Rk1023";

		public const string Rk1024 = "Rk1024";

		public const string Rk1025 = "Rk1025";

		public const string Rk1026 = "Rk1026";

		public const string Rk1027 = "Rk1027";

		public const string Rk1028 = "Rk1028";

		public const string Rk1029 = "Rk1029";

		public const string Rk1033 = "Rk1033";

		public const string Rk1034 = "Rk1034";

		public const string Rk1035 = "Rk1035";

		public const string Rk1036 = "Rk1036";

		public const string Rk1037 = "Rk1037";

		public const string Rk1038 = "Rk1038";

		public const string Rk1040 = "Rk1040";

		public const string Rk1042 = "Rk1042";

		public const string Rk1043 = "Rk1043";

		public const string Rk1044 = "Rk1044";

		public const string Rk1045 = "Rk1045";

		public const string Rk1046 = "Rk1046";

		public const string Rk1047 = "Rk1047";

		public const string Rk1048 = "Rk1048";

		public const string Rk1049 = "Rk1049";

		public const string Rk1050 = "Rk1050";

		public const string Rk1051 = "Rk1051";

		public const string Rk1052 = "Rk1052";

		public const string Rk1053 = "Rk1053";

		public const string Rk1054 = "Rk1054";

		public const string Rk1055 = "Rk1055";

		public const string Rk1056 = "Rk1056";

		public const string Rk1057 = "Rk1057";

		/// <summary>
		/// The letter suffixes a, b and c make these three distinct strings. No plain Rk1060 is
		/// declared, so the bare number is not a key in this class.
		/// </summary>
		public const string Rk1060a = "Rk1060a";

		public const string Rk1060b = "Rk1060b";

		public const string Rk1060c = "Rk1060c";

		public const string Rk1061 = "Rk1061";

		public const string Rk1062 = "Rk1062";

		public const string Rk1070 = "Rk1070";

		/// <summary>
		/// The numbering jumps from 1070 to the 1232 range. The order of declarations has no effect
		/// on the values.
		/// </summary>
		public const string Rk1232 = "Rk1232";

		public const string Rk1233 = "Rk1233";

		public const string Rk1234 = "Rk1234";

		public const string Rk1235 = "Rk1235";

		public const string Rk1236 = "Rk1236";

		public const string Rk1237 = "Rk1237";

		/// <summary>
		/// Named histogram keys follow the numbered ones. Every mode key (Auto, Uniform,
		/// Compatibility) has a matching Tip key declared a few lines later rather than right after
		/// it.
		/// </summary>
		public const string RkHistogramBinMode = "RkHistogramBinMode";

		public const string RkHistogramBinModeAuto = "RkHistogramBinModeAuto";

		public const string RkHistogramBinModeUniform = "RkHistogramBinModeUniform";

		public const string RkHistogramBinModeCompatibility = "RkHistogramBinModeCompatibility";

		/// <summary>
		/// These Tip keys repeat the order of the mode keys above: the base bin mode first, then
		/// Auto, Uniform, Compatibility.
		/// </summary>
		public const string RkHistogramBinModeTip = "RkHistogramBinModeTip";

		public const string RkHistogramBinModeAutoTip = "RkHistogramBinModeAutoTip";

		public const string RkHistogramBinModeUniformTip = "RkHistogramBinModeUniformTip";

		public const string RkHistogramBinModeCompatibilityTip = "RkHistogramBinModeCompatibilityTip";

		/// <summary>
		/// Starts the largest run, whose names begin with RkIPOneImage. It mixes numbered keys with
		/// descriptive ones.
		/// </summary>
		public const string RkBrowsigatorCogIPOneImageEditV2 = "RkBrowsigatorCogIPOneImageEditV2";

		/// <summary>
		/// The RkIPOneImage numbers are separate from the plain Rk numbers above. RkIPOneImage1001
		/// and Rk1001 are different strings and do not collide.
		/// </summary>
		public const string RkIPOneImage1001 = "RkIPOneImage1001";

		public const string RkIPOneImage1006 = "RkIPOneImage1006";

		public const string RkIPOneImage1007 = "RkIPOneImage1007";

		public const string RkIPOneImage1008 = "RkIPOneImage1008";

		public const string RkIPOneImage1012 = "RkIPOneImage1012";

		public const string RkIPOneImage1017 = "RkIPOneImage1017";

		public const string RkIPOneImage1019 = "RkIPOneImage1019";

		public const string RkIPOneImage1020 = "RkIPOneImage1020";

		public const string RkIPOneImage1021 = "RkIPOneImage1021";

		public const string RkIPOneImage1022 = "RkIPOneImage1022";

		public const string RkIPOneImage1023 = "RkIPOneImage1023";

		public const string RkIPOneImage1301 = "RkIPOneImage1301";

		public const string RkIPOneImage1303 = "RkIPOneImage1303";

		public const string RkIPOneImage1305 = "RkIPOneImage1305";

		public const string RkIPOneImage1306 = "RkIPOneImage1306";

		public const string RkIPOneImage1307 = "RkIPOneImage1307";

		/// <summary>
		/// Declaration order is not numeric order: 1004 and 1011 appear after 1307. Moving a const
		/// line within the class changes no value.
		/// </summary>
		public const string RkIPOneImage1004 = "RkIPOneImage1004";

		public const string RkIPOneImage1011 = "RkIPOneImage1011";

		/// <summary>
		/// A descriptive key sits inside the numbered sequence. It is only a position in the source
		/// and does not affect the numbered keys around it.
		/// </summary>
		public const string RkIPOneImageDeleteSelectedOperator = "RkIPOneImageDeleteSelectedOperator";

		public const string RkIPOneImage1032 = "RkIPOneImage1032";

		public const string RkIPOneImage1033 = "RkIPOneImage1033";

		public const string RkIPOneImage1034 = "RkIPOneImage1034";

		public const string RkIPOneImage1035 = "RkIPOneImage1035";

		public const string RkIPOneImage1036 = "RkIPOneImage1036";

		public const string RkIPOneImage1037 = "RkIPOneImage1037";

		public const string RkIPOneImage1038 = "RkIPOneImage1038";

		public const string RkIPOneImage1039 = "RkIPOneImage1039";

		public const string RkIPOneImage1041 = "RkIPOneImage1041";

		public const string RkIPOneImage1042 = "RkIPOneImage1042";

		public const string RkIPOneImage1043 = "RkIPOneImage1043";

		public const string RkIPOneImage1052 = "RkIPOneImage1052";

		public const string RkIPOneImage1061 = "RkIPOneImage1061";

		public const string RkIPOneImage1062 = "RkIPOneImage1062";

		public const string RkIPOneImage1063 = "RkIPOneImage1063";

		public const string RkIPOneImage1064 = "RkIPOneImage1064";

		public const string RkIPOneImage1065 = "RkIPOneImage1065";

		public const string RkIPOneImage1066 = "RkIPOneImage1066";

		public const string RkIPOneImage1067 = "RkIPOneImage1067";

		public const string RkIPOneImage1068 = "RkIPOneImage1068";

		public const string RkIPOneImage1069 = "RkIPOneImage1069";

		public const string RkIPOneImage1071 = "RkIPOneImage1071";

		public const string RkIPOneImage1072 = "RkIPOneImage1072";

		public const string RkIPOneImage1073 = "RkIPOneImage1073";

		public const string RkIPOneImage1074 = "RkIPOneImage1074";

		public const string RkIPOneImage1075 = "RkIPOneImage1075";

		public const string RkIPOneImage1076 = "RkIPOneImage1076";

		public const string RkIPOneImage1077 = "RkIPOneImage1077";

		public const string RkIPOneImage1078 = "RkIPOneImage1078";

		public const string RkIPOneImage1080 = "RkIPOneImage1080";

		public const string RkIPOneImage1082 = "RkIPOneImage1082";

		public const string RkIPOneImage1093 = "RkIPOneImage1093";

		public const string RkIPOneImage1094 = "RkIPOneImage1094";

		public const string RkIPOneImage1096 = "RkIPOneImage1096";

		public const string RkIPOneImage1097 = "RkIPOneImage1097";

		public const string RkIPOneImage1098 = "RkIPOneImage1098";

		public const string RkIPOneImage1099 = "RkIPOneImage1099";

		public const string RkIPOneImage1100 = "RkIPOneImage1100";

		public const string RkIPOneImage1101 = "RkIPOneImage1101";

		public const string RkIPOneImage1102 = "RkIPOneImage1102";

		public const string RkIPOneImage1103 = "RkIPOneImage1103";

		public const string RkIPOneImage1104 = "RkIPOneImage1104";

		/// <summary>
		/// Label and Tip keys come in three sets indexed by plane, 0 to 2. A name formed by
		/// appending a plane index matches a declared key only for indices 0, 1 and 2.
		/// </summary>
		public const string RkIPOneImageAddSubtractConstantPlane0Label = "RkIPOneImageAddSubtractConstantPlane0Label";

		public const string RkIPOneImageAddSubtractConstantPlane1Label = "RkIPOneImageAddSubtractConstantPlane1Label";

		public const string RkIPOneImageAddSubtractConstantPlane2Label = "RkIPOneImageAddSubtractConstantPlane2Label";

		public const string RkIPOneImageAddSubtractConstantPlane0Tip = "RkIPOneImageAddSubtractConstantPlane0Tip";

		public const string RkIPOneImageAddSubtractConstantPlane1Tip = "RkIPOneImageAddSubtractConstantPlane1Tip";

		public const string RkIPOneImageAddSubtractConstantPlane2Tip = "RkIPOneImageAddSubtractConstantPlane2Tip";

		public const string RkIPOneImage1131 = "RkIPOneImage1131";

		public const string RkIPOneImage1139 = "RkIPOneImage1139";

		public const string RkIPOneImage1141 = "RkIPOneImage1141";

		public const string RkIPOneImage1106 = "RkIPOneImage1106";

		public const string RkIPOneImage1108 = "RkIPOneImage1108";

		public const string RkIPOneImage1142 = "RkIPOneImage1142";

		public const string RkIPOneImage1143 = "RkIPOneImage1143";

		public const string RkIPOneImage1109 = "RkIPOneImage1109";

		public const string RkIPOneImage1110 = "RkIPOneImage1110";

		/// <summary>
		/// The 1400 range runs without gaps from 1400 to 1413, fourteen keys.
		/// </summary>
		public const string RkIPOneImage1400 = "RkIPOneImage1400";

		public const string RkIPOneImage1401 = "RkIPOneImage1401";

		public const string RkIPOneImage1402 = "RkIPOneImage1402";

		public const string RkIPOneImage1403 = "RkIPOneImage1403";

		public const string RkIPOneImage1404 = "RkIPOneImage1404";

		public const string RkIPOneImage1405 = "RkIPOneImage1405";

		public const string RkIPOneImage1406 = "RkIPOneImage1406";

		public const string RkIPOneImage1407 = "RkIPOneImage1407";

		public const string RkIPOneImage1408 = "RkIPOneImage1408";

		public const string RkIPOneImage1409 = "RkIPOneImage1409";

		public const string RkIPOneImage1410 = "RkIPOneImage1410";

		public const string RkIPOneImage1411 = "RkIPOneImage1411";

		public const string RkIPOneImage1412 = "RkIPOneImage1412";

		public const string RkIPOneImage1413 = "RkIPOneImage1413";

		public const string RkIPOneImage1111 = "RkIPOneImage1111";

		public const string RkIPOneImage1112 = "RkIPOneImage1112";

		public const string RkIPOneImage1113 = "RkIPOneImage1113";

		public const string RkIPOneImage1114 = "RkIPOneImage1114";

		public const string RkIPOneImage1115 = "RkIPOneImage1115";

		public const string RkIPOneImage1116 = "RkIPOneImage1116";

		public const string RkIPOneImage1117 = "RkIPOneImage1117";

		public const string RkIPOneImage1118 = "RkIPOneImage1118";

		/// <summary>
		/// The 1311 to 1318 block is declared after the 1111 to 1118 block, which mirrors it in the
		/// last two digits. The two blocks are unrelated strings.
		/// </summary>
		public const string RkIPOneImage1311 = "RkIPOneImage1311";

		public const string RkIPOneImage1312 = "RkIPOneImage1312";

		public const string RkIPOneImage1313 = "RkIPOneImage1313";

		public const string RkIPOneImage1314 = "RkIPOneImage1314";

		public const string RkIPOneImage1315 = "RkIPOneImage1315";

		public const string RkIPOneImage1316 = "RkIPOneImage1316";

		public const string RkIPOneImage1317 = "RkIPOneImage1317";

		public const string RkIPOneImage1318 = "RkIPOneImage1318";

		public const string RkIPOneImage1120 = "RkIPOneImage1120";

		public const string RkIPOneImage1144 = "RkIPOneImage1144";

		public const string RkIPOneImage1145 = "RkIPOneImage1145";

		public const string RkIPOneImage1200 = "RkIPOneImage1200";

		public const string RkIPOneImage1201 = "RkIPOneImage1201";

		/// <summary>
		/// The numbering jumps to the 2000, 3000, 5000 and 6000 ranges. Each is just a distinct
		/// string, with no arithmetic relation to the others.
		/// </summary>
		public const string RkIPOneImage2000 = "RkIPOneImage2000";

		public const string RkIPOneImage3001 = "RkIPOneImage3001";

		public const string RkIPOneImage3002 = "RkIPOneImage3002";

		/// <summary>
		/// These shape keys put the size text after the prefix. A C# identifier cannot start with a
		/// digit, and each value simply repeats its identifier.
		/// </summary>
		public const string RkIPOneImage3x3Square = "RkIPOneImage3x3Square";

		public const string RkIPOneImage3x3Diamond = "RkIPOneImage3x3Diamond";

		public const string RkIPOneImage1x3Line0Deg = "RkIPOneImage1x3Line0Deg";

		public const string RkIPOneImage1x3Line45Deg = "RkIPOneImage1x3Line45Deg";

		public const string RkIPOneImage1x3Line90Deg = "RkIPOneImage1x3Line90Deg";

		public const string RkIPOneImage1x3Line135Deg = "RkIPOneImage1x3Line135Deg";

		public const string RkIPOneImageCustom = "RkIPOneImageCustom";

		public const string RkIPOneImage5001 = "RkIPOneImage5001";

		public const string RkIPOneImage5002 = "RkIPOneImage5002";

		public const string RkIPOneImage5003 = "RkIPOneImage5003";

		public const string RkIPOneImage5004 = "RkIPOneImage5004";

		public const string RkIPOneImage5005 = "RkIPOneImage5005";

		public const string RkIPOneImage5006 = "RkIPOneImage5006";

		public const string RkIPOneImage5007 = "RkIPOneImage5007";

		public const string RkIPOneImage1000 = "RkIPOneImage1000";

		public const string RkIPOneImage1013 = "RkIPOneImage1013";

		/// <summary>
		/// A second three-plane set, 0 to 2, with Label and Tip variants, built the same way as the
		/// add and subtract constant set earlier.
		/// </summary>
		public const string RkIPOneImageMultiplyConstantPlane0Label = "RkIPOneImageMultiplyConstantPlane0Label";

		public const string RkIPOneImageMultiplyConstantPlane1Label = "RkIPOneImageMultiplyConstantPlane1Label";

		public const string RkIPOneImageMultiplyConstantPlane2Label = "RkIPOneImageMultiplyConstantPlane2Label";

		public const string RkIPOneImageMultiplyConstantPlane0Tip = "RkIPOneImageMultiplyConstantPlane0Tip";

		public const string RkIPOneImageMultiplyConstantPlane1Tip = "RkIPOneImageMultiplyConstantPlane1Tip";

		public const string RkIPOneImageMultiplyConstantPlane2Tip = "RkIPOneImageMultiplyConstantPlane2Tip";

		/// <summary>
		/// The 6001 to 6018 range is unbroken, eighteen consecutive keys.
		/// </summary>
		public const string RkIPOneImage6001 = "RkIPOneImage6001";

		public const string RkIPOneImage6002 = "RkIPOneImage6002";

		public const string RkIPOneImage6003 = "RkIPOneImage6003";

		public const string RkIPOneImage6004 = "RkIPOneImage6004";

		public const string RkIPOneImage6005 = "RkIPOneImage6005";

		public const string RkIPOneImage6006 = "RkIPOneImage6006";

		public const string RkIPOneImage6007 = "RkIPOneImage6007";

		public const string RkIPOneImage6008 = "RkIPOneImage6008";

		public const string RkIPOneImage6009 = "RkIPOneImage6009";

		public const string RkIPOneImage6010 = "RkIPOneImage6010";

		public const string RkIPOneImage6011 = "RkIPOneImage6011";

		public const string RkIPOneImage6012 = "RkIPOneImage6012";

		public const string RkIPOneImage6013 = "RkIPOneImage6013";

		public const string RkIPOneImage6014 = "RkIPOneImage6014";

		public const string RkIPOneImage6015 = "RkIPOneImage6015";

		public const string RkIPOneImage6016 = "RkIPOneImage6016";

		public const string RkIPOneImage6017 = "RkIPOneImage6017";

		public const string RkIPOneImage6018 = "RkIPOneImage6018";

		public const string RkIPOneImage1014 = "RkIPOneImage1014";

		public const string RkIPOneImage1015 = "RkIPOneImage1015";

		public const string RkIPOneImage1016 = "RkIPOneImage1016";

		public const string RkIPOneImage1018 = "RkIPOneImage1018";

		public const string RkIPOneImage1026 = "RkIPOneImage1026";

		public const string RkIPOneImage1027 = "RkIPOneImage1027";

		public const string RkIPOneImage1028 = "RkIPOneImage1028";

		public const string RkIPOneImage1029 = "RkIPOneImage1029";

		public const string RkIPOneImage1030 = "RkIPOneImage1030";

		public const string RkIPOneImage1031 = "RkIPOneImage1031";

		public const string RkIPOneImage1083 = "RkIPOneImage1083";

		public const string RkIPOneImage1084 = "RkIPOneImage1084";

		public const string RkIPOneImage1085 = "RkIPOneImage1085";

		public const string RkIPOneImage1086 = "RkIPOneImage1086";

		public const string RkIPOneImage1087 = "RkIPOneImage1087";

		public const string RkIPOneImage1088 = "RkIPOneImage1088";

		public const string RkIPOneImage1089 = "RkIPOneImage1089";

		public const string RkIPOneImage1090 = "RkIPOneImage1090";

		public const string RkIPOneImage1091 = "RkIPOneImage1091";

		public const string RkIPOneImage1092 = "RkIPOneImage1092";

		public const string RkIPOneImage1119 = "RkIPOneImage1119";

		public const string RkIPOneImage1122 = "RkIPOneImage1122";

		public const string RkIPOneImage1123 = "RkIPOneImage1123";

		/// <summary>
		/// The numbered keys end here. The rest of this run is descriptive names, one per operation
		/// name given in the identifier.
		/// </summary>
		public const string RkIPOneImageOperatorEditCaption = "RkIPOneImageOperatorEditCaption";

		public const string RkIPOneImageAddSubtractConstant = "RkIPOneImageAddSubtractConstant";

		public const string RkIPOneImageConvolve3x3 = "RkIPOneImageConvolve3x3";

		public const string RkIPOneImageConvolveNxM = "RkIPOneImageConvolveNxM";

		public const string RkIPOneImageEqualize = "RkIPOneImageEqualize";

		public const string RkIPOneImageExpand = "RkIPOneImageExpand";

		public const string RkIPOneImageFlipRotate = "RkIPOneImageFlipRotate";

		public const string RkIPOneImageGaussSampler = "RkIPOneImageGaussSampler";

		public const string RkIPOneImageGreyMorphology = "RkIPOneImageGreyMorphology";

		public const string RkIPOneImageGreyMorphologyNxM = "RkIPOneImageGreyMorphologyNxM";

		public const string RkIPOneImageHighPassFilter = "RkIPOneImageHighPassFilter";

		public const string RkIPOneImageMedian3x3 = "RkIPOneImageMedian3x3";

		public const string RkIPOneImageMedianNxM = "RkIPOneImageMedianNxM";

		public const string RkIPOneImageMultiplyConstant = "RkIPOneImageMultiplyConstant";

		public const string RkIPOneImagePixelMap = "RkIPOneImagePixelMap";

		/// <summary>
		/// Pixel map keys come as a greyscale variant plus Plane0 to Plane2. There is no Plane3.
		/// </summary>
		public const string RkIPOneImagePixelMapGreyscale = "RkIPOneImagePixelMapGreyscale";

		public const string RkIPOneImagePixelMapPlane0 = "RkIPOneImagePixelMapPlane0";

		public const string RkIPOneImagePixelMapPlane1 = "RkIPOneImagePixelMapPlane1";

		public const string RkIPOneImagePixelMapPlane2 = "RkIPOneImagePixelMapPlane2";

		public const string RkIPOneImageQuantize = "RkIPOneImageQuantize";

		public const string RkIPOneImageSubSampler = "RkIPOneImageSubSampler";

		/// <summary>
		/// Delete keys appear in pairs, a Selected form and a plain form, for operators here and
		/// for structuring elements on the following lines.
		/// </summary>
		public const string RkIPOneImageDeleteOperator = "RkIPOneImageDeleteOperator";

		public const string RkIPOneImageDeleteSelectedStructuringElement = "RkIPOneImageDeleteSelectedStructuringElement";

		public const string RkIPOneImageDeleteStructuringElement = "RkIPOneImageDeleteStructuringElement";

		/// <summary>
		/// The RkIPTwoImageBase run has no RkBrowsigator entry before it, unlike the two-image runs
		/// that follow.
		/// </summary>
		public const string RkIPTwoImageBaseAlignment = "RkIPTwoImageBaseAlignment";

		public const string RkIPTwoImageBase1015 = "RkIPTwoImageBase1015";

		public const string RkIPTwoImageBase1016 = "RkIPTwoImageBase1016";

		public const string RkIPTwoImageBase1017 = "RkIPTwoImageBase1017";

		public const string RkIPTwoImageBase1018 = "RkIPTwoImageBase1018";

		public const string RkIPTwoImageBase1020 = "RkIPTwoImageBase1020";

		public const string RkIPTwoImageBase1022 = "RkIPTwoImageBase1022";

		public const string RkIPTwoImageBase1023 = "RkIPTwoImageBase1023";

		public const string RkIPTwoImageBase1024 = "RkIPTwoImageBase1024";

		public const string RkIPTwoImageBase1025 = "RkIPTwoImageBase1025";

		public const string RkIPTwoImageBase1026 = "RkIPTwoImageBase1026";

		public const string RkIPTwoImageBase1028 = "RkIPTwoImageBase1028";

		public const string RkIPTwoImageBase1030 = "RkIPTwoImageBase1030";

		public const string RkIPTwoImageBase1031 = "RkIPTwoImageBase1031";

		public const string RkIPTwoImageBase1032 = "RkIPTwoImageBase1032";

		public const string RkIPTwoImageBase1033 = "RkIPTwoImageBase1033";

		public const string RkIPTwoImageBase1037 = "RkIPTwoImageBase1037";

		public const string RkIPTwoImageBase1038 = "RkIPTwoImageBase1038";

		public const string RkIPTwoImageBase1039 = "RkIPTwoImageBase1039";

		/// <summary>
		/// 1100 and 1101 sit among the 1040s, so order again does not follow the numbers.
		/// </summary>
		public const string RkIPTwoImageBase1100 = "RkIPTwoImageBase1100";

		public const string RkIPTwoImageBase1041 = "RkIPTwoImageBase1041";

		public const string RkIPTwoImageBase1101 = "RkIPTwoImageBase1101";

		public const string RkIPTwoImageBase1040 = "RkIPTwoImageBase1040";

		public const string RkIPTwoImageBase1042 = "RkIPTwoImageBase1042";

		public const string RkIPTwoImageBase1060 = "RkIPTwoImageBase1060";

		public const string RkIPTwoImageBase1069 = "RkIPTwoImageBase1069";

		public const string RkIPTwoImageBase1078 = "RkIPTwoImageBase1078";

		/// <summary>
		/// Each two-image run (Add, MinMax, Subtract) opens with its own RkBrowsigator entry
		/// followed by a few numbered keys of its prefix.
		/// </summary>
		public const string RkBrowsigatorCogIPTwoImageAddEditV2 = "RkBrowsigatorCogIPTwoImageAddEditV2";

		public const string RkIPTwoImageAdd1008 = "RkIPTwoImageAdd1008";

		public const string RkIPTwoImageAdd1009 = "RkIPTwoImageAdd1009";

		public const string RkIPTwoImageAdd1012 = "RkIPTwoImageAdd1012";

		public const string RkIPTwoImageAdd1013 = "RkIPTwoImageAdd1013";

		public const string RkBrowsigatorCogIPTwoImageMinMaxEditV2 = "RkBrowsigatorCogIPTwoImageMinMaxEditV2";

		public const string RkIPTwoImageMinMax1007 = "RkIPTwoImageMinMax1007";

		public const string RkIPTwoImageMinMax1008 = "RkIPTwoImageMinMax1008";

		public const string RkIPTwoImageMinMax1009 = "RkIPTwoImageMinMax1009";

		public const string RkIPTwoImageMinMax1010 = "RkIPTwoImageMinMax1010";

		public const string RkIPTwoImageMinMax1011 = "RkIPTwoImageMinMax1011";

		public const string RkBrowsigatorCogIPTwoImageSubtractEditV2 = "RkBrowsigatorCogIPTwoImageSubtractEditV2";

		public const string RkIPTwoImageSubtract1000 = "RkIPTwoImageSubtract1000";

		public const string RkIPTwoImageSubtract1005 = "RkIPTwoImageSubtract1005";

		/// <summary>
		/// Starts the RkAffineTransform run. Its numbered keys alternate between two ranges, for
		/// example 1005 then 1038 then 1006 then 1039, as they are declared.
		/// </summary>
		public const string RkBrowsigatorCogAffineTransformEditV2 = "RkBrowsigatorCogAffineTransformEditV2";

		public const string RkAffineTransform1003 = "RkAffineTransform1003";

		public const string RkAffineTransform1004 = "RkAffineTransform1004";

		public const string RkAffineTransform1005 = "RkAffineTransform1005";

		public const string RkAffineTransform1038 = "RkAffineTransform1038";

		public const string RkAffineTransform1006 = "RkAffineTransform1006";

		public const string RkAffineTransform1039 = "RkAffineTransform1039";

		/// <summary>
		/// Fill and Tip keys again come in three plane-indexed sets, 0 to 2.
		/// </summary>
		public const string RkAffineTransformColorPlane0Fill = "RkAffineTransformColorPlane0Fill";

		public const string RkAffineTransformColorPlane1Fill = "RkAffineTransformColorPlane1Fill";

		public const string RkAffineTransformColorPlane2Fill = "RkAffineTransformColorPlane2Fill";

		public const string RkAffineTransformColorPlane0Tip = "RkAffineTransformColorPlane0Tip";

		public const string RkAffineTransformColorPlane1Tip = "RkAffineTransformColorPlane1Tip";

		public const string RkAffineTransformColorPlane2Tip = "RkAffineTransformColorPlane2Tip";

		public const string RkAffineTransform1007 = "RkAffineTransform1007";

		public const string RkAffineTransform1040 = "RkAffineTransform1040";

		public const string RkAffineTransform1008 = "RkAffineTransform1008";

		public const string RkAffineTransform1041 = "RkAffineTransform1041";

		public const string RkAffineTransform1009 = "RkAffineTransform1009";

		public const string RkAffineTransform1042 = "RkAffineTransform1042";

		public const string RkAffineTransform1011 = "RkAffineTransform1011";

		public const string RkAffineTransform1012 = "RkAffineTransform1012";

		public const string RkAffineTransform1023 = "RkAffineTransform1023";

		public const string RkAffineTransform1013 = "RkAffineTransform1013";

		public const string RkAffineTransform1033 = "RkAffineTransform1033";

		public const string RkAffineTransform1015 = "RkAffineTransform1015";

		public const string RkAffineTransform1034 = "RkAffineTransform1034";

		public const string RkAffineTransform1035 = "RkAffineTransform1035";

		public const string RkAffineTransform1036 = "RkAffineTransform1036";

		public const string RkAffineTransform1037 = "RkAffineTransform1037";

		public const string RkAffineTransform1021 = "RkAffineTransform1021";

		public const string RkAffineTransform1043 = "RkAffineTransform1043";

		public const string RkAffineTransform1022 = "RkAffineTransform1022";

		public const string RkAffineTransform1025 = "RkAffineTransform1025";

		public const string RkAffineTransform1026 = "RkAffineTransform1026";

		public const string RkAffineTransform1027 = "RkAffineTransform1027";

		public const string RkAffineTransform1028 = "RkAffineTransform1028";

		public const string RkAffineTransform1029 = "RkAffineTransform1029";

		public const string RkAffineTransform1030 = "RkAffineTransform1030";

		/// <summary>
		/// Starts the RkCopyRegion run. Its numbers are interleaved out of order, so locate a key
		/// by searching for its full text, not by scanning for a nearby number.
		/// </summary>
		public const string RkBrowsigatorCogCopyRegionEditV2 = "RkBrowsigatorCogCopyRegionEditV2";

		public const string RkCopyRegion1005 = "RkCopyRegion1005";

		public const string RkCopyRegion1006 = "RkCopyRegion1006";

		public const string RkCopyRegion1046 = "RkCopyRegion1046";

		public const string RkCopyRegion1047 = "RkCopyRegion1047";

		public const string RkCopyRegion1009 = "RkCopyRegion1009";

		public const string RkCopyRegion1010 = "RkCopyRegion1010";

		public const string RkCopyRegion1048 = "RkCopyRegion1048";

		public const string RkCopyRegion1049 = "RkCopyRegion1049";

		public const string RkCopyRegion1050 = "RkCopyRegion1050";

		public const string RkCopyRegion1014 = "RkCopyRegion1014";

		public const string RkCopyRegion1018 = "RkCopyRegion1018";

		public const string RkCopyRegion1052 = "RkCopyRegion1052";

		public const string RkCopyRegion1020 = "RkCopyRegion1020";

		public const string RkCopyRegion1021 = "RkCopyRegion1021";

		public const string RkCopyRegion1053 = "RkCopyRegion1053";

		public const string RkCopyRegion1025 = "RkCopyRegion1025";

		public const string RkCopyRegion1057 = "RkCopyRegion1057";

		public const string RkCopyRegion1027 = "RkCopyRegion1027";

		public const string RkCopyRegion1028 = "RkCopyRegion1028";

		public const string RkCopyRegion1058 = "RkCopyRegion1058";

		public const string RkCopyRegion1029 = "RkCopyRegion1029";

		public const string RkCopyRegion1059 = "RkCopyRegion1059";

		public const string RkCopyRegion1030 = "RkCopyRegion1030";

		public const string RkCopyRegion1060 = "RkCopyRegion1060";

		public const string RkCopyRegion1071 = "RkCopyRegion1071";

		public const string RkCopyRegion1072 = "RkCopyRegion1072";

		public const string RkCopyRegion1073 = "RkCopyRegion1073";

		public const string RkCopyRegion1074 = "RkCopyRegion1074";

		public const string RkCopyRegion1075 = "RkCopyRegion1075";

		public const string RkCopyRegion1076 = "RkCopyRegion1076";

		public const string RkCopyRegion1077 = "RkCopyRegion1077";

		public const string RkCopyRegion1078 = "RkCopyRegion1078";

		public const string RkCopyRegion1081 = "RkCopyRegion1081";

		public const string RkCopyRegion1082 = "RkCopyRegion1082";

		public const string RkCopyRegion1031 = "RkCopyRegion1031";

		public const string RkCopyRegion1061 = "RkCopyRegion1061";

		public const string RkCopyRegion1066 = "RkCopyRegion1066";

		public const string RkCopyRegion1068 = "RkCopyRegion1068";

		public const string RkCopyRegion1070 = "RkCopyRegion1070";

		public const string RkCopyRegion1062 = "RkCopyRegion1062";

		public const string RkCopyRegion1034 = "RkCopyRegion1034";

		public const string RkCopyRegion1063 = "RkCopyRegion1063";

		public const string RkCopyRegion1035 = "RkCopyRegion1035";

		public const string RkCopyRegion1064 = "RkCopyRegion1064";

		public const string RkCopyRegion1036 = "RkCopyRegion1036";

		public const string RkCopyRegion1037 = "RkCopyRegion1037";

		public const string RkCopyRegion1038 = "RkCopyRegion1038";

		public const string RkCopyRegion1039 = "RkCopyRegion1039";

		public const string RkCopyRegion1040 = "RkCopyRegion1040";

		public const string RkCopyRegion1041 = "RkCopyRegion1041";

		public const string RkCopyRegion1044 = "RkCopyRegion1044";

		public const string RkCopyRegion1045 = "RkCopyRegion1045";

		/// <summary>
		/// The bit-depth names carry 8, 10, 12, 14 and 16 in their identifiers, plus a separate
		/// Range16 entry that follows them. They are plain strings, with no numeric value attached.
		/// </summary>
		public const string RkCopyRegionGrey8 = "RkCopyRegionGrey8";

		public const string RkCopyRegionGrey10 = "RkCopyRegionGrey10";

		public const string RkCopyRegionGrey12 = "RkCopyRegionGrey12";

		public const string RkCopyRegionGrey14 = "RkCopyRegionGrey14";

		public const string RkCopyRegionGrey16 = "RkCopyRegionGrey16";

		public const string RkCopyRegionRange16 = "RkCopyRegionRange16";

		/// <summary>
		/// Starts the RkImageAverage run. The last five entries break numeric order: 1034 to 1036
		/// precede 1032 and 1033.
		/// </summary>
		public const string RkBrowsigatorCogImageAverageEditV2 = "RkBrowsigatorCogImageAverageEditV2";

		public const string RkImageAverage1001 = "RkImageAverage1001";

		public const string RkImageAverage1002 = "RkImageAverage1002";

		public const string RkImageAverage1003 = "RkImageAverage1003";

		public const string RkImageAverage1007 = "RkImageAverage1007";

		public const string RkImageAverage1008 = "RkImageAverage1008";

		public const string RkImageAverage1009 = "RkImageAverage1009";

		public const string RkImageAverage1010 = "RkImageAverage1010";

		public const string RkImageAverage1012 = "RkImageAverage1012";

		public const string RkImageAverage1013 = "RkImageAverage1013";

		public const string RkImageAverage1014 = "RkImageAverage1014";

		public const string RkImageAverage1015 = "RkImageAverage1015";

		public const string RkImageAverage1016 = "RkImageAverage1016";

		public const string RkImageAverage1017 = "RkImageAverage1017";

		public const string RkImageAverage1034 = "RkImageAverage1034";

		public const string RkImageAverage1035 = "RkImageAverage1035";

		public const string RkImageAverage1036 = "RkImageAverage1036";

		public const string RkImageAverage1032 = "RkImageAverage1032";

		public const string RkImageAverage1033 = "RkImageAverage1033";

		/// <summary>
		/// Starts the RkImageSharpness run. 1045 to 1048 are declared between 1022 and 1023.
		/// </summary>
		public const string RkBrowsigatorCogImageSharpnessEditV2 = "RkBrowsigatorCogImageSharpnessEditV2";

		public const string RkImageSharpness1008 = "RkImageSharpness1008";

		public const string RkImageSharpness1010 = "RkImageSharpness1010";

		public const string RkImageSharpness1012 = "RkImageSharpness1012";

		public const string RkImageSharpness1014 = "RkImageSharpness1014";

		public const string RkImageSharpness1017 = "RkImageSharpness1017";

		public const string RkImageSharpness1018 = "RkImageSharpness1018";

		public const string RkImageSharpness1019 = "RkImageSharpness1019";

		public const string RkImageSharpness1020 = "RkImageSharpness1020";

		public const string RkImageSharpness1021 = "RkImageSharpness1021";

		public const string RkImageSharpness1022 = "RkImageSharpness1022";

		public const string RkImageSharpness1045 = "RkImageSharpness1045";

		public const string RkImageSharpness1046 = "RkImageSharpness1046";

		public const string RkImageSharpness1047 = "RkImageSharpness1047";

		public const string RkImageSharpness1048 = "RkImageSharpness1048";

		public const string RkImageSharpness1023 = "RkImageSharpness1023";

		public const string RkImageSharpness1024 = "RkImageSharpness1024";

		public const string RkImageSharpness1025 = "RkImageSharpness1025";

		public const string RkImageSharpness1026 = "RkImageSharpness1026";

		public const string RkImageSharpness1027 = "RkImageSharpness1027";

		public const string RkImageSharpness1028 = "RkImageSharpness1028";

		public const string RkImageSharpness1030 = "RkImageSharpness1030";

		public const string RkImageSharpness1031 = "RkImageSharpness1031";

		public const string RkImageSharpness1032 = "RkImageSharpness1032";

		public const string RkImageSharpness1033 = "RkImageSharpness1033";

		public const string RkImageSharpness1034 = "RkImageSharpness1034";

		public const string RkImageSharpness1035 = "RkImageSharpness1035";

		public const string RkImageSharpness1036 = "RkImageSharpness1036";

		public const string RkImageSharpness1040 = "RkImageSharpness1040";

		public const string RkImageSharpness1042 = "RkImageSharpness1042";

		public const string RkImageSharpness1043 = "RkImageSharpness1043";

		/// <summary>
		/// Starts the RkPolarUnwrap run of seven numbered keys.
		/// </summary>
		public const string RkBrowsigatorCogPolarUnwrapEditV2 = "RkBrowsigatorCogPolarUnwrapEditV2";

		public const string RkPolarUnwrap1003 = "RkPolarUnwrap1003";

		public const string RkPolarUnwrap1004 = "RkPolarUnwrap1004";

		public const string RkPolarUnwrap1005 = "RkPolarUnwrap1005";

		public const string RkPolarUnwrap1006 = "RkPolarUnwrap1006";

		public const string RkPolarUnwrap1008 = "RkPolarUnwrap1008";

		public const string RkPolarUnwrap1021 = "RkPolarUnwrap1021";

		public const string RkPolarUnwrap1028 = "RkPolarUnwrap1028";

		/// <summary>
		/// Starts the RkSobelEdge run. The last six keys (1004 to 1006, then 1001 to 1003) come
		/// after 1060.
		/// </summary>
		public const string RkBrowsigatorCogSobelEdgeEditV2 = "RkBrowsigatorCogSobelEdgeEditV2";

		public const string RkSobelEdge1033 = "RkSobelEdge1033";

		public const string RkSobelEdge1034 = "RkSobelEdge1034";

		public const string RkSobelEdge1035 = "RkSobelEdge1035";

		public const string RkSobelEdge1037 = "RkSobelEdge1037";

		public const string RkSobelEdge1038 = "RkSobelEdge1038";

		public const string RkSobelEdge1039 = "RkSobelEdge1039";

		public const string RkSobelEdge1040 = "RkSobelEdge1040";

		public const string RkSobelEdge1045 = "RkSobelEdge1045";

		public const string RkSobelEdge1046 = "RkSobelEdge1046";

		public const string RkSobelEdge1051 = "RkSobelEdge1051";

		public const string RkSobelEdge1052 = "RkSobelEdge1052";

		public const string RkSobelEdge1053 = "RkSobelEdge1053";

		public const string RkSobelEdge1054 = "RkSobelEdge1054";

		public const string RkSobelEdge1055 = "RkSobelEdge1055";

		public const string RkSobelEdge1056 = "RkSobelEdge1056";

		public const string RkSobelEdge1057 = "RkSobelEdge1057";

		public const string RkSobelEdge1060 = "RkSobelEdge1060";

		public const string RkSobelEdge1004 = "RkSobelEdge1004";

		public const string RkSobelEdge1005 = "RkSobelEdge1005";

		public const string RkSobelEdge1006 = "RkSobelEdge1006";

		public const string RkSobelEdge1001 = "RkSobelEdge1001";

		public const string RkSobelEdge1002 = "RkSobelEdge1002";

		public const string RkSobelEdge1003 = "RkSobelEdge1003";

		/// <summary>
		/// From here the keys drop the tool prefixes and name parameters directly, such as kernel
		/// size, boundary mode and morphology operation.
		/// </summary>
		public const string RkFilterKernel = "RkFilterKernel";

		public const string RkBoundaryMode = "RkBoundaryMode";

		public const string RkKernelHeight = "RkKernelHeight";

		public const string RkKernelWidth = "RkKernelWidth";

		public const string RkKernelMask = "RkKernelMask";

		public const string RkKernelMaskTip = "RkKernelMaskTip";

		public const string RkGreyMorphOperation = "RkGreyMorphOperation";

		/// <summary>
		/// Several keys from here end in ToolTip rather than Tip. The two suffixes give different
		/// strings, so a rule that appends one suffix will not reach keys that use the other.
		/// </summary>
		public const string RkBoundaryModeToolTip = "RkBoundaryModeToolTip";

		public const string RkConvKernelHeightToolTip = "RkConvKernelHeightToolTip";

		public const string RkConvKernelWidthToolTip = "RkConvKernelWidthToolTip";

		public const string RkGreyMorphKernelHeightToolTip = "RkGreyMorphKernelHeightToolTip";

		public const string RkGreyMorphKernelWidthToolTip = "RkGreyMorphKernelWidthToolTip";

		public const string RkGreyMorphOperationToolTip = "RkGreyMorphOperationToolTip";

		public const string RkMedianKernelHeightToolTip = "RkMedianKernelHeightToolTip";

		public const string RkMedianKernelWidthToolTip = "RkMedianKernelWidthToolTip";

		/// <summary>
		/// Gradient energy keys have three ToolTip variants. Their base keys, along with a Params
		/// key, are declared after them.
		/// </summary>
		public const string RkImageSharpnessGradientEnergyToolTip = "RkImageSharpnessGradientEnergyToolTip";

		public const string RkImageSharpnessGradientEnergyLPSmoothToolTip = "RkImageSharpnessGradientEnergyLPSmoothToolTip";

		public const string RkImageSharpnessGradientEnergyGrpToolTip = "RkImageSharpnessGradientEnergyGrpToolTip";

		public const string RkImageSharpnessGradientEnergyLPSmooth = "RkImageSharpnessGradientEnergyLPSmooth";

		public const string RkImageSharpnessGradientEnergy = "RkImageSharpnessGradientEnergy";

		public const string RkImageSharpnessGradientEnergyParams = "RkImageSharpnessGradientEnergyParams";

		public const string RkKernelEnabled = "RkKernelEnabled";

		public const string RkGreyMorphKernelEnabledToolTip = "RkGreyMorphKernelEnabledToolTip";

		/// <summary>
		/// The missing-pixel run uses the Tip suffix, not ToolTip, for its companion keys.
		/// </summary>
		public const string RkIPOneImageMissingPixel = "RkIPOneImageMissingPixel";

		public const string RkMissingPixelDirection = "RkMissingPixelDirection";

		public const string RkMissingPixelValueComputation = "RkMissingPixelValueComputation";

		public const string RkMissingPixelGlobalValueMode = "RkMissingPixelGlobalValueMode";

		public const string RkMissingPixelFixedGlobalValue = "RkMissingPixelFixedGlobalValue";

		public const string RkMissingPixelSmoothing = "RkMissingPixelSmoothing";

		public const string RkMissingPixelMissingPixelValue = "RkMissingPixelMissingPixelValue";

		public const string RkMissingPixelDirectionTip = "RkMissingPixelDirectionTip";

		public const string RkMissingPixelValueComputationTip = "RkMissingPixelValueComputationTip";

		public const string RkMissingPixelGlobalValueModeTip = "RkMissingPixelGlobalValueModeTip";

		public const string RkMissingPixelFixedGlobalValueTip = "RkMissingPixelFixedGlobalValueTip";

		/// <summary>
		/// This Tip key names SmoothingEnabled, while the base key above is only Smoothing. The two
		/// do not share a base string.
		/// </summary>
		public const string RkMissingPixelSmoothingEnabledTip = "RkMissingPixelSmoothingEnabledTip";

		public const string RkMissingPixelSmoothingTip = "RkMissingPixelSmoothingTip";

		public const string RkMissingPixelMissingPixelValueTip = "RkMissingPixelMissingPixelValueTip";

		/// <summary>
		/// The sample-convolve keys use a single Tip suffix for every base key, and the Tip keys
		/// follow in the same order as the base keys.
		/// </summary>
		public const string RkIPOneImageSampleConvolve = "RkIPOneImageSampleConvolve";

		public const string RkSampleConvolveSetGaussSample = "RkSampleConvolveSetGaussSample";

		public const string RkSampleConvolveSetGaussSigma = "RkSampleConvolveSetGaussSigma";

		public const string RkSampleConvolveNewSampleX = "RkSampleConvolveNewSampleX";

		public const string RkSampleConvolveNewSampleY = "RkSampleConvolveNewSampleY";

		public const string RkSampleConvolveNewSigmaX = "RkSampleConvolveNewSigmaX";

		public const string RkSampleConvolveNewSigmaY = "RkSampleConvolveNewSigmaY";

		public const string RkSampleConvolveSet = "RkSampleConvolveSet";

		public const string RkSampleConvolveSampleX = "RkSampleConvolveSampleX";

		public const string RkSampleConvolveSampleY = "RkSampleConvolveSampleY";

		public const string RkSampleConvolveKernelXSize = "RkSampleConvolveKernelXSize";

		public const string RkSampleConvolveKernelYSize = "RkSampleConvolveKernelYSize";

		public const string RkSampleConvolveKernelX = "RkSampleConvolveKernelX";

		public const string RkSampleConvolveKernelY = "RkSampleConvolveKernelY";

		public const string RkSampleConvolveSetGaussSampleTip = "RkSampleConvolveSetGaussSampleTip";

		public const string RkSampleConvolveSetGaussSigmaTip = "RkSampleConvolveSetGaussSigmaTip";

		public const string RkSampleConvolveNewSampleXTip = "RkSampleConvolveNewSampleXTip";

		public const string RkSampleConvolveNewSampleYTip = "RkSampleConvolveNewSampleYTip";

		public const string RkSampleConvolveNewSigmaXTip = "RkSampleConvolveNewSigmaXTip";

		public const string RkSampleConvolveNewSigmaYTip = "RkSampleConvolveNewSigmaYTip";

		public const string RkSampleConvolveSampleXTip = "RkSampleConvolveSampleXTip";

		public const string RkSampleConvolveSampleYTip = "RkSampleConvolveSampleYTip";

		public const string RkSampleConvolveKernelXSizeTip = "RkSampleConvolveKernelXSizeTip";

		public const string RkSampleConvolveKernelYSizeTip = "RkSampleConvolveKernelYSizeTip";

		public const string RkSampleConvolveKernelXTip = "RkSampleConvolveKernelXTip";

		public const string RkSampleConvolveKernelYTip = "RkSampleConvolveKernelYTip";

		/// <summary>
		/// These keys share the RkImageConv prefix but are declared far from that run. Where a
		/// const sits in the class has no effect on its value.
		/// </summary>
		public const string RkImageConvPixelFromRange = "RkImageConvPixelFromRange";

		public const string RkImageConvMaskFromRange = "RkImageConvMaskFromRange";

		/// <summary>
		/// High-pass filter keys alternate base and Tip line by line, unlike the sample-convolve
		/// block above, where all Tip keys are grouped after the base keys.
		/// </summary>
		public const string RkIPOneImageHighPassFilterProcessingMode = "RkIPOneImageHighPassFilterProcessingMode";

		public const string RkIPOneImageHighPassFilterProcessingModeTip = "RkIPOneImageHighPassFilterProcessingModeTip";

		public const string RkIPOneImageHighPassFilterKernel = "RkIPOneImageHighPassFilterKernel";

		public const string RkIPOneImageHighPassFilterKernelTip = "RkIPOneImageHighPassFilterKernelTip";

		public const string RkIPOneImageHighPassFilterKernelWidth = "RkIPOneImageHighPassFilterKernelWidth";

		public const string RkIPOneImageHighPassFilterKernelWidthTip = "RkIPOneImageHighPassFilterKernelWidthTip";

		public const string RkIPOneImageHighPassFilterKernelHeight = "RkIPOneImageHighPassFilterKernelHeight";

		public const string RkIPOneImageHighPassFilterKernelHeightTip = "RkIPOneImageHighPassFilterKernelHeightTip";

		/// <summary>
		/// A small pel-set group: one operator key, two parameter keys and their Tip keys.
		/// </summary>
		public const string RkIPOneImagePelSet = "RkIPOneImagePelSet";

		public const string RkPelSetOperation = "RkPelSetOperation";

		public const string RkPelSetPelValue = "RkPelSetPelValue";

		public const string RkPelSetOperationTip = "RkPelSetOperationTip";

		public const string RkPelSetPelValueTip = "RkPelSetPelValueTip";

		/// <summary>
		/// Advanced parameter keys use the RkIPOneImage prefix again, with each Tip key declared
		/// after the whole set of base keys.
		/// </summary>
		public const string RkIPOneImageAdvancedParamsTip = "RkIPOneImageAdvancedParamsTip";

		public const string RkIPOneImageOutputSelect = "RkIPOneImageOutputSelect";

		public const string RkIPOneImageIntermediateImageMaskSelect = "RkIPOneImageIntermediateImageMaskSelect";

		public const string RkIPOneImageIntermediateImageComputationPolicy = "RkIPOneImageIntermediateImageComputationPolicy";

		public const string RkIPOneImageCarePelsMinFraction = "RkIPOneImageCarePelsMinFraction";

		public const string RkIPOneImageOutputSelectTip = "RkIPOneImageOutputSelectTip";

		public const string RkIPOneImageIntermediateImageMaskSelectTip = "RkIPOneImageIntermediateImageMaskSelectTip";

		public const string RkIPOneImageIntermediateImageComputationPolicyTip = "RkIPOneImageIntermediateImageComputationPolicyTip";

		public const string RkIPOneImageCarePelsMinFractionTip = "RkIPOneImageCarePelsMinFractionTip";

		/// <summary>
		/// Starts the mask creator run. The first keys use Rk with a lower-case k, the rest use
		/// upper-case RK.
		/// </summary>
		public const string RkBrowsigatorCogCreateMaskEditV2 = "RkBrowsigatorCogCreateMaskEditV2";

		public const string RkMaskCreatorSettings = "RkMaskCreatorSettings";

		public const string RkMaskCreatorGraphics = "RkMaskCreatorGraphics";

		public const string RkMaskCreatorResult = "RkMaskCreatorResult";

		public const string RkMaskCreatorShowOutputMask = "RkMaskCreatorShowOutputMask";

		/// <summary>
		/// These keys begin with RK rather than Rk. Case-sensitive comparisons, the default for
		/// string equality in .NET, treat the two spellings as different, so a matching entry must
		/// keep this exact case.
		/// </summary>
		public const string RKMaskCreatorEditNameHeader = "RKMaskCreatorEditNameHeader";

		public const string RKMaskCreatorEditEnabledHeader = "RKMaskCreatorEditEnabledHeader";

		public const string RKMaskCreatorEditNameToolTip = "RKMaskCreatorEditNameToolTip";

		public const string RKMaskCreatorEditEnabledToolTip = "RKMaskCreatorEditEnabledToolTip";

		public const string RKMaskCreatorEditAddRegionArea = "RKMaskCreatorEditAddRegionArea";

		public const string RKMaskCreatorEditBackgroundValue = "RKMaskCreatorEditBackgroundValue";

		public const string RKMaskCreatorEditInsideValue = "RKMaskCreatorEditInsideValue";

		/// <summary>
		/// An ordering ToolTip key with no base key in this class. It is paired with nothing here.
		/// </summary>
		public const string RKMaskCreatorEditOrderingToolTip = "RKMaskCreatorEditOrderingToolTip";

		/// <summary>
		/// The final key. The class ends here with no further members.
		/// </summary>
		public const string RKMaskCreatorEditMaskAreasGroupBoxLabel = "RKMaskCreatorEditMaskAreasGroupBoxLabel";
	}
}
