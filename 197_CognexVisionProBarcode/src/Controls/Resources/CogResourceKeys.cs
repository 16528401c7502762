/*
 * Holds the string keys that the barcode edit controls pass to LocalizeString to get their
 * displayed text and tool tips. Every constant's value is exactly its own name, so the same text
 * names both the constant and the resource entry it looks up. The class has only public const
 * string members and no behavior.
 */
namespace Cognex.VisionPro.Barcode.Controls.Resources
{
    /// <summary>
    /// This class stores identifiers for string resources used by the barcode edit controls.
    /// </summary>
    public class CogResourceKeys
    {
        /// <summary>
        /// These are const fields, so their values are compiled into each caller. A changed value
        /// takes effect in another assembly only after that assembly is rebuilt.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";
        public const string RkBrowsigatorBarcode = "RkBrowsigatorBarcode";
        /// <summary>
        /// The numbered keys are not listed in numeric order, so find a key by name, not by its
        /// position in this list.
        /// </summary>
        public const string Rk1000 = "Rk1000";
        public const string Rk1001 = "Rk1001";
        public const string Rk1002 = "Rk1002";
        public const string Rk1003 = "Rk1003";
        public const string Rk1004 = "Rk1004";
        public const string Rk1005 = "Rk1005";
        public const string Rk1006 = "Rk1006";
        public const string Rk1007 = "Rk1007";
        public const string Rk1008 = "Rk1008";
        public const string Rk1009 = "Rk1009";
        public const string Rk1010 = "Rk1010";
        public const string Rk1011 = "Rk1011";
        public const string Rk1012 = "Rk1012";
        public const string Rk1013 = "Rk1013";
        public const string Rk1014 = "Rk1014";
        public const string Rk1016 = "Rk1016";
        public const string Rk1018 = "Rk1018";
        public const string Rk1019 = "Rk1019";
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
        public const string Rk1030 = "Rk1030";
        public const string Rk1031 = "Rk1031";
        public const string Rk1032 = "Rk1032";
        public const string Rk1034 = "Rk1034";
        public const string Rk1035 = "Rk1035";
        public const string Rk1036 = "Rk1036";
        public const string Rk1037 = "Rk1037";
        public const string Rk1038 = "Rk1038";
        public const string Rk1039 = "Rk1039";
        public const string Rk1040 = "Rk1040";
        public const string Rk1229 = "Rk1229";
        public const string Rk1230 = "Rk1230";
        public const string Rk1231 = "Rk1231";
        public const string Rk1232 = "Rk1232";
        public const string Rk1236 = "Rk1236";
        public const string Rk1237 = "Rk1237";
        public const string Rk1041 = "Rk1041";
        public const string Rk1042 = "Rk1042";
        public const string Rk1044 = "Rk1044";
        public const string Rk1045 = "Rk1045";
        public const string Rk1046 = "Rk1046";
        public const string Rk1047 = "Rk1047";
        public const string Rk1049 = "Rk1049";
        public const string Rk1050 = "Rk1050";
        public const string Rk1051 = "Rk1051";
        public const string Rk1052 = "Rk1052";
        public const string Rk1053 = "Rk1053";
        public const string Rk1056 = "Rk1056";
        public const string Rk1144 = "Rk1144";
        public const string Rk1057 = "Rk1057";
        public const string Rk1058 = "Rk1058";
        public const string Rk1059 = "Rk1059";
        public const string Rk1061 = "Rk1061";
        public const string Rk1062 = "Rk1062";
        public const string Rk1063 = "Rk1063";
        public const string Rk1064 = "Rk1064";
        public const string Rk1065 = "Rk1065";
        public const string Rk1066 = "Rk1066";
        public const string Rk1067 = "Rk1067";
        /// <summary>
        /// Rk1068 gives the Full ASCII Mode check box its text in the Code 39 editor, and Rk1069
        /// gives it its tool tip.
        /// </summary>
        public const string Rk1068 = "Rk1068";
        public const string Rk1069 = "Rk1069";
        public const string Rk1085 = "Rk1085";
        public const string Rk1086 = "Rk1086";
        public const string Rk1087 = "Rk1087";
        public const string Rk1088 = "Rk1088";
        public const string Rk1089 = "Rk1089";
        public const string Rk1090 = "Rk1090";
        public const string Rk1091 = "Rk1091";
        public const string Rk1092 = "Rk1092";
        public const string Rk1093 = "Rk1093";
        public const string Rk1094 = "Rk1094";
        public const string Rk1095 = "Rk1095";
        public const string Rk1210 = "Rk1210";
        public const string Rk1211 = "Rk1211";
        public const string Rk1212 = "Rk1212";
        public const string Rk1213 = "Rk1213";
        public const string Rk1214 = "Rk1214";
        public const string Rk1215 = "Rk1215";
        public const string Rk1216 = "Rk1216";
        public const string Rk1217 = "Rk1217";
        public const string Rk1218 = "Rk1218";
        public const string Rk1219 = "Rk1219";
        public const string Rk1220 = "Rk1220";
        public const string Rk1221 = "Rk1221";
        public const string Rk1222 = "Rk1222";
        public const string Rk1223 = "Rk1223";
        /// <summary>
        /// Rk1096 is the four-state type label and Rk1097 is the tool tip shared by that label and
        /// its combo box. Rk1098 and Rk1099 are two of the four type names.
        /// </summary>
        public const string Rk1096 = "Rk1096";
        public const string Rk1097 = "Rk1097";
        public const string Rk1098 = "Rk1098";
        public const string Rk1099 = "Rk1099";
        /// <summary>
        /// Rk1235 and Rk1245 are the other two four-state type names, for the Royal Mail with and
        /// without MOPS choices, even though their numbers are out of sequence.
        /// </summary>
        public const string Rk1235 = "Rk1235";
        public const string Rk1245 = "Rk1245";
        /// <summary>
        /// Rk1201 labels the RSS type combo box and Rk1202 is the tool tip shared by the label and
        /// the combo box. The RSS combo box takes its item texts from Rk1203, Rk1204 and Rk1206
        /// through Rk1209.
        /// </summary>
        public const string Rk1201 = "Rk1201";
        public const string Rk1202 = "Rk1202";
        public const string Rk1203 = "Rk1203";
        public const string Rk1204 = "Rk1204";
        public const string Rk1205 = "Rk1205";
        public const string Rk1206 = "Rk1206";
        public const string Rk1207 = "Rk1207";
        public const string Rk1208 = "Rk1208";
        public const string Rk1209 = "Rk1209";
        public const string Rk1104 = "Rk1104";
        public const string Rk1105 = "Rk1105";
        public const string Rk1145 = "Rk1145";
        public const string Rk1146 = "Rk1146";
        public const string Rk1240 = "Rk1240";
        public const string Rk1241 = "Rk1241";
        public const string Rk1242 = "Rk1242";
        public const string Rk1243 = "Rk1243";
        public const string Rk1244 = "Rk1244";
        public const string Rk1112 = "Rk1112";
        public const string Rk1113 = "Rk1113";
        public const string Rk1114 = "Rk1114";
        public const string Rk1115 = "Rk1115";
        public const string Rk1116 = "Rk1116";
        public const string Rk1117 = "Rk1117";
        public const string Rk1118 = "Rk1118";
        public const string Rk1119 = "Rk1119";
        public const string Rk1120 = "Rk1120";
        public const string Rk1121 = "Rk1121";
        public const string Rk1122 = "Rk1122";
        public const string Rk1123 = "Rk1123";
        public const string Rk1124 = "Rk1124";
        public const string Rk1125 = "Rk1125";
        public const string Rk1126 = "Rk1126";
        public const string Rk1127 = "Rk1127";
        public const string Rk1128 = "Rk1128";
        public const string Rk1200 = "Rk1200";
        public const string Rk1234 = "Rk1234";
        public const string Rk1238 = "Rk1238";
        public const string Rk1129 = "Rk1129";
        public const string Rk1224 = "Rk1224";
        public const string Rk1130 = "Rk1130";
        public const string Rk1131 = "Rk1131";
        public const string Rk1132 = "Rk1132";
        public const string Rk1133 = "Rk1133";
        public const string Rk1134 = "Rk1134";
        public const string Rk1135 = "Rk1135";
        public const string Rk1137 = "Rk1137";
        public const string Rk1225 = "Rk1225";
        public const string Rk1226 = "Rk1226";
        public const string Rk1227 = "Rk1227";
        public const string Rk1228 = "Rk1228";
        public const string Rk1139 = "Rk1139";
        public const string Rk1140 = "Rk1140";
        public const string Rk1141 = "Rk1141";
        public const string Rk1142 = "Rk1142";
        /// <summary>
        /// This group has one key per symbology parameter class and uses descriptive names instead
        /// of numbers.
        /// </summary>
        public const string RkCogBarcodeParamsI2Of5 = "RkCogBarcodeParamsI2Of5";
        public const string RkCogBarcodeParamsCode39 = "RkCogBarcodeParamsCode39";
        public const string RkCogBarcodeParamsCode128 = "RkCogBarcodeParamsCode128";
        public const string RkCogBarcodeParamsUpcEan = "RkCogBarcodeParamsUpcEan";
        public const string RkCogBarcodeParamsFourState = "RkCogBarcodeParamsFourState";
        public const string RkCogBarcodeParamsPostnet = "RkCogBarcodeParamsPostnet";
        public const string RkCogBarcodeParamsPlanet = "RkCogBarcodeParamsPlanet";
        public const string RkCogBarcodeParamsRSS = "RkCogBarcodeParamsRSS";
        public const string RkCogBarcodeParamsCode93 = "RkCogBarcodeParamsCode93";
        public const string RkCogBarcodeParamsCodabar = "RkCogBarcodeParamsCodabar";
        public const string RkCogBarcodeParamsPharmacode = "RkCogBarcodeParamsPharmacode";
        public const string RkCogBarcodeParamsPDF417 = "RkCogBarcodeParamsPDF417";
        public const string RkResult = "RkResult";
        public const string RkFailedToDecode = "RkFailedToDecode";
        public const string RkID = "RkID";
        public const string RkSymbology = "RkSymbology";
        public const string RkSubtype = "RkSubtype";
        public const string RkDecodedString = "RkDecodedString";
        public const string RkStatus = "RkStatus";
        public const string RkPrintQuality = "RkPrintQuality";
        public const string RkCenterX = "RkCenterX";
        public const string RkCenterY = "RkCenterY";
        public const string RkAngle = "RkAngle";
        public const string RkEdgeDetermination = "RkEdgeDetermination";
        public const string RkMinEdgeContrast = "RkMinEdgeContrast";
        public const string RkModulation = "RkModulation";
        public const string RkDefects = "RkDefects";
        public const string RkReferenceDecode = "RkReferenceDecode";
        public const string RkDecodability = "RkDecodability";
        public const string RkSymbolContrast = "RkSymbolContrast";
        public const string RkScanGrade = "RkScanGrade";
        public const string RkUnusedErrorCorrection = "RkUnusedErrorCorrection";
        public const string RkUniformIllumination = "RkUniformIllumination";
        public const string RkImageSharpness = "RkImageSharpness";
        public const string RkBounds0X = "RkBounds0X";
        public const string RkBounds0Y = "RkBounds0Y";
        public const string RkBounds1X = "RkBounds1X";
        public const string RkBounds1Y = "RkBounds1Y";
        public const string RkBounds2X = "RkBounds2X";
        public const string RkBounds2Y = "RkBounds2Y";
        public const string RkBounds3X = "RkBounds3X";
        public const string RkBounds3Y = "RkBounds3Y";
        /// <summary>
        /// RkDecodedStringCodePage has a matching Tip key. The same name and name-plus-Tip pairing
        /// is used for RkProcessingMode and RkAllowIdenticalSymbols below.
        /// </summary>
        public const string RkDecodedStringCodePage = "RkDecodedStringCodePage";
        public const string RkDecodedStringCodePageTip = "RkDecodedStringCodePageTip";
        public const string RkCodePage1252 = "RkCodePage1252";
        public const string RkCodePage932 = "RkCodePage932";
        public const string RkCodePage949 = "RkCodePage949";
        public const string RkCodePage936 = "RkCodePage936";
        public const string RkTipShowInputImage = "RkTipShowInputImage";

        public const string RkProcessingMode = "RkProcessingMode";
        public const string RkProcessingModeTip = "RkProcessingModeTip";
        public const string RkProcessingModeStandard = "RkProcessingModeStandard";
        public const string RkProcessingModeMax = "RkProcessingModeMax";

        public const string RkMinReflectance = "RkMinReflectance";

        public const string RkAllowIdenticalSymbols = "RkAllowIdenticalSymbols";
        public const string RkAllowIdenticalSymbolsTip = "RkAllowIdenticalSymbolsTip";
    }
}
