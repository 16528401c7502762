using System;

namespace Cognex.VisionPro.ColorExtractor.Implementation.Resources
{
    /// <summary>
	/// Resource keys used by the ColorExtractor(tm) controls.
	/// </summary>
    public class CogColorExtractorControlsResourceKeys
    {
        /// <summary>
        /// Key to get path to help file.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";

        /// <summary>
        /// Key to get editor title for CogColorExtractorEditV2_Resources.
        /// </summary>
        public const string RkBrowsigatorCogColorExtractorEditV2 = "RkBrowsigatorCogColorExtractorEditV2";

        // Color groups tab
        // GroupEdit
        /// <summary>
        /// Key to get Name column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditNameHeader = "RkColorGroupEditNameHeader";
        /// <summary>
        /// Key to get Name column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditNameToolTip = "RkColorGroupEditNameToolTip";
        /// <summary>
        /// Key to get Color column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditColorHeader = "RkColorGroupEditColorHeader";
        /// <summary>
        /// Key to get Color column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditColorToolTip = "RkColorGroupEditColorToolTip";
        /// <summary>
        /// Key to get Action column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditActionHeader = "RkColorGroupEditActionHeader";
        /// <summary>
        /// Key to get Action column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditActionToolTip = "RkColorGroupEditActionToolTip";
        /// <summary>
        /// Key to get Enabled column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditEnabledHeader = "RkColorGroupEditEnabledHeader";
        /// <summary>
        /// Key to get Enabled column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ColorGroupEdit_Resources.
        /// </summary>
        public const string RkColorGroupEditEnabledToolTip = "RkColorGroupEditEnabledToolTip";
        // ModelEdit
        /// <summary>
        /// Key to get Name column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ModelEdit_Resources.
        /// </summary>
        public const string RkColorModelEditNameHeader = "RkColorModelEditNameHeader";
        /// <summary>
        /// Key to get Name column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ModelEdit_Resources.
        /// </summary>
        public const string RkColorModelEditNameToolTip = "RkColorModelEditNameToolTip";
        /// <summary>
        /// Key to get Enabled column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ModelEdit_Resources.
        /// </summary>
        public const string RkColorModelEditEnabledHeader = "RkColorModelEditEnabledHeader";
        /// <summary>
        /// Key to get Enabled column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ModelEdit_Resources.
        /// </summary>
        public const string RkColorModelEditEnabledToolTip = "RkColorModelEditEnabledToolTip";
        /// <summary>
        /// Key to get Sequential column header for CogColorExtractorEditV2_ColorGroupsTabEdit_ModelEdit_Resources.
        /// </summary>
        public const string RkColorModelEditSequentialHeader = "RkColorModelEditSequentialHeader";
        /// <summary>
        /// Key to get Sequential column tooltip for CogColorExtractorEditV2_ColorGroupsTabEdit_ModelEdit_Resources.
        /// </summary>
        public const string RkColorModelEditSequentialToolTip = "RkColorModelEditSequentialToolTip";

        // Results edit
        /// <summary>
        /// Key to get overall pixel count edit column tooltip for CogColorExtractorEditV2_ResultsTabEdit_Resources.
        /// </summary>
        public const string RkResultsEditOverallPixelCount = "RkResultsEditOverallPixelCount";
        /// <summary>
        /// Key to get color group title for CogColorExtractorEditV2_ResultsTabEdit_Resources.
        /// </summary>
        public const string RkResultsEditGroupName = "RkResultsEditGroupName";
        /// <summary>
        /// Key to get color group pixel count edit column tooltip for CogColorExtractorEditV2_ResultsTabEdit_Resources.
        /// </summary>
        public const string RkResultsEditGroupPixelCount = "RkResultsEditGroupPixelCount";
        /// <summary>
        /// Key to get not computed message for CogColorExtractorEditV2_ResultsTabEdit_Resources.
        /// </summary>
        public const string RkResultsEditNotComputed = "RkResultsEditNotComputed";

        // Colors Tab
        /// <summary>
        /// Key to get display text for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTab = "RkColorsTab";
        /// <summary>
        /// Key to get display text for the SelectedGroupDropDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabSelectedGroup = "RkColorsTabSelectedGroup";
        /// <summary>
        /// Key to get tooltip for the SelectedGroupDropDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabSelectedGroupTip = "RkColorsTabSelectedGroupTip";
        /// <summary>
        /// Key to get display text for the DilationTextBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabDilation = "RkColorsTabDilation";
        /// <summary>
        /// Key to get tooltip for the DilationTextBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabDilationTip = "RkColorsTabDilationTip";
        /// <summary>
        /// Key to get display text for the SoftnessTextBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabSoftness = "RkColorsTabSoftness";
        /// <summary>
        /// Key to get tooltip for the SoftnessTextBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabSoftnessTip = "RkColorsTabSoftnessTip";
        /// <summary>
        /// Key to get display text for the TrainButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabTrain = "RkColorsTabTrain";
        /// <summary>
        /// Key to get tooltip for the TrainButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabTrainTip = "RkColorsTabTrainTip";
        /// <summary>
        /// Key to get display text for the SelectedColorGroupBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabSelectedColor = "RkColorsTabSelectedColor";
        /// <summary>
        /// Key to get tooltip for the SelectedColorGroupBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabSelectedColorTip = "RkColorsTabSelectedColorTip";
        /// <summary>
        /// Key to get display text for the MinimumPixelCountNumericUpDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMinimumPixelCount = "RkColorsTabMinimumPixelCount";
        /// <summary>
        /// Key to get tooltip for the MinimumPixelCountNumericUpDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMinimumPixelCountTip = "RkColorsTabMinimumPixelCountTip";
        /// <summary>
        /// Key to get display text for the MatteLineGroupBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMatteLine = "RkColorsTabMatteLine";
        /// <summary>
        /// Key to get tooltip for the MatteLineGroupBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMatteLineTip = "RkColorsTabMatteLineTip";
        /// <summary>
        /// Key to get tooltip for the MatteLineLowNumericUpDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMatteLineLowTip = "RkColorsTabMatteLineLowTip";
        /// <summary>
        /// Key to get display text for the MatteLineHighLabel for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMatteLineHigh = "RkColorsTabMatteLineHigh";
        /// <summary>
        /// Key to get tooltip for the MatteLineHighNumericUpDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabMatteLineHighTip = "RkColorsTabMatteLineHighTip";
        /// <summary>
        /// Key to get display text for the HighlightLineGroupBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabHighlightLine = "RkColorsTabHighlightLine";
        /// <summary>
        /// Key to get tooltip for the HighlightLineGroupBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabHighlightLineTip = "RkColorsTabHighlightLineTip";
        /// <summary>
        /// Key to get tooltip for the HighlightLineLimitNumericUpDown for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabHighlightLineLimitTip = "RkColorsTabHighlightLineLimitTip";
        /// <summary>
        /// Key to get display text for the ColorNameTextBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorName = "RkColorsTabColorName";
        /// <summary>
        /// Key to get tooltip for the ColorNameTextBox for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorNameTip = "RkColorsTabColorNameTip";
        /// <summary>
        /// Key to get display text for the GetColorWithRegionButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorFromRegion = "RkColorsTabColorFromRegion";
        /// <summary>
        /// Key to get tooltip for the GetColorWithRegionButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorFromRegionTip = "RkColorsTabColorFromRegionTip";
        /// <summary>
        /// Key to get display text for the ColorAcceptButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorAccept = "RkColorsTabColorAccept";
        /// <summary>
        /// Key to get tooltip for the ColorAcceptButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorAcceptTip = "RkColorsTabColorAcceptTip";
        /// <summary>
        /// Key to get display text for the ColorCancelButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorCancel = "RkColorsTabColorCancel";
        /// <summary>
        /// Key to get tooltip for the ColorCancelButton for CogColorExtractorEditV2_ColorsTabEdit_Resources.
        /// </summary>
        public const string RkColorsTabColorCancelTip = "RkColorsTabColorCancelTip";

        // Groups Tab
        /// <summary>
        /// Key to get display text for CogColorExtractorEditV2_GroupsTabEdit_Resources.
        /// </summary>
        public const string RkGroupsTab = "RkGroupsTab";
        /// <summary>
        /// Key to get tooltip for the ColorGroupsTabEditV2 for CogColorExtractorEditV2_GroupsTabEdit_Resources.
        /// </summary>
        public const string RkGroupsTabModelEditTip = "RkGroupsTabModelEditTip";

        // RegionTab
        /// <summary>
        /// Key to get display text for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTab = "RkRegionTab";
        /// <summary>
        /// Key to get tooltip for the Inspection Region Editor for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionEditTip = "RkRegionTabRegionEditTip";
        /// <summary>
        /// Key to get display text for the RegionModeComboBox for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionMode = "RkRegionTabRegionMode";
        /// <summary>
        /// Key to get tooltip for the RegionModeComboBox for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionModeTip = "RkRegionTabRegionModeTip";
        /// <summary>
        /// Key to get display text for the MaskedRadioButton for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionMasked = "RkRegionTabRegionMasked";
        /// <summary>
        /// Key to get tooltip for the MaskedRadioButton for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionMaskedTip = "RkRegionTabRegionMaskedTip";
        /// <summary>
        /// Key to get display text for the BoundingBoxRadioButton for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionBoundingBox = "RkRegionTabRegionBoundingBox";
        /// <summary>
        /// Key to get tooltip for the BoundingBoxRadioButton for CogColorExtractorEditV2_RegionTabEdit_Resources.
        /// </summary>
        public const string RkRegionTabRegionBoundingBoxTip = "RkRegionTabRegionBoundingBoxTip";

        // Run Prarams Tab
        /// <summary>
        /// Key to get display text for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTab = "RkRunParamsTab";
        /// <summary>
        /// Key to get display text for the SoftnessThresholdLabel for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabSoftnessThreshold = "RkRunParamsTabSoftnessThreshold";
        /// <summary>
        /// Key to get tooltip for the SoftnessThresholdLabel for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabSoftnessThresholdTip = "RkRunParamsTabSoftnessThresholdTip";
        /// <summary>
        /// Key to get display text for the AutoTrainCheckBox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabAutoTrain = "RkRunParamsTabAutoTrain";
        /// <summary>
        /// Key to get tooltip for the AutoTrainCheckBox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabAutoTrainTip = "RkRunParamsTabAutoTrainTip";
        /// <summary>
        /// Key to get display text for the RunParamGroupBox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallRunParams = "RkRunParamsTabOverallRunParams";
        /// <summary>
        /// Key to get tooltip for the RunParamGroupBox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallRunParamsTip = "RkRunParamsTabOverallRunParamsTip";
        /// <summary>
        /// Key to get display text for the RunParamsGroupPixelCountCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupRunParams = "RkRunParamsTabGroupRunParams";
        /// <summary>
        /// Key to get tooltip for the RunParamsGroupPixelCountCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupRunParamsTip = "RkRunParamsTabGroupRunParamsTip";
        /// <summary>
        /// Key to get display text for the OverallPixelCountCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallPixelCount = "RkRunParamsTabOverallPixelCount";
        /// <summary>
        /// Key to get tooltip for the OverallPixelCountCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallPixelCountTip = "RkRunParamsTabOverallPixelCountTip";
        /// <summary>
        /// Key to get display text for the OverallGreyscaleImageCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallGreyscaleImage = "RkRunParamsTabOverallGreyscaleImage";
        /// <summary>
        /// Key to get tooltip for the OverallGreyscaleImageCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallGreyscaleImageTip = "RkRunParamsTabOverallGreyscaleImageTip";
        /// <summary>
        /// Key to get display text for the OverallColorImageCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallColorImage = "RkRunParamsTabOverallColorImage";
        /// <summary>
        /// Key to get tooltip for the OverallColorImageCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabOverallColorImageTip = "RkRunParamsTabOverallColorImageTip";
        /// <summary>
        /// Key to get display text for the GroupPixelCountsCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupPixelCounts = "RkRunParamsTabGroupPixelCounts";
        /// <summary>
        /// Key to get tooltip for the GroupPixelCountsCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupPixelCountsTip = "RkRunParamsTabGroupPixelCountsTip";
        /// <summary>
        /// Key to get display text for the GroupGreyscaleImagesCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupGreyscaleImages = "RkRunParamsTabGroupGreyscaleImages";
        /// <summary>
        /// Key to get tooltip for the GroupGreyscaleImagesCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupGreyscaleImagesTip = "RkRunParamsTabGroupGreyscaleImagesTip";
        /// <summary>
        /// Key to get display text for the GroupColorImagesCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupColorImages = "RkRunParamsTabGroupColorImages";
        /// <summary>
        /// Key to get tooltip for the GroupColorImagesCheckbox for CogColorExtractorEditV2_RunParamsTabEdit_Resources.
        /// </summary>
        public const string RkRunParamsTabGroupColorImagesTip = "RkRunParamsTabGroupColorImagesTip";

        // Graphics Tab
        /// <summary>
        /// Key to get display text for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTab = "RkGraphicsTab";
        /// <summary>
        /// Key to get display text for the InputsBox for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputs = "RkGraphicsTabInputs";
        /// <summary>
        /// Key to get tooltip for the InputsBox for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputsTip = "RkGraphicsTabInputsTip";
        /// <summary>
        /// Key to get display text for the ResultsBox for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabResults = "RkGraphicsTabResults";
        /// <summary>
        /// Key to get tooltip for the ResultsBox for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabResultsTip = "RkGraphicsTabResultsTip";
        /// <summary>
        /// Key to get display text for the DiagnosticsBox for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabDiagnostics = "RkGraphicsTabDiagnostics";
        /// <summary>
        /// Key to get tooltip for the DiagnosticsBox for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabDiagnosticsTip = "RkGraphicsTabDiagnosticsTip";
        /// <summary>
        /// Key to get display text for the InputImageMask for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageMask = "RkGraphicsTabInputImageMask";
        /// <summary>
        /// Key to get tooltip for the InputImageMask for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageMaskCurrentTip = "RkGraphicsTabInputImageMaskCurrentTip";
        /// <summary>
        /// Key to get display text for the OverallGreyscaleImage for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabOverallGreyscaleImage = "RkGraphicsTabOverallGreyscaleImage";
        /// <summary>
        /// Key to get tooltip for the OverallGreyscaleImage for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabOverallGreyscaleImageTip = "RkGraphicsTabOverallGreyscaleImageTip";
        /// <summary>
        /// Key to get display text for the OverallColorImage for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabOverallColorImage = "RkGraphicsTabOverallColorImage";
        /// <summary>
        /// Key to get tooltip for the OverallColorImage for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabOverallColorImageTip = "RkGraphicsTabOverallColorImageTip";
        /// <summary>
        /// Key to get display text for the GroupGreyscaleImages for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabGroupGreyscaleImages = "RkGraphicsTabGroupGreyscaleImages";
        /// <summary>
        /// Key to get tooltip for the GroupGreyscaleImages for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabGroupGreyscaleImagesTip = "RkGraphicsTabGroupGreyscaleImagesTip";
        /// <summary>
        /// Key to get display text for the GroupColorImages for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabGroupColorImages = "RkGraphicsTabGroupColorImages";
        /// <summary>
        /// Key to get tooltip for the GroupColorImages for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabGroupColorImagesTip = "RkGraphicsTabGroupColorImagesTip";
        /// <summary>
        /// Key to get display text for the InputImage for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImage = "RkGraphicsTabInputImage";
        /// <summary>
        /// Key to get tooltip for the InputImage for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageTip = "RkGraphicsTabInputImageTip";
        /// <summary>
        /// Key to get display text for the InputImageWithoutCopyRadio for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageWithoutCopy = "RkGraphicsTabInputImageWithoutCopy";
        /// <summary>
        /// Key to get tooltip for the InputImageWithoutCopyRadio for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageWithoutCopyTip = "RkGraphicsTabInputImageWithoutCopyTip";
        /// <summary>
        /// Key to get display text for the InputImageWithCopyRadio for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageWithCopy = "RkGraphicsTabInputImageWithCopy";
        /// <summary>
        /// Key to get tooltip for the InputImageWithCopyRadio for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageWithCopyTip = "RkGraphicsTabInputImageWithCopyTip";
        /// <summary>
        /// Key to get display text for the InputImageNoneRadio for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageNone = "RkGraphicsTabInputImageNone";
        /// <summary>
        /// Key to get tooltip for the InputImageNoneRadio for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageNoneTip = "RkGraphicsTabInputImageNoneTip";
        /// <summary>
        /// Key to get display text for the Region for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabRegion = "RkGraphicsTabRegion";
        /// <summary>
        /// Key to get tooltip for the Region for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabRegionTip = "RkGraphicsTabRegionTip";
        /// <summary>
        /// Key to get display text for the InputImageMaskLastRun for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageMaskLastRun = "RkGraphicsTabInputImageMaskLastRun";
        /// <summary>
        /// Key to get tooltip for the InputImageMaskLastRun for CogColorExtractorEditV2_GraphicsTabEdit_V2_Resources.
        /// </summary>
        public const string RkGraphicsTabInputImageMaskLastRunTip = "RkGraphicsTabInputImageMaskLastRunTip";

        // Results tab
        /// <summary>
        /// Key to get display text for CogColorExtractorEditV2_ResultsTabEdit.
        /// </summary>
        public const string RkResultsTab = "RkResultsTab";
        /// <summary>
        /// Key to get tooltip for the results grid for CogColorExtractorEditV2_ResultsTabEdit.
        /// </summary>
        public const string RkResultsEditTip = "RkResultsEditTip";

        // Misc
        /// <summary>
        /// Default name for a CogColorGroup.
        /// </summary>
        public const string RkDefaultGroupNamePrefix = "RkDefaultGroupNamePrefix";

        /// <summary>
        /// Default name for a CogColor.
        /// </summary>
        public const string RkDefaultColorNamePrefix = "RkDefaultColorNamePrefix";

        /// <summary>
        /// Dialog for when unable create an instance of Cognex.VisionPro.ColorExtractor.CogColor.
        /// </summary>
        public const string RkColorCreationFailed = "RkColorCreationFailed";

        /// <summary>
        /// Dialog for when unable to train an instance of Cognex.VisionPro.ColorExtractor.V2.CogColorExtractorTool.
        /// </summary>
        public const string RkTrainFailed = "RkTrainFailed";


        /// <summary>
        /// Display for when no trained pattern is visible in the graphics display.
        /// </summary>
        public const string RkNoPatternAttached = "RkNoPatternAttached";

        /// <summary>
        /// Display for when no trained color model is visible in the graphics display.
        /// </summary>
        public const string RkNoColorModelAttached = "RkNoColorModelAttached";

        
        /// <summary>
        /// Displayed when the CogColorExtractorEdit train.ccct is valid.
        /// </summary>
        public const string RkTrained  = "RkTrained";

        /// <summary>
        /// Displayed when the CogColorExtractorEdit train.ccct is not valid.
        /// </summary>
        public const string RkUntrained = "RkUntrained";

    }
}
