/*
 * Defines a flat set of string keys, each a public constant whose text is exactly its own
 * identifier, held in one class that has an empty public constructor and no state. Callers read a
 * key through the class name and get back that same text, so the identifier and the string can
 * never drift apart unless someone edits just one of them. C# copies const values into every
 * compiled caller, so changing a value here only reaches code that is rebuilt against the new
 * class. The keys are grouped by their names: segmentation, connectivity, morphology, blob
 * measures, bounding boxes, filtering, segmentation maps, subtraction images and measure
 * requirements. Between those groups sit keys that carry only a number after the prefix.
 */
namespace Cognex.VisionPro.Blob.Implementation.Resources
{
	/// <exclude/>
	public class CogBlobControlsResourceKeys
	{
		/// <summary>
		/// The body is empty and the class declares no fields other than constants, so an instance
		/// holds nothing. C# does not allow a const to be read through an instance, so callers
		/// still have to name the class to reach any key, and creating an object gives them no
		/// extra access.
		/// </summary>
		public CogBlobControlsResourceKeys()
		{
		}

		/// <summary>
		/// Every key from here to the end of the class repeats its identifier as its value. Because
		/// identifiers in one class must be unique, the values are unique too, and no two keys
		/// resolve to the same text. If you add a key, keep this pattern, or a lookup by the new
		/// constant will not match its name.
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";
		/// <summary>
		/// This is a single key with no label or tooltip partner, unlike most of the control keys
		/// further down, which come in pairs.
		/// </summary>
		public const string RkBrowsigatorCogBlobEditV2 = "RkBrowsigatorCogBlobEditV2";
		/// <summary>
		/// There are eight segmentation mode keys, from None through SubtractionImage. The order of
		/// declaration has no effect, because constants are independent of one another and are
		/// resolved by name.
		/// </summary>
		public const string RkSegmentationModeNone = "RkSegmentationModeNone";		
		public const string RkSegmentationModeMap = "RkSegmentationModeMap";		
		public const string RkSegmentationModeHardFixedThreshold = "RkSegmentationModeHardFixedThreshold";		
		public const string RkSegmentationModeHardRelativeThreshold = "RkSegmentationModeHardRelativeThreshold";
		public const string RkSegmentationModeHardDynamicThreshold = "RkSegmentationModeHardDynamicThreshold";
		public const string RkSegmentationModeSoftFixedThreshold = "RkSegmentationModeSoftFixedThreshold";		
		public const string RkSegmentationModeSoftRelativeThreshold = "RkSegmentationModeSoftRelativeThreshold";
		public const string RkSegmentationModeSubtractionImage = "RkSegmentationModeSubtractionImage";		

		/// <summary>
		/// These two polarity keys differ only in the Dark or Light part of their names. The extra
		/// space before the equals sign on the first line does not change its value.
		/// </summary>
		public const string RkSegmentationPolarityDarkBlobs  = "RkSegmentationPolarityDarkBlobs";
		public const string RkSegmentationPolarityLightBlobs = "RkSegmentationPolarityLightBlobs";

		/// <summary>
		/// Control keys mostly come as a Lbl and ToolTip pair built on the same stem, for example
		/// RkcboPolarityLbl with RkcboPolarityToolTip. When you add a control, add both halves so
		/// the pair stays complete.
		/// </summary>
		public const string RkcboPolarityLbl = "RkcboPolarityLbl";
		public const string RkcboPolarityToolTip = "RkcboPolarityToolTip";
		public const string RknumHardFixedThresholdLbl = "RknumHardFixedThresholdLbl";
		public const string RknumHardFixedThresholdToolTip = "RknumHardFixedThresholdToolTip";
		
		public const string RkcboSegmentationModeLbl = "RkcboSegmentationModeLbl";
		public const string RkcboSegmentationModeToolTip = "RkcboSegmentationModeToolTip";

		/// <summary>
		/// Here the two Lbl keys come before the two ToolTip keys, and High is listed before Low
		/// among the tooltips. This ordering is cosmetic only; no value depends on its position.
		/// </summary>
		public const string RknumTailLowLbl = "RknumTailLowLbl";
		public const string RknumTailHighLbl = "RknumTailHighLbl";
		public const string RknumTailHighToolTip = "RknumTailHighToolTip";
		public const string RknumTailLowToolTip = "RknumTailLowToolTip";

		public const string RknumHardRelativeThresholdToolTip = "RknumHardRelativeThresholdToolTip";
		
		public const string RknumScalingValueLbl = "RknumScalingValueLbl";
		public const string RknumScalingValueToolTip = "RknumScalingValueToolTip";

		/// <summary>
		/// This group holds only tooltips for the soft fixed threshold low, high and softness
		/// controls. Their labels are declared just below, so for now each tooltip has a matching
		/// label.
		/// </summary>
		public const string RknumSoftFixedThresholdLowToolTip = "RknumSoftFixedThresholdLowToolTip";
		public const string RknumSoftFixedThresholdHighToolTip = "RknumSoftFixedThresholdHighToolTip";
		public const string RknumSoftnessToolTip = "RknumSoftnessToolTip";

		public const string RknumSoftFixedThresholdLowLbl = "RknumSoftFixedThresholdLowLbl";
		public const string RknumSoftFixedThresholdHighLbl = "RknumSoftFixedThresholdHighLbl";
		/// <summary>
		/// The identifier and its text are spelled the same way, letter for letter. If you change
		/// only one of them, the name-equals-value pattern breaks, and if you change the text,
		/// every rebuilt caller will look up the new string.
		/// </summary>
		public const string RkSoftnesLbl = "RkSoftnesLbl";

		public const string RknumSoftRelativeThresholdLowToolTip = "RknumSoftRelativeThresholdLowToolTip";
		public const string RknumSoftRelativeThresholdHighToolTip = "RknumSoftRelativeThresholdHighToolTip";

		/// <summary>
		/// This section mixes group-box keys, with and without a ToolTip suffix, with combo-box and
		/// numeric-control keys for connectivity. All of them follow the same value-equals-name
		/// rule.
		/// </summary>
		public const string RkgrpConnectivity = "RkgrpConnectivity";
		public const string RkgrpConnectivityToolTip = "RkgrpConnectivityToolTip";
		public const string RkgrpSegmentation = "RkgrpSegmentation";
		public const string RkgrpSegmentationToolTip = "RkgrpSegmentationToolTip";
		public const string RkcboConnectivityCleanupLbl = "RkcboConnectivityCleanupLbl";
		public const string RkcboConnectivityCleanupToolTip = "RkcboConnectivityCleanupToolTip";
		public const string RkcboConnectivityModeToolTip ="RkcboConnectivityModeToolTip";

		public const string RknumConnectivityMinAreaLbl = "RknumConnectivityMinAreaLbl";
		public const string RknumConnectivityMinAreaToolTip = "RknumConnectivityMinAreaToolTip";

		public const string RklblPels = "RklblPels";

		/// <summary>
		/// RkBlobCompute stands alone. Each of the three keys after it, Inertia, Topology and
		/// BlobRLE, has its own ToolTip partner, which gives seven keys in this part.
		/// </summary>
		public const string RkBlobCompute = "RkBlobCompute";

		public const string RkBlobComputeInertia = "RkBlobComputeInertia";
		public const string RkBlobComputeInertiaToolTip = "RkBlobComputeInertiaToolTip";

		public const string RkBlobComputeTopology = "RkBlobComputeTopology";
		public const string RkBlobComputeTopologyToolTip = "RkBlobComputeTopologyToolTip";

		public const string RkBlobComputeBlobRLE = "RkBlobComputeBlobRLE";
		public const string RkBlobComputeBlobRLEToolTip = "RkBlobComputeBlobRLEToolTip";

		/// <summary>
		/// The three connectivity mode keys here and the two cleanup keys below are separate
		/// groups. A key in one group does not depend on any key in the other.
		/// </summary>
		public const string RkConnectivityModeGreyScale = "RkConnectivityModeGreyScale";
		public const string RkConnectivityModeLabeled = "RkConnectivityModeLabeled";
		public const string RkConnectivityModeWholeImage = "RkConnectivityModeWholeImage";

		public const string RkConnectivityCleanupPrune = "RkConnectivityCleanupPrune";
		public const string RkConnectivityCleanupFill = "RkConnectivityCleanupFill";

		/// <summary>
		/// The morphology keys form a grid of four operations (Erode, Dilate, Close and Open) by
		/// three shapes (Horizontal, Vertical and Square). That makes 4 × 3 = 12 keys. Adding a new
		/// shape means adding one key to each of the four groups to keep the grid whole.
		/// </summary>
		public const string RkErodeHorizontal = "RkErodeHorizontal";
		public const string RkErodeVertical = "RkErodeVertical";
		public const string RkErodeSquare = "RkErodeSquare";

		public const string RkDilateHorizontal = "RkDilateHorizontal";
		public const string RkDilateVertical = "RkDilateVertical";
		public const string RkDilateSquare = "RkDilateSquare";

		public const string RkCloseHorizontal = "RkCloseHorizontal";
		public const string RkCloseVertical = "RkCloseVertical";
		public const string RkCloseSquare = "RkCloseSquare";

		public const string RkOpenHorizontal = "RkOpenHorizontal";		
		public const string RkOpenVertical = "RkOpenVertical";		
		public const string RkOpenSquare = "RkOpenSquare";

		/// <summary>
		/// There are fifteen measure keys on consecutive lines, from RkLabel to RkAcircularityRms.
		/// None of them has a ToolTip partner.
		/// </summary>
		public const string RkLabel = "RkLabel";
		public const string RkArea = "RkArea";
		public const string RkBoundaryPixelLength = "RkBoundaryPixelLength";
		public const string RkPerimeter = "RkPerimeter";
		public const string RkNumUnfilteredChildren = "RkNumUnfilteredChildren";
		public const string RkCenterMassX = "RkCenterMassX";
		public const string RkCenterMassY = "RkCenterMassY";
		public const string RkInertiaX = "RkInertiaX";
		public const string RkInertiaY = "RkInertiaY";
		public const string RkInertiaMin = "RkInertiaMin";
		public const string RkInertiaMax = "RkInertiaMax";
		public const string RkElongation = "RkElongation";
		public const string RkAngle = "RkAngle";
		public const string RkAcircularity = "RkAcircularity";
		public const string RkAcircularityRms = "RkAcircularityRms";

		// bounding box pixel aligned
		// -- no exclude
		public const string RkBoundingBoxPixelAlignedNoExcludeCenterX = "RkBoundingBoxPixelAlignedNoExcludeCenterX";
		/// <summary>
		/// This group has nine keys, matching the nine in the ExtremaAngle group below: CenterX,
		/// CenterY, MinX, MaxX, MinY, MaxY, Width, Height and Aspect.
		/// </summary>
		public const string RkBoundingBoxPixelAlignedNoExcludeCenterY = "RkBoundingBoxPixelAlignedNoExcludeCenterY";
		public const string RkBoundingBoxPixelAlignedNoExcludeMinX = "RkBoundingBoxPixelAlignedNoExcludeMinX";
		public const string RkBoundingBoxPixelAlignedNoExcludeMaxX = "RkBoundingBoxPixelAlignedNoExcludeMaxX";
		public const string RkBoundingBoxPixelAlignedNoExcludeMinY = "RkBoundingBoxPixelAlignedNoExcludeMinY";
		public const string RkBoundingBoxPixelAlignedNoExcludeMaxY = "RkBoundingBoxPixelAlignedNoExcludeMaxY";
		public const string RkBoundingBoxPixelAlignedNoExcludeWidth = "RkBoundingBoxPixelAlignedNoExcludeWidth";
		public const string RkBoundingBoxPixelAlignedNoExcludeHeight = "RkBoundingBoxPixelAlignedNoExcludeHeight";
		public const string RkBoundingBoxPixelAlignedNoExcludeAspect = "RkBoundingBoxPixelAlignedNoExcludeAspect";
		
		// median axis X / Y extrema
		public const string RkMedianExtremaAngleX = "RkMedianExtremaAngleX";
		public const string RkMedianExtremaAngleY = "RkMedianExtremaAngleY";
		// bounding box median axis angle X / Y extrema
		public const string RkBoundingBoxExtremaAngleCenterX = "RkBoundingBoxExtremaAngleCenterX";
		public const string RkBoundingBoxExtremaAngleCenterY = "RkBoundingBoxExtremaAngleCenterY";
		public const string RkBoundingBoxExtremaAngleMinX = "RkBoundingBoxExtremaAngleMinX";
		public const string RkBoundingBoxExtremaAngleMaxX = "RkBoundingBoxExtremaAngleMaxX";
		public const string RkBoundingBoxExtremaAngleMinY = "RkBoundingBoxExtremaAngleMinY";
		public const string RkBoundingBoxExtremaAngleMaxY = "RkBoundingBoxExtremaAngleMaxY";
		public const string RkBoundingBoxExtremaAngleWidth = "RkBoundingBoxExtremaAngleWidth";
		public const string RkBoundingBoxExtremaAngleHeight = "RkBoundingBoxExtremaAngleHeight";
		public const string RkBoundingBoxExtremaAngleAspect = "RkBoundingBoxExtremaAngleAspect";
		// bounding box principal axis
		public const string RkBoundingBoxPrincipalAxisMinX = "RkBoundingBoxPrincipalAxisMinX";
		public const string RkBoundingBoxPrincipalAxisMaxX = "RkBoundingBoxPrincipalAxisMaxX";
		public const string RkBoundingBoxPrincipalAxisMinY = "RkBoundingBoxPrincipalAxisMinY";
		public const string RkBoundingBoxPrincipalAxisMaxY = "RkBoundingBoxPrincipalAxisMaxY";
		public const string RkBoundingBoxPrincipalAxisWidth = "RkBoundingBoxPrincipalAxisWidth";
		public const string RkBoundingBoxPrincipalAxisHeight = "RkBoundingBoxPrincipalAxisHeight";
		public const string RkBoundingBoxPrincipalAxisAspect = "RkBoundingBoxPrincipalAxisAspect";
			
		/// <summary>
		/// RkNotClipped belongs to none of the neighbouring groups; it sits alone between the
		/// bounding-box keys and the filter keys.
		/// </summary>
		public const string RkNotClipped = "RkNotClipped";
		
		/// <summary>
		/// These nine keys come before the numbered keys: filter, pre-compute, none, include and
		/// exclude in range, pre-map and post-map, input and output.
		/// </summary>
		public const string RkFilter = "RkFilter";
		public const string RkPreCompute = "RkPreCompute";
		public const string RkNone = "RkNone";
		public const string RkIncludeBlobsInRange = "RkIncludeBlobsInRange";
		public const string RkExcludeBlobsInRange = "RkExcludeBlobsInRange";
		public const string RkPreMap = "RkPreMap";
		public const string RkPostMap = "RkPostMap";
		public const string RkInput = "RkInput";
		public const string RkOutput = "RkOutput";

		/// <summary>
		/// From here the keys carry only a number after the prefix, and they are not declared in
		/// numeric order. For example, Rk1189 sits between Rk1030 and Rk1032, and Rk1053 and Rk1054
		/// come before Rk1051. Nothing depends on that order, and gaps in the numbering do not
		/// matter, because each constant is resolved by its full name. When you add one, look up
		/// the whole list first to avoid reusing a name, which would not compile.
		/// </summary>
		public const string Rk1001 = "Rk1001";
		public const string Rk1002 = "Rk1002";
		public const string Rk1003 = "Rk1003";
		public const string Rk1004 = "Rk1004";
		public const string Rk1005 = "Rk1005";
		public const string Rk1010 = "Rk1010";
		public const string Rk1011 = "Rk1011";
		public const string Rk1017 = "Rk1017";
		public const string Rk1024 = "Rk1024";
		public const string Rk1025 = "Rk1025";
		public const string Rk1026 = "Rk1026";
		public const string Rk1027 = "Rk1027";
		public const string Rk1028 = "Rk1028";
		public const string Rk1029 = "Rk1029";
		public const string Rk1030 = "Rk1030";
		public const string Rk1189 = "Rk1189";
		public const string Rk1032 = "Rk1032";
		public const string Rk1033 = "Rk1033";
		public const string Rk1034 = "Rk1034";
		public const string Rk1036 = "Rk1036";
		public const string Rk1038 = "Rk1038";
		public const string Rk1039 = "Rk1039";
		public const string Rk1040 = "Rk1040";
		public const string Rk1041 = "Rk1041";
		public const string Rk1042 = "Rk1042";
		public const string Rk1044 = "Rk1044";
		public const string Rk1049 = "Rk1049";
		public const string Rk1050 = "Rk1050";
		public const string Rk1053 = "Rk1053";
		public const string Rk1054 = "Rk1054";
		public const string Rk1051 = "Rk1051";
		public const string Rk1052 = "Rk1052";
		public const string Rk1047 = "Rk1047";
		public const string Rk1048 = "Rk1048";
		public const string Rk1045 = "Rk1045";
		public const string Rk1046 = "Rk1046";
		public const string Rk1213 = "Rk1213";
		public const string Rk1214 = "Rk1214";
		public const string Rk1215 = "Rk1215";
		public const string Rk1216 = "Rk1216";
		public const string Rk1217 = "Rk1217";
		public const string Rk1218 = "Rk1218";
		public const string Rk1219 = "Rk1219";
		public const string Rk1220 = "Rk1220";
		public const string Rk1230 = "Rk1230";
		public const string Rk1231 = "Rk1231";
		
		/// <summary>
		/// The blank lines around this run and the next ones only separate groups visually. They do
		/// not affect the values.
		/// </summary>
		public const string Rk1055 = "Rk1055";
		public const string Rk1056 = "Rk1056";
		public const string Rk1059 = "Rk1059";
		public const string Rk1060 = "Rk1060";
		public const string Rk1057 = "Rk1057";
		public const string Rk1058 = "Rk1058";
		public const string Rk1022 = "Rk1022";
		public const string Rk1067 = "Rk1067";
		
		public const string Rk1221 = "Rk1221";
		public const string Rk1222 = "Rk1222";
		public const string Rk1223 = "Rk1223";
		public const string Rk1224 = "Rk1224";
		public const string Rk1232 = "Rk1232";
		public const string Rk1233 = "Rk1233";
		public const string Rk1234 = "Rk1234";
		public const string Rk1235 = "Rk1235";
		public const string Rk1236 = "Rk1236";
		public const string Rk1237 = "Rk1237";

		/// <summary>
		/// Rk1999 is declared on its own between two runs of numbered keys.
		/// </summary>
		public const string Rk1999 = "Rk1999";

		public const string Rk1197 = "Rk1197";
		public const string Rk1000 = "Rk1000";
		public const string Rk1183 = "Rk1183";

		public const string Rk1198 = "Rk1198";
		public const string Rk1199 = "Rk1199";
		public const string Rk1200 = "Rk1200";
		public const string Rk1201 = "Rk1201";
		public const string Rk1202 = "Rk1202";
		public const string Rk1225 = "Rk1225";

		public const string Rk1129 = "Rk1129";
		public const string Rk1137 = "Rk1137";
		public const string Rk1138 = "Rk1138";
		public const string Rk1140 = "Rk1140";

		/// <summary>
		/// The twelve keys from Rk5000 to Rk5011 are numbered without gaps. The runs that follow,
		/// starting at Rk5101, Rk5200 and Rk5300, have four, three and two keys.
		/// </summary>
		public const string Rk5000 = "Rk5000";
		public const string Rk5001 = "Rk5001";
		public const string Rk5002 = "Rk5002";
		public const string Rk5003 = "Rk5003";
		public const string Rk5004 = "Rk5004";
		public const string Rk5005 = "Rk5005";
		public const string Rk5006 = "Rk5006";
		public const string Rk5007 = "Rk5007";
		public const string Rk5008 = "Rk5008";
		public const string Rk5009 = "Rk5009";
		public const string Rk5010 = "Rk5010";
		public const string Rk5011 = "Rk5011";

		public const string Rk5101 = "Rk5101";
		public const string Rk5102 = "Rk5102";
		public const string Rk5103 = "Rk5103";
		public const string Rk5104 = "Rk5104";

		public const string Rk5200 = "Rk5200";
		public const string Rk5201 = "Rk5201";
		public const string Rk5202 = "Rk5202";

		public const string Rk5300 = "Rk5300";
		public const string Rk5301 = "Rk5301";

		public const string Rk1203 = "Rk1203";
		public const string Rk1021 = "Rk1021";
		public const string Rk1206 = "Rk1206";
		public const string Rk1207 = "Rk1207";
		public const string Rk1204 = "Rk1204";
		public const string Rk1205 = "Rk1205";

		public const string Rk1133 = "Rk1133";
		public const string Rk1134 = "Rk1134";
		public const string Rk1135 = "Rk1135";
		public const string Rk1136 = "Rk1136";

		public const string Rk1069 = "Rk1069";
		public const string Rk1070 = "Rk1070";
		public const string Rk1071 = "Rk1071";
		public const string Rk1072 = "Rk1072";

		public const string Rk1176 = "Rk1176";
		public const string Rk1191 = "Rk1191";
		public const string Rk1192 = "Rk1192";
		public const string Rk1193 = "Rk1193";
		public const string Rk1194 = "Rk1194";
		public const string Rk1208 = "Rk1208";
		public const string Rk1209 = "Rk1209";
		public const string Rk1210 = "Rk1210";
		public const string Rk1211 = "Rk1211";

		/// <summary>
		/// This run goes up in steps of two from Rk1074 to Rk1092. It then continues with Rk1093,
		/// Rk1094 and Rk1096 to Rk1103, which breaks the even pattern. Nothing relies on that
		/// spacing.
		/// </summary>
		public const string Rk1074 = "Rk1074";
		public const string Rk1076 = "Rk1076";
		public const string Rk1078 = "Rk1078";
		public const string Rk1080 = "Rk1080";
		public const string Rk1082 = "Rk1082";
		public const string Rk1084 = "Rk1084";
		public const string Rk1086 = "Rk1086";
		public const string Rk1088 = "Rk1088";
		public const string Rk1090 = "Rk1090";
		public const string Rk1092 = "Rk1092";
		public const string Rk1093 = "Rk1093";
		public const string Rk1094 = "Rk1094";
		public const string Rk1096 = "Rk1096";
		public const string Rk1097 = "Rk1097";
		public const string Rk1098 = "Rk1098";
		public const string Rk1099 = "Rk1099";
		public const string Rk1101 = "Rk1101";
		public const string Rk1102 = "Rk1102";
		public const string Rk1103 = "Rk1103";

		public const string Rk1174 = "Rk1174";
		public const string Rk1175 = "Rk1175";

		/// <summary>
		/// RkRange, RkHigh and RkLow have named stems again, so the numbered block ends just before
		/// this line.
		/// </summary>
		public const string RkRange = "RkRange";
		public const string RkHigh = "RkHigh";
		public const string RkLow = "RkLow";

		public const string RkMeasureFilter = "RkMeasureFilter";
		public const string RkProperties = "RkProperties";
		public const string Rk1171 = "Rk1171";
		/// <summary>
		/// The lines from here to the segmentation map keys are indented with spaces instead of
		/// tabs. That is whitespace only, and the values still match their names.
		/// </summary>
		public const string RkTipShowInputImage = "RkTipShowInputImage";
		public const string RkShowBlobImage = "RkShowBlobImage";
        public const string RkShowBlobImageTip = "RkShowBlobImageTip";
        public const string RkShowBlobImageUnfiltered= "RkShowBlobImageUnfiltered";
        public const string RkShowBlobImageUnfilteredTip = "RkShowBlobImageUnfilteredTip";
        /// <summary>
        /// The segmentation map keys cover default file name and filter, save and load dialog
        /// titles, a field-count message and several controls. The controls SizedFor, Default8,
        /// Default16, Save and Load each have a Tip partner.
        /// </summary>
        public const string RkBlobSegmentationMapDefaultFileName = "RkBlobSegmentationMapDefaultFileName";
		public const string RkBlobSegmentationMapDefaultFilter = "RkBlobSegmentationMapDefaultFilter";
		public const string RkBlobSegmentationMapSaveDialogTitle = "RkBlobSegmentationMapSaveDialogTitle";
		public const string RkBlobSegmentationMapLoadDialogTitle = "RkBlobSegmentationMapLoadDialogTitle";
		public const string RkBlobSegmentationMapInvalidFieldCount = "RkBlobSegmentationMapInvalidFieldCount";
		public const string RkBlobSegmentationMap = "RkBlobSegmentationMap";
		public const string RkBlobSegmentationMapSizedFor = "RkBlobSegmentationMapSizedFor";
		public const string RkBlobSegmentationMapSizedForTip = "RkBlobSegmentationMapSizedForTip";
		public const string RkBlobSegmentationMapDefault8 = "RkBlobSegmentationMapDefault8";
		public const string RkBlobSegmentationMapDefault8Tip = "RkBlobSegmentationMapDefault8Tip";
		public const string RkBlobSegmentationMapDefault16 = "RkBlobSegmentationMapDefault16";
		public const string RkBlobSegmentationMapDefault16Tip = "RkBlobSegmentationMapDefault16Tip";
		public const string RkBlobSegmentationMapSave = "RkBlobSegmentationMapSave";
		public const string RkBlobSegmentationMapSaveTip = "RkBlobSegmentationMapSaveTip";
		public const string RkBlobSegmentationMapLoad = "RkBlobSegmentationMapLoad";
		public const string RkBlobSegmentationMapLoadTip = "RkBlobSegmentationMapLoadTip";

		/// <summary>
		/// The subtraction image keys follow the same pattern of control plus Tip key. They cover
		/// PreMap, PreMap16, PostMap, Status, Default8, Default16, Save and Load.
		/// </summary>
		public const string RkBlobSegmentationSubtractionImagePreMap = "RkBlobSegmentationSubtractionImagePreMap";
		public const string RkBlobSegmentationSubtractionImagePreMapTip = "RkBlobSegmentationSubtractionImagePreMapTip";
		public const string RkBlobSegmentationSubtractionImagePreMap16 = "RkBlobSegmentationSubtractionImagePreMap16";
		public const string RkBlobSegmentationSubtractionImagePreMap16Tip = "RkBlobSegmentationSubtractionImagePreMap16Tip";
		public const string RkBlobSegmentationSubtractionImagePostMap = "RkBlobSegmentationSubtractionImagePostMap";
		public const string RkBlobSegmentationSubtractionImagePostMapTip = "RkBlobSegmentationSubtractionImagePostMapTip";
		public const string RkBlobSegmentationSubtractionImageStatus = "RkBlobSegmentationSubtractionImageStatus";
		public const string RkBlobSegmentationSubtractionImageStatusTip = "RkBlobSegmentationSubtractionImageStatusTip";
		/// <summary>
		/// There are five status keys, namely Unknown, Okay, NotYetDefined, SizedFor8 and
		/// SizedFor16. None has a Tip partner.
		/// </summary>
		public const string RkBlobSegmentationSubtractionImageStatusUnknown = "RkBlobSegmentationSubtractionImageStatusUnknown";
		public const string RkBlobSegmentationSubtractionImageStatusOkay = "RkBlobSegmentationSubtractionImageStatusOkay";
		public const string RkBlobSegmentationSubtractionImageStatusNotYetDefined = "RkBlobSegmentationSubtractionImageStatusNotYetDefined";
		public const string RkBlobSegmentationSubtractionImageStatusSizedFor8 = "RkBlobSegmentationSubtractionImageStatusSizedFor8";
		public const string RkBlobSegmentationSubtractionImageStatusSizedFor16 = "RkBlobSegmentationSubtractionImageStatusSizedFor16";
		public const string RkBlobSegmentationSubtractionImageDefault8 = "RkBlobSegmentationSubtractionImageDefault8";
		public const string RkBlobSegmentationSubtractionImageDefault8Tip = "RkBlobSegmentationSubtractionImageDefault8Tip";
		public const string RkBlobSegmentationSubtractionImageDefault16 = "RkBlobSegmentationSubtractionImageDefault16";
		public const string RkBlobSegmentationSubtractionImageDefault16Tip = "RkBlobSegmentationSubtractionImageDefault16Tip";
		public const string RkBlobSegmentationSubtractionImageSave = "RkBlobSegmentationSubtractionImageSave";
		public const string RkBlobSegmentationSubtractionImageSaveTip = "RkBlobSegmentationSubtractionImageSaveTip";
		public const string RkBlobSegmentationSubtractionImageLoad = "RkBlobSegmentationSubtractionImageLoad";
		public const string RkBlobSegmentationSubtractionImageLoadTip = "RkBlobSegmentationSubtractionImageLoadTip";
		/// <summary>
		/// The six title keys form a grid of two actions (Save and Load) by three images (PreMap,
		/// PreMap16 and PostMap), so 2 × 3 = 6. Adding a fourth image would need both a Save and a
		/// Load title.
		/// </summary>
		public const string RkBlobSegmentationSubtractionImageSavePreMapTitle = "RkBlobSegmentationSubtractionImageSavePreMapTitle";
		public const string RkBlobSegmentationSubtractionImageSavePreMap16Title = "RkBlobSegmentationSubtractionImageSavePreMap16Title";
		public const string RkBlobSegmentationSubtractionImageSavePostMapTitle = "RkBlobSegmentationSubtractionImageSavePostMapTitle";
		public const string RkBlobSegmentationSubtractionImageLoadPreMapTitle = "RkBlobSegmentationSubtractionImageLoadPreMapTitle";
		public const string RkBlobSegmentationSubtractionImageLoadPreMap16Title = "RkBlobSegmentationSubtractionImageLoadPreMap16Title";
		public const string RkBlobSegmentationSubtractionImageLoadPostMapTitle = "RkBlobSegmentationSubtractionImageLoadPostMapTitle";
		/// <summary>
		/// There are three default file name keys, one each for PreMap, PreMap16 and PostMap,
		/// matching the images in the title grid above.
		/// </summary>
		public const string RkBlobSegmentationSubtractionImagePreMapDefaultFileName = "RkBlobSegmentationSubtractionImagePreMapDefaultFileName";
		public const string RkBlobSegmentationSubtractionImagePreMap16DefaultFileName = "RkBlobSegmentationSubtractionImagePreMap16DefaultFileName";
		public const string RkBlobSegmentationSubtractionImagePostMapDefaultFileName = "RkBlobSegmentationSubtractionImagePostMapDefaultFileName";
	
		/// <summary>
		/// These four keys are named for a requirement on BlobRLE, on Inertia, on both BlobRLE and
		/// Inertia, and on Topology. The combined key is a separate constant of its own, not built
		/// from the other two.
		/// </summary>
		public const string RkBlobMeasureRequiresBlobRLE = "RkBlobMeasureRequiresBlobRLE";
		public const string RkBlobMeasureRequiresInertia = "RkBlobMeasureRequiresInertia";
		public const string RkBlobMeasureRequiresBlobRLEAndInertia = "RkBlobMeasureRequiresBlobRLEAndInertia";
		public const string RkBlobMeasureRequiresTopology = "RkBlobMeasureRequiresTopology";

	}
}
