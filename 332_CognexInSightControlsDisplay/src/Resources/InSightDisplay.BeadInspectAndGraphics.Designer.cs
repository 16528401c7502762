namespace Cognex.InSight.Controls.Display.Resources {
    // The entries of the InSightDisplay resources that the display's graphics and dialogs read and
    // the other pieces of this class lack.
    internal partial class InSightDisplay {

        internal static string AddMask {
            get {
                return ResourceManager.GetString("AddMask", resourceCulture);
            }
        }

        internal static string AddPathSegment {
            get {
                return ResourceManager.GetString("AddPathSegment", resourceCulture);
            }
        }

        internal static string AlreadyEditingGraphicsException {
            get {
                return ResourceManager.GetString("AlreadyEditingGraphicsException", resourceCulture);
            }
        }

        internal static string BeadInspectCaliperRange {
            get {
                return ResourceManager.GetString("BeadInspectCaliperRange", resourceCulture);
            }
        }

        internal static string BeadPathDisplayName {
            get {
                return ResourceManager.GetString("BeadPathDisplayName", resourceCulture);
            }
        }

        internal static string ActiveCellsLimitDialogHelpTopic {
            get {
                return ResourceManager.GetString("ActiveCellsLimitDialogHelpTopic", resourceCulture);
            }
        }

        internal static string BitmapImage {
            get {
                return ResourceManager.GetString("BitmapImage", resourceCulture);
            }
        }

        internal static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string AES {
            get {
                return ResourceManager.GetString("AES", resourceCulture);
            }
        }

        internal static string AddCustomPrivilegeTitle {
            get {
                return ResourceManager.GetString("AddCustomPrivilegeTitle", resourceCulture);
            }
        }

        internal static string AddEditIPsecRuleDialogTitle {
            get {
                return ResourceManager.GetString("AddEditIPsecRuleDialogTitle", resourceCulture);
            }
        }

        internal static string AddressIsTooLarge {
            get {
                return ResourceManager.GetString("AddressIsTooLarge", resourceCulture);
            }
        }

        internal static string Any {
            get {
                return ResourceManager.GetString("Any", resourceCulture);
            }
        }

        internal static string Any_Ports {
            get {
                return ResourceManager.GetString("Any_Ports", resourceCulture);
            }
        }

        internal static string Authentication {
            get {
                return ResourceManager.GetString("Authentication", resourceCulture);
            }
        }

        internal static string Autofocus {
            get {
                return ResourceManager.GetString("Autofocus", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectColumn_Actual {
            get {
                return ResourceManager.GetString("BeadInspect_DefectColumn_Actual", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectColumn_Classification {
            get {
                return ResourceManager.GetString("BeadInspect_DefectColumn_Classification", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectColumn_Expected {
            get {
                return ResourceManager.GetString("BeadInspect_DefectColumn_Expected", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectColumn_Fix {
            get {
                return ResourceManager.GetString("BeadInspect_DefectColumn_Fix", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectColumn_Index {
            get {
                return ResourceManager.GetString("BeadInspect_DefectColumn_Index", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectColumn_Parameter {
            get {
                return ResourceManager.GetString("BeadInspect_DefectColumn_Parameter", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectGroupText {
            get {
                return ResourceManager.GetString("BeadInspect_DefectGroupText", resourceCulture);
            }
        }

        internal static string BeadInspect_DefectName {
            get {
                return ResourceManager.GetString("BeadInspect_DefectName", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Fix_AllowFillEdges {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Fix_AllowFillEdges", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Fix_Mask {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Fix_Mask", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Fix_UpdateParam {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Fix_UpdateParam", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Summary_MissingEdges {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Summary_MissingEdges", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Area {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Area", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Calipers {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Calipers", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Contrast_FirstEdge {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Contrast_FirstEdge", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Contrast_SecondEdge {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Contrast_SecondEdge", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Coverage_Max {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Coverage_Max", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Coverage_Min {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Coverage_Min", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_EdgeStepMax_FirstEdge {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_EdgeStepMax_FirstEdge", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_EdgeStepMax_SecondEdge {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_EdgeStepMax_SecondEdge", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Thickness_Max {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Thickness_Max", resourceCulture);
            }
        }

        internal static string BeadInspect_Defect_Tooltip_Thickness_Min {
            get {
                return ResourceManager.GetString("BeadInspect_Defect_Tooltip_Thickness_Min", resourceCulture);
            }
        }

        internal static string BeadInspect_PropertySheet_DefectTab {
            get {
                return ResourceManager.GetString("BeadInspect_PropertySheet_DefectTab", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Abs_Offset_Edge1 {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Abs_Offset_Edge1", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Abs_Offset_Edge2 {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Abs_Offset_Edge2", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_CaliperCount {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_CaliperCount", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_ContrastRange_Format {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_ContrastRange_Format", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Contrast_Edge1 {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Contrast_Edge1", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Contrast_Edge2 {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Contrast_Edge2", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Coverage {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Coverage", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_DefectCount {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_DefectCount", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_MaxFirstEdgeStep {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_MaxFirstEdgeStep", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_MaxSecondEdgeStep {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_MaxSecondEdgeStep", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Percent_Format {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Percent_Format", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Percent_MinMaxAvg_Format {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Percent_MinMaxAvg_Format", resourceCulture);
            }
        }

        internal static string BeadInspect_Stats_Thickness {
            get {
                return ResourceManager.GetString("BeadInspect_Stats_Thickness", resourceCulture);
            }
        }

        internal static string Bit {
            get {
                return ResourceManager.GetString("Bit", resourceCulture);
            }
        }

        internal static string Blowfish {
            get {
                return ResourceManager.GetString("Blowfish", resourceCulture);
            }
        }

        internal static string Byte_Swapped_String {
            get {
                return ResourceManager.GetString("Byte_Swapped_String", resourceCulture);
            }
        }

        internal static string CalibGridCheckerboardNo {
            get {
                return ResourceManager.GetString("CalibGridCheckerboardNo", resourceCulture);
            }
        }

        internal static string CalibGridCheckerboardWith {
            get {
                return ResourceManager.GetString("CalibGridCheckerboardWith", resourceCulture);
            }
        }

        internal static string CalibGridDotsNo {
            get {
                return ResourceManager.GetString("CalibGridDotsNo", resourceCulture);
            }
        }

        internal static string CalibGridDotsWith {
            get {
                return ResourceManager.GetString("CalibGridDotsWith", resourceCulture);
            }
        }

        internal static string CalibGridPose {
            get {
                return ResourceManager.GetString("CalibGridPose", resourceCulture);
            }
        }

        internal static string _16_bit_integer {
            get {
                return ResourceManager.GetString("_16_bit_integer", resourceCulture);
            }
        }

        internal static string _16_bit_unsigned_integer {
            get {
                return ResourceManager.GetString("_16_bit_unsigned_integer", resourceCulture);
            }
        }

        internal static string _32_bit_floating_point {
            get {
                return ResourceManager.GetString("_32_bit_floating_point", resourceCulture);
            }
        }

        internal static string _32_bit_integer {
            get {
                return ResourceManager.GetString("_32_bit_integer", resourceCulture);
            }
        }

        internal static string _3DES {
            get {
                return ResourceManager.GetString("_3DES", resourceCulture);
            }
        }

        internal static string _8_bit_integer {
            get {
                return ResourceManager.GetString("_8_bit_integer", resourceCulture);
            }
        }

        internal static string _8_bit_unsigned_integer {
            get {
                return ResourceManager.GetString("_8_bit_unsigned_integer", resourceCulture);
            }
        }
    }
}
