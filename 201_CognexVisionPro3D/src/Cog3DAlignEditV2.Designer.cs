namespace Cognex.VisionPro3D
{
    public partial class Cog3DAlignEditV2
    {

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent ()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DAlignEditV2));
			this.tpgTrainRegion = new System.Windows.Forms.TabPage();
			this.btnCenterOrigin = new System.Windows.Forms.Button();
			this.btnTrain2 = new System.Windows.Forms.Button();
			this.ctlTrainRegion = new Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignRegionEditV2();
			this.tpgResults = new System.Windows.Forms.TabPage();
			this.lblResultOpacity = new System.Windows.Forms.Label();
			this.numResultOpacity = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.radResultDisplayVertices = new System.Windows.Forms.RadioButton();
			this.radResultDisplaySurface = new System.Windows.Forms.RadioButton();
			this.chkResultShowTrainedModel = new System.Windows.Forms.CheckBox();
			this.chkResultShowBoundingBox = new System.Windows.Forms.CheckBox();
			this.chkResultShowPose = new System.Windows.Forms.CheckBox();
			this.btnResultsFloatingDisplay = new System.Windows.Forms.Button();
			this.ctlResultsLocal = new Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignResultsEditV2();
			this.tpgRunParams = new System.Windows.Forms.TabPage();
			this.chkSaveTrainedVisionDataInResults = new System.Windows.Forms.CheckBox();
			this.cboLocationConstraintMode = new System.Windows.Forms.ComboBox();
			this.lblLocationConstraintMode = new System.Windows.Forms.Label();
			this.numPELVILIAOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblPELVILIAOverlap = new System.Windows.Forms.Label();
			this.cboZoneAngleDecomposition = new System.Windows.Forms.ComboBox();
			this.lblZoneAngleDecomposition = new System.Windows.Forms.Label();
			this.pnlZoneAngleParams = new System.Windows.Forms.Panel();
			this.btnZoneAngleDegRad = new System.Windows.Forms.Button();
			this.numZoneAngleThirdOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleThirdHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleSecondOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleSecondHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleThirdLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleSecondLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblZoneAngle = new System.Windows.Forms.Label();
			this.numZoneAngleFirstOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleFirstHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numZoneAngleFirstLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.pnlZoneAngleLowHighOverlap = new System.Windows.Forms.Panel();
			this.lblZoneAngleOverlap = new System.Windows.Forms.Label();
			this.lblZoneAngleHigh = new System.Windows.Forms.Label();
			this.lblZoneAngleLow = new System.Windows.Forms.Label();
			this.pnlZoneAngleNames = new System.Windows.Forms.Panel();
			this.lblZoneAngleThird = new System.Windows.Forms.Label();
			this.lblZoneAngleSecond = new System.Windows.Forms.Label();
			this.lblZoneAngleFirst = new System.Windows.Forms.Label();
			this.lblMilliseconds = new System.Windows.Forms.Label();
			this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
			this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numClutterMultiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblClutterMultiplier = new System.Windows.Forms.Label();
			this.numAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblAcceptThreshold = new System.Windows.Forms.Label();
			this.lblNumberToFind = new System.Windows.Forms.Label();
			this.numNumberToFind = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.tpgSearchRegion = new System.Windows.Forms.TabPage();
			this.ctlSearchRegion = new Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignRegionEditV2();
			this.cboTrainAlgorithm = new System.Windows.Forms.ComboBox();
			this.lblTrainAlgorithm = new System.Windows.Forms.Label();
			this.numSubsamplingCubeSize = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSubsamplingCubeSize = new System.Windows.Forms.Label();
			this.chkTrainTimeoutEnabled = new System.Windows.Forms.CheckBox();
			this.numTrainTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblTrainMilliseconds = new System.Windows.Forms.Label();
			this.btnTrain = new System.Windows.Forms.Button();
			this.btnGrabTrainVisionData = new System.Windows.Forms.Button();
			this.chkSubsamplingCubeSizeAutoSelect = new System.Windows.Forms.CheckBox();
			this.pnlPattern = new System.Windows.Forms.Panel();
			this.lblPattern = new System.Windows.Forms.Label();
			this.btnLoadPattern = new System.Windows.Forms.Button();
			this.btnSavePattern = new System.Windows.Forms.Button();
			this.tpgOrigin = new System.Windows.Forms.TabPage();
			this.ctlOrigin = new Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignPatternOriginEditV2();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.chkShowInputVisionDataByReference = new System.Windows.Forms.CheckBox();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.tpgTrainRegion.SuspendLayout();
			this.tpgResults.SuspendLayout();
			this.tpgRunParams.SuspendLayout();
			this.pnlZoneAngleParams.SuspendLayout();
			this.pnlZoneAngleLowHighOverlap.SuspendLayout();
			this.pnlZoneAngleNames.SuspendLayout();
			this.tpgSearchRegion.SuspendLayout();
			this.tpgOrigin.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// sbrStatus
			//
			this.sbrStatus.Location = new System.Drawing.Point(0, 451);
			this.sbrStatus.Size = new System.Drawing.Size(748, 17);
			//
			// tbrButtons
			//
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			//
			// sbpStatusMessage
			//
			this.sbpStatusMessage.Width = 502;
			//
			// imlButtons
			//
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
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
			this.imlButtons.Images.SetKeyName(11, "left.png");
			this.imlButtons.Images.SetKeyName(12, "right.png");
			this.imlButtons.Images.SetKeyName(13, "maskeditor.ico");
			//
			// tbbSave
			//
			this.tbbSave.Enabled = true;
			//
			// tbbSaveAs
			//
			this.tbbSaveAs.Enabled = true;
			//
			// sbpProcessingTime
			//
			this.sbpProcessingTime.Text = "";
			//
			// sbpTotalTime
			//
			this.sbpTotalTime.Text = "";
			//
			// mCogRecordsDisplay
			//
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 423);
			//
			// tabControl
			//
			this.tabControl.Controls.Add(this.tpgTrainRegion);
			this.tabControl.Controls.Add(this.tpgOrigin);
			this.tabControl.Controls.Add(this.tpgRunParams);
			this.tabControl.Controls.Add(this.tpgSearchRegion);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResults);
			this.tabControl.Size = new System.Drawing.Size(489, 423);
			this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSearchRegion, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgOrigin, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgTrainRegion, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			//
			// tpgSettings
			//
			this.tpgSettings.Controls.Add(this.btnSavePattern);
			this.tpgSettings.Controls.Add(this.btnLoadPattern);
			this.tpgSettings.Controls.Add(this.lblPattern);
			this.tpgSettings.Controls.Add(this.pnlPattern);
			this.tpgSettings.Controls.Add(this.chkSubsamplingCubeSizeAutoSelect);
			this.tpgSettings.Controls.Add(this.btnGrabTrainVisionData);
			this.tpgSettings.Controls.Add(this.btnTrain);
			this.tpgSettings.Controls.Add(this.lblTrainMilliseconds);
			this.tpgSettings.Controls.Add(this.numTrainTimeout);
			this.tpgSettings.Controls.Add(this.chkTrainTimeoutEnabled);
			this.tpgSettings.Controls.Add(this.lblSubsamplingCubeSize);
			this.tpgSettings.Controls.Add(this.numSubsamplingCubeSize);
			this.tpgSettings.Controls.Add(this.lblTrainAlgorithm);
			this.tpgSettings.Controls.Add(this.cboTrainAlgorithm);
			this.tpgSettings.Size = new System.Drawing.Size(481, 397);
			this.tpgSettings.Text = "~Train Params";
			//
			// lblControlState
			//
			this.lblControlState.Location = new System.Drawing.Point(9, 356);
			//
			// mainSplitContainer
			//
			this.mainSplitContainer.Size = new System.Drawing.Size(748, 423);
			//
			// tpgTrainRegion
			//
			this.tpgTrainRegion.Controls.Add(this.btnCenterOrigin);
			this.tpgTrainRegion.Controls.Add(this.btnTrain2);
			this.tpgTrainRegion.Controls.Add(this.ctlTrainRegion);
			this.tpgTrainRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgTrainRegion.Name = "tpgTrainRegion";
			this.tpgTrainRegion.Size = new System.Drawing.Size(481, 397);
			this.tpgTrainRegion.TabIndex = 1;
			this.tpgTrainRegion.Text = "~Train Region";
			//
			// btnCenterOrigin
			//
			this.btnCenterOrigin.Location = new System.Drawing.Point(145, 324);
			this.btnCenterOrigin.Name = "btnCenterOrigin";
			this.btnCenterOrigin.Size = new System.Drawing.Size(130, 23);
			this.btnCenterOrigin.TabIndex = 40;
			this.btnCenterOrigin.Text = "~Center Origin";
			this.btnCenterOrigin.UseVisualStyleBackColor = true;
			//
			// btnTrain2
			//
			this.btnTrain2.Location = new System.Drawing.Point(5, 324);
			this.btnTrain2.Name = "btnTrain2";
			this.btnTrain2.Size = new System.Drawing.Size(130, 21);
			this.btnTrain2.TabIndex = 39;
			this.btnTrain2.Text = "~Train";
			this.btnTrain2.UseVisualStyleBackColor = true;
			//
			// ctlTrainRegion
			//
			this.ctlTrainRegion.Location = new System.Drawing.Point(3, 5);
			this.ctlTrainRegion.Name = "ctlTrainRegion";
			this.ctlTrainRegion.Size = new System.Drawing.Size(474, 350);
			this.ctlTrainRegion.TabIndex = 1;
			//
			// tpgResults
			//
			this.tpgResults.Controls.Add(this.lblResultOpacity);
			this.tpgResults.Controls.Add(this.numResultOpacity);
			this.tpgResults.Controls.Add(this.radResultDisplayVertices);
			this.tpgResults.Controls.Add(this.radResultDisplaySurface);
			this.tpgResults.Controls.Add(this.chkResultShowTrainedModel);
			this.tpgResults.Controls.Add(this.chkResultShowBoundingBox);
			this.tpgResults.Controls.Add(this.chkResultShowPose);
			this.tpgResults.Controls.Add(this.btnResultsFloatingDisplay);
			this.tpgResults.Controls.Add(this.ctlResultsLocal);
			this.tpgResults.Location = new System.Drawing.Point(4, 22);
			this.tpgResults.Name = "tpgResults";
			this.tpgResults.Size = new System.Drawing.Size(481, 397);
			this.tpgResults.TabIndex = 1;
			this.tpgResults.Text = "~Results";
			//
			// lblResultOpacity
			//
			this.lblResultOpacity.AutoSize = true;
			this.lblResultOpacity.Location = new System.Drawing.Point(8, 323);
			this.lblResultOpacity.Name = "lblResultOpacity";
			this.lblResultOpacity.Size = new System.Drawing.Size(53, 13);
			this.lblResultOpacity.TabIndex = 47;
			this.lblResultOpacity.Text = "~Opacity:";
			//
			// numResultOpacity
			//
			this.numResultOpacity.Increment = 0.1D;
			this.numResultOpacity.Location = new System.Drawing.Point(100, 319);
			this.numResultOpacity.Maximum = 1D;
			this.numResultOpacity.Minimum = 0D;
			this.numResultOpacity.Name = "numResultOpacity";
			this.numResultOpacity.Size = new System.Drawing.Size(60, 20);
			this.numResultOpacity.TabIndex = 46;
			this.numResultOpacity.Value = 0.4D;
			//
			// radResultDisplayVertices
			//
			this.radResultDisplayVertices.AutoSize = true;
			this.radResultDisplayVertices.Location = new System.Drawing.Point(231, 271);
			this.radResultDisplayVertices.Name = "radResultDisplayVertices";
			this.radResultDisplayVertices.Size = new System.Drawing.Size(70, 17);
			this.radResultDisplayVertices.TabIndex = 45;
			this.radResultDisplayVertices.Text = "~Vertices";
			this.radResultDisplayVertices.UseVisualStyleBackColor = true;
			//
			// radResultDisplaySurface
			//
			this.radResultDisplaySurface.AutoSize = true;
			this.radResultDisplaySurface.Checked = true;
			this.radResultDisplaySurface.Location = new System.Drawing.Point(231, 248);
			this.radResultDisplaySurface.Name = "radResultDisplaySurface";
			this.radResultDisplaySurface.Size = new System.Drawing.Size(69, 17);
			this.radResultDisplaySurface.TabIndex = 44;
			this.radResultDisplaySurface.TabStop = true;
			this.radResultDisplaySurface.Text = "~Surface";
			this.radResultDisplaySurface.UseVisualStyleBackColor = true;
			//
			// chkResultShowTrainedModel
			//
			this.chkResultShowTrainedModel.AutoSize = true;
			this.chkResultShowTrainedModel.Checked = true;
			this.chkResultShowTrainedModel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkResultShowTrainedModel.Location = new System.Drawing.Point(8, 298);
			this.chkResultShowTrainedModel.Name = "chkResultShowTrainedModel";
			this.chkResultShowTrainedModel.Size = new System.Drawing.Size(131, 17);
			this.chkResultShowTrainedModel.TabIndex = 43;
			this.chkResultShowTrainedModel.Text = "~Show Trained Model";
			this.chkResultShowTrainedModel.UseVisualStyleBackColor = true;
			//
			// chkResultShowBoundingBox
			//
			this.chkResultShowBoundingBox.AutoSize = true;
			this.chkResultShowBoundingBox.Location = new System.Drawing.Point(8, 273);
			this.chkResultShowBoundingBox.Name = "chkResultShowBoundingBox";
			this.chkResultShowBoundingBox.Size = new System.Drawing.Size(129, 17);
			this.chkResultShowBoundingBox.TabIndex = 42;
			this.chkResultShowBoundingBox.Text = "~Show Bounding Box";
			this.chkResultShowBoundingBox.UseVisualStyleBackColor = true;
			//
			// chkResultShowPose
			//
			this.chkResultShowPose.AutoSize = true;
			this.chkResultShowPose.Checked = true;
			this.chkResultShowPose.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkResultShowPose.Location = new System.Drawing.Point(8, 248);
			this.chkResultShowPose.Name = "chkResultShowPose";
			this.chkResultShowPose.Size = new System.Drawing.Size(87, 17);
			this.chkResultShowPose.TabIndex = 41;
			this.chkResultShowPose.Text = "~Show Pose";
			this.chkResultShowPose.UseVisualStyleBackColor = true;
			//
			// btnResultsFloatingDisplay
			//
			this.btnResultsFloatingDisplay.Location = new System.Drawing.Point(8, 219);
			this.btnResultsFloatingDisplay.Name = "btnResultsFloatingDisplay";
			this.btnResultsFloatingDisplay.Size = new System.Drawing.Size(462, 23);
			this.btnResultsFloatingDisplay.TabIndex = 40;
			this.btnResultsFloatingDisplay.Text = "~Floating 3D Display";
			this.btnResultsFloatingDisplay.UseVisualStyleBackColor = true;
			//
			// ctlResultsLocal
			//
			this.ctlResultsLocal.Location = new System.Drawing.Point(8, 13);
			this.ctlResultsLocal.Name = "ctlResultsLocal";
			this.ctlResultsLocal.Size = new System.Drawing.Size(462, 200);
			this.ctlResultsLocal.TabIndex = 0;
			//
			// tpgRunParams
			//
			this.tpgRunParams.Controls.Add(this.chkSaveTrainedVisionDataInResults);
			this.tpgRunParams.Controls.Add(this.cboLocationConstraintMode);
			this.tpgRunParams.Controls.Add(this.lblLocationConstraintMode);
			this.tpgRunParams.Controls.Add(this.numPELVILIAOverlap);
			this.tpgRunParams.Controls.Add(this.lblPELVILIAOverlap);
			this.tpgRunParams.Controls.Add(this.cboZoneAngleDecomposition);
			this.tpgRunParams.Controls.Add(this.lblZoneAngleDecomposition);
			this.tpgRunParams.Controls.Add(this.pnlZoneAngleParams);
			this.tpgRunParams.Controls.Add(this.lblMilliseconds);
			this.tpgRunParams.Controls.Add(this.chkTimeoutEnabled);
			this.tpgRunParams.Controls.Add(this.numTimeout);
			this.tpgRunParams.Controls.Add(this.numClutterMultiplier);
			this.tpgRunParams.Controls.Add(this.lblClutterMultiplier);
			this.tpgRunParams.Controls.Add(this.numAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.lblAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.lblNumberToFind);
			this.tpgRunParams.Controls.Add(this.numNumberToFind);
			this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
			this.tpgRunParams.Name = "tpgRunParams";
			this.tpgRunParams.Size = new System.Drawing.Size(481, 397);
			this.tpgRunParams.TabIndex = 2;
			this.tpgRunParams.Text = "~Run Params";
			//
			// chkSaveTrainedVisionDataInResults
			//
			this.chkSaveTrainedVisionDataInResults.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkSaveTrainedVisionDataInResults, true);
			this.chkSaveTrainedVisionDataInResults.Location = new System.Drawing.Point(285, 87);
			this.chkSaveTrainedVisionDataInResults.Name = "chkSaveTrainedVisionDataInResults";
            this.mPropertyProvider.SetPath(this.chkSaveTrainedVisionDataInResults, "RunParams.SaveTrainedVisionDataInResults");
			this.chkSaveTrainedVisionDataInResults.Size = new System.Drawing.Size(154, 17);
			this.chkSaveTrainedVisionDataInResults.TabIndex = 32;
			this.chkSaveTrainedVisionDataInResults.Text = "~Save Trained Vision Data";
			this.chkSaveTrainedVisionDataInResults.UseVisualStyleBackColor = true;
			//
			// cboLocationConstraintMode
			//
            this.cboLocationConstraintMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboLocationConstraintMode, true);
			this.cboLocationConstraintMode.FormattingEnabled = true;
			this.cboLocationConstraintMode.Location = new System.Drawing.Point(285, 57);
			this.cboLocationConstraintMode.Name = "cboLocationConstraintMode";
            this.mPropertyProvider.SetPath(this.cboLocationConstraintMode, "RunParams.LocationConstraintMode");
			this.cboLocationConstraintMode.Size = new System.Drawing.Size(172, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboLocationConstraintMode, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.cboLocationConstraintMode.TabIndex = 31;
			//
			// lblLocationConstraintMode
			//
			this.lblLocationConstraintMode.AutoSize = true;
			this.lblLocationConstraintMode.Location = new System.Drawing.Point(282, 41);
			this.lblLocationConstraintMode.Name = "lblLocationConstraintMode";
			this.lblLocationConstraintMode.Size = new System.Drawing.Size(138, 13);
			this.lblLocationConstraintMode.TabIndex = 30;
			this.lblLocationConstraintMode.Text = "~Location Constraint Mode:";
			//
			// numPELVILIAOverlap
			//
            this.mElectricProvider.SetElectric(this.numPELVILIAOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numPELVILIAOverlap, -1);
			this.numPELVILIAOverlap.Increment = 0.01D;
			this.numPELVILIAOverlap.Location = new System.Drawing.Point(115, 266);
			this.numPELVILIAOverlap.Maximum = 1D;
			this.numPELVILIAOverlap.Minimum = 0D;
			this.numPELVILIAOverlap.Name = "numPELVILIAOverlap";
            this.mPropertyProvider.SetPath(this.numPELVILIAOverlap, "RunParams.PELVILIAOverlap");
			this.numPELVILIAOverlap.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPELVILIAOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numPELVILIAOverlap.TabIndex = 27;
            this.numPELVILIAOverlap.Value = 1D;
			//
			// lblPELVILIAOverlap
			//
			this.lblPELVILIAOverlap.AutoSize = true;
			this.lblPELVILIAOverlap.Location = new System.Drawing.Point(12, 270);
			this.lblPELVILIAOverlap.Name = "lblPELVILIAOverlap";
			this.lblPELVILIAOverlap.Size = new System.Drawing.Size(78, 13);
			this.lblPELVILIAOverlap.TabIndex = 26;
			this.lblPELVILIAOverlap.Text = "~PELVILIA Overlap:";
			//
			// cboZoneAngleDecomposition
			//
            this.cboZoneAngleDecomposition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboZoneAngleDecomposition, true);
			this.cboZoneAngleDecomposition.FormattingEnabled = true;
			this.cboZoneAngleDecomposition.Location = new System.Drawing.Point(12, 107);
			this.cboZoneAngleDecomposition.Name = "cboZoneAngleDecomposition";
            this.mPropertyProvider.SetPath(this.cboZoneAngleDecomposition, "RunParams.ZoneAngleDecomposition");
			this.cboZoneAngleDecomposition.Size = new System.Drawing.Size(172, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboZoneAngleDecomposition, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.cboZoneAngleDecomposition.TabIndex = 25;
			//
			// lblZoneAngleDecomposition
			//
			this.lblZoneAngleDecomposition.AutoSize = true;
			this.lblZoneAngleDecomposition.Location = new System.Drawing.Point(12, 91);
			this.lblZoneAngleDecomposition.Name = "lblZoneAngleDecomposition";
			this.lblZoneAngleDecomposition.Size = new System.Drawing.Size(145, 13);
			this.lblZoneAngleDecomposition.TabIndex = 24;
			this.lblZoneAngleDecomposition.Text = "~Zone Angle Decomposition:";
			//
			// pnlZoneAngleParams
			//
			this.pnlZoneAngleParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlZoneAngleParams.Controls.Add(this.btnZoneAngleDegRad);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleThirdOverlap);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleThirdHigh);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleSecondOverlap);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleSecondHigh);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleThirdLow);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleSecondLow);
			this.pnlZoneAngleParams.Controls.Add(this.lblZoneAngle);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleFirstOverlap);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleFirstHigh);
			this.pnlZoneAngleParams.Controls.Add(this.numZoneAngleFirstLow);
			this.pnlZoneAngleParams.Controls.Add(this.pnlZoneAngleLowHighOverlap);
			this.pnlZoneAngleParams.Controls.Add(this.pnlZoneAngleNames);
			this.pnlZoneAngleParams.Location = new System.Drawing.Point(5, 140);
			this.pnlZoneAngleParams.Name = "pnlZoneAngleParams";
			this.pnlZoneAngleParams.Size = new System.Drawing.Size(473, 115);
			this.pnlZoneAngleParams.TabIndex = 23;
			//
			// btnZoneAngleDegRad
			//
			this.btnZoneAngleDegRad.Location = new System.Drawing.Point(82, 2);
			this.btnZoneAngleDegRad.Name = "btnZoneAngleDegRad";
			this.btnZoneAngleDegRad.Size = new System.Drawing.Size(35, 23);
			this.btnZoneAngleDegRad.TabIndex = 32;
			this.btnZoneAngleDegRad.Text = "deg";
			this.btnZoneAngleDegRad.UseVisualStyleBackColor = true;
			//
			// numZoneAngleThirdOverlap
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleThirdOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleThirdOverlap, -1);
			this.numZoneAngleThirdOverlap.Location = new System.Drawing.Point(375, 86);
			this.numZoneAngleThirdOverlap.Maximum = 100000D;
			this.numZoneAngleThirdOverlap.Minimum = -100000D;
			this.numZoneAngleThirdOverlap.Name = "numZoneAngleThirdOverlap";
            this.mPropertyProvider.SetPath(this.numZoneAngleThirdOverlap, "RunParams.ZoneAngleThird.Overlap");
			this.numZoneAngleThirdOverlap.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleThirdOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleThirdOverlap.TabIndex = 26;
			//
			// numZoneAngleThirdHigh
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleThirdHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleThirdHigh, -1);
			this.numZoneAngleThirdHigh.Location = new System.Drawing.Point(255, 86);
			this.numZoneAngleThirdHigh.Maximum = 100000D;
			this.numZoneAngleThirdHigh.Minimum = -100000D;
			this.numZoneAngleThirdHigh.Name = "numZoneAngleThirdHigh";
            this.mPropertyProvider.SetPath(this.numZoneAngleThirdHigh, "RunParams.ZoneAngleThird.High");
			this.numZoneAngleThirdHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleThirdHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleThirdHigh.TabIndex = 25;
			//
			// numZoneAngleSecondOverlap
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleSecondOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleSecondOverlap, -1);
			this.numZoneAngleSecondOverlap.Location = new System.Drawing.Point(375, 59);
			this.numZoneAngleSecondOverlap.Maximum = 100000D;
			this.numZoneAngleSecondOverlap.Minimum = -100000D;
			this.numZoneAngleSecondOverlap.Name = "numZoneAngleSecondOverlap";
            this.mPropertyProvider.SetPath(this.numZoneAngleSecondOverlap, "RunParams.ZoneAngleSecond.Overlap");
			this.numZoneAngleSecondOverlap.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleSecondOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleSecondOverlap.TabIndex = 24;
			//
			// numZoneAngleSecondHigh
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleSecondHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleSecondHigh, -1);
			this.numZoneAngleSecondHigh.Location = new System.Drawing.Point(255, 59);
			this.numZoneAngleSecondHigh.Maximum = 100000D;
			this.numZoneAngleSecondHigh.Minimum = -100000D;
			this.numZoneAngleSecondHigh.Name = "numZoneAngleSecondHigh";
            this.mPropertyProvider.SetPath(this.numZoneAngleSecondHigh, "RunParams.ZoneAngleSecond.High");
			this.numZoneAngleSecondHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleSecondHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleSecondHigh.TabIndex = 14;
			//
			// numZoneAngleThirdLow
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleThirdLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleThirdLow, -1);
			this.numZoneAngleThirdLow.Location = new System.Drawing.Point(135, 86);
			this.numZoneAngleThirdLow.Maximum = 100000D;
			this.numZoneAngleThirdLow.Minimum = -100000D;
			this.numZoneAngleThirdLow.Name = "numZoneAngleThirdLow";
            this.mPropertyProvider.SetPath(this.numZoneAngleThirdLow, "RunParams.ZoneAngleThird.Low");
			this.numZoneAngleThirdLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleThirdLow, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleThirdLow.TabIndex = 11;
			//
			// numZoneAngleSecondLow
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleSecondLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleSecondLow, -1);
			this.numZoneAngleSecondLow.Location = new System.Drawing.Point(135, 59);
			this.numZoneAngleSecondLow.Maximum = 100000D;
			this.numZoneAngleSecondLow.Minimum = -100000D;
			this.numZoneAngleSecondLow.Name = "numZoneAngleSecondLow";
            this.mPropertyProvider.SetPath(this.numZoneAngleSecondLow, "RunParams.ZoneAngleSecond.Low");
			this.numZoneAngleSecondLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleSecondLow, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleSecondLow.TabIndex = 10;
			//
			// lblZoneAngle
			//
			this.lblZoneAngle.Location = new System.Drawing.Point(-1, 4);
			this.lblZoneAngle.Name = "lblZoneAngle";
			this.lblZoneAngle.Size = new System.Drawing.Size(85, 17);
			this.lblZoneAngle.TabIndex = 23;
			this.lblZoneAngle.Text = "~Zone Angle";
			this.lblZoneAngle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// numZoneAngleFirstOverlap
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleFirstOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleFirstOverlap, -1);
			this.numZoneAngleFirstOverlap.Location = new System.Drawing.Point(375, 32);
			this.numZoneAngleFirstOverlap.Maximum = 100000D;
			this.numZoneAngleFirstOverlap.Minimum = -100000D;
			this.numZoneAngleFirstOverlap.Name = "numZoneAngleFirstOverlap";
            this.mPropertyProvider.SetPath(this.numZoneAngleFirstOverlap, "RunParams.ZoneAngleFirst.Overlap");
			this.numZoneAngleFirstOverlap.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleFirstOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleFirstOverlap.TabIndex = 8;
			//
			// numZoneAngleFirstHigh
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleFirstHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleFirstHigh, -1);
			this.numZoneAngleFirstHigh.Location = new System.Drawing.Point(255, 32);
			this.numZoneAngleFirstHigh.Maximum = 100000D;
			this.numZoneAngleFirstHigh.Minimum = -100000D;
			this.numZoneAngleFirstHigh.Name = "numZoneAngleFirstHigh";
            this.mPropertyProvider.SetPath(this.numZoneAngleFirstHigh, "RunParams.ZoneAngleFirst.High");
			this.numZoneAngleFirstHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleFirstHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleFirstHigh.TabIndex = 6;
			//
			// numZoneAngleFirstLow
			//
            this.mElectricProvider.SetElectric(this.numZoneAngleFirstLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numZoneAngleFirstLow, -1);
			this.numZoneAngleFirstLow.Location = new System.Drawing.Point(135, 32);
			this.numZoneAngleFirstLow.Maximum = 100000D;
			this.numZoneAngleFirstLow.Minimum = -100000D;
			this.numZoneAngleFirstLow.Name = "numZoneAngleFirstLow";
            this.mPropertyProvider.SetPath(this.numZoneAngleFirstLow, "RunParams.ZoneAngleFirst.Low");
			this.numZoneAngleFirstLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numZoneAngleFirstLow, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numZoneAngleFirstLow.TabIndex = 4;
			//
			// pnlZoneAngleLowHighOverlap
			//
			this.pnlZoneAngleLowHighOverlap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlZoneAngleLowHighOverlap.Controls.Add(this.lblZoneAngleOverlap);
			this.pnlZoneAngleLowHighOverlap.Controls.Add(this.lblZoneAngleHigh);
			this.pnlZoneAngleLowHighOverlap.Controls.Add(this.lblZoneAngleLow);
			this.pnlZoneAngleLowHighOverlap.Location = new System.Drawing.Point(118, -1);
			this.pnlZoneAngleLowHighOverlap.Name = "pnlZoneAngleLowHighOverlap";
			this.pnlZoneAngleLowHighOverlap.Size = new System.Drawing.Size(354, 28);
			this.pnlZoneAngleLowHighOverlap.TabIndex = 2;
			//
			// lblZoneAngleOverlap
			//
			this.lblZoneAngleOverlap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblZoneAngleOverlap.Location = new System.Drawing.Point(240, 4);
			this.lblZoneAngleOverlap.Name = "lblZoneAngleOverlap";
			this.lblZoneAngleOverlap.Size = new System.Drawing.Size(105, 17);
			this.lblZoneAngleOverlap.TabIndex = 27;
			this.lblZoneAngleOverlap.Text = "~Overlap";
			this.lblZoneAngleOverlap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// lblZoneAngleHigh
			//
			this.lblZoneAngleHigh.Location = new System.Drawing.Point(119, 4);
			this.lblZoneAngleHigh.Name = "lblZoneAngleHigh";
			this.lblZoneAngleHigh.Size = new System.Drawing.Size(105, 17);
			this.lblZoneAngleHigh.TabIndex = 26;
			this.lblZoneAngleHigh.Text = "~High";
			this.lblZoneAngleHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// lblZoneAngleLow
			//
			this.lblZoneAngleLow.Location = new System.Drawing.Point(1, 4);
			this.lblZoneAngleLow.Name = "lblZoneAngleLow";
			this.lblZoneAngleLow.Size = new System.Drawing.Size(105, 17);
			this.lblZoneAngleLow.TabIndex = 25;
			this.lblZoneAngleLow.Text = "~Low";
			this.lblZoneAngleLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// pnlZoneAngleNames
			//
			this.pnlZoneAngleNames.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlZoneAngleNames.Controls.Add(this.lblZoneAngleThird);
			this.pnlZoneAngleNames.Controls.Add(this.lblZoneAngleSecond);
			this.pnlZoneAngleNames.Controls.Add(this.lblZoneAngleFirst);
			this.pnlZoneAngleNames.Location = new System.Drawing.Point(-1, 26);
			this.pnlZoneAngleNames.Name = "pnlZoneAngleNames";
			this.pnlZoneAngleNames.Size = new System.Drawing.Size(120, 88);
			this.pnlZoneAngleNames.TabIndex = 0;
			//
			// lblZoneAngleThird
			//
			this.lblZoneAngleThird.AutoSize = true;
			this.lblZoneAngleThird.Location = new System.Drawing.Point(7, 65);
			this.lblZoneAngleThird.Name = "lblZoneAngleThird";
			this.lblZoneAngleThird.Size = new System.Drawing.Size(45, 13);
			this.lblZoneAngleThird.TabIndex = 26;
			this.lblZoneAngleThird.Text = "~EulerZ";
			//
			// lblZoneAngleSecond
			//
			this.lblZoneAngleSecond.AutoSize = true;
			this.lblZoneAngleSecond.Location = new System.Drawing.Point(7, 37);
			this.lblZoneAngleSecond.Name = "lblZoneAngleSecond";
			this.lblZoneAngleSecond.Size = new System.Drawing.Size(45, 13);
			this.lblZoneAngleSecond.TabIndex = 25;
			this.lblZoneAngleSecond.Text = "~EulerY";
			//
			// lblZoneAngleFirst
			//
			this.lblZoneAngleFirst.AutoSize = true;
			this.lblZoneAngleFirst.Location = new System.Drawing.Point(7, 9);
			this.lblZoneAngleFirst.Name = "lblZoneAngleFirst";
			this.lblZoneAngleFirst.Size = new System.Drawing.Size(45, 13);
			this.lblZoneAngleFirst.TabIndex = 24;
			this.lblZoneAngleFirst.Text = "~EulerX";
			//
			// lblMilliseconds
			//
			this.lblMilliseconds.AutoSize = true;
			this.lblMilliseconds.Location = new System.Drawing.Point(445, 16);
			this.lblMilliseconds.Name = "lblMilliseconds";
			this.lblMilliseconds.Size = new System.Drawing.Size(27, 13);
			this.lblMilliseconds.TabIndex = 22;
			this.lblMilliseconds.Text = "~ms";
			//
			// chkTimeoutEnabled
			//
			this.chkTimeoutEnabled.AutoSize = true;
			this.chkTimeoutEnabled.Location = new System.Drawing.Point(285, 14);
			this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "RunParams.TimeoutEnabled");
			this.chkTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
			this.chkTimeoutEnabled.TabIndex = 21;
			this.chkTimeoutEnabled.Text = "~Timeout:";
			this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
			//
			// numTimeout
			//
			this.numTimeout.Location = new System.Drawing.Point(367, 12);
			this.numTimeout.Maximum = 1000000D;
			this.numTimeout.Minimum = 0D;
			this.numTimeout.MinimumInclusive = false;
			this.numTimeout.Name = "numTimeout";
            this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
			this.numTimeout.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numTimeout.TabIndex = 20;
            this.numTimeout.Value = 5000D;
			//
			// numClutterMultiplier
			//
            this.mElectricProvider.SetElectric(this.numClutterMultiplier, true);
			this.numClutterMultiplier.Increment = 0.01D;
			this.numClutterMultiplier.Location = new System.Drawing.Point(190, 62);
			this.numClutterMultiplier.Maximum = 1D;
			this.numClutterMultiplier.Minimum = 0D;
			this.numClutterMultiplier.Name = "numClutterMultiplier";
            this.mPropertyProvider.SetPath(this.numClutterMultiplier, "RunParams.ClutterMultiplier");
			this.numClutterMultiplier.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numClutterMultiplier, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numClutterMultiplier.TabIndex = 19;
			//
			// lblClutterMultiplier
			//
			this.lblClutterMultiplier.AutoSize = true;
			this.lblClutterMultiplier.Location = new System.Drawing.Point(12, 66);
			this.lblClutterMultiplier.Name = "lblClutterMultiplier";
			this.lblClutterMultiplier.Size = new System.Drawing.Size(88, 13);
			this.lblClutterMultiplier.TabIndex = 17;
			this.lblClutterMultiplier.Text = "~Clutter Multiplier";
			//
			// numAcceptThreshold
			//
            this.mElectricProvider.SetElectric(this.numAcceptThreshold, true);
			this.numAcceptThreshold.Increment = 0.01D;
			this.numAcceptThreshold.Location = new System.Drawing.Point(190, 37);
			this.numAcceptThreshold.Maximum = 1D;
			this.numAcceptThreshold.Minimum = 0D;
			this.numAcceptThreshold.Name = "numAcceptThreshold";
            this.mPropertyProvider.SetPath(this.numAcceptThreshold, "RunParams.AcceptThreshold");
			this.numAcceptThreshold.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numAcceptThreshold.TabIndex = 15;
            this.numAcceptThreshold.Value = 0.5D;
			//
			// lblAcceptThreshold
			//
			this.lblAcceptThreshold.AutoSize = true;
			this.lblAcceptThreshold.Location = new System.Drawing.Point(12, 41);
			this.lblAcceptThreshold.Name = "lblAcceptThreshold";
			this.lblAcceptThreshold.Size = new System.Drawing.Size(101, 13);
			this.lblAcceptThreshold.TabIndex = 14;
			this.lblAcceptThreshold.Text = "~Accept Threshold:";
			//
			// lblNumberToFind
			//
			this.lblNumberToFind.AutoSize = true;
			this.lblNumberToFind.Location = new System.Drawing.Point(12, 16);
			this.lblNumberToFind.Name = "lblNumberToFind";
			this.lblNumberToFind.Size = new System.Drawing.Size(93, 13);
			this.lblNumberToFind.TabIndex = 10;
			this.lblNumberToFind.Text = "~Number To Find:";
			//
			// numNumberToFind
			//
            this.mElectricProvider.SetElectric(this.numNumberToFind, true);
			this.numNumberToFind.Location = new System.Drawing.Point(190, 12);
			this.numNumberToFind.Maximum = 1000000D;
			this.numNumberToFind.Minimum = 1D;
			this.numNumberToFind.Name = "numNumberToFind";
            this.mPropertyProvider.SetPath(this.numNumberToFind, "RunParams.NumberToFind");
			this.numNumberToFind.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToFind, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.numNumberToFind.TabIndex = 1;
            this.numNumberToFind.Value = 1D;
			//
			// tpgSearchRegion
			//
			this.tpgSearchRegion.Controls.Add(this.ctlSearchRegion);
			this.tpgSearchRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgSearchRegion.Name = "tpgSearchRegion";
			this.tpgSearchRegion.Size = new System.Drawing.Size(481, 397);
			this.tpgSearchRegion.TabIndex = 3;
			this.tpgSearchRegion.Text = "~Search Region";
			//
			// ctlSearchRegion
			//
			this.ctlSearchRegion.Location = new System.Drawing.Point(3, 5);
			this.ctlSearchRegion.Name = "ctlSearchRegion";
			this.ctlSearchRegion.Size = new System.Drawing.Size(474, 350);
			this.ctlSearchRegion.TabIndex = 2;
			//
			// cboTrainAlgorithm
			//
            this.cboTrainAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrainAlgorithm.FormattingEnabled = true;
			this.cboTrainAlgorithm.Location = new System.Drawing.Point(215, 37);
			this.cboTrainAlgorithm.Name = "cboTrainAlgorithm";
            this.mPropertyProvider.SetPath(this.cboTrainAlgorithm, "Pattern.TrainAlgorithm");
			this.cboTrainAlgorithm.Size = new System.Drawing.Size(244, 21);
			this.cboTrainAlgorithm.TabIndex = 31;
			//
			// lblTrainAlgorithm
			//
			this.lblTrainAlgorithm.AutoSize = true;
			this.lblTrainAlgorithm.Location = new System.Drawing.Point(215, 21);
			this.lblTrainAlgorithm.Name = "lblTrainAlgorithm";
			this.lblTrainAlgorithm.Size = new System.Drawing.Size(87, 13);
			this.lblTrainAlgorithm.TabIndex = 32;
			this.lblTrainAlgorithm.Text = "~Train Algorithm:";
			//
			// numSubsamplingCubeSize
			//
			this.numSubsamplingCubeSize.Increment = 0.1D;
			this.numSubsamplingCubeSize.Location = new System.Drawing.Point(399, 73);
			this.numSubsamplingCubeSize.Minimum = 0D;
			this.numSubsamplingCubeSize.MinimumInclusive = false;
			this.numSubsamplingCubeSize.Name = "numSubsamplingCubeSize";
            this.mPropertyProvider.SetPath(this.numSubsamplingCubeSize, "Pattern.SubsamplingCubeSize");
			this.numSubsamplingCubeSize.Size = new System.Drawing.Size(60, 20);
			this.numSubsamplingCubeSize.TabIndex = 33;
            this.numSubsamplingCubeSize.Value = 1D;
			//
			// lblSubsamplingCubeSize
			//
			this.lblSubsamplingCubeSize.AutoSize = true;
			this.lblSubsamplingCubeSize.Location = new System.Drawing.Point(270, 77);
			this.lblSubsamplingCubeSize.Name = "lblSubsamplingCubeSize";
			this.lblSubsamplingCubeSize.Size = new System.Drawing.Size(128, 13);
			this.lblSubsamplingCubeSize.TabIndex = 34;
			this.lblSubsamplingCubeSize.Text = "~Subsampling Cube Size:";
			//
			// chkTrainTimeoutEnabled
			//
			this.chkTrainTimeoutEnabled.AutoSize = true;
			this.chkTrainTimeoutEnabled.Location = new System.Drawing.Point(215, 109);
			this.chkTrainTimeoutEnabled.Name = "chkTrainTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTrainTimeoutEnabled, "Pattern.TrainTimeoutEnabled");
			this.chkTrainTimeoutEnabled.Size = new System.Drawing.Size(101, 17);
			this.chkTrainTimeoutEnabled.TabIndex = 35;
			this.chkTrainTimeoutEnabled.Text = "~Train Timeout:";
			this.chkTrainTimeoutEnabled.UseVisualStyleBackColor = true;
			//
			// numTrainTimeout
			//
			this.numTrainTimeout.Location = new System.Drawing.Point(350, 107);
			this.numTrainTimeout.Maximum = 1000000D;
			this.numTrainTimeout.Minimum = 0D;
			this.numTrainTimeout.MinimumInclusive = false;
			this.numTrainTimeout.Name = "numTrainTimeout";
            this.mPropertyProvider.SetPath(this.numTrainTimeout, "Pattern.TrainTimeout");
			this.numTrainTimeout.Size = new System.Drawing.Size(80, 20);
			this.numTrainTimeout.TabIndex = 36;
            this.numTrainTimeout.Value = 5000D;
			//
			// lblTrainMilliseconds
			//
			this.lblTrainMilliseconds.AutoSize = true;
			this.lblTrainMilliseconds.Location = new System.Drawing.Point(432, 111);
			this.lblTrainMilliseconds.Name = "lblTrainMilliseconds";
			this.lblTrainMilliseconds.Size = new System.Drawing.Size(27, 13);
			this.lblTrainMilliseconds.TabIndex = 37;
			this.lblTrainMilliseconds.Text = "~ms";
			//
			// btnTrain
			//
			this.btnTrain.Location = new System.Drawing.Point(215, 138);
			this.btnTrain.Name = "btnTrain";
			this.btnTrain.Size = new System.Drawing.Size(65, 23);
			this.btnTrain.TabIndex = 38;
			this.btnTrain.Text = "~Train";
			this.btnTrain.UseVisualStyleBackColor = true;
			//
			// btnGrabTrainVisionData
			//
			this.btnGrabTrainVisionData.Location = new System.Drawing.Point(314, 138);
			this.btnGrabTrainVisionData.Name = "btnGrabTrainVisionData";
			this.btnGrabTrainVisionData.Size = new System.Drawing.Size(145, 23);
			this.btnGrabTrainVisionData.TabIndex = 39;
			this.btnGrabTrainVisionData.Text = "~Grab Train Vision Data";
			this.btnGrabTrainVisionData.UseVisualStyleBackColor = true;
			//
			// chkSubsamplingCubeSizeAutoSelect
			//
			this.chkSubsamplingCubeSizeAutoSelect.AutoSize = true;
			this.chkSubsamplingCubeSizeAutoSelect.Location = new System.Drawing.Point(215, 75);
			this.chkSubsamplingCubeSizeAutoSelect.Name = "chkSubsamplingCubeSizeAutoSelect";
            this.mPropertyProvider.SetPath(this.chkSubsamplingCubeSizeAutoSelect, "Pattern.SubsamplingCubeSizeAutoSelect");
			this.chkSubsamplingCubeSizeAutoSelect.Size = new System.Drawing.Size(55, 17);
			this.chkSubsamplingCubeSizeAutoSelect.TabIndex = 41;
			this.chkSubsamplingCubeSizeAutoSelect.Text = "~Auto";
			this.chkSubsamplingCubeSizeAutoSelect.UseVisualStyleBackColor = true;
			//
			// pnlPattern
			//
			this.pnlPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPattern.Location = new System.Drawing.Point(9, 37);
			this.pnlPattern.Name = "pnlPattern";
			this.pnlPattern.Size = new System.Drawing.Size(190, 210);
			this.pnlPattern.TabIndex = 42;
			//
			// lblPattern
			//
			this.lblPattern.AutoSize = true;
			this.lblPattern.Location = new System.Drawing.Point(6, 21);
			this.lblPattern.Name = "lblPattern";
			this.lblPattern.Size = new System.Drawing.Size(51, 13);
			this.lblPattern.TabIndex = 43;
			this.lblPattern.Text = "~Pattern:";
			//
			// btnLoadPattern
			//
			this.btnLoadPattern.Location = new System.Drawing.Point(9, 253);
			this.btnLoadPattern.Name = "btnLoadPattern";
			this.btnLoadPattern.Size = new System.Drawing.Size(90, 23);
			this.btnLoadPattern.TabIndex = 44;
			this.btnLoadPattern.Text = "~Load Pattern";
			this.btnLoadPattern.UseVisualStyleBackColor = true;
			//
			// btnSavePattern
			//
			this.btnSavePattern.Location = new System.Drawing.Point(109, 253);
			this.btnSavePattern.Name = "btnSavePattern";
			this.btnSavePattern.Size = new System.Drawing.Size(90, 23);
			this.btnSavePattern.TabIndex = 45;
			this.btnSavePattern.Text = "~Save Pattern";
			this.btnSavePattern.UseVisualStyleBackColor = true;
			//
			// tpgOrigin
			//
			this.tpgOrigin.Controls.Add(this.ctlOrigin);
			this.tpgOrigin.Location = new System.Drawing.Point(4, 22);
			this.tpgOrigin.Name = "tpgOrigin";
			this.tpgOrigin.Size = new System.Drawing.Size(481, 397);
			this.tpgOrigin.TabIndex = 4;
			this.tpgOrigin.Text = "~Origin";
			//
			// ctlOrigin
			//
			this.ctlOrigin.Location = new System.Drawing.Point(3, 5);
			this.ctlOrigin.Name = "ctlOrigin";
			this.ctlOrigin.Size = new System.Drawing.Size(474, 315);
			this.ctlOrigin.TabIndex = 0;
			//
			// grpDiagnostics
			//
			this.grpDiagnostics.Controls.Add(this.chkShowInputVisionDataByReference);
			this.grpDiagnostics.Location = new System.Drawing.Point(16, 19);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(454, 54);
			this.grpDiagnostics.TabIndex = 1;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
			//
			// chkShowInputVisionDataByReference
			//
			this.chkShowInputVisionDataByReference.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowInputVisionDataByReference, true);
			this.chkShowInputVisionDataByReference.Location = new System.Drawing.Point(19, 19);
            this.mPropertyProvider.SetMask(this.chkShowInputVisionDataByReference, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowInputVisionDataByReference, true);
			this.chkShowInputVisionDataByReference.Name = "chkShowInputVisionDataByReference";
            this.mPropertyProvider.SetPath(this.chkShowInputVisionDataByReference, "LastRunRecordDiagEnable");
			this.chkShowInputVisionDataByReference.Size = new System.Drawing.Size(211, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputVisionDataByReference, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableValueProviderWhileInUse);
			this.chkShowInputVisionDataByReference.TabIndex = 1;
			this.chkShowInputVisionDataByReference.Text = "~Show Input Vision Data by Reference";
			this.chkShowInputVisionDataByReference.UseVisualStyleBackColor = true;
			//
			// tpgGraphics
			//
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 397);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
            //
            // Cog3DAlignEditV2
            //
            this.Name = "Cog3DAlignEditV2";
			this.Size = new System.Drawing.Size(748, 468);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgSettings.PerformLayout();
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.tpgTrainRegion.ResumeLayout(false);
			this.tpgResults.ResumeLayout(false);
			this.tpgResults.PerformLayout();
			this.tpgRunParams.ResumeLayout(false);
			this.tpgRunParams.PerformLayout();
			this.pnlZoneAngleParams.ResumeLayout(false);
			this.pnlZoneAngleLowHighOverlap.ResumeLayout(false);
			this.pnlZoneAngleNames.ResumeLayout(false);
			this.pnlZoneAngleNames.PerformLayout();
			this.tpgSearchRegion.ResumeLayout(false);
			this.tpgOrigin.ResumeLayout(false);
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.tpgGraphics.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        private System.Windows.Forms.TabPage tpgTrainRegion;
        private System.Windows.Forms.TabPage tpgResults;
        private Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignResultsEditV2 ctlResultsLocal;
        private System.Windows.Forms.TabPage tpgRunParams;
        private System.Windows.Forms.TabPage tpgSearchRegion;
        private System.Windows.Forms.Label lblNumberToFind;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberToFind;
        private System.Windows.Forms.Label lblMilliseconds;
        private System.Windows.Forms.CheckBox chkTimeoutEnabled;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numTimeout;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numClutterMultiplier;
        private System.Windows.Forms.Label lblClutterMultiplier;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numAcceptThreshold;
        private System.Windows.Forms.Label lblAcceptThreshold;
        private System.Windows.Forms.Panel pnlZoneAngleParams;
        private System.Windows.Forms.Panel pnlZoneAngleNames;
        private System.Windows.Forms.Label lblZoneAngle;
        private System.Windows.Forms.Panel pnlZoneAngleLowHighOverlap;
        private System.Windows.Forms.Label lblZoneAngleHigh;
        private System.Windows.Forms.Label lblZoneAngleLow;
        private System.Windows.Forms.Label lblZoneAngleOverlap;
        private System.Windows.Forms.Label lblZoneAngleFirst;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleFirstLow;
        private System.Windows.Forms.Label lblZoneAngleSecond;
        private System.Windows.Forms.ComboBox cboZoneAngleDecomposition;
        private System.Windows.Forms.Label lblZoneAngleDecomposition;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numPELVILIAOverlap;
        private System.Windows.Forms.Label lblPELVILIAOverlap;
        private System.Windows.Forms.ComboBox cboLocationConstraintMode;
        private System.Windows.Forms.Label lblLocationConstraintMode;
        private System.Windows.Forms.Label lblZoneAngleThird;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleThirdLow;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleSecondLow;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleFirstOverlap;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleFirstHigh;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleSecondHigh;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleThirdOverlap;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleThirdHigh;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZoneAngleSecondOverlap;
        private System.Windows.Forms.Button btnZoneAngleDegRad;
        private Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignRegionEditV2 ctlTrainRegion;
        private System.Windows.Forms.Button btnGrabTrainVisionData;
        private System.Windows.Forms.Button btnTrain;
        private System.Windows.Forms.Label lblTrainMilliseconds;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numTrainTimeout;
        private System.Windows.Forms.CheckBox chkTrainTimeoutEnabled;
        private System.Windows.Forms.Label lblSubsamplingCubeSize;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSubsamplingCubeSize;
        private System.Windows.Forms.Label lblTrainAlgorithm;
        private System.Windows.Forms.ComboBox cboTrainAlgorithm;
        private Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignRegionEditV2 ctlSearchRegion;
        private System.Windows.Forms.Button btnCenterOrigin;
        private System.Windows.Forms.Button btnTrain2;
        private System.Windows.Forms.CheckBox chkSubsamplingCubeSizeAutoSelect;
        private System.Windows.Forms.Button btnResultsFloatingDisplay;
        private System.Windows.Forms.Panel pnlPattern;
        private System.Windows.Forms.Button btnSavePattern;
        private System.Windows.Forms.Button btnLoadPattern;
        private System.Windows.Forms.Label lblPattern;
        private System.Windows.Forms.TabPage tpgOrigin;
        private Cognex.VisionPro3D.Implementation.Internal.Cog3DAlignPatternOriginEditV2 ctlOrigin;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.GroupBox grpDiagnostics;
        private System.Windows.Forms.CheckBox chkShowInputVisionDataByReference;
        private System.Windows.Forms.RadioButton radResultDisplayVertices;
        private System.Windows.Forms.RadioButton radResultDisplaySurface;
        private System.Windows.Forms.CheckBox chkResultShowTrainedModel;
        private System.Windows.Forms.CheckBox chkResultShowBoundingBox;
        private System.Windows.Forms.CheckBox chkResultShowPose;
        private System.Windows.Forms.CheckBox chkSaveTrainedVisionDataInResults;
        private System.Windows.Forms.Label lblResultOpacity;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numResultOpacity;
    }
}
