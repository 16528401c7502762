#pragma warning disable format // Disables formatting warnings in IDE
namespace Cognex.VisionPro.OCVMax
{
    using System;
    using System.Windows.Forms;

    public partial class CogOCVMaxEdit : global::Cognex.VisionPro.CogToolEditControlBase
    {
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(CogOCVMaxEdit));
            this.textTabPage = new global::System.Windows.Forms.TabPage();
            this.textTuneAfterTrainCheckbox = new global::System.Windows.Forms.CheckBox();
            this.textTrainButton = new global::System.Windows.Forms.Button();
            this.noiseLevelGroupBox = new global::System.Windows.Forms.GroupBox();
            this.noiseLevelComboBox = new global::System.Windows.Forms.ComboBox();
            this.registrationModeGroupBox = new global::System.Windows.Forms.GroupBox();
            this.registrationModeCheckBox = new global::System.Windows.Forms.CheckBox();
            this.renderingParametersGroupBox = new global::System.Windows.Forms.GroupBox();
            this.spotSizeScaleNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.addedStrokeWidthNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.spotSpacingScaleXLabel = new global::System.Windows.Forms.Label();
            this.spotSpacingScaleYLabel = new global::System.Windows.Forms.Label();
            this.spotSizeScaleLabel = new global::System.Windows.Forms.Label();
            this.spotSpacingScaleYNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.spotSpacingScaleXNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.addedStrokeWidthLabel = new global::System.Windows.Forms.Label();
            this.addedCharacterSpacingXNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.addedCharacterSpacingYNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.addedCharacterSpacingXLabel = new global::System.Windows.Forms.Label();
            this.addedCharacterSpacingYLabel = new global::System.Windows.Forms.Label();
            this.stringAndPositionGroupBox = new global::System.Windows.Forms.GroupBox();
            this.stringTextBox = new global::System.Windows.Forms.TextBox();
            this.adjustPositionButton = new global::System.Windows.Forms.Button();
            this.imageParamsTabPage = new global::System.Windows.Forms.TabPage();
            this.additionSearchParamsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.imageScaleXLabel = new global::System.Windows.Forms.Label();
            this.imageScaleUniformLabel = new global::System.Windows.Forms.Label();
            this.rangeLabel = new global::System.Windows.Forms.Label();
            this.nominalLabel = new global::System.Windows.Forms.Label();
            this.shearRangeToLabel = new global::System.Windows.Forms.Label();
            this.scaleYRangeToLabel = new global::System.Windows.Forms.Label();
            this.scaleXRangeToLabel = new global::System.Windows.Forms.Label();
            this.uniformScaleRangeToLabel = new global::System.Windows.Forms.Label();
            this.angleRangeToLabel = new global::System.Windows.Forms.Label();
            this.shearNominalRangeButton = new global::System.Windows.Forms.Button();
            this.scaleYNominalRangeButton = new global::System.Windows.Forms.Button();
            this.scaleXNominalRangeButton = new global::System.Windows.Forms.Button();
            this.uniformScaleNominalRangeButton = new global::System.Windows.Forms.Button();
            this.angleNominalRangeButton = new global::System.Windows.Forms.Button();
            this.shearMaxNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.scaleYMaxNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.scaleXMaxNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.uniformScaleMaxNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.angleMaxNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.shearMinNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.scaleYMinNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.scaleXMinNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.uniformScaleMinNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.angleMinNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageAngleLabel = new global::System.Windows.Forms.Label();
            this.imageShearLabel = new global::System.Windows.Forms.Label();
            this.imageScaleYLabel = new global::System.Windows.Forms.Label();
            this.imageShearNominalNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageScaleYNominalNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageScaleXNominalNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageScaleUniformNominalNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageAngleNominalNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.searchModeGroupBox = new global::System.Windows.Forms.GroupBox();
            this.wholeImageRadioButton = new global::System.Windows.Forms.RadioButton();
            this.regionRadioButton = new global::System.Windows.Forms.RadioButton();
            this.imageShiftYLabel = new global::System.Windows.Forms.Label();
            this.imageShiftYNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageShiftXLabel = new global::System.Windows.Forms.Label();
            this.imageShiftXNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.positionShiftRadioButton = new global::System.Windows.Forms.RadioButton();
            this.imageAcceptThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageAcceptThresholdLabel = new global::System.Windows.Forms.Label();
            this.characterParamsTabPage = new global::System.Windows.Forms.TabPage();
            this.confusionGroupBox = new global::System.Windows.Forms.GroupBox();
            this.confusionDataGrid = new global::System.Windows.Forms.DataGrid();
            this.confidenceThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.confidenceThresholdLabel = new global::System.Windows.Forms.Label();
            this.confusionThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.confusionThresholdLabel = new global::System.Windows.Forms.Label();
            this.characterSearchParamsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.characterShearCheckBox = new global::System.Windows.Forms.CheckBox();
            this.characterScaleYCheckBox = new global::System.Windows.Forms.CheckBox();
            this.characterScaleXCheckBox = new global::System.Windows.Forms.CheckBox();
            this.characterScaleUniformCheckBox = new global::System.Windows.Forms.CheckBox();
            this.characterAngleCheckBox = new global::System.Windows.Forms.CheckBox();
            this.characterAcceptThresholdLabel = new global::System.Windows.Forms.Label();
            this.characterShiftYLabel = new global::System.Windows.Forms.Label();
            this.characterShiftXLabel = new global::System.Windows.Forms.Label();
            this.characterAcceptThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterShiftYNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterShiftXNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterShearNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterScaleYNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterScaleXNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterScaleUniformNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.characterAngleNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.advancedParamsTabPage = new global::System.Windows.Forms.TabPage();
            this.timeoutUnitsLabel = new global::System.Windows.Forms.Label();
            this.timeoutEnabledCheckBox = new global::System.Windows.Forms.CheckBox();
            this.advancedRightGroupBox = new global::System.Windows.Forms.GroupBox();
            this.earlyAcceptThresholdLabel = new global::System.Windows.Forms.Label();
            this.earlyFailThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.earlyFailThresholdLabel = new global::System.Windows.Forms.Label();
            this.earlyAcceptThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.timeoutNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.advancedLeftGroupBox = new global::System.Windows.Forms.GroupBox();
            this.contrastThresholdPanel = new global::System.Windows.Forms.Panel();
            this.keySearchContrastThresholdRadioButton = new global::System.Windows.Forms.RadioButton();
            this.contrastThresholdSetIndividuallyRadioButton = new global::System.Windows.Forms.RadioButton();
            this.imageSearchContrastThresholdRadioButton = new global::System.Windows.Forms.RadioButton();
            this.startPoseSearchContrastThresholdRadioButton = new global::System.Windows.Forms.RadioButton();
            this.keySearchContrastThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageSearchContrastThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.startPoseSearchContrastThresholdNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.contrastThresholdLabel = new global::System.Windows.Forms.Label();
            this.xyOverlapSetIndividuallyRadioButton = new global::System.Windows.Forms.RadioButton();
            this.keySearchXYOverlapRadioButton = new global::System.Windows.Forms.RadioButton();
            this.imageSearchXYOverlapRadioButton = new global::System.Windows.Forms.RadioButton();
            this.startPoseSearchXYOverlapRadioButton = new global::System.Windows.Forms.RadioButton();
            this.keySearchXYOverlapNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.keySearchLabel = new global::System.Windows.Forms.Label();
            this.imageSearchXYOverlapNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.imageSearchLabel = new global::System.Windows.Forms.Label();
            this.startPoseSearchLabel = new global::System.Windows.Forms.Label();
            this.startPoseSearchXYOverlapNumericUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.xyOverlapLabel = new global::System.Windows.Forms.Label();
            this.resultsTabPage = new global::System.Windows.Forms.TabPage();
            this.characterResultsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.characterResultsDataGrid = new global::System.Windows.Forms.DataGrid();
            this.overallResultsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.resultsDiagnosticsTextBox = new global::System.Windows.Forms.TextBox();
            this.resultsDiagnosticsLabel = new global::System.Windows.Forms.Label();
            this.resultsScoreTextBox = new global::System.Windows.Forms.TextBox();
            this.resultsScoreLabel = new global::System.Windows.Forms.Label();
            this.resultsStatusTextBox = new global::System.Windows.Forms.TextBox();
            this.resultsStatusLabel = new global::System.Windows.Forms.Label();
            this.browseButton = new global::System.Windows.Forms.Button();
            this.selectedFontFileTextBox = new global::System.Windows.Forms.TextBox();
            this.characterCheckedListBox = new global::System.Windows.Forms.CheckedListBox();
            this.characterDisplay = new global::Cognex.VisionPro.Display.CogDisplay();
            this.clearButton = new global::System.Windows.Forms.Button();
            this.upperButton = new global::System.Windows.Forms.Button();
            this.lowerButton = new global::System.Windows.Forms.Button();
            this.numbersButton = new global::System.Windows.Forms.Button();
            this.allButton = new global::System.Windows.Forms.Button();
            this.polarityGroupBox = new global::System.Windows.Forms.GroupBox();
            this.lightOnDarkRadioButton = new global::System.Windows.Forms.RadioButton();
            this.darkOnLightRadioButton = new global::System.Windows.Forms.RadioButton();
            this.selectedFontFileGroupBox = new global::System.Windows.Forms.GroupBox();
            this.selectedFontGroupBox = new global::System.Windows.Forms.GroupBox();
            this.selectedFontComboBox = new global::System.Windows.Forms.ComboBox();
            this.selectedAlphabetGroupBox = new global::System.Windows.Forms.GroupBox();
            this.fontTrainButton = new global::System.Windows.Forms.Button();
            this.overallDiagnosticsToolTip = new global::System.Windows.Forms.ToolTip(this.components);
            this.fontTuneAfterTrainCheckbox = new global::System.Windows.Forms.CheckBox();
            this.wildcardsTabPage = new global::System.Windows.Forms.TabPage();
            this.wildcardsActionGroupBox = new global::System.Windows.Forms.GroupBox();
            this.verificationTypeGroupBox = new global::System.Windows.Forms.GroupBox();
            this.verificationTypeAlwaysButton = new global::System.Windows.Forms.Button();
            this.verificationTypeNormalButton = new global::System.Windows.Forms.Button();
            this.selectedKeysGroupBox = new global::System.Windows.Forms.GroupBox();
            this.selectedKeysDeleteButton = new global::System.Windows.Forms.Button();
            this.selectedKeysAddButton = new global::System.Windows.Forms.Button();
            this.wildcardsAllPositionsRadioButton = new global::System.Windows.Forms.RadioButton();
            this.wildcardsSelectedPositionRadioButton = new global::System.Windows.Forms.RadioButton();
            this.wildcardsTuneAfterTrainCheckBox = new global::System.Windows.Forms.CheckBox();
            this.wildcardsTrainButton = new global::System.Windows.Forms.Button();
            this.availableCharactersGroupBox = new global::System.Windows.Forms.GroupBox();
            this.wildcardsClearButton = new global::System.Windows.Forms.Button();
            this.wildcardsAllButton = new global::System.Windows.Forms.Button();
            this.wildcardsNumbersButton = new global::System.Windows.Forms.Button();
            this.wildcardsLowerButton = new global::System.Windows.Forms.Button();
            this.wildcardsUpperButton = new global::System.Windows.Forms.Button();
            this.wildcardsCheckedListBox = new global::System.Windows.Forms.CheckedListBox();
            this.selectedPositionGroupBox = new global::System.Windows.Forms.GroupBox();
            this.verifyLabel = new global::System.Windows.Forms.Label();
            this.wildcardsPositionVerifyTextBox = new global::System.Windows.Forms.TextBox();
            this.keysetListBox = new global::System.Windows.Forms.ListBox();
            this.positionSelectionGroupBox = new global::System.Windows.Forms.GroupBox();
            this.positionEndButton = new global::System.Windows.Forms.Button();
            this.positionNextButton = new global::System.Windows.Forms.Button();
            this.positionPreviousButton = new global::System.Windows.Forms.Button();
            this.positionStartButton = new global::System.Windows.Forms.Button();
            this.positionCenterTextBox = new global::System.Windows.Forms.TextBox();
            this.positionRightTextBox = new global::System.Windows.Forms.TextBox();
            this.positionLeftTextBox = new global::System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            this.panelForTabControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
            this.textTabPage.SuspendLayout();
            this.noiseLevelGroupBox.SuspendLayout();
            this.registrationModeGroupBox.SuspendLayout();
            this.renderingParametersGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.spotSizeScaleNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addedStrokeWidthNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spotSpacingScaleYNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spotSpacingScaleXNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addedCharacterSpacingXNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addedCharacterSpacingYNumericUpDown)).BeginInit();
            this.stringAndPositionGroupBox.SuspendLayout();
            this.imageParamsTabPage.SuspendLayout();
            this.additionSearchParamsGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.shearMaxNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleYMaxNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleXMaxNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.uniformScaleMaxNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.angleMaxNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.shearMinNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleYMinNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleXMinNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.uniformScaleMinNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.angleMinNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageShearNominalNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageScaleYNominalNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageScaleXNominalNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageScaleUniformNominalNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageAngleNominalNumericUpDown)).BeginInit();
            this.searchModeGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageShiftYNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageShiftXNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageAcceptThresholdNumericUpDown)).BeginInit();
            this.characterParamsTabPage.SuspendLayout();
            this.confusionGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.confusionDataGrid)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.confidenceThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.confusionThresholdNumericUpDown)).BeginInit();
            this.characterSearchParamsGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterAcceptThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterShiftYNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterShiftXNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterShearNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterScaleYNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterScaleXNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterScaleUniformNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterAngleNumericUpDown)).BeginInit();
            this.advancedParamsTabPage.SuspendLayout();
            this.advancedRightGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.earlyFailThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.earlyAcceptThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
            this.advancedLeftGroupBox.SuspendLayout();
            this.contrastThresholdPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.keySearchContrastThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageSearchContrastThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.startPoseSearchContrastThresholdNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.keySearchXYOverlapNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageSearchXYOverlapNumericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.startPoseSearchXYOverlapNumericUpDown)).BeginInit();
            this.resultsTabPage.SuspendLayout();
            this.characterResultsGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterResultsDataGrid)).BeginInit();
            this.overallResultsGroupBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterDisplay)).BeginInit();
            this.polarityGroupBox.SuspendLayout();
            this.selectedFontFileGroupBox.SuspendLayout();
            this.selectedFontGroupBox.SuspendLayout();
            this.selectedAlphabetGroupBox.SuspendLayout();
            this.wildcardsTabPage.SuspendLayout();
            this.wildcardsActionGroupBox.SuspendLayout();
            this.verificationTypeGroupBox.SuspendLayout();
            this.selectedKeysGroupBox.SuspendLayout();
            this.availableCharactersGroupBox.SuspendLayout();
            this.selectedPositionGroupBox.SuspendLayout();
            this.positionSelectionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new global::System.Drawing.Point(0, 359);
            this.statusBar1.Size = new global::System.Drawing.Size(792, 17);
            // 
            // toolBar1
            // 
            this.toolBar1.Size = new global::System.Drawing.Size(792, 28);
            // 
            // cogToolDisplay1
            // 
            this.cogToolDisplay1.Location = new global::System.Drawing.Point(489, 28);
            this.cogToolDisplay1.Size = new global::System.Drawing.Size(303, 331);
            // 
            //  tabControl1
            // 
            this.tabControl1.Controls.Add(this.textTabPage);
            this.tabControl1.Controls.Add(this.wildcardsTabPage);
            this.tabControl1.Controls.Add(this.imageParamsTabPage);
            this.tabControl1.Controls.Add(this.characterParamsTabPage);
            this.tabControl1.Controls.Add(this.advancedParamsTabPage);
            this.tabControl1.Controls.Add(this.resultsTabPage);
            this.tabControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Size = new global::System.Drawing.Size(489, 331);
            this.tabControl1.Controls.SetChildIndex(this.resultsTabPage, 0);
            this.tabControl1.Controls.SetChildIndex(this.advancedParamsTabPage, 0);
            this.tabControl1.Controls.SetChildIndex(this.characterParamsTabPage, 0);
            this.tabControl1.Controls.SetChildIndex(this.imageParamsTabPage, 0);
            this.tabControl1.Controls.SetChildIndex(this.wildcardsTabPage, 0);
            this.tabControl1.Controls.SetChildIndex(this.textTabPage, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSettings, 0);
            // 
            // sbPanelStatusMessage
            // 
            this.sbPanelStatusMessage.Width = 546;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.fontTuneAfterTrainCheckbox);
            this.tabPageSettings.Controls.Add(this.fontTrainButton);
            this.tabPageSettings.Controls.Add(this.selectedAlphabetGroupBox);
            this.tabPageSettings.Controls.Add(this.selectedFontGroupBox);
            this.tabPageSettings.Controls.Add(this.selectedFontFileGroupBox);
            this.tabPageSettings.Controls.Add(this.polarityGroupBox);
            this.tabPageSettings.Size = new global::System.Drawing.Size(481, 305);
            this.tabPageSettings.Text = "Font";
            // 
            // panelForTabControl
            // 
            this.panelForTabControl.Size = new global::System.Drawing.Size(489, 331);
            // 
            // sbPanelProcessingTime
            // 
            this.sbPanelProcessingTime.Text = "";
            // 
            // sbPanelTotalTime
            // 
            this.sbPanelTotalTime.Text = "";
            // 
            // _toolTips
            // 
            this._toolTips.Active = false;
            // 
            // textTabPage
            // 
            this.textTabPage.Controls.Add(this.textTuneAfterTrainCheckbox);
            this.textTabPage.Controls.Add(this.textTrainButton);
            this.textTabPage.Controls.Add(this.noiseLevelGroupBox);
            this.textTabPage.Controls.Add(this.registrationModeGroupBox);
            this.textTabPage.Controls.Add(this.renderingParametersGroupBox);
            this.textTabPage.Controls.Add(this.stringAndPositionGroupBox);
            this.textTabPage.Location = new global::System.Drawing.Point(4, 22);
            this.textTabPage.Name = "textTabPage";
            this.textTabPage.Size = new global::System.Drawing.Size(481, 270);
            this.textTabPage.TabIndex = 1;
            this.textTabPage.Text = "Text";
            // 
            // textTuneAfterTrainCheckbox
            // 
            this.textTuneAfterTrainCheckbox.AutoSize = true;
            this.textTuneAfterTrainCheckbox.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.textTuneAfterTrainCheckbox.Location = new global::System.Drawing.Point(305, 240);
            this.textTuneAfterTrainCheckbox.Name = "textTuneAfterTrainCheckbox";
            this.textTuneAfterTrainCheckbox.Size = new global::System.Drawing.Size(103, 17);
            this.textTuneAfterTrainCheckbox.TabIndex = 23;
            this.textTuneAfterTrainCheckbox.Text = "Tune After Train";
            this.textTuneAfterTrainCheckbox.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textTrainButton
            // 
            this.textTrainButton.AutoSize = true;
            this.textTrainButton.Location = new global::System.Drawing.Point(309, 266);
            this.textTrainButton.Name = "textTrainButton";
            this.textTrainButton.Size = new global::System.Drawing.Size(98, 24);
            this.textTrainButton.TabIndex = 21;
            this.textTrainButton.Text = "Train";
            // 
            // noiseLevelGroupBox
            // 
            this.noiseLevelGroupBox.Controls.Add(this.noiseLevelComboBox);
            this.noiseLevelGroupBox.Location = new global::System.Drawing.Point(6, 224);
            this.noiseLevelGroupBox.Name = "noiseLevelGroupBox";
            this.noiseLevelGroupBox.Size = new global::System.Drawing.Size(156, 56);
            this.noiseLevelGroupBox.TabIndex = 5;
            this.noiseLevelGroupBox.TabStop = false;
            this.noiseLevelGroupBox.Text = "Noise Level";
            // 
            // noiseLevelComboBox
            // 
            this.noiseLevelComboBox.Items.AddRange(new object[] {
            "Low",
            "High",
            "Extreme"});
            this.noiseLevelComboBox.Location = new global::System.Drawing.Point(8, 24);
            this.noiseLevelComboBox.Name = "noiseLevelComboBox";
            this.noiseLevelComboBox.Size = new global::System.Drawing.Size(140, 21);
            this.noiseLevelComboBox.TabIndex = 0;
            // 
            // registrationModeGroupBox
            // 
            this.registrationModeGroupBox.Controls.Add(this.registrationModeCheckBox);
            this.registrationModeGroupBox.Location = new global::System.Drawing.Point(167, 224);
            this.registrationModeGroupBox.Name = "registrationModeGroupBox";
            this.registrationModeGroupBox.Size = new global::System.Drawing.Size(134, 56);
            this.registrationModeGroupBox.TabIndex = 25;
            this.registrationModeGroupBox.TabStop = false;
            this.registrationModeGroupBox.Text = "Registration Mode";
            // 
            // registrationModeCheckBox
            // 
            this.registrationModeCheckBox.Location = new global::System.Drawing.Point(12, 26);
            this.registrationModeCheckBox.Name = "registrationModeCheckBox";
            this.registrationModeCheckBox.Size = new global::System.Drawing.Size(120, 17);
            this.registrationModeCheckBox.TabIndex = 0;
            this.registrationModeCheckBox.Text = "Clean Print";
            this.registrationModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // renderingParametersGroupBox
            // 
            this.renderingParametersGroupBox.Controls.Add(this.spotSizeScaleNumericUpDown);
            this.renderingParametersGroupBox.Controls.Add(this.addedStrokeWidthNumericUpDown);
            this.renderingParametersGroupBox.Controls.Add(this.spotSpacingScaleXLabel);
            this.renderingParametersGroupBox.Controls.Add(this.spotSpacingScaleYLabel);
            this.renderingParametersGroupBox.Controls.Add(this.spotSizeScaleLabel);
            this.renderingParametersGroupBox.Controls.Add(this.spotSpacingScaleYNumericUpDown);
            this.renderingParametersGroupBox.Controls.Add(this.spotSpacingScaleXNumericUpDown);
            this.renderingParametersGroupBox.Controls.Add(this.addedStrokeWidthLabel);
            this.renderingParametersGroupBox.Controls.Add(this.addedCharacterSpacingXNumericUpDown);
            this.renderingParametersGroupBox.Controls.Add(this.addedCharacterSpacingYNumericUpDown);
            this.renderingParametersGroupBox.Controls.Add(this.addedCharacterSpacingXLabel);
            this.renderingParametersGroupBox.Controls.Add(this.addedCharacterSpacingYLabel);
            this.renderingParametersGroupBox.Location = new global::System.Drawing.Point(6, 64);
            this.renderingParametersGroupBox.Name = "renderingParametersGroupBox";
            this.renderingParametersGroupBox.Size = new global::System.Drawing.Size(468, 152);
            this.renderingParametersGroupBox.TabIndex = 3;
            this.renderingParametersGroupBox.TabStop = false;
            this.renderingParametersGroupBox.Text = "Rendering Parameters";
            // 
            // spotSizeScaleNumericUpDown
            // 
            this.spotSizeScaleNumericUpDown.DecimalPlaces = 2;
            this.spotSizeScaleNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spotSizeScaleNumericUpDown.Location = new global::System.Drawing.Point(168, 24);
            this.spotSizeScaleNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spotSizeScaleNumericUpDown.Name = "spotSizeScaleNumericUpDown";
            this.spotSizeScaleNumericUpDown.Size = new global::System.Drawing.Size(50, 20);
            this.spotSizeScaleNumericUpDown.TabIndex = 4;
            this.spotSizeScaleNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // addedStrokeWidthNumericUpDown
            // 
            this.addedStrokeWidthNumericUpDown.Location = new global::System.Drawing.Point(413, 24);
            this.addedStrokeWidthNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.addedStrokeWidthNumericUpDown.Name = "addedStrokeWidthNumericUpDown";
            this.addedStrokeWidthNumericUpDown.Size = new global::System.Drawing.Size(50, 20);
            this.addedStrokeWidthNumericUpDown.TabIndex = 5;
            // 
            // spotSpacingScaleXLabel
            // 
            this.spotSpacingScaleXLabel.Location = new global::System.Drawing.Point(3, 70);
            this.spotSpacingScaleXLabel.Name = "spotSpacingScaleXLabel";
            this.spotSpacingScaleXLabel.Size = new global::System.Drawing.Size(160, 16);
            this.spotSpacingScaleXLabel.TabIndex = 14;
            this.spotSpacingScaleXLabel.Text = "Spot Spacing Scale, X:";
            // 
            // spotSpacingScaleYLabel
            // 
            this.spotSpacingScaleYLabel.Location = new global::System.Drawing.Point(3, 114);
            this.spotSpacingScaleYLabel.Name = "spotSpacingScaleYLabel";
            this.spotSpacingScaleYLabel.Size = new global::System.Drawing.Size(160, 16);
            this.spotSpacingScaleYLabel.TabIndex = 15;
            this.spotSpacingScaleYLabel.Text = "Spot Spacing Scale, Y:";
            // 
            // spotSizeScaleLabel
            // 
            this.spotSizeScaleLabel.Location = new global::System.Drawing.Point(3, 26);
            this.spotSizeScaleLabel.Name = "spotSizeScaleLabel";
            this.spotSizeScaleLabel.Size = new global::System.Drawing.Size(160, 16);
            this.spotSizeScaleLabel.TabIndex = 12;
            this.spotSizeScaleLabel.Text = "Spot Size Scale:";
            // 
            // spotSpacingScaleYNumericUpDown
            // 
            this.spotSpacingScaleYNumericUpDown.DecimalPlaces = 2;
            this.spotSpacingScaleYNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spotSpacingScaleYNumericUpDown.Location = new global::System.Drawing.Point(168, 112);
            this.spotSpacingScaleYNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spotSpacingScaleYNumericUpDown.Name = "spotSpacingScaleYNumericUpDown";
            this.spotSpacingScaleYNumericUpDown.Size = new global::System.Drawing.Size(50, 20);
            this.spotSpacingScaleYNumericUpDown.TabIndex = 7;
            this.spotSpacingScaleYNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // spotSpacingScaleXNumericUpDown
            // 
            this.spotSpacingScaleXNumericUpDown.DecimalPlaces = 2;
            this.spotSpacingScaleXNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spotSpacingScaleXNumericUpDown.Location = new global::System.Drawing.Point(168, 68);
            this.spotSpacingScaleXNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spotSpacingScaleXNumericUpDown.Name = "spotSpacingScaleXNumericUpDown";
            this.spotSpacingScaleXNumericUpDown.Size = new global::System.Drawing.Size(50, 20);
            this.spotSpacingScaleXNumericUpDown.TabIndex = 6;
            this.spotSpacingScaleXNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // addedStrokeWidthLabel
            // 
            this.addedStrokeWidthLabel.Location = new global::System.Drawing.Point(238, 26);
            this.addedStrokeWidthLabel.Name = "addedStrokeWidthLabel";
            this.addedStrokeWidthLabel.Size = new global::System.Drawing.Size(171, 18);
            this.addedStrokeWidthLabel.TabIndex = 13;
            this.addedStrokeWidthLabel.Text = "Added Stroke Width:";
            this.addedStrokeWidthLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addedCharacterSpacingXNumericUpDown
            // 
            this.addedCharacterSpacingXNumericUpDown.Location = new global::System.Drawing.Point(413, 68);
            this.addedCharacterSpacingXNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.addedCharacterSpacingXNumericUpDown.Name = "addedCharacterSpacingXNumericUpDown";
            this.addedCharacterSpacingXNumericUpDown.Size = new global::System.Drawing.Size(50, 20);
            this.addedCharacterSpacingXNumericUpDown.TabIndex = 0;
            // 
            // addedCharacterSpacingYNumericUpDown
            // 
            this.addedCharacterSpacingYNumericUpDown.Location = new global::System.Drawing.Point(413, 112);
            this.addedCharacterSpacingYNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.addedCharacterSpacingYNumericUpDown.Name = "addedCharacterSpacingYNumericUpDown";
            this.addedCharacterSpacingYNumericUpDown.Size = new global::System.Drawing.Size(50, 20);
            this.addedCharacterSpacingYNumericUpDown.TabIndex = 1;
            // 
            // addedCharacterSpacingXLabel
            // 
            this.addedCharacterSpacingXLabel.Location = new global::System.Drawing.Point(238, 70);
            this.addedCharacterSpacingXLabel.Name = "addedCharacterSpacingXLabel";
            this.addedCharacterSpacingXLabel.Size = new global::System.Drawing.Size(171, 18);
            this.addedCharacterSpacingXLabel.TabIndex = 8;
            this.addedCharacterSpacingXLabel.Text = "Added Char Spacing, X:";
            this.addedCharacterSpacingXLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addedCharacterSpacingYLabel
            // 
            this.addedCharacterSpacingYLabel.Location = new global::System.Drawing.Point(238, 114);
            this.addedCharacterSpacingYLabel.Name = "addedCharacterSpacingYLabel";
            this.addedCharacterSpacingYLabel.Size = new global::System.Drawing.Size(171, 18);
            this.addedCharacterSpacingYLabel.TabIndex = 9;
            this.addedCharacterSpacingYLabel.Text = "Added Char Spacing, Y:";
            this.addedCharacterSpacingYLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stringAndPositionGroupBox
            // 
            this.stringAndPositionGroupBox.Controls.Add(this.stringTextBox);
            this.stringAndPositionGroupBox.Controls.Add(this.adjustPositionButton);
            this.stringAndPositionGroupBox.Location = new global::System.Drawing.Point(6, 8);
            this.stringAndPositionGroupBox.Name = "stringAndPositionGroupBox";
            this.stringAndPositionGroupBox.Size = new global::System.Drawing.Size(468, 48);
            this.stringAndPositionGroupBox.TabIndex = 0;
            this.stringAndPositionGroupBox.TabStop = false;
            this.stringAndPositionGroupBox.Text = "String and Position";
            // 
            // stringTextBox
            // 
            this.stringTextBox.Location = new global::System.Drawing.Point(8, 16);
            this.stringTextBox.Name = "stringTextBox";
            this.stringTextBox.Size = new global::System.Drawing.Size(344, 20);
            this.stringTextBox.TabIndex = 0;
            // 
            // adjustPositionButton
            // 
            this.adjustPositionButton.AutoSize = true;
            this.adjustPositionButton.Location = new global::System.Drawing.Point(354, 14);
            this.adjustPositionButton.Name = "adjustPositionButton";
            this.adjustPositionButton.Size = new global::System.Drawing.Size(109, 24);
            this.adjustPositionButton.TabIndex = 4;
            this.adjustPositionButton.Text = "Adjust Position";
            // 
            // imageParamsTabPage
            // 
            this.imageParamsTabPage.Controls.Add(this.additionSearchParamsGroupBox);
            this.imageParamsTabPage.Controls.Add(this.searchModeGroupBox);
            this.imageParamsTabPage.Controls.Add(this.imageAcceptThresholdNumericUpDown);
            this.imageParamsTabPage.Controls.Add(this.imageAcceptThresholdLabel);
            this.imageParamsTabPage.Location = new global::System.Drawing.Point(4, 22);
            this.imageParamsTabPage.Name = "imageParamsTabPage";
            this.imageParamsTabPage.Size = new global::System.Drawing.Size(481, 270);
            this.imageParamsTabPage.TabIndex = 2;
            this.imageParamsTabPage.Text = "Image Params";
            // 
            // additionSearchParamsGroupBox
            // 
            this.additionSearchParamsGroupBox.Controls.Add(this.imageScaleXLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageScaleUniformLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.rangeLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.nominalLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.shearRangeToLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleYRangeToLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleXRangeToLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.uniformScaleRangeToLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.angleRangeToLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.shearNominalRangeButton);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleYNominalRangeButton);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleXNominalRangeButton);
            this.additionSearchParamsGroupBox.Controls.Add(this.uniformScaleNominalRangeButton);
            this.additionSearchParamsGroupBox.Controls.Add(this.angleNominalRangeButton);
            this.additionSearchParamsGroupBox.Controls.Add(this.shearMaxNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleYMaxNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleXMaxNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.uniformScaleMaxNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.angleMaxNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.shearMinNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleYMinNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.scaleXMinNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.uniformScaleMinNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.angleMinNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageAngleLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageShearLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageScaleYLabel);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageShearNominalNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageScaleYNominalNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageScaleXNominalNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageScaleUniformNominalNumericUpDown);
            this.additionSearchParamsGroupBox.Controls.Add(this.imageAngleNominalNumericUpDown);
            this.additionSearchParamsGroupBox.Location = new global::System.Drawing.Point(8, 140);
            this.additionSearchParamsGroupBox.Name = "additionSearchParamsGroupBox";
            this.additionSearchParamsGroupBox.Size = new global::System.Drawing.Size(464, 160);
            this.additionSearchParamsGroupBox.TabIndex = 3;
            this.additionSearchParamsGroupBox.TabStop = false;
            this.additionSearchParamsGroupBox.Text = "Additional Search Parameters";
            // 
            // imageScaleXLabel
            // 
            this.imageScaleXLabel.AutoSize = true;
            this.imageScaleXLabel.Location = new global::System.Drawing.Point(5, 86);
            this.imageScaleXLabel.Name = "imageScaleXLabel";
            this.imageScaleXLabel.Size = new global::System.Drawing.Size(50, 13);
            this.imageScaleXLabel.TabIndex = 36;
            this.imageScaleXLabel.Text = "Scale, X:";
            // 
            // imageScaleUniformLabel
            // 
            this.imageScaleUniformLabel.AutoSize = true;
            this.imageScaleUniformLabel.Location = new global::System.Drawing.Point(5, 62);
            this.imageScaleUniformLabel.Name = "imageScaleUniformLabel";
            this.imageScaleUniformLabel.Size = new global::System.Drawing.Size(79, 13);
            this.imageScaleUniformLabel.TabIndex = 35;
            this.imageScaleUniformLabel.Text = "Scale, Uniform:";
            // 
            // rangeLabel
            // 
            this.rangeLabel.AutoSize = true;
            this.rangeLabel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rangeLabel.Location = new global::System.Drawing.Point(331, 16);
            this.rangeLabel.Name = "rangeLabel";
            this.rangeLabel.Size = new global::System.Drawing.Size(44, 13);
            this.rangeLabel.TabIndex = 34;
            this.rangeLabel.Text = "Range";
            this.rangeLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nominalLabel
            // 
            this.nominalLabel.AutoSize = true;
            this.nominalLabel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nominalLabel.Location = new global::System.Drawing.Point(121, 16);
            this.nominalLabel.Name = "nominalLabel";
            this.nominalLabel.Size = new global::System.Drawing.Size(52, 13);
            this.nominalLabel.TabIndex = 33;
            this.nominalLabel.Text = "Nominal";
            this.nominalLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // shearRangeToLabel
            // 
            this.shearRangeToLabel.Location = new global::System.Drawing.Point(347, 132);
            this.shearRangeToLabel.Name = "shearRangeToLabel";
            this.shearRangeToLabel.Size = new global::System.Drawing.Size(24, 16);
            this.shearRangeToLabel.TabIndex = 32;
            this.shearRangeToLabel.Text = "To";
            // 
            // scaleYRangeToLabel
            // 
            this.scaleYRangeToLabel.Location = new global::System.Drawing.Point(347, 110);
            this.scaleYRangeToLabel.Name = "scaleYRangeToLabel";
            this.scaleYRangeToLabel.Size = new global::System.Drawing.Size(24, 16);
            this.scaleYRangeToLabel.TabIndex = 31;
            this.scaleYRangeToLabel.Text = "To";
            // 
            // scaleXRangeToLabel
            // 
            this.scaleXRangeToLabel.Location = new global::System.Drawing.Point(347, 86);
            this.scaleXRangeToLabel.Name = "scaleXRangeToLabel";
            this.scaleXRangeToLabel.Size = new global::System.Drawing.Size(24, 16);
            this.scaleXRangeToLabel.TabIndex = 30;
            this.scaleXRangeToLabel.Text = "To";
            // 
            // uniformScaleRangeToLabel
            // 
            this.uniformScaleRangeToLabel.Location = new global::System.Drawing.Point(347, 62);
            this.uniformScaleRangeToLabel.Name = "uniformScaleRangeToLabel";
            this.uniformScaleRangeToLabel.Size = new global::System.Drawing.Size(24, 16);
            this.uniformScaleRangeToLabel.TabIndex = 29;
            this.uniformScaleRangeToLabel.Text = "To";
            // 
            // angleRangeToLabel
            // 
            this.angleRangeToLabel.Location = new global::System.Drawing.Point(347, 38);
            this.angleRangeToLabel.Name = "angleRangeToLabel";
            this.angleRangeToLabel.Size = new global::System.Drawing.Size(24, 16);
            this.angleRangeToLabel.TabIndex = 28;
            this.angleRangeToLabel.Text = "To";
            // 
            // shearNominalRangeButton
            // 
            this.shearNominalRangeButton.Location = new global::System.Drawing.Point(199, 132);
            this.shearNominalRangeButton.Name = "shearNominalRangeButton";
            this.shearNominalRangeButton.Size = new global::System.Drawing.Size(50, 20);
            this.shearNominalRangeButton.TabIndex = 27;
            this.shearNominalRangeButton.Text = "<<";
            // 
            // scaleYNominalRangeButton
            // 
            this.scaleYNominalRangeButton.Location = new global::System.Drawing.Point(199, 108);
            this.scaleYNominalRangeButton.Name = "scaleYNominalRangeButton";
            this.scaleYNominalRangeButton.Size = new global::System.Drawing.Size(50, 20);
            this.scaleYNominalRangeButton.TabIndex = 26;
            this.scaleYNominalRangeButton.Text = "<<";
            // 
            // scaleXNominalRangeButton
            // 
            this.scaleXNominalRangeButton.Location = new global::System.Drawing.Point(199, 84);
            this.scaleXNominalRangeButton.Name = "scaleXNominalRangeButton";
            this.scaleXNominalRangeButton.Size = new global::System.Drawing.Size(50, 20);
            this.scaleXNominalRangeButton.TabIndex = 25;
            this.scaleXNominalRangeButton.Text = "<<";
            // 
            // uniformScaleNominalRangeButton
            // 
            this.uniformScaleNominalRangeButton.Location = new global::System.Drawing.Point(199, 60);
            this.uniformScaleNominalRangeButton.Name = "uniformScaleNominalRangeButton";
            this.uniformScaleNominalRangeButton.Size = new global::System.Drawing.Size(50, 20);
            this.uniformScaleNominalRangeButton.TabIndex = 24;
            this.uniformScaleNominalRangeButton.Text = "<<";
            // 
            // angleNominalRangeButton
            // 
            this.angleNominalRangeButton.Location = new global::System.Drawing.Point(199, 36);
            this.angleNominalRangeButton.Name = "angleNominalRangeButton";
            this.angleNominalRangeButton.Size = new global::System.Drawing.Size(50, 20);
            this.angleNominalRangeButton.TabIndex = 23;
            this.angleNominalRangeButton.Text = "<<";
            // 
            // shearMaxNumericUpDown
            // 
            this.shearMaxNumericUpDown.DecimalPlaces = 1;
            this.shearMaxNumericUpDown.Location = new global::System.Drawing.Point(390, 132);
            this.shearMaxNumericUpDown.Maximum = new decimal(new int[] {
            179,
            0,
            0,
            0});
            this.shearMaxNumericUpDown.Minimum = new decimal(new int[] {
            179,
            0,
            0,
            -2147483648});
            this.shearMaxNumericUpDown.Name = "shearMaxNumericUpDown";
            this.shearMaxNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.shearMaxNumericUpDown.TabIndex = 21;
            // 
            // scaleYMaxNumericUpDown
            // 
            this.scaleYMaxNumericUpDown.DecimalPlaces = 2;
            this.scaleYMaxNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.scaleYMaxNumericUpDown.Location = new global::System.Drawing.Point(390, 108);
            this.scaleYMaxNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.scaleYMaxNumericUpDown.Name = "scaleYMaxNumericUpDown";
            this.scaleYMaxNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.scaleYMaxNumericUpDown.TabIndex = 20;
            this.scaleYMaxNumericUpDown.Value = new decimal(new int[] {
            105,
            0,
            0,
            131072});
            // 
            // scaleXMaxNumericUpDown
            // 
            this.scaleXMaxNumericUpDown.DecimalPlaces = 2;
            this.scaleXMaxNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.scaleXMaxNumericUpDown.Location = new global::System.Drawing.Point(390, 84);
            this.scaleXMaxNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.scaleXMaxNumericUpDown.Name = "scaleXMaxNumericUpDown";
            this.scaleXMaxNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.scaleXMaxNumericUpDown.TabIndex = 19;
            this.scaleXMaxNumericUpDown.Value = new decimal(new int[] {
            105,
            0,
            0,
            131072});
            // 
            // uniformScaleMaxNumericUpDown
            // 
            this.uniformScaleMaxNumericUpDown.DecimalPlaces = 2;
            this.uniformScaleMaxNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.uniformScaleMaxNumericUpDown.Location = new global::System.Drawing.Point(390, 60);
            this.uniformScaleMaxNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.uniformScaleMaxNumericUpDown.Name = "uniformScaleMaxNumericUpDown";
            this.uniformScaleMaxNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.uniformScaleMaxNumericUpDown.TabIndex = 18;
            this.uniformScaleMaxNumericUpDown.Value = new decimal(new int[] {
            105,
            0,
            0,
            131072});
            // 
            // angleMaxNumericUpDown
            // 
            this.angleMaxNumericUpDown.DecimalPlaces = 1;
            this.angleMaxNumericUpDown.Location = new global::System.Drawing.Point(390, 36);
            this.angleMaxNumericUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.angleMaxNumericUpDown.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.angleMaxNumericUpDown.Name = "angleMaxNumericUpDown";
            this.angleMaxNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.angleMaxNumericUpDown.TabIndex = 17;
            this.angleMaxNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // shearMinNumericUpDown
            // 
            this.shearMinNumericUpDown.DecimalPlaces = 1;
            this.shearMinNumericUpDown.Location = new global::System.Drawing.Point(280, 132);
            this.shearMinNumericUpDown.Maximum = new decimal(new int[] {
            179,
            0,
            0,
            0});
            this.shearMinNumericUpDown.Minimum = new decimal(new int[] {
            179,
            0,
            0,
            -2147483648});
            this.shearMinNumericUpDown.Name = "shearMinNumericUpDown";
            this.shearMinNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.shearMinNumericUpDown.TabIndex = 16;
            // 
            // scaleYMinNumericUpDown
            // 
            this.scaleYMinNumericUpDown.DecimalPlaces = 2;
            this.scaleYMinNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.scaleYMinNumericUpDown.Location = new global::System.Drawing.Point(280, 108);
            this.scaleYMinNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.scaleYMinNumericUpDown.Name = "scaleYMinNumericUpDown";
            this.scaleYMinNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.scaleYMinNumericUpDown.TabIndex = 15;
            this.scaleYMinNumericUpDown.Value = new decimal(new int[] {
            95,
            0,
            0,
            131072});
            // 
            // scaleXMinNumericUpDown
            // 
            this.scaleXMinNumericUpDown.DecimalPlaces = 2;
            this.scaleXMinNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.scaleXMinNumericUpDown.Location = new global::System.Drawing.Point(280, 84);
            this.scaleXMinNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.scaleXMinNumericUpDown.Name = "scaleXMinNumericUpDown";
            this.scaleXMinNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.scaleXMinNumericUpDown.TabIndex = 14;
            this.scaleXMinNumericUpDown.Value = new decimal(new int[] {
            95,
            0,
            0,
            131072});
            // 
            // uniformScaleMinNumericUpDown
            // 
            this.uniformScaleMinNumericUpDown.DecimalPlaces = 2;
            this.uniformScaleMinNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.uniformScaleMinNumericUpDown.Location = new global::System.Drawing.Point(280, 60);
            this.uniformScaleMinNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.uniformScaleMinNumericUpDown.Name = "uniformScaleMinNumericUpDown";
            this.uniformScaleMinNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.uniformScaleMinNumericUpDown.TabIndex = 13;
            this.uniformScaleMinNumericUpDown.Value = new decimal(new int[] {
            95,
            0,
            0,
            131072});
            // 
            // angleMinNumericUpDown
            // 
            this.angleMinNumericUpDown.DecimalPlaces = 1;
            this.angleMinNumericUpDown.Location = new global::System.Drawing.Point(280, 36);
            this.angleMinNumericUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.angleMinNumericUpDown.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.angleMinNumericUpDown.Name = "angleMinNumericUpDown";
            this.angleMinNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.angleMinNumericUpDown.TabIndex = 12;
            this.angleMinNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            // 
            // imageAngleLabel
            // 
            this.imageAngleLabel.AutoSize = true;
            this.imageAngleLabel.Location = new global::System.Drawing.Point(5, 38);
            this.imageAngleLabel.Name = "imageAngleLabel";
            this.imageAngleLabel.Size = new global::System.Drawing.Size(64, 13);
            this.imageAngleLabel.TabIndex = 11;
            this.imageAngleLabel.Text = "Angle (deg):";
            // 
            // imageShearLabel
            // 
            this.imageShearLabel.AutoSize = true;
            this.imageShearLabel.Location = new global::System.Drawing.Point(5, 134);
            this.imageShearLabel.Name = "imageShearLabel";
            this.imageShearLabel.Size = new global::System.Drawing.Size(65, 13);
            this.imageShearLabel.TabIndex = 10;
            this.imageShearLabel.Text = "Shear (deg):";
            // 
            // imageScaleYLabel
            // 
            this.imageScaleYLabel.AutoSize = true;
            this.imageScaleYLabel.Location = new global::System.Drawing.Point(5, 110);
            this.imageScaleYLabel.Name = "imageScaleYLabel";
            this.imageScaleYLabel.Size = new global::System.Drawing.Size(50, 13);
            this.imageScaleYLabel.TabIndex = 9;
            this.imageScaleYLabel.Text = "Scale, Y:";
            // 
            // imageShearNominalNumericUpDown
            // 
            this.imageShearNominalNumericUpDown.DecimalPlaces = 1;
            this.imageShearNominalNumericUpDown.Location = new global::System.Drawing.Point(125, 132);
            this.imageShearNominalNumericUpDown.Maximum = new decimal(new int[] {
            179,
            0,
            0,
            0});
            this.imageShearNominalNumericUpDown.Minimum = new decimal(new int[] {
            179,
            0,
            0,
            -2147483648});
            this.imageShearNominalNumericUpDown.Name = "imageShearNominalNumericUpDown";
            this.imageShearNominalNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.imageShearNominalNumericUpDown.TabIndex = 6;
            // 
            // imageScaleYNominalNumericUpDown
            // 
            this.imageScaleYNominalNumericUpDown.DecimalPlaces = 2;
            this.imageScaleYNominalNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.imageScaleYNominalNumericUpDown.Location = new global::System.Drawing.Point(125, 108);
            this.imageScaleYNominalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.imageScaleYNominalNumericUpDown.Name = "imageScaleYNominalNumericUpDown";
            this.imageScaleYNominalNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.imageScaleYNominalNumericUpDown.TabIndex = 5;
            this.imageScaleYNominalNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // imageScaleXNominalNumericUpDown
            // 
            this.imageScaleXNominalNumericUpDown.DecimalPlaces = 2;
            this.imageScaleXNominalNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.imageScaleXNominalNumericUpDown.Location = new global::System.Drawing.Point(125, 84);
            this.imageScaleXNominalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.imageScaleXNominalNumericUpDown.Name = "imageScaleXNominalNumericUpDown";
            this.imageScaleXNominalNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.imageScaleXNominalNumericUpDown.TabIndex = 4;
            this.imageScaleXNominalNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // imageScaleUniformNominalNumericUpDown
            // 
            this.imageScaleUniformNominalNumericUpDown.DecimalPlaces = 2;
            this.imageScaleUniformNominalNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.imageScaleUniformNominalNumericUpDown.Location = new global::System.Drawing.Point(125, 60);
            this.imageScaleUniformNominalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.imageScaleUniformNominalNumericUpDown.Name = "imageScaleUniformNominalNumericUpDown";
            this.imageScaleUniformNominalNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.imageScaleUniformNominalNumericUpDown.TabIndex = 3;
            this.imageScaleUniformNominalNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // imageAngleNominalNumericUpDown
            // 
            this.imageAngleNominalNumericUpDown.DecimalPlaces = 1;
            this.imageAngleNominalNumericUpDown.Location = new global::System.Drawing.Point(125, 36);
            this.imageAngleNominalNumericUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.imageAngleNominalNumericUpDown.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.imageAngleNominalNumericUpDown.Name = "imageAngleNominalNumericUpDown";
            this.imageAngleNominalNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.imageAngleNominalNumericUpDown.TabIndex = 2;
            // 
            // searchModeGroupBox
            // 
            this.searchModeGroupBox.Controls.Add(this.wholeImageRadioButton);
            this.searchModeGroupBox.Controls.Add(this.regionRadioButton);
            this.searchModeGroupBox.Controls.Add(this.imageShiftYLabel);
            this.searchModeGroupBox.Controls.Add(this.imageShiftYNumericUpDown);
            this.searchModeGroupBox.Controls.Add(this.imageShiftXLabel);
            this.searchModeGroupBox.Controls.Add(this.imageShiftXNumericUpDown);
            this.searchModeGroupBox.Controls.Add(this.positionShiftRadioButton);
            this.searchModeGroupBox.Location = new global::System.Drawing.Point(8, 8);
            this.searchModeGroupBox.Name = "searchModeGroupBox";
            this.searchModeGroupBox.Size = new global::System.Drawing.Size(236, 126);
            this.searchModeGroupBox.TabIndex = 2;
            this.searchModeGroupBox.TabStop = false;
            this.searchModeGroupBox.Text = "Search Mode";
            // 
            // wholeImageRadioButton
            // 
            this.wholeImageRadioButton.AutoSize = true;
            this.wholeImageRadioButton.Location = new global::System.Drawing.Point(10, 102);
            this.wholeImageRadioButton.Name = "wholeImageRadioButton";
            this.wholeImageRadioButton.Size = new global::System.Drawing.Size(88, 17);
            this.wholeImageRadioButton.TabIndex = 6;
            this.wholeImageRadioButton.Text = "Whole Image";
            // 
            // regionRadioButton
            // 
            this.regionRadioButton.AutoSize = true;
            this.regionRadioButton.Location = new global::System.Drawing.Point(10, 78);
            this.regionRadioButton.Name = "regionRadioButton";
            this.regionRadioButton.Size = new global::System.Drawing.Size(59, 17);
            this.regionRadioButton.TabIndex = 5;
            this.regionRadioButton.Text = "Region";
            // 
            // imageShiftYLabel
            // 
            this.imageShiftYLabel.Location = new global::System.Drawing.Point(56, 62);
            this.imageShiftYLabel.Name = "imageShiftYLabel";
            this.imageShiftYLabel.Size = new global::System.Drawing.Size(120, 16);
            this.imageShiftYLabel.TabIndex = 4;
            this.imageShiftYLabel.Text = "Y-Shift:";
            this.imageShiftYLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageShiftYNumericUpDown
            // 
            this.imageShiftYNumericUpDown.Location = new global::System.Drawing.Point(181, 60);
            this.imageShiftYNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.imageShiftYNumericUpDown.Name = "imageShiftYNumericUpDown";
            this.imageShiftYNumericUpDown.Size = new global::System.Drawing.Size(40, 20);
            this.imageShiftYNumericUpDown.TabIndex = 3;
            this.imageShiftYNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // imageShiftXLabel
            // 
            this.imageShiftXLabel.Location = new global::System.Drawing.Point(56, 38);
            this.imageShiftXLabel.Name = "imageShiftXLabel";
            this.imageShiftXLabel.Size = new global::System.Drawing.Size(120, 16);
            this.imageShiftXLabel.TabIndex = 2;
            this.imageShiftXLabel.Text = "X-Shift:";
            this.imageShiftXLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageShiftXNumericUpDown
            // 
            this.imageShiftXNumericUpDown.Location = new global::System.Drawing.Point(181, 36);
            this.imageShiftXNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.imageShiftXNumericUpDown.Name = "imageShiftXNumericUpDown";
            this.imageShiftXNumericUpDown.Size = new global::System.Drawing.Size(40, 20);
            this.imageShiftXNumericUpDown.TabIndex = 1;
            this.imageShiftXNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // positionShiftRadioButton
            // 
            this.positionShiftRadioButton.AutoSize = true;
            this.positionShiftRadioButton.Checked = true;
            this.positionShiftRadioButton.Location = new global::System.Drawing.Point(10, 14);
            this.positionShiftRadioButton.Name = "positionShiftRadioButton";
            this.positionShiftRadioButton.Size = new global::System.Drawing.Size(103, 17);
            this.positionShiftRadioButton.TabIndex = 0;
            this.positionShiftRadioButton.TabStop = true;
            this.positionShiftRadioButton.Text = "Position +/- Shift";
            // 
            // imageAcceptThresholdNumericUpDown
            // 
            this.imageAcceptThresholdNumericUpDown.DecimalPlaces = 2;
            this.imageAcceptThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.imageAcceptThresholdNumericUpDown.Location = new global::System.Drawing.Point(412, 16);
            this.imageAcceptThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.imageAcceptThresholdNumericUpDown.Name = "imageAcceptThresholdNumericUpDown";
            this.imageAcceptThresholdNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.imageAcceptThresholdNumericUpDown.TabIndex = 1;
            this.imageAcceptThresholdNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // imageAcceptThresholdLabel
            // 
            this.imageAcceptThresholdLabel.AutoSize = true;
            this.imageAcceptThresholdLabel.Location = new global::System.Drawing.Point(263, 19);
            this.imageAcceptThresholdLabel.Name = "imageAcceptThresholdLabel";
            this.imageAcceptThresholdLabel.Size = new global::System.Drawing.Size(94, 13);
            this.imageAcceptThresholdLabel.TabIndex = 0;
            this.imageAcceptThresholdLabel.Text = "Accept Threshold:";
            this.imageAcceptThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // characterParamsTabPage
            // 
            this.characterParamsTabPage.Controls.Add(this.confusionGroupBox);
            this.characterParamsTabPage.Controls.Add(this.characterSearchParamsGroupBox);
            this.characterParamsTabPage.Location = new global::System.Drawing.Point(4, 22);
            this.characterParamsTabPage.Name = "characterParamsTabPage";
            this.characterParamsTabPage.Size = new global::System.Drawing.Size(481, 270);
            this.characterParamsTabPage.TabIndex = 3;
            this.characterParamsTabPage.Text = "Character Params";
            // 
            // confusionGroupBox
            // 
            this.confusionGroupBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            this.confusionGroupBox.Controls.Add(this.confusionDataGrid);
            this.confusionGroupBox.Controls.Add(this.confidenceThresholdNumericUpDown);
            this.confusionGroupBox.Controls.Add(this.confidenceThresholdLabel);
            this.confusionGroupBox.Controls.Add(this.confusionThresholdNumericUpDown);
            this.confusionGroupBox.Controls.Add(this.confusionThresholdLabel);
            this.confusionGroupBox.Location = new global::System.Drawing.Point(8, 152);
            this.confusionGroupBox.Name = "confusionGroupBox";
            this.confusionGroupBox.Size = new global::System.Drawing.Size(464, 105);
            this.confusionGroupBox.TabIndex = 1;
            this.confusionGroupBox.TabStop = false;
            this.confusionGroupBox.Text = "Confusion";
            // 
            // confusionDataGrid
            // 
            this.confusionDataGrid.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            this.confusionDataGrid.CaptionVisible = false;
            this.confusionDataGrid.DataMember = "";
            this.confusionDataGrid.HeaderForeColor = global::System.Drawing.SystemColors.ControlText;
            this.confusionDataGrid.Location = new global::System.Drawing.Point(8, 40);
            this.confusionDataGrid.Name = "confusionDataGrid";
            this.confusionDataGrid.ReadOnly = true;
            this.confusionDataGrid.Size = new global::System.Drawing.Size(448, 57);
            this.confusionDataGrid.TabIndex = 15;
            // 
            // confidenceThresholdNumericUpDown
            // 
            this.confidenceThresholdNumericUpDown.DecimalPlaces = 2;
            this.confidenceThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.confidenceThresholdNumericUpDown.Location = new global::System.Drawing.Point(397, 14);
            this.confidenceThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.confidenceThresholdNumericUpDown.Name = "confidenceThresholdNumericUpDown";
            this.confidenceThresholdNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.confidenceThresholdNumericUpDown.TabIndex = 14;
            this.confidenceThresholdNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // confidenceThresholdLabel
            // 
            this.confidenceThresholdLabel.AutoSize = true;
            this.confidenceThresholdLabel.Location = new global::System.Drawing.Point(241, 16);
            this.confidenceThresholdLabel.Name = "confidenceThresholdLabel";
            this.confidenceThresholdLabel.Size = new global::System.Drawing.Size(114, 13);
            this.confidenceThresholdLabel.TabIndex = 13;
            this.confidenceThresholdLabel.Text = "Confidence Threshold:";
            this.confidenceThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // confusionThresholdNumericUpDown
            // 
            this.confusionThresholdNumericUpDown.DecimalPlaces = 2;
            this.confusionThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.confusionThresholdNumericUpDown.Location = new global::System.Drawing.Point(168, 14);
            this.confusionThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.confusionThresholdNumericUpDown.Name = "confusionThresholdNumericUpDown";
            this.confusionThresholdNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.confusionThresholdNumericUpDown.TabIndex = 12;
            this.confusionThresholdNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // confusionThresholdLabel
            // 
            this.confusionThresholdLabel.AutoSize = true;
            this.confusionThresholdLabel.Location = new global::System.Drawing.Point(11, 16);
            this.confusionThresholdLabel.Name = "confusionThresholdLabel";
            this.confusionThresholdLabel.Size = new global::System.Drawing.Size(107, 13);
            this.confusionThresholdLabel.TabIndex = 11;
            this.confusionThresholdLabel.Text = "Confusion Threshold:";
            this.confusionThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // characterSearchParamsGroupBox
            // 
            this.characterSearchParamsGroupBox.Controls.Add(this.characterShearCheckBox);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterScaleYCheckBox);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterScaleXCheckBox);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterScaleUniformCheckBox);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterAngleCheckBox);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterAcceptThresholdLabel);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterShiftYLabel);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterShiftXLabel);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterAcceptThresholdNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterShiftYNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterShiftXNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterShearNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterScaleYNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterScaleXNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterScaleUniformNumericUpDown);
            this.characterSearchParamsGroupBox.Controls.Add(this.characterAngleNumericUpDown);
            this.characterSearchParamsGroupBox.Location = new global::System.Drawing.Point(8, 8);
            this.characterSearchParamsGroupBox.Name = "characterSearchParamsGroupBox";
            this.characterSearchParamsGroupBox.Size = new global::System.Drawing.Size(464, 144);
            this.characterSearchParamsGroupBox.TabIndex = 0;
            this.characterSearchParamsGroupBox.TabStop = false;
            this.characterSearchParamsGroupBox.Text = "Search Parameters";
            // 
            // characterShearCheckBox
            // 
            this.characterShearCheckBox.AutoSize = true;
            this.characterShearCheckBox.Location = new global::System.Drawing.Point(259, 114);
            this.characterShearCheckBox.Name = "characterShearCheckBox";
            this.characterShearCheckBox.Size = new global::System.Drawing.Size(84, 17);
            this.characterShearCheckBox.TabIndex = 22;
            this.characterShearCheckBox.Text = "Shear (deg):";
            // 
            // characterScaleYCheckBox
            // 
            this.characterScaleYCheckBox.AutoSize = true;
            this.characterScaleYCheckBox.Location = new global::System.Drawing.Point(259, 90);
            this.characterScaleYCheckBox.Name = "characterScaleYCheckBox";
            this.characterScaleYCheckBox.Size = new global::System.Drawing.Size(69, 17);
            this.characterScaleYCheckBox.TabIndex = 21;
            this.characterScaleYCheckBox.Text = "Scale, Y:";
            // 
            // characterScaleXCheckBox
            // 
            this.characterScaleXCheckBox.AutoSize = true;
            this.characterScaleXCheckBox.Location = new global::System.Drawing.Point(259, 66);
            this.characterScaleXCheckBox.Name = "characterScaleXCheckBox";
            this.characterScaleXCheckBox.Size = new global::System.Drawing.Size(69, 17);
            this.characterScaleXCheckBox.TabIndex = 20;
            this.characterScaleXCheckBox.Text = "Scale, X:";
            // 
            // characterScaleUniformCheckBox
            // 
            this.characterScaleUniformCheckBox.AutoSize = true;
            this.characterScaleUniformCheckBox.Location = new global::System.Drawing.Point(259, 42);
            this.characterScaleUniformCheckBox.Name = "characterScaleUniformCheckBox";
            this.characterScaleUniformCheckBox.Size = new global::System.Drawing.Size(98, 17);
            this.characterScaleUniformCheckBox.TabIndex = 19;
            this.characterScaleUniformCheckBox.Text = "Scale, Uniform:";
            // 
            // characterAngleCheckBox
            // 
            this.characterAngleCheckBox.AutoSize = true;
            this.characterAngleCheckBox.Checked = true;
            this.characterAngleCheckBox.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.characterAngleCheckBox.Location = new global::System.Drawing.Point(259, 18);
            this.characterAngleCheckBox.Name = "characterAngleCheckBox";
            this.characterAngleCheckBox.Size = new global::System.Drawing.Size(83, 17);
            this.characterAngleCheckBox.TabIndex = 18;
            this.characterAngleCheckBox.Text = "Angle (deg):";
            // 
            // characterAcceptThresholdLabel
            // 
            this.characterAcceptThresholdLabel.Location = new global::System.Drawing.Point(5, 76);
            this.characterAcceptThresholdLabel.Name = "characterAcceptThresholdLabel";
            this.characterAcceptThresholdLabel.Size = new global::System.Drawing.Size(109, 42);
            this.characterAcceptThresholdLabel.TabIndex = 12;
            this.characterAcceptThresholdLabel.Text = "Accept Threshold:";
            this.characterAcceptThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // characterShiftYLabel
            // 
            this.characterShiftYLabel.Location = new global::System.Drawing.Point(8, 42);
            this.characterShiftYLabel.Name = "characterShiftYLabel";
            this.characterShiftYLabel.Size = new global::System.Drawing.Size(100, 16);
            this.characterShiftYLabel.TabIndex = 11;
            this.characterShiftYLabel.Text = "Y-Shift:";
            this.characterShiftYLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // characterShiftXLabel
            // 
            this.characterShiftXLabel.Location = new global::System.Drawing.Point(8, 18);
            this.characterShiftXLabel.Name = "characterShiftXLabel";
            this.characterShiftXLabel.Size = new global::System.Drawing.Size(100, 16);
            this.characterShiftXLabel.TabIndex = 10;
            this.characterShiftXLabel.Text = "X-Shift:";
            this.characterShiftXLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // characterAcceptThresholdNumericUpDown
            // 
            this.characterAcceptThresholdNumericUpDown.DecimalPlaces = 2;
            this.characterAcceptThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.characterAcceptThresholdNumericUpDown.Location = new global::System.Drawing.Point(120, 89);
            this.characterAcceptThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.characterAcceptThresholdNumericUpDown.Name = "characterAcceptThresholdNumericUpDown";
            this.characterAcceptThresholdNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterAcceptThresholdNumericUpDown.TabIndex = 9;
            this.characterAcceptThresholdNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // characterShiftYNumericUpDown
            // 
            this.characterShiftYNumericUpDown.DecimalPlaces = 1;
            this.characterShiftYNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.characterShiftYNumericUpDown.Location = new global::System.Drawing.Point(120, 40);
            this.characterShiftYNumericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.characterShiftYNumericUpDown.Name = "characterShiftYNumericUpDown";
            this.characterShiftYNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterShiftYNumericUpDown.TabIndex = 8;
            this.characterShiftYNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // characterShiftXNumericUpDown
            // 
            this.characterShiftXNumericUpDown.DecimalPlaces = 1;
            this.characterShiftXNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.characterShiftXNumericUpDown.Location = new global::System.Drawing.Point(120, 16);
            this.characterShiftXNumericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.characterShiftXNumericUpDown.Name = "characterShiftXNumericUpDown";
            this.characterShiftXNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterShiftXNumericUpDown.TabIndex = 7;
            this.characterShiftXNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // characterShearNumericUpDown
            // 
            this.characterShearNumericUpDown.DecimalPlaces = 1;
            this.characterShearNumericUpDown.Location = new global::System.Drawing.Point(396, 112);
            this.characterShearNumericUpDown.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.characterShearNumericUpDown.Name = "characterShearNumericUpDown";
            this.characterShearNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterShearNumericUpDown.TabIndex = 6;
            // 
            // characterScaleYNumericUpDown
            // 
            this.characterScaleYNumericUpDown.DecimalPlaces = 2;
            this.characterScaleYNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.characterScaleYNumericUpDown.Location = new global::System.Drawing.Point(396, 88);
            this.characterScaleYNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.characterScaleYNumericUpDown.Name = "characterScaleYNumericUpDown";
            this.characterScaleYNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterScaleYNumericUpDown.TabIndex = 5;
            this.characterScaleYNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // characterScaleXNumericUpDown
            // 
            this.characterScaleXNumericUpDown.DecimalPlaces = 2;
            this.characterScaleXNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.characterScaleXNumericUpDown.Location = new global::System.Drawing.Point(396, 64);
            this.characterScaleXNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.characterScaleXNumericUpDown.Name = "characterScaleXNumericUpDown";
            this.characterScaleXNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterScaleXNumericUpDown.TabIndex = 4;
            this.characterScaleXNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // characterScaleUniformNumericUpDown
            // 
            this.characterScaleUniformNumericUpDown.DecimalPlaces = 2;
            this.characterScaleUniformNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.characterScaleUniformNumericUpDown.Location = new global::System.Drawing.Point(396, 40);
            this.characterScaleUniformNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.characterScaleUniformNumericUpDown.Name = "characterScaleUniformNumericUpDown";
            this.characterScaleUniformNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterScaleUniformNumericUpDown.TabIndex = 3;
            this.characterScaleUniformNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // characterAngleNumericUpDown
            // 
            this.characterAngleNumericUpDown.DecimalPlaces = 1;
            this.characterAngleNumericUpDown.Location = new global::System.Drawing.Point(396, 16);
            this.characterAngleNumericUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.characterAngleNumericUpDown.Name = "characterAngleNumericUpDown";
            this.characterAngleNumericUpDown.Size = new global::System.Drawing.Size(48, 20);
            this.characterAngleNumericUpDown.TabIndex = 2;
            this.characterAngleNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // advancedParamsTabPage
            // 
            this.advancedParamsTabPage.Controls.Add(this.timeoutUnitsLabel);
            this.advancedParamsTabPage.Controls.Add(this.timeoutEnabledCheckBox);
            this.advancedParamsTabPage.Controls.Add(this.advancedRightGroupBox);
            this.advancedParamsTabPage.Controls.Add(this.timeoutNumericUpDown);
            this.advancedParamsTabPage.Controls.Add(this.advancedLeftGroupBox);
            this.advancedParamsTabPage.Location = new global::System.Drawing.Point(4, 22);
            this.advancedParamsTabPage.Name = "advancedParamsTabPage";
            this.advancedParamsTabPage.Size = new global::System.Drawing.Size(481, 305);
            this.advancedParamsTabPage.TabIndex = 4;
            this.advancedParamsTabPage.Text = "Advanced Params";
            // 
            // timeoutUnitsLabel
            // 
            this.timeoutUnitsLabel.Location = new global::System.Drawing.Point(156, 13);
            this.timeoutUnitsLabel.Name = "timeoutUnitsLabel";
            this.timeoutUnitsLabel.Size = new global::System.Drawing.Size(30, 16);
            this.timeoutUnitsLabel.TabIndex = 28;
            this.timeoutUnitsLabel.Text = "ms";
            this.timeoutUnitsLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timeoutEnabledCheckBox
            // 
            this.timeoutEnabledCheckBox.AutoSize = false;
            this.timeoutEnabledCheckBox.Location = new global::System.Drawing.Point(13, 14);
            this.timeoutEnabledCheckBox.Name = "timeoutEnabledCheckBox";
            this.timeoutEnabledCheckBox.Size = new global::System.Drawing.Size(67, 17);
            this.timeoutEnabledCheckBox.TabIndex = 27;
            this.timeoutEnabledCheckBox.Text = "Timeout:";
            // 
            // advancedRightGroupBox
            // 
            this.advancedRightGroupBox.Controls.Add(this.earlyAcceptThresholdLabel);
            this.advancedRightGroupBox.Controls.Add(this.earlyFailThresholdNumericUpDown);
            this.advancedRightGroupBox.Controls.Add(this.earlyFailThresholdLabel);
            this.advancedRightGroupBox.Controls.Add(this.earlyAcceptThresholdNumericUpDown);
            this.advancedRightGroupBox.Location = new global::System.Drawing.Point(13, 39);
            this.advancedRightGroupBox.Name = "advancedRightGroupBox";
            this.advancedRightGroupBox.Size = new global::System.Drawing.Size(453, 45);
            this.advancedRightGroupBox.TabIndex = 26;
            this.advancedRightGroupBox.TabStop = false;
            // 
            // earlyAcceptThresholdLabel
            // 
            this.earlyAcceptThresholdLabel.Location = new global::System.Drawing.Point(6, 16);
            this.earlyAcceptThresholdLabel.Name = "earlyAcceptThresholdLabel";
            this.earlyAcceptThresholdLabel.Size = new global::System.Drawing.Size(134, 16);
            this.earlyAcceptThresholdLabel.TabIndex = 20;
            this.earlyAcceptThresholdLabel.Text = "Early Accept Threshold:";
            this.earlyAcceptThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // earlyFailThresholdNumericUpDown
            // 
            this.earlyFailThresholdNumericUpDown.DecimalPlaces = 2;
            this.earlyFailThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.earlyFailThresholdNumericUpDown.Location = new global::System.Drawing.Point(391, 16);
            this.earlyFailThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.earlyFailThresholdNumericUpDown.Name = "earlyFailThresholdNumericUpDown";
            this.earlyFailThresholdNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.earlyFailThresholdNumericUpDown.TabIndex = 21;
            this.earlyFailThresholdNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // earlyFailThresholdLabel
            // 
            this.earlyFailThresholdLabel.Location = new global::System.Drawing.Point(251, 16);
            this.earlyFailThresholdLabel.Name = "earlyFailThresholdLabel";
            this.earlyFailThresholdLabel.Size = new global::System.Drawing.Size(134, 16);
            this.earlyFailThresholdLabel.TabIndex = 22;
            this.earlyFailThresholdLabel.Text = "Early Fail Threshold:";
            this.earlyFailThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // earlyAcceptThresholdNumericUpDown
            // 
            this.earlyAcceptThresholdNumericUpDown.DecimalPlaces = 2;
            this.earlyAcceptThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.earlyAcceptThresholdNumericUpDown.Location = new global::System.Drawing.Point(146, 16);
            this.earlyAcceptThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.earlyAcceptThresholdNumericUpDown.Name = "earlyAcceptThresholdNumericUpDown";
            this.earlyAcceptThresholdNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.earlyAcceptThresholdNumericUpDown.TabIndex = 19;
            this.earlyAcceptThresholdNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // timeoutNumericUpDown
            // 
            this.timeoutNumericUpDown.Location = new global::System.Drawing.Point(86, 13);
            this.timeoutNumericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            this.timeoutNumericUpDown.Size = new global::System.Drawing.Size(64, 20);
            this.timeoutNumericUpDown.TabIndex = 13;
            this.timeoutNumericUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // advancedLeftGroupBox
            // 
            this.advancedLeftGroupBox.Controls.Add(this.contrastThresholdPanel);
            this.advancedLeftGroupBox.Controls.Add(this.xyOverlapSetIndividuallyRadioButton);
            this.advancedLeftGroupBox.Controls.Add(this.keySearchXYOverlapRadioButton);
            this.advancedLeftGroupBox.Controls.Add(this.imageSearchXYOverlapRadioButton);
            this.advancedLeftGroupBox.Controls.Add(this.startPoseSearchXYOverlapRadioButton);
            this.advancedLeftGroupBox.Controls.Add(this.keySearchXYOverlapNumericUpDown);
            this.advancedLeftGroupBox.Controls.Add(this.keySearchLabel);
            this.advancedLeftGroupBox.Controls.Add(this.imageSearchXYOverlapNumericUpDown);
            this.advancedLeftGroupBox.Controls.Add(this.imageSearchLabel);
            this.advancedLeftGroupBox.Controls.Add(this.startPoseSearchLabel);
            this.advancedLeftGroupBox.Controls.Add(this.startPoseSearchXYOverlapNumericUpDown);
            this.advancedLeftGroupBox.Controls.Add(this.xyOverlapLabel);
            this.advancedLeftGroupBox.Location = new global::System.Drawing.Point(13, 90);
            this.advancedLeftGroupBox.Name = "advancedLeftGroupBox";
            this.advancedLeftGroupBox.Size = new global::System.Drawing.Size(453, 143);
            this.advancedLeftGroupBox.TabIndex = 25;
            this.advancedLeftGroupBox.TabStop = false;
            // 
            // contrastThresholdPanel
            // 
            this.contrastThresholdPanel.Controls.Add(this.keySearchContrastThresholdRadioButton);
            this.contrastThresholdPanel.Controls.Add(this.contrastThresholdSetIndividuallyRadioButton);
            this.contrastThresholdPanel.Controls.Add(this.imageSearchContrastThresholdRadioButton);
            this.contrastThresholdPanel.Controls.Add(this.startPoseSearchContrastThresholdRadioButton);
            this.contrastThresholdPanel.Controls.Add(this.keySearchContrastThresholdNumericUpDown);
            this.contrastThresholdPanel.Controls.Add(this.imageSearchContrastThresholdNumericUpDown);
            this.contrastThresholdPanel.Controls.Add(this.startPoseSearchContrastThresholdNumericUpDown);
            this.contrastThresholdPanel.Controls.Add(this.contrastThresholdLabel);
            this.contrastThresholdPanel.Location = new global::System.Drawing.Point(120, 14);
            this.contrastThresholdPanel.Name = "contrastThresholdPanel";
            this.contrastThresholdPanel.Size = new global::System.Drawing.Size(154, 124);
            this.contrastThresholdPanel.TabIndex = 34;
            // 
            // keySearchContrastThresholdRadioButton
            // 
            this.keySearchContrastThresholdRadioButton.AutoSize = true;
            this.keySearchContrastThresholdRadioButton.Location = new global::System.Drawing.Point(97, 77);
            this.keySearchContrastThresholdRadioButton.Name = "keySearchContrastThresholdRadioButton";
            this.keySearchContrastThresholdRadioButton.Size = new global::System.Drawing.Size(14, 13);
            this.keySearchContrastThresholdRadioButton.TabIndex = 28;
            this.keySearchContrastThresholdRadioButton.TabStop = true;
            this.keySearchContrastThresholdRadioButton.UseVisualStyleBackColor = true;
            // 
            // contrastThresholdSetIndividuallyRadioButton
            // 
            this.contrastThresholdSetIndividuallyRadioButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.contrastThresholdSetIndividuallyRadioButton.AutoSize = true;
            this.contrastThresholdSetIndividuallyRadioButton.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.contrastThresholdSetIndividuallyRadioButton.Checked = true;
            this.contrastThresholdSetIndividuallyRadioButton.Location = new global::System.Drawing.Point(12, 99);
            this.contrastThresholdSetIndividuallyRadioButton.Name = "contrastThresholdSetIndividuallyRadioButton";
            this.contrastThresholdSetIndividuallyRadioButton.Size = new global::System.Drawing.Size(99, 17);
            this.contrastThresholdSetIndividuallyRadioButton.TabIndex = 32;
            this.contrastThresholdSetIndividuallyRadioButton.TabStop = true;
            this.contrastThresholdSetIndividuallyRadioButton.Text = "Set Individually:";
            this.contrastThresholdSetIndividuallyRadioButton.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.contrastThresholdSetIndividuallyRadioButton.UseVisualStyleBackColor = true;
            // 
            // imageSearchContrastThresholdRadioButton
            // 
            this.imageSearchContrastThresholdRadioButton.AutoSize = true;
            this.imageSearchContrastThresholdRadioButton.Location = new global::System.Drawing.Point(97, 51);
            this.imageSearchContrastThresholdRadioButton.Name = "imageSearchContrastThresholdRadioButton";
            this.imageSearchContrastThresholdRadioButton.Size = new global::System.Drawing.Size(14, 13);
            this.imageSearchContrastThresholdRadioButton.TabIndex = 27;
            this.imageSearchContrastThresholdRadioButton.TabStop = true;
            this.imageSearchContrastThresholdRadioButton.UseVisualStyleBackColor = true;
            // 
            // startPoseSearchContrastThresholdRadioButton
            // 
            this.startPoseSearchContrastThresholdRadioButton.AutoSize = true;
            this.startPoseSearchContrastThresholdRadioButton.Location = new global::System.Drawing.Point(97, 25);
            this.startPoseSearchContrastThresholdRadioButton.Name = "startPoseSearchContrastThresholdRadioButton";
            this.startPoseSearchContrastThresholdRadioButton.Size = new global::System.Drawing.Size(14, 13);
            this.startPoseSearchContrastThresholdRadioButton.TabIndex = 26;
            this.startPoseSearchContrastThresholdRadioButton.TabStop = true;
            this.startPoseSearchContrastThresholdRadioButton.UseVisualStyleBackColor = true;
            // 
            // keySearchContrastThresholdNumericUpDown
            // 
            this.keySearchContrastThresholdNumericUpDown.Location = new global::System.Drawing.Point(35, 73);
            this.keySearchContrastThresholdNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.keySearchContrastThresholdNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.keySearchContrastThresholdNumericUpDown.Name = "keySearchContrastThresholdNumericUpDown";
            this.keySearchContrastThresholdNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.keySearchContrastThresholdNumericUpDown.TabIndex = 24;
            this.keySearchContrastThresholdNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // imageSearchContrastThresholdNumericUpDown
            // 
            this.imageSearchContrastThresholdNumericUpDown.Location = new global::System.Drawing.Point(35, 47);
            this.imageSearchContrastThresholdNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.imageSearchContrastThresholdNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.imageSearchContrastThresholdNumericUpDown.Name = "imageSearchContrastThresholdNumericUpDown";
            this.imageSearchContrastThresholdNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.imageSearchContrastThresholdNumericUpDown.TabIndex = 20;
            this.imageSearchContrastThresholdNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // startPoseSearchContrastThresholdNumericUpDown
            // 
            this.startPoseSearchContrastThresholdNumericUpDown.Location = new global::System.Drawing.Point(35, 21);
            this.startPoseSearchContrastThresholdNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.startPoseSearchContrastThresholdNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startPoseSearchContrastThresholdNumericUpDown.Name = "startPoseSearchContrastThresholdNumericUpDown";
            this.startPoseSearchContrastThresholdNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.startPoseSearchContrastThresholdNumericUpDown.TabIndex = 15;
            this.startPoseSearchContrastThresholdNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // contrastThresholdLabel
            // 
            this.contrastThresholdLabel.Location = new global::System.Drawing.Point(32, 2);
            this.contrastThresholdLabel.Name = "contrastThresholdLabel";
            this.contrastThresholdLabel.Size = new global::System.Drawing.Size(111, 16);
            this.contrastThresholdLabel.TabIndex = 16;
            this.contrastThresholdLabel.Text = "Contrast Threshold:";
            this.contrastThresholdLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xyOverlapSetIndividuallyRadioButton
            // 
            this.xyOverlapSetIndividuallyRadioButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.xyOverlapSetIndividuallyRadioButton.AutoSize = true;
            this.xyOverlapSetIndividuallyRadioButton.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.xyOverlapSetIndividuallyRadioButton.Checked = true;
            this.xyOverlapSetIndividuallyRadioButton.Location = new global::System.Drawing.Point(289, 113);
            this.xyOverlapSetIndividuallyRadioButton.Name = "xyOverlapSetIndividuallyRadioButton";
            this.xyOverlapSetIndividuallyRadioButton.Size = new global::System.Drawing.Size(99, 17);
            this.xyOverlapSetIndividuallyRadioButton.TabIndex = 33;
            this.xyOverlapSetIndividuallyRadioButton.TabStop = true;
            this.xyOverlapSetIndividuallyRadioButton.Text = "Set Individually:";
            this.xyOverlapSetIndividuallyRadioButton.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.xyOverlapSetIndividuallyRadioButton.UseVisualStyleBackColor = true;
            // 
            // keySearchXYOverlapRadioButton
            // 
            this.keySearchXYOverlapRadioButton.AutoSize = true;
            this.keySearchXYOverlapRadioButton.Location = new global::System.Drawing.Point(374, 89);
            this.keySearchXYOverlapRadioButton.Name = "keySearchXYOverlapRadioButton";
            this.keySearchXYOverlapRadioButton.Size = new global::System.Drawing.Size(14, 13);
            this.keySearchXYOverlapRadioButton.TabIndex = 31;
            this.keySearchXYOverlapRadioButton.TabStop = true;
            this.keySearchXYOverlapRadioButton.UseVisualStyleBackColor = true;
            // 
            // imageSearchXYOverlapRadioButton
            // 
            this.imageSearchXYOverlapRadioButton.AutoSize = true;
            this.imageSearchXYOverlapRadioButton.Location = new global::System.Drawing.Point(374, 63);
            this.imageSearchXYOverlapRadioButton.Name = "imageSearchXYOverlapRadioButton";
            this.imageSearchXYOverlapRadioButton.Size = new global::System.Drawing.Size(14, 13);
            this.imageSearchXYOverlapRadioButton.TabIndex = 30;
            this.imageSearchXYOverlapRadioButton.TabStop = true;
            this.imageSearchXYOverlapRadioButton.UseVisualStyleBackColor = true;
            // 
            // startPoseSearchXYOverlapRadioButton
            // 
            this.startPoseSearchXYOverlapRadioButton.AutoSize = true;
            this.startPoseSearchXYOverlapRadioButton.Location = new global::System.Drawing.Point(374, 37);
            this.startPoseSearchXYOverlapRadioButton.Name = "startPoseSearchXYOverlapRadioButton";
            this.startPoseSearchXYOverlapRadioButton.Size = new global::System.Drawing.Size(14, 13);
            this.startPoseSearchXYOverlapRadioButton.TabIndex = 29;
            this.startPoseSearchXYOverlapRadioButton.TabStop = true;
            this.startPoseSearchXYOverlapRadioButton.UseVisualStyleBackColor = true;
            // 
            // keySearchXYOverlapNumericUpDown
            // 
            this.keySearchXYOverlapNumericUpDown.DecimalPlaces = 1;
            this.keySearchXYOverlapNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.keySearchXYOverlapNumericUpDown.Location = new global::System.Drawing.Point(312, 87);
            this.keySearchXYOverlapNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.keySearchXYOverlapNumericUpDown.Name = "keySearchXYOverlapNumericUpDown";
            this.keySearchXYOverlapNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.keySearchXYOverlapNumericUpDown.TabIndex = 25;
            this.keySearchXYOverlapNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // keySearchLabel
            // 
            this.keySearchLabel.Location = new global::System.Drawing.Point(6, 87);
            this.keySearchLabel.Name = "keySearchLabel";
            this.keySearchLabel.Size = new global::System.Drawing.Size(111, 16);
            this.keySearchLabel.TabIndex = 23;
            this.keySearchLabel.Text = "Key Search:";
            this.keySearchLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageSearchXYOverlapNumericUpDown
            // 
            this.imageSearchXYOverlapNumericUpDown.DecimalPlaces = 1;
            this.imageSearchXYOverlapNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.imageSearchXYOverlapNumericUpDown.Location = new global::System.Drawing.Point(312, 61);
            this.imageSearchXYOverlapNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.imageSearchXYOverlapNumericUpDown.Name = "imageSearchXYOverlapNumericUpDown";
            this.imageSearchXYOverlapNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.imageSearchXYOverlapNumericUpDown.TabIndex = 22;
            this.imageSearchXYOverlapNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // imageSearchLabel
            // 
            this.imageSearchLabel.Location = new global::System.Drawing.Point(6, 61);
            this.imageSearchLabel.Name = "imageSearchLabel";
            this.imageSearchLabel.Size = new global::System.Drawing.Size(111, 16);
            this.imageSearchLabel.TabIndex = 21;
            this.imageSearchLabel.Text = "Image Search:";
            this.imageSearchLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // startPoseSearchLabel
            // 
            this.startPoseSearchLabel.Location = new global::System.Drawing.Point(6, 34);
            this.startPoseSearchLabel.Name = "startPoseSearchLabel";
            this.startPoseSearchLabel.Size = new global::System.Drawing.Size(111, 16);
            this.startPoseSearchLabel.TabIndex = 19;
            this.startPoseSearchLabel.Text = "Start Pose Search:";
            this.startPoseSearchLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // startPoseSearchXYOverlapNumericUpDown
            // 
            this.startPoseSearchXYOverlapNumericUpDown.DecimalPlaces = 1;
            this.startPoseSearchXYOverlapNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.startPoseSearchXYOverlapNumericUpDown.Location = new global::System.Drawing.Point(312, 35);
            this.startPoseSearchXYOverlapNumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startPoseSearchXYOverlapNumericUpDown.Name = "startPoseSearchXYOverlapNumericUpDown";
            this.startPoseSearchXYOverlapNumericUpDown.Size = new global::System.Drawing.Size(56, 20);
            this.startPoseSearchXYOverlapNumericUpDown.TabIndex = 17;
            this.startPoseSearchXYOverlapNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // xyOverlapLabel
            // 
            this.xyOverlapLabel.Location = new global::System.Drawing.Point(309, 16);
            this.xyOverlapLabel.Name = "xyOverlapLabel";
            this.xyOverlapLabel.Size = new global::System.Drawing.Size(86, 16);
            this.xyOverlapLabel.TabIndex = 18;
            this.xyOverlapLabel.Text = "XY Overlap:";
            this.xyOverlapLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resultsTabPage
            // 
            this.resultsTabPage.Controls.Add(this.characterResultsGroupBox);
            this.resultsTabPage.Controls.Add(this.overallResultsGroupBox);
            this.resultsTabPage.Location = new global::System.Drawing.Point(4, 22);
            this.resultsTabPage.Name = "resultsTabPage";
            this.resultsTabPage.Size = new global::System.Drawing.Size(481, 270);
            this.resultsTabPage.TabIndex = 5;
            this.resultsTabPage.Text = "Results";
            // 
            // characterResultsGroupBox
            // 
            this.characterResultsGroupBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            this.characterResultsGroupBox.Controls.Add(this.characterResultsDataGrid);
            this.characterResultsGroupBox.Location = new global::System.Drawing.Point(11, 64);
            this.characterResultsGroupBox.Name = "characterResultsGroupBox";
            this.characterResultsGroupBox.Size = new global::System.Drawing.Size(462, 128);
            this.characterResultsGroupBox.TabIndex = 1;
            this.characterResultsGroupBox.TabStop = false;
            this.characterResultsGroupBox.Text = "Character Results";
            // 
            // characterResultsDataGrid
            // 
            this.characterResultsDataGrid.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            this.characterResultsDataGrid.CaptionVisible = false;
            this.characterResultsDataGrid.DataMember = "";
            this.characterResultsDataGrid.HeaderForeColor = global::System.Drawing.SystemColors.ControlText;
            this.characterResultsDataGrid.Location = new global::System.Drawing.Point(8, 24);
            this.characterResultsDataGrid.Name = "characterResultsDataGrid";
            this.characterResultsDataGrid.ReadOnly = true;
            this.characterResultsDataGrid.Size = new global::System.Drawing.Size(432, 96);
            this.characterResultsDataGrid.TabIndex = 0;
            // 
            // overallResultsGroupBox
            // 
            this.overallResultsGroupBox.Controls.Add(this.resultsDiagnosticsTextBox);
            this.overallResultsGroupBox.Controls.Add(this.resultsDiagnosticsLabel);
            this.overallResultsGroupBox.Controls.Add(this.resultsScoreTextBox);
            this.overallResultsGroupBox.Controls.Add(this.resultsScoreLabel);
            this.overallResultsGroupBox.Controls.Add(this.resultsStatusTextBox);
            this.overallResultsGroupBox.Controls.Add(this.resultsStatusLabel);
            this.overallResultsGroupBox.Location = new global::System.Drawing.Point(11, 8);
            this.overallResultsGroupBox.Name = "overallResultsGroupBox";
            this.overallResultsGroupBox.Size = new global::System.Drawing.Size(462, 48);
            this.overallResultsGroupBox.TabIndex = 0;
            this.overallResultsGroupBox.TabStop = false;
            this.overallResultsGroupBox.Text = "Overall Results";
            // 
            // resultsDiagnosticsTextBox
            // 
            this.resultsDiagnosticsTextBox.Location = new global::System.Drawing.Point(361, 18);
            this.resultsDiagnosticsTextBox.Name = "resultsDiagnosticsTextBox";
            this.resultsDiagnosticsTextBox.ReadOnly = true;
            this.resultsDiagnosticsTextBox.Size = new global::System.Drawing.Size(96, 20);
            this.resultsDiagnosticsTextBox.TabIndex = 5;
            // 
            // resultsDiagnosticsLabel
            // 
            this.resultsDiagnosticsLabel.Location = new global::System.Drawing.Point(266, 20);
            this.resultsDiagnosticsLabel.Name = "resultsDiagnosticsLabel";
            this.resultsDiagnosticsLabel.Size = new global::System.Drawing.Size(92, 18);
            this.resultsDiagnosticsLabel.TabIndex = 4;
            this.resultsDiagnosticsLabel.Text = "Diagnostics:";
            // 
            // resultsScoreTextBox
            // 
            this.resultsScoreTextBox.Location = new global::System.Drawing.Point(195, 18);
            this.resultsScoreTextBox.Name = "resultsScoreTextBox";
            this.resultsScoreTextBox.ReadOnly = true;
            this.resultsScoreTextBox.Size = new global::System.Drawing.Size(64, 20);
            this.resultsScoreTextBox.TabIndex = 3;
            // 
            // resultsScoreLabel
            // 
            this.resultsScoreLabel.Location = new global::System.Drawing.Point(129, 20);
            this.resultsScoreLabel.Name = "resultsScoreLabel";
            this.resultsScoreLabel.Size = new global::System.Drawing.Size(62, 16);
            this.resultsScoreLabel.TabIndex = 2;
            this.resultsScoreLabel.Text = "Score:";
            // 
            // resultsStatusTextBox
            // 
            this.resultsStatusTextBox.Location = new global::System.Drawing.Point(60, 18);
            this.resultsStatusTextBox.Name = "resultsStatusTextBox";
            this.resultsStatusTextBox.ReadOnly = true;
            this.resultsStatusTextBox.Size = new global::System.Drawing.Size(64, 20);
            this.resultsStatusTextBox.TabIndex = 1;
            // 
            // resultsStatusLabel
            // 
            this.resultsStatusLabel.Location = new global::System.Drawing.Point(3, 20);
            this.resultsStatusLabel.Name = "resultsStatusLabel";
            this.resultsStatusLabel.Size = new global::System.Drawing.Size(54, 16);
            this.resultsStatusLabel.TabIndex = 0;
            this.resultsStatusLabel.Text = "Status:";
            // 
            // browseButton
            // 
            this.browseButton.Location = new global::System.Drawing.Point(367, 16);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new global::System.Drawing.Size(84, 24);
            this.browseButton.TabIndex = 3;
            this.browseButton.Text = "Browse";
            // 
            // selectedFontFileTextBox
            // 
            this.selectedFontFileTextBox.Location = new global::System.Drawing.Point(8, 18);
            this.selectedFontFileTextBox.Name = "selectedFontFileTextBox";
            this.selectedFontFileTextBox.ReadOnly = true;
            this.selectedFontFileTextBox.Size = new global::System.Drawing.Size(352, 20);
            this.selectedFontFileTextBox.TabIndex = 5;
            // 
            // characterCheckedListBox
            // 
            this.characterCheckedListBox.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.characterCheckedListBox.Location = new global::System.Drawing.Point(116, 21);
            this.characterCheckedListBox.Name = "characterCheckedListBox";
            this.characterCheckedListBox.ScrollAlwaysVisible = true;
            this.characterCheckedListBox.Size = new global::System.Drawing.Size(96, 124);
            this.characterCheckedListBox.TabIndex = 9;
            // 
            // characterDisplay
            // 
            this.characterDisplay.Location = new global::System.Drawing.Point(8, 56);
            this.characterDisplay.MouseWheelMode = global::Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom1;
            this.characterDisplay.MouseWheelSensitivity = 1;
            this.characterDisplay.Name = "characterDisplay";
            this.characterDisplay.OcxState = ((global::System.Windows.Forms.AxHost.State)(resources.GetObject("characterDisplay.OcxState")));
            this.characterDisplay.Size = new global::System.Drawing.Size(96, 104);
            this.characterDisplay.TabIndex = 10;
            // 
            // clearButton
            // 
            this.clearButton.Location = new global::System.Drawing.Point(8, 24);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new global::System.Drawing.Size(96, 24);
            this.clearButton.TabIndex = 11;
            this.clearButton.Text = "Clear";
            // 
            // upperButton
            // 
            this.upperButton.Location = new global::System.Drawing.Point(218, 24);
            this.upperButton.Name = "upperButton";
            this.upperButton.Size = new global::System.Drawing.Size(74, 24);
            this.upperButton.TabIndex = 12;
            this.upperButton.Text = "Upper";
            // 
            // lowerButton
            // 
            this.lowerButton.Location = new global::System.Drawing.Point(218, 61);
            this.lowerButton.Name = "lowerButton";
            this.lowerButton.Size = new global::System.Drawing.Size(74, 24);
            this.lowerButton.TabIndex = 13;
            this.lowerButton.Text = "Lower";
            // 
            // numbersButton
            // 
            this.numbersButton.Location = new global::System.Drawing.Point(218, 98);
            this.numbersButton.Name = "numbersButton";
            this.numbersButton.Size = new global::System.Drawing.Size(74, 24);
            this.numbersButton.TabIndex = 14;
            this.numbersButton.Text = "Numbers";
            // 
            // allButton
            // 
            this.allButton.Location = new global::System.Drawing.Point(218, 135);
            this.allButton.Name = "allButton";
            this.allButton.Size = new global::System.Drawing.Size(74, 24);
            this.allButton.TabIndex = 15;
            this.allButton.Text = "All";
            // 
            // polarityGroupBox
            // 
            this.polarityGroupBox.Controls.Add(this.lightOnDarkRadioButton);
            this.polarityGroupBox.Controls.Add(this.darkOnLightRadioButton);
            this.polarityGroupBox.Location = new global::System.Drawing.Point(312, 120);
            this.polarityGroupBox.Name = "polarityGroupBox";
            this.polarityGroupBox.Size = new global::System.Drawing.Size(164, 96);
            this.polarityGroupBox.TabIndex = 16;
            this.polarityGroupBox.TabStop = false;
            this.polarityGroupBox.Text = "Polarity";
            // 
            // lightOnDarkRadioButton
            // 
            this.lightOnDarkRadioButton.AutoSize = true;
            this.lightOnDarkRadioButton.Location = new global::System.Drawing.Point(4, 60);
            this.lightOnDarkRadioButton.MaximumSize = new global::System.Drawing.Size(158, 25);
            this.lightOnDarkRadioButton.Name = "lightOnDarkRadioButton";
            this.lightOnDarkRadioButton.Size = new global::System.Drawing.Size(91, 17);
            this.lightOnDarkRadioButton.TabIndex = 1;
            this.lightOnDarkRadioButton.Text = "Light On Dark";
            // 
            // darkOnLightRadioButton
            // 
            this.darkOnLightRadioButton.AutoSize = true;
            this.darkOnLightRadioButton.Checked = true;
            this.darkOnLightRadioButton.Location = new global::System.Drawing.Point(4, 28);
            this.darkOnLightRadioButton.MaximumSize = new global::System.Drawing.Size(158, 25);
            this.darkOnLightRadioButton.Name = "darkOnLightRadioButton";
            this.darkOnLightRadioButton.Size = new global::System.Drawing.Size(91, 17);
            this.darkOnLightRadioButton.TabIndex = 0;
            this.darkOnLightRadioButton.TabStop = true;
            this.darkOnLightRadioButton.Text = "Dark On Light";
            // 
            // selectedFontFileGroupBox
            // 
            this.selectedFontFileGroupBox.Controls.Add(this.selectedFontFileTextBox);
            this.selectedFontFileGroupBox.Controls.Add(this.browseButton);
            this.selectedFontFileGroupBox.Location = new global::System.Drawing.Point(9, 8);
            this.selectedFontFileGroupBox.Name = "selectedFontFileGroupBox";
            this.selectedFontFileGroupBox.Size = new global::System.Drawing.Size(463, 48);
            this.selectedFontFileGroupBox.TabIndex = 17;
            this.selectedFontFileGroupBox.TabStop = false;
            this.selectedFontFileGroupBox.Text = "Selected Font File";
            // 
            // selectedFontGroupBox
            // 
            this.selectedFontGroupBox.Controls.Add(this.selectedFontComboBox);
            this.selectedFontGroupBox.Location = new global::System.Drawing.Point(9, 64);
            this.selectedFontGroupBox.Name = "selectedFontGroupBox";
            this.selectedFontGroupBox.Size = new global::System.Drawing.Size(463, 48);
            this.selectedFontGroupBox.TabIndex = 18;
            this.selectedFontGroupBox.TabStop = false;
            this.selectedFontGroupBox.Text = "Selected Font";
            // 
            // selectedFontComboBox
            // 
            this.selectedFontComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectedFontComboBox.Location = new global::System.Drawing.Point(8, 16);
            this.selectedFontComboBox.Name = "selectedFontComboBox";
            this.selectedFontComboBox.Size = new global::System.Drawing.Size(432, 21);
            this.selectedFontComboBox.TabIndex = 0;
            // 
            // selectedAlphabetGroupBox
            // 
            this.selectedAlphabetGroupBox.Controls.Add(this.upperButton);
            this.selectedAlphabetGroupBox.Controls.Add(this.lowerButton);
            this.selectedAlphabetGroupBox.Controls.Add(this.numbersButton);
            this.selectedAlphabetGroupBox.Controls.Add(this.characterCheckedListBox);
            this.selectedAlphabetGroupBox.Controls.Add(this.allButton);
            this.selectedAlphabetGroupBox.Controls.Add(this.characterDisplay);
            this.selectedAlphabetGroupBox.Controls.Add(this.clearButton);
            this.selectedAlphabetGroupBox.Location = new global::System.Drawing.Point(9, 120);
            this.selectedAlphabetGroupBox.Name = "selectedAlphabetGroupBox";
            this.selectedAlphabetGroupBox.Size = new global::System.Drawing.Size(296, 168);
            this.selectedAlphabetGroupBox.TabIndex = 19;
            this.selectedAlphabetGroupBox.TabStop = false;
            this.selectedAlphabetGroupBox.Text = "Selected Alphabet";
            // 
            // fontTrainButton
            // 
            this.fontTrainButton.AutoSize = true;
            this.fontTrainButton.Location = new global::System.Drawing.Point(316, 255);
            this.fontTrainButton.Name = "fontTrainButton";
            this.fontTrainButton.Size = new global::System.Drawing.Size(98, 24);
            this.fontTrainButton.TabIndex = 20;
            this.fontTrainButton.Text = "Train";
            // 
            // fontTuneAfterTrainCheckbox
            // 
            this.fontTuneAfterTrainCheckbox.AutoSize = true;
            this.fontTuneAfterTrainCheckbox.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.fontTuneAfterTrainCheckbox.Location = new global::System.Drawing.Point(306, 230);
            this.fontTuneAfterTrainCheckbox.Name = "fontTuneAfterTrainCheckbox";
            this.fontTuneAfterTrainCheckbox.Size = new global::System.Drawing.Size(103, 17);
            this.fontTuneAfterTrainCheckbox.TabIndex = 21;
            this.fontTuneAfterTrainCheckbox.Text = "Tune After Train";
            this.fontTuneAfterTrainCheckbox.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // wildcardsTabPage
            // 
            this.wildcardsTabPage.Controls.Add(this.wildcardsActionGroupBox);
            this.wildcardsTabPage.Controls.Add(this.wildcardsTuneAfterTrainCheckBox);
            this.wildcardsTabPage.Controls.Add(this.wildcardsTrainButton);
            this.wildcardsTabPage.Controls.Add(this.availableCharactersGroupBox);
            this.wildcardsTabPage.Controls.Add(this.selectedPositionGroupBox);
            this.wildcardsTabPage.Controls.Add(this.positionSelectionGroupBox);
            this.wildcardsTabPage.Location = new global::System.Drawing.Point(4, 22);
            this.wildcardsTabPage.Name = "wildcardsTabPage";
            this.wildcardsTabPage.Size = new global::System.Drawing.Size(481, 270);
            this.wildcardsTabPage.TabIndex = 6;
            this.wildcardsTabPage.Text = "Wildcards";
            // 
            // wildcardsActionGroupBox
            // 
            this.wildcardsActionGroupBox.Controls.Add(this.verificationTypeGroupBox);
            this.wildcardsActionGroupBox.Controls.Add(this.selectedKeysGroupBox);
            this.wildcardsActionGroupBox.Controls.Add(this.wildcardsAllPositionsRadioButton);
            this.wildcardsActionGroupBox.Controls.Add(this.wildcardsSelectedPositionRadioButton);
            this.wildcardsActionGroupBox.Location = new global::System.Drawing.Point(332, 6);
            this.wildcardsActionGroupBox.Name = "wildcardsActionGroupBox";
            this.wildcardsActionGroupBox.Size = new global::System.Drawing.Size(140, 286);
            this.wildcardsActionGroupBox.TabIndex = 24;
            this.wildcardsActionGroupBox.TabStop = false;
            this.wildcardsActionGroupBox.Text = "Actions";
            // 
            // verificationTypeGroupBox
            // 
            this.verificationTypeGroupBox.Controls.Add(this.verificationTypeAlwaysButton);
            this.verificationTypeGroupBox.Controls.Add(this.verificationTypeNormalButton);
            this.verificationTypeGroupBox.Location = new global::System.Drawing.Point(6, 178);
            this.verificationTypeGroupBox.Name = "verificationTypeGroupBox";
            this.verificationTypeGroupBox.Size = new global::System.Drawing.Size(128, 100);
            this.verificationTypeGroupBox.TabIndex = 3;
            this.verificationTypeGroupBox.TabStop = false;
            this.verificationTypeGroupBox.Text = "Verification";
            // 
            // verificationTypeAlwaysButton
            // 
            this.verificationTypeAlwaysButton.Location = new global::System.Drawing.Point(10, 60);
            this.verificationTypeAlwaysButton.Name = "verificationTypeAlwaysButton";
            this.verificationTypeAlwaysButton.Size = new global::System.Drawing.Size(107, 22);
            this.verificationTypeAlwaysButton.TabIndex = 14;
            this.verificationTypeAlwaysButton.Text = "Always";
            this.verificationTypeAlwaysButton.UseVisualStyleBackColor = true;
            // 
            // verificationTypeNormalButton
            // 
            this.verificationTypeNormalButton.Location = new global::System.Drawing.Point(10, 24);
            this.verificationTypeNormalButton.Name = "verificationTypeNormalButton";
            this.verificationTypeNormalButton.Size = new global::System.Drawing.Size(107, 22);
            this.verificationTypeNormalButton.TabIndex = 13;
            this.verificationTypeNormalButton.Text = "Normal";
            this.verificationTypeNormalButton.UseVisualStyleBackColor = true;
            // 
            // selectedKeysGroupBox
            // 
            this.selectedKeysGroupBox.Controls.Add(this.selectedKeysDeleteButton);
            this.selectedKeysGroupBox.Controls.Add(this.selectedKeysAddButton);
            this.selectedKeysGroupBox.Location = new global::System.Drawing.Point(6, 70);
            this.selectedKeysGroupBox.Name = "selectedKeysGroupBox";
            this.selectedKeysGroupBox.Size = new global::System.Drawing.Size(128, 100);
            this.selectedKeysGroupBox.TabIndex = 2;
            this.selectedKeysGroupBox.TabStop = false;
            this.selectedKeysGroupBox.Text = "Selected Keys";
            // 
            // selectedKeysDeleteButton
            // 
            this.selectedKeysDeleteButton.Location = new global::System.Drawing.Point(10, 60);
            this.selectedKeysDeleteButton.Name = "selectedKeysDeleteButton";
            this.selectedKeysDeleteButton.Size = new global::System.Drawing.Size(107, 22);
            this.selectedKeysDeleteButton.TabIndex = 13;
            this.selectedKeysDeleteButton.Text = "Delete";
            this.selectedKeysDeleteButton.UseVisualStyleBackColor = true;
            // 
            // selectedKeysAddButton
            // 
            this.selectedKeysAddButton.Location = new global::System.Drawing.Point(10, 24);
            this.selectedKeysAddButton.Name = "selectedKeysAddButton";
            this.selectedKeysAddButton.Size = new global::System.Drawing.Size(107, 22);
            this.selectedKeysAddButton.TabIndex = 12;
            this.selectedKeysAddButton.Text = "Add";
            this.selectedKeysAddButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsAllPositionsRadioButton
            // 
            this.wildcardsAllPositionsRadioButton.AutoSize = true;
            this.wildcardsAllPositionsRadioButton.Location = new global::System.Drawing.Point(12, 42);
            this.wildcardsAllPositionsRadioButton.Name = "wildcardsAllPositionsRadioButton";
            this.wildcardsAllPositionsRadioButton.Size = new global::System.Drawing.Size(81, 17);
            this.wildcardsAllPositionsRadioButton.TabIndex = 1;
            this.wildcardsAllPositionsRadioButton.Text = "All Positions";
            this.wildcardsAllPositionsRadioButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsSelectedPositionRadioButton
            // 
            this.wildcardsSelectedPositionRadioButton.AutoSize = true;
            this.wildcardsSelectedPositionRadioButton.Checked = true;
            this.wildcardsSelectedPositionRadioButton.Location = new global::System.Drawing.Point(12, 24);
            this.wildcardsSelectedPositionRadioButton.Name = "wildcardsSelectedPositionRadioButton";
            this.wildcardsSelectedPositionRadioButton.Size = new global::System.Drawing.Size(107, 17);
            this.wildcardsSelectedPositionRadioButton.TabIndex = 0;
            this.wildcardsSelectedPositionRadioButton.TabStop = true;
            this.wildcardsSelectedPositionRadioButton.Text = "Selected Position";
            this.wildcardsSelectedPositionRadioButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsTuneAfterTrainCheckBox
            // 
            this.wildcardsTuneAfterTrainCheckBox.AutoSize = true;
            this.wildcardsTuneAfterTrainCheckBox.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.wildcardsTuneAfterTrainCheckBox.Location = new global::System.Drawing.Point(148, 250);
            this.wildcardsTuneAfterTrainCheckBox.Name = "wildcardsTuneAfterTrainCheckBox";
            this.wildcardsTuneAfterTrainCheckBox.Size = new global::System.Drawing.Size(103, 17);
            this.wildcardsTuneAfterTrainCheckBox.TabIndex = 22;
            this.wildcardsTuneAfterTrainCheckBox.Text = "Tune After Train";
            // 
            // wildcardsTrainButton
            // 
            this.wildcardsTrainButton.AutoSize = true;
            this.wildcardsTrainButton.Location = new global::System.Drawing.Point(148, 271);
            this.wildcardsTrainButton.Name = "wildcardsTrainButton";
            this.wildcardsTrainButton.Size = new global::System.Drawing.Size(108, 24);
            this.wildcardsTrainButton.TabIndex = 21;
            this.wildcardsTrainButton.Text = "Train";
            // 
            // availableCharactersGroupBox
            // 
            this.availableCharactersGroupBox.Controls.Add(this.wildcardsClearButton);
            this.availableCharactersGroupBox.Controls.Add(this.wildcardsAllButton);
            this.availableCharactersGroupBox.Controls.Add(this.wildcardsNumbersButton);
            this.availableCharactersGroupBox.Controls.Add(this.wildcardsLowerButton);
            this.availableCharactersGroupBox.Controls.Add(this.wildcardsUpperButton);
            this.availableCharactersGroupBox.Controls.Add(this.wildcardsCheckedListBox);
            this.availableCharactersGroupBox.Location = new global::System.Drawing.Point(138, 70);
            this.availableCharactersGroupBox.Name = "availableCharactersGroupBox";
            this.availableCharactersGroupBox.Size = new global::System.Drawing.Size(185, 174);
            this.availableCharactersGroupBox.TabIndex = 2;
            this.availableCharactersGroupBox.TabStop = false;
            this.availableCharactersGroupBox.Text = "Key Selection";
            // 
            // wildcardsClearButton
            // 
            this.wildcardsClearButton.Location = new global::System.Drawing.Point(112, 142);
            this.wildcardsClearButton.Name = "wildcardsClearButton";
            this.wildcardsClearButton.Size = new global::System.Drawing.Size(66, 22);
            this.wildcardsClearButton.TabIndex = 15;
            this.wildcardsClearButton.Text = "Clear";
            this.wildcardsClearButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsAllButton
            // 
            this.wildcardsAllButton.Location = new global::System.Drawing.Point(112, 111);
            this.wildcardsAllButton.Name = "wildcardsAllButton";
            this.wildcardsAllButton.Size = new global::System.Drawing.Size(66, 22);
            this.wildcardsAllButton.TabIndex = 14;
            this.wildcardsAllButton.Text = "All";
            this.wildcardsAllButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsNumbersButton
            // 
            this.wildcardsNumbersButton.Location = new global::System.Drawing.Point(112, 80);
            this.wildcardsNumbersButton.Name = "wildcardsNumbersButton";
            this.wildcardsNumbersButton.Size = new global::System.Drawing.Size(66, 22);
            this.wildcardsNumbersButton.TabIndex = 13;
            this.wildcardsNumbersButton.Text = "Numbers";
            this.wildcardsNumbersButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsLowerButton
            // 
            this.wildcardsLowerButton.Location = new global::System.Drawing.Point(113, 49);
            this.wildcardsLowerButton.Name = "wildcardsLowerButton";
            this.wildcardsLowerButton.Size = new global::System.Drawing.Size(66, 22);
            this.wildcardsLowerButton.TabIndex = 12;
            this.wildcardsLowerButton.Text = "Lower";
            this.wildcardsLowerButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsUpperButton
            // 
            this.wildcardsUpperButton.Location = new global::System.Drawing.Point(112, 18);
            this.wildcardsUpperButton.Name = "wildcardsUpperButton";
            this.wildcardsUpperButton.Size = new global::System.Drawing.Size(66, 22);
            this.wildcardsUpperButton.TabIndex = 11;
            this.wildcardsUpperButton.Text = "Upper";
            this.wildcardsUpperButton.UseVisualStyleBackColor = true;
            // 
            // wildcardsCheckedListBox
            // 
            this.wildcardsCheckedListBox.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wildcardsCheckedListBox.Location = new global::System.Drawing.Point(8, 18);
            this.wildcardsCheckedListBox.Name = "wildcardsCheckedListBox";
            this.wildcardsCheckedListBox.ScrollAlwaysVisible = true;
            this.wildcardsCheckedListBox.Size = new global::System.Drawing.Size(96, 148);
            this.wildcardsCheckedListBox.TabIndex = 10;
            // 
            // selectedPositionGroupBox
            // 
            this.selectedPositionGroupBox.Controls.Add(this.verifyLabel);
            this.selectedPositionGroupBox.Controls.Add(this.wildcardsPositionVerifyTextBox);
            this.selectedPositionGroupBox.Controls.Add(this.keysetListBox);
            this.selectedPositionGroupBox.Location = new global::System.Drawing.Point(3, 70);
            this.selectedPositionGroupBox.Name = "selectedPositionGroupBox";
            this.selectedPositionGroupBox.Size = new global::System.Drawing.Size(129, 222);
            this.selectedPositionGroupBox.TabIndex = 1;
            this.selectedPositionGroupBox.TabStop = false;
            this.selectedPositionGroupBox.Text = "Selected Position";
            // 
            // verifyLabel
            // 
            this.verifyLabel.AutoSize = true;
            this.verifyLabel.Location = new global::System.Drawing.Point(4, 185);
            this.verifyLabel.Name = "verifyLabel";
            this.verifyLabel.Size = new global::System.Drawing.Size(36, 13);
            this.verifyLabel.TabIndex = 3;
            this.verifyLabel.Text = "Verify:";
            // 
            // wildcardsPositionVerifyTextBox
            // 
            this.wildcardsPositionVerifyTextBox.Location = new global::System.Drawing.Point(70, 182);
            this.wildcardsPositionVerifyTextBox.Name = "wildcardsPositionVerifyTextBox";
            this.wildcardsPositionVerifyTextBox.ReadOnly = true;
            this.wildcardsPositionVerifyTextBox.Size = new global::System.Drawing.Size(53, 20);
            this.wildcardsPositionVerifyTextBox.TabIndex = 2;
            this.wildcardsPositionVerifyTextBox.Text = "Normal";
            // 
            // keysetListBox
            // 
            this.keysetListBox.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keysetListBox.ItemHeight = 21;
            this.keysetListBox.Location = new global::System.Drawing.Point(6, 18);
            this.keysetListBox.Name = "keysetListBox";
            this.keysetListBox.ScrollAlwaysVisible = true;
            this.keysetListBox.SelectionMode = global::System.Windows.Forms.SelectionMode.None;
            this.keysetListBox.Size = new global::System.Drawing.Size(117, 151);
            this.keysetListBox.TabIndex = 0;
            // 
            // positionSelectionGroupBox
            // 
            this.positionSelectionGroupBox.Controls.Add(this.positionEndButton);
            this.positionSelectionGroupBox.Controls.Add(this.positionNextButton);
            this.positionSelectionGroupBox.Controls.Add(this.positionPreviousButton);
            this.positionSelectionGroupBox.Controls.Add(this.positionStartButton);
            this.positionSelectionGroupBox.Controls.Add(this.positionCenterTextBox);
            this.positionSelectionGroupBox.Controls.Add(this.positionRightTextBox);
            this.positionSelectionGroupBox.Controls.Add(this.positionLeftTextBox);
            this.positionSelectionGroupBox.Location = new global::System.Drawing.Point(3, 6);
            this.positionSelectionGroupBox.Name = "positionSelectionGroupBox";
            this.positionSelectionGroupBox.Size = new global::System.Drawing.Size(320, 60);
            this.positionSelectionGroupBox.TabIndex = 0;
            this.positionSelectionGroupBox.TabStop = false;
            this.positionSelectionGroupBox.Text = "Position Selection";
            // 
            // positionEndButton
            // 
            this.positionEndButton.Image = ((global::System.Drawing.Image)(resources.GetObject("positionEndButton.Image")));
            this.positionEndButton.Location = new global::System.Drawing.Point(200, 38);
            this.positionEndButton.Name = "positionEndButton";
            this.positionEndButton.Size = new global::System.Drawing.Size(40, 18);
            this.positionEndButton.TabIndex = 6;
            this.positionEndButton.UseVisualStyleBackColor = true;
            // 
            // positionNextButton
            // 
            this.positionNextButton.Image = ((global::System.Drawing.Image)(resources.GetObject("positionNextButton.Image")));
            this.positionNextButton.Location = new global::System.Drawing.Point(158, 38);
            this.positionNextButton.Name = "positionNextButton";
            this.positionNextButton.Size = new global::System.Drawing.Size(40, 18);
            this.positionNextButton.TabIndex = 5;
            this.positionNextButton.UseVisualStyleBackColor = true;
            // 
            // positionPreviousButton
            // 
            this.positionPreviousButton.Image = ((global::System.Drawing.Image)(resources.GetObject("positionPreviousButton.Image")));
            this.positionPreviousButton.Location = new global::System.Drawing.Point(116, 38);
            this.positionPreviousButton.Name = "positionPreviousButton";
            this.positionPreviousButton.Size = new global::System.Drawing.Size(40, 18);
            this.positionPreviousButton.TabIndex = 4;
            this.positionPreviousButton.UseVisualStyleBackColor = true;
            // 
            // positionStartButton
            // 
            this.positionStartButton.Image = ((global::System.Drawing.Image)(resources.GetObject("positionStartButton.Image")));
            this.positionStartButton.Location = new global::System.Drawing.Point(74, 38);
            this.positionStartButton.Name = "positionStartButton";
            this.positionStartButton.Size = new global::System.Drawing.Size(40, 18);
            this.positionStartButton.TabIndex = 3;
            this.positionStartButton.UseVisualStyleBackColor = true;
            // 
            // positionCenterTextBox
            // 
            this.positionCenterTextBox.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.positionCenterTextBox.Location = new global::System.Drawing.Point(146, 15);
            this.positionCenterTextBox.Name = "positionCenterTextBox";
            this.positionCenterTextBox.ReadOnly = true;
            this.positionCenterTextBox.Size = new global::System.Drawing.Size(20, 20);
            this.positionCenterTextBox.TabIndex = 2;
            this.positionCenterTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // positionRightTextBox
            // 
            this.positionRightTextBox.Location = new global::System.Drawing.Point(169, 15);
            this.positionRightTextBox.Name = "positionRightTextBox";
            this.positionRightTextBox.ReadOnly = true;
            this.positionRightTextBox.Size = new global::System.Drawing.Size(132, 20);
            this.positionRightTextBox.TabIndex = 1;
            // 
            // positionLeftTextBox
            // 
            this.positionLeftTextBox.Location = new global::System.Drawing.Point(11, 15);
            this.positionLeftTextBox.Name = "positionLeftTextBox";
            this.positionLeftTextBox.ReadOnly = true;
            this.positionLeftTextBox.Size = new global::System.Drawing.Size(132, 20);
            this.positionLeftTextBox.TabIndex = 0;
            this.positionLeftTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CogOCVMaxEdit
            // 
            this.MinimumSize = new global::System.Drawing.Size(490, 376);
            this.Name = "CogOCVMaxEdit";
            this.Size = new global::System.Drawing.Size(792, 376);
            this.tabControl1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.panelForTabControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
            this.textTabPage.ResumeLayout(false);
            this.textTabPage.PerformLayout();
            this.noiseLevelGroupBox.ResumeLayout(false);
            this.registrationModeGroupBox.ResumeLayout(false);
            this.renderingParametersGroupBox.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.spotSizeScaleNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addedStrokeWidthNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spotSpacingScaleYNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spotSpacingScaleXNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addedCharacterSpacingXNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addedCharacterSpacingYNumericUpDown)).EndInit();
            this.stringAndPositionGroupBox.ResumeLayout(false);
            this.stringAndPositionGroupBox.PerformLayout();
            this.imageParamsTabPage.ResumeLayout(false);
            this.imageParamsTabPage.PerformLayout();
            this.additionSearchParamsGroupBox.ResumeLayout(false);
            this.additionSearchParamsGroupBox.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.shearMaxNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleYMaxNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleXMaxNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.uniformScaleMaxNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.angleMaxNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.shearMinNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleYMinNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.scaleXMinNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.uniformScaleMinNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.angleMinNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageShearNominalNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageScaleYNominalNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageScaleXNominalNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageScaleUniformNominalNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageAngleNominalNumericUpDown)).EndInit();
            this.searchModeGroupBox.ResumeLayout(false);
            this.searchModeGroupBox.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageShiftYNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageShiftXNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageAcceptThresholdNumericUpDown)).EndInit();
            this.characterParamsTabPage.ResumeLayout(false);
            this.confusionGroupBox.ResumeLayout(false);
            this.confusionGroupBox.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.confusionDataGrid)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.confidenceThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.confusionThresholdNumericUpDown)).EndInit();
            this.characterSearchParamsGroupBox.ResumeLayout(false);
            this.characterSearchParamsGroupBox.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterAcceptThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterShiftYNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterShiftXNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterShearNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterScaleYNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterScaleXNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterScaleUniformNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterAngleNumericUpDown)).EndInit();
            this.advancedParamsTabPage.ResumeLayout(false);
            this.advancedParamsTabPage.PerformLayout();
            this.advancedRightGroupBox.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.earlyFailThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.earlyAcceptThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            this.advancedLeftGroupBox.ResumeLayout(false);
            this.advancedLeftGroupBox.PerformLayout();
            this.contrastThresholdPanel.ResumeLayout(false);
            this.contrastThresholdPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.keySearchContrastThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageSearchContrastThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.startPoseSearchContrastThresholdNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.keySearchXYOverlapNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageSearchXYOverlapNumericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.startPoseSearchXYOverlapNumericUpDown)).EndInit();
            this.resultsTabPage.ResumeLayout(false);
            this.characterResultsGroupBox.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.characterResultsDataGrid)).EndInit();
            this.overallResultsGroupBox.ResumeLayout(false);
            this.overallResultsGroupBox.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.characterDisplay)).EndInit();
            this.polarityGroupBox.ResumeLayout(false);
            this.polarityGroupBox.PerformLayout();
            this.selectedFontFileGroupBox.ResumeLayout(false);
            this.selectedFontFileGroupBox.PerformLayout();
            this.selectedFontGroupBox.ResumeLayout(false);
            this.selectedAlphabetGroupBox.ResumeLayout(false);
            this.wildcardsTabPage.ResumeLayout(false);
            this.wildcardsTabPage.PerformLayout();
            this.wildcardsActionGroupBox.ResumeLayout(false);
            this.wildcardsActionGroupBox.PerformLayout();
            this.verificationTypeGroupBox.ResumeLayout(false);
            this.selectedKeysGroupBox.ResumeLayout(false);
            this.availableCharactersGroupBox.ResumeLayout(false);
            this.selectedPositionGroupBox.ResumeLayout(false);
            this.selectedPositionGroupBox.PerformLayout();
            this.positionSelectionGroupBox.ResumeLayout(false);
            this.positionSelectionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
#pragma warning restore format
