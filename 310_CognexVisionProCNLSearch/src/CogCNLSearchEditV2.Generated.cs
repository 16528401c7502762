/*
 * Builds the tool edit control's tab pages and controls, and binds most editors to a property path
 * on the edited tool through mPropertyProvider.SetPath, so values travel between control and tool
 * by that path. Many run-parameter editors are also marked electric through mElectricProvider and
 * given a Disabled subject-in-use mode. The graphics check boxes and radio buttons in one group
 * write the same integer property, each owning bits of it through SetMask or the set/clear masks.
 * Base-class controls such as the status bar, toolbar, tabControl and tpgSettings are resized or
 * filled here, and the click and check handlers are wired to methods of this class.
 */
namespace Cognex.VisionPro.CNLSearch
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.CNLSearch.Implementation;
    using Cognex.VisionPro.CNLSearch.Implementation.Internal;

    partial class CogCNLSearchEditV2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Label lblGrMsg;
        /// <summary>
        /// This box, chkShowBoundingBox and chkShowResultMatchRegions all write LastRunRecordEnable
        /// and own its bits 1, 2 and 4 in that order.
        /// </summary>
        private CheckBox chkShowResultOrigins;
        private CheckBox chkShowBoundingBox;
        private CheckBox chkShowResultMatchRegions;
        private GroupBox grpRslts;
        private Label lblShowInputImg;
        /// <summary>
        /// Clears mask 5, which is 1 plus 4, so choosing None turns off both bits the other two
        /// radio buttons set in LastRunRecordDiagEnable.
        /// </summary>
        private RadioButton radShowInputImage2;
        /// <summary>
        /// Sets bit 1 and clears bit 4 of LastRunRecordDiagEnable; radShowInputImage does the
        /// reverse, so after either click exactly one of those two bits is on.
        /// </summary>
        private RadioButton radShowInputImage1;
        private RadioButton radShowInputImage;
        /// <summary>
        /// Owns bit 32 of LastRunRecordDiagEnable, while chkShowDiagSearchRegion owns 16 and
        /// chkShowTrRgnImg owns 1048576 of the same value.
        /// </summary>
        private CheckBox chkShowDiagSearchPoint;
        private CheckBox chkShowDiagSearchRegion;
        private CheckBox chkShowTrRgnImg;
        private GroupBox grpDiagnostics;
        /// <summary>
        /// Its bit 16 is in CurrentRecordEnable, a different path from the diagnostic bit 16, so
        /// the two boxes do not share a bit.
        /// </summary>
        private CheckBox chkShowTrEdges;
        private CheckBox chkShowMask;
        private GroupBox grpTrFeatures;
        /// <summary>
        /// Its Tag gets only two region modes in UpdateComboBoxes, one fewer than cboRegionMode.
        /// </summary>
        private ComboBox cboSearchRegionMode;
        private Label lblTopSearchRegionMode;
        private CogNumericUpDown numOverlap;
        private Label lblLeftOverlap;
        private CogNumericUpDown numMaxResults;
        private Label lblLeftMaxResults;
        private CogNumericUpDown numConfusion;
        private Label lblLeftConfusion;
        private CogNumericUpDown numAcceptThreshold;
        private Label lblLeftAcceptThreshold;
        private ComboBox cboRunAccuracy;
        private Label lblTopRunAccuracy;
        private ComboBox cboRunAlg;
        private Label lblTopRunAlg;
        private CheckBox chkSearchEnabled;
        private CogNumericUpDown numSearchX;
        private Label lblLeftSearchX;
        private CogNumericUpDown numSearchY;
        private Label lblLeftSearchY;
        private GroupBox grpSPE;
        private CogNumericUpDown numPMUPRight;
        private Label lblLeftPMUPRight;
        private CogNumericUpDown numPMUPLeft;
        private Label lblLeftPMUPLeft;
        private CogNumericUpDown numPMUPDown;
        private Label lblLeftPMUPDown;
        private CogNumericUpDown numPMUPUp;
        private Label lblLeftPMUPUp;
        /// <summary>
        /// When checked, SetRunParamsSubControls disables the four numPMUP boxes.
        /// </summary>
        private CheckBox chkPMUPattern;
        private GroupBox grpPMUP;
        private CogNumericUpDown numEdgeLow;
        private Label lblLeftEdgeLow;
        private CogNumericUpDown numEdgeHigh;
        private Label lblLeftEdgeHigh;
        /// <summary>
        /// When checked, SetRunParamsSubControls disables numEdgeLow and numEdgeHigh; its text is
        /// set by LocalizeStrings.
        /// </summary>
        private CheckBox chkEdgePattern;
        private GroupBox grpETUP;
        private CheckBox chkReducePMS;
        private CogNumericUpDown numOriginX;
        private Label lblLeftOriginX;
        private CogNumericUpDown numOriginY;
        private Label lblLeftOriginY;
        private GroupBox grpOrigin;
        private ComboBox cboRegionMode;
        private Label lblTopRegionMode;
        private GroupBox grpTrRgn;
        private Button btnCenterOrg;
        private Label lblPattern;
        private CheckBox chkIgnorePolarity;
        /// <summary>
        /// UpdatePatternDisplay shows the trained pattern image here with mask, edge, region and
        /// origin overlays; its OcxState is read from the resources.
        /// </summary>
        private CogDisplay PatternDisplay;
        private Button btnGrabTrainImage;
        private Button btnTrain;
        private Button btnSavePattern;
        private Button btnLoadPattern;
        private CogNumericUpDown numTrPMLUp;
        private Label lblLeftTrPMLUp;
        private CogNumericUpDown numTrPMLDown;
        private Label lblLeftTrPMLDown;
        private CogNumericUpDown numTrPMLLeft;
        private Label lblLeftTrPMLLeft;
        private CogNumericUpDown numTrPMLRight;
        private Label lblLeftTrPMLRight;
        private GroupBox grpTrainPML;
        /// <summary>
        /// This box, chkIgnorePolarity and grpTrainPML are shown only while chkLinear is checked.
        /// </summary>
        private CheckBox chkAdvTrainingEnabled;
        /// <summary>
        /// The three algorithm boxes write Pattern.Algorithms: chkLinear bit 1, chkLinearCnlpas bit
        /// 2, chkNonLinearCnlpas bit 4.
        /// </summary>
        private CheckBox chkLinear;
        private CheckBox chkNonLinearCnlpas;
        private CheckBox chkLinearCnlpas;
        private GroupBox grpAlg;
        /// <summary>
        /// The three accuracy boxes write Pattern.Accuracies: chkVeryFine bit 1, chkFine bit 2,
        /// chkCoarse bit 4.
        /// </summary>
        private CheckBox chkVeryFine;
        private CheckBox chkFine;
        private CheckBox chkCoarse;
        private GroupBox grpAccuracy;
        /// <summary>
        /// Range 0 to 255; its group is shown only while the Nonlinear CNLPAS algorithm bit is set.
        /// </summary>
        private CogNumericUpDown numTrEdgeLow;
        private Label lblLeftTrEdgeLow;
        private CogNumericUpDown numTrEdgeHigh;
        private Label lblLeftTrEdgeHigh;
        private GroupBox grpTrainEdgeThresholds;
        private TabPage tpgTrainRegionOrigin;
        private TabPage tpgRunParams;
        private TabPage tpgSearchRegion;
        private TabPage tpgGraphics;
        private TabPage tpgResults;
        /// <summary>
        /// Used by btnLoadPattern_Click and btnSavePattern_Click, which set their titles and
        /// filters on each use.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Edits the path Pattern.TrainRegion on the train image, while ctrlToolRegionShape edits
        /// SearchRegion on the input image.
        /// </summary>
        private CogToolRegionEditV2 ctrlToolRegionTrainShape;
        private CogToolRegionEditV2 ctrlToolRegionShape;
        /// <summary>
        /// Starts with a null Subject; SetupResultTab later points it at the tool's Results.
        /// </summary>
        private CogCNLSearchResultsCtrl ctrlCNLSearchRslt;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCNLSearchEditV2));
            this.tpgTrainRegionOrigin = new System.Windows.Forms.TabPage();
            this.grpTrRgn = new System.Windows.Forms.GroupBox();
            this.ctrlToolRegionTrainShape = new Cognex.VisionPro.CogToolRegionEditV2();
            this.lblTopRegionMode = new System.Windows.Forms.Label();
            this.cboRegionMode = new System.Windows.Forms.ComboBox();
            this.btnCenterOrg = new System.Windows.Forms.Button();
            this.grpOrigin = new System.Windows.Forms.GroupBox();
            this.lblLeftOriginX = new System.Windows.Forms.Label();
            this.numOriginX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftOriginY = new System.Windows.Forms.Label();
            this.numOriginY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.lblLeftOverlap = new System.Windows.Forms.Label();
            this.numOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftMaxResults = new System.Windows.Forms.Label();
            this.numMaxResults = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftConfusion = new System.Windows.Forms.Label();
            this.numConfusion = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftAcceptThreshold = new System.Windows.Forms.Label();
            this.numAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblTopRunAccuracy = new System.Windows.Forms.Label();
            this.cboRunAccuracy = new System.Windows.Forms.ComboBox();
            this.lblTopRunAlg = new System.Windows.Forms.Label();
            this.cboRunAlg = new System.Windows.Forms.ComboBox();
            this.grpPMUP = new System.Windows.Forms.GroupBox();
            this.lblLeftPMUPRight = new System.Windows.Forms.Label();
            this.numPMUPRight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftPMUPLeft = new System.Windows.Forms.Label();
            this.numPMUPLeft = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftPMUPDown = new System.Windows.Forms.Label();
            this.numPMUPDown = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftPMUPUp = new System.Windows.Forms.Label();
            this.numPMUPUp = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkPMUPattern = new System.Windows.Forms.CheckBox();
            this.grpETUP = new System.Windows.Forms.GroupBox();
            this.lblLeftEdgeLow = new System.Windows.Forms.Label();
            this.numEdgeLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftEdgeHigh = new System.Windows.Forms.Label();
            this.numEdgeHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkEdgePattern = new System.Windows.Forms.CheckBox();
            this.chkReducePMS = new System.Windows.Forms.CheckBox();
            this.grpSPE = new System.Windows.Forms.GroupBox();
            this.chkSearchEnabled = new System.Windows.Forms.CheckBox();
            this.lblLeftSearchX = new System.Windows.Forms.Label();
            this.numSearchX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftSearchY = new System.Windows.Forms.Label();
            this.numSearchY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tpgSearchRegion = new System.Windows.Forms.TabPage();
            this.ctrlToolRegionShape = new Cognex.VisionPro.CogToolRegionEditV2();
            this.lblTopSearchRegionMode = new System.Windows.Forms.Label();
            this.cboSearchRegionMode = new System.Windows.Forms.ComboBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.lblGrMsg = new System.Windows.Forms.Label();
            this.grpRslts = new System.Windows.Forms.GroupBox();
            this.chkShowResultOrigins = new System.Windows.Forms.CheckBox();
            this.chkShowBoundingBox = new System.Windows.Forms.CheckBox();
            this.chkShowResultMatchRegions = new System.Windows.Forms.CheckBox();
            this.grpDiagnostics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.chkShowDiagSearchPoint = new System.Windows.Forms.CheckBox();
            this.chkShowDiagSearchRegion = new System.Windows.Forms.CheckBox();
            this.chkShowTrRgnImg = new System.Windows.Forms.CheckBox();
            this.grpTrFeatures = new System.Windows.Forms.GroupBox();
            this.chkShowTrEdges = new System.Windows.Forms.CheckBox();
            this.chkShowMask = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.ctrlCNLSearchRslt = new Cognex.VisionPro.CNLSearch.Implementation.Internal.CogCNLSearchResultsCtrl();
            this.grpTrainEdgeThresholds = new System.Windows.Forms.GroupBox();
            this.lblLeftTrEdgeLow = new System.Windows.Forms.Label();
            this.numTrEdgeLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftTrEdgeHigh = new System.Windows.Forms.Label();
            this.numTrEdgeHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpAccuracy = new System.Windows.Forms.GroupBox();
            this.chkVeryFine = new System.Windows.Forms.CheckBox();
            this.chkFine = new System.Windows.Forms.CheckBox();
            this.chkCoarse = new System.Windows.Forms.CheckBox();
            this.grpAlg = new System.Windows.Forms.GroupBox();
            this.chkLinear = new System.Windows.Forms.CheckBox();
            this.chkNonLinearCnlpas = new System.Windows.Forms.CheckBox();
            this.chkLinearCnlpas = new System.Windows.Forms.CheckBox();
            this.chkAdvTrainingEnabled = new System.Windows.Forms.CheckBox();
            this.grpTrainPML = new System.Windows.Forms.GroupBox();
            this.lblLeftTrPMLUp = new System.Windows.Forms.Label();
            this.numTrPMLUp = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftTrPMLDown = new System.Windows.Forms.Label();
            this.numTrPMLDown = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftTrPMLLeft = new System.Windows.Forms.Label();
            this.numTrPMLLeft = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftTrPMLRight = new System.Windows.Forms.Label();
            this.numTrPMLRight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnLoadPattern = new System.Windows.Forms.Button();
            this.btnSavePattern = new System.Windows.Forms.Button();
            this.btnTrain = new System.Windows.Forms.Button();
            this.btnGrabTrainImage = new System.Windows.Forms.Button();
            this.chkIgnorePolarity = new System.Windows.Forms.CheckBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.PatternDisplay = new Cognex.VisionPro.Display.CogDisplay();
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
            this.grpTrRgn.SuspendLayout();
            this.grpOrigin.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.grpPMUP.SuspendLayout();
            this.grpETUP.SuspendLayout();
            this.grpSPE.SuspendLayout();
            this.tpgSearchRegion.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpRslts.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.grpTrFeatures.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.grpTrainEdgeThresholds.SuspendLayout();
            this.grpAccuracy.SuspendLayout();
            this.grpAlg.SuspendLayout();
            this.grpTrainPML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PatternDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 408);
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
            this.imlButtons.Images.SetKeyName(11, "maskeditor.ico");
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 380);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgTrainRegionOrigin);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgSearchRegion);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 380);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSearchRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgTrainRegionOrigin, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.lblPattern);
            this.tpgSettings.Controls.Add(this.chkIgnorePolarity);
            this.tpgSettings.Controls.Add(this.PatternDisplay);
            this.tpgSettings.Controls.Add(this.btnGrabTrainImage);
            this.tpgSettings.Controls.Add(this.btnTrain);
            this.tpgSettings.Controls.Add(this.btnSavePattern);
            this.tpgSettings.Controls.Add(this.btnLoadPattern);
            this.tpgSettings.Controls.Add(this.grpTrainPML);
            this.tpgSettings.Controls.Add(this.chkAdvTrainingEnabled);
            this.tpgSettings.Controls.Add(this.grpAlg);
            this.tpgSettings.Controls.Add(this.grpAccuracy);
            this.tpgSettings.Controls.Add(this.grpTrainEdgeThresholds);
            this.tpgSettings.Size = new System.Drawing.Size(481, 354);
            this.tpgSettings.Text = "Train Params";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(8, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 380);
            // 
            // tpgTrainRegionOrigin
            // 
            this.tpgTrainRegionOrigin.Controls.Add(this.grpTrRgn);
            this.tpgTrainRegionOrigin.Controls.Add(this.btnCenterOrg);
            this.tpgTrainRegionOrigin.Controls.Add(this.grpOrigin);
            this.tpgTrainRegionOrigin.Location = new System.Drawing.Point(4, 22);
            this.tpgTrainRegionOrigin.Name = "tpgTrainRegionOrigin";
            this.tpgTrainRegionOrigin.Size = new System.Drawing.Size(481, 354);
            this.tpgTrainRegionOrigin.TabIndex = 1;
            this.tpgTrainRegionOrigin.Text = "Train Region && Origin";
            // 
            // grpTrRgn
            // 
            this.grpTrRgn.Controls.Add(this.ctrlToolRegionTrainShape);
            this.grpTrRgn.Controls.Add(this.lblTopRegionMode);
            this.grpTrRgn.Controls.Add(this.cboRegionMode);
            this.grpTrRgn.Location = new System.Drawing.Point(6, 0);
            this.grpTrRgn.Name = "grpTrRgn";
            this.grpTrRgn.Size = new System.Drawing.Size(237, 321);
            this.grpTrRgn.TabIndex = 1;
            this.grpTrRgn.TabStop = false;
            this.grpTrRgn.Text = "~Train Region";
            // 
            // ctrlToolRegionTrainShape
            // 
            this.ctrlToolRegionTrainShape.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlToolRegionTrainShape.Location = new System.Drawing.Point(2, 55);
            this.ctrlToolRegionTrainShape.Name = "ctrlToolRegionTrainShape";
            this.ctrlToolRegionTrainShape.Path = "Pattern.TrainRegion";
            this.ctrlToolRegionTrainShape.Size = new System.Drawing.Size(230, 261);
            this.ctrlToolRegionTrainShape.TabIndex = 1;
            // 
            // lblTopRegionMode
            // 
            this.lblTopRegionMode.AutoSize = true;
            this.lblTopRegionMode.Location = new System.Drawing.Point(6, 14);
            this.lblTopRegionMode.Name = "lblTopRegionMode";
            this.lblTopRegionMode.Size = new System.Drawing.Size(81, 13);
            this.lblTopRegionMode.TabIndex = 0;
            this.lblTopRegionMode.Text = "~Region Mode:";
            // 
            // cboRegionMode
            // 
            this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegionMode.FormattingEnabled = true;
            this.cboRegionMode.Location = new System.Drawing.Point(12, 31);
            this.cboRegionMode.Name = "cboRegionMode";
            this.mPropertyProvider.SetPath(this.cboRegionMode, "Pattern.TrainRegionMode");
            this.cboRegionMode.Size = new System.Drawing.Size(219, 21);
            this.cboRegionMode.TabIndex = 0;
            // 
            // btnCenterOrg
            // 
            this.btnCenterOrg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCenterOrg.Location = new System.Drawing.Point(258, 102);
            this.btnCenterOrg.Margin = new System.Windows.Forms.Padding(2);
            this.btnCenterOrg.Name = "btnCenterOrg";
            this.btnCenterOrg.Size = new System.Drawing.Size(217, 25);
            this.btnCenterOrg.TabIndex = 0;
            this.btnCenterOrg.Text = "~Center Origin";
            this.btnCenterOrg.UseCompatibleTextRendering = true;
            this.btnCenterOrg.UseVisualStyleBackColor = false;
            this.btnCenterOrg.Click += new System.EventHandler(this.btnCenterOrg_Click);
            // 
            // grpOrigin
            // 
            this.grpOrigin.Controls.Add(this.lblLeftOriginX);
            this.grpOrigin.Controls.Add(this.numOriginX);
            this.grpOrigin.Controls.Add(this.lblLeftOriginY);
            this.grpOrigin.Controls.Add(this.numOriginY);
            this.grpOrigin.Location = new System.Drawing.Point(250, 6);
            this.grpOrigin.Name = "grpOrigin";
            this.grpOrigin.Size = new System.Drawing.Size(229, 139);
            this.grpOrigin.TabIndex = 0;
            this.grpOrigin.TabStop = false;
            this.grpOrigin.Text = "~Train Origin";
            // 
            // lblLeftOriginX
            // 
            this.lblLeftOriginX.AutoSize = true;
            this.lblLeftOriginX.Location = new System.Drawing.Point(14, 29);
            this.lblLeftOriginX.Name = "lblLeftOriginX";
            this.lblLeftOriginX.Size = new System.Drawing.Size(24, 13);
            this.lblLeftOriginX.TabIndex = 0;
            this.lblLeftOriginX.Text = "~X:";
            // 
            // numOriginX
            // 
            this.numOriginX.BackColor = System.Drawing.Color.White;
            this.numOriginX.Increment = 0.01;
            this.numOriginX.Location = new System.Drawing.Point(61, 29);
            this.numOriginX.Name = "numOriginX";
            this.mPropertyProvider.SetPath(this.numOriginX, "Pattern.OriginX");
            this.numOriginX.Size = new System.Drawing.Size(103, 20);
            this.numOriginX.TabIndex = 0;
            this.numOriginX.Value = 1;
            // 
            // lblLeftOriginY
            // 
            this.lblLeftOriginY.AutoSize = true;
            this.lblLeftOriginY.Location = new System.Drawing.Point(14, 53);
            this.lblLeftOriginY.Name = "lblLeftOriginY";
            this.lblLeftOriginY.Size = new System.Drawing.Size(24, 13);
            this.lblLeftOriginY.TabIndex = 0;
            this.lblLeftOriginY.Text = "~Y:";
            // 
            // numOriginY
            // 
            this.numOriginY.BackColor = System.Drawing.Color.White;
            this.numOriginY.Increment = 0.01;
            this.numOriginY.Location = new System.Drawing.Point(61, 53);
            this.numOriginY.Name = "numOriginY";
            this.mPropertyProvider.SetPath(this.numOriginY, "Pattern.OriginY");
            this.numOriginY.Size = new System.Drawing.Size(103, 20);
            this.numOriginY.TabIndex = 0;
            this.numOriginY.Value = 1;
            // 
            // tpgRunParams
            // 
            this.tpgRunParams.Controls.Add(this.lblLeftOverlap);
            this.tpgRunParams.Controls.Add(this.numOverlap);
            this.tpgRunParams.Controls.Add(this.lblLeftMaxResults);
            this.tpgRunParams.Controls.Add(this.numMaxResults);
            this.tpgRunParams.Controls.Add(this.lblLeftConfusion);
            this.tpgRunParams.Controls.Add(this.numConfusion);
            this.tpgRunParams.Controls.Add(this.lblLeftAcceptThreshold);
            this.tpgRunParams.Controls.Add(this.numAcceptThreshold);
            this.tpgRunParams.Controls.Add(this.lblTopRunAccuracy);
            this.tpgRunParams.Controls.Add(this.cboRunAccuracy);
            this.tpgRunParams.Controls.Add(this.lblTopRunAlg);
            this.tpgRunParams.Controls.Add(this.cboRunAlg);
            this.tpgRunParams.Controls.Add(this.grpPMUP);
            this.tpgRunParams.Controls.Add(this.grpETUP);
            this.tpgRunParams.Controls.Add(this.chkReducePMS);
            this.tpgRunParams.Controls.Add(this.grpSPE);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Size = new System.Drawing.Size(481, 354);
            this.tpgRunParams.TabIndex = 1;
            this.tpgRunParams.Text = "Run Params";
            // 
            // lblLeftOverlap
            // 
            this.lblLeftOverlap.AutoSize = true;
            this.lblLeftOverlap.Location = new System.Drawing.Point(212, 82);
            this.lblLeftOverlap.Name = "lblLeftOverlap";
            this.lblLeftOverlap.Size = new System.Drawing.Size(71, 13);
            this.lblLeftOverlap.TabIndex = 0;
            this.lblLeftOverlap.Text = "~XY Overlap:";
            // 
            // numOverlap
            // 
            this.numOverlap.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numOverlap, true);
            this.numOverlap.Increment = 0.01;
            this.numOverlap.Location = new System.Drawing.Point(403, 82);
            this.numOverlap.Maximum = 1;
            this.numOverlap.Minimum = 0;
            this.numOverlap.Name = "numOverlap";
            this.mPropertyProvider.SetPath(this.numOverlap, "RunParams.XYOverlap");
            this.numOverlap.Size = new System.Drawing.Size(73, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numOverlap.TabIndex = 0;
            this.numOverlap.Value = 1;
            // 
            // lblLeftMaxResults
            // 
            this.lblLeftMaxResults.AutoSize = true;
            this.lblLeftMaxResults.Location = new System.Drawing.Point(212, 14);
            this.lblLeftMaxResults.Name = "lblLeftMaxResults";
            this.lblLeftMaxResults.Size = new System.Drawing.Size(99, 13);
            this.lblLeftMaxResults.TabIndex = 0;
            this.lblLeftMaxResults.Text = "~Maximum Results:";
            // 
            // numMaxResults
            // 
            this.numMaxResults.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numMaxResults, true);
            this.numMaxResults.Location = new System.Drawing.Point(403, 14);
            this.numMaxResults.Maximum = 1000000;
            this.numMaxResults.Minimum = 1;
            this.numMaxResults.Name = "numMaxResults";
            this.mPropertyProvider.SetPath(this.numMaxResults, "RunParams.MaxResults");
            this.numMaxResults.Size = new System.Drawing.Size(73, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMaxResults, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numMaxResults.TabIndex = 0;
            this.numMaxResults.Value = 1;
            // 
            // lblLeftConfusion
            // 
            this.lblLeftConfusion.AutoSize = true;
            this.lblLeftConfusion.Location = new System.Drawing.Point(212, 59);
            this.lblLeftConfusion.Name = "lblLeftConfusion";
            this.lblLeftConfusion.Size = new System.Drawing.Size(110, 13);
            this.lblLeftConfusion.TabIndex = 0;
            this.lblLeftConfusion.Text = "~Confusion threshold:";
            // 
            // numConfusion
            // 
            this.numConfusion.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numConfusion, true);
            this.numConfusion.Increment = 0.01;
            this.numConfusion.Location = new System.Drawing.Point(403, 59);
            this.numConfusion.Maximum = 1;
            this.numConfusion.Minimum = 0;
            this.numConfusion.Name = "numConfusion";
            this.mPropertyProvider.SetPath(this.numConfusion, "RunParams.ConfusionThreshold");
            this.numConfusion.Size = new System.Drawing.Size(73, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numConfusion, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numConfusion.TabIndex = 0;
            this.numConfusion.Value = 1;
            // 
            // lblLeftAcceptThreshold
            // 
            this.lblLeftAcceptThreshold.AutoSize = true;
            this.lblLeftAcceptThreshold.Location = new System.Drawing.Point(212, 37);
            this.lblLeftAcceptThreshold.Name = "lblLeftAcceptThreshold";
            this.lblLeftAcceptThreshold.Size = new System.Drawing.Size(97, 13);
            this.lblLeftAcceptThreshold.TabIndex = 0;
            this.lblLeftAcceptThreshold.Text = "~Accept threshold:";
            // 
            // numAcceptThreshold
            // 
            this.numAcceptThreshold.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numAcceptThreshold, true);
            this.numAcceptThreshold.Increment = 0.01;
            this.numAcceptThreshold.Location = new System.Drawing.Point(403, 37);
            this.numAcceptThreshold.Maximum = 1;
            this.numAcceptThreshold.Minimum = 0;
            this.numAcceptThreshold.Name = "numAcceptThreshold";
            this.mPropertyProvider.SetPath(this.numAcceptThreshold, "RunParams.AcceptThreshold");
            this.numAcceptThreshold.Size = new System.Drawing.Size(73, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numAcceptThreshold.TabIndex = 0;
            this.numAcceptThreshold.Value = 1;
            // 
            // lblTopRunAccuracy
            // 
            this.lblTopRunAccuracy.AutoSize = true;
            this.lblTopRunAccuracy.Location = new System.Drawing.Point(14, 51);
            this.lblTopRunAccuracy.Name = "lblTopRunAccuracy";
            this.lblTopRunAccuracy.Size = new System.Drawing.Size(62, 13);
            this.lblTopRunAccuracy.TabIndex = 0;
            this.lblTopRunAccuracy.Text = "~Accuracy:";
            // 
            // cboRunAccuracy
            // 
            this.cboRunAccuracy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboRunAccuracy, true);
            this.cboRunAccuracy.FormattingEnabled = true;
            this.cboRunAccuracy.Location = new System.Drawing.Point(11, 68);
            this.cboRunAccuracy.Name = "cboRunAccuracy";
            this.mPropertyProvider.SetPath(this.cboRunAccuracy, "RunParams.Accuracy");
            this.cboRunAccuracy.Size = new System.Drawing.Size(191, 21);
            this.cboRunAccuracy.TabIndex = 0;
            // 
            // lblTopRunAlg
            // 
            this.lblTopRunAlg.AutoSize = true;
            this.lblTopRunAlg.Location = new System.Drawing.Point(14, 7);
            this.lblTopRunAlg.Name = "lblTopRunAlg";
            this.lblTopRunAlg.Size = new System.Drawing.Size(60, 13);
            this.lblTopRunAlg.TabIndex = 0;
            this.lblTopRunAlg.Text = "~Algorithm:";
            // 
            // cboRunAlg
            // 
            this.cboRunAlg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboRunAlg, true);
            this.cboRunAlg.FormattingEnabled = true;
            this.cboRunAlg.Location = new System.Drawing.Point(11, 25);
            this.cboRunAlg.Name = "cboRunAlg";
            this.mPropertyProvider.SetPath(this.cboRunAlg, "RunParams.Algorithm");
            this.cboRunAlg.Size = new System.Drawing.Size(190, 21);
            this.cboRunAlg.TabIndex = 0;
            // 
            // grpPMUP
            // 
            this.grpPMUP.Controls.Add(this.lblLeftPMUPRight);
            this.grpPMUP.Controls.Add(this.numPMUPRight);
            this.grpPMUP.Controls.Add(this.lblLeftPMUPLeft);
            this.grpPMUP.Controls.Add(this.numPMUPLeft);
            this.grpPMUP.Controls.Add(this.lblLeftPMUPDown);
            this.grpPMUP.Controls.Add(this.numPMUPDown);
            this.grpPMUP.Controls.Add(this.lblLeftPMUPUp);
            this.grpPMUP.Controls.Add(this.numPMUPUp);
            this.grpPMUP.Controls.Add(this.chkPMUPattern);
            this.grpPMUP.Location = new System.Drawing.Point(8, 201);
            this.grpPMUP.Name = "grpPMUP";
            this.grpPMUP.Size = new System.Drawing.Size(400, 74);
            this.grpPMUP.TabIndex = 2;
            this.grpPMUP.TabStop = false;
            // 
            // lblLeftPMUPRight
            // 
            this.lblLeftPMUPRight.AutoSize = true;
            this.lblLeftPMUPRight.Location = new System.Drawing.Point(213, 47);
            this.lblLeftPMUPRight.Name = "lblLeftPMUPRight";
            this.lblLeftPMUPRight.Size = new System.Drawing.Size(42, 13);
            this.lblLeftPMUPRight.TabIndex = 0;
            this.lblLeftPMUPRight.Text = "~Right:";
            // 
            // numPMUPRight
            // 
            this.numPMUPRight.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numPMUPRight, true);
            this.numPMUPRight.Location = new System.Drawing.Point(292, 47);
            this.numPMUPRight.Minimum = 0;
            this.numPMUPRight.Name = "numPMUPRight";
            this.mPropertyProvider.SetPath(this.numPMUPRight, "RunParams.PartialMatchLimitRight");
            this.numPMUPRight.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPMUPRight, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numPMUPRight.TabIndex = 0;
            this.numPMUPRight.Value = 1;
            // 
            // lblLeftPMUPLeft
            // 
            this.lblLeftPMUPLeft.AutoSize = true;
            this.lblLeftPMUPLeft.Location = new System.Drawing.Point(213, 23);
            this.lblLeftPMUPLeft.Name = "lblLeftPMUPLeft";
            this.lblLeftPMUPLeft.Size = new System.Drawing.Size(35, 13);
            this.lblLeftPMUPLeft.TabIndex = 0;
            this.lblLeftPMUPLeft.Text = "~Left:";
            // 
            // numPMUPLeft
            // 
            this.numPMUPLeft.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numPMUPLeft, true);
            this.numPMUPLeft.Location = new System.Drawing.Point(292, 23);
            this.numPMUPLeft.Minimum = 0;
            this.numPMUPLeft.Name = "numPMUPLeft";
            this.mPropertyProvider.SetPath(this.numPMUPLeft, "RunParams.PartialMatchLimitLeft");
            this.numPMUPLeft.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPMUPLeft, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numPMUPLeft.TabIndex = 0;
            this.numPMUPLeft.Value = 1;
            // 
            // lblLeftPMUPDown
            // 
            this.lblLeftPMUPDown.AutoSize = true;
            this.lblLeftPMUPDown.Location = new System.Drawing.Point(13, 47);
            this.lblLeftPMUPDown.Name = "lblLeftPMUPDown";
            this.lblLeftPMUPDown.Size = new System.Drawing.Size(45, 13);
            this.lblLeftPMUPDown.TabIndex = 0;
            this.lblLeftPMUPDown.Text = "~Down:";
            // 
            // numPMUPDown
            // 
            this.numPMUPDown.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numPMUPDown, true);
            this.numPMUPDown.Location = new System.Drawing.Point(92, 47);
            this.numPMUPDown.Minimum = 0;
            this.numPMUPDown.Name = "numPMUPDown";
            this.mPropertyProvider.SetPath(this.numPMUPDown, "RunParams.PartialMatchLimitDown");
            this.numPMUPDown.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPMUPDown, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numPMUPDown.TabIndex = 0;
            this.numPMUPDown.Value = 1;
            // 
            // lblLeftPMUPUp
            // 
            this.lblLeftPMUPUp.AutoSize = true;
            this.lblLeftPMUPUp.Location = new System.Drawing.Point(13, 23);
            this.lblLeftPMUPUp.Name = "lblLeftPMUPUp";
            this.lblLeftPMUPUp.Size = new System.Drawing.Size(31, 13);
            this.lblLeftPMUPUp.TabIndex = 0;
            this.lblLeftPMUPUp.Text = "~Up:";
            // 
            // numPMUPUp
            // 
            this.numPMUPUp.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numPMUPUp, true);
            this.numPMUPUp.Location = new System.Drawing.Point(92, 23);
            this.numPMUPUp.Minimum = 0;
            this.numPMUPUp.Name = "numPMUPUp";
            this.mPropertyProvider.SetPath(this.numPMUPUp, "RunParams.PartialMatchLimitUp");
            this.numPMUPUp.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPMUPUp, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numPMUPUp.TabIndex = 0;
            this.numPMUPUp.Value = 1;
            // 
            // chkPMUPattern
            // 
            this.chkPMUPattern.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkPMUPattern, true);
            this.chkPMUPattern.Location = new System.Drawing.Point(12, -1);
            this.chkPMUPattern.Name = "chkPMUPattern";
            this.mPropertyProvider.SetPath(this.chkPMUPattern, "RunParams.PartialMatchLimitsUsePattern");
            this.chkPMUPattern.Size = new System.Drawing.Size(183, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkPMUPattern, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkPMUPattern.TabIndex = 0;
            this.chkPMUPattern.Text = "~Use Pattern Partial Match Limits";
            this.chkPMUPattern.UseVisualStyleBackColor = true;
            // 
            // grpETUP
            // 
            this.grpETUP.Controls.Add(this.lblLeftEdgeLow);
            this.grpETUP.Controls.Add(this.numEdgeLow);
            this.grpETUP.Controls.Add(this.lblLeftEdgeHigh);
            this.grpETUP.Controls.Add(this.numEdgeHigh);
            this.grpETUP.Controls.Add(this.chkEdgePattern);
            this.grpETUP.Location = new System.Drawing.Point(8, 109);
            this.grpETUP.Name = "grpETUP";
            this.grpETUP.Size = new System.Drawing.Size(208, 74);
            this.grpETUP.TabIndex = 3;
            this.grpETUP.TabStop = false;
            // 
            // lblLeftEdgeLow
            // 
            this.lblLeftEdgeLow.AutoSize = true;
            this.lblLeftEdgeLow.Location = new System.Drawing.Point(13, 21);
            this.lblLeftEdgeLow.Name = "lblLeftEdgeLow";
            this.lblLeftEdgeLow.Size = new System.Drawing.Size(37, 13);
            this.lblLeftEdgeLow.TabIndex = 0;
            this.lblLeftEdgeLow.Text = "~Low:";
            // 
            // numEdgeLow
            // 
            this.numEdgeLow.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numEdgeLow, true);
            this.numEdgeLow.Location = new System.Drawing.Point(84, 21);
            this.numEdgeLow.Maximum = 255;
            this.numEdgeLow.Minimum = 0;
            this.numEdgeLow.Name = "numEdgeLow";
            this.mPropertyProvider.SetPath(this.numEdgeLow, "RunParams.EdgeThresholdLow");
            this.numEdgeLow.Size = new System.Drawing.Size(49, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEdgeLow, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numEdgeLow.TabIndex = 0;
            this.numEdgeLow.Value = 1;
            // 
            // lblLeftEdgeHigh
            // 
            this.lblLeftEdgeHigh.AutoSize = true;
            this.lblLeftEdgeHigh.Location = new System.Drawing.Point(13, 45);
            this.lblLeftEdgeHigh.Name = "lblLeftEdgeHigh";
            this.lblLeftEdgeHigh.Size = new System.Drawing.Size(39, 13);
            this.lblLeftEdgeHigh.TabIndex = 0;
            this.lblLeftEdgeHigh.Text = "~High:";
            // 
            // numEdgeHigh
            // 
            this.numEdgeHigh.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numEdgeHigh, true);
            this.numEdgeHigh.Location = new System.Drawing.Point(84, 45);
            this.numEdgeHigh.Maximum = 255;
            this.numEdgeHigh.Minimum = 0;
            this.numEdgeHigh.Name = "numEdgeHigh";
            this.mPropertyProvider.SetPath(this.numEdgeHigh, "RunParams.EdgeThresholdHigh");
            this.numEdgeHigh.Size = new System.Drawing.Size(49, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEdgeHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.numEdgeHigh.TabIndex = 0;
            this.numEdgeHigh.Value = 1;
            // 
            // chkEdgePattern
            // 
            this.chkEdgePattern.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkEdgePattern, true);
            this.chkEdgePattern.Location = new System.Drawing.Point(11, 0);
            this.chkEdgePattern.Name = "chkEdgePattern";
            this.mPropertyProvider.SetPath(this.chkEdgePattern, "RunParams.EdgeThresholdsUsePattern");
            this.chkEdgePattern.Size = new System.Drawing.Size(38, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEdgePattern, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkEdgePattern.TabIndex = 0;
            this.chkEdgePattern.Text = "ch";
            this.chkEdgePattern.UseVisualStyleBackColor = true;
            // 
            // chkReducePMS
            // 
            this.chkReducePMS.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkReducePMS, true);
            this.chkReducePMS.Location = new System.Drawing.Point(17, 99);
            this.chkReducePMS.Name = "chkReducePMS";
            this.mPropertyProvider.SetPath(this.chkReducePMS, "RunParams.PartialMatchReduceScore");
            this.chkReducePMS.Size = new System.Drawing.Size(167, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkReducePMS, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkReducePMS.TabIndex = 0;
            this.chkReducePMS.Text = "~Reduce Partial Match Score";
            this.chkReducePMS.UseVisualStyleBackColor = true;
            // 
            // grpSPE
            // 
            this.grpSPE.Controls.Add(this.chkSearchEnabled);
            this.grpSPE.Controls.Add(this.lblLeftSearchX);
            this.grpSPE.Controls.Add(this.numSearchX);
            this.grpSPE.Controls.Add(this.lblLeftSearchY);
            this.grpSPE.Controls.Add(this.numSearchY);
            this.grpSPE.Location = new System.Drawing.Point(80, 122);
            this.grpSPE.Name = "grpSPE";
            this.grpSPE.Size = new System.Drawing.Size(400, 74);
            this.grpSPE.TabIndex = 1;
            this.grpSPE.TabStop = false;
            // 
            // chkSearchEnabled
            // 
            this.chkSearchEnabled.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkSearchEnabled, true);
            this.chkSearchEnabled.Location = new System.Drawing.Point(11, 0);
            this.chkSearchEnabled.Name = "chkSearchEnabled";
            this.mPropertyProvider.SetPath(this.chkSearchEnabled, "RunParams.SearchPointEnabled");
            this.chkSearchEnabled.Size = new System.Drawing.Size(255, 17);
            this.chkSearchEnabled.TabIndex = 0;
            this.chkSearchEnabled.Text = "~Search Point Enabled (Search Region Ignored)";
            this.chkSearchEnabled.UseVisualStyleBackColor = true;
            // 
            // lblLeftSearchX
            // 
            this.lblLeftSearchX.AutoSize = true;
            this.lblLeftSearchX.Location = new System.Drawing.Point(20, 21);
            this.lblLeftSearchX.Name = "lblLeftSearchX";
            this.lblLeftSearchX.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSearchX.TabIndex = 0;
            this.lblLeftSearchX.Text = "~X:";
            // 
            // numSearchX
            // 
            this.numSearchX.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numSearchX, true);
            this.numSearchX.Increment = 0.01;
            this.numSearchX.Location = new System.Drawing.Point(59, 21);
            this.numSearchX.Name = "numSearchX";
            this.mPropertyProvider.SetPath(this.numSearchX, "RunParams.SearchPointX");
            this.numSearchX.Size = new System.Drawing.Size(103, 20);
            this.numSearchX.TabIndex = 0;
            this.numSearchX.Value = 1;
            // 
            // lblLeftSearchY
            // 
            this.lblLeftSearchY.AutoSize = true;
            this.lblLeftSearchY.Location = new System.Drawing.Point(20, 45);
            this.lblLeftSearchY.Name = "lblLeftSearchY";
            this.lblLeftSearchY.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSearchY.TabIndex = 0;
            this.lblLeftSearchY.Text = "~Y:";
            // 
            // numSearchY
            // 
            this.numSearchY.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numSearchY, true);
            this.numSearchY.Increment = 0.01;
            this.numSearchY.Location = new System.Drawing.Point(59, 45);
            this.numSearchY.Name = "numSearchY";
            this.mPropertyProvider.SetPath(this.numSearchY, "RunParams.SearchPointY");
            this.numSearchY.Size = new System.Drawing.Size(103, 20);
            this.numSearchY.TabIndex = 0;
            this.numSearchY.Value = 1;
            // 
            // tpgSearchRegion
            // 
            this.tpgSearchRegion.Controls.Add(this.ctrlToolRegionShape);
            this.tpgSearchRegion.Controls.Add(this.lblTopSearchRegionMode);
            this.tpgSearchRegion.Controls.Add(this.cboSearchRegionMode);
            this.tpgSearchRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgSearchRegion.Name = "tpgSearchRegion";
            this.tpgSearchRegion.Size = new System.Drawing.Size(481, 354);
            this.tpgSearchRegion.TabIndex = 1;
            this.tpgSearchRegion.Text = "Search Region";
            // 
            // ctrlToolRegionShape
            // 
            this.ctrlToolRegionShape.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlToolRegionShape.Location = new System.Drawing.Point(8, 50);
            this.ctrlToolRegionShape.Name = "ctrlToolRegionShape";
            this.ctrlToolRegionShape.Path = "SearchRegion";
            this.ctrlToolRegionShape.Size = new System.Drawing.Size(230, 262);
            this.ctrlToolRegionShape.TabIndex = 1;
            // 
            // lblTopSearchRegionMode
            // 
            this.lblTopSearchRegionMode.AutoSize = true;
            this.lblTopSearchRegionMode.Location = new System.Drawing.Point(14, 7);
            this.lblTopSearchRegionMode.Name = "lblTopSearchRegionMode";
            this.lblTopSearchRegionMode.Size = new System.Drawing.Size(81, 13);
            this.lblTopSearchRegionMode.TabIndex = 0;
            this.lblTopSearchRegionMode.Text = "~Region Mode:";
            // 
            // cboSearchRegionMode
            // 
            this.cboSearchRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboSearchRegionMode, true);
            this.cboSearchRegionMode.FormattingEnabled = true;
            this.cboSearchRegionMode.Location = new System.Drawing.Point(18, 24);
            this.cboSearchRegionMode.Name = "cboSearchRegionMode";
            this.mPropertyProvider.SetPath(this.cboSearchRegionMode, "RunParams.SearchRegionMode");
            this.cboSearchRegionMode.Size = new System.Drawing.Size(218, 21);
            this.cboSearchRegionMode.TabIndex = 0;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.lblGrMsg);
            this.tpgGraphics.Controls.Add(this.grpRslts);
            this.tpgGraphics.Controls.Add(this.grpDiagnostics);
            this.tpgGraphics.Controls.Add(this.grpTrFeatures);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 354);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "Graphics";
            // 
            // lblGrMsg
            // 
            this.lblGrMsg.AutoSize = true;
            this.lblGrMsg.Location = new System.Drawing.Point(14, 9);
            this.lblGrMsg.Name = "lblGrMsg";
            this.lblGrMsg.Size = new System.Drawing.Size(277, 13);
            this.lblGrMsg.TabIndex = 0;
            this.lblGrMsg.Text = "~Some graphics may not appear depending on tool state.";
            // 
            // grpRslts
            // 
            this.grpRslts.Controls.Add(this.chkShowResultOrigins);
            this.grpRslts.Controls.Add(this.chkShowBoundingBox);
            this.grpRslts.Controls.Add(this.chkShowResultMatchRegions);
            this.grpRslts.Location = new System.Drawing.Point(13, 99);
            this.grpRslts.Name = "grpRslts";
            this.grpRslts.Size = new System.Drawing.Size(460, 73);
            this.grpRslts.TabIndex = 1;
            this.grpRslts.TabStop = false;
            this.grpRslts.Text = "~Results";
            // 
            // chkShowResultOrigins
            // 
            this.chkShowResultOrigins.AutoSize = true;
            this.chkShowResultOrigins.Location = new System.Drawing.Point(7, 24);
            this.mPropertyProvider.SetMask(this.chkShowResultOrigins, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowResultOrigins, true);
            this.chkShowResultOrigins.Name = "chkShowResultOrigins";
            this.mPropertyProvider.SetPath(this.chkShowResultOrigins, "LastRunRecordEnable");
            this.chkShowResultOrigins.Size = new System.Drawing.Size(95, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultOrigins, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowResultOrigins.TabIndex = 0;
            this.chkShowResultOrigins.Text = "~Show Origins";
            this.chkShowResultOrigins.UseVisualStyleBackColor = true;
            // 
            // chkShowBoundingBox
            // 
            this.chkShowBoundingBox.AutoSize = true;
            this.chkShowBoundingBox.Location = new System.Drawing.Point(209, 24);
            this.mPropertyProvider.SetMask(this.chkShowBoundingBox, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowBoundingBox, true);
            this.chkShowBoundingBox.Name = "chkShowBoundingBox";
            this.mPropertyProvider.SetPath(this.chkShowBoundingBox, "LastRunRecordEnable");
            this.chkShowBoundingBox.Size = new System.Drawing.Size(129, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBoundingBox, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowBoundingBox.TabIndex = 0;
            this.chkShowBoundingBox.Text = "~Show Bounding Box";
            this.chkShowBoundingBox.UseVisualStyleBackColor = true;
            // 
            // chkShowResultMatchRegions
            // 
            this.chkShowResultMatchRegions.AutoSize = true;
            this.chkShowResultMatchRegions.Location = new System.Drawing.Point(7, 48);
            this.mPropertyProvider.SetMask(this.chkShowResultMatchRegions, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowResultMatchRegions, true);
            this.chkShowResultMatchRegions.Name = "chkShowResultMatchRegions";
            this.mPropertyProvider.SetPath(this.chkShowResultMatchRegions, "LastRunRecordEnable");
            this.chkShowResultMatchRegions.Size = new System.Drawing.Size(135, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultMatchRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowResultMatchRegions.TabIndex = 0;
            this.chkShowResultMatchRegions.Text = "~Show Match Regions";
            this.chkShowResultMatchRegions.UseVisualStyleBackColor = true;
            // 
            // grpDiagnostics
            // 
            this.grpDiagnostics.Controls.Add(this.lblShowInputImg);
            this.grpDiagnostics.Controls.Add(this.radShowInputImage2);
            this.grpDiagnostics.Controls.Add(this.radShowInputImage1);
            this.grpDiagnostics.Controls.Add(this.radShowInputImage);
            this.grpDiagnostics.Controls.Add(this.chkShowDiagSearchPoint);
            this.grpDiagnostics.Controls.Add(this.chkShowDiagSearchRegion);
            this.grpDiagnostics.Controls.Add(this.chkShowTrRgnImg);
            this.grpDiagnostics.Location = new System.Drawing.Point(13, 185);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new System.Drawing.Size(460, 117);
            this.grpDiagnostics.TabIndex = 2;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point(7, 24);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "~Show Input Image:";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(387, 26);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(153, 26);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(280, 26);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // chkShowDiagSearchPoint
            // 
            this.chkShowDiagSearchPoint.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowDiagSearchPoint, true);
            this.chkShowDiagSearchPoint.Location = new System.Drawing.Point(12, 73);
            this.mPropertyProvider.SetMask(this.chkShowDiagSearchPoint, 32);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagSearchPoint, true);
            this.chkShowDiagSearchPoint.Name = "chkShowDiagSearchPoint";
            this.mPropertyProvider.SetPath(this.chkShowDiagSearchPoint, "LastRunRecordDiagEnable");
            this.chkShowDiagSearchPoint.Size = new System.Drawing.Size(124, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagSearchPoint, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowDiagSearchPoint.TabIndex = 0;
            this.chkShowDiagSearchPoint.Text = "~Show Search Point";
            this.chkShowDiagSearchPoint.UseVisualStyleBackColor = true;
            // 
            // chkShowDiagSearchRegion
            // 
            this.chkShowDiagSearchRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowDiagSearchRegion, true);
            this.chkShowDiagSearchRegion.Location = new System.Drawing.Point(12, 53);
            this.mPropertyProvider.SetMask(this.chkShowDiagSearchRegion, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagSearchRegion, true);
            this.chkShowDiagSearchRegion.Name = "chkShowDiagSearchRegion";
            this.mPropertyProvider.SetPath(this.chkShowDiagSearchRegion, "LastRunRecordDiagEnable");
            this.chkShowDiagSearchRegion.Size = new System.Drawing.Size(134, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagSearchRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowDiagSearchRegion.TabIndex = 0;
            this.chkShowDiagSearchRegion.Text = "~Show Search Region";
            this.chkShowDiagSearchRegion.UseVisualStyleBackColor = true;
            // 
            // chkShowTrRgnImg
            // 
            this.chkShowTrRgnImg.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowTrRgnImg, true);
            this.chkShowTrRgnImg.Location = new System.Drawing.Point(12, 93);
            this.mPropertyProvider.SetMask(this.chkShowTrRgnImg, 1048576);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowTrRgnImg, true);
            this.chkShowTrRgnImg.Name = "chkShowTrRgnImg";
            this.mPropertyProvider.SetPath(this.chkShowTrRgnImg, "LastRunRecordDiagEnable");
            this.chkShowTrRgnImg.Size = new System.Drawing.Size(191, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrRgnImg, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowTrRgnImg.TabIndex = 0;
            this.chkShowTrRgnImg.Text = "~Show Transformed Region Image";
            this.chkShowTrRgnImg.UseVisualStyleBackColor = true;
            // 
            // grpTrFeatures
            // 
            this.grpTrFeatures.Controls.Add(this.chkShowTrEdges);
            this.grpTrFeatures.Controls.Add(this.chkShowMask);
            this.grpTrFeatures.Location = new System.Drawing.Point(14, 29);
            this.grpTrFeatures.Name = "grpTrFeatures";
            this.grpTrFeatures.Size = new System.Drawing.Size(460, 60);
            this.grpTrFeatures.TabIndex = 3;
            this.grpTrFeatures.TabStop = false;
            this.grpTrFeatures.Text = "~Train Features";
            // 
            // chkShowTrEdges
            // 
            this.chkShowTrEdges.AutoSize = true;
            this.chkShowTrEdges.Location = new System.Drawing.Point(7, 25);
            this.mPropertyProvider.SetMask(this.chkShowTrEdges, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowTrEdges, true);
            this.chkShowTrEdges.Name = "chkShowTrEdges";
            this.mPropertyProvider.SetPath(this.chkShowTrEdges, "CurrentRecordEnable");
            this.chkShowTrEdges.Size = new System.Drawing.Size(132, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrEdges, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowTrEdges.TabIndex = 0;
            this.chkShowTrEdges.Text = "~Show Trained Edges";
            this.chkShowTrEdges.UseVisualStyleBackColor = true;
            // 
            // chkShowMask
            // 
            this.chkShowMask.AutoSize = true;
            this.chkShowMask.Location = new System.Drawing.Point(209, 27);
            this.mPropertyProvider.SetMask(this.chkShowMask, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowMask, true);
            this.chkShowMask.Name = "chkShowMask";
            this.mPropertyProvider.SetPath(this.chkShowMask, "CurrentRecordEnable");
            this.chkShowMask.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Disabled);
            this.chkShowMask.TabIndex = 0;
            this.chkShowMask.Text = "~Show Train Image Mask";
            this.chkShowMask.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.ctrlCNLSearchRslt);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 354);
            this.tpgResults.TabIndex = 1;
            this.tpgResults.Text = "Results";
            // 
            // ctrlCNLSearchRslt
            // 
            this.ctrlCNLSearchRslt.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlCNLSearchRslt.Location = new System.Drawing.Point(0, 0);
            this.ctrlCNLSearchRslt.Name = "ctrlCNLSearchRslt";
            this.ctrlCNLSearchRslt.Size = new System.Drawing.Size(481, 320);
            this.ctrlCNLSearchRslt.Subject = null;
            this.ctrlCNLSearchRslt.TabIndex = 0;
            // 
            // grpTrainEdgeThresholds
            // 
            this.grpTrainEdgeThresholds.Controls.Add(this.lblLeftTrEdgeLow);
            this.grpTrainEdgeThresholds.Controls.Add(this.numTrEdgeLow);
            this.grpTrainEdgeThresholds.Controls.Add(this.lblLeftTrEdgeHigh);
            this.grpTrainEdgeThresholds.Controls.Add(this.numTrEdgeHigh);
            this.grpTrainEdgeThresholds.Location = new System.Drawing.Point(343, 227);
            this.grpTrainEdgeThresholds.Name = "grpTrainEdgeThresholds";
            this.grpTrainEdgeThresholds.Size = new System.Drawing.Size(135, 74);
            this.grpTrainEdgeThresholds.TabIndex = 6;
            this.grpTrainEdgeThresholds.TabStop = false;
            this.grpTrainEdgeThresholds.Text = "~Edge Thresholds";
            // 
            // lblLeftTrEdgeLow
            // 
            this.lblLeftTrEdgeLow.AutoSize = true;
            this.lblLeftTrEdgeLow.Location = new System.Drawing.Point(7, 21);
            this.lblLeftTrEdgeLow.Name = "lblLeftTrEdgeLow";
            this.lblLeftTrEdgeLow.Size = new System.Drawing.Size(37, 13);
            this.lblLeftTrEdgeLow.TabIndex = 0;
            this.lblLeftTrEdgeLow.Text = "~Low:";
            // 
            // numTrEdgeLow
            // 
            this.numTrEdgeLow.BackColor = System.Drawing.Color.White;
            this.numTrEdgeLow.Location = new System.Drawing.Point(83, 21);
            this.numTrEdgeLow.Maximum = 255;
            this.numTrEdgeLow.Minimum = 0;
            this.numTrEdgeLow.Name = "numTrEdgeLow";
            this.mPropertyProvider.SetPath(this.numTrEdgeLow, "Pattern.EdgeThresholdLow");
            this.numTrEdgeLow.Size = new System.Drawing.Size(49, 20);
            this.numTrEdgeLow.TabIndex = 0;
            this.numTrEdgeLow.Value = 1;
            // 
            // lblLeftTrEdgeHigh
            // 
            this.lblLeftTrEdgeHigh.AutoSize = true;
            this.lblLeftTrEdgeHigh.Location = new System.Drawing.Point(7, 47);
            this.lblLeftTrEdgeHigh.Name = "lblLeftTrEdgeHigh";
            this.lblLeftTrEdgeHigh.Size = new System.Drawing.Size(39, 13);
            this.lblLeftTrEdgeHigh.TabIndex = 0;
            this.lblLeftTrEdgeHigh.Text = "~High:";
            // 
            // numTrEdgeHigh
            // 
            this.numTrEdgeHigh.BackColor = System.Drawing.Color.White;
            this.numTrEdgeHigh.Location = new System.Drawing.Point(83, 47);
            this.numTrEdgeHigh.Maximum = 255;
            this.numTrEdgeHigh.Minimum = 0;
            this.numTrEdgeHigh.Name = "numTrEdgeHigh";
            this.mPropertyProvider.SetPath(this.numTrEdgeHigh, "Pattern.EdgeThresholdHigh");
            this.numTrEdgeHigh.Size = new System.Drawing.Size(49, 20);
            this.numTrEdgeHigh.TabIndex = 0;
            this.numTrEdgeHigh.Value = 1;
            // 
            // grpAccuracy
            // 
            this.grpAccuracy.Controls.Add(this.chkVeryFine);
            this.grpAccuracy.Controls.Add(this.chkFine);
            this.grpAccuracy.Controls.Add(this.chkCoarse);
            this.grpAccuracy.Location = new System.Drawing.Point(180, 110);
            this.grpAccuracy.Name = "grpAccuracy";
            this.grpAccuracy.Size = new System.Drawing.Size(298, 45);
            this.grpAccuracy.TabIndex = 5;
            this.grpAccuracy.TabStop = false;
            this.grpAccuracy.Text = "~Accuracies";
            // 
            // chkVeryFine
            // 
            this.chkVeryFine.AutoSize = true;
            this.chkVeryFine.Location = new System.Drawing.Point(5, 20);
            this.mPropertyProvider.SetMask(this.chkVeryFine, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkVeryFine, true);
            this.chkVeryFine.Name = "chkVeryFine";
            this.mPropertyProvider.SetPath(this.chkVeryFine, "Pattern.Accuracies");
            this.chkVeryFine.Size = new System.Drawing.Size(77, 17);
            this.chkVeryFine.TabIndex = 0;
            this.chkVeryFine.Text = "~Very Fine";
            this.chkVeryFine.UseVisualStyleBackColor = true;
            // 
            // chkFine
            // 
            this.chkFine.AutoSize = true;
            this.chkFine.Location = new System.Drawing.Point(111, 20);
            this.mPropertyProvider.SetMask(this.chkFine, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkFine, true);
            this.chkFine.Name = "chkFine";
            this.mPropertyProvider.SetPath(this.chkFine, "Pattern.Accuracies");
            this.chkFine.Size = new System.Drawing.Size(53, 17);
            this.chkFine.TabIndex = 0;
            this.chkFine.Text = "~Fine";
            this.chkFine.UseVisualStyleBackColor = true;
            // 
            // chkCoarse
            // 
            this.chkCoarse.AutoSize = true;
            this.chkCoarse.Location = new System.Drawing.Point(200, 20);
            this.mPropertyProvider.SetMask(this.chkCoarse, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkCoarse, true);
            this.chkCoarse.Name = "chkCoarse";
            this.mPropertyProvider.SetPath(this.chkCoarse, "Pattern.Accuracies");
            this.chkCoarse.Size = new System.Drawing.Size(66, 17);
            this.chkCoarse.TabIndex = 0;
            this.chkCoarse.Text = "~Coarse";
            this.chkCoarse.UseVisualStyleBackColor = true;
            // 
            // grpAlg
            // 
            this.grpAlg.Controls.Add(this.chkLinear);
            this.grpAlg.Controls.Add(this.chkNonLinearCnlpas);
            this.grpAlg.Controls.Add(this.chkLinearCnlpas);
            this.grpAlg.Location = new System.Drawing.Point(180, 11);
            this.grpAlg.Name = "grpAlg";
            this.grpAlg.Size = new System.Drawing.Size(298, 58);
            this.grpAlg.TabIndex = 4;
            this.grpAlg.TabStop = false;
            this.grpAlg.Text = "~Algorithms";
            // 
            // chkLinear
            // 
            this.chkLinear.AutoSize = true;
            this.chkLinear.Location = new System.Drawing.Point(5, 17);
            this.mPropertyProvider.SetMask(this.chkLinear, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkLinear, true);
            this.chkLinear.Name = "chkLinear";
            this.mPropertyProvider.SetPath(this.chkLinear, "Pattern.Algorithms");
            this.chkLinear.Size = new System.Drawing.Size(99, 17);
            this.chkLinear.TabIndex = 0;
            this.chkLinear.Text = "~Linear Search";
            this.chkLinear.UseVisualStyleBackColor = true;
            this.chkLinear.CheckedChanged += new System.EventHandler(this.chkLinear_CheckedChanged);
            // 
            // chkNonLinearCnlpas
            // 
            this.chkNonLinearCnlpas.AutoSize = true;
            this.chkNonLinearCnlpas.Location = new System.Drawing.Point(153, 37);
            this.mPropertyProvider.SetMask(this.chkNonLinearCnlpas, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkNonLinearCnlpas, true);
            this.chkNonLinearCnlpas.Name = "chkNonLinearCnlpas";
            this.mPropertyProvider.SetPath(this.chkNonLinearCnlpas, "Pattern.Algorithms");
            this.chkNonLinearCnlpas.Size = new System.Drawing.Size(123, 17);
            this.chkNonLinearCnlpas.TabIndex = 0;
            this.chkNonLinearCnlpas.Text = "~Nonlinear CNLPAS";
            this.chkNonLinearCnlpas.UseVisualStyleBackColor = true;
            this.chkNonLinearCnlpas.CheckedChanged += new System.EventHandler(this.chkNonLinearCnlpas_CheckedChanged);
            // 
            // chkLinearCnlpas
            // 
            this.chkLinearCnlpas.AutoSize = true;
            this.chkLinearCnlpas.Location = new System.Drawing.Point(5, 37);
            this.mPropertyProvider.SetMask(this.chkLinearCnlpas, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkLinearCnlpas, true);
            this.chkLinearCnlpas.Name = "chkLinearCnlpas";
            this.mPropertyProvider.SetPath(this.chkLinearCnlpas, "Pattern.Algorithms");
            this.chkLinearCnlpas.Size = new System.Drawing.Size(107, 17);
            this.chkLinearCnlpas.TabIndex = 0;
            this.chkLinearCnlpas.Text = "~Linear CNLPAS";
            this.chkLinearCnlpas.UseVisualStyleBackColor = true;
            // 
            // chkAdvTrainingEnabled
            // 
            this.chkAdvTrainingEnabled.AutoSize = true;
            this.chkAdvTrainingEnabled.Location = new System.Drawing.Point(185, 195);
            this.chkAdvTrainingEnabled.Name = "chkAdvTrainingEnabled";
            this.mPropertyProvider.SetPath(this.chkAdvTrainingEnabled, "Pattern.AdvancedTrainingEnabled");
            this.chkAdvTrainingEnabled.Size = new System.Drawing.Size(165, 17);
            this.chkAdvTrainingEnabled.TabIndex = 0;
            this.chkAdvTrainingEnabled.Text = "~Advanced Training Enabled";
            this.chkAdvTrainingEnabled.UseVisualStyleBackColor = true;
            // 
            // grpTrainPML
            // 
            this.grpTrainPML.Controls.Add(this.lblLeftTrPMLUp);
            this.grpTrainPML.Controls.Add(this.numTrPMLUp);
            this.grpTrainPML.Controls.Add(this.lblLeftTrPMLDown);
            this.grpTrainPML.Controls.Add(this.numTrPMLDown);
            this.grpTrainPML.Controls.Add(this.lblLeftTrPMLLeft);
            this.grpTrainPML.Controls.Add(this.numTrPMLLeft);
            this.grpTrainPML.Controls.Add(this.lblLeftTrPMLRight);
            this.grpTrainPML.Controls.Add(this.numTrPMLRight);
            this.grpTrainPML.Location = new System.Drawing.Point(7, 227);
            this.grpTrainPML.Name = "grpTrainPML";
            this.grpTrainPML.Size = new System.Drawing.Size(332, 74);
            this.grpTrainPML.TabIndex = 3;
            this.grpTrainPML.TabStop = false;
            this.grpTrainPML.Text = "~Partial Match Limits";
            // 
            // lblLeftTrPMLUp
            // 
            this.lblLeftTrPMLUp.AutoSize = true;
            this.lblLeftTrPMLUp.Location = new System.Drawing.Point(4, 21);
            this.lblLeftTrPMLUp.Name = "lblLeftTrPMLUp";
            this.lblLeftTrPMLUp.Size = new System.Drawing.Size(31, 13);
            this.lblLeftTrPMLUp.TabIndex = 0;
            this.lblLeftTrPMLUp.Text = "~Up:";
            // 
            // numTrPMLUp
            // 
            this.numTrPMLUp.BackColor = System.Drawing.Color.White;
            this.numTrPMLUp.Location = new System.Drawing.Point(75, 21);
            this.numTrPMLUp.Minimum = 0;
            this.numTrPMLUp.Name = "numTrPMLUp";
            this.mPropertyProvider.SetPath(this.numTrPMLUp, "Pattern.PartialMatchLimitUp");
            this.numTrPMLUp.Size = new System.Drawing.Size(91, 20);
            this.numTrPMLUp.TabIndex = 0;
            this.numTrPMLUp.Value = 1;
            // 
            // lblLeftTrPMLDown
            // 
            this.lblLeftTrPMLDown.AutoSize = true;
            this.lblLeftTrPMLDown.Location = new System.Drawing.Point(4, 47);
            this.lblLeftTrPMLDown.Name = "lblLeftTrPMLDown";
            this.lblLeftTrPMLDown.Size = new System.Drawing.Size(45, 13);
            this.lblLeftTrPMLDown.TabIndex = 0;
            this.lblLeftTrPMLDown.Text = "~Down:";
            // 
            // numTrPMLDown
            // 
            this.numTrPMLDown.BackColor = System.Drawing.Color.White;
            this.numTrPMLDown.Location = new System.Drawing.Point(75, 47);
            this.numTrPMLDown.Minimum = 0;
            this.numTrPMLDown.Name = "numTrPMLDown";
            this.mPropertyProvider.SetPath(this.numTrPMLDown, "Pattern.PartialMatchLimitDown");
            this.numTrPMLDown.Size = new System.Drawing.Size(91, 20);
            this.numTrPMLDown.TabIndex = 0;
            this.numTrPMLDown.Value = 1;
            // 
            // lblLeftTrPMLLeft
            // 
            this.lblLeftTrPMLLeft.AutoSize = true;
            this.lblLeftTrPMLLeft.Location = new System.Drawing.Point(166, 21);
            this.lblLeftTrPMLLeft.Name = "lblLeftTrPMLLeft";
            this.lblLeftTrPMLLeft.Size = new System.Drawing.Size(35, 13);
            this.lblLeftTrPMLLeft.TabIndex = 0;
            this.lblLeftTrPMLLeft.Text = "~Left:";
            // 
            // numTrPMLLeft
            // 
            this.numTrPMLLeft.BackColor = System.Drawing.Color.White;
            this.numTrPMLLeft.Location = new System.Drawing.Point(237, 21);
            this.numTrPMLLeft.Minimum = 0;
            this.numTrPMLLeft.Name = "numTrPMLLeft";
            this.mPropertyProvider.SetPath(this.numTrPMLLeft, "Pattern.PartialMatchLimitLeft");
            this.numTrPMLLeft.Size = new System.Drawing.Size(91, 20);
            this.numTrPMLLeft.TabIndex = 0;
            this.numTrPMLLeft.Value = 1;
            // 
            // lblLeftTrPMLRight
            // 
            this.lblLeftTrPMLRight.AutoSize = true;
            this.lblLeftTrPMLRight.Location = new System.Drawing.Point(166, 47);
            this.lblLeftTrPMLRight.Name = "lblLeftTrPMLRight";
            this.lblLeftTrPMLRight.Size = new System.Drawing.Size(42, 13);
            this.lblLeftTrPMLRight.TabIndex = 0;
            this.lblLeftTrPMLRight.Text = "~Right:";
            // 
            // numTrPMLRight
            // 
            this.numTrPMLRight.BackColor = System.Drawing.Color.White;
            this.numTrPMLRight.Location = new System.Drawing.Point(237, 47);
            this.numTrPMLRight.Minimum = 0;
            this.numTrPMLRight.Name = "numTrPMLRight";
            this.mPropertyProvider.SetPath(this.numTrPMLRight, "Pattern.PartialMatchLimitRight");
            this.numTrPMLRight.Size = new System.Drawing.Size(91, 20);
            this.numTrPMLRight.TabIndex = 0;
            this.numTrPMLRight.Value = 1;
            // 
            // btnLoadPattern
            // 
            this.btnLoadPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoadPattern.Location = new System.Drawing.Point(8, 195);
            this.btnLoadPattern.Margin = new System.Windows.Forms.Padding(2);
            this.btnLoadPattern.Name = "btnLoadPattern";
            this.btnLoadPattern.Size = new System.Drawing.Size(80, 25);
            this.btnLoadPattern.TabIndex = 0;
            this.btnLoadPattern.Text = "~Load Pattern";
            this.btnLoadPattern.UseCompatibleTextRendering = true;
            this.btnLoadPattern.UseVisualStyleBackColor = false;
            this.btnLoadPattern.Click += new System.EventHandler(this.btnLoadPattern_Click);
            // 
            // btnSavePattern
            // 
            this.btnSavePattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSavePattern.Location = new System.Drawing.Point(93, 195);
            this.btnSavePattern.Margin = new System.Windows.Forms.Padding(2);
            this.btnSavePattern.Name = "btnSavePattern";
            this.btnSavePattern.Size = new System.Drawing.Size(80, 25);
            this.btnSavePattern.TabIndex = 0;
            this.btnSavePattern.Text = "~Save Pattern";
            this.btnSavePattern.UseCompatibleTextRendering = true;
            this.btnSavePattern.UseVisualStyleBackColor = false;
            this.btnSavePattern.Click += new System.EventHandler(this.btnSavePattern_Click);
            // 
            // btnTrain
            // 
            this.btnTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTrain.Location = new System.Drawing.Point(181, 79);
            this.btnTrain.Margin = new System.Windows.Forms.Padding(2);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(76, 25);
            this.btnTrain.TabIndex = 0;
            this.btnTrain.Text = "~Train";
            this.btnTrain.UseCompatibleTextRendering = true;
            this.btnTrain.UseVisualStyleBackColor = false;
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // btnGrabTrainImage
            // 
            this.btnGrabTrainImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGrabTrainImage.Location = new System.Drawing.Point(277, 79);
            this.btnGrabTrainImage.Margin = new System.Windows.Forms.Padding(2);
            this.btnGrabTrainImage.Name = "btnGrabTrainImage";
            this.btnGrabTrainImage.Size = new System.Drawing.Size(172, 25);
            this.btnGrabTrainImage.TabIndex = 0;
            this.btnGrabTrainImage.Text = "~Grab Train Image";
            this.btnGrabTrainImage.UseCompatibleTextRendering = true;
            this.btnGrabTrainImage.UseVisualStyleBackColor = false;
            this.btnGrabTrainImage.Click += new System.EventHandler(this.btnGrabTrainImage_Click);
            // 
            // chkIgnorePolarity
            // 
            this.chkIgnorePolarity.AutoSize = true;
            this.chkIgnorePolarity.Location = new System.Drawing.Point(185, 169);
            this.chkIgnorePolarity.Name = "chkIgnorePolarity";
            this.mPropertyProvider.SetPath(this.chkIgnorePolarity, "Pattern.IgnorePolarity");
            this.chkIgnorePolarity.Size = new System.Drawing.Size(100, 17);
            this.chkIgnorePolarity.TabIndex = 0;
            this.chkIgnorePolarity.Text = "~Ignore Polarity";
            this.chkIgnorePolarity.UseVisualStyleBackColor = true;
            // 
            // lblPattern
            // 
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(8, 8);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(51, 13);
            this.lblPattern.TabIndex = 0;
            this.lblPattern.Text = "~Pattern:";
            // 
            // PatternDisplay
            // 
            this.PatternDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.PatternDisplay.ColorMapLowerRoiLimit = 0;
            this.PatternDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.PatternDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.PatternDisplay.ColorMapUpperRoiLimit = 1;
            this.PatternDisplay.Location = new System.Drawing.Point(8, 25);
            this.PatternDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom1;
            this.PatternDisplay.MouseWheelSensitivity = 1;
            this.PatternDisplay.Name = "PatternDisplay";
            this.PatternDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PatternDisplay.OcxState")));
            this.PatternDisplay.Size = new System.Drawing.Size(165, 165);
            this.PatternDisplay.TabIndex = 0;
            // 
            // CogCNLSearchEditV2
            // 
            this.Name = "CogCNLSearchEditV2";
            this.Size = new System.Drawing.Size(748, 425);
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
            this.grpTrRgn.ResumeLayout(false);
            this.grpTrRgn.PerformLayout();
            this.grpOrigin.ResumeLayout(false);
            this.grpOrigin.PerformLayout();
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.grpPMUP.ResumeLayout(false);
            this.grpPMUP.PerformLayout();
            this.grpETUP.ResumeLayout(false);
            this.grpETUP.PerformLayout();
            this.grpSPE.ResumeLayout(false);
            this.grpSPE.PerformLayout();
            this.tpgSearchRegion.ResumeLayout(false);
            this.tpgSearchRegion.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.tpgGraphics.PerformLayout();
            this.grpRslts.ResumeLayout(false);
            this.grpRslts.PerformLayout();
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.grpTrFeatures.ResumeLayout(false);
            this.grpTrFeatures.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.grpTrainEdgeThresholds.ResumeLayout(false);
            this.grpTrainEdgeThresholds.PerformLayout();
            this.grpAccuracy.ResumeLayout(false);
            this.grpAccuracy.PerformLayout();
            this.grpAlg.ResumeLayout(false);
            this.grpAlg.PerformLayout();
            this.grpTrainPML.ResumeLayout(false);
            this.grpTrainPML.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PatternDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
