/*
 * Builds the tabbed editor layout, binding input controls to tool property paths such as
 * RunParams.AcceptThreshold through mPropertyProvider.
 */
namespace Cognex.VisionPro.SearchMax
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.SearchMax;
    using Cognex.VisionPro.SearchMax.Implementation.Internal;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class CogSearchMaxEditV2 : CogToolEditControlBaseV2
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Containers stay suspended until all children are added, so layout runs once at the end.
        /// The checkboxes sharing LastRunRecordEnable each toggle their own mask bit: 4, 1 or 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogSearchMaxEditV2));
            this.tpgTrainRegionOrigin = new System.Windows.Forms.TabPage();
            this.grpme4 = new System.Windows.Forms.GroupBox();
            this.cogToolRegionTrain = new Cognex.VisionPro.CogToolRegionEditV2();
            this.lblTopRegionMode = new System.Windows.Forms.Label();
            this.cboRegionMode = new System.Windows.Forms.ComboBox();
            this.grpme5 = new System.Windows.Forms.GroupBox();
            this.cogTrainOriginCoordinateAxesEdit = new Cognex.VisionPro.CogCoordinateAxesEditV2();
            this.btnCenterOrigin = new System.Windows.Forms.Button();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.lblRunAlgorithm = new System.Windows.Forms.Label();
            this.cboRunAlgorithm = new System.Windows.Forms.ComboBox();
            this.chkCompressionForScore = new System.Windows.Forms.CheckBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lblHigh = new System.Windows.Forms.Label();
            this.lblLow = new System.Windows.Forms.Label();
            this.chkBright = new System.Windows.Forms.CheckBox();
            this.chkContrast = new System.Windows.Forms.CheckBox();
            this.numContrastHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numContrastLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numBrightHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numBrightLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkIgnorePolarity = new System.Windows.Forms.CheckBox();
            this.btnAdvRun = new System.Windows.Forms.Button();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlZoneParams = new System.Windows.Forms.Panel();
            this.btnSkew = new System.Windows.Forms.Button();
            this.numScaleYOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnScale = new System.Windows.Forms.Button();
            this.numScaleXOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSkewLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnScaleY = new System.Windows.Forms.Button();
            this.numScaleYHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnScaleX = new System.Windows.Forms.Button();
            this.numScaleXHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnSkewLow = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.btnAngle = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblDOFLow = new System.Windows.Forms.Label();
            this.lblDOFHigh = new System.Windows.Forms.Label();
            this.lblDOFOverlap = new System.Windows.Forms.Label();
            this.numScaleHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnSkewHigh = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblDOFNominal = new System.Windows.Forms.Label();
            this.numScaleYNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAngleNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleXNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleNominal = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numScaleNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSkewNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnSkewNominal = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numScaleYLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblScale = new System.Windows.Forms.Label();
            this.lblScaleX = new System.Windows.Forms.Label();
            this.lblDOFZone = new System.Windows.Forms.Label();
            this.lblScaleY = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblSkew = new System.Windows.Forms.Label();
            this.numScaleXLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAngleLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSkewHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleLow = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.btnSkewOverlap = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numAngleHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleHigh = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numAngleOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleOverlap = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numSkewOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftNumberToFind = new System.Windows.Forms.Label();
            this.numNumberToFind = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftXYOverlap = new System.Windows.Forms.Label();
            this.numXYOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftAcceptThreshold = new System.Windows.Forms.Label();
            this.numAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblRightTimeout = new System.Windows.Forms.Label();
            this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftConfusionThreshold = new System.Windows.Forms.Label();
            this.numConfusionThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
            this.chkZoneUsePattern = new System.Windows.Forms.CheckBox();
            this.tpgSearchRegion = new System.Windows.Forms.TabPage();
            this.btnAdvSearch = new System.Windows.Forms.Button();
            this.grpRunMode = new System.Windows.Forms.GroupBox();
            this.lblTranslationX = new System.Windows.Forms.Label();
            this.numTranslationX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblTranslationY = new System.Windows.Forms.Label();
            this.numTranslationY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblRunMode = new System.Windows.Forms.Label();
            this.cboRunMode = new System.Windows.Forms.ComboBox();
            this.cogRectangleEditV21 = new Cognex.VisionPro.CogRectangleEditV2();
            this.cogCoordinateAxesEditV21 = new Cognex.VisionPro.CogCoordinateAxesEditV2();
            this.ctrlToolRegionSearch = new Cognex.VisionPro.CogToolRegionEditV2();
            this.lblTopSearchRegionMode = new System.Windows.Forms.Label();
            this.cboSearchRegionMode = new System.Windows.Forms.ComboBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.chkShowResultOrigins = new System.Windows.Forms.CheckBox();
            this.chkShowCoordinateAxes = new System.Windows.Forms.CheckBox();
            this.chkShowResultRegions = new System.Windows.Forms.CheckBox();
            this.grpTrainFeatures = new System.Windows.Forms.GroupBox();
            this.chkShowSearchImgMask = new System.Windows.Forms.CheckBox();
            this.chkShowTrainImgMask = new System.Windows.Forms.CheckBox();
            this.grpDiagnostics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.chkShowSearchRegion = new System.Windows.Forms.CheckBox();
            this.chkShowDiagSearchImgMask = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.cogResults = new Cognex.VisionPro.SearchMax.Implementation.Internal.CogResultItemCtl();
            this.lblCompression = new System.Windows.Forms.Label();
            this.PatternDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.btnSavePattern = new System.Windows.Forms.Button();
            this.btnLoadPattern = new System.Windows.Forms.Button();
            this.btnGrabTrainImage = new System.Windows.Forms.Button();
            this.grpTrainGrainLimits = new System.Windows.Forms.GroupBox();
            this.cboGenerationMode = new System.Windows.Forms.ComboBox();
            this.lblGranularityLimits = new System.Windows.Forms.Label();
            this.lblGenerationMode = new System.Windows.Forms.Label();
            this.lblLeftFineLimit = new System.Windows.Forms.Label();
            this.numFineLimit = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftCoarseLimit = new System.Windows.Forms.Label();
            this.numCoarseLimit = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkAutoSelect = new System.Windows.Forms.CheckBox();
            this.btnTrain = new System.Windows.Forms.Button();
            this.lblTopTrainMode = new System.Windows.Forms.Label();
            this.cboTrainMode = new System.Windows.Forms.ComboBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.btnAdvTrain = new System.Windows.Forms.Button();
            this.numScaleYOverlapTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnScaleTrain = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSkewTrain = new System.Windows.Forms.Button();
            this.numSkewLowTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnSkewLowTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.btnSkewHighTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numScaleXOverlapTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleOverlapTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSkewHighTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnScaleYTrain = new System.Windows.Forms.Button();
            this.numSkewOverlapTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleYHighTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnScaleXTrain = new System.Windows.Forms.Button();
            this.btnSkewOverlapTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numScaleXHighTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleTrain = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblDOFLowTrain = new System.Windows.Forms.Label();
            this.lblDOFHighTrain = new System.Windows.Forms.Label();
            this.lblDOFOverlapTrain = new System.Windows.Forms.Label();
            this.numScaleHighTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblDOFNominalTrain = new System.Windows.Forms.Label();
            this.numScaleYNominalTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAngleNominalTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleXNominalTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleNominalTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numScaleNominalTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnSkewNominalTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numSkewNominalTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleYLowTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblSkewTrain = new System.Windows.Forms.Label();
            this.lblScaleTrain = new System.Windows.Forms.Label();
            this.lblScaleXTrain = new System.Windows.Forms.Label();
            this.lblDOFZoneTrain = new System.Windows.Forms.Label();
            this.lblScaleYTrain = new System.Windows.Forms.Label();
            this.lblAngleTrain = new System.Windows.Forms.Label();
            this.numScaleXLowTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAngleLowTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleLowTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleLowTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numAngleHighTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleHighTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numAngleOverlapTrain = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnAngleOverlapTrain = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cboCompression = new System.Windows.Forms.ComboBox();
            this.lblCompressionQuality = new System.Windows.Forms.Label();
            this.numQuality = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.cogNumericUpDown1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown2 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown3 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown4 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.cogNumericUpDown5 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.button3 = new System.Windows.Forms.Button();
            this.cogNumericUpDown6 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown7 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown8 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.button4 = new System.Windows.Forms.Button();
            this.cogNumericUpDown9 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.button5 = new System.Windows.Forms.Button();
            this.cogNumericUpDown10 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton1 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.button6 = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cogNumericUpDown11 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton2 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.cogNumericUpDown12 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown13 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown14 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton3 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cogNumericUpDown15 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown16 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton4 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cogNumericUpDown17 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cogNumericUpDown18 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown19 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown20 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogNumericUpDown21 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton5 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cogDegRadButton6 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cogNumericUpDown22 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton7 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cogNumericUpDown23 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadButton8 = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.cogNumericUpDown24 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.cogNumericUpDown25 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.cogNumericUpDown26 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.cogNumericUpDown27 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.cogNumericUpDown28 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.cogNumericUpDown29 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.lblRightTrainTimeout = new System.Windows.Forms.Label();
            this.numTrainTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkTrainTimeoutEnabled = new System.Windows.Forms.CheckBox();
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
            this.tpgTrainRegionOrigin.SuspendLayout();
            this.grpme4.SuspendLayout();
            this.grpme5.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.pnlZoneParams.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tpgSearchRegion.SuspendLayout();
            this.grpRunMode.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpResults.SuspendLayout();
            this.grpTrainFeatures.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.tpgResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PatternDisplay)).BeginInit();
            this.grpTrainGrainLimits.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 439);
            this.sbrStatus.Size = new System.Drawing.Size(748, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 501;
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
            this.imlButtons.Images.SetKeyName(14, "ModelMaker.ico");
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 411);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgTrainRegionOrigin);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgSearchRegion);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 411);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSearchRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgTrainRegionOrigin, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.lblRightTrainTimeout);
            this.tpgSettings.Controls.Add(this.numTrainTimeout);
            this.tpgSettings.Controls.Add(this.chkTrainTimeoutEnabled);
            this.tpgSettings.Controls.Add(this.lblCompressionQuality);
            this.tpgSettings.Controls.Add(this.cboCompression);
            this.tpgSettings.Controls.Add(this.numQuality);
            this.tpgSettings.Controls.Add(this.panel1);
            this.tpgSettings.Controls.Add(this.btnAdvTrain);
            this.tpgSettings.Controls.Add(this.lblPattern);
            this.tpgSettings.Controls.Add(this.lblCompression);
            this.tpgSettings.Controls.Add(this.lblTopTrainMode);
            this.tpgSettings.Controls.Add(this.cboTrainMode);
            this.tpgSettings.Controls.Add(this.btnTrain);
            this.tpgSettings.Controls.Add(this.grpTrainGrainLimits);
            this.tpgSettings.Controls.Add(this.btnGrabTrainImage);
            this.tpgSettings.Controls.Add(this.btnLoadPattern);
            this.tpgSettings.Controls.Add(this.btnSavePattern);
            this.tpgSettings.Controls.Add(this.PatternDisplay);
            this.tpgSettings.Size = new System.Drawing.Size(481, 385);
            this.tpgSettings.Text = "Train Params";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 411);
            // 
            // tpgTrainRegionOrigin
            // 
            this.tpgTrainRegionOrigin.Controls.Add(this.grpme4);
            this.tpgTrainRegionOrigin.Controls.Add(this.grpme5);
            this.tpgTrainRegionOrigin.Location = new System.Drawing.Point(4, 22);
            this.tpgTrainRegionOrigin.Name = "tpgTrainRegionOrigin";
            this.tpgTrainRegionOrigin.Size = new System.Drawing.Size(481, 385);
            this.tpgTrainRegionOrigin.TabIndex = 1;
            this.tpgTrainRegionOrigin.Text = "Train Region && Origin";
            // 
            // grpme4
            // 
            this.grpme4.Controls.Add(this.cogToolRegionTrain);
            this.grpme4.Controls.Add(this.lblTopRegionMode);
            this.grpme4.Controls.Add(this.cboRegionMode);
            this.grpme4.Location = new System.Drawing.Point(5, 14);
            this.grpme4.Name = "grpme4";
            this.grpme4.Size = new System.Drawing.Size(241, 327);
            this.grpme4.TabIndex = 0;
            this.grpme4.TabStop = false;
            this.grpme4.Text = "~Train Region";
            // 
            // cogToolRegionTrain
            // 
            this.cogToolRegionTrain.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(255));
            this.cogToolRegionTrain.Location = new System.Drawing.Point(6, 55);
            this.cogToolRegionTrain.Name = "cogToolRegionTrain";
            this.cogToolRegionTrain.Path = "Pattern.TrainRegion";
            this.cogToolRegionTrain.Size = new System.Drawing.Size(227, 265);
            this.cogToolRegionTrain.TabIndex = 1;
            // 
            // lblTopRegionMode
            // 
            this.lblTopRegionMode.Location = new System.Drawing.Point(11, 15);
            this.lblTopRegionMode.Name = "lblTopRegionMode";
            this.lblTopRegionMode.Size = new System.Drawing.Size(225, 13);
            this.lblTopRegionMode.TabIndex = 0;
            this.lblTopRegionMode.Text = "~Region Mode:";
            // 
            // cboRegionMode
            // 
            this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegionMode.FormattingEnabled = true;
            this.cboRegionMode.Location = new System.Drawing.Point(14, 30);
            this.cboRegionMode.Name = "cboRegionMode";
            this.mPropertyProvider.SetPath(this.cboRegionMode, "Pattern.TrainRegionMode");
            this.cboRegionMode.Size = new System.Drawing.Size(219, 21);
            this.cboRegionMode.TabIndex = 0;
            // 
            // grpme5
            // 
            this.grpme5.Controls.Add(this.cogTrainOriginCoordinateAxesEdit);
            this.grpme5.Controls.Add(this.btnCenterOrigin);
            this.grpme5.Location = new System.Drawing.Point(251, 14);
            this.grpme5.Name = "grpme5";
            this.grpme5.Size = new System.Drawing.Size(225, 327);
            this.grpme5.TabIndex = 1;
            this.grpme5.TabStop = false;
            this.grpme5.Text = "~Train Origin";
            // 
            // cogTrainOriginCoordinateAxesEdit
            // 
            this.cogTrainOriginCoordinateAxesEdit.HideFitInImage = false;
            this.cogTrainOriginCoordinateAxesEdit.HideSelectedSpaceName = false;
            this.cogTrainOriginCoordinateAxesEdit.Location = new System.Drawing.Point(6, 17);
            this.cogTrainOriginCoordinateAxesEdit.Name = "cogTrainOriginCoordinateAxesEdit";
            this.cogTrainOriginCoordinateAxesEdit.ReadOnly = false;
            this.cogTrainOriginCoordinateAxesEdit.ReadOnlySelectedSpaceName = true;
            this.cogTrainOriginCoordinateAxesEdit.Size = new System.Drawing.Size(213, 161);
            this.cogTrainOriginCoordinateAxesEdit.TabIndex = 1;
            // 
            // btnCenterOrigin
            // 
            this.btnCenterOrigin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCenterOrigin.Location = new System.Drawing.Point(16, 280);
            this.btnCenterOrigin.Margin = new System.Windows.Forms.Padding(2);
            this.btnCenterOrigin.Name = "btnCenterOrigin";
            this.btnCenterOrigin.Size = new System.Drawing.Size(193, 25);
            this.btnCenterOrigin.TabIndex = 0;
            this.btnCenterOrigin.Text = "~Center Origin";
            this.btnCenterOrigin.UseCompatibleTextRendering = true;
            this.btnCenterOrigin.UseVisualStyleBackColor = false;
            // 
            // tpgRunParams
            // 
            this.tpgRunParams.Controls.Add(this.lblRunAlgorithm);
            this.tpgRunParams.Controls.Add(this.cboRunAlgorithm);
            this.tpgRunParams.Controls.Add(this.chkCompressionForScore);
            this.tpgRunParams.Controls.Add(this.panel8);
            this.tpgRunParams.Controls.Add(this.lblHigh);
            this.tpgRunParams.Controls.Add(this.lblLow);
            this.tpgRunParams.Controls.Add(this.chkBright);
            this.tpgRunParams.Controls.Add(this.chkContrast);
            this.tpgRunParams.Controls.Add(this.numContrastHigh);
            this.tpgRunParams.Controls.Add(this.numContrastLow);
            this.tpgRunParams.Controls.Add(this.numBrightHigh);
            this.tpgRunParams.Controls.Add(this.numBrightLow);
            this.tpgRunParams.Controls.Add(this.chkIgnorePolarity);
            this.tpgRunParams.Controls.Add(this.btnAdvRun);
            this.tpgRunParams.Controls.Add(this.pnlZoneParams);
            this.tpgRunParams.Controls.Add(this.lblLeftNumberToFind);
            this.tpgRunParams.Controls.Add(this.numNumberToFind);
            this.tpgRunParams.Controls.Add(this.lblLeftXYOverlap);
            this.tpgRunParams.Controls.Add(this.numXYOverlap);
            this.tpgRunParams.Controls.Add(this.lblLeftAcceptThreshold);
            this.tpgRunParams.Controls.Add(this.numAcceptThreshold);
            this.tpgRunParams.Controls.Add(this.lblRightTimeout);
            this.tpgRunParams.Controls.Add(this.numTimeout);
            this.tpgRunParams.Controls.Add(this.lblLeftConfusionThreshold);
            this.tpgRunParams.Controls.Add(this.numConfusionThreshold);
            this.tpgRunParams.Controls.Add(this.chkTimeoutEnabled);
            this.tpgRunParams.Controls.Add(this.chkZoneUsePattern);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Size = new System.Drawing.Size(481, 385);
            this.tpgRunParams.TabIndex = 1;
            this.tpgRunParams.Text = "Run Params";
            // 
            // lblRunAlgorithm
            // 
            this.lblRunAlgorithm.AutoSize = true;
            this.lblRunAlgorithm.Location = new System.Drawing.Point(272, 5);
            this.lblRunAlgorithm.Name = "lblRunAlgorithm";
            this.lblRunAlgorithm.Size = new System.Drawing.Size(83, 13);
            this.lblRunAlgorithm.TabIndex = 79;
            this.lblRunAlgorithm.Text = "~Run Algorithm:";
            // 
            // cboRunAlgorithm
            // 
            this.cboRunAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboRunAlgorithm, true);
            this.cboRunAlgorithm.FormattingEnabled = true;
            this.cboRunAlgorithm.Location = new System.Drawing.Point(275, 19);
            this.cboRunAlgorithm.Name = "cboRunAlgorithm";
            this.mPropertyProvider.SetPath(this.cboRunAlgorithm, "RunParams.RunAlgorithm");
            this.cboRunAlgorithm.Size = new System.Drawing.Size(161, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboRunAlgorithm, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cboRunAlgorithm.TabIndex = 78;
            // 
            // chkCompressionForScore
            // 
            this.mElectricProvider.SetElectric(this.chkCompressionForScore, true);
            this.chkCompressionForScore.Location = new System.Drawing.Point(275, 327);
            this.chkCompressionForScore.Name = "chkCompressionForScore";
            this.mPropertyProvider.SetPath(this.chkCompressionForScore, "RunParams.CompressionEnabledForScore");
            this.chkCompressionForScore.Size = new System.Drawing.Size(197, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkCompressionForScore, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkCompressionForScore.TabIndex = 77;
            this.chkCompressionForScore.Text = "~Use compression for score";
            this.chkCompressionForScore.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Location = new System.Drawing.Point(262, 266);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1, 98);
            this.panel8.TabIndex = 11;
            // 
            // lblHigh
            // 
            this.lblHigh.Location = new System.Drawing.Point(172, 265);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(88, 14);
            this.lblHigh.TabIndex = 1;
            this.lblHigh.Text = "~High";
            this.lblHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLow
            // 
            this.lblLow.Location = new System.Drawing.Point(101, 265);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(85, 15);
            this.lblLow.TabIndex = 1;
            this.lblLow.Text = "~Low";
            this.lblLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkBright
            // 
            this.mElectricProvider.SetElectric(this.chkBright, true);
            this.chkBright.Location = new System.Drawing.Point(15, 305);
            this.chkBright.Name = "chkBright";
            this.mPropertyProvider.SetPath(this.chkBright, "RunParams.RelativeBrightnessEnabled");
            this.chkBright.Size = new System.Drawing.Size(113, 51);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkBright, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkBright.TabIndex = 73;
            this.chkBright.Text = "~Relative brightness limits:";
            this.chkBright.UseVisualStyleBackColor = true;
            // 
            // chkContrast
            // 
            this.chkContrast.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkContrast, true);
            this.chkContrast.Location = new System.Drawing.Point(15, 289);
            this.chkContrast.Name = "chkContrast";
            this.mPropertyProvider.SetPath(this.chkContrast, "RunParams.ContrastEnabled");
            this.chkContrast.Size = new System.Drawing.Size(104, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkContrast, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkContrast.TabIndex = 70;
            this.chkContrast.Text = "~Contrast Limits:";
            this.chkContrast.UseVisualStyleBackColor = true;
            // 
            // numContrastHigh
            // 
            this.mElectricProvider.SetElectric(this.numContrastHigh, true);
            this.numContrastHigh.Increment = 0.1D;
            this.numContrastHigh.Location = new System.Drawing.Point(204, 286);
            this.numContrastHigh.Minimum = 0D;
            this.numContrastHigh.Name = "numContrastHigh";
            this.mPropertyProvider.SetPath(this.numContrastHigh, "RunParams.ContrastRangeHigh");
            this.numContrastHigh.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numContrastHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numContrastHigh.TabIndex = 72;
            this.numContrastHigh.Value = 1D;
            // 
            // numContrastLow
            // 
            this.mElectricProvider.SetElectric(this.numContrastLow, true);
            this.numContrastLow.Increment = 0.1D;
            this.numContrastLow.Location = new System.Drawing.Point(134, 286);
            this.numContrastLow.Minimum = 0D;
            this.numContrastLow.Name = "numContrastLow";
            this.mPropertyProvider.SetPath(this.numContrastLow, "RunParams.ContrastRangeLow");
            this.numContrastLow.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numContrastLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numContrastLow.TabIndex = 71;
            this.numContrastLow.Value = 1D;
            // 
            // numBrightHigh
            // 
            this.mElectricProvider.SetElectric(this.numBrightHigh, true);
            this.numBrightHigh.Increment = 0.1D;
            this.numBrightHigh.Location = new System.Drawing.Point(204, 324);
            this.numBrightHigh.Minimum = 0D;
            this.numBrightHigh.Name = "numBrightHigh";
            this.mPropertyProvider.SetPath(this.numBrightHigh, "RunParams.RelativeBrightnessRangeHigh");
            this.numBrightHigh.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numBrightHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numBrightHigh.TabIndex = 75;
            this.numBrightHigh.Value = 1D;
            // 
            // numBrightLow
            // 
            this.mElectricProvider.SetElectric(this.numBrightLow, true);
            this.numBrightLow.Increment = 0.1D;
            this.numBrightLow.Location = new System.Drawing.Point(134, 324);
            this.numBrightLow.Minimum = 0D;
            this.numBrightLow.Name = "numBrightLow";
            this.mPropertyProvider.SetPath(this.numBrightLow, "RunParams.RelativeBrightnessRangeLow");
            this.numBrightLow.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numBrightLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numBrightLow.TabIndex = 74;
            this.numBrightLow.Value = 1D;
            // 
            // chkIgnorePolarity
            // 
            this.chkIgnorePolarity.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkIgnorePolarity, true);
            this.chkIgnorePolarity.Location = new System.Drawing.Point(275, 63);
            this.chkIgnorePolarity.Name = "chkIgnorePolarity";
            this.mPropertyProvider.SetPath(this.chkIgnorePolarity, "RunParams.IgnorePolarity");
            this.chkIgnorePolarity.Size = new System.Drawing.Size(100, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnorePolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkIgnorePolarity.TabIndex = 1;
            this.chkIgnorePolarity.Text = "~Ignore Polarity";
            this.chkIgnorePolarity.UseVisualStyleBackColor = true;
            // 
            // btnAdvRun
            // 
            this.btnAdvRun.ImageIndex = 0;
            this.btnAdvRun.ImageList = this.mImageList;
            this.btnAdvRun.Location = new System.Drawing.Point(457, 3);
            this.btnAdvRun.Name = "btnAdvRun";
            this.btnAdvRun.Size = new System.Drawing.Size(21, 21);
            this.btnAdvRun.TabIndex = 0;
            this.btnAdvRun.UseVisualStyleBackColor = true;
            this.btnAdvRun.Click += new System.EventHandler(this.btnAdvRun_Click);
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "expand.png");
            this.mImageList.Images.SetKeyName(1, "collapse.png");
            // 
            // pnlZoneParams
            // 
            this.pnlZoneParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZoneParams.Controls.Add(this.btnSkew);
            this.pnlZoneParams.Controls.Add(this.numScaleYOverlap);
            this.pnlZoneParams.Controls.Add(this.btnScale);
            this.pnlZoneParams.Controls.Add(this.numScaleXOverlap);
            this.pnlZoneParams.Controls.Add(this.numScaleOverlap);
            this.pnlZoneParams.Controls.Add(this.numSkewLow);
            this.pnlZoneParams.Controls.Add(this.btnScaleY);
            this.pnlZoneParams.Controls.Add(this.numScaleYHigh);
            this.pnlZoneParams.Controls.Add(this.btnScaleX);
            this.pnlZoneParams.Controls.Add(this.numScaleXHigh);
            this.pnlZoneParams.Controls.Add(this.btnSkewLow);
            this.pnlZoneParams.Controls.Add(this.btnAngle);
            this.pnlZoneParams.Controls.Add(this.panel4);
            this.pnlZoneParams.Controls.Add(this.numScaleHigh);
            this.pnlZoneParams.Controls.Add(this.btnSkewHigh);
            this.pnlZoneParams.Controls.Add(this.panel3);
            this.pnlZoneParams.Controls.Add(this.numScaleYLow);
            this.pnlZoneParams.Controls.Add(this.panel2);
            this.pnlZoneParams.Controls.Add(this.numScaleXLow);
            this.pnlZoneParams.Controls.Add(this.numAngleLow);
            this.pnlZoneParams.Controls.Add(this.numSkewHigh);
            this.pnlZoneParams.Controls.Add(this.numScaleLow);
            this.pnlZoneParams.Controls.Add(this.btnAngleLow);
            this.pnlZoneParams.Controls.Add(this.btnSkewOverlap);
            this.pnlZoneParams.Controls.Add(this.numAngleHigh);
            this.pnlZoneParams.Controls.Add(this.btnAngleHigh);
            this.pnlZoneParams.Controls.Add(this.numAngleOverlap);
            this.pnlZoneParams.Controls.Add(this.btnAngleOverlap);
            this.pnlZoneParams.Controls.Add(this.numSkewOverlap);
            this.pnlZoneParams.Location = new System.Drawing.Point(0, 114);
            this.pnlZoneParams.Name = "pnlZoneParams";
            this.pnlZoneParams.Size = new System.Drawing.Size(480, 148);
            this.pnlZoneParams.TabIndex = 7;
            // 
            // btnSkew
            // 
            this.mElectricProvider.SetElectric(this.btnSkew, true);
            this.mElectricProvider.SetElectricIconPadding(this.btnSkew, -2);
            this.btnSkew.ImageIndex = 11;
            this.btnSkew.ImageList = this.imlButtons;
            this.btnSkew.Location = new System.Drawing.Point(162, 123);
            this.btnSkew.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkew.Name = "btnSkew";
            this.btnSkew.Size = new System.Drawing.Size(18, 19);
            this.btnSkew.TabIndex = 62;
            this.btnSkew.UseCompatibleTextRendering = true;
            this.btnSkew.UseVisualStyleBackColor = false;
            // 
            // numScaleYOverlap
            // 
            this.mElectricProvider.SetElectric(this.numScaleYOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleYOverlap, -1);
            this.numScaleYOverlap.Increment = 0.1D;
            this.numScaleYOverlap.Location = new System.Drawing.Point(389, 99);
            this.numScaleYOverlap.Minimum = 1D;
            this.numScaleYOverlap.Name = "numScaleYOverlap";
            this.mPropertyProvider.SetPath(this.numScaleYOverlap, "RunParams.ZoneScaleY.Overlap");
            this.numScaleYOverlap.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleYOverlap.TabIndex = 54;
            this.numScaleYOverlap.Value = 1D;
            // 
            // btnScale
            // 
            this.mElectricProvider.SetElectric(this.btnScale, true);
            this.mElectricProvider.SetElectricIconPadding(this.btnScale, -2);
            this.btnScale.ImageIndex = 11;
            this.btnScale.ImageList = this.imlButtons;
            this.btnScale.Location = new System.Drawing.Point(162, 50);
            this.btnScale.Margin = new System.Windows.Forms.Padding(2);
            this.btnScale.Name = "btnScale";
            this.btnScale.Size = new System.Drawing.Size(18, 19);
            this.btnScale.TabIndex = 31;
            this.btnScale.UseCompatibleTextRendering = true;
            this.btnScale.UseVisualStyleBackColor = false;
            // 
            // numScaleXOverlap
            // 
            this.mElectricProvider.SetElectric(this.numScaleXOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleXOverlap, -1);
            this.numScaleXOverlap.Increment = 0.1D;
            this.numScaleXOverlap.Location = new System.Drawing.Point(389, 75);
            this.numScaleXOverlap.Minimum = 1D;
            this.numScaleXOverlap.Name = "numScaleXOverlap";
            this.mPropertyProvider.SetPath(this.numScaleXOverlap, "RunParams.ZoneScaleX.Overlap");
            this.numScaleXOverlap.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleXOverlap.TabIndex = 44;
            this.numScaleXOverlap.Value = 1D;
            // 
            // numScaleOverlap
            // 
            this.mElectricProvider.SetElectric(this.numScaleOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleOverlap, -1);
            this.numScaleOverlap.Increment = 0.1D;
            this.numScaleOverlap.Location = new System.Drawing.Point(389, 49);
            this.numScaleOverlap.Minimum = 1D;
            this.numScaleOverlap.Name = "numScaleOverlap";
            this.mPropertyProvider.SetPath(this.numScaleOverlap, "RunParams.ZoneScale.Overlap");
            this.numScaleOverlap.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleOverlap.TabIndex = 34;
            this.numScaleOverlap.Value = 1D;
            // 
            // numSkewLow
            // 
            this.mElectricProvider.SetElectric(this.numSkewLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSkewLow, -1);
            this.numSkewLow.Location = new System.Drawing.Point(189, 122);
            this.numSkewLow.Maximum = 100000D;
            this.numSkewLow.Minimum = -100000D;
            this.numSkewLow.Name = "numSkewLow";
            this.mPropertyProvider.SetPath(this.numSkewLow, "RunParams.ZoneSkew.Low");
            this.numSkewLow.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSkewLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numSkewLow.TabIndex = 63;
            // 
            // btnScaleY
            // 
            this.mElectricProvider.SetElectric(this.btnScaleY, true);
            this.mElectricProvider.SetElectricIconPadding(this.btnScaleY, -2);
            this.btnScaleY.ImageIndex = 11;
            this.btnScaleY.ImageList = this.imlButtons;
            this.btnScaleY.Location = new System.Drawing.Point(162, 100);
            this.btnScaleY.Margin = new System.Windows.Forms.Padding(2);
            this.btnScaleY.Name = "btnScaleY";
            this.btnScaleY.Size = new System.Drawing.Size(18, 19);
            this.btnScaleY.TabIndex = 51;
            this.btnScaleY.UseCompatibleTextRendering = true;
            this.btnScaleY.UseVisualStyleBackColor = false;
            // 
            // numScaleYHigh
            // 
            this.mElectricProvider.SetElectric(this.numScaleYHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleYHigh, -1);
            this.numScaleYHigh.Increment = 0.1D;
            this.numScaleYHigh.Location = new System.Drawing.Point(287, 99);
            this.numScaleYHigh.Maximum = 10000D;
            this.numScaleYHigh.Minimum = 0D;
            this.numScaleYHigh.MinimumInclusive = false;
            this.numScaleYHigh.Name = "numScaleYHigh";
            this.mPropertyProvider.SetPath(this.numScaleYHigh, "RunParams.ZoneScaleY.High");
            this.numScaleYHigh.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleYHigh.TabIndex = 53;
            this.numScaleYHigh.Value = double.Epsilon;
            // 
            // btnScaleX
            // 
            this.mElectricProvider.SetElectric(this.btnScaleX, true);
            this.mElectricProvider.SetElectricIconPadding(this.btnScaleX, -2);
            this.btnScaleX.ImageIndex = 11;
            this.btnScaleX.ImageList = this.imlButtons;
            this.btnScaleX.Location = new System.Drawing.Point(162, 76);
            this.btnScaleX.Margin = new System.Windows.Forms.Padding(2);
            this.btnScaleX.Name = "btnScaleX";
            this.btnScaleX.Size = new System.Drawing.Size(18, 19);
            this.btnScaleX.TabIndex = 41;
            this.btnScaleX.UseCompatibleTextRendering = true;
            this.btnScaleX.UseVisualStyleBackColor = false;
            // 
            // numScaleXHigh
            // 
            this.mElectricProvider.SetElectric(this.numScaleXHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleXHigh, -1);
            this.numScaleXHigh.Increment = 0.1D;
            this.numScaleXHigh.Location = new System.Drawing.Point(287, 75);
            this.numScaleXHigh.Maximum = 10000D;
            this.numScaleXHigh.Minimum = 0D;
            this.numScaleXHigh.MinimumInclusive = false;
            this.numScaleXHigh.Name = "numScaleXHigh";
            this.mPropertyProvider.SetPath(this.numScaleXHigh, "RunParams.ZoneScaleX.High");
            this.numScaleXHigh.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleXHigh.TabIndex = 43;
            this.numScaleXHigh.Value = double.Epsilon;
            // 
            // btnSkewLow
            // 
            this.btnSkewLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewLow.Location = new System.Drawing.Point(248, 122);
            this.btnSkewLow.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewLow.Name = "btnSkewLow";
            this.btnSkewLow.Size = new System.Drawing.Size(28, 20);
            this.btnSkewLow.TabIndex = 64;
            this.btnSkewLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewLow.UseCompatibleTextRendering = true;
            this.btnSkewLow.UseVisualStyleBackColor = false;
            // 
            // btnAngle
            // 
            this.mElectricProvider.SetElectric(this.btnAngle, true);
            this.mElectricProvider.SetElectricIconPadding(this.btnAngle, -2);
            this.btnAngle.ImageIndex = 11;
            this.btnAngle.ImageList = this.imlButtons;
            this.btnAngle.Location = new System.Drawing.Point(162, 24);
            this.btnAngle.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngle.Name = "btnAngle";
            this.btnAngle.Size = new System.Drawing.Size(18, 19);
            this.btnAngle.TabIndex = 22;
            this.btnAngle.UseCompatibleTextRendering = true;
            this.btnAngle.UseVisualStyleBackColor = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.lblDOFLow);
            this.panel4.Controls.Add(this.lblDOFHigh);
            this.panel4.Controls.Add(this.lblDOFOverlap);
            this.panel4.Location = new System.Drawing.Point(170, -1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(312, 17);
            this.panel4.TabIndex = 3;
            // 
            // lblDOFLow
            // 
            this.lblDOFLow.Location = new System.Drawing.Point(13, 0);
            this.lblDOFLow.Name = "lblDOFLow";
            this.lblDOFLow.Size = new System.Drawing.Size(85, 15);
            this.lblDOFLow.TabIndex = 0;
            this.lblDOFLow.Text = "~Low";
            this.lblDOFLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDOFHigh
            // 
            this.lblDOFHigh.Location = new System.Drawing.Point(113, 0);
            this.lblDOFHigh.Name = "lblDOFHigh";
            this.lblDOFHigh.Size = new System.Drawing.Size(88, 14);
            this.lblDOFHigh.TabIndex = 0;
            this.lblDOFHigh.Text = "~High";
            this.lblDOFHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDOFOverlap
            // 
            this.lblDOFOverlap.Location = new System.Drawing.Point(216, 0);
            this.lblDOFOverlap.Name = "lblDOFOverlap";
            this.lblDOFOverlap.Size = new System.Drawing.Size(98, 14);
            this.lblDOFOverlap.TabIndex = 0;
            this.lblDOFOverlap.Text = "~Overlap";
            this.lblDOFOverlap.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numScaleHigh
            // 
            this.mElectricProvider.SetElectric(this.numScaleHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleHigh, -1);
            this.numScaleHigh.Increment = 0.1D;
            this.numScaleHigh.Location = new System.Drawing.Point(287, 49);
            this.numScaleHigh.Maximum = 10000D;
            this.numScaleHigh.Minimum = 0D;
            this.numScaleHigh.MinimumInclusive = false;
            this.numScaleHigh.Name = "numScaleHigh";
            this.mPropertyProvider.SetPath(this.numScaleHigh, "RunParams.ZoneScale.High");
            this.numScaleHigh.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleHigh.TabIndex = 33;
            this.numScaleHigh.Value = double.Epsilon;
            // 
            // btnSkewHigh
            // 
            this.btnSkewHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewHigh.Location = new System.Drawing.Point(352, 122);
            this.btnSkewHigh.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewHigh.Name = "btnSkewHigh";
            this.btnSkewHigh.Size = new System.Drawing.Size(28, 20);
            this.btnSkewHigh.TabIndex = 66;
            this.btnSkewHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewHigh.UseCompatibleTextRendering = true;
            this.btnSkewHigh.UseVisualStyleBackColor = false;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblDOFNominal);
            this.panel3.Controls.Add(this.numScaleYNominal);
            this.panel3.Controls.Add(this.numAngleNominal);
            this.panel3.Controls.Add(this.numScaleXNominal);
            this.panel3.Controls.Add(this.btnAngleNominal);
            this.panel3.Controls.Add(this.numScaleNominal);
            this.panel3.Controls.Add(this.numSkewNominal);
            this.panel3.Controls.Add(this.btnSkewNominal);
            this.panel3.Location = new System.Drawing.Point(52, -1);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(119, 148);
            this.panel3.TabIndex = 7;
            // 
            // lblDOFNominal
            // 
            this.lblDOFNominal.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOFNominal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDOFNominal.Location = new System.Drawing.Point(-1, -1);
            this.lblDOFNominal.Name = "lblDOFNominal";
            this.lblDOFNominal.Size = new System.Drawing.Size(119, 17);
            this.lblDOFNominal.TabIndex = 0;
            this.lblDOFNominal.Text = "~Nominal";
            this.lblDOFNominal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numScaleYNominal
            // 
            this.mElectricProvider.SetElectric(this.numScaleYNominal, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleYNominal, -1);
            this.numScaleYNominal.Increment = 0.1D;
            this.numScaleYNominal.Location = new System.Drawing.Point(9, 100);
            this.numScaleYNominal.Maximum = 10000D;
            this.numScaleYNominal.Minimum = 0D;
            this.numScaleYNominal.MinimumInclusive = false;
            this.numScaleYNominal.Name = "numScaleYNominal";
            this.mPropertyProvider.SetPath(this.numScaleYNominal, "RunParams.ZoneScaleY.Nominal");
            this.numScaleYNominal.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleYNominal.TabIndex = 50;
            this.numScaleYNominal.Value = double.Epsilon;
            // 
            // numAngleNominal
            // 
            this.mElectricProvider.SetElectric(this.numAngleNominal, true);
            this.mElectricProvider.SetElectricIconPadding(this.numAngleNominal, -1);
            this.numAngleNominal.Location = new System.Drawing.Point(9, 23);
            this.numAngleNominal.Maximum = 100000D;
            this.numAngleNominal.Minimum = -100000D;
            this.numAngleNominal.Name = "numAngleNominal";
            this.mPropertyProvider.SetPath(this.numAngleNominal, "RunParams.ZoneAngle.Nominal");
            this.numAngleNominal.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numAngleNominal.TabIndex = 20;
            // 
            // numScaleXNominal
            // 
            this.mElectricProvider.SetElectric(this.numScaleXNominal, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleXNominal, -1);
            this.numScaleXNominal.Increment = 0.1D;
            this.numScaleXNominal.Location = new System.Drawing.Point(9, 75);
            this.numScaleXNominal.Maximum = 10000D;
            this.numScaleXNominal.Minimum = 0D;
            this.numScaleXNominal.MinimumInclusive = false;
            this.numScaleXNominal.Name = "numScaleXNominal";
            this.mPropertyProvider.SetPath(this.numScaleXNominal, "RunParams.ZoneScaleX.Nominal");
            this.numScaleXNominal.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleXNominal.TabIndex = 40;
            this.numScaleXNominal.Value = double.Epsilon;
            // 
            // btnAngleNominal
            // 
            this.btnAngleNominal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleNominal.Location = new System.Drawing.Point(74, 23);
            this.btnAngleNominal.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleNominal.Name = "btnAngleNominal";
            this.btnAngleNominal.Size = new System.Drawing.Size(28, 20);
            this.btnAngleNominal.TabIndex = 21;
            this.btnAngleNominal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleNominal.UseCompatibleTextRendering = true;
            this.btnAngleNominal.UseVisualStyleBackColor = false;
            // 
            // numScaleNominal
            // 
            this.mElectricProvider.SetElectric(this.numScaleNominal, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleNominal, -1);
            this.numScaleNominal.Increment = 0.1D;
            this.numScaleNominal.Location = new System.Drawing.Point(9, 49);
            this.numScaleNominal.Maximum = 10000D;
            this.numScaleNominal.Minimum = 0D;
            this.numScaleNominal.MinimumInclusive = false;
            this.numScaleNominal.Name = "numScaleNominal";
            this.mPropertyProvider.SetPath(this.numScaleNominal, "RunParams.ZoneScale.Nominal");
            this.numScaleNominal.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleNominal.TabIndex = 30;
            this.numScaleNominal.Value = double.Epsilon;
            // 
            // numSkewNominal
            // 
            this.mElectricProvider.SetElectric(this.numSkewNominal, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSkewNominal, -1);
            this.numSkewNominal.Location = new System.Drawing.Point(9, 122);
            this.numSkewNominal.Maximum = 100000D;
            this.numSkewNominal.Minimum = -100000D;
            this.numSkewNominal.Name = "numSkewNominal";
            this.mPropertyProvider.SetPath(this.numSkewNominal, "RunParams.ZoneSkew.Nominal");
            this.numSkewNominal.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSkewNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numSkewNominal.TabIndex = 60;
            // 
            // btnSkewNominal
            // 
            this.btnSkewNominal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewNominal.Location = new System.Drawing.Point(74, 122);
            this.btnSkewNominal.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewNominal.Name = "btnSkewNominal";
            this.btnSkewNominal.Size = new System.Drawing.Size(28, 20);
            this.btnSkewNominal.TabIndex = 61;
            this.btnSkewNominal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewNominal.UseCompatibleTextRendering = true;
            this.btnSkewNominal.UseVisualStyleBackColor = false;
            // 
            // numScaleYLow
            // 
            this.mElectricProvider.SetElectric(this.numScaleYLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleYLow, -1);
            this.numScaleYLow.Increment = 0.1D;
            this.numScaleYLow.Location = new System.Drawing.Point(189, 99);
            this.numScaleYLow.Maximum = 10000D;
            this.numScaleYLow.Minimum = 0D;
            this.numScaleYLow.MinimumInclusive = false;
            this.numScaleYLow.Name = "numScaleYLow";
            this.mPropertyProvider.SetPath(this.numScaleYLow, "RunParams.ZoneScaleY.Low");
            this.numScaleYLow.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleYLow.TabIndex = 52;
            this.numScaleYLow.Value = double.Epsilon;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblScale);
            this.panel2.Controls.Add(this.lblScaleX);
            this.panel2.Controls.Add(this.lblDOFZone);
            this.panel2.Controls.Add(this.lblScaleY);
            this.panel2.Controls.Add(this.lblAngle);
            this.panel2.Controls.Add(this.lblSkew);
            this.panel2.Location = new System.Drawing.Point(-1, -1);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(56, 148);
            this.panel2.TabIndex = 1;
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(0, 51);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(41, 13);
            this.lblScale.TabIndex = 0;
            this.lblScale.Text = "~Scale";
            // 
            // lblScaleX
            // 
            this.lblScaleX.AutoSize = true;
            this.lblScaleX.Location = new System.Drawing.Point(0, 77);
            this.lblScaleX.Name = "lblScaleX";
            this.lblScaleX.Size = new System.Drawing.Size(48, 13);
            this.lblScaleX.TabIndex = 0;
            this.lblScaleX.Text = "~ScaleX";
            // 
            // lblDOFZone
            // 
            this.lblDOFZone.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOFZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDOFZone.Location = new System.Drawing.Point(-1, -1);
            this.lblDOFZone.Name = "lblDOFZone";
            this.lblDOFZone.Size = new System.Drawing.Size(54, 17);
            this.lblDOFZone.TabIndex = 0;
            this.lblDOFZone.Text = "~Zone";
            // 
            // lblScaleY
            // 
            this.lblScaleY.AutoSize = true;
            this.lblScaleY.Location = new System.Drawing.Point(0, 101);
            this.lblScaleY.Name = "lblScaleY";
            this.lblScaleY.Size = new System.Drawing.Size(48, 13);
            this.lblScaleY.TabIndex = 0;
            this.lblScaleY.Text = "~ScaleY";
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(0, 26);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(41, 13);
            this.lblAngle.TabIndex = 0;
            this.lblAngle.Text = "~Angle";
            // 
            // lblSkew
            // 
            this.lblSkew.AutoSize = true;
            this.lblSkew.Location = new System.Drawing.Point(0, 125);
            this.lblSkew.Name = "lblSkew";
            this.lblSkew.Size = new System.Drawing.Size(41, 13);
            this.lblSkew.TabIndex = 11;
            this.lblSkew.Text = "~Skew";
            // 
            // numScaleXLow
            // 
            this.mElectricProvider.SetElectric(this.numScaleXLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleXLow, -1);
            this.numScaleXLow.Increment = 0.1D;
            this.numScaleXLow.Location = new System.Drawing.Point(189, 75);
            this.numScaleXLow.Maximum = 10000D;
            this.numScaleXLow.Minimum = 0D;
            this.numScaleXLow.MinimumInclusive = false;
            this.numScaleXLow.Name = "numScaleXLow";
            this.mPropertyProvider.SetPath(this.numScaleXLow, "RunParams.ZoneScaleX.Low");
            this.numScaleXLow.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleXLow.TabIndex = 42;
            this.numScaleXLow.Value = double.Epsilon;
            // 
            // numAngleLow
            // 
            this.mElectricProvider.SetElectric(this.numAngleLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numAngleLow, -1);
            this.numAngleLow.Location = new System.Drawing.Point(189, 23);
            this.numAngleLow.Maximum = 100000D;
            this.numAngleLow.Minimum = -100000D;
            this.numAngleLow.Name = "numAngleLow";
            this.mPropertyProvider.SetPath(this.numAngleLow, "RunParams.ZoneAngle.Low");
            this.numAngleLow.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numAngleLow.TabIndex = 23;
            // 
            // numSkewHigh
            // 
            this.mElectricProvider.SetElectric(this.numSkewHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSkewHigh, -1);
            this.numSkewHigh.Location = new System.Drawing.Point(287, 122);
            this.numSkewHigh.Maximum = 100000D;
            this.numSkewHigh.Minimum = -100000D;
            this.numSkewHigh.Name = "numSkewHigh";
            this.mPropertyProvider.SetPath(this.numSkewHigh, "RunParams.ZoneSkew.High");
            this.numSkewHigh.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSkewHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numSkewHigh.TabIndex = 65;
            // 
            // numScaleLow
            // 
            this.mElectricProvider.SetElectric(this.numScaleLow, true);
            this.mElectricProvider.SetElectricIconPadding(this.numScaleLow, -1);
            this.numScaleLow.Increment = 0.1D;
            this.numScaleLow.Location = new System.Drawing.Point(189, 49);
            this.numScaleLow.Maximum = 10000D;
            this.numScaleLow.Minimum = 0D;
            this.numScaleLow.MinimumInclusive = false;
            this.numScaleLow.Name = "numScaleLow";
            this.mPropertyProvider.SetPath(this.numScaleLow, "RunParams.ZoneScale.Low");
            this.numScaleLow.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScaleLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numScaleLow.TabIndex = 32;
            this.numScaleLow.Value = double.Epsilon;
            // 
            // btnAngleLow
            // 
            this.btnAngleLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleLow.Location = new System.Drawing.Point(248, 23);
            this.btnAngleLow.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleLow.Name = "btnAngleLow";
            this.btnAngleLow.Size = new System.Drawing.Size(28, 20);
            this.btnAngleLow.TabIndex = 24;
            this.btnAngleLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleLow.UseCompatibleTextRendering = true;
            this.btnAngleLow.UseVisualStyleBackColor = false;
            // 
            // btnSkewOverlap
            // 
            this.btnSkewOverlap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewOverlap.Location = new System.Drawing.Point(448, 122);
            this.btnSkewOverlap.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewOverlap.Name = "btnSkewOverlap";
            this.btnSkewOverlap.Size = new System.Drawing.Size(28, 20);
            this.btnSkewOverlap.TabIndex = 68;
            this.btnSkewOverlap.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewOverlap.UseCompatibleTextRendering = true;
            this.btnSkewOverlap.UseVisualStyleBackColor = false;
            // 
            // numAngleHigh
            // 
            this.mElectricProvider.SetElectric(this.numAngleHigh, true);
            this.mElectricProvider.SetElectricIconPadding(this.numAngleHigh, -1);
            this.numAngleHigh.Location = new System.Drawing.Point(287, 23);
            this.numAngleHigh.Maximum = 100000D;
            this.numAngleHigh.Minimum = -100000D;
            this.numAngleHigh.Name = "numAngleHigh";
            this.mPropertyProvider.SetPath(this.numAngleHigh, "RunParams.ZoneAngle.High");
            this.numAngleHigh.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numAngleHigh.TabIndex = 25;
            // 
            // btnAngleHigh
            // 
            this.btnAngleHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleHigh.Location = new System.Drawing.Point(352, 23);
            this.btnAngleHigh.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleHigh.Name = "btnAngleHigh";
            this.btnAngleHigh.Size = new System.Drawing.Size(28, 20);
            this.btnAngleHigh.TabIndex = 26;
            this.btnAngleHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleHigh.UseCompatibleTextRendering = true;
            this.btnAngleHigh.UseVisualStyleBackColor = false;
            // 
            // numAngleOverlap
            // 
            this.mElectricProvider.SetElectric(this.numAngleOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numAngleOverlap, -1);
            this.numAngleOverlap.Location = new System.Drawing.Point(389, 23);
            this.numAngleOverlap.Maximum = 100000D;
            this.numAngleOverlap.Minimum = 0D;
            this.numAngleOverlap.Name = "numAngleOverlap";
            this.mPropertyProvider.SetPath(this.numAngleOverlap, "RunParams.ZoneAngle.Overlap");
            this.numAngleOverlap.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numAngleOverlap.TabIndex = 27;
            // 
            // btnAngleOverlap
            // 
            this.btnAngleOverlap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleOverlap.Location = new System.Drawing.Point(448, 23);
            this.btnAngleOverlap.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleOverlap.Name = "btnAngleOverlap";
            this.btnAngleOverlap.Size = new System.Drawing.Size(28, 20);
            this.btnAngleOverlap.TabIndex = 28;
            this.btnAngleOverlap.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleOverlap.UseCompatibleTextRendering = true;
            this.btnAngleOverlap.UseVisualStyleBackColor = false;
            // 
            // numSkewOverlap
            // 
            this.mElectricProvider.SetElectric(this.numSkewOverlap, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSkewOverlap, -1);
            this.numSkewOverlap.Location = new System.Drawing.Point(389, 122);
            this.numSkewOverlap.Maximum = 100000D;
            this.numSkewOverlap.Minimum = 0D;
            this.numSkewOverlap.Name = "numSkewOverlap";
            this.mPropertyProvider.SetPath(this.numSkewOverlap, "RunParams.ZoneSkew.Overlap");
            this.numSkewOverlap.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSkewOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numSkewOverlap.TabIndex = 67;
            // 
            // lblLeftNumberToFind
            // 
            this.lblLeftNumberToFind.Location = new System.Drawing.Point(12, 11);
            this.lblLeftNumberToFind.Name = "lblLeftNumberToFind";
            this.lblLeftNumberToFind.Size = new System.Drawing.Size(116, 13);
            this.lblLeftNumberToFind.TabIndex = 0;
            this.lblLeftNumberToFind.Text = "~Max no. to find:";
            // 
            // numNumberToFind
            // 
            this.mElectricProvider.SetElectric(this.numNumberToFind, true);
            this.numNumberToFind.Location = new System.Drawing.Point(145, 9);
            this.numNumberToFind.Minimum = 1D;
            this.numNumberToFind.Name = "numNumberToFind";
            this.mPropertyProvider.SetPath(this.numNumberToFind, "RunParams.MaximumNumberToFind");
            this.numNumberToFind.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToFind, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numNumberToFind.TabIndex = 0;
            this.numNumberToFind.Value = 1D;
            // 
            // lblLeftXYOverlap
            // 
            this.lblLeftXYOverlap.AutoSize = true;
            this.lblLeftXYOverlap.Location = new System.Drawing.Point(269, 293);
            this.lblLeftXYOverlap.Name = "lblLeftXYOverlap";
            this.lblLeftXYOverlap.Size = new System.Drawing.Size(69, 13);
            this.lblLeftXYOverlap.TabIndex = 0;
            this.lblLeftXYOverlap.Text = "~XY overlap:";
            // 
            // numXYOverlap
            // 
            this.mElectricProvider.SetElectric(this.numXYOverlap, true);
            this.numXYOverlap.Increment = 0.1D;
            this.numXYOverlap.Location = new System.Drawing.Point(405, 286);
            this.numXYOverlap.Maximum = 1D;
            this.numXYOverlap.Minimum = 0D;
            this.numXYOverlap.Name = "numXYOverlap";
            this.mPropertyProvider.SetPath(this.numXYOverlap, "RunParams.XYOverlap");
            this.numXYOverlap.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXYOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numXYOverlap.TabIndex = 76;
            // 
            // lblLeftAcceptThreshold
            // 
            this.lblLeftAcceptThreshold.AutoSize = true;
            this.lblLeftAcceptThreshold.Location = new System.Drawing.Point(12, 37);
            this.lblLeftAcceptThreshold.Name = "lblLeftAcceptThreshold";
            this.lblLeftAcceptThreshold.Size = new System.Drawing.Size(97, 13);
            this.lblLeftAcceptThreshold.TabIndex = 0;
            this.lblLeftAcceptThreshold.Text = "~Accept threshold:";
            // 
            // numAcceptThreshold
            // 
            this.mElectricProvider.SetElectric(this.numAcceptThreshold, true);
            this.numAcceptThreshold.Increment = 0.01D;
            this.numAcceptThreshold.Location = new System.Drawing.Point(146, 34);
            this.numAcceptThreshold.Maximum = 1D;
            this.numAcceptThreshold.Minimum = 0D;
            this.numAcceptThreshold.Name = "numAcceptThreshold";
            this.mPropertyProvider.SetPath(this.numAcceptThreshold, "RunParams.AcceptThreshold");
            this.numAcceptThreshold.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numAcceptThreshold.TabIndex = 2;
            // 
            // lblRightTimeout
            // 
            this.lblRightTimeout.AutoSize = true;
            this.lblRightTimeout.Location = new System.Drawing.Point(228, 67);
            this.lblRightTimeout.Name = "lblRightTimeout";
            this.lblRightTimeout.Size = new System.Drawing.Size(27, 13);
            this.lblRightTimeout.TabIndex = 0;
            this.lblRightTimeout.Text = "~ms";
            // 
            // numTimeout
            // 
            this.numTimeout.Location = new System.Drawing.Point(145, 60);
            this.numTimeout.Minimum = 0D;
            this.numTimeout.Name = "numTimeout";
            this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
            this.numTimeout.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numTimeout.TabIndex = 5;
            // 
            // lblLeftConfusionThreshold
            // 
            this.lblLeftConfusionThreshold.AutoSize = true;
            this.lblLeftConfusionThreshold.Location = new System.Drawing.Point(275, 47);
            this.lblLeftConfusionThreshold.Name = "lblLeftConfusionThreshold";
            this.lblLeftConfusionThreshold.Size = new System.Drawing.Size(114, 13);
            this.lblLeftConfusionThreshold.TabIndex = 0;
            this.lblLeftConfusionThreshold.Text = "~Confusion Threshold:";
            // 
            // numConfusionThreshold
            // 
            this.mElectricProvider.SetElectric(this.numConfusionThreshold, true);
            this.numConfusionThreshold.Increment = 0.1D;
            this.numConfusionThreshold.Location = new System.Drawing.Point(412, 43);
            this.numConfusionThreshold.Maximum = 1D;
            this.numConfusionThreshold.Minimum = 0D;
            this.numConfusionThreshold.Name = "numConfusionThreshold";
            this.mPropertyProvider.SetPath(this.numConfusionThreshold, "RunParams.ConfusionThreshold");
            this.numConfusionThreshold.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numConfusionThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numConfusionThreshold.TabIndex = 3;
            // 
            // chkTimeoutEnabled
            // 
            this.chkTimeoutEnabled.AutoSize = true;
            this.chkTimeoutEnabled.Location = new System.Drawing.Point(16, 61);
            this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "RunParams.TimeoutEnabled");
            this.chkTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTimeoutEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkTimeoutEnabled.TabIndex = 4;
            this.chkTimeoutEnabled.Text = "~Timeout:";
            this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
            // 
            // chkZoneUsePattern
            // 
            this.mElectricProvider.SetElectric(this.chkZoneUsePattern, true);
            this.chkZoneUsePattern.Location = new System.Drawing.Point(288, 95);
            this.chkZoneUsePattern.Name = "chkZoneUsePattern";
            this.mPropertyProvider.SetPath(this.chkZoneUsePattern, "RunParams.ZoneUsePattern");
            this.chkZoneUsePattern.Size = new System.Drawing.Size(184, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkZoneUsePattern, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkZoneUsePattern.TabIndex = 6;
            this.chkZoneUsePattern.Text = "~Use Pattern DOFs";
            this.chkZoneUsePattern.UseVisualStyleBackColor = true;
            // 
            // tpgSearchRegion
            // 
            this.tpgSearchRegion.Controls.Add(this.btnAdvSearch);
            this.tpgSearchRegion.Controls.Add(this.grpRunMode);
            this.tpgSearchRegion.Controls.Add(this.ctrlToolRegionSearch);
            this.tpgSearchRegion.Controls.Add(this.lblTopSearchRegionMode);
            this.tpgSearchRegion.Controls.Add(this.cboSearchRegionMode);
            this.tpgSearchRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgSearchRegion.Name = "tpgSearchRegion";
            this.tpgSearchRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgSearchRegion.TabIndex = 1;
            this.tpgSearchRegion.Text = "Search Region";
            // 
            // btnAdvSearch
            // 
            this.btnAdvSearch.ImageIndex = 0;
            this.btnAdvSearch.ImageList = this.mImageList;
            this.btnAdvSearch.Location = new System.Drawing.Point(457, 3);
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Size = new System.Drawing.Size(21, 21);
            this.btnAdvSearch.TabIndex = 5;
            this.btnAdvSearch.UseVisualStyleBackColor = true;
            this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
            // 
            // grpRunMode
            // 
            this.grpRunMode.Controls.Add(this.lblTranslationX);
            this.grpRunMode.Controls.Add(this.numTranslationX);
            this.grpRunMode.Controls.Add(this.lblTranslationY);
            this.grpRunMode.Controls.Add(this.numTranslationY);
            this.grpRunMode.Controls.Add(this.lblRunMode);
            this.grpRunMode.Controls.Add(this.cboRunMode);
            this.grpRunMode.Controls.Add(this.cogRectangleEditV21);
            this.grpRunMode.Controls.Add(this.cogCoordinateAxesEditV21);
            this.grpRunMode.Location = new System.Drawing.Point(261, 30);
            this.grpRunMode.Name = "grpRunMode";
            this.grpRunMode.Size = new System.Drawing.Size(214, 279);
            this.grpRunMode.TabIndex = 2;
            this.grpRunMode.TabStop = false;
            this.grpRunMode.Text = "~Advanced Search Modes";
            // 
            // lblTranslationX
            // 
            this.lblTranslationX.AutoSize = true;
            this.lblTranslationX.Location = new System.Drawing.Point(3, 232);
            this.lblTranslationX.Name = "lblTranslationX";
            this.lblTranslationX.Size = new System.Drawing.Size(136, 13);
            this.lblTranslationX.TabIndex = 13;
            this.lblTranslationX.Text = "~Translation Uncertainty X:";
            // 
            // numTranslationX
            // 
            this.mElectricProvider.SetElectric(this.numTranslationX, true);
            this.numTranslationX.Location = new System.Drawing.Point(146, 229);
            this.numTranslationX.Minimum = 0D;
            this.numTranslationX.Name = "numTranslationX";
            this.mPropertyProvider.SetPath(this.numTranslationX, "RunParams.StartPoseTranslationUncertaintyX");
            this.numTranslationX.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTranslationX, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numTranslationX.TabIndex = 14;
            // 
            // lblTranslationY
            // 
            this.lblTranslationY.AutoSize = true;
            this.lblTranslationY.Location = new System.Drawing.Point(3, 253);
            this.lblTranslationY.Name = "lblTranslationY";
            this.lblTranslationY.Size = new System.Drawing.Size(136, 13);
            this.lblTranslationY.TabIndex = 11;
            this.lblTranslationY.Text = "~Translation Uncertainty Y:";
            // 
            // numTranslationY
            // 
            this.mElectricProvider.SetElectric(this.numTranslationY, true);
            this.numTranslationY.Location = new System.Drawing.Point(146, 250);
            this.numTranslationY.Minimum = 0D;
            this.numTranslationY.Name = "numTranslationY";
            this.mPropertyProvider.SetPath(this.numTranslationY, "RunParams.StartPoseTranslationUncertaintyY");
            this.numTranslationY.Size = new System.Drawing.Size(66, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTranslationY, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.numTranslationY.TabIndex = 12;
            // 
            // lblRunMode
            // 
            this.lblRunMode.AutoSize = true;
            this.lblRunMode.Location = new System.Drawing.Point(12, 22);
            this.lblRunMode.Name = "lblRunMode";
            this.lblRunMode.Size = new System.Drawing.Size(67, 13);
            this.lblRunMode.TabIndex = 9;
            this.lblRunMode.Text = "~Run Mode:";
            // 
            // cboRunMode
            // 
            this.cboRunMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboRunMode, true);
            this.cboRunMode.FormattingEnabled = true;
            this.cboRunMode.Location = new System.Drawing.Point(12, 38);
            this.cboRunMode.Name = "cboRunMode";
            this.mPropertyProvider.SetPath(this.cboRunMode, "RunParams.RunMode");
            this.cboRunMode.Size = new System.Drawing.Size(196, 21);
            this.cboRunMode.TabIndex = 3;
            // 
            // cogRectangleEditV21
            // 
            this.cogRectangleEditV21.HideFitInImage = false;
            this.cogRectangleEditV21.HideSelectedSpaceName = true;
            this.cogRectangleEditV21.Location = new System.Drawing.Point(15, 80);
            this.cogRectangleEditV21.Name = "cogRectangleEditV21";
            this.cogRectangleEditV21.ReadOnly = false;
            this.cogRectangleEditV21.Size = new System.Drawing.Size(191, 173);
            this.cogRectangleEditV21.TabIndex = 8;
            // 
            // cogCoordinateAxesEditV21
            // 
            this.cogCoordinateAxesEditV21.HideFitInImage = false;
            this.cogCoordinateAxesEditV21.HideSelectedSpaceName = true;
            this.cogCoordinateAxesEditV21.Location = new System.Drawing.Point(7, 65);
            this.cogCoordinateAxesEditV21.Name = "cogCoordinateAxesEditV21";
            this.cogCoordinateAxesEditV21.ReadOnly = false;
            this.cogCoordinateAxesEditV21.ReadOnlySelectedSpaceName = true;
            this.cogCoordinateAxesEditV21.Size = new System.Drawing.Size(199, 188);
            this.cogCoordinateAxesEditV21.TabIndex = 10;
            // 
            // ctrlToolRegionSearch
            // 
            this.ctrlToolRegionSearch.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(255));
            this.ctrlToolRegionSearch.Location = new System.Drawing.Point(4, 56);
            this.ctrlToolRegionSearch.Name = "ctrlToolRegionSearch";
            this.ctrlToolRegionSearch.Path = "SearchRegion";
            this.ctrlToolRegionSearch.Size = new System.Drawing.Size(255, 299);
            this.ctrlToolRegionSearch.TabIndex = 2;
            // 
            // lblTopSearchRegionMode
            // 
            this.lblTopSearchRegionMode.Location = new System.Drawing.Point(12, 14);
            this.lblTopSearchRegionMode.Name = "lblTopSearchRegionMode";
            this.lblTopSearchRegionMode.Size = new System.Drawing.Size(233, 14);
            this.lblTopSearchRegionMode.TabIndex = 0;
            this.lblTopSearchRegionMode.Text = "~Region Mode:";
            // 
            // cboSearchRegionMode
            // 
            this.cboSearchRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboSearchRegionMode, true);
            this.cboSearchRegionMode.FormattingEnabled = true;
            this.cboSearchRegionMode.Location = new System.Drawing.Point(13, 30);
            this.cboSearchRegionMode.Name = "cboSearchRegionMode";
            this.mPropertyProvider.SetPath(this.cboSearchRegionMode, "RunParams.SearchRegionMode");
            this.cboSearchRegionMode.Size = new System.Drawing.Size(233, 21);
            this.cboSearchRegionMode.TabIndex = 0;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpResults);
            this.tpgGraphics.Controls.Add(this.grpTrainFeatures);
            this.tpgGraphics.Controls.Add(this.grpDiagnostics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "Graphics";
            // 
            // grpResults
            // 
            this.grpResults.Controls.Add(this.chkShowResultOrigins);
            this.grpResults.Controls.Add(this.chkShowCoordinateAxes);
            this.grpResults.Controls.Add(this.chkShowResultRegions);
            this.grpResults.Location = new System.Drawing.Point(16, 71);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new System.Drawing.Size(454, 73);
            this.grpResults.TabIndex = 1;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "~ Results";
            // 
            // chkShowResultOrigins
            // 
            this.chkShowResultOrigins.AutoSize = true;
            this.chkShowResultOrigins.Location = new System.Drawing.Point(12, 19);
            this.mPropertyProvider.SetMask(this.chkShowResultOrigins, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowResultOrigins, true);
            this.chkShowResultOrigins.Name = "chkShowResultOrigins";
            this.mPropertyProvider.SetPath(this.chkShowResultOrigins, "LastRunRecordEnable");
            this.chkShowResultOrigins.Size = new System.Drawing.Size(95, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultOrigins, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowResultOrigins.TabIndex = 0;
            this.chkShowResultOrigins.Text = "~Show Origins";
            this.chkShowResultOrigins.UseVisualStyleBackColor = true;
            // 
            // chkShowCoordinateAxes
            // 
            this.chkShowCoordinateAxes.AutoSize = true;
            this.chkShowCoordinateAxes.Location = new System.Drawing.Point(214, 19);
            this.mPropertyProvider.SetMask(this.chkShowCoordinateAxes, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowCoordinateAxes, true);
            this.chkShowCoordinateAxes.Name = "chkShowCoordinateAxes";
            this.mPropertyProvider.SetPath(this.chkShowCoordinateAxes, "LastRunRecordEnable");
            this.chkShowCoordinateAxes.Size = new System.Drawing.Size(140, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCoordinateAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowCoordinateAxes.TabIndex = 1;
            this.chkShowCoordinateAxes.Text = "~Show Coordinate Axes";
            this.chkShowCoordinateAxes.UseVisualStyleBackColor = true;
            // 
            // chkShowResultRegions
            // 
            this.chkShowResultRegions.AutoSize = true;
            this.chkShowResultRegions.Location = new System.Drawing.Point(12, 43);
            this.mPropertyProvider.SetMask(this.chkShowResultRegions, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowResultRegions, true);
            this.chkShowResultRegions.Name = "chkShowResultRegions";
            this.mPropertyProvider.SetPath(this.chkShowResultRegions, "LastRunRecordEnable");
            this.chkShowResultRegions.Size = new System.Drawing.Size(135, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowResultRegions.TabIndex = 2;
            this.chkShowResultRegions.Text = "~Show Match Regions";
            this.chkShowResultRegions.UseVisualStyleBackColor = true;
            // 
            // grpTrainFeatures
            // 
            this.grpTrainFeatures.Controls.Add(this.chkShowSearchImgMask);
            this.grpTrainFeatures.Controls.Add(this.chkShowTrainImgMask);
            this.grpTrainFeatures.Location = new System.Drawing.Point(16, 14);
            this.grpTrainFeatures.Name = "grpTrainFeatures";
            this.grpTrainFeatures.Size = new System.Drawing.Size(454, 51);
            this.grpTrainFeatures.TabIndex = 0;
            this.grpTrainFeatures.TabStop = false;
            this.grpTrainFeatures.Text = "~Train Features";
            // 
            // chkShowSearchImgMask
            // 
            this.chkShowSearchImgMask.AutoSize = true;
            this.chkShowSearchImgMask.Location = new System.Drawing.Point(12, 19);
            this.mPropertyProvider.SetMask(this.chkShowSearchImgMask, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchImgMask, true);
            this.chkShowSearchImgMask.Name = "chkShowSearchImgMask";
            this.mPropertyProvider.SetPath(this.chkShowSearchImgMask, "CurrentRecordEnable");
            this.chkShowSearchImgMask.Size = new System.Drawing.Size(158, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchImgMask, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowSearchImgMask.TabIndex = 0;
            this.chkShowSearchImgMask.Text = "~Show Search Image Mask";
            this.chkShowSearchImgMask.UseVisualStyleBackColor = true;
            // 
            // chkShowTrainImgMask
            // 
            this.chkShowTrainImgMask.AutoSize = true;
            this.chkShowTrainImgMask.Location = new System.Drawing.Point(214, 19);
            this.mPropertyProvider.SetMask(this.chkShowTrainImgMask, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainImgMask, true);
            this.chkShowTrainImgMask.Name = "chkShowTrainImgMask";
            this.mPropertyProvider.SetPath(this.chkShowTrainImgMask, "CurrentRecordEnable");
            this.chkShowTrainImgMask.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainImgMask, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowTrainImgMask.TabIndex = 1;
            this.chkShowTrainImgMask.Text = "~Show Train Image Mask";
            this.chkShowTrainImgMask.UseVisualStyleBackColor = true;
            // 
            // grpDiagnostics
            // 
            this.grpDiagnostics.Controls.Add(this.lblShowInputImg);
            this.grpDiagnostics.Controls.Add(this.radShowInputImage2);
            this.grpDiagnostics.Controls.Add(this.radShowInputImage1);
            this.grpDiagnostics.Controls.Add(this.radShowInputImage);
            this.grpDiagnostics.Controls.Add(this.chkShowSearchRegion);
            this.grpDiagnostics.Controls.Add(this.chkShowDiagSearchImgMask);
            this.grpDiagnostics.Location = new System.Drawing.Point(16, 150);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new System.Drawing.Size(454, 89);
            this.grpDiagnostics.TabIndex = 2;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point(7, 21);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "~Show Input Image:";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 3);
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(387, 21);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.radShowInputImage2.TabIndex = 2;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(153, 21);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 2);
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(280, 21);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.radShowInputImage.TabIndex = 1;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // chkShowSearchRegion
            // 
            this.chkShowSearchRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowSearchRegion, true);
            this.chkShowSearchRegion.Location = new System.Drawing.Point(12, 57);
            this.mPropertyProvider.SetMask(this.chkShowSearchRegion, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchRegion, true);
            this.chkShowSearchRegion.Name = "chkShowSearchRegion";
            this.mPropertyProvider.SetPath(this.chkShowSearchRegion, "LastRunRecordDiagEnable");
            this.chkShowSearchRegion.Size = new System.Drawing.Size(134, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowSearchRegion.TabIndex = 3;
            this.chkShowSearchRegion.Text = "~Show Search Region";
            this.chkShowSearchRegion.UseVisualStyleBackColor = true;
            // 
            // chkShowDiagSearchImgMask
            // 
            this.chkShowDiagSearchImgMask.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowDiagSearchImgMask, true);
            this.chkShowDiagSearchImgMask.Location = new System.Drawing.Point(210, 57);
            this.mPropertyProvider.SetMask(this.chkShowDiagSearchImgMask, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagSearchImgMask, true);
            this.chkShowDiagSearchImgMask.Name = "chkShowDiagSearchImgMask";
            this.mPropertyProvider.SetPath(this.chkShowDiagSearchImgMask, "LastRunRecordDiagEnable");
            this.chkShowDiagSearchImgMask.Size = new System.Drawing.Size(211, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagSearchImgMask, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.chkShowDiagSearchImgMask.TabIndex = 4;
            this.chkShowDiagSearchImgMask.Text = "~Show Diagnostic Search Image Mask";
            this.chkShowDiagSearchImgMask.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.cogResults);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 325);
            this.tpgResults.TabIndex = 1;
            this.tpgResults.Text = "Results";
            // 
            // cogResults
            // 
            this.cogResults.BackColor = System.Drawing.SystemColors.Control;
            this.cogResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogResults.Location = new System.Drawing.Point(0, 0);
            this.cogResults.Name = "cogResults";
            this.cogResults.Size = new System.Drawing.Size(481, 325);
            this.cogResults.TabIndex = 0;
            // 
            // lblCompression
            // 
            this.lblCompression.Location = new System.Drawing.Point(183, 77);
            this.lblCompression.Name = "lblCompression";
            this.lblCompression.Size = new System.Drawing.Size(121, 13);
            this.lblCompression.TabIndex = 0;
            this.lblCompression.Text = "~Compression:";
            // 
            // PatternDisplay
            // 
            this.PatternDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.PatternDisplay.ColorMapLowerRoiLimit = 0D;
            this.PatternDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.PatternDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.PatternDisplay.ColorMapUpperRoiLimit = 1D;
            this.PatternDisplay.DoubleTapZoomCycleLength = 2;
            this.PatternDisplay.DoubleTapZoomSensitivity = 2.5D;
            this.PatternDisplay.Location = new System.Drawing.Point(6, 18);
            this.PatternDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.PatternDisplay.MouseWheelSensitivity = 1D;
            this.PatternDisplay.Name = "PatternDisplay";
            this.PatternDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PatternDisplay.OcxState")));
            this.PatternDisplay.Size = new System.Drawing.Size(170, 132);
            this.PatternDisplay.TabIndex = 0;
            // 
            // btnSavePattern
            // 
            this.btnSavePattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSavePattern.Location = new System.Drawing.Point(93, 150);
            this.btnSavePattern.Margin = new System.Windows.Forms.Padding(2);
            this.btnSavePattern.Name = "btnSavePattern";
            this.btnSavePattern.Size = new System.Drawing.Size(83, 26);
            this.btnSavePattern.TabIndex = 10;
            this.btnSavePattern.Text = "~Save Pattern";
            this.btnSavePattern.UseCompatibleTextRendering = true;
            this.btnSavePattern.UseVisualStyleBackColor = false;
            // 
            // btnLoadPattern
            // 
            this.btnLoadPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoadPattern.Location = new System.Drawing.Point(6, 150);
            this.btnLoadPattern.Margin = new System.Windows.Forms.Padding(2);
            this.btnLoadPattern.Name = "btnLoadPattern";
            this.btnLoadPattern.Size = new System.Drawing.Size(83, 25);
            this.btnLoadPattern.TabIndex = 9;
            this.btnLoadPattern.Text = "~Load Pattern";
            this.btnLoadPattern.UseCompatibleTextRendering = true;
            this.btnLoadPattern.UseVisualStyleBackColor = false;
            // 
            // btnGrabTrainImage
            // 
            this.btnGrabTrainImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGrabTrainImage.Location = new System.Drawing.Point(289, 48);
            this.btnGrabTrainImage.Margin = new System.Windows.Forms.Padding(2);
            this.btnGrabTrainImage.Name = "btnGrabTrainImage";
            this.btnGrabTrainImage.Size = new System.Drawing.Size(158, 25);
            this.btnGrabTrainImage.TabIndex = 2;
            this.btnGrabTrainImage.Text = "~Grab Train Image";
            this.btnGrabTrainImage.UseCompatibleTextRendering = true;
            this.btnGrabTrainImage.UseVisualStyleBackColor = false;
            // 
            // grpTrainGrainLimits
            // 
            this.grpTrainGrainLimits.Controls.Add(this.cboGenerationMode);
            this.grpTrainGrainLimits.Controls.Add(this.lblGranularityLimits);
            this.grpTrainGrainLimits.Controls.Add(this.lblGenerationMode);
            this.grpTrainGrainLimits.Controls.Add(this.lblLeftFineLimit);
            this.grpTrainGrainLimits.Controls.Add(this.numFineLimit);
            this.grpTrainGrainLimits.Controls.Add(this.lblLeftCoarseLimit);
            this.grpTrainGrainLimits.Controls.Add(this.numCoarseLimit);
            this.grpTrainGrainLimits.Controls.Add(this.chkAutoSelect);
            this.grpTrainGrainLimits.Location = new System.Drawing.Point(181, 118);
            this.grpTrainGrainLimits.Name = "grpTrainGrainLimits";
            this.grpTrainGrainLimits.Size = new System.Drawing.Size(280, 87);
            this.grpTrainGrainLimits.TabIndex = 5;
            this.grpTrainGrainLimits.TabStop = false;
            this.grpTrainGrainLimits.Text = "~Feature Granularity";
            // 
            // cboGenerationMode
            // 
            this.cboGenerationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGenerationMode.FormattingEnabled = true;
            this.cboGenerationMode.Location = new System.Drawing.Point(114, 61);
            this.cboGenerationMode.Name = "cboGenerationMode";
            this.mPropertyProvider.SetPath(this.cboGenerationMode, "Pattern.GranularityMode");
            this.cboGenerationMode.Size = new System.Drawing.Size(152, 21);
            this.cboGenerationMode.TabIndex = 8;
            // 
            // lblGranularityLimits
            // 
            this.lblGranularityLimits.AutoSize = true;
            this.lblGranularityLimits.Location = new System.Drawing.Point(1, 16);
            this.lblGranularityLimits.Name = "lblGranularityLimits";
            this.lblGranularityLimits.Size = new System.Drawing.Size(43, 13);
            this.lblGranularityLimits.TabIndex = 3;
            this.lblGranularityLimits.Text = "~Limits:";
            // 
            // lblGenerationMode
            // 
            this.lblGenerationMode.AutoSize = true;
            this.lblGenerationMode.Location = new System.Drawing.Point(1, 64);
            this.lblGenerationMode.Name = "lblGenerationMode";
            this.lblGenerationMode.Size = new System.Drawing.Size(99, 13);
            this.lblGenerationMode.TabIndex = 4;
            this.lblGenerationMode.Text = "~Generation Mode:";
            // 
            // lblLeftFineLimit
            // 
            this.lblLeftFineLimit.AutoSize = true;
            this.lblLeftFineLimit.Location = new System.Drawing.Point(193, 19);
            this.lblLeftFineLimit.Name = "lblLeftFineLimit";
            this.lblLeftFineLimit.Size = new System.Drawing.Size(37, 13);
            this.lblLeftFineLimit.TabIndex = 0;
            this.lblLeftFineLimit.Text = "~Fine:";
            // 
            // numFineLimit
            // 
            this.numFineLimit.BackColor = System.Drawing.SystemColors.Window;
            this.numFineLimit.Increment = 0.1D;
            this.numFineLimit.Location = new System.Drawing.Point(196, 32);
            this.numFineLimit.Maximum = 25.5D;
            this.numFineLimit.Minimum = 1D;
            this.numFineLimit.Name = "numFineLimit";
            this.mPropertyProvider.SetPath(this.numFineLimit, "Pattern.GrainLimitFine");
            this.numFineLimit.Size = new System.Drawing.Size(70, 20);
            this.numFineLimit.TabIndex = 7;
            this.numFineLimit.Value = 1D;
            // 
            // lblLeftCoarseLimit
            // 
            this.lblLeftCoarseLimit.AutoSize = true;
            this.lblLeftCoarseLimit.Location = new System.Drawing.Point(112, 19);
            this.lblLeftCoarseLimit.Name = "lblLeftCoarseLimit";
            this.lblLeftCoarseLimit.Size = new System.Drawing.Size(50, 13);
            this.lblLeftCoarseLimit.TabIndex = 0;
            this.lblLeftCoarseLimit.Text = "~Coarse:";
            // 
            // numCoarseLimit
            // 
            this.numCoarseLimit.BackColor = System.Drawing.SystemColors.Window;
            this.numCoarseLimit.Increment = 0.1D;
            this.numCoarseLimit.Location = new System.Drawing.Point(114, 32);
            this.numCoarseLimit.Maximum = 25.5D;
            this.numCoarseLimit.Minimum = 1D;
            this.numCoarseLimit.Name = "numCoarseLimit";
            this.mPropertyProvider.SetPath(this.numCoarseLimit, "Pattern.GrainLimitCoarse");
            this.numCoarseLimit.Size = new System.Drawing.Size(70, 20);
            this.numCoarseLimit.TabIndex = 6;
            this.numCoarseLimit.Value = 1D;
            // 
            // chkAutoSelect
            // 
            this.chkAutoSelect.Location = new System.Drawing.Point(18, 32);
            this.chkAutoSelect.Name = "chkAutoSelect";
            this.mPropertyProvider.SetPath(this.chkAutoSelect, "Pattern.GrainLimitAutoSelect");
            this.chkAutoSelect.Size = new System.Drawing.Size(88, 17);
            this.chkAutoSelect.TabIndex = 5;
            this.chkAutoSelect.Text = "~Auto Select";
            this.chkAutoSelect.UseVisualStyleBackColor = true;
            // 
            // btnTrain
            // 
            this.btnTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTrain.Location = new System.Drawing.Point(185, 48);
            this.btnTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(76, 25);
            this.btnTrain.TabIndex = 1;
            this.btnTrain.Text = "~Train";
            this.btnTrain.UseCompatibleTextRendering = true;
            this.btnTrain.UseVisualStyleBackColor = false;
            // 
            // lblTopTrainMode
            // 
            this.lblTopTrainMode.Location = new System.Drawing.Point(183, 7);
            this.lblTopTrainMode.Name = "lblTopTrainMode";
            this.lblTopTrainMode.Size = new System.Drawing.Size(264, 13);
            this.lblTopTrainMode.TabIndex = 0;
            this.lblTopTrainMode.Text = "~Train Mode:";
            // 
            // cboTrainMode
            // 
            this.cboTrainMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTrainMode.FormattingEnabled = true;
            this.cboTrainMode.Location = new System.Drawing.Point(186, 22);
            this.cboTrainMode.Name = "cboTrainMode";
            this.mPropertyProvider.SetPath(this.cboTrainMode, "Pattern.TrainMode");
            this.cboTrainMode.Size = new System.Drawing.Size(261, 21);
            this.cboTrainMode.TabIndex = 0;
            // 
            // lblPattern
            // 
            this.lblPattern.Location = new System.Drawing.Point(9, 2);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(170, 13);
            this.lblPattern.TabIndex = 0;
            this.lblPattern.Text = "~Pattern:";
            // 
            // btnAdvTrain
            // 
            this.btnAdvTrain.ImageIndex = 0;
            this.btnAdvTrain.ImageList = this.mImageList;
            this.btnAdvTrain.Location = new System.Drawing.Point(457, 3);
            this.btnAdvTrain.Name = "btnAdvTrain";
            this.btnAdvTrain.Size = new System.Drawing.Size(21, 21);
            this.btnAdvTrain.TabIndex = 0;
            this.btnAdvTrain.UseVisualStyleBackColor = true;
            this.btnAdvTrain.Click += new System.EventHandler(this.btnAdvTrain_Click);
            // 
            // numScaleYOverlapTrain
            // 
            this.numScaleYOverlapTrain.Increment = 0.1D;
            this.numScaleYOverlapTrain.Location = new System.Drawing.Point(387, 99);
            this.numScaleYOverlapTrain.Minimum = 1D;
            this.numScaleYOverlapTrain.Name = "numScaleYOverlapTrain";
            this.mPropertyProvider.SetPath(this.numScaleYOverlapTrain, "Pattern.ZoneScaleY.Overlap");
            this.numScaleYOverlapTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleYOverlapTrain.TabIndex = 54;
            this.numScaleYOverlapTrain.Value = 1D;
            // 
            // btnScaleTrain
            // 
            this.btnScaleTrain.ImageIndex = 11;
            this.btnScaleTrain.ImageList = this.imlButtons;
            this.btnScaleTrain.Location = new System.Drawing.Point(163, 50);
            this.btnScaleTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnScaleTrain.Name = "btnScaleTrain";
            this.btnScaleTrain.Size = new System.Drawing.Size(18, 19);
            this.btnScaleTrain.TabIndex = 31;
            this.btnScaleTrain.UseCompatibleTextRendering = true;
            this.btnScaleTrain.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnSkewTrain);
            this.panel1.Controls.Add(this.numScaleYOverlapTrain);
            this.panel1.Controls.Add(this.numSkewLowTrain);
            this.panel1.Controls.Add(this.btnScaleTrain);
            this.panel1.Controls.Add(this.btnSkewLowTrain);
            this.panel1.Controls.Add(this.btnSkewHighTrain);
            this.panel1.Controls.Add(this.numScaleXOverlapTrain);
            this.panel1.Controls.Add(this.numScaleOverlapTrain);
            this.panel1.Controls.Add(this.numSkewHighTrain);
            this.panel1.Controls.Add(this.btnScaleYTrain);
            this.panel1.Controls.Add(this.numSkewOverlapTrain);
            this.panel1.Controls.Add(this.numScaleYHighTrain);
            this.panel1.Controls.Add(this.btnScaleXTrain);
            this.panel1.Controls.Add(this.btnSkewOverlapTrain);
            this.panel1.Controls.Add(this.numScaleXHighTrain);
            this.panel1.Controls.Add(this.btnAngleTrain);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.numScaleHighTrain);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.numScaleYLowTrain);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.numScaleXLowTrain);
            this.panel1.Controls.Add(this.numAngleLowTrain);
            this.panel1.Controls.Add(this.numScaleLowTrain);
            this.panel1.Controls.Add(this.btnAngleLowTrain);
            this.panel1.Controls.Add(this.numAngleHighTrain);
            this.panel1.Controls.Add(this.btnAngleHighTrain);
            this.panel1.Controls.Add(this.numAngleOverlapTrain);
            this.panel1.Controls.Add(this.btnAngleOverlapTrain);
            this.panel1.Location = new System.Drawing.Point(3, 209);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 148);
            this.panel1.TabIndex = 4;
            // 
            // btnSkewTrain
            // 
            this.btnSkewTrain.ImageIndex = 11;
            this.btnSkewTrain.ImageList = this.imlButtons;
            this.btnSkewTrain.Location = new System.Drawing.Point(163, 122);
            this.btnSkewTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewTrain.Name = "btnSkewTrain";
            this.btnSkewTrain.Size = new System.Drawing.Size(18, 19);
            this.btnSkewTrain.TabIndex = 62;
            this.btnSkewTrain.UseCompatibleTextRendering = true;
            this.btnSkewTrain.UseVisualStyleBackColor = false;
            // 
            // numSkewLowTrain
            // 
            this.numSkewLowTrain.Location = new System.Drawing.Point(188, 121);
            this.numSkewLowTrain.Maximum = 100000D;
            this.numSkewLowTrain.Minimum = -100000D;
            this.numSkewLowTrain.Name = "numSkewLowTrain";
            this.mPropertyProvider.SetPath(this.numSkewLowTrain, "Pattern.ZoneSkew.Low");
            this.numSkewLowTrain.Size = new System.Drawing.Size(65, 20);
            this.numSkewLowTrain.TabIndex = 63;
            // 
            // btnSkewLowTrain
            // 
            this.btnSkewLowTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewLowTrain.Location = new System.Drawing.Point(253, 121);
            this.btnSkewLowTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewLowTrain.Name = "btnSkewLowTrain";
            this.btnSkewLowTrain.Size = new System.Drawing.Size(28, 20);
            this.btnSkewLowTrain.TabIndex = 64;
            this.btnSkewLowTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewLowTrain.UseCompatibleTextRendering = true;
            this.btnSkewLowTrain.UseVisualStyleBackColor = false;
            // 
            // btnSkewHighTrain
            // 
            this.btnSkewHighTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewHighTrain.Location = new System.Drawing.Point(355, 121);
            this.btnSkewHighTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewHighTrain.Name = "btnSkewHighTrain";
            this.btnSkewHighTrain.Size = new System.Drawing.Size(28, 20);
            this.btnSkewHighTrain.TabIndex = 66;
            this.btnSkewHighTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewHighTrain.UseCompatibleTextRendering = true;
            this.btnSkewHighTrain.UseVisualStyleBackColor = false;
            // 
            // numScaleXOverlapTrain
            // 
            this.numScaleXOverlapTrain.Increment = 0.1D;
            this.numScaleXOverlapTrain.Location = new System.Drawing.Point(387, 75);
            this.numScaleXOverlapTrain.Minimum = 1D;
            this.numScaleXOverlapTrain.Name = "numScaleXOverlapTrain";
            this.mPropertyProvider.SetPath(this.numScaleXOverlapTrain, "Pattern.ZoneScaleX.Overlap");
            this.numScaleXOverlapTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleXOverlapTrain.TabIndex = 44;
            this.numScaleXOverlapTrain.Value = 1D;
            // 
            // numScaleOverlapTrain
            // 
            this.numScaleOverlapTrain.Increment = 0.1D;
            this.numScaleOverlapTrain.Location = new System.Drawing.Point(387, 49);
            this.numScaleOverlapTrain.Minimum = 1D;
            this.numScaleOverlapTrain.Name = "numScaleOverlapTrain";
            this.mPropertyProvider.SetPath(this.numScaleOverlapTrain, "Pattern.ZoneScale.Overlap");
            this.numScaleOverlapTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleOverlapTrain.TabIndex = 34;
            this.numScaleOverlapTrain.Value = 1D;
            // 
            // numSkewHighTrain
            // 
            this.numSkewHighTrain.Location = new System.Drawing.Point(290, 121);
            this.numSkewHighTrain.Maximum = 100000D;
            this.numSkewHighTrain.Minimum = -100000D;
            this.numSkewHighTrain.Name = "numSkewHighTrain";
            this.mPropertyProvider.SetPath(this.numSkewHighTrain, "Pattern.ZoneSkew.High");
            this.numSkewHighTrain.Size = new System.Drawing.Size(65, 20);
            this.numSkewHighTrain.TabIndex = 65;
            // 
            // btnScaleYTrain
            // 
            this.btnScaleYTrain.ImageIndex = 11;
            this.btnScaleYTrain.ImageList = this.imlButtons;
            this.btnScaleYTrain.Location = new System.Drawing.Point(163, 100);
            this.btnScaleYTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnScaleYTrain.Name = "btnScaleYTrain";
            this.btnScaleYTrain.Size = new System.Drawing.Size(18, 19);
            this.btnScaleYTrain.TabIndex = 51;
            this.btnScaleYTrain.UseCompatibleTextRendering = true;
            this.btnScaleYTrain.UseVisualStyleBackColor = false;
            // 
            // numSkewOverlapTrain
            // 
            this.numSkewOverlapTrain.Location = new System.Drawing.Point(387, 121);
            this.numSkewOverlapTrain.Maximum = 100000D;
            this.numSkewOverlapTrain.Minimum = 0D;
            this.numSkewOverlapTrain.Name = "numSkewOverlapTrain";
            this.mPropertyProvider.SetPath(this.numSkewOverlapTrain, "Pattern.ZoneSkew.Overlap");
            this.numSkewOverlapTrain.Size = new System.Drawing.Size(60, 20);
            this.numSkewOverlapTrain.TabIndex = 67;
            // 
            // numScaleYHighTrain
            // 
            this.numScaleYHighTrain.Increment = 0.1D;
            this.numScaleYHighTrain.Location = new System.Drawing.Point(290, 99);
            this.numScaleYHighTrain.Maximum = 10000D;
            this.numScaleYHighTrain.Minimum = 0D;
            this.numScaleYHighTrain.MinimumInclusive = false;
            this.numScaleYHighTrain.Name = "numScaleYHighTrain";
            this.mPropertyProvider.SetPath(this.numScaleYHighTrain, "Pattern.ZoneScaleY.High");
            this.numScaleYHighTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleYHighTrain.TabIndex = 53;
            this.numScaleYHighTrain.Value = double.Epsilon;
            // 
            // btnScaleXTrain
            // 
            this.btnScaleXTrain.ImageIndex = 11;
            this.btnScaleXTrain.ImageList = this.imlButtons;
            this.btnScaleXTrain.Location = new System.Drawing.Point(163, 76);
            this.btnScaleXTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnScaleXTrain.Name = "btnScaleXTrain";
            this.btnScaleXTrain.Size = new System.Drawing.Size(18, 19);
            this.btnScaleXTrain.TabIndex = 41;
            this.btnScaleXTrain.UseCompatibleTextRendering = true;
            this.btnScaleXTrain.UseVisualStyleBackColor = false;
            // 
            // btnSkewOverlapTrain
            // 
            this.btnSkewOverlapTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewOverlapTrain.Location = new System.Drawing.Point(446, 121);
            this.btnSkewOverlapTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewOverlapTrain.Name = "btnSkewOverlapTrain";
            this.btnSkewOverlapTrain.Size = new System.Drawing.Size(28, 20);
            this.btnSkewOverlapTrain.TabIndex = 68;
            this.btnSkewOverlapTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewOverlapTrain.UseCompatibleTextRendering = true;
            this.btnSkewOverlapTrain.UseVisualStyleBackColor = false;
            // 
            // numScaleXHighTrain
            // 
            this.numScaleXHighTrain.Increment = 0.1D;
            this.numScaleXHighTrain.Location = new System.Drawing.Point(290, 75);
            this.numScaleXHighTrain.Maximum = 10000D;
            this.numScaleXHighTrain.Minimum = 0D;
            this.numScaleXHighTrain.MinimumInclusive = false;
            this.numScaleXHighTrain.Name = "numScaleXHighTrain";
            this.mPropertyProvider.SetPath(this.numScaleXHighTrain, "Pattern.ZoneScaleX.High");
            this.numScaleXHighTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleXHighTrain.TabIndex = 43;
            this.numScaleXHighTrain.Value = double.Epsilon;
            // 
            // btnAngleTrain
            // 
            this.btnAngleTrain.ImageIndex = 11;
            this.btnAngleTrain.ImageList = this.imlButtons;
            this.btnAngleTrain.Location = new System.Drawing.Point(163, 24);
            this.btnAngleTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleTrain.Name = "btnAngleTrain";
            this.btnAngleTrain.Size = new System.Drawing.Size(18, 19);
            this.btnAngleTrain.TabIndex = 22;
            this.btnAngleTrain.UseCompatibleTextRendering = true;
            this.btnAngleTrain.UseVisualStyleBackColor = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.lblDOFLowTrain);
            this.panel5.Controls.Add(this.lblDOFHighTrain);
            this.panel5.Controls.Add(this.lblDOFOverlapTrain);
            this.panel5.Location = new System.Drawing.Point(174, -1);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(307, 17);
            this.panel5.TabIndex = 3;
            // 
            // lblDOFLowTrain
            // 
            this.lblDOFLowTrain.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOFLowTrain.Location = new System.Drawing.Point(13, 0);
            this.lblDOFLowTrain.Name = "lblDOFLowTrain";
            this.lblDOFLowTrain.Size = new System.Drawing.Size(85, 15);
            this.lblDOFLowTrain.TabIndex = 0;
            this.lblDOFLowTrain.Text = "~Low";
            this.lblDOFLowTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDOFHighTrain
            // 
            this.lblDOFHighTrain.Location = new System.Drawing.Point(113, 0);
            this.lblDOFHighTrain.Name = "lblDOFHighTrain";
            this.lblDOFHighTrain.Size = new System.Drawing.Size(88, 14);
            this.lblDOFHighTrain.TabIndex = 0;
            this.lblDOFHighTrain.Text = "~High";
            this.lblDOFHighTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDOFOverlapTrain
            // 
            this.lblDOFOverlapTrain.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOFOverlapTrain.Location = new System.Drawing.Point(216, 0);
            this.lblDOFOverlapTrain.Name = "lblDOFOverlapTrain";
            this.lblDOFOverlapTrain.Size = new System.Drawing.Size(98, 14);
            this.lblDOFOverlapTrain.TabIndex = 0;
            this.lblDOFOverlapTrain.Text = "~Overlap";
            this.lblDOFOverlapTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numScaleHighTrain
            // 
            this.numScaleHighTrain.Increment = 0.1D;
            this.numScaleHighTrain.Location = new System.Drawing.Point(290, 49);
            this.numScaleHighTrain.Maximum = 10000D;
            this.numScaleHighTrain.Minimum = 0D;
            this.numScaleHighTrain.MinimumInclusive = false;
            this.numScaleHighTrain.Name = "numScaleHighTrain";
            this.mPropertyProvider.SetPath(this.numScaleHighTrain, "Pattern.ZoneScale.High");
            this.numScaleHighTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleHighTrain.TabIndex = 33;
            this.numScaleHighTrain.Value = double.Epsilon;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.lblDOFNominalTrain);
            this.panel6.Controls.Add(this.numScaleYNominalTrain);
            this.panel6.Controls.Add(this.numAngleNominalTrain);
            this.panel6.Controls.Add(this.numScaleXNominalTrain);
            this.panel6.Controls.Add(this.btnAngleNominalTrain);
            this.panel6.Controls.Add(this.numScaleNominalTrain);
            this.panel6.Controls.Add(this.btnSkewNominalTrain);
            this.panel6.Controls.Add(this.numSkewNominalTrain);
            this.panel6.Location = new System.Drawing.Point(56, -1);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(119, 148);
            this.panel6.TabIndex = 2;
            // 
            // lblDOFNominalTrain
            // 
            this.lblDOFNominalTrain.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOFNominalTrain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDOFNominalTrain.Location = new System.Drawing.Point(-1, -1);
            this.lblDOFNominalTrain.Name = "lblDOFNominalTrain";
            this.lblDOFNominalTrain.Size = new System.Drawing.Size(119, 17);
            this.lblDOFNominalTrain.TabIndex = 0;
            this.lblDOFNominalTrain.Text = "~Nominal";
            this.lblDOFNominalTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numScaleYNominalTrain
            // 
            this.numScaleYNominalTrain.Increment = 0.1D;
            this.numScaleYNominalTrain.Location = new System.Drawing.Point(9, 100);
            this.numScaleYNominalTrain.Maximum = 10000D;
            this.numScaleYNominalTrain.Minimum = 0D;
            this.numScaleYNominalTrain.MinimumInclusive = false;
            this.numScaleYNominalTrain.Name = "numScaleYNominalTrain";
            this.mPropertyProvider.SetPath(this.numScaleYNominalTrain, "Pattern.ZoneScaleY.Nominal");
            this.numScaleYNominalTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleYNominalTrain.TabIndex = 50;
            this.numScaleYNominalTrain.Value = double.Epsilon;
            // 
            // numAngleNominalTrain
            // 
            this.numAngleNominalTrain.Location = new System.Drawing.Point(9, 23);
            this.numAngleNominalTrain.Maximum = 100000D;
            this.numAngleNominalTrain.Minimum = -100000D;
            this.numAngleNominalTrain.Name = "numAngleNominalTrain";
            this.mPropertyProvider.SetPath(this.numAngleNominalTrain, "Pattern.ZoneAngle.Nominal");
            this.numAngleNominalTrain.Size = new System.Drawing.Size(65, 20);
            this.numAngleNominalTrain.TabIndex = 20;
            // 
            // numScaleXNominalTrain
            // 
            this.numScaleXNominalTrain.Increment = 0.1D;
            this.numScaleXNominalTrain.Location = new System.Drawing.Point(9, 75);
            this.numScaleXNominalTrain.Maximum = 10000D;
            this.numScaleXNominalTrain.Minimum = 0D;
            this.numScaleXNominalTrain.MinimumInclusive = false;
            this.numScaleXNominalTrain.Name = "numScaleXNominalTrain";
            this.mPropertyProvider.SetPath(this.numScaleXNominalTrain, "Pattern.ZoneScaleX.Nominal");
            this.numScaleXNominalTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleXNominalTrain.TabIndex = 40;
            this.numScaleXNominalTrain.Value = double.Epsilon;
            // 
            // btnAngleNominalTrain
            // 
            this.btnAngleNominalTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleNominalTrain.Location = new System.Drawing.Point(74, 23);
            this.btnAngleNominalTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleNominalTrain.Name = "btnAngleNominalTrain";
            this.btnAngleNominalTrain.Size = new System.Drawing.Size(28, 20);
            this.btnAngleNominalTrain.TabIndex = 21;
            this.btnAngleNominalTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleNominalTrain.UseCompatibleTextRendering = true;
            this.btnAngleNominalTrain.UseVisualStyleBackColor = false;
            // 
            // numScaleNominalTrain
            // 
            this.numScaleNominalTrain.Increment = 0.1D;
            this.numScaleNominalTrain.Location = new System.Drawing.Point(9, 49);
            this.numScaleNominalTrain.Maximum = 10000D;
            this.numScaleNominalTrain.Minimum = 0D;
            this.numScaleNominalTrain.MinimumInclusive = false;
            this.numScaleNominalTrain.Name = "numScaleNominalTrain";
            this.mPropertyProvider.SetPath(this.numScaleNominalTrain, "Pattern.ZoneScale.Nominal");
            this.numScaleNominalTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleNominalTrain.TabIndex = 30;
            this.numScaleNominalTrain.Value = double.Epsilon;
            // 
            // btnSkewNominalTrain
            // 
            this.btnSkewNominalTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkewNominalTrain.Location = new System.Drawing.Point(74, 121);
            this.btnSkewNominalTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnSkewNominalTrain.Name = "btnSkewNominalTrain";
            this.btnSkewNominalTrain.Size = new System.Drawing.Size(28, 20);
            this.btnSkewNominalTrain.TabIndex = 61;
            this.btnSkewNominalTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSkewNominalTrain.UseCompatibleTextRendering = true;
            this.btnSkewNominalTrain.UseVisualStyleBackColor = false;
            // 
            // numSkewNominalTrain
            // 
            this.numSkewNominalTrain.Location = new System.Drawing.Point(9, 121);
            this.numSkewNominalTrain.Maximum = 100000D;
            this.numSkewNominalTrain.Minimum = -100000D;
            this.numSkewNominalTrain.Name = "numSkewNominalTrain";
            this.mPropertyProvider.SetPath(this.numSkewNominalTrain, "Pattern.ZoneSkew.Nominal");
            this.numSkewNominalTrain.Size = new System.Drawing.Size(65, 20);
            this.numSkewNominalTrain.TabIndex = 60;
            // 
            // numScaleYLowTrain
            // 
            this.numScaleYLowTrain.Increment = 0.1D;
            this.numScaleYLowTrain.Location = new System.Drawing.Point(188, 99);
            this.numScaleYLowTrain.Maximum = 10000D;
            this.numScaleYLowTrain.Minimum = 0D;
            this.numScaleYLowTrain.MinimumInclusive = false;
            this.numScaleYLowTrain.Name = "numScaleYLowTrain";
            this.mPropertyProvider.SetPath(this.numScaleYLowTrain, "Pattern.ZoneScaleY.Low");
            this.numScaleYLowTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleYLowTrain.TabIndex = 52;
            this.numScaleYLowTrain.Value = double.Epsilon;
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.lblSkewTrain);
            this.panel7.Controls.Add(this.lblScaleTrain);
            this.panel7.Controls.Add(this.lblScaleXTrain);
            this.panel7.Controls.Add(this.lblDOFZoneTrain);
            this.panel7.Controls.Add(this.lblScaleYTrain);
            this.panel7.Controls.Add(this.lblAngleTrain);
            this.panel7.Location = new System.Drawing.Point(-1, -1);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(58, 148);
            this.panel7.TabIndex = 1;
            // 
            // lblSkewTrain
            // 
            this.lblSkewTrain.AutoSize = true;
            this.lblSkewTrain.Location = new System.Drawing.Point(0, 124);
            this.lblSkewTrain.Name = "lblSkewTrain";
            this.lblSkewTrain.Size = new System.Drawing.Size(41, 13);
            this.lblSkewTrain.TabIndex = 1;
            this.lblSkewTrain.Text = "~Skew";
            // 
            // lblScaleTrain
            // 
            this.lblScaleTrain.AutoSize = true;
            this.lblScaleTrain.Location = new System.Drawing.Point(0, 51);
            this.lblScaleTrain.Name = "lblScaleTrain";
            this.lblScaleTrain.Size = new System.Drawing.Size(41, 13);
            this.lblScaleTrain.TabIndex = 0;
            this.lblScaleTrain.Text = "~Scale";
            // 
            // lblScaleXTrain
            // 
            this.lblScaleXTrain.AutoSize = true;
            this.lblScaleXTrain.Location = new System.Drawing.Point(0, 77);
            this.lblScaleXTrain.Name = "lblScaleXTrain";
            this.lblScaleXTrain.Size = new System.Drawing.Size(48, 13);
            this.lblScaleXTrain.TabIndex = 0;
            this.lblScaleXTrain.Text = "~ScaleX";
            // 
            // lblDOFZoneTrain
            // 
            this.lblDOFZoneTrain.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOFZoneTrain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDOFZoneTrain.Location = new System.Drawing.Point(-1, -1);
            this.lblDOFZoneTrain.Name = "lblDOFZoneTrain";
            this.lblDOFZoneTrain.Size = new System.Drawing.Size(58, 17);
            this.lblDOFZoneTrain.TabIndex = 0;
            this.lblDOFZoneTrain.Text = "~Zone";
            // 
            // lblScaleYTrain
            // 
            this.lblScaleYTrain.AutoSize = true;
            this.lblScaleYTrain.Location = new System.Drawing.Point(0, 101);
            this.lblScaleYTrain.Name = "lblScaleYTrain";
            this.lblScaleYTrain.Size = new System.Drawing.Size(48, 13);
            this.lblScaleYTrain.TabIndex = 0;
            this.lblScaleYTrain.Text = "~ScaleY";
            // 
            // lblAngleTrain
            // 
            this.lblAngleTrain.AutoSize = true;
            this.lblAngleTrain.Location = new System.Drawing.Point(0, 26);
            this.lblAngleTrain.Name = "lblAngleTrain";
            this.lblAngleTrain.Size = new System.Drawing.Size(41, 13);
            this.lblAngleTrain.TabIndex = 0;
            this.lblAngleTrain.Text = "~Angle";
            // 
            // numScaleXLowTrain
            // 
            this.numScaleXLowTrain.Increment = 0.1D;
            this.numScaleXLowTrain.Location = new System.Drawing.Point(188, 75);
            this.numScaleXLowTrain.Maximum = 10000D;
            this.numScaleXLowTrain.Minimum = 0D;
            this.numScaleXLowTrain.MinimumInclusive = false;
            this.numScaleXLowTrain.Name = "numScaleXLowTrain";
            this.mPropertyProvider.SetPath(this.numScaleXLowTrain, "Pattern.ZoneScaleX.Low");
            this.numScaleXLowTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleXLowTrain.TabIndex = 42;
            this.numScaleXLowTrain.Value = double.Epsilon;
            // 
            // numAngleLowTrain
            // 
            this.numAngleLowTrain.Location = new System.Drawing.Point(188, 23);
            this.numAngleLowTrain.Maximum = 100000D;
            this.numAngleLowTrain.Minimum = -100000D;
            this.numAngleLowTrain.Name = "numAngleLowTrain";
            this.mPropertyProvider.SetPath(this.numAngleLowTrain, "Pattern.ZoneAngle.Low");
            this.numAngleLowTrain.Size = new System.Drawing.Size(65, 20);
            this.numAngleLowTrain.TabIndex = 23;
            // 
            // numScaleLowTrain
            // 
            this.numScaleLowTrain.Increment = 0.1D;
            this.numScaleLowTrain.Location = new System.Drawing.Point(188, 49);
            this.numScaleLowTrain.Maximum = 10000D;
            this.numScaleLowTrain.Minimum = 0D;
            this.numScaleLowTrain.MinimumInclusive = false;
            this.numScaleLowTrain.Name = "numScaleLowTrain";
            this.mPropertyProvider.SetPath(this.numScaleLowTrain, "Pattern.ZoneScale.Low");
            this.numScaleLowTrain.Size = new System.Drawing.Size(85, 20);
            this.numScaleLowTrain.TabIndex = 32;
            this.numScaleLowTrain.Value = double.Epsilon;
            // 
            // btnAngleLowTrain
            // 
            this.btnAngleLowTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleLowTrain.Location = new System.Drawing.Point(253, 23);
            this.btnAngleLowTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleLowTrain.Name = "btnAngleLowTrain";
            this.btnAngleLowTrain.Size = new System.Drawing.Size(28, 20);
            this.btnAngleLowTrain.TabIndex = 24;
            this.btnAngleLowTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleLowTrain.UseCompatibleTextRendering = true;
            this.btnAngleLowTrain.UseVisualStyleBackColor = false;
            // 
            // numAngleHighTrain
            // 
            this.numAngleHighTrain.Location = new System.Drawing.Point(290, 23);
            this.numAngleHighTrain.Maximum = 100000D;
            this.numAngleHighTrain.Minimum = -100000D;
            this.numAngleHighTrain.Name = "numAngleHighTrain";
            this.mPropertyProvider.SetPath(this.numAngleHighTrain, "Pattern.ZoneAngle.High");
            this.numAngleHighTrain.Size = new System.Drawing.Size(65, 20);
            this.numAngleHighTrain.TabIndex = 25;
            // 
            // btnAngleHighTrain
            // 
            this.btnAngleHighTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleHighTrain.Location = new System.Drawing.Point(355, 23);
            this.btnAngleHighTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleHighTrain.Name = "btnAngleHighTrain";
            this.btnAngleHighTrain.Size = new System.Drawing.Size(28, 20);
            this.btnAngleHighTrain.TabIndex = 26;
            this.btnAngleHighTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleHighTrain.UseCompatibleTextRendering = true;
            this.btnAngleHighTrain.UseVisualStyleBackColor = false;
            // 
            // numAngleOverlapTrain
            // 
            this.numAngleOverlapTrain.Location = new System.Drawing.Point(387, 23);
            this.numAngleOverlapTrain.Maximum = 100000D;
            this.numAngleOverlapTrain.Minimum = 0D;
            this.numAngleOverlapTrain.Name = "numAngleOverlapTrain";
            this.mPropertyProvider.SetPath(this.numAngleOverlapTrain, "Pattern.ZoneAngle.Overlap");
            this.numAngleOverlapTrain.Size = new System.Drawing.Size(60, 20);
            this.numAngleOverlapTrain.TabIndex = 27;
            // 
            // btnAngleOverlapTrain
            // 
            this.btnAngleOverlapTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleOverlapTrain.Location = new System.Drawing.Point(446, 23);
            this.btnAngleOverlapTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnAngleOverlapTrain.Name = "btnAngleOverlapTrain";
            this.btnAngleOverlapTrain.Size = new System.Drawing.Size(28, 20);
            this.btnAngleOverlapTrain.TabIndex = 28;
            this.btnAngleOverlapTrain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleOverlapTrain.UseCompatibleTextRendering = true;
            this.btnAngleOverlapTrain.UseVisualStyleBackColor = false;
            // 
            // cboCompression
            // 
            this.cboCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCompression.FormattingEnabled = true;
            this.cboCompression.Location = new System.Drawing.Point(186, 91);
            this.cboCompression.Name = "cboCompression";
            this.mPropertyProvider.SetPath(this.cboCompression, "Pattern.CompressionMode");
            this.cboCompression.Size = new System.Drawing.Size(173, 21);
            this.cboCompression.TabIndex = 3;
            // 
            // lblCompressionQuality
            // 
            this.lblCompressionQuality.AutoSize = true;
            this.lblCompressionQuality.Location = new System.Drawing.Point(374, 77);
            this.lblCompressionQuality.Name = "lblCompressionQuality";
            this.lblCompressionQuality.Size = new System.Drawing.Size(49, 13);
            this.lblCompressionQuality.TabIndex = 6;
            this.lblCompressionQuality.Text = "~Quality:";
            // 
            // numQuality
            // 
            this.numQuality.BackColor = System.Drawing.SystemColors.Window;
            this.numQuality.Increment = 0.01D;
            this.numQuality.Location = new System.Drawing.Point(377, 92);
            this.numQuality.Maximum = 1D;
            this.numQuality.Minimum = 0D;
            this.numQuality.Name = "numQuality";
            this.mPropertyProvider.SetPath(this.numQuality, "Pattern.CompressionQuality");
            this.numQuality.Size = new System.Drawing.Size(70, 20);
            this.numQuality.TabIndex = 4;
            this.numQuality.Value = 1D;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.checkBox1, true);
            this.checkBox1.Location = new System.Drawing.Point(275, 327);
            this.checkBox1.Name = "checkBox1";
            this.mPropertyProvider.SetPath(this.checkBox1, "RunParams.CompressionEnabledForScore");
            this.checkBox1.Size = new System.Drawing.Size(158, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox1, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "~Use compression for score";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Location = new System.Drawing.Point(262, 266);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1, 98);
            this.panel9.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(172, 265);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "~High";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(101, 265);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "~Low";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // checkBox2
            // 
            this.mElectricProvider.SetElectric(this.checkBox2, true);
            this.checkBox2.Location = new System.Drawing.Point(15, 305);
            this.checkBox2.Name = "checkBox2";
            this.mPropertyProvider.SetPath(this.checkBox2, "RunParams.RelativeBrightnessEnabled");
            this.checkBox2.Size = new System.Drawing.Size(113, 51);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox2, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "~Relative brightness limits:";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.mElectricProvider.SetElectric(this.checkBox3, true);
            this.checkBox3.Location = new System.Drawing.Point(15, 289);
            this.checkBox3.Name = "checkBox3";
            this.mPropertyProvider.SetPath(this.checkBox3, "RunParams.ContrastEnabled");
            this.checkBox3.Size = new System.Drawing.Size(104, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox3, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.checkBox3.TabIndex = 8;
            this.checkBox3.Text = "~Contrast Limits:";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // cogNumericUpDown1
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown1, true);
            this.cogNumericUpDown1.Location = new System.Drawing.Point(204, 286);
            this.cogNumericUpDown1.Minimum = 0D;
            this.cogNumericUpDown1.Name = "cogNumericUpDown1";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown1, "RunParams.ContrastRangeHigh");
            this.cogNumericUpDown1.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown1, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown1.TabIndex = 10;
            this.cogNumericUpDown1.Value = 1D;
            // 
            // cogNumericUpDown2
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown2, true);
            this.cogNumericUpDown2.Location = new System.Drawing.Point(134, 286);
            this.cogNumericUpDown2.Minimum = 0D;
            this.cogNumericUpDown2.Name = "cogNumericUpDown2";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown2, "RunParams.ContrastRangeLow");
            this.cogNumericUpDown2.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown2, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown2.TabIndex = 7;
            this.cogNumericUpDown2.Value = 1D;
            // 
            // cogNumericUpDown3
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown3, true);
            this.cogNumericUpDown3.Location = new System.Drawing.Point(204, 324);
            this.cogNumericUpDown3.Minimum = 0D;
            this.cogNumericUpDown3.Name = "cogNumericUpDown3";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown3, "RunParams.RelativeBrightnessRangeHigh");
            this.cogNumericUpDown3.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown3, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown3.TabIndex = 0;
            this.cogNumericUpDown3.Value = 1D;
            // 
            // cogNumericUpDown4
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown4, true);
            this.cogNumericUpDown4.Location = new System.Drawing.Point(134, 324);
            this.cogNumericUpDown4.Minimum = 0D;
            this.cogNumericUpDown4.Name = "cogNumericUpDown4";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown4, "RunParams.RelativeBrightnessRangeLow");
            this.cogNumericUpDown4.Size = new System.Drawing.Size(52, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown4, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown4.TabIndex = 0;
            this.cogNumericUpDown4.Value = 1D;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.mElectricProvider.SetElectric(this.checkBox4, true);
            this.checkBox4.Location = new System.Drawing.Point(262, 11);
            this.checkBox4.Name = "checkBox4";
            this.mPropertyProvider.SetPath(this.checkBox4, "RunParams.IgnorePolarity");
            this.checkBox4.Size = new System.Drawing.Size(100, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox4, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.checkBox4.TabIndex = 5;
            this.checkBox4.Text = "~Ignore Polarity";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.ImageIndex = 0;
            this.button1.ImageList = this.mImageList;
            this.button1.Location = new System.Drawing.Point(457, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 21);
            this.button1.TabIndex = 4;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.button2);
            this.panel10.Controls.Add(this.cogNumericUpDown5);
            this.panel10.Controls.Add(this.button3);
            this.panel10.Controls.Add(this.cogNumericUpDown6);
            this.panel10.Controls.Add(this.cogNumericUpDown7);
            this.panel10.Controls.Add(this.cogNumericUpDown8);
            this.panel10.Controls.Add(this.button4);
            this.panel10.Controls.Add(this.cogNumericUpDown9);
            this.panel10.Controls.Add(this.button5);
            this.panel10.Controls.Add(this.cogNumericUpDown10);
            this.panel10.Controls.Add(this.cogDegRadButton1);
            this.panel10.Controls.Add(this.button6);
            this.panel10.Controls.Add(this.panel11);
            this.panel10.Controls.Add(this.cogNumericUpDown11);
            this.panel10.Controls.Add(this.cogDegRadButton2);
            this.panel10.Controls.Add(this.panel12);
            this.panel10.Controls.Add(this.cogNumericUpDown17);
            this.panel10.Controls.Add(this.panel13);
            this.panel10.Controls.Add(this.cogNumericUpDown18);
            this.panel10.Controls.Add(this.cogNumericUpDown19);
            this.panel10.Controls.Add(this.cogNumericUpDown20);
            this.panel10.Controls.Add(this.cogNumericUpDown21);
            this.panel10.Controls.Add(this.cogDegRadButton5);
            this.panel10.Controls.Add(this.cogDegRadButton6);
            this.panel10.Controls.Add(this.cogNumericUpDown22);
            this.panel10.Controls.Add(this.cogDegRadButton7);
            this.panel10.Controls.Add(this.cogNumericUpDown23);
            this.panel10.Controls.Add(this.cogDegRadButton8);
            this.panel10.Controls.Add(this.cogNumericUpDown24);
            this.panel10.Location = new System.Drawing.Point(0, 114);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(478, 148);
            this.panel10.TabIndex = 3;
            // 
            // button2
            // 
            this.mElectricProvider.SetElectric(this.button2, true);
            this.mElectricProvider.SetElectricIconPadding(this.button2, -2);
            this.button2.ImageIndex = 11;
            this.button2.ImageList = this.imlButtons;
            this.button2.Location = new System.Drawing.Point(156, 123);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(18, 19);
            this.button2.TabIndex = 18;
            this.button2.UseCompatibleTextRendering = true;
            this.button2.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown5
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown5, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown5, -1);
            this.cogNumericUpDown5.Increment = 0.1D;
            this.cogNumericUpDown5.Location = new System.Drawing.Point(387, 99);
            this.cogNumericUpDown5.Minimum = 1D;
            this.cogNumericUpDown5.Name = "cogNumericUpDown5";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown5, "RunParams.ZoneScaleY.Overlap");
            this.cogNumericUpDown5.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown5, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown5.TabIndex = 0;
            this.cogNumericUpDown5.Value = 1D;
            // 
            // button3
            // 
            this.mElectricProvider.SetElectric(this.button3, true);
            this.mElectricProvider.SetElectricIconPadding(this.button3, -2);
            this.button3.ImageIndex = 11;
            this.button3.ImageList = this.imlButtons;
            this.button3.Location = new System.Drawing.Point(156, 50);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(18, 19);
            this.button3.TabIndex = 0;
            this.button3.UseCompatibleTextRendering = true;
            this.button3.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown6
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown6, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown6, -1);
            this.cogNumericUpDown6.Increment = 0.1D;
            this.cogNumericUpDown6.Location = new System.Drawing.Point(387, 75);
            this.cogNumericUpDown6.Minimum = 1D;
            this.cogNumericUpDown6.Name = "cogNumericUpDown6";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown6, "RunParams.ZoneScaleX.Overlap");
            this.cogNumericUpDown6.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown6, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown6.TabIndex = 0;
            this.cogNumericUpDown6.Value = 1D;
            // 
            // cogNumericUpDown7
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown7, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown7, -1);
            this.cogNumericUpDown7.Increment = 0.1D;
            this.cogNumericUpDown7.Location = new System.Drawing.Point(387, 49);
            this.cogNumericUpDown7.Minimum = 1D;
            this.cogNumericUpDown7.Name = "cogNumericUpDown7";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown7, "RunParams.ZoneScale.Overlap");
            this.cogNumericUpDown7.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown7, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown7.TabIndex = 0;
            this.cogNumericUpDown7.Value = 1D;
            // 
            // cogNumericUpDown8
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown8, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown8, -1);
            this.cogNumericUpDown8.Location = new System.Drawing.Point(183, 122);
            this.cogNumericUpDown8.Maximum = 100000D;
            this.cogNumericUpDown8.Minimum = -100000D;
            this.cogNumericUpDown8.Name = "cogNumericUpDown8";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown8, "RunParams.ZoneSkew.Low");
            this.cogNumericUpDown8.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown8, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown8.TabIndex = 17;
            // 
            // button4
            // 
            this.mElectricProvider.SetElectric(this.button4, true);
            this.mElectricProvider.SetElectricIconPadding(this.button4, -2);
            this.button4.ImageIndex = 11;
            this.button4.ImageList = this.imlButtons;
            this.button4.Location = new System.Drawing.Point(156, 100);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(18, 19);
            this.button4.TabIndex = 0;
            this.button4.UseCompatibleTextRendering = true;
            this.button4.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown9
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown9, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown9, -1);
            this.cogNumericUpDown9.Increment = 0.1D;
            this.cogNumericUpDown9.Location = new System.Drawing.Point(285, 99);
            this.cogNumericUpDown9.Maximum = 10000D;
            this.cogNumericUpDown9.Minimum = 0D;
            this.cogNumericUpDown9.MinimumInclusive = false;
            this.cogNumericUpDown9.Name = "cogNumericUpDown9";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown9, "RunParams.ZoneScaleY.High");
            this.cogNumericUpDown9.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown9, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown9.TabIndex = 0;
            this.cogNumericUpDown9.Value = double.Epsilon;
            // 
            // button5
            // 
            this.mElectricProvider.SetElectric(this.button5, true);
            this.mElectricProvider.SetElectricIconPadding(this.button5, -2);
            this.button5.ImageIndex = 11;
            this.button5.ImageList = this.imlButtons;
            this.button5.Location = new System.Drawing.Point(156, 76);
            this.button5.Margin = new System.Windows.Forms.Padding(2);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(18, 19);
            this.button5.TabIndex = 0;
            this.button5.UseCompatibleTextRendering = true;
            this.button5.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown10
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown10, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown10, -1);
            this.cogNumericUpDown10.Increment = 0.1D;
            this.cogNumericUpDown10.Location = new System.Drawing.Point(285, 75);
            this.cogNumericUpDown10.Maximum = 10000D;
            this.cogNumericUpDown10.Minimum = 0D;
            this.cogNumericUpDown10.MinimumInclusive = false;
            this.cogNumericUpDown10.Name = "cogNumericUpDown10";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown10, "RunParams.ZoneScaleX.High");
            this.cogNumericUpDown10.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown10, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown10.TabIndex = 0;
            this.cogNumericUpDown10.Value = double.Epsilon;
            // 
            // cogDegRadButton1
            // 
            this.cogDegRadButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton1.Location = new System.Drawing.Point(242, 122);
            this.cogDegRadButton1.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton1.Name = "cogDegRadButton1";
            this.cogDegRadButton1.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton1.TabIndex = 20;
            this.cogDegRadButton1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton1.UseCompatibleTextRendering = true;
            this.cogDegRadButton1.UseVisualStyleBackColor = false;
            // 
            // button6
            // 
            this.mElectricProvider.SetElectric(this.button6, true);
            this.mElectricProvider.SetElectricIconPadding(this.button6, -2);
            this.button6.ImageIndex = 11;
            this.button6.ImageList = this.imlButtons;
            this.button6.Location = new System.Drawing.Point(156, 24);
            this.button6.Margin = new System.Windows.Forms.Padding(2);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(18, 19);
            this.button6.TabIndex = 0;
            this.button6.UseCompatibleTextRendering = true;
            this.button6.UseVisualStyleBackColor = false;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.SystemColors.Control;
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.label3);
            this.panel11.Controls.Add(this.label4);
            this.panel11.Controls.Add(this.label5);
            this.panel11.Location = new System.Drawing.Point(164, -1);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(319, 17);
            this.panel11.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "~Low";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(113, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "~High";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(216, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 14);
            this.label5.TabIndex = 0;
            this.label5.Text = "~Overlap";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cogNumericUpDown11
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown11, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown11, -1);
            this.cogNumericUpDown11.Increment = 0.1D;
            this.cogNumericUpDown11.Location = new System.Drawing.Point(285, 49);
            this.cogNumericUpDown11.Maximum = 10000D;
            this.cogNumericUpDown11.Minimum = 0D;
            this.cogNumericUpDown11.MinimumInclusive = false;
            this.cogNumericUpDown11.Name = "cogNumericUpDown11";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown11, "RunParams.ZoneScale.High");
            this.cogNumericUpDown11.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown11, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown11.TabIndex = 0;
            this.cogNumericUpDown11.Value = double.Epsilon;
            // 
            // cogDegRadButton2
            // 
            this.cogDegRadButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton2.Location = new System.Drawing.Point(350, 122);
            this.cogDegRadButton2.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton2.Name = "cogDegRadButton2";
            this.cogDegRadButton2.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton2.TabIndex = 19;
            this.cogDegRadButton2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton2.UseCompatibleTextRendering = true;
            this.cogDegRadButton2.UseVisualStyleBackColor = false;
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.label6);
            this.panel12.Controls.Add(this.cogNumericUpDown12);
            this.panel12.Controls.Add(this.cogNumericUpDown13);
            this.panel12.Controls.Add(this.cogNumericUpDown14);
            this.panel12.Controls.Add(this.cogDegRadButton3);
            this.panel12.Controls.Add(this.cogNumericUpDown15);
            this.panel12.Controls.Add(this.cogNumericUpDown16);
            this.panel12.Controls.Add(this.cogDegRadButton4);
            this.panel12.Location = new System.Drawing.Point(46, -1);
            this.panel12.Margin = new System.Windows.Forms.Padding(0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(119, 148);
            this.panel12.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(-1, -1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "~Nominal";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cogNumericUpDown12
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown12, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown12, -1);
            this.cogNumericUpDown12.Increment = 0.1D;
            this.cogNumericUpDown12.Location = new System.Drawing.Point(9, 100);
            this.cogNumericUpDown12.Maximum = 10000D;
            this.cogNumericUpDown12.Minimum = 0D;
            this.cogNumericUpDown12.MinimumInclusive = false;
            this.cogNumericUpDown12.Name = "cogNumericUpDown12";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown12, "RunParams.ZoneScaleY.Nominal");
            this.cogNumericUpDown12.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown12, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown12.TabIndex = 0;
            this.cogNumericUpDown12.Value = double.Epsilon;
            // 
            // cogNumericUpDown13
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown13, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown13, -1);
            this.cogNumericUpDown13.Location = new System.Drawing.Point(9, 23);
            this.cogNumericUpDown13.Maximum = 100000D;
            this.cogNumericUpDown13.Minimum = -100000D;
            this.cogNumericUpDown13.Name = "cogNumericUpDown13";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown13, "RunParams.ZoneAngle.Nominal");
            this.cogNumericUpDown13.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown13, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown13.TabIndex = 0;
            // 
            // cogNumericUpDown14
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown14, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown14, -1);
            this.cogNumericUpDown14.Increment = 0.1D;
            this.cogNumericUpDown14.Location = new System.Drawing.Point(9, 75);
            this.cogNumericUpDown14.Maximum = 10000D;
            this.cogNumericUpDown14.Minimum = 0D;
            this.cogNumericUpDown14.MinimumInclusive = false;
            this.cogNumericUpDown14.Name = "cogNumericUpDown14";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown14, "RunParams.ZoneScaleX.Nominal");
            this.cogNumericUpDown14.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown14, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown14.TabIndex = 0;
            this.cogNumericUpDown14.Value = double.Epsilon;
            // 
            // cogDegRadButton3
            // 
            this.cogDegRadButton3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton3.Location = new System.Drawing.Point(74, 23);
            this.cogDegRadButton3.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton3.Name = "cogDegRadButton3";
            this.cogDegRadButton3.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton3.TabIndex = 0;
            this.cogDegRadButton3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton3.UseCompatibleTextRendering = true;
            this.cogDegRadButton3.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown15
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown15, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown15, -1);
            this.cogNumericUpDown15.Increment = 0.1D;
            this.cogNumericUpDown15.Location = new System.Drawing.Point(9, 49);
            this.cogNumericUpDown15.Maximum = 10000D;
            this.cogNumericUpDown15.Minimum = 0D;
            this.cogNumericUpDown15.MinimumInclusive = false;
            this.cogNumericUpDown15.Name = "cogNumericUpDown15";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown15, "RunParams.ZoneScale.Nominal");
            this.cogNumericUpDown15.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown15, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown15.TabIndex = 0;
            this.cogNumericUpDown15.Value = double.Epsilon;
            // 
            // cogNumericUpDown16
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown16, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown16, -1);
            this.cogNumericUpDown16.Location = new System.Drawing.Point(9, 122);
            this.cogNumericUpDown16.Maximum = 100000D;
            this.cogNumericUpDown16.Minimum = -100000D;
            this.cogNumericUpDown16.Name = "cogNumericUpDown16";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown16, "RunParams.ZoneSkew.Nominal");
            this.cogNumericUpDown16.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown16, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown16.TabIndex = 16;
            // 
            // cogDegRadButton4
            // 
            this.cogDegRadButton4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton4.Location = new System.Drawing.Point(74, 122);
            this.cogDegRadButton4.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton4.Name = "cogDegRadButton4";
            this.cogDegRadButton4.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton4.TabIndex = 15;
            this.cogDegRadButton4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton4.UseCompatibleTextRendering = true;
            this.cogDegRadButton4.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown17
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown17, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown17, -1);
            this.cogNumericUpDown17.Increment = 0.1D;
            this.cogNumericUpDown17.Location = new System.Drawing.Point(183, 99);
            this.cogNumericUpDown17.Maximum = 10000D;
            this.cogNumericUpDown17.Minimum = 0D;
            this.cogNumericUpDown17.MinimumInclusive = false;
            this.cogNumericUpDown17.Name = "cogNumericUpDown17";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown17, "RunParams.ZoneScaleY.Low");
            this.cogNumericUpDown17.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown17, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown17.TabIndex = 0;
            this.cogNumericUpDown17.Value = double.Epsilon;
            // 
            // panel13
            // 
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Controls.Add(this.label7);
            this.panel13.Controls.Add(this.label8);
            this.panel13.Controls.Add(this.label9);
            this.panel13.Controls.Add(this.label10);
            this.panel13.Controls.Add(this.label11);
            this.panel13.Controls.Add(this.label12);
            this.panel13.Location = new System.Drawing.Point(-1, -1);
            this.panel13.Margin = new System.Windows.Forms.Padding(0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(50, 148);
            this.panel13.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "~Scale";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "~ScaleX";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.Control;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Location = new System.Drawing.Point(-1, -1);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "~Zone";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0, 101);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "~ScaleY";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "~Angle";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0, 125);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "~Skew";
            // 
            // cogNumericUpDown18
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown18, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown18, -1);
            this.cogNumericUpDown18.Increment = 0.1D;
            this.cogNumericUpDown18.Location = new System.Drawing.Point(183, 75);
            this.cogNumericUpDown18.Maximum = 10000D;
            this.cogNumericUpDown18.Minimum = 0D;
            this.cogNumericUpDown18.MinimumInclusive = false;
            this.cogNumericUpDown18.Name = "cogNumericUpDown18";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown18, "RunParams.ZoneScaleX.Low");
            this.cogNumericUpDown18.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown18, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown18.TabIndex = 0;
            this.cogNumericUpDown18.Value = double.Epsilon;
            // 
            // cogNumericUpDown19
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown19, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown19, -1);
            this.cogNumericUpDown19.Location = new System.Drawing.Point(183, 23);
            this.cogNumericUpDown19.Maximum = 100000D;
            this.cogNumericUpDown19.Minimum = -100000D;
            this.cogNumericUpDown19.Name = "cogNumericUpDown19";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown19, "RunParams.ZoneAngle.Low");
            this.cogNumericUpDown19.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown19, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown19.TabIndex = 0;
            // 
            // cogNumericUpDown20
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown20, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown20, -1);
            this.cogNumericUpDown20.Location = new System.Drawing.Point(285, 122);
            this.cogNumericUpDown20.Maximum = 100000D;
            this.cogNumericUpDown20.Minimum = -100000D;
            this.cogNumericUpDown20.Name = "cogNumericUpDown20";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown20, "RunParams.ZoneSkew.High");
            this.cogNumericUpDown20.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown20, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown20.TabIndex = 13;
            // 
            // cogNumericUpDown21
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown21, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown21, -1);
            this.cogNumericUpDown21.Increment = 0.1D;
            this.cogNumericUpDown21.Location = new System.Drawing.Point(183, 49);
            this.cogNumericUpDown21.Maximum = 10000D;
            this.cogNumericUpDown21.Minimum = 0D;
            this.cogNumericUpDown21.MinimumInclusive = false;
            this.cogNumericUpDown21.Name = "cogNumericUpDown21";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown21, "RunParams.ZoneScale.Low");
            this.cogNumericUpDown21.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown21, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown21.TabIndex = 0;
            this.cogNumericUpDown21.Value = double.Epsilon;
            // 
            // cogDegRadButton5
            // 
            this.cogDegRadButton5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton5.Location = new System.Drawing.Point(242, 23);
            this.cogDegRadButton5.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton5.Name = "cogDegRadButton5";
            this.cogDegRadButton5.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton5.TabIndex = 0;
            this.cogDegRadButton5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton5.UseCompatibleTextRendering = true;
            this.cogDegRadButton5.UseVisualStyleBackColor = false;
            // 
            // cogDegRadButton6
            // 
            this.cogDegRadButton6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton6.Location = new System.Drawing.Point(446, 122);
            this.cogDegRadButton6.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton6.Name = "cogDegRadButton6";
            this.cogDegRadButton6.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton6.TabIndex = 14;
            this.cogDegRadButton6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton6.UseCompatibleTextRendering = true;
            this.cogDegRadButton6.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown22
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown22, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown22, -1);
            this.cogNumericUpDown22.Location = new System.Drawing.Point(285, 23);
            this.cogNumericUpDown22.Maximum = 100000D;
            this.cogNumericUpDown22.Minimum = -100000D;
            this.cogNumericUpDown22.Name = "cogNumericUpDown22";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown22, "RunParams.ZoneAngle.High");
            this.cogNumericUpDown22.Size = new System.Drawing.Size(65, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown22, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown22.TabIndex = 0;
            // 
            // cogDegRadButton7
            // 
            this.cogDegRadButton7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton7.Location = new System.Drawing.Point(350, 23);
            this.cogDegRadButton7.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton7.Name = "cogDegRadButton7";
            this.cogDegRadButton7.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton7.TabIndex = 0;
            this.cogDegRadButton7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton7.UseCompatibleTextRendering = true;
            this.cogDegRadButton7.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown23
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown23, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown23, -1);
            this.cogNumericUpDown23.Location = new System.Drawing.Point(387, 23);
            this.cogNumericUpDown23.Maximum = 100000D;
            this.cogNumericUpDown23.Minimum = 0D;
            this.cogNumericUpDown23.Name = "cogNumericUpDown23";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown23, "RunParams.ZoneAngle.Overlap");
            this.cogNumericUpDown23.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown23, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown23.TabIndex = 0;
            // 
            // cogDegRadButton8
            // 
            this.cogDegRadButton8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cogDegRadButton8.Location = new System.Drawing.Point(446, 23);
            this.cogDegRadButton8.Margin = new System.Windows.Forms.Padding(2);
            this.cogDegRadButton8.Name = "cogDegRadButton8";
            this.cogDegRadButton8.Size = new System.Drawing.Size(28, 20);
            this.cogDegRadButton8.TabIndex = 0;
            this.cogDegRadButton8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cogDegRadButton8.UseCompatibleTextRendering = true;
            this.cogDegRadButton8.UseVisualStyleBackColor = false;
            // 
            // cogNumericUpDown24
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown24, true);
            this.mElectricProvider.SetElectricIconPadding(this.cogNumericUpDown24, -1);
            this.cogNumericUpDown24.Location = new System.Drawing.Point(387, 122);
            this.cogNumericUpDown24.Maximum = 100000D;
            this.cogNumericUpDown24.Minimum = 0D;
            this.cogNumericUpDown24.Name = "cogNumericUpDown24";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown24, "RunParams.ZoneSkew.Overlap");
            this.cogNumericUpDown24.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown24, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown24.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(87, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "~Max no. to find:";
            // 
            // cogNumericUpDown25
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown25, true);
            this.cogNumericUpDown25.Location = new System.Drawing.Point(145, 9);
            this.cogNumericUpDown25.Minimum = 1D;
            this.cogNumericUpDown25.Name = "cogNumericUpDown25";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown25, "RunParams.MaximumNumberToFind");
            this.cogNumericUpDown25.Size = new System.Drawing.Size(92, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown25, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown25.TabIndex = 0;
            this.cogNumericUpDown25.Value = 1D;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(269, 288);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(69, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "~XY overlap:";
            // 
            // cogNumericUpDown26
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown26, true);
            this.cogNumericUpDown26.Increment = 0.1D;
            this.cogNumericUpDown26.Location = new System.Drawing.Point(405, 289);
            this.cogNumericUpDown26.Maximum = 1D;
            this.cogNumericUpDown26.Minimum = 0D;
            this.cogNumericUpDown26.Name = "cogNumericUpDown26";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown26, "RunParams.XYOverlap");
            this.cogNumericUpDown26.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown26, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown26.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 37);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(97, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "~Accept threshold:";
            // 
            // cogNumericUpDown27
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown27, true);
            this.cogNumericUpDown27.Increment = 0.01D;
            this.cogNumericUpDown27.Location = new System.Drawing.Point(146, 34);
            this.cogNumericUpDown27.Maximum = 1D;
            this.cogNumericUpDown27.Minimum = 0D;
            this.cogNumericUpDown27.Name = "cogNumericUpDown27";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown27, "RunParams.AcceptThreshold");
            this.cogNumericUpDown27.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown27, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown27.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(240, 67);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(27, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "~ms";
            // 
            // cogNumericUpDown28
            // 
            this.cogNumericUpDown28.Location = new System.Drawing.Point(145, 60);
            this.cogNumericUpDown28.Minimum = 0D;
            this.cogNumericUpDown28.Name = "cogNumericUpDown28";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown28, "RunParams.Timeout");
            this.cogNumericUpDown28.Size = new System.Drawing.Size(92, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown28, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown28.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(256, 37);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(114, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "~Confusion Threshold:";
            // 
            // cogNumericUpDown29
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown29, true);
            this.cogNumericUpDown29.Increment = 0.1D;
            this.cogNumericUpDown29.Location = new System.Drawing.Point(405, 34);
            this.cogNumericUpDown29.Maximum = 1D;
            this.cogNumericUpDown29.Minimum = 0D;
            this.cogNumericUpDown29.Name = "cogNumericUpDown29";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown29, "RunParams.ConfusionThreshold");
            this.cogNumericUpDown29.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown29, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.cogNumericUpDown29.TabIndex = 0;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(16, 61);
            this.checkBox5.Name = "checkBox5";
            this.mPropertyProvider.SetPath(this.checkBox5, "RunParams.TimeoutEnabled");
            this.checkBox5.Size = new System.Drawing.Size(74, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox5, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.checkBox5.TabIndex = 0;
            this.checkBox5.Text = "~Timeout:";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.mElectricProvider.SetElectric(this.checkBox6, true);
            this.checkBox6.Location = new System.Drawing.Point(353, 95);
            this.checkBox6.Name = "checkBox6";
            this.mPropertyProvider.SetPath(this.checkBox6, "RunParams.ZoneUsePattern");
            this.checkBox6.Size = new System.Drawing.Size(119, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox6, Cognex.VisionPro.CogSubjectInUseModeConstants.SubjectInUse);
            this.checkBox6.TabIndex = 12;
            this.checkBox6.Text = "~Use Pattern DOFs";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // lblRightTrainTimeout
            // 
            this.lblRightTrainTimeout.AutoSize = true;
            this.lblRightTrainTimeout.Location = new System.Drawing.Point(152, 182);
            this.lblRightTrainTimeout.Name = "lblRightTrainTimeout";
            this.lblRightTrainTimeout.Size = new System.Drawing.Size(27, 13);
            this.lblRightTrainTimeout.TabIndex = 9;
            this.lblRightTrainTimeout.Text = "~ms";
            // 
            // numTrainTimeout
            // 
            this.numTrainTimeout.Location = new System.Drawing.Point(83, 180);
            this.numTrainTimeout.Minimum = 0D;
            this.numTrainTimeout.Name = "numTrainTimeout";
            this.mPropertyProvider.SetPath(this.numTrainTimeout, "Pattern.TrainTimeout");
            this.numTrainTimeout.Size = new System.Drawing.Size(70, 20);
            this.numTrainTimeout.TabIndex = 12;
            // 
            // chkTrainTimeoutEnabled
            // 
            this.chkTrainTimeoutEnabled.Location = new System.Drawing.Point(3, 183);
            this.chkTrainTimeoutEnabled.Name = "chkTrainTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTrainTimeoutEnabled, "Pattern.TrainTimeoutEnabled");
            this.chkTrainTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
            this.chkTrainTimeoutEnabled.TabIndex = 11;
            this.chkTrainTimeoutEnabled.Text = "~Timeout:";
            this.chkTrainTimeoutEnabled.UseVisualStyleBackColor = true;
            // 
            // CogSearchMaxEditV2
            // 
            this.Name = "CogSearchMaxEditV2";
            this.Size = new System.Drawing.Size(748, 456);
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
            this.tpgTrainRegionOrigin.ResumeLayout(false);
            this.grpme4.ResumeLayout(false);
            this.grpme5.ResumeLayout(false);
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.pnlZoneParams.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tpgSearchRegion.ResumeLayout(false);
            this.grpRunMode.ResumeLayout(false);
            this.grpRunMode.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            this.grpTrainFeatures.ResumeLayout(false);
            this.grpTrainFeatures.PerformLayout();
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PatternDisplay)).EndInit();
            this.grpTrainGrainLimits.ResumeLayout(false);
            this.grpTrainGrainLimits.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
