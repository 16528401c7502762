/*
 * Defines string constants whose values each equal their own identifiers, so other code can name a
 * key at compile time instead of typing the literal. The numbered keys appear neither in numeric
 * order nor as a contiguous run, and nothing here shows what each number selects. The named keys
 * at the end cover settings and messages that need separate title and tip strings.
 */
namespace Cognex.VisionPro.PatInspect.Implementation.Resources
{
  /// <summary>
  /// Every member is a public const string, so the compiler inlines its value into each assembly
  /// that uses it; changing a value needs those assemblies rebuilt, and the class itself holds no
  /// state.
  /// </summary>
  public class CogControlsResourceKeys
  {
    /// <summary>
    /// Name of help file.
    /// </summary>
    public const string RkHelpFile="RkHelpFile";

    /// <summary>
    /// Browsigator for CogPatInspectEditV2
    /// </summary>
    public const string RkBrowsigatorCogPatInspectEditV2="RkBrowsigatorCogPatInspectEditV2";
    /// <summary>
    /// Because each value repeats its identifier, two equal values would also be two equal
    /// identifiers and fail to compile, so keys in this class cannot collide.
    /// </summary>
    public const string Rk1004="Rk1004";
    public const string Rk1005="Rk1005";
    public const string Rk1006="Rk1006";
    public const string Rk1007="Rk1007";
    public const string Rk1009="Rk1009";
    public const string Rk1010="Rk1010";
    public const string Rk1011="Rk1011";
    public const string Rk1012="Rk1012";
    public const string Rk1013="Rk1013";
    public const string Rk1014="Rk1014";
    public const string Rk1015="Rk1015";
    public const string Rk1016="Rk1016";
    public const string Rk1017="Rk1017";
    public const string Rk1018="Rk1018";
    public const string Rk1019="Rk1019";
    public const string Rk1020="Rk1020";
    public const string Rk1021="Rk1021";
    public const string Rk1022="Rk1022";
    public const string Rk1023="Rk1023";
    public const string Rk1024="Rk1024";
    public const string Rk1026="Rk1026";
    public const string Rk1031="Rk1031";
    public const string Rk1032="Rk1032";
    public const string Rk1033="Rk1033";
    public const string Rk1034="Rk1034";
    public const string Rk1035="Rk1035";
    public const string Rk1036="Rk1036";
    public const string Rk1037="Rk1037";
    public const string Rk1038="Rk1038";
    public const string Rk1039="Rk1039";
    public const string Rk1040="Rk1040";
    public const string Rk1041="Rk1041";
    public const string Rk1042="Rk1042";
    public const string Rk1043="Rk1043";
    public const string Rk1044="Rk1044";
    public const string Rk1045="Rk1045";
    public const string Rk1046="Rk1046";
    public const string Rk1047="Rk1047";
    public const string Rk1048="Rk1048";
    public const string Rk1049="Rk1049";
    public const string Rk1050="Rk1050";
    public const string Rk1051="Rk1051";
    public const string Rk1052="Rk1052";
    public const string Rk1053="Rk1053";
    public const string Rk1054="Rk1054";
    public const string Rk1055="Rk1055";
    public const string Rk1056="Rk1056";
    public const string Rk1057="Rk1057";
    public const string Rk1058="Rk1058";
    /// <summary>
    /// Rk1111 and Rk1130 sit between Rk1058 and Rk1059; a constant's position has no effect on its
    /// value, so entries can be reordered without changing behaviour.
    /// </summary>
    public const string Rk1111="Rk1111";
    public const string Rk1130="Rk1130";
    public const string Rk1059="Rk1059";
    public const string Rk1060="Rk1060";
    public const string Rk1062="Rk1062";
    public const string Rk1063="Rk1063";
    public const string Rk1064="Rk1064";
    public const string Rk1065="Rk1065";
    public const string Rk1066="Rk1066";
    public const string Rk1067="Rk1067";
    public const string Rk1068="Rk1068";
    public const string Rk1069="Rk1069";
    public const string Rk1070="Rk1070";
    public const string Rk1071="Rk1071";
    public const string Rk1072="Rk1072";
    public const string Rk1073="Rk1073";
    public const string Rk1074="Rk1074";
    public const string Rk1075="Rk1075";
    public const string Rk1076="Rk1076";
    public const string Rk1077="Rk1077";
    public const string Rk1078="Rk1078";
    public const string Rk1079="Rk1079";
    public const string Rk1080="Rk1080";
    public const string Rk1081="Rk1081";
    public const string Rk1083="Rk1083";
    public const string Rk1084="Rk1084";
    /// <summary>
    /// Rk1096 appears between Rk1084 and Rk1085, and Rk1089 and Rk1090 come after Rk1094, so
    /// finding a key requires searching by name rather than by number.
    /// </summary>
    public const string Rk1096="Rk1096";
    public const string Rk1085="Rk1085";
    public const string Rk1086="Rk1086";
    public const string Rk1087="Rk1087";
    public const string Rk1088="Rk1088";
    public const string Rk1091="Rk1091";
    public const string Rk1092="Rk1092";
    public const string Rk1093="Rk1093";
    public const string Rk1094="Rk1094";
    public const string Rk1089="Rk1089";
    public const string Rk1090="Rk1090";
    /// <summary>
    /// Rk1210 and Rk1211 are placed among the 1090s, ahead of Rk1207 to Rk1209, which appear
    /// further down.
    /// </summary>
    public const string Rk1210="Rk1210";
    public const string Rk1211="Rk1211";
    public const string Rk1095="Rk1095";
    public const string Rk1098="Rk1098";
    public const string Rk1099="Rk1099";
    public const string Rk1100="Rk1100";
    public const string Rk1102="Rk1102";
    public const string Rk1103="Rk1103";
    public const string Rk1104="Rk1104";
    public const string Rk1105="Rk1105";
    public const string Rk1106="Rk1106";
    public const string Rk1107="Rk1107";
    public const string Rk1108="Rk1108";
    public const string Rk1109="Rk1109";
    public const string Rk1110="Rk1110";
    /// <summary>
    /// Rk1137 and Rk1138 come before Rk1112, and Rk1139 appears much later.
    /// </summary>
    public const string Rk1137="Rk1137";
    public const string Rk1138="Rk1138";
    public const string Rk1112="Rk1112";
    public const string Rk1114="Rk1114";
    public const string Rk1115="Rk1115";
    public const string Rk1116="Rk1116";
    public const string Rk1117="Rk1117";
    public const string Rk1118="Rk1118";
    public const string Rk1119="Rk1119";
    public const string Rk1120="Rk1120";
    public const string Rk1121="Rk1121";
    public const string Rk1124="Rk1124";
    public const string Rk1125="Rk1125";
    public const string Rk1126="Rk1126";
    public const string Rk1127="Rk1127";
    public const string Rk1128="Rk1128";
    public const string Rk1129="Rk1129";
    /// <summary>
    /// The list restarts at Rk1000 here, and the keys below fill numbers skipped above; for
    /// example, Rk1008 falls between Rk1007 and Rk1009 listed earlier.
    /// </summary>
    public const string Rk1000="Rk1000";
    public const string Rk1001="Rk1001";
    public const string Rk1002="Rk1002";
    public const string Rk1003="Rk1003";
    public const string Rk1008="Rk1008";
    public const string Rk1097="Rk1097";
    public const string Rk1101="Rk1101";
    public const string Rk1131="Rk1131";
    public const string Rk1132="Rk1132";
    public const string Rk1133="Rk1133";
    public const string Rk1135="Rk1135";
    public const string Rk1134="Rk1134";
    public const string Rk1139="Rk1139";
    public const string Rk1207="Rk1207";
    public const string Rk1208="Rk1208";
    public const string Rk1209="Rk1209";
	/// <summary>
	/// The load and save error keys break the numbered pattern but follow the same rule that the
	/// value equals the name.
	/// </summary>
	public const string RkLoadError="RkLoadError";
	public const string RkSaveError="RkSaveError";
    /// <summary>
    /// Rk1212 and Rk1213 continue from Rk1210 and Rk1211, which are listed much earlier in the
    /// class.
    /// </summary>
    public const string Rk1212="Rk1212";
    public const string Rk1213="Rk1213";

    /// <summary>
    /// String key used to get tip and title for Normalization mode
    /// </summary>
    public const string RkNormalization = "RkNormalization";

    /// <summary>
    /// String key used to get tip and title for Normalization mode tip
    /// </summary>
    public const string RkNormalizationTip = "RkNormalizationTip";

    /// <summary>
    /// String key used to get tip and title for Neighborhood Width
    /// </summary>
    public const string RkNeighborhoodWidth = "RkNeighborhoodWidth";

    /// <summary>
    /// String key used to get tip and title for Neighborhood Height
    /// </summary>
    public const string RkNeighborhoodHeight = "RkNeighborhoodHeight";

    /// <summary>
    /// String key used to get tip and title for Neighborhood Width tip
    /// </summary>
    public const string RkNeighborhoodWidthTip = "RkNeighborhoodWidthTip";

    /// <summary>
    /// String key used to get tip and title for Neighborhood Height tip
    /// </summary>
    public const string RkNeighborhoodHeightTip = "RkNeighborhoodHeightTip";

    /// <summary>
    /// String key used to get the end statistical training label
    /// </summary>
    public const string RkEndStatisticalTrainingLabel = "RkEndStatisticalTrainingLabel";

    /// <summary>
    /// String key used to get the end statistical training warning
    /// </summary>
    public const string RkEndStatisticalTrainingWarning = "RkEndStatisticalTrainingWarning";

    /// <summary>
    /// String key used to get the end statistical training tip
    /// </summary>
    public const string RkEndStatisticalTrainingTip = "RkEndStatisticalTrainingTip";
  }
}
