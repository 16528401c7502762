/*
 * Defines a table of string key names as public constants, grouped into regions. Every constant's
 * value is its own identifier written as a string. Callers name a key through the type, such as
 * CogResourceKeys.RkHelpFile, instead of typing the literal, so a misspelled key name fails to
 * compile rather than silently missing at run time. The class keeps no state and needs no call
 * order. Because the members are const, code that uses them picks up each value at build time, so
 * a changed value reaches other assemblies only after they are rebuilt.
 */
using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro.CalibFix.Implementation.Resources
{
	/// <summary>
	/// Holds only const string members, which C# treats as static. They must be read through the
	/// type name, because a const cannot be reached through an instance.
	/// </summary>
	public class  CogResourceKeys
	{

        /// <summary>
        /// Does nothing, so a created instance carries no data. Every key is available without
        /// constructing one.
        /// </summary>
        public CogResourceKeys()
        {

		}
        #region Button TipText Keys
        /// <summary>
        /// Keeps the rule that a key's value equals its identifier. Renaming the identifier without
        /// renaming the string, or the reverse, breaks that match and makes searches by name miss
        /// the key.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";
        #endregion

        #region Browsigator String Keys
        /// <summary>
        /// Built in the same shape as the other Browsigator keys in this class: the prefix
        /// RkBrowsigator joined to an editor type name. Follow that shape when adding one for
        /// another editor.
        /// </summary>
        public const string RkBrowsigatorCogFixtureEditV2 = "RkBrowsigatorCogFixtureEditV2";
        #endregion

        #region Combo Box items Keys
        /// <summary>
        /// Comes as a numbered pair with the next key, Opt1 and Opt2. A third option would follow
        /// the same suffix pattern, and code that fills a list from these keys would need to name
        /// it too.
        /// </summary>
        public const string RkSpaceToOutputOpt1 = "RkSpaceToOutputOpt1";
        public const string RkSpaceToOutputOpt2 = "RkSpaceToOutputOpt2";
        #endregion

        #region Error Message Keys
        /// <summary>
        /// Shared by every editor group rather than belonging to one, so changing its value affects
        /// every place that names it.
        /// </summary>
        public const string RkAutoCreateError = "RkAutoCreateError";
        public const string RkInvalidError = "RkInvalidError";
        /// <summary>
        /// Paired with RkRadian just below. Code that offers a unit choice names both keys, so keep
        /// the two in step when renaming either.
        /// </summary>
        public const string RkDegree = "RkDegree";
        public const string RkRadian = "RkRadian";
        #endregion

        #region Fixture Editor App strings Keys
        #region SettingsTab
        /// <summary>
        /// Starts the settings keys. Most parameters here have a plain key for the label and a key
        /// ending in Tip, and the transform parameters also have a third key beginning with RkNum.
        /// </summary>
        public const string RkSettingsTab = "RkSettingsTab";
        public const string RkFixturedSpaceName = "RkFixturedSpaceName";
        public const string RkSpaceToOutput = "RkSpaceToOutput";
        public const string RkGrpBox1 = "RkGrpBox1";
        public const string RkTransX = "RkTransX";
        public const string RkTransY = "RkTransY";
        public const string RkAspect = "RkAspect";
        public const string RkSkew = "RkSkew";
        public const string RkScale = "RkScale";
        public const string RkRotation = "RkRotation";
        /// <summary>
        /// The identifier and its value are both spelled "Transfom". Anything that looks this key
        /// up must use that exact spelling, as must the matching tip key further down.
        /// </summary>
        public const string RkResetTransfom = "RkResetTransfom";

        /// <summary>
        /// The Tip keys below go in label/Num pairs for each transform parameter, in this order:
        /// TransX, TransY, Skew, Rotation, Scale, Aspect. The settings labels above list Aspect,
        /// Skew and Scale in a different order, which has no effect, because const order carries no
        /// meaning.
        /// </summary>
        public const string RkTransXTip = "RkTransXTip";
        public const string RkNumTransXTip = "RkNumTransXTip";
        public const string RkTransYTip = "RkTransYTip";
        public const string RkNumTransYTip = "RkNumTransYTip";
        public const string RkSkewTip = "RkSkewTip";
        public const string RkNumSkewTip = "RkNumSkewTip";
        public const string RkRotationTip = "RkRotationTip";
        /// <summary>
        /// The Num variant for rotation is spelled "Rotate", not "Rotation" as in the tip key just
        /// above. A search for RkNumRotationTip finds nothing, so use this identifier as it stands.
        /// </summary>
        public const string RkNumRotateTip = "RkNumRotateTip";
        public const string RkScaleTip = "RkScaleTip";
        public const string RkNumScaleTip = "RkNumScaleTip";
        public const string RkAspectTip = "RkAspectTip";
        public const string RkNumAspectTip = "RkNumAspectTip";
        /// <summary>
        /// These two tips pair with the RkFixturedSpaceName and RkSpaceToOutput labels near the top
        /// of the settings region. The reset tip on the next lines pairs with RkResetTransfom.
        /// </summary>
        public const string RkFixturedSpaceNameTip = "RkFixturedSpaceNameTip";
        public const string RkSpaceToOutputTip = "RkSpaceToOutputTip";
        public const string RkResetTransfomTip = "RkResetTransfomTip";

        #endregion
        #region Graphics Tab
        /// <summary>
        /// Opens the graphics keys. Each show-input label above its tips has a matching Tip key
        /// further down, while the diagnostic tips come in fixtured/unfixtured pairs.
        /// </summary>
        public const string RkGraphicsTab = "RkGraphicsTab";
        public const string RkGrTabGrpInput = "RkGrTabGrpInput";
        public const string RkGrTabGraphicMessage = "RkGrTabGraphicMessage";
        public const string RkGrTabShowInputUnfixtured = "RkGrTabShowInputUnfixtured";
        public const string RkGrTabShowInputFixtured = "RkGrTabShowInputFixtured";
        /// <summary>
        /// Only one diagnostic label key exists here, while the tips below split diagnostics into a
        /// fixtured and an unfixtured variant.
        /// </summary>
        public const string RkGrTabDiagnostic = "RkGrTabDiagnostic";

        public const string RkGrTabShowInputFixturedTip = "RkGrTabShowInputFixturedTip";
        public const string RkGrTabShowInputUnfixturedTip = "RkGrTabShowInputUnfixturedTip";
        public const string RkGrTabShowDiagFixturedTip = "RkGrTabShowDiagFixturedTip";
        /// <summary>
        /// Spelled "UnFixtured" with a capital F, while the input tip two lines up uses
        /// "Unfixtured". Keys compared as exact strings would treat the two spellings as different,
        /// so copy this one exactly.
        /// </summary>
        public const string RkGrTabShowDiagUnFixturedTip = "RkGrTabShowDiagUnFixturedTip";

        #endregion

        #endregion

        #region Calibration NtoN N to N App Strings
        #region Button TipText Keys
        /// <summary>
        /// Built like RkHelpFile but with the CalibNPoint infix. Each editor group below has its
        /// own help-file key in this shape.
        /// </summary>
        public const string RkCalibNPointHelpFile = "RkCalibNPointHelpFile";
        #endregion

        #region Browsigator String Keys
        /// <summary>
        /// Follows the same RkBrowsigator-plus-type-name shape as the fixture key earlier, so
        /// several editor types can each have their own entry.
        /// </summary>
        public const string RkBrowsigatorCogCalibNPointToNPointEditV2 = "RkBrowsigatorCogCalibNPointToNPointEditV2";
        #endregion

        #region Error Message Keys
        /// <summary>
        /// The numbered keys that follow are not contiguous and some values are skipped. A new key
        /// needs a suffix not already used in this group, since two const members cannot share an
        /// identifier.
        /// </summary>
        public const string RkCalibNPoint1000 = "RkCalibNPoint1000";
        public const string RkCalibNPoint1001 = "RkCalibNPoint1001";
        public const string RkCalibNPoint1002 = "RkCalibNPoint1002";
        public const string RkCalibNPoint1004 = "RkCalibNPoint1004";
        public const string RkCalibNPoint1005 = "RkCalibNPoint1005";
        public const string RkCalibNPoint1006 = "RkCalibNPoint1006";
        public const string RkCalibNPoint1007 = "RkCalibNPoint1007";
        public const string RkCalibNPoint1008 = "RkCalibNPoint1008";
        public const string RkCalibNPoint1009 = "RkCalibNPoint1009";
        public const string RkCalibNPoint1010 = "RkCalibNPoint1010";
        public const string RkCalibNPoint1011 = "RkCalibNPoint1011";
        public const string RkCalibNPoint1012 = "RkCalibNPoint1012";
        public const string RkCalibNPoint1013 = "RkCalibNPoint1013";
        public const string RkCalibNPoint1014 = "RkCalibNPoint1014";
        public const string RkCalibNPoint1015 = "RkCalibNPoint1015";
        public const string RkCalibNPoint1016 = "RkCalibNPoint1016";
        public const string RkCalibNPoint1017 = "RkCalibNPoint1017";
        public const string RkCalibNPoint1018 = "RkCalibNPoint1018";
        public const string RkCalibNPoint1019 = "RkCalibNPoint1019";
        public const string RkCalibNPoint1020 = "RkCalibNPoint1020";
        public const string RkCalibNPoint1022 = "RkCalibNPoint1022";
        public const string RkCalibNPoint1023 = "RkCalibNPoint1023";
        public const string RkCalibNPoint1024 = "RkCalibNPoint1024";
        public const string RkCalibNPoint1025 = "RkCalibNPoint1025";
        public const string RkCalibNPoint1026 = "RkCalibNPoint1026";
        public const string RkCalibNPoint1027 = "RkCalibNPoint1027";
        public const string RkCalibNPoint1028 = "RkCalibNPoint1028";
        public const string RkCalibNPoint1032 = "RkCalibNPoint1032";
        public const string RkCalibNPoint1035 = "RkCalibNPoint1035";
        public const string RkCalibNPoint1040 = "RkCalibNPoint1040";
        public const string RkCalibNPoint1050 = "RkCalibNPoint1050";
        public const string RkCalibNPoint1051 = "RkCalibNPoint1051";
        public const string RkCalibNPoint1053 = "RkCalibNPoint1053";
        public const string RkCalibNPoint1055 = "RkCalibNPoint1055";
        public const string RkCalibNPoint1056 = "RkCalibNPoint1056";
        public const string RkCalibNPoint1057 = "RkCalibNPoint1057";
        public const string RkCalibNPoint1058 = "RkCalibNPoint1058";
        public const string RkCalibNPoint1059 = "RkCalibNPoint1059";
        public const string RkCalibNPoint1060 = "RkCalibNPoint1060";
        public const string RkCalibNPoint1061 = "RkCalibNPoint1061";
        public const string RkCalibNPoint1062 = "RkCalibNPoint1062";
        public const string RkCalibNPoint1063 = "RkCalibNPoint1063";
        public const string RkCalibNPoint1064 = "RkCalibNPoint1064";
        public const string RkCalibNPoint1065 = "RkCalibNPoint1065";
        public const string RkCalibNPoint1066 = "RkCalibNPoint1066";
        public const string RkCalibNPoint1067 = "RkCalibNPoint1067";
        public const string RkCalibNPoint1068 = "RkCalibNPoint1068";
        public const string RkCalibNPoint1069 = "RkCalibNPoint1069";
        public const string RkCalibNPoint1070 = "RkCalibNPoint1070";
        public const string RkCalibNPoint1071 = "RkCalibNPoint1071";
        public const string RkCalibNPoint1072 = "RkCalibNPoint1072";
        public const string RkCalibNPoint1074 = "RkCalibNPoint1074";
        public const string RkCalibNPoint1075 = "RkCalibNPoint1075";
        public const string RkCalibNPoint1076 = "RkCalibNPoint1076";
        public const string RkCalibNPoint1077 = "RkCalibNPoint1077";
        public const string RkCalibNPoint1078 = "RkCalibNPoint1078";
        public const string RkCalibNPoint1079 = "RkCalibNPoint1079";
        public const string RkCalibNPoint1081 = "RkCalibNPoint1081";
        public const string RkCalibNPoint1083 = "RkCalibNPoint1083";
        public const string RkCalibNPoint1084 = "RkCalibNPoint1084";
        public const string RkCalibNPoint1085 = "RkCalibNPoint1085";
        public const string RkCalibNPoint1086 = "RkCalibNPoint1086";
        public const string RkCalibNPoint1087 = "RkCalibNPoint1087";

        /// <summary>
        /// Continues the numbered run after a blank line. The blank line does not start a new
        /// region, so these keys still belong to the error-message group above.
        /// </summary>
        public const string RkCalibNPoint1088 = "RkCalibNPoint1088";
        public const string RkCalibNPoint1089 = "RkCalibNPoint1089";
        public const string RkCalibNPoint1090 = "RkCalibNPoint1090";
        public const string RkCalibNPoint1091 = "RkCalibNPoint1091";
        public const string RkCalibNPoint1092 = "RkCalibNPoint1092";
        /// <summary>
        /// Stands apart from the 1000-range numbering used by every other numbered key in this
        /// group.
        /// </summary>
        public const string RkCalibNPoint2100 = "RkCalibNPoint2100";
        /// <summary>
        /// Ends in a letter rather than a number and is the only such key in this error group.
        /// </summary>
        public const string RkCalibNPointN = "RkCalibNPointN";
        #endregion

        #region Data Grid result column header strings
        /// <summary>
        /// Column header keys come in X/Y pairs for the uncalibrated and raw calibrated values,
        /// followed by one error column and one tip. Code that builds the header row names each key
        /// it shows.
        /// </summary>
        public const string RkCalibNPointUncalibratedX = "RkCalibNPointUncalibratedX";
        public const string RkCalibNPointUncalibratedY = "RkCalibNPointUncalibratedY";
        public const string RkCalibNPointRawCalibratedX = "RkCalibNPointRawCalibratedX";
        public const string RkCalibNPointRawCalibratedY = "RkCalibNPointRawCalibratedY";
        public const string RkCalibNPointCalibrationError = "RkCalibNPointCalibrationError";
        /// <summary>
        /// The only tip among the column header keys. The fixture group below has a matching
        /// RkFixtureNPointRMSErrorTip.
        /// </summary>
        public const string RkCalibNPointRMSErrorTip = "RkCalibNPointRMSErrorTip";
        #endregion
        #endregion

        #region FixtureNPoint App strings
        #region Button TipText Keys
        /// <summary>
        /// Same shape as the other help-file keys, with the FixtureNPoint infix.
        /// </summary>
        public const string RkFixtureNPointHelpFile = "RkFixtureNPointHelpFile";
        #endregion

        #region Browsigator String Keys
        /// <summary>
        /// Matches the Browsigator pattern used for the fixture and calibration editors above.
        /// </summary>
        public const string RkBrowsigatorCogFixtureNPointToNPointEditV2 = "RkBrowsigatorCogFixtureNPointToNPointEditV2";
        #endregion

        #region Error Message Keys
        /// <summary>
        /// The numbers here share a prefix style with the CalibNPoint keys but are a separate set.
        /// RkFixtureNPoint1000 and RkCalibNPoint1000 are different constants with different values.
        /// </summary>
        public const string RkFixtureNPoint1000 = "RkFixtureNPoint1000";
        public const string RkFixtureNPoint1003 = "RkFixtureNPoint1003";
        public const string RkFixtureNPoint1004 = "RkFixtureNPoint1004";
        public const string RkFixtureNPoint1006 = "RkFixtureNPoint1006";
        public const string RkFixtureNPoint1007 = "RkFixtureNPoint1007";
        public const string RkFixtureNPoint1008 = "RkFixtureNPoint1008";
        public const string RkFixtureNPoint1009 = "RkFixtureNPoint1009";
        public const string RkFixtureNPoint1010 = "RkFixtureNPoint1010";
        public const string RkFixtureNPoint1011 = "RkFixtureNPoint1011";
        public const string RkFixtureNPoint1013 = "RkFixtureNPoint1013";
        public const string RkFixtureNPoint1016 = "RkFixtureNPoint1016";
        public const string RkFixtureNPoint1018 = "RkFixtureNPoint1018";
        public const string RkFixtureNPoint1020 = "RkFixtureNPoint1020";
        public const string RkFixtureNPoint1022 = "RkFixtureNPoint1022";
        public const string RkFixtureNPoint1023 = "RkFixtureNPoint1023";
        public const string RkFixtureNPoint1024 = "RkFixtureNPoint1024";
        public const string RkFixtureNPoint1025 = "RkFixtureNPoint1025";
        public const string RkFixtureNPoint1030 = "RkFixtureNPoint1030";
        public const string RkFixtureNPoint1031 = "RkFixtureNPoint1031";
        public const string RkFixtureNPoint1032 = "RkFixtureNPoint1032";
        public const string RkFixtureNPoint1033 = "RkFixtureNPoint1033";
        public const string RkFixtureNPoint1035 = "RkFixtureNPoint1035";
        public const string RkFixtureNPoint1036 = "RkFixtureNPoint1036";
        public const string RkFixtureNPoint1038 = "RkFixtureNPoint1038";
        /// <summary>
        /// Declared out of numeric order: 1053 comes before 1045, and 1079 before 1078. Declaration
        /// order of const members has no effect, so look keys up by name rather than by position.
        /// </summary>
        public const string RkFixtureNPoint1053 = "RkFixtureNPoint1053";
        public const string RkFixtureNPoint1045 = "RkFixtureNPoint1045";
        public const string RkFixtureNPoint1079 = "RkFixtureNPoint1079";
        public const string RkFixtureNPoint1078 = "RkFixtureNPoint1078";
        public const string RkFixtureNPoint1080 = "RkFixtureNPoint1080";
        public const string RkFixtureNPoint1087 = "RkFixtureNPoint1087";
        public const string RkFixtureNPoint1088 = "RkFixtureNPoint1088";
        #endregion

        #region Data Grid result column header strings
        /// <summary>
        /// Mirrors the calibration header keys, with Unfixtured/RawFixtured in place of
        /// Uncalibrated/RawCalibrated. This group has no separate error-column key, only the RMS
        /// tip below.
        /// </summary>
        public const string RkFixtureNPointUnfixturedX = "RkFixtureNPointUnfixturedX";
        public const string RkFixtureNPointUnfixturedY = "RkFixtureNPointUnfixturedY";
        public const string RkFixtureNPointRawFixturedX = "RkFixtureNPointRawFixturedX";
        public const string RkFixtureNPointRawFixturedY = "RkFixtureNPointRawFixturedY";
        public const string RkFixtureNPointRMSErrorTip = "RkFixtureNPointRMSErrorTip";
        #endregion
        #endregion

        #region Checkerboard calibration App strings

        #region Button TipText Keys
        /// <summary>
        /// Help-file key for the checkerboard group, in the same shape as the others.
        /// </summary>
        public const string RkCalibCheckerHelpFile = "RkCalibCheckerHelpFile";
        #endregion

        #region Browsigator String Keys
        /// <summary>
        /// Browsigator key in the shared pattern, here for the checkerboard editor type.
        /// </summary>
        public const string RkBrowsigatorCogCalibCheckerboardEditV2 = "RkBrowsigatorCogCalibCheckerboardEditV2";
        #endregion

        #region Error Messages
        /// <summary>
        /// Numbered keys in this group are not sorted. For example, 1128 appears among the low
        /// 1000s and 1165 among the 1050s, so search by full identifier rather than scanning for
        /// the next number.
        /// </summary>
        public const string RkCalibChecker1005 = "RkCalibChecker1005";
        public const string RkCalibChecker1006 = "RkCalibChecker1006";
        public const string RkCalibChecker1008 = "RkCalibChecker1008";
        public const string RkCalibChecker1128 = "RkCalibChecker1128";
        public const string RkCalibChecker1011 = "RkCalibChecker1011";
        public const string RkCalibChecker1013 = "RkCalibChecker1013";
        public const string RkCalibChecker1016 = "RkCalibChecker1016";
        public const string RkCalibChecker1018 = "RkCalibChecker1018";
        public const string RkCalibChecker1019 = "RkCalibChecker1019";
        public const string RkCalibChecker1020 = "RkCalibChecker1020";
        public const string RkCalibChecker1021 = "RkCalibChecker1021";
        public const string RkCalibChecker1022 = "RkCalibChecker1022";
        public const string RkCalibChecker1023 = "RkCalibChecker1023";
        public const string RkCalibChecker1024 = "RkCalibChecker1024";
        public const string RkCalibChecker1026 = "RkCalibChecker1026";
        public const string RkCalibChecker1027 = "RkCalibChecker1027";
        public const string RkCalibChecker1030 = "RkCalibChecker1030";
        public const string RkCalibChecker1034 = "RkCalibChecker1034";
        public const string RkCalibChecker1038 = "RkCalibChecker1038";
        public const string RkCalibChecker1039 = "RkCalibChecker1039";
        public const string RkCalibChecker1040 = "RkCalibChecker1040";
        public const string RkCalibChecker1041 = "RkCalibChecker1041";
        public const string RkCalibChecker1042 = "RkCalibChecker1042";
        public const string RkCalibChecker1043 = "RkCalibChecker1043";
        public const string RkCalibChecker1045 = "RkCalibChecker1045";
        public const string RkCalibChecker1046 = "RkCalibChecker1046";
        public const string RkCalibChecker1049 = "RkCalibChecker1049";
        public const string RkCalibChecker1050 = "RkCalibChecker1050";
        public const string RkCalibChecker1051 = "RkCalibChecker1051";
        public const string RkCalibChecker1055 = "RkCalibChecker1055";
        /// <summary>
        /// Out of numeric sequence between 1055 and 1056. Like the other misplaced keys, its
        /// position changes nothing.
        /// </summary>
        public const string RkCalibChecker1165 = "RkCalibChecker1165";
        public const string RkCalibChecker1056 = "RkCalibChecker1056";
        public const string RkCalibChecker1059 = "RkCalibChecker1059";
        public const string RkCalibChecker1060 = "RkCalibChecker1060";
        public const string RkCalibChecker1062 = "RkCalibChecker1062";
        public const string RkCalibChecker1063 = "RkCalibChecker1063";
        #endregion

        #region CalibCheckerGraphicsAndTypesControl
        /// <summary>
        /// A transform key declared here, apart from the three other CogTransform2D keys in the
        /// combo box region further down. Code that lists every transform option has to name keys
        /// from both regions.
        /// </summary>
        public const string RkCalibCheckerCogTransform2DLinear = "RkCalibCheckerCogTransform2DLinear";
        public const string RkCalibChecker1068 = "RkCalibChecker1068";
        public const string RkCalibChecker1069 = "RkCalibChecker1069";
        public const string RkCalibChecker1070 = "RkCalibChecker1070";
        public const string RkCalibChecker1071 = "RkCalibChecker1071";
        public const string RkCalibChecker1072 = "RkCalibChecker1072";
        public const string RkCalibChecker1073 = "RkCalibChecker1073";
        public const string RkCalibChecker1074 = "RkCalibChecker1074";
        public const string RkCalibChecker1075 = "RkCalibChecker1075";
        public const string RkCalibChecker1076 = "RkCalibChecker1076";
        public const string RkCalibChecker1082 = "RkCalibChecker1082";
        public const string RkCalibChecker1083 = "RkCalibChecker1083";
        public const string RkCalibChecker1085 = "RkCalibChecker1085";
        public const string RkCalibChecker1086 = "RkCalibChecker1086";
        public const string RkCalibChecker1093 = "RkCalibChecker1093";
        public const string RkCalibChecker1096 = "RkCalibChecker1096";
        public const string RkCalibChecker1097 = "RkCalibChecker1097";
        /// <summary>
        /// 1177 sits before 1095 and 1170–1176. The numbering in this region follows no order a
        /// maintainer can rely on.
        /// </summary>
        public const string RkCalibChecker1177 = "RkCalibChecker1177";
        public const string RkCalibChecker1095 = "RkCalibChecker1095";
        public const string RkCalibChecker1170 = "RkCalibChecker1170";
        public const string RkCalibChecker1171 = "RkCalibChecker1171";
        public const string RkCalibChecker1172 = "RkCalibChecker1172";
        public const string RkCalibChecker1173 = "RkCalibChecker1173";
        public const string RkCalibChecker1174 = "RkCalibChecker1174";
        public const string RkCalibChecker1175 = "RkCalibChecker1175";
        public const string RkCalibChecker1176 = "RkCalibChecker1176";
        /// <summary>
        /// The list returns to the 1090s here, after the 1170s above. The suffixes 1098 and 1099
        /// are unique within the class, so no collision arises.
        /// </summary>
        public const string RkCalibChecker1098 = "RkCalibChecker1098";
        public const string RkCalibChecker1099 = "RkCalibChecker1099";
        public const string RkCalibChecker1127 = "RkCalibChecker1127";
        public const string RkCalibChecker1166 = "RkCalibChecker1166";
        public const string RkCalibChecker1169 = "RkCalibChecker1169";
        #endregion

        #region CalibParams
        /// <summary>
        /// Suffixes in this region do not overlap those in the regions above and below, so each
        /// number appears at most once among the RkCalibChecker keys.
        /// </summary>
        public const string RkCalibChecker1121 = "RkCalibChecker1121";
        public const string RkCalibChecker1122 = "RkCalibChecker1122";
        public const string RkCalibChecker1123 = "RkCalibChecker1123";
        public const string RkCalibChecker1124 = "RkCalibChecker1124";
        public const string RkCalibChecker1126 = "RkCalibChecker1126";
        public const string RkCalibChecker1129 = "RkCalibChecker1129";
        public const string RkCalibChecker1130 = "RkCalibChecker1130";
        public const string RkCalibChecker1131 = "RkCalibChecker1131";
        public const string RkCalibChecker1132 = "RkCalibChecker1132";
        public const string RkCalibChecker1133 = "RkCalibChecker1133";
        public const string RkCalibChecker1134 = "RkCalibChecker1134";
        public const string RkCalibChecker1135 = "RkCalibChecker1135";
        public const string RkCalibChecker1136 = "RkCalibChecker1136";
        public const string RkCalibChecker1137 = "RkCalibChecker1137";
        public const string RkCalibChecker1138 = "RkCalibChecker1138";
        public const string RkCalibChecker1139 = "RkCalibChecker1139";
        public const string RkCalibChecker1140 = "RkCalibChecker1140";
        public const string RkCalibChecker1141 = "RkCalibChecker1141";
        public const string RkCalibChecker1142 = "RkCalibChecker1142";
        public const string RkCalibChecker1144 = "RkCalibChecker1144";
        public const string RkCalibChecker1146 = "RkCalibChecker1146";
        public const string RkCalibChecker1148 = "RkCalibChecker1148";
        public const string RkCalibChecker1150 = "RkCalibChecker1150";
        public const string RkCalibChecker1152 = "RkCalibChecker1152";
        public const string RkCalibChecker1154 = "RkCalibChecker1154";
        public const string RkCalibChecker1155 = "RkCalibChecker1155";
        public const string RkCalibChecker1156 = "RkCalibChecker1156";
        public const string RkCalibChecker1157 = "RkCalibChecker1157";
        public const string RkCalibChecker1158 = "RkCalibChecker1158";
        public const string RkCalibChecker1159 = "RkCalibChecker1159";
        public const string RkCalibChecker1161 = "RkCalibChecker1161";
        #endregion

        #region GetParams
        /// <summary>
        /// Starts at 1162 and goes on to 1178–1182, filling numbers not used in the earlier
        /// checkerboard regions.
        /// </summary>
        public const string RkCalibChecker1162 = "RkCalibChecker1162";
        public const string RkCalibChecker1163 = "RkCalibChecker1163";
        public const string RkCalibChecker1164 = "RkCalibChecker1164";
        public const string RkCalibChecker1167 = "RkCalibChecker1167";
        public const string RkCalibChecker1168 = "RkCalibChecker1168";
        public const string RkCalibChecker1178 = "RkCalibChecker1178";
        public const string RkCalibChecker1179 = "RkCalibChecker1179";
        public const string RkCalibChecker1180 = "RkCalibChecker1180";
        public const string RkCalibChecker1181 = "RkCalibChecker1181";
        public const string RkCalibChecker1182 = "RkCalibChecker1182";
        #endregion

        #region Combo box items
        /// <summary>
        /// Combo box item keys named after modes. The three transform keys below complete the set
        /// together with RkCalibCheckerCogTransform2DLinear, which is declared in the
        /// graphics-and-types region.
        /// </summary>
        public const string RkCalibCheckerExhaustiveMultiRegion = "RkCalibCheckerExhaustiveMultiRegion";
        public const string RkCalibCheckerEfficient = "RkCalibCheckerEfficient";
        public const string RkCalibCheckerEfficientMultiRegion = "RkCalibCheckerEfficientMultiRegion";
        /// <summary>
        /// A combo item key with no mode or transform in its name, unlike its neighbours.
        /// </summary>
        public const string RkCalibCheckerResult = "RkCalibCheckerResult";
        public const string RkCalibCheckerCogTransform2DPerspectiveAndRadial = "RkCalibCheckerCogTransform2DPerspectiveAndRadial";
        public const string RkCalibCheckerCogTransform2DLinescan = "RkCalibCheckerCogTransform2DLinescan";
        public const string RkCalibCheckerCogTransform2DCameraCalibration = "RkCalibCheckerCogTransform2DCameraCalibration";
        #endregion

        #region Dynamic Strings
        /// <summary>
        /// The only key in its region. It has no CalibChecker infix, so its name does not tie it to
        /// one editor group even though it is declared inside the checkerboard region.
        /// </summary>
        public const string RkTipShowInputImage = "RkTipShowInputImage";
        #endregion

        #region Tool tip strings
        /// <summary>
        /// Names three linescan-related keys that have no Tip suffix, declared ahead of the Tip
        /// keys that follow.
        /// </summary>
        public const string RkCalibCheckerNonlinearLinescan = "RkCalibCheckerNonlinearLinescan";
        public const string RkCalibCheckerNonlinearLinescan2D = "RkCalibCheckerNonlinearLinescan2D";
        public const string RkCalibCheckerLinescanDistanceToTarget = "RkCalibCheckerLinescanDistanceToTarget";

        /// <summary>
        /// Each calibration kind here has a key ending in Tip: linear, nonlinear, linescan,
        /// linescan 2D and the two linescan distance keys. Code that sets tips names each key it
        /// needs.
        /// </summary>
        public const string RkCalibCheckerLinearTip = "RkCalibCheckerLinearTip";
        public const string RkCalibCheckerNonlinearTip = "RkCalibCheckerNonlinearTip";
        public const string RkCalibCheckerLinescanTip = "RkCalibCheckerLinescanTip";
        public const string RkCalibCheckerLinescan2DTip = "RkCalibCheckerLinescan2DTip";
        public const string RkCalibCheckerLinescanDistanceEnabledTip = "RkCalibCheckerLinescanDistanceEnabledTip";
        public const string RkCalibCheckerLinescanDistanceTip = "RkCalibCheckerLinescanDistanceTip";
        /// <summary>
        /// A label, units and tip key triple for one setting. All three belong together when the
        /// setting is added to or removed from a view.
        /// </summary>
        public const string RkCalibCheckerDataMatrixTimeout = "RkCalibCheckerDataMatrixTimeout";
        public const string RkCalibCheckerDataMatrixTimeoutUnits = "RkCalibCheckerDataMatrixTimeoutUnits";
        public const string RkCalibCheckerDataMatrixTimeoutTip = "RkCalibCheckerDataMatrixTimeoutTip";
        #endregion

        #endregion

        #region Robust Checkerboard calibration App

        #region Tool tip strings
        /// <summary>
        /// Four keys for one choice: a label, two option keys and a tip. They sit in their own
        /// region apart from the plain checkerboard keys.
        /// </summary>
        public const string RkDuplicateHandling = "RkDuplicateHandling";
        public const string RkDuplicateHandlingCompatibility = "RkDuplicateHandlingCompatibility";
        public const string RkDuplicateHandlingEnhanced = "RkDuplicateHandlingEnhanced";
        public const string RkDuplicateHandlingTip = "RkDuplicateHandlingTip";
        #endregion

        #endregion

        #region Image Corrector Editor App strings
        #region Tool tip strings
        /// <summary>
        /// The image corrector group reuses the Tip suffix pattern: RkFixturedSpace with
        /// RkFixturedSpaceTip, RkAction with RkActionTip, RkFiducialMark with RkFiducialMarkTip.
        /// </summary>
        public const string RkFixturedSpace = "RkFixturedSpace";
        public const string RkFixturedSpaceTip = "RkFixturedSpaceTip";
        public const string RkName = "RkName";
        public const string RkAction = "RkAction";
        /// <summary>
        /// Two action option keys that pair with the RkAction label and RkActionTip.
        /// </summary>
        public const string RkActionUseExistingFixture = "RkActionUseExistingFixture";
        public const string RkActionEstablishNewFixture = "RkActionEstablishNewFixture";
        public const string RkActionTip = "RkActionTip";
        /// <summary>
        /// A general mode tip followed by one tip key for each warp mode. All of them end in Tip,
        /// though the mode names themselves have no keys in this region.
        /// </summary>
        public const string RkCalibrationModeTip = "RkCalibrationModeTip";
        public const string RkCalibrationModeLinearTip = "RkCalibrationModeLinearTip";
        public const string RkCalibrationModePerspectiveAndRadialWarpTip = "RkCalibrationModePerspectiveAndRadialWarpTip";
        public const string RkCalibrationModeLinescanWarpTip = "RkCalibrationModeLinescanWarpTip";
        public const string RkCalibrationModeLinescan2DWarpTip = "RkCalibrationModeLinescan2DWarpTip";
        public const string RkCalibrationModeSineTanLawProjectionWarpTip = "RkCalibrationModeSineTanLawProjectionWarpTip";
        public const string RkCalibrationModeThreeParamRadialWarpTip = "RkCalibrationModeThreeParamRadialWarpTip";
        public const string RkCalibrationModeNoDistortionWarpTip = "RkCalibrationModeNoDistortionWarpTip";
        public const string RkFiducialMark = "RkFiducialMark";
        public const string RkFiducialMarkTip = "RkFiducialMarkTip";
        #endregion

        #region Browsigator String Keys
        /// <summary>
        /// Browsigator key in the shared pattern, for the image corrector editor type.
        /// </summary>
        public const string RkBrowsigatorCogCalibImageCorrectorEditV2 = "RkBrowsigatorCogCalibImageCorrectorEditV2";
        #endregion

        #region Error Message Keys
        /// <summary>
        /// This error region also holds keys whose names suggest labels and states, such as Trained
        /// and NotTrained. Grouping by region does not restrict where a key may be used.
        /// </summary>
        public const string RkCalibImageCorrectorGrabTrainingImage = "RkCalibImageCorrectorGrabTrainingImage";
        public const string RkCalibImageCorrectorGrabTrainingImageToolTip = "RkCalibImageCorrectorGrabTrainingImageToolTip";
        public const string RkCalibImageCorrectorTrained = "RkCalibImageCorrectorTrained";
        public const string RkCalibImageCorrectorNotTrained = "RkCalibImageCorrectorNotTrained";
        public const string RkCalibImageCorrectorTrainingError = "RkCalibImageCorrectorTrainingError";
        public const string RkCalibImageCorrectorUncorrectedRoot = "RkCalibImageCorrectorUncorrectedRoot";
        public const string RkCalibImageCorrectorRawCorrected = "RkCalibImageCorrectorRawCorrected";
        public const string RkCalibImageCorrectorCorrected = "RkCalibImageCorrectorCorrected";
        #endregion

        #region Tabs and Groups
        /// <summary>
        /// Declared under tabs and groups, apart from RkCalibImageCorrectorUncorrectedRoot in the
        /// region above. The pair is split across regions.
        /// </summary>
        public const string RkCalibImageCorrectorCorrectedRoot = "RkCalibImageCorrectorCorrectedRoot";
        public const string RkCalibImageCorrectorGraphicsInput = "RkCalibImageCorrectorGraphicsInput";
        #endregion

        #region CalibImageCorrectorGraphicsControl
        /// <summary>
        /// Axes keys for uncorrected, corrected and raw corrected views. Each one has ToolTip
        /// counterparts in the tool tip region below.
        /// </summary>
        public const string RkCalibImageCorrectorUncorrectedAxes = "RkCalibImageCorrectorUncorrectedAxes";
        public const string RkCalibImageCorrectorCorrectedAxes = "RkCalibImageCorrectorCorrectedAxes";
        public const string RkCalibImageCorrectorRawCorrectedAxes = "RkCalibImageCorrectorRawCorrectedAxes";
        public const string RkCalibImageCorrectorCorrectedImageMask = "RkCalibImageCorrectorCorrectedImageMask";
        /// <summary>
        /// Names a view of the input image. Its tool tip counterparts are not among the Training or
        /// LastRun keys below.
        /// </summary>
        public const string RkCalibImageCorrectorInputImageWithoutCopy = "RkCalibImageCorrectorInputImageWithoutCopy";
        #endregion

        #region CalibImageCorrectorGetParams
        /// <summary>
        /// Keys for parameter labels in the corrector settings. Several of them, such as Train and
        /// Origin, have ToolTip keys in the next region.
        /// </summary>
        public const string RkCalibImageCorrectorCorrection = "RkCalibImageCorrectorCorrection";
        public const string RkCalibImageCorrectorTrain = "RkCalibImageCorrectorTrain";
        public const string RkCalibImageCorrectorOrigin = "RkCalibImageCorrectorOrigin";
        public const string RkCalibImageCorrectorCorrectedSpaceName = "RkCalibImageCorrectorCorrectedSpaceName";
        #endregion

        #region Tool Tip Strings
        /// <summary>
        /// Keys here end in ToolTip rather than the Tip suffix used elsewhere in the class. Match
        /// this suffix exactly when adding a corrector tool tip.
        /// </summary>
        public const string RkCalibImageCorrectorTrainToolTip = "RkCalibImageCorrectorTrainToolTip";
        public const string RkCalibImageCorrectorOriginXToolTip = "RkCalibImageCorrectorOriginXToolTip";
        public const string RkCalibImageCorrectorOriginYToolTip = "RkCalibImageCorrectorOriginYToolTip";
        public const string RkCalibImageCorrectorOriginRotationToolTip = "RkCalibImageCorrectorOriginRotationToolTip";
        public const string RkCalibImageCorrectorSwapHandednessToolTip = "RkCalibImageCorrectorSwapHandednessToolTip";
        public const string RkCalibImageCorrectorCorrectedOriginSpaceToolTip = "RkCalibImageCorrectorCorrectedOriginSpaceToolTip";
        public const string RkCalibImageCorrectorCorrectedXAxisRotationSpaceToolTip = "RkCalibImageCorrectorCorrectedXAxisRotationSpaceToolTip";
        public const string RkCalibImageCorrectorScaleToolTip = "RkCalibImageCorrectorScaleToolTip";
        public const string RkCalibImageCorrectorRotationToolTip = "RkCalibImageCorrectorRotationToolTip";
        public const string RkCalibImageCorrectorCorrectedSpaceNameToolTip = "RkCalibImageCorrectorCorrectedSpaceNameToolTip";
        public const string RkCalibImageCorrectorSpaceToOutputToolTip = "RkCalibImageCorrectorSpaceToOutputToolTip";
        /// <summary>
        /// Training tool tips come as a set: uncorrected axes, raw corrected axes, corrected axes,
        /// destination rectangle and image mask.
        /// </summary>
        public const string RkCalibImageCorrectorTrainingUncorrectedAxesToolTip = "RkCalibImageCorrectorTrainingUncorrectedAxesToolTip";
        public const string RkCalibImageCorrectorTrainingRawCorrectedAxesToolTip = "RkCalibImageCorrectorTrainingRawCorrectedAxesToolTip";
        public const string RkCalibImageCorrectorTrainingCorrectedAxesToolTip = "RkCalibImageCorrectorTrainingCorrectedAxesToolTip";
        public const string RkCalibImageCorrectorTrainingDestinationRectangleToolTip = "RkCalibImageCorrectorTrainingDestinationRectangleToolTip";
        public const string RkCalibImageCorrectorTrainingImageMaskToolTip = "RkCalibImageCorrectorTrainingImageMaskToolTip";
        /// <summary>
        /// Tool tips without a prefix, then two with a LastRun prefix, cover the same axes as the
        /// Training set. The image mask tip exists for LastRun, but there is no unprefixed mask
        /// tip.
        /// </summary>
        public const string RkCalibImageCorrectorUncorrectedAxesToolTip = "RkCalibImageCorrectorUncorrectedAxesToolTip";
        public const string RkCalibImageCorrectorCorrectedAxesToolTip = "RkCalibImageCorrectorCorrectedAxesToolTip";
        public const string RkCalibImageCorrectorLastRunUncorrectedAxesToolTip = "RkCalibImageCorrectorLastRunUncorrectedAxesToolTip";
        public const string RkCalibImageCorrectorLastRunCorrectedAxesToolTip = "RkCalibImageCorrectorLastRunCorrectedAxesToolTip";
        public const string RkCalibImageCorrectorLastRunImageMaskToolTip = "RkCalibImageCorrectorLastRunImageMaskToolTip";
        #endregion

        #region View String Keys
        /// <summary>
        /// View keys for tabs and a group label. These lack the CalibImageCorrector infix, so their
        /// names alone do not place them in this editor group.
        /// </summary>
        public const string RkTabSettings = "RkTabSettings";
        public const string RkGrTraining = "RkGrTraining";
        public const string RkTabCorrecting = "RkTabCorrecting";
        /// <summary>
        /// Label key for the option whose tool tip is RkCalibImageCorrectorSwapHandednessToolTip.
        /// The two correction keys below label translation and rotation in the correcting view.
        /// </summary>
        public const string RkCalibImageCorrectorSwapHandedness = "RkCalibImageCorrectorSwapHandedness";
        public const string RkCalibImageCorrectorCorrectionTranslation = "RkCalibImageCorrectorCorrectionTranslation";
        public const string RkCalibImageCorrectorCorrectionRotation = "RkCalibImageCorrectorCorrectionRotation";
        #endregion
        #endregion
    }
}
