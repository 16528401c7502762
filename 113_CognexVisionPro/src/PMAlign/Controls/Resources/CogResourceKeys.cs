/*
 * Defines one public class that holds only string constants, each a key whose text is identical to
 * the constant's own identifier. The class has no methods and no changing state. Other code reads
 * these constants through the type name, so the only contract is the exact character sequence of
 * each value. Because each value spells its own name and C# forbids two members with one name, no
 * two keys in the class share a string. Source order carries no meaning: numbered keys appear out
 * of sequence, and a key is matched by its text alone.
 */
namespace Cognex.VisionPro.PMAlign.Controls.Resources
{
	/// <summary>
	///Contains string resource keys.
	///</summary>
	public class CogResourceKeys
	{
		/// <summary>
		/// Every member below is a const. C# makes a const implicitly static and copies its literal
		/// into any code that references it at compile time. A separately built assembly therefore
		/// keeps the old text until it is rebuilt, so changing a value here breaks callers compiled
		/// against the old one. The class is public and not static, so it can be instantiated, but
		/// an instance carries nothing because const members belong to the type.
		/// </summary>
		public const string RkHelpFile ="RkHelpFile";
		/// <summary>
		/// The value is written as a literal, not derived from the identifier. Renaming this
		/// constant with a tool that changes only identifiers leaves the key text as it was, so the
		/// name-equals-value pattern holds only while both are edited together.
		/// </summary>
		public const string RkBrowsigatorCogPMAlignEditV2 ="RkBrowsigatorCogPMAlignEditV2";
		/// <summary>
		/// The numbered keys start here. Nothing in this class gives the digits any meaning or
		/// parses them. For example, Rk1000 is simply the six-character string "Rk1000", and its
		/// place in the list has no effect on it.
		/// </summary>
		public const string Rk1000 ="Rk1000";
		public const string Rk1002 ="Rk1002";
		public const string Rk1003 ="Rk1003";
		public const string Rk1004 ="Rk1004";
		public const string Rk1005 ="Rk1005";
		public const string Rk1006 ="Rk1006";
		public const string Rk1007 ="Rk1007";
		public const string Rk1008 ="Rk1008";
		public const string Rk1009 ="Rk1009";
		/// <summary>
		/// Rk1072 sits between Rk1009 and Rk1010, and similar interleaving continues through this
		/// run. Each constant is reached by name and its value is its name, so reordering or
		/// regrouping these lines changes no value.
		/// </summary>
		public const string Rk1072 ="Rk1072";
		public const string Rk1010 ="Rk1010";
		public const string Rk1073 ="Rk1073";
		public const string Rk1011 ="Rk1011";
		public const string Rk1074 ="Rk1074";
		public const string Rk1012 ="Rk1012";
		public const string Rk1013 ="Rk1013";
		public const string Rk1078 ="Rk1078";
		public const string Rk1014 ="Rk1014";
		public const string Rk1079 ="Rk1079";
		public const string Rk1015 ="Rk1015";
		public const string Rk1080 ="Rk1080";
		public const string Rk1016 ="Rk1016";
		public const string Rk1082 ="Rk1082";
		public const string Rk1017 ="Rk1017";
		public const string Rk1083 ="Rk1083";
		public const string Rk1018 ="Rk1018";
		public const string Rk1084 ="Rk1084";
		public const string Rk1019 ="Rk1019";
		public const string Rk1085 ="Rk1085";
		public const string Rk1020 ="Rk1020";
		public const string Rk1086 ="Rk1086";
		public const string Rk1021 ="Rk1021";
		public const string Rk1087 ="Rk1087";
		public const string Rk1022 ="Rk1022";
		public const string Rk1089 ="Rk1089";
		public const string Rk1091 ="Rk1091";
		public const string Rk1024 ="Rk1024";
		public const string Rk1025 ="Rk1025";
		public const string Rk1092 ="Rk1092";
		public const string Rk1026 ="Rk1026";
		public const string Rk1093 ="Rk1093";
		public const string Rk1027 ="Rk1027";
		public const string Rk1094 ="Rk1094";
		public const string Rk1095 ="Rk1095";
		public const string Rk1096 ="Rk1096";
		public const string Rk1030 ="Rk1030";
		public const string Rk1097 ="Rk1097";
		public const string Rk1031 ="Rk1031";
		/// <summary>
		/// Rk1211 and Rk1212 appear inside the run around Rk1031 and Rk1032. This is another spot
		/// where position in the file has no bearing on the key.
		/// </summary>
		public const string Rk1211 ="Rk1211";
		public const string Rk1212 ="Rk1212";
		public const string Rk1032 ="Rk1032";
		public const string Rk1099 ="Rk1099";
		public const string Rk1033 ="Rk1033";
		public const string Rk1100 ="Rk1100";
		public const string Rk1034 ="Rk1034";
		public const string Rk1101 ="Rk1101";
		public const string Rk1102 ="Rk1102";
		public const string Rk1036 ="Rk1036";
		public const string Rk1103 ="Rk1103";
		public const string Rk1037 ="Rk1037";
		public const string Rk1104 ="Rk1104";
		public const string Rk1038 ="Rk1038";
		public const string Rk1105 ="Rk1105";
		/// <summary>
		/// A block of Rk1218 through Rk1221 is placed here, again independent of the neighbouring
		/// numbers.
		/// </summary>
		public const string Rk1218 ="Rk1218";
		public const string Rk1219 ="Rk1219";
		public const string Rk1220 ="Rk1220";
		public const string Rk1221 ="Rk1221";
		public const string Rk1039 ="Rk1039";
		public const string Rk1040 ="Rk1040";
		public const string Rk1042 ="Rk1042";
		public const string Rk1109 ="Rk1109";
		public const string Rk1043 ="Rk1043";
		public const string Rk1044 ="Rk1044";
		public const string Rk1045 ="Rk1045";
		public const string Rk1132 ="Rk1132";
		public const string Rk1046 ="Rk1046";
		public const string Rk1133 ="Rk1133";
		public const string Rk1047 ="Rk1047";
		public const string Rk1134 ="Rk1134";
		public const string Rk1048 ="Rk1048";
		public const string Rk1135 ="Rk1135";
		public const string Rk1049 ="Rk1049";
		public const string Rk1140 ="Rk1140";
		/// <summary>
		/// Rk1239 through Rk1241 sit between the Rk1140 and Rk1051 entries. The highest numbered
		/// key, Rk1242, comes much later, so the highest numbers cannot be found by looking at one
		/// end of the list.
		/// </summary>
		public const string Rk1239 ="Rk1239";
		public const string Rk1240 ="Rk1240";
		public const string Rk1241 ="Rk1241";
		public const string Rk1051 ="Rk1051";
		public const string Rk1141 ="Rk1141";
		public const string Rk1052 ="Rk1052";
		public const string Rk1142 ="Rk1142";
		public const string Rk1053 ="Rk1053";
		public const string Rk1143 ="Rk1143";
		public const string Rk1054 ="Rk1054";
		public const string Rk1144 ="Rk1144";
		public const string Rk1055 ="Rk1055";
		public const string Rk1145 ="Rk1145";
		public const string Rk1056 ="Rk1056";
		public const string Rk1148 ="Rk1148";
		public const string Rk1058 ="Rk1058";
		public const string Rk1150 ="Rk1150";
		public const string Rk1059 ="Rk1059";
		public const string Rk1060 ="Rk1060";
		public const string Rk1152 ="Rk1152";
		public const string Rk1153 ="Rk1153";
		public const string Rk1062 ="Rk1062";
		public const string Rk1063 ="Rk1063";
		public const string Rk1064 ="Rk1064";
		public const string Rk1065 ="Rk1065";
		public const string Rk1066 ="Rk1066";
		/// <summary>
		/// Rk1098 is declared here, far from Rk1097 and Rk1099. Before adding a numbered key,
		/// search the whole class for that number. A duplicate identifier fails to compile, but a
		/// new identifier given a copied value would create two names for one key.
		/// </summary>
		public const string Rk1098 ="Rk1098";
		public const string Rk1111 ="Rk1111";
		public const string Rk1115 ="Rk1115";
		public const string Rk1116 ="Rk1116";
		public const string Rk1117 ="Rk1117";
		public const string Rk1118 ="Rk1118";
		public const string Rk1119 ="Rk1119";
		public const string Rk1120 ="Rk1120";
		public const string Rk1121 ="Rk1121";
		public const string Rk1122 ="Rk1122";
		public const string Rk1123 ="Rk1123";
		public const string Rk1124 ="Rk1124";
		public const string Rk1126 ="Rk1126";
		public const string Rk1127 ="Rk1127";
		public const string Rk1128 ="Rk1128";
		public const string Rk1129 ="Rk1129";
		public const string Rk1146 ="Rk1146";
		public const string Rk1155 ="Rk1155";
		public const string Rk1156 ="Rk1156";
		public const string Rk1157 ="Rk1157";
		public const string Rk1158 ="Rk1158";
		public const string Rk1161 ="Rk1161";
		public const string Rk1162 ="Rk1162";
		public const string Rk1163 ="Rk1163";
		public const string Rk1165 ="Rk1165";
		public const string Rk1166 ="Rk1166";
		public const string Rk1167 ="Rk1167";
		public const string Rk1168 ="Rk1168";
		public const string Rk1169 ="Rk1169";
		public const string Rk1170 ="Rk1170";
		public const string Rk1171 ="Rk1171";
		public const string Rk1172 ="Rk1172";
		public const string Rk1173 ="Rk1173";
		public const string Rk1174 ="Rk1174";
		public const string Rk1175 ="Rk1175";
		public const string Rk1176 ="Rk1176";
		public const string Rk1177 ="Rk1177";
		public const string Rk1178 ="Rk1178";
		public const string Rk1179 ="Rk1179";
		public const string Rk1180 ="Rk1180";
		public const string Rk1181 ="Rk1181";
		public const string Rk1182 ="Rk1182";
		public const string Rk1183 ="Rk1183";
		public const string Rk1184 ="Rk1184";
		public const string Rk1185 ="Rk1185";
		public const string Rk1186 ="Rk1186";
		public const string Rk1187 ="Rk1187";
		/// <summary>
		/// Rk1160 follows Rk1187, one more case where the listing order differs from the numeric
		/// order.
		/// </summary>
		public const string Rk1160 ="Rk1160";
		public const string Rk1223 ="Rk1223";
		public const string Rk1224 ="Rk1224";
		public const string Rk1225 ="Rk1225";
		public const string Rk1188 ="Rk1188";
		public const string Rk1189 ="Rk1189";
		public const string Rk1193 ="Rk1193";
		public const string Rk1194 ="Rk1194";
		public const string Rk1195 ="Rk1195";
		public const string Rk1196 ="Rk1196";
		public const string Rk1197 ="Rk1197";
		public const string Rk1198 ="Rk1198";
		public const string Rk1199 ="Rk1199";
		public const string Rk1200 ="Rk1200";
		public const string Rk1201 ="Rk1201";
		public const string Rk1202 ="Rk1202";
		public const string Rk1204 ="Rk1204";
		/// <summary>
		/// Rk1041 and, a few lines later, Rk1001 appear near the end of the numbered run. Low
		/// numbers are not all at the top.
		/// </summary>
		public const string Rk1041 ="Rk1041";
		public const string Rk1112 ="Rk1112";
		public const string Rk1113 ="Rk1113";
		public const string Rk1001 ="Rk1001";
		public const string Rk1114 ="Rk1114";
		public const string Rk1206 ="Rk1206";
		public const string Rk1210 ="Rk1210";
		public const string Rk1213 ="Rk1213";
		public const string Rk1214 ="Rk1214";
		public const string Rk1215 ="Rk1215";
		public const string Rk1216 ="Rk1216";
		public const string Rk1217 ="Rk1217";
		public const string Rk1227 ="Rk1227";
		public const string Rk1228 ="Rk1228";
		public const string Rk1229 ="Rk1229";
		public const string Rk1230 ="Rk1230";
		public const string Rk1231 ="Rk1231";
		public const string Rk1232 ="Rk1232";
		public const string Rk1233 ="Rk1233";
		public const string Rk1234 ="Rk1234";
		public const string Rk1235 ="Rk1235";
		public const string Rk1236 ="Rk1236";
		public const string Rk1237 ="Rk1237";
		public const string Rk1238 ="Rk1238";
		public const string Rk1222 ="Rk1222";
		public const string Rk1226 ="Rk1226";
		/// <summary>
		/// Rk1067 through Rk1075 form one of the last numbered groups. As everywhere above, the
		/// value matches the identifier exactly.
		/// </summary>
		public const string Rk1067 ="Rk1067";
		public const string Rk1068 ="Rk1068";
		public const string Rk1069 ="Rk1069";
		public const string Rk1071 ="Rk1071";
		public const string Rk1075 ="Rk1075";
		public const string Rk1164 ="Rk1164";
		public const string Rk1190 ="Rk1190";
		public const string Rk1191 ="Rk1191";
		public const string Rk1192 ="Rk1192";
		public const string Rk1207 ="Rk1207";
		public const string Rk1208 ="Rk1208";
		public const string Rk1209 ="Rk1209";
		/// <summary>
		/// Rk1242 is the last numbered key and the highest number used in the class. Every key
		/// after it has a worded identifier.
		/// </summary>
		public const string Rk1242 ="Rk1242";
		/// <summary>
		/// From here on the identifiers are words rather than numbers. The same rule applies: each
		/// value is the identifier spelled out character for character.
		/// </summary>
		public const string RkTrainingError ="RkTrainingError";
		public const string RkLoadError ="RkLoadError";
		public const string RkSaveError ="RkSaveError";
		public const string RkImageMaskDontCareWithClutter ="RkImageMaskDontCareWithClutter";
		/// <summary>
		/// Here "Tip" is a prefix, and RkTipRunMode and RkTipDeformationFit below follow the same
		/// form. Elsewhere "Tip" is a suffix, as in RkRepeatingPatternsTip. Both forms coexist, so
		/// a text search for one form will not find keys written in the other.
		/// </summary>
		public const string RkTipShowInputImage ="RkTipShowInputImage";
		public const string RkRepeatingPatterns ="RkRepeatingPatterns";
		/// <summary>
		/// This is the first instance of a frequent layout: a base key followed by a key with the
		/// same stem plus "Tip". Each half is an independent constant, so renaming or removing one
		/// leaves the other untouched.
		/// </summary>
		public const string RkRepeatingPatternsTip ="RkRepeatingPatternsTip";
		public const string RkAutoEdgeThreshold ="RkAutoEdgeThreshold";
		public const string RkAutoEdgeThresholdTip ="RkAutoEdgeThresholdTip";
		public const string RkCoarseAcceptThresholdEnabled ="RkCoarseAcceptThresholdEnabled";
		public const string RkCoarseAcceptThresholdEnabledTip ="RkCoarseAcceptThresholdEnabledTip";
		/// <summary>
		/// RkTrainEdgeThresholdTip, RkRunEdgeThresholdTip and RkCoarseAcceptThresholdTip have no
		/// key of the same stem without the suffix in this class. The base-plus-Tip pairing is a
		/// naming habit, not something the code enforces.
		/// </summary>
		public const string RkTrainEdgeThresholdTip ="RkTrainEdgeThresholdTip";
		public const string RkRunEdgeThresholdTip ="RkRunEdgeThresholdTip";
		public const string RkCoarseAcceptThresholdTip ="RkCoarseAcceptThresholdTip";
		public const string RkRunMode ="RkRunMode";
		public const string RkTipRunMode ="RkTipRunMode";
		public const string RkRefineStartPose ="RkRefineStartPose";
		public const string RkSearchImage ="RkSearchImage";
		public const string RkPerspective ="RkPerspective";
		public const string RkSurfaceFlex ="RkSurfaceFlex";
		public const string RkDeformationFit ="RkDeformationFit";
		public const string RkTipDeformationFit ="RkTipDeformationFit";
		/// <summary>
		/// The X and Y control-point keys each come with their own prefix-style Tip key. That gives
		/// four separate strings, no two of which share a value.
		/// </summary>
		public const string RkControlPointsX ="RkControlPointsX";
		public const string RkTipControlPointsX ="RkTipControlPointsX";
		public const string RkControlPointsY ="RkControlPointsY";
		public const string RkTipControlPointsY ="RkTipControlPointsY";
		public const string RkSmoothness ="RkSmoothness";
		public const string RkTipSmoothness ="RkTipSmoothness";
		public const string RkCogPMAlignCtl ="RkCogPMAlignCtl";
		public const string RkPartialMatch ="RkPartialMatch";
		/// <summary>
		/// These two suffix-Tip keys extend the RkPartialMatch stem with extra words. Their text
		/// cannot be produced by appending "Tip" to any base key in the class.
		/// </summary>
		public const string RkPartialMatchEnabledTip ="RkPartialMatchEnabledTip";
		public const string RkPartialMatchCoverageThresholdTip ="RkPartialMatchCoverageThresholdTip";
		public const string RkCouldNotCreateLineSegment ="RkCouldNotCreateLineSegment";
		public const string RkSelectShapes ="RkSelectShapes";
		/// <summary>
		/// These selection-mode keys differ only in their final words, such as StartPoint, EndPoint
		/// and BendPoint. The values are distinct strings that share a long common prefix, so a
		/// typo near the end of one can quietly name another.
		/// </summary>
		public const string RkSelectionModeSelectShapes ="RkSelectionModeSelectShapes";
		public const string RkSelectionModeAddLineSegStartPoint ="RkSelectionModeAddLineSegStartPoint";
		public const string RkSelectionModeAddLineSegEndPoint ="RkSelectionModeAddLineSegEndPoint";
		public const string RkSelectionModeAddEllipticalArcStartPoint ="RkSelectionModeAddEllipticalArcStartPoint";
		public const string RkSelectionModeAddEllipticalArcEndPoint ="RkSelectionModeAddEllipticalArcEndPoint";
		public const string RkSelectionModeAddEllipticalArcBendPoint ="RkSelectionModeAddEllipticalArcBendPoint";
		public const string RkExtractShapes ="RkExtractShapes";
		public const string RkPolarizeShapes ="RkPolarizeShapes";
		public const string RkComposeContour ="RkComposeContour";
		public const string RkFlipRotate ="RkFlipRotate";
		public const string RkAddLineSeg ="RkAddLineSeg";
		public const string RkAddEllipArc ="RkAddEllipArc";
		public const string RkAddAffRect ="RkAddAffRect";
		public const string RkAddCircle ="RkAddCircle";
		public const string RkAddEllipse ="RkAddEllipse";
		public const string RkAddPolygon ="RkAddPolygon";
		public const string RkAddCountour ="RkAddCountour";
		/// <summary>
		/// The digits in this identifier are part of the key text like any other character. Nothing
		/// in the class treats them as numbers.
		/// </summary>
		public const string RkCouldNotMapShapeFrom0SpaceTo1 ="RkCouldNotMapShapeFrom0SpaceTo1";
		public const string RkShapeWillNotBeMappedToTheCompositeBecauseItsSSN ="RkShapeWillNotBeMappedToTheCompositeBecauseItsSSN";
		public const string RkUnsupportedShape ="RkUnsupportedShape";
		public const string RkCouldNotCreateEllipticalArc ="RkCouldNotCreateEllipticalArc";
		/// <summary>
		/// RkSelectionModeAddAffineRectanglePoPoint and the next line's PoppPoint differ only by
		/// the letters "pp". The ellipse pair further down uses the same two endings, giving four
		/// distinct keys in all.
		/// </summary>
		public const string RkSelectionModeAddAffineRectanglePoPoint ="RkSelectionModeAddAffineRectanglePoPoint";
		public const string RkSelectionModeAddAffineRectanglePoppPoint ="RkSelectionModeAddAffineRectanglePoppPoint";
		public const string RkCouldNotCreateAffineRectangle ="RkCouldNotCreateAffineRectangle";
		public const string RkSelectionModeAddCircleStartPoint ="RkSelectionModeAddCircleStartPoint";
		public const string RkSelectionModeAddCircleEndPoint ="RkSelectionModeAddCircleEndPoint";
		public const string RkCouldNotCreateCircle ="RkCouldNotCreateCircle";
		public const string RkSelectionModeAddEllipsePoPoint ="RkSelectionModeAddEllipsePoPoint";
		public const string RkSelectionModeAddEllipsePoppPoint ="RkSelectionModeAddEllipsePoppPoint";
		public const string RkCouldNotCreateEllipse ="RkCouldNotCreateEllipse";
		/// <summary>
		/// Vertex0, Vertex1 and VertexN end three separate keys. The same three endings repeat for
		/// the Countour set below, spelled exactly as in the identifiers.
		/// </summary>
		public const string RkSelectionModeAddPolygonVertex0 ="RkSelectionModeAddPolygonVertex0";
		public const string RkSelectionModeAddPolygonVertex1 ="RkSelectionModeAddPolygonVertex1";
		public const string RkSelectionModeAddPolygonVertexN ="RkSelectionModeAddPolygonVertexN";
		public const string RkCouldNotCreatePolygon ="RkCouldNotCreatePolygon";
		public const string RkSelectionModeAddCountourVertex0 ="RkSelectionModeAddCountourVertex0";
		public const string RkSelectionModeAddCountourVertex1 ="RkSelectionModeAddCountourVertex1";
		public const string RkSelectionModeAddCountourVertexN ="RkSelectionModeAddCountourVertexN";
		public const string RkCouldNotCreateCountour ="RkCouldNotCreateCountour";
		/// <summary>
		/// RkInvalidSSN, RkUnknownSSN and RkComposeContourUnknownSSN are three different keys. They
		/// are matched by their full text, not by the shared ending.
		/// </summary>
		public const string RkInvalidSSN ="RkInvalidSSN";
		/// <summary>
		/// The closure set and the polarity set each include a key ending in DontCare. They are
		/// separate strings because the stems before that ending differ.
		/// </summary>
		public const string RkCogShapeExtractClosureConstantsDontCare ="RkCogShapeExtractClosureConstantsDontCare";
		public const string RkCogShapeExtractClosureConstantsOpen ="RkCogShapeExtractClosureConstantsOpen";
		public const string RkCogShapeExtractClosureConstantsClosed ="RkCogShapeExtractClosureConstantsClosed";
		public const string RkCogShapeExtractPolarityConstantsDontCare ="RkCogShapeExtractPolarityConstantsDontCare";
		public const string RkCogShapeExtractPolarityConstantsLightOnDark ="RkCogShapeExtractPolarityConstantsLightOnDark";
		public const string RkCogShapeExtractPolarityConstantsDarkOnLight ="RkCogShapeExtractPolarityConstantsDarkOnLight";
		public const string RkSelectionModeExtractShapes ="RkSelectionModeExtractShapes";
		public const string RkExtractShapesTrainImageRequired ="RkExtractShapesTrainImageRequired";
		/// <summary>
		/// Four combine-mode keys share one long stem and differ only in the last word. Each value
		/// repeats the full identifier.
		/// </summary>
		public const string RkCogShapePolarizeCombineModeConstantsIgnoreOriginal ="RkCogShapePolarizeCombineModeConstantsIgnoreOriginal";
		public const string RkCogShapePolarizeCombineModeConstantsOriginalPrecedence ="RkCogShapePolarizeCombineModeConstantsOriginalPrecedence";
		public const string RkCogShapePolarizeCombineModeConstantsImagePrecedence ="RkCogShapePolarizeCombineModeConstantsImagePrecedence";
		public const string RkCogShapePolarizeCombineModeConstantsSetUndefined ="RkCogShapePolarizeCombineModeConstantsSetUndefined";
		public const string RkSelectionModePolarizeShapes ="RkSelectionModePolarizeShapes";
		public const string RkPolarizeShapeNoShapeSelected ="RkPolarizeShapeNoShapeSelected";
		/// <summary>
		/// This first group uses stems like RkFFlipOK and RkFFlipFlipHorizontal. A later group uses
		/// RkFFlipBtnOK and RkFFlipRbFlipHorizontal. The near-identical names are distinct strings,
		/// so code that reads one gets nothing from the other.
		/// </summary>
		public const string RkFFlipOK ="RkFFlipOK";
		public const string RkFFlipCancel ="RkFFlipCancel";
		public const string RkFFlipFlipHorizontal ="RkFFlipFlipHorizontal";
		public const string RkFFlipFlipVertical ="RkFFlipFlipVertical";
		public const string RkFFlipRotate90 ="RkFFlipRotate90";
		public const string RkFFlipRotate180 ="RkFFlipRotate180";
		public const string RkFFlipRotate270 ="RkFFlipRotate270";
		public const string RkSelectionModeFlipShapes ="RkSelectionModeFlipShapes";
		public const string RkFlipShapeNoShapeSelected ="RkFlipShapeNoShapeSelected";
		public const string RkFSelectUndefinedShapesSplitMixed ="RkFSelectUndefinedShapesSplitMixed";
		public const string RkFMapShapesMapShapes ="RkFMapShapesMapShapes";
		/// <summary>
		/// The open-dialog filter key here and the save-dialog filter key below are two independent
		/// constants. Changing one does not affect the other.
		/// </summary>
		public const string RkFileOpenDialogFilter ="RkFileOpenDialogFilter";
		public const string RkUnknownFileFormat ="RkUnknownFileFormat";
		public const string RkUnknownSSN ="RkUnknownSSN";
		/// <summary>
		/// The RkFDXFFileToolTip keys form one set, and the RkFDXFFile keys without "ToolTip"
		/// follow after the filter and error keys. For example, RkFDXFFileSelectAll and
		/// RkFDXFFileToolTipButtonSelectAll are different strings.
		/// </summary>
		public const string RkFDXFFileToolTipLayers ="RkFDXFFileToolTipLayers";
		public const string RkFDXFFileToolTipGroups ="RkFDXFFileToolTipGroups";
		public const string RkFDXFFileToolTipAllShapes ="RkFDXFFileToolTipAllShapes";
		public const string RkFDXFFileToolTipListBoxLayers ="RkFDXFFileToolTipListBoxLayers";
		public const string RkFDXFFileToolTipListBoxGroups ="RkFDXFFileToolTipListBoxGroups";
		public const string RkFDXFFileToolTipButtonOK ="RkFDXFFileToolTipButtonOK";
		public const string RkFDXFFileToolTipButtonCancel ="RkFDXFFileToolTipButtonCancel";
		public const string RkFDXFFileToolTipButtonSelectAll ="RkFDXFFileToolTipButtonSelectAll";
		public const string RkFDXFFileToolTipButtonDeSelectAll ="RkFDXFFileToolTipButtonDeSelectAll";
		public const string RkFDXFFileToolTipNoLayerSelected ="RkFDXFFileToolTipNoLayerSelected";
		public const string RkFDXFFileToolTipNoGroupSelected ="RkFDXFFileToolTipNoGroupSelected";
		public const string RkFileSaveDialogFilter ="RkFileSaveDialogFilter";
		public const string RkNoShapeModelsSelectedExporting ="RkNoShapeModelsSelectedExporting";
		public const string RkErrorWhileSaving ="RkErrorWhileSaving";
		/// <summary>
		/// This set and the ToolTip set above use different word orders and casing, for example
		/// DeselectAll here and ButtonDeSelectAll there. Neither key can be produced from the other
		/// by inserting or removing a single fragment.
		/// </summary>
		public const string RkFDXFFileTitle ="RkFDXFFileTitle";
		public const string RkFDXFFileShapeExtractionData ="RkFDXFFileShapeExtractionData";
		public const string RkFDXFFileLayers ="RkFDXFFileLayers";
		public const string RkFDXFFileGroups ="RkFDXFFileGroups";
		public const string RkFDXFFileAllShapes ="RkFDXFFileAllShapes";
		public const string RkFDXFFileConnectAdjacentShapes ="RkFDXFFileConnectAdjacentShapes";
		public const string RkFDXFFileDoNotConnect ="RkFDXFFileDoNotConnect";
		public const string RkFDXFFileConnectCoincidentPoints ="RkFDXFFileConnectCoincidentPoints";
		public const string RkFDXFFileConnectNeighboringPoints ="RkFDXFFileConnectNeighboringPoints";
		public const string RkFDXFFileSelectAll ="RkFDXFFileSelectAll";
		public const string RkFDXFFileDeselectAll ="RkFDXFFileDeselectAll";
		public const string RkFDXFFileOK ="RkFDXFFileOK";
		public const string RkFDXFFileCancel ="RkFDXFFileCancel";
		/// <summary>
		/// RkFFlipBtnOK and RkFFlipBtnCancel add "Btn" to stems that already exist without it
		/// above, so each of these is a separate key.
		/// </summary>
		public const string RkFFlipBtnOK ="RkFFlipBtnOK";
		public const string RkFFlipBtnCancel ="RkFFlipBtnCancel";
		public const string RkFFlipTitle ="RkFFlipTitle";
		public const string RkFFlipGrFlipOrRotate ="RkFFlipGrFlipOrRotate";
		public const string RkFFlipRbFlipHorizontal ="RkFFlipRbFlipHorizontal";
		public const string RkFFlipRbFlipVertical ="RkFFlipRbFlipVertical";
		public const string RkFFlipRbRotate90 ="RkFFlipRbRotate90";
		public const string RkFFlipRbRotate180 ="RkFFlipRbRotate180";
		public const string RkFFlipRbRotate270 ="RkFFlipRbRotate270";
		/// <summary>
		/// Four map-shape keys share the RkFMapShapes stem. They sit apart from
		/// RkFMapShapesMapShapes, declared earlier, which is another distinct key.
		/// </summary>
		public const string RkFMapShapesTitle ="RkFMapShapesTitle";
		public const string RkFMapShapesMap ="RkFMapShapesMap";
		public const string RkFMapShapesDoNotMap ="RkFMapShapesDoNotMap";
		public const string RkFMapShapesCancel ="RkFMapShapesCancel";
		/// <summary>
		/// These undefined-shape keys all begin with the same stem as
		/// RkFSelectUndefinedShapesSplitMixed, declared earlier. Each is a full, separate string.
		/// </summary>
		public const string RkFSelectUndefinedShapesTitle ="RkFSelectUndefinedShapesTitle";
		public const string RkFSelectUndefinedShapesBtnSplit ="RkFSelectUndefinedShapesBtnSplit";
		public const string RkFSelectUndefinedShapesBtnSelectMixed ="RkFSelectUndefinedShapesBtnSelectMixed";
		public const string RkFSelectUndefinedShapesBtnCancel ="RkFSelectUndefinedShapesBtnCancel";
		/// <summary>
		/// The shape-extraction identifiers embed short lowercase fragments directly after
		/// "Extraction", for example RkShapeExtractionlblContrastThreshold. The values reproduce
		/// that mixed casing exactly. Ordinal string equality in .NET is case-sensitive, so text
		/// built with different capitalisation would not equal these values.
		/// </summary>
		public const string RkShapeExtractionTitle ="RkShapeExtractionTitle";
		public const string RkShapeExtractionGbEdgeChainExtraction ="RkShapeExtractionGbEdgeChainExtraction";
		public const string RkShapeExtractionlblContrastThreshold ="RkShapeExtractionlblContrastThreshold";
		public const string RkShapeExtractionlblConnectTolerance ="RkShapeExtractionlblConnectTolerance";
		public const string RkShapeExtractioncbPerimeterLimitsEnabled ="RkShapeExtractioncbPerimeterLimitsEnabled";
		public const string RkShapeExtractionlblPerimeterLimitMin ="RkShapeExtractionlblPerimeterLimitMin";
		public const string RkShapeExtractionlblPerimeterLimitMax ="RkShapeExtractionlblPerimeterLimitMax";
		public const string RkShapeExtractiongbRankMode ="RkShapeExtractiongbRankMode";
		public const string RkShapeExtractionrbRankModePerimeter ="RkShapeExtractionrbRankModePerimeter";
		public const string RkShapeExtractionrbRankModeContrast ="RkShapeExtractionrbRankModeContrast";
		public const string RkShapeExtractionrbRankModeProximity ="RkShapeExtractionrbRankModeProximity";
		public const string RkShapeExtractionlblProximityShape ="RkShapeExtractionlblProximityShape";
		/// <summary>
		/// Five vocabulary keys follow this group key, one per shape kind. They share everything up
		/// to the final shape word.
		/// </summary>
		public const string RkShapeExtractiongbExtractShapeAs ="RkShapeExtractiongbExtractShapeAs";
		public const string RkShapeExtractionchkVocabularyLineSegment ="RkShapeExtractionchkVocabularyLineSegment";
		public const string RkShapeExtractionchkVocabularyCircle ="RkShapeExtractionchkVocabularyCircle";
		public const string RkShapeExtractionchkVocabularyEllipse ="RkShapeExtractionchkVocabularyEllipse";
		public const string RkShapeExtractionchkVocabularyCircularArc ="RkShapeExtractionchkVocabularyCircularArc";
		public const string RkShapeExtractionchkVocabularyEllipticalArc ="RkShapeExtractionchkVocabularyEllipticalArc";
		public const string RkShapeExtractionlblClosure ="RkShapeExtractionlblClosure";
		public const string RkShapeExtractionlblPolarity ="RkShapeExtractionlblPolarity";
		public const string RkShapeExtractionlblApproximationTolerance ="RkShapeExtractionlblApproximationTolerance";
		public const string RkShapeExtractionlblMaximumNumShapes ="RkShapeExtractionlblMaximumNumShapes";
		public const string RkShapeExtractionbtnOK ="RkShapeExtractionbtnOK";
		public const string RkShapeExtractionbtnCancel ="RkShapeExtractionbtnCancel";
		/// <summary>
		/// The ToolTip keys in this run mirror the extraction keys above, but their fragments
		/// differ. The label key RkShapeExtractionlblContrastThreshold is paired with
		/// RkShapeExtractionToolTipnumContrastThreshold, and lblMaximumNumShapes with
		/// ToolTipnumMaxShapes. One cannot be derived from the other by string substitution.
		/// </summary>
		public const string RkShapeExtractionToolTipnumContrastThreshold ="RkShapeExtractionToolTipnumContrastThreshold";
		public const string RkShapeExtractionToolTipnumConnectTolerance ="RkShapeExtractionToolTipnumConnectTolerance";
		public const string RkShapeExtractionToolTipcbPerimeterLimitsEnabled ="RkShapeExtractionToolTipcbPerimeterLimitsEnabled";
		public const string RkShapeExtractionToolTipnumPerimeterLimitMin ="RkShapeExtractionToolTipnumPerimeterLimitMin";
		public const string RkShapeExtractionToolTipnumPerimeterLimitMax ="RkShapeExtractionToolTipnumPerimeterLimitMax";
		public const string RkShapeExtractionToolTiprbRankModePerimeter ="RkShapeExtractionToolTiprbRankModePerimeter";
		public const string RkShapeExtractionToolTiprbRankModeContrast ="RkShapeExtractionToolTiprbRankModeContrast";
		public const string RkShapeExtractionToolTiprbRankModeProximity ="RkShapeExtractionToolTiprbRankModeProximity";
		public const string RkShapeExtractionToolTipcboProximityShape ="RkShapeExtractionToolTipcboProximityShape";
		public const string RkShapeExtractionToolTipchkVocabularyLineSegment ="RkShapeExtractionToolTipchkVocabularyLineSegment";
		public const string RkShapeExtractionToolTipchkVocabularyCircle ="RkShapeExtractionToolTipchkVocabularyCircle";
		public const string RkShapeExtractionToolTipchkVocabularyEllipse ="RkShapeExtractionToolTipchkVocabularyEllipse";
		public const string RkShapeExtractionToolTipchkVocabularyCircularArc ="RkShapeExtractionToolTipchkVocabularyCircularArc";
		public const string RkShapeExtractionToolTipchkVocabularyEllipticalArc ="RkShapeExtractionToolTipchkVocabularyEllipticalArc";
		public const string RkShapeExtractionToolTipcboClosure ="RkShapeExtractionToolTipcboClosure";
		public const string RkShapeExtractionToolTipcboPolarity ="RkShapeExtractionToolTipcboPolarity";
		public const string RkShapeExtractionToolTipnumApproximationTolerance ="RkShapeExtractionToolTipnumApproximationTolerance";
		public const string RkShapeExtractionToolTipnumMaxShapes ="RkShapeExtractionToolTipnumMaxShapes";
		/// <summary>
		/// The polarization keys put the fragment after "Polarization" with no separator, like the
		/// extraction keys. The last of them is listed after the OK and Cancel keys, which has no
		/// effect on any value.
		/// </summary>
		public const string RkFShapePolarizationTitle ="RkFShapePolarizationTitle";
		public const string RkFShapePolarizationgbProbeSettings ="RkFShapePolarizationgbProbeSettings";
		public const string RkFShapePolarizationlblContrastThreshold ="RkFShapePolarizationlblContrastThreshold";
		public const string RkFShapePolarizationgbPolarityConsolidation ="RkFShapePolarizationgbPolarityConsolidation";
		public const string RkFShapePolarizationrbMaintainShape ="RkFShapePolarizationrbMaintainShape";
		public const string RkFShapePolarizationrbAllowBreaks ="RkFShapePolarizationrbAllowBreaks";
		public const string RkFShapePolarizationlblMinimumPolarityPerimeter ="RkFShapePolarizationlblMinimumPolarityPerimeter";
		public const string RkFShapePolarizationlblCombineMode ="RkFShapePolarizationlblCombineMode";
		public const string RkFShapePolarizationbtnOK ="RkFShapePolarizationbtnOK";
		public const string RkFShapePolarizationbtnCancel ="RkFShapePolarizationbtnCancel";
		public const string RkFShapePolarizationlblConstrastingOffset ="RkFShapePolarizationlblConstrastingOffset";
		/// <summary>
		/// This polarity set uses Negative, Undefined and Positive. A second set later uses
		/// BrightOnDark, Undefined0 and DarkOnBright. RkShapePropertiescogRadioButtonUndefined and
		/// RkShapePropertiescogRadioButtonUndefined0 differ only by the trailing digit and are
		/// distinct keys.
		/// </summary>
		public const string RkShapePropertiesPolarity ="RkShapePropertiesPolarity";
		public const string RkShapePropertiescogRadioButtonNegative ="RkShapePropertiescogRadioButtonNegative";
		public const string RkShapePropertiescogRadioButtonUndefined ="RkShapePropertiescogRadioButtonUndefined";
		public const string RkShapePropertiescogRadioButtonPositive ="RkShapePropertiescogRadioButtonPositive";
		public const string RkShapePropertieslblWeight ="RkShapePropertieslblWeight";
		/// <summary>
		/// The File keys and the Tooltip keys below do not match one to one. There is a
		/// TooltipSaveAs but no FileSaveAs, and FileImport and FileExport have no Tooltip
		/// counterpart.
		/// </summary>
		public const string RkModelMakerFileOpen ="RkModelMakerFileOpen";
		public const string RkModelMakerFileImport ="RkModelMakerFileImport";
		public const string RkModelMakerFileSave ="RkModelMakerFileSave";
		public const string RkModelMakerFileExport ="RkModelMakerFileExport";
		/// <summary>
		/// These keys spell the word "Tooltip" with a lowercase t. Other groups use "ToolTip" or
		/// just "Tip", so three spellings of the same idea appear in this class.
		/// </summary>
		public const string RkModelMakerTooltipOpen ="RkModelMakerTooltipOpen";
		public const string RkModelMakerTooltipSave ="RkModelMakerTooltipSave";
		public const string RkModelMakerTooltipSaveAs ="RkModelMakerTooltipSaveAs";
		public const string RkModelMakerTooltipCut ="RkModelMakerTooltipCut";
		public const string RkModelMakerTooltipCopy ="RkModelMakerTooltipCopy";
		public const string RkModelMakerTooltipPaste ="RkModelMakerTooltipPaste";
		public const string RkModelMakerTooltipSelectAll ="RkModelMakerTooltipSelectAll";
		public const string RkModelMakerTooltipSelectUndefined ="RkModelMakerTooltipSelectUndefined";
		public const string RkModelMakerTooltipUndo ="RkModelMakerTooltipUndo";
		public const string RkModelMakerTooltipRedo ="RkModelMakerTooltipRedo";
		public const string RkModelMakerTooltipProperties ="RkModelMakerTooltipProperties";
		public const string RkModelMakerTooltipPolarity ="RkModelMakerTooltipPolarity";
		public const string RkModelMakerTooltipHelp ="RkModelMakerTooltipHelp";
		/// <summary>
		/// The contour-composition keys mix base keys and Tooltip-suffixed keys. Decompose and
		/// ComposeContour have no Tooltip partner, while Insert, Append, Extract, Delete, Split, OK
		/// and Cancel each have one.
		/// </summary>
		public const string RkSelectionModeComposeContour ="RkSelectionModeComposeContour";
		public const string RkComposeContourNoContourCompatibleShapes ="RkComposeContourNoContourCompatibleShapes";
		public const string RkComposeContourUnknownSSN ="RkComposeContourUnknownSSN";
		public const string RkFContourCompositionInsert ="RkFContourCompositionInsert";
		public const string RkFContourCompositionInsertTooltip ="RkFContourCompositionInsertTooltip";
		public const string RkFContourCompositionAppend ="RkFContourCompositionAppend";
		public const string RkFContourCompositionAppendTooltip ="RkFContourCompositionAppendTooltip";
		public const string RkFContourCompositionComposeContour ="RkFContourCompositionComposeContour";
		public const string RkFContourCompositionDecomposeContour ="RkFContourCompositionDecomposeContour";
		public const string RkFContourCompositionTitle ="RkFContourCompositionTitle";
		public const string RkFContourCompositionExtract ="RkFContourCompositionExtract";
		public const string RkFContourCompositionExtractTooltip ="RkFContourCompositionExtractTooltip";
		public const string RkFContourCompositionDelete ="RkFContourCompositionDelete";
		public const string RkFContourCompositionDeleteTooltip ="RkFContourCompositionDeleteTooltip";
		public const string RkFContourCompositionSplit ="RkFContourCompositionSplit";
		public const string RkFContourCompositionSplitTooltip ="RkFContourCompositionSplitTooltip";
		public const string RkFContourCompositionOK ="RkFContourCompositionOK";
		public const string RkFContourCompositionOKTooltip ="RkFContourCompositionOKTooltip";
		public const string RkFContourCompositionCancel ="RkFContourCompositionCancel";
		public const string RkFContourCompositionCancelTooltip ="RkFContourCompositionCancelTooltip";
		/// <summary>
		/// Each ToolTip key here shares its stem with a base key declared much earlier, for example
		/// RkSelectShapes and RkSelectShapesToolTip. The two members of a pair are far apart in the
		/// file.
		/// </summary>
		public const string RkSelectShapesToolTip ="RkSelectShapesToolTip";
		public const string RkExtractShapesToolTip ="RkExtractShapesToolTip";
		public const string RkPolarizeShapesToolTip ="RkPolarizeShapesToolTip";
		public const string RkComposeContourToolTip ="RkComposeContourToolTip";
		public const string RkFlipRotateToolTip ="RkFlipRotateToolTip";
		public const string RkAddLineSegToolTip ="RkAddLineSegToolTip";
		public const string RkAddEllipArcToolTip ="RkAddEllipArcToolTip";
		public const string RkAddAffRectToolTip ="RkAddAffRectToolTip";
		public const string RkAddCircleToolTip ="RkAddCircleToolTip";
		public const string RkAddEllipseToolTip ="RkAddEllipseToolTip";
		public const string RkAddPolygonToolTip ="RkAddPolygonToolTip";
		public const string RkAddCountourToolTip ="RkAddCountourToolTip";
		/// <summary>
		/// These two error and licence keys stand alone, with no Tip or ToolTip partner.
		/// </summary>
		public const string RkDXFExtractError ="RkDXFExtractError";
		public const string RkModelMakerNotLicenced ="RkModelMakerNotLicenced";
		/// <summary>
		/// This second polarity set sits after the contour keys, apart from the first set. The
		/// segment weight and segment polarity keys next to it are also distinct from the plain
		/// weight and polarity keys above.
		/// </summary>
		public const string RkShapePropertiescogRadioButtonBrightOnDark ="RkShapePropertiescogRadioButtonBrightOnDark";
		public const string RkShapePropertiescogRadioButtonUndefined0 ="RkShapePropertiescogRadioButtonUndefined0";
		public const string RkShapePropertiescogRadioButtonDarkOnBright ="RkShapePropertiescogRadioButtonDarkOnBright";
		public const string RkShapePropertieslblSegmentWeight ="RkShapePropertieslblSegmentWeight";
		public const string RkShapePropertiesSegmentPolarity ="RkShapePropertiesSegmentPolarity";
		public const string RkPerspectivePatMax ="RkPerspectivePatMax";
		/// <summary>
		/// These two identifiers, and their values, begin with an uppercase "RK" rather than "Rk".
		/// Any text compared ordinally with them must use that exact casing.
		/// </summary>
		public const string RKDeepCopyTrainImage ="RKDeepCopyTrainImage";
		public const string RKDeepCopyTrainImageToolTip ="RKDeepCopyTrainImageToolTip";
		/// <summary>
		/// From here the composite, grid and display keys mostly come in base-plus-Tip pairs, each
		/// half a separate constant.
		/// </summary>
		public const string RkAddComposite ="RkAddComposite";
		public const string RkAddCompositeTip ="RkAddCompositeTip";
		public const string RkDeleteComposite ="RkDeleteComposite";
		public const string RkDeleteCompositeTip ="RkDeleteCompositeTip";
		public const string RkImageFrac ="RkImageFrac";
		public const string RkImageFracTip ="RkImageFracTip";
		public const string RkTuningElasticity ="RkTuningElasticity";
		public const string RkTuningElasticityTip ="RkTuningElasticityTip";
		public const string RkTimeout ="RkTimeout";
		public const string RkTimeoutTip ="RkTimeoutTip";
		/// <summary>
		/// Rkms and RkmsTip are among the shortest keys. Like every other key, their value is just
		/// the identifier text.
		/// </summary>
		public const string Rkms ="Rkms";
		public const string RkmsTip ="RkmsTip";
		public const string RkFind ="RkFind";
		public const string RkFindTip ="RkFindTip";
		public const string RkFindAll ="RkFindAll";
		public const string RkFindAllTip ="RkFindAllTip";
		public const string RkTrainComposite ="RkTrainComposite";
		public const string RkTrainCompositeTip ="RkTrainCompositeTip";
		/// <summary>
		/// The grid keys from RkGridID to RkGridTrainImageTip all follow the base-plus-Tip layout,
		/// with each Tip key directly after its base.
		/// </summary>
		public const string RkGridID ="RkGridID";
		public const string RkGridIDTip ="RkGridIDTip";
		public const string RkGridImage ="RkGridImage";
		public const string RkGridImageTip ="RkGridImageTip";
		public const string RkGridEnabled ="RkGridEnabled";
		public const string RkGridEnabledTip ="RkGridEnabledTip";
		public const string RkGridPatternFound ="RkGridPatternFound";
		public const string RkGridPatternFoundTip ="RkGridPatternFoundTip";
		public const string RkGridError ="RkGridError";
		public const string RkGridErrorTip ="RkGridErrorTip";
		public const string RkGridPercentCoarseFeaturesUsed ="RkGridPercentCoarseFeaturesUsed";
		public const string RkGridPercentCoarseFeaturesUsedTip ="RkGridPercentCoarseFeaturesUsedTip";
		public const string RkGridPercentFineFeaturesUsed ="RkGridPercentFineFeaturesUsed";
		public const string RkGridPercentFineFeaturesUsedTip ="RkGridPercentFineFeaturesUsedTip";
		public const string RkGridTrainImage ="RkGridTrainImage";
		public const string RkGridTrainImageTip ="RkGridTrainImageTip";
		/// <summary>
		/// Four pairs of keys differ only in the Coarse/Fine and Used/Unused words. A one-word slip
		/// in code that references them would select a different, still valid, key.
		/// </summary>
		public const string RkShowCompositeCoarseUsed ="RkShowCompositeCoarseUsed";
		public const string RkShowCompositeCoarseUsedTip ="RkShowCompositeCoarseUsedTip";
		public const string RkShowCompositeFineUsed ="RkShowCompositeFineUsed";
		public const string RkShowCompositeFineUsedTip ="RkShowCompositeFineUsedTip";
		public const string RkShowCompositeCoarseUnused ="RkShowCompositeCoarseUnused";
		public const string RkShowCompositeCoarseUnusedTip ="RkShowCompositeCoarseUnusedTip";
		public const string RkShowCompositeFineUnused ="RkShowCompositeFineUnused";
		public const string RkShowCompositeFineUnusedTip ="RkShowCompositeFineUnusedTip";
		public const string RkShowAlignmentGraphics ="RkShowAlignmentGraphics";
		public const string RkShowAlignmentGraphicsTip ="RkShowAlignmentGraphicsTip";
		/// <summary>
		/// These message and label keys, from RkYes through RkClear, have no Tip partners.
		/// </summary>
		public const string RkYes ="RkYes";
		public const string RkNo ="RkNo";
		public const string RkNoImage ="RkNoImage";
		public const string RkImageDir ="RkImageDir";
		public const string RkImageFile ="RkImageFile";
		public const string RkSaveCollection ="RkSaveCollection";
		public const string RkLoadCollection ="RkLoadCollection";
		public const string RkPatternNotFound ="RkPatternNotFound";
		public const string RkPatternNotTrained ="RkPatternNotTrained";
		public const string RkDelete ="RkDelete";
		public const string RkDeleteCompositeDataItem ="RkDeleteCompositeDataItem";
		public const string RkCannotEnable ="RkCannotEnable";
		public const string RkCompositeItemGraphics ="RkCompositeItemGraphics";
		public const string RkCompositeItemGraphicsTip ="RkCompositeItemGraphicsTip";
		public const string RkAlignmentSetup ="RkAlignmentSetup";
		public const string RkAlignmentSetupTip ="RkAlignmentSetupTip";
		public const string RkTuneAndTrainSetup ="RkTuneAndTrainSetup";
		public const string RkTuneAndTrainSetupTip ="RkTuneAndTrainSetupTip";
		/// <summary>
		/// RkPatternCoarse and RkPatternFine share the RkPattern stem with RkPatternNotFound and
		/// RkPatternNotTrained above. All four are separate strings.
		/// </summary>
		public const string RkPatternCoarse ="RkPatternCoarse";
		public const string RkPatternFine ="RkPatternFine";
		public const string RkImageTypeNotSupported ="RkImageTypeNotSupported";
		public const string RkGrabInputImage ="RkGrabInputImage";
		public const string RkClearCompositeDataCollection ="RkClearCompositeDataCollection";
		public const string RkClear ="RkClear";
		/// <summary>
		/// The train-graphics and ignore-polarity keys return to the base-plus-Tip layout.
		/// </summary>
		public const string RkTrainGraphics ="RkTrainGraphics";
		public const string RkTrainGraphicsTip ="RkTrainGraphicsTip";
		public const string RkCompositeIgnorePolarity ="RkCompositeIgnorePolarity";
		public const string RkCompositeIgnorePolarityTip ="RkCompositeIgnorePolarityTip";
		/// <summary>
		/// RkRangeImage stands alone. The runtime scoring-method key after it has a Tip partner.
		/// </summary>
		public const string RkRangeImage ="RkRangeImage";
		public const string RkRuntimeScoringMethod ="RkRuntimeScoringMethod";
		public const string RkRuntimeScoringMethodTip ="RkRuntimeScoringMethodTip";
		/// <summary>
		/// This key differs from RkBrowsigatorCogPMAlignEditV2 near the top only by the word
		/// "Multi". They are two separate values.
		/// </summary>
		public const string RkBrowsigatorCogPMAlignMultiEditV2 ="RkBrowsigatorCogPMAlignMultiEditV2";
		/// <summary>
		/// The RkMM keys run from here to the end of the class. Most come in base-plus-Tip pairs,
		/// and all repeat their identifier as their value.
		/// </summary>
		public const string RkMMMultiParamsTab ="RkMMMultiParamsTab";
		public const string RkMMPMRunParamsTab ="RkMMPMRunParamsTab";
		public const string RkMMGridResultsHeader ="RkMMGridResultsHeader";
		public const string RkMMImage ="RkMMImage";
		public const string RkMMImageTip ="RkMMImageTip";
		public const string RkMMName ="RkMMName";
		public const string RkMMNameTip ="RkMMNameTip";
		public const string RkMMTrained ="RkMMTrained";
		public const string RkMMTrainedTip ="RkMMTrainedTip";
		public const string RkMMGrainLimits ="RkMMGrainLimits";
		public const string RkMMGrainLimitsTip ="RkMMGrainLimitsTip";
		public const string RkMMTrainAlgorithmHeader ="RkMMTrainAlgorithmHeader";
		public const string RkMMTrainAlgorithmHeaderTip ="RkMMTrainAlgorithmHeaderTip";
		public const string RkMMUpdate ="RkMMUpdate";
		public const string RkMMUpdateTip ="RkMMUpdateTip";
		public const string RkMMEdit ="RkMMEdit";
		public const string RkMMEditTip ="RkMMEditTip";
		public const string RkMMRunnable ="RkMMRunnable";
		public const string RkMMRunnableTip ="RkMMRunnableTip";
		public const string RkMMMasterPatternProperties ="RkMMMasterPatternProperties";
		public const string RkMMMasterPatternPropertiesTip ="RkMMMasterPatternPropertiesTip";
		/// <summary>
		/// The coarse and fine grain-limit keys extend the RkMMGrainLimit stem. RkMMGrainLimits,
		/// with a trailing s, is yet another distinct key.
		/// </summary>
		public const string RkMMGrainLimitCoarse ="RkMMGrainLimitCoarse";
		public const string RkMMGrainLimitCoarseTip ="RkMMGrainLimitCoarseTip";
		public const string RkMMGrainLimitFine ="RkMMGrainLimitFine";
		public const string RkMMGrainLimitFineTip ="RkMMGrainLimitFineTip";
		public const string RkMMTrainAlgorithm ="RkMMTrainAlgorithm";
		public const string RkMMTrainAlgorithmTip ="RkMMTrainAlgorithmTip";
		public const string RkMMFindFinest ="RkMMFindFinest";
		public const string RkMMFindFinestTip ="RkMMFindFinestTip";
		public const string RkMMMultiTrain ="RkMMMultiTrain";
		public const string RkMMMultiTrainTip ="RkMMMultiTrainTip";
		public const string RkMMSaveOperator ="RkMMSaveOperator";
		public const string RkMMSaveOperatorTip ="RkMMSaveOperatorTip";
		public const string RkMMLoadOperator ="RkMMLoadOperator";
		public const string RkMMLoadOperatorTip ="RkMMLoadOperatorTip";
		/// <summary>
		/// RkMMImportPattern, RkMMAddPattern and RkMMOpen have no Tip partner, unlike the keys
		/// around them.
		/// </summary>
		public const string RkMMImportPattern ="RkMMImportPattern";
		public const string RkMMAddPattern ="RkMMAddPattern";
		public const string RkMMOpen ="RkMMOpen";
		public const string RkMMClearPatternCollection ="RkMMClearPatternCollection";
		public const string RkMMClearPatternCollectionTip ="RkMMClearPatternCollectionTip";
		public const string RkMMRunnablePatterns ="RkMMRunnablePatterns";
		public const string RkMMRunnablePatternsTip ="RkMMRunnablePatternsTip";
		public const string RkMMSearchOrderQueue ="RkMMSearchOrderQueue";
		public const string RkMMSearchOrderQueueTip ="RkMMSearchOrderQueueTip";
		public const string RkMMRuntimeMode ="RkMMRuntimeMode";
		public const string RkMMRuntimeModeTip ="RkMMRuntimeModeTip";
		public const string RkMMReportResultsFromOnePattern ="RkMMReportResultsFromOnePattern";
		public const string RkMMReportResultsFromOnePatternTip ="RkMMReportResultsFromOnePatternTip";
		public const string RkMMUseXYOverlapBetweenPatterns ="RkMMUseXYOverlapBetweenPatterns";
		public const string RkMMUseXYOverlapBetweenPatternsTip ="RkMMUseXYOverlapBetweenPatternsTip";
		public const string RkMMConfusionThreshold ="RkMMConfusionThreshold";
		public const string RkMMConfusionThresholdTip ="RkMMConfusionThresholdTip";
		public const string RkMMStatisticsWindowLength ="RkMMStatisticsWindowLength";
		public const string RkMMStatisticsWindowLengthTip ="RkMMStatisticsWindowLengthTip";
		public const string RkMMResetResultStatistics ="RkMMResetResultStatistics";
		public const string RkMMResetResultStatisticsTip ="RkMMResetResultStatisticsTip";
		/// <summary>
		/// These six keys exist only in Tip form, with no base key of the same stem in the class.
		/// </summary>
		public const string RkMMMoveUpTip ="RkMMMoveUpTip";
		public const string RkMMMoveDownTip ="RkMMMoveDownTip";
		public const string RkMMAddTip ="RkMMAddTip";
		public const string RkMMRemoveTip ="RkMMRemoveTip";
		public const string RkMMAddAllTip ="RkMMAddAllTip";
		public const string RkMMRemoveAllTip ="RkMMRemoveAllTip";
		/// <summary>
		/// RkDeletePatternItem lacks the MM fragment even though it sits among the RkMM keys. Its
		/// text is exactly its identifier.
		/// </summary>
		public const string RkDeletePatternItem ="RkDeletePatternItem";
		public const string RkMMInputImage ="RkMMInputImage";
		public const string RkMMInputImageTip ="RkMMInputImageTip";
		public const string RkMMShowInputImage ="RkMMShowInputImage";
		public const string RkMMShowInputImageTip ="RkMMShowInputImageTip";
		public const string RkMMShowSearchImageMask ="RkMMShowSearchImageMask";
		public const string RkMMShowSearchImageMaskTip ="RkMMShowSearchImageMaskTip";
		public const string RkMMShowSearchRegion ="RkMMShowSearchRegion";
		public const string RkMMShowSearchRegionTip ="RkMMShowSearchRegionTip";
		/// <summary>
		/// RKMMSelectedPattern and its Tip key use the uppercase "RK" prefix. They do not equal any
		/// "RkMM" string that differs only in case.
		/// </summary>
		public const string RKMMSelectedPattern ="RKMMSelectedPattern";
		public const string RKMMSelectedPatternTip ="RKMMSelectedPatternTip";
		public const string RkMMShowTrainImage ="RkMMShowTrainImage";
		public const string RkMMShowTrainImageTip ="RkMMShowTrainImageTip";
		public const string RkMMShowTrainRegion ="RkMMShowTrainRegion";
		public const string RkMMShowTrainRegionTip ="RkMMShowTrainRegionTip";
		public const string RkMMShowOrigin ="RkMMShowOrigin";
		public const string RkMMShowOriginTip ="RkMMShowOriginTip";
		public const string RkMMShowTrainImageMask ="RkMMShowTrainImageMask";
		public const string RkMMShowTrainImageMaskTip ="RkMMShowTrainImageMaskTip";
		/// <summary>
		/// RkMMShowTrainShapeModelsTip has no base key of the same stem in this class.
		/// </summary>
		public const string RkMMShowTrainShapeModelsTip ="RkMMShowTrainShapeModelsTip";
		public const string RkMMPatternName ="RkMMPatternName";
		public const string RkMMPatternNameTip ="RkMMPatternNameTip";
		public const string RkMMNumberFound ="RkMMNumberFound";
		public const string RkMMNumberFoundTip ="RkMMNumberFoundTip";
		/// <summary>
		/// The image-file and navigation keys from here down have no Tip partners, except
		/// RkMMShowAllTabs.
		/// </summary>
		public const string RkMMChooseImageFile ="RkMMChooseImageFile";
		public const string RkMMOpenImageFile ="RkMMOpenImageFile";
		public const string RkMMNextImage ="RkMMNextImage";
		public const string RkMMShowAllTabs ="RkMMShowAllTabs";
		public const string RkMMShowAllTabsTip ="RkMMShowAllTabsTip";
		/// <summary>
		/// RkMMInfo is the last constant in the class. New keys can be added anywhere in the class
		/// body, since position affects nothing.
		/// </summary>
		public const string RkMMInfo ="RkMMInfo";
	}
}
