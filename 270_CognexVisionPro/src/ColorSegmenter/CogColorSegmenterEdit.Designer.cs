namespace Cognex.VisionPro.ColorSegmenter
{
  partial class CogColorSegmenterEdit : Cognex.VisionPro.CogToolEditControlBase
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Cognex.VisionPro.Implementation.Internal.ColorListCtrl colorListCtrl1;
    private System.Windows.Forms.TabPage tpRange;
    private System.Windows.Forms.Panel pnlRange;
    private System.Windows.Forms.GroupBox gbColor;
    private System.Windows.Forms.Panel pnlColor;
    private System.Windows.Forms.TextBox edSpace;
    private System.Windows.Forms.Label lblSpace;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.GroupBox gbPlane;
    private System.Windows.Forms.RadioButton rbPlane2;
    private System.Windows.Forms.RadioButton rbPlane1;
    private System.Windows.Forms.RadioButton rbPlane0;
    private Cognex.VisionPro.Implementation.Internal.ColorHistoEdit colorHistoEdit1;
    private System.Windows.Forms.TabPage tpGraphic;
    private System.Windows.Forms.ColorDialog colorDialog1;
    private System.Windows.Forms.GroupBox gbDiag;
    private System.Windows.Forms.GroupBox gbResult;
    private System.Windows.Forms.Button btnChangeOvlColor;
    private System.Windows.Forms.CheckBox ckOverlay;
    private System.Windows.Forms.CheckBox ckSegImage;
    private System.Windows.Forms.RadioButton rbNoImg;
    private System.Windows.Forms.RadioButton rbCopyImg;
    private System.Windows.Forms.RadioButton rbNoCopy;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox gbLog;
    private System.Windows.Forms.RadioButton rbLog;
    private System.Windows.Forms.RadioButton rbLinear;
    private System.Windows.Forms.ComboBox cbColorName;
    private System.Windows.Forms.CheckBox ckEnabled;
    private System.Windows.Forms.Panel pnlOvlColor;
    private System.Windows.Forms.GroupBox gbColorFromPoint;
    private System.Windows.Forms.GroupBox gbColorFromRegion;
    private System.Windows.Forms.Button btnColorFromPointCancel;
    private System.Windows.Forms.Button btnColorFromPointAccept;
    private Cognex.VisionPro.CogSimpleColorFromPointEdit ctrlColorFromPoint;
    private System.Windows.Forms.Button btnColorFromRegionCancel;
    private System.Windows.Forms.Button btnColorFromRegionAccept;
    private Cognex.VisionPro.CogSimpleColorFromRegionEdit ctrlColorFromRegion;
    private Cognex.VisionPro.CogRegionEdit ctrlRegionForColor;
    private System.Windows.Forms.TabPage tpRegion;
    private Cognex.VisionPro.CogRegionEdit cogRegionEdit1;
    private Cognex.VisionPro.CogToolPropertyProvider cogToolPropertyProvider1;
    private System.Windows.Forms.CheckBox ckRegion;
    private System.Windows.Forms.GroupBox gbSelectedColor;
    private Cognex.VisionPro.CogSimpleColorEdit ctrlSelectedColorEdit;

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogColorSegmenterEdit));
            this.tpRange = new System.Windows.Forms.TabPage();
            this.pnlRange = new System.Windows.Forms.Panel();
            this.gbLog = new System.Windows.Forms.GroupBox();
            this.rbLog = new System.Windows.Forms.RadioButton();
            this.rbLinear = new System.Windows.Forms.RadioButton();
            this.gbColor = new System.Windows.Forms.GroupBox();
            this.ckEnabled = new System.Windows.Forms.CheckBox();
            this.cbColorName = new System.Windows.Forms.ComboBox();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.edSpace = new System.Windows.Forms.TextBox();
            this.lblSpace = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.gbPlane = new System.Windows.Forms.GroupBox();
            this.rbPlane2 = new System.Windows.Forms.RadioButton();
            this.rbPlane1 = new System.Windows.Forms.RadioButton();
            this.rbPlane0 = new System.Windows.Forms.RadioButton();
            this.colorHistoEdit1 = new Cognex.VisionPro.Implementation.Internal.ColorHistoEdit();
            this.tpGraphic = new System.Windows.Forms.TabPage();
            this.gbDiag = new System.Windows.Forms.GroupBox();
            this.ckRegion = new System.Windows.Forms.CheckBox();
            this.rbNoImg = new System.Windows.Forms.RadioButton();
            this.rbCopyImg = new System.Windows.Forms.RadioButton();
            this.rbNoCopy = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.pnlOvlColor = new System.Windows.Forms.Panel();
            this.ckSegImage = new System.Windows.Forms.CheckBox();
            this.btnChangeOvlColor = new System.Windows.Forms.Button();
            this.ckOverlay = new System.Windows.Forms.CheckBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorListCtrl1 = new Cognex.VisionPro.Implementation.Internal.ColorListCtrl();
            this.gbColorFromPoint = new System.Windows.Forms.GroupBox();
            this.ctrlColorFromPoint = new Cognex.VisionPro.CogSimpleColorFromPointEdit();
            this.btnColorFromPointCancel = new System.Windows.Forms.Button();
            this.btnColorFromPointAccept = new System.Windows.Forms.Button();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEdit();
            this.btnColorFromRegionCancel = new System.Windows.Forms.Button();
            this.btnColorFromRegionAccept = new System.Windows.Forms.Button();
            this.ctrlColorFromRegion = new Cognex.VisionPro.CogSimpleColorFromRegionEdit();
            this.tpRegion = new System.Windows.Forms.TabPage();
            this.cogRegionEdit1 = new Cognex.VisionPro.CogRegionEdit();
            this.cogToolPropertyProvider1 = new Cognex.VisionPro.CogToolPropertyProvider();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSelectedColorEdit = new Cognex.VisionPro.CogSimpleColorEdit();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            this.panelForTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
            this.tpRange.SuspendLayout();
            this.pnlRange.SuspendLayout();
            this.gbLog.SuspendLayout();
            this.gbColor.SuspendLayout();
            this.gbPlane.SuspendLayout();
            this.tpGraphic.SuspendLayout();
            this.gbDiag.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.gbColorFromPoint.SuspendLayout();
            this.gbColorFromRegion.SuspendLayout();
            this.tpRegion.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 351);
            this.statusBar1.Size = new System.Drawing.Size(796, 25);
            // 
            // toolBar1
            // 
            this.toolBar1.Size = new System.Drawing.Size(796, 28);
            // 
            // cogToolDisplay1
            // 
            this.cogToolDisplay1.Location = new System.Drawing.Point(490, 28);
            this.cogToolDisplay1.Size = new System.Drawing.Size(306, 323);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpRange);
            this.tabControl1.Controls.Add(this.tpRegion);
            this.tabControl1.Controls.Add(this.tpGraphic);
            this.tabControl1.Size = new System.Drawing.Size(490, 320);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Controls.SetChildIndex(this.tpGraphic, 0);
            this.tabControl1.Controls.SetChildIndex(this.tpRegion, 0);
            this.tabControl1.Controls.SetChildIndex(this.tpRange, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSettings, 0);
            // 
            // sbPanelStatusMessage
            // 
            this.sbPanelStatusMessage.Width = 549;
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
            this.tabPageSettings.Controls.Add(this.gbSelectedColor);
            this.tabPageSettings.Controls.Add(this.gbColorFromPoint);
            this.tabPageSettings.Controls.Add(this.colorListCtrl1);
            this.tabPageSettings.Controls.Add(this.gbColorFromRegion);
            this.tabPageSettings.Size = new System.Drawing.Size(482, 294);
            this.tabPageSettings.Text = "Colors";
            // 
            // panelForTabControl
            // 
            this.panelForTabControl.Size = new System.Drawing.Size(490, 323);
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
            // tpRange
            // 
            this.tpRange.Controls.Add(this.pnlRange);
            this.tpRange.Location = new System.Drawing.Point(4, 22);
            this.tpRange.Name = "tpRange";
            this.tpRange.Size = new System.Drawing.Size(481, 270);
            this.tpRange.TabIndex = 1;
            this.tpRange.Text = "Range";
            // 
            // pnlRange
            // 
            this.pnlRange.Controls.Add(this.gbLog);
            this.pnlRange.Controls.Add(this.gbColor);
            this.pnlRange.Controls.Add(this.gbPlane);
            this.pnlRange.Controls.Add(this.colorHistoEdit1);
            this.pnlRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRange.Location = new System.Drawing.Point(0, 0);
            this.pnlRange.Name = "pnlRange";
            this.pnlRange.Size = new System.Drawing.Size(481, 270);
            this.pnlRange.TabIndex = 8;
            // 
            // gbLog
            // 
            this.gbLog.Controls.Add(this.rbLog);
            this.gbLog.Controls.Add(this.rbLinear);
            this.gbLog.Location = new System.Drawing.Point(352, 153);
            this.gbLog.Name = "gbLog";
            this.gbLog.Size = new System.Drawing.Size(126, 92);
            this.gbLog.TabIndex = 11;
            this.gbLog.TabStop = false;
            this.gbLog.Text = "Histogram Graph";
            this._toolTips.SetToolTip(this.gbLog, "A reference color range that was created from a region rather than from a point " +
                    "will display a histogram of the currently selected plane.");
            // 
            // rbLog
            // 
            this.rbLog.AutoSize = true;
            this.rbLog.Location = new System.Drawing.Point(12, 46);
            this.rbLog.Name = "rbLog";
            this.rbLog.Size = new System.Drawing.Size(79, 17);
            this.rbLog.TabIndex = 1;
            this.rbLog.TabStop = true;
            this.rbLog.Text = "Logarithmic";
            this._toolTips.SetToolTip(this.rbLog, "Draw the histogram with logarithmic scaling.");
            this.rbLog.UseVisualStyleBackColor = true;
            this.rbLog.Click += new System.EventHandler(this.rbHist__Click);
            // 
            // rbLinear
            // 
            this.rbLinear.AutoSize = true;
            this.rbLinear.Location = new System.Drawing.Point(12, 19);
            this.rbLinear.Name = "rbLinear";
            this.rbLinear.Size = new System.Drawing.Size(54, 17);
            this.rbLinear.TabIndex = 0;
            this.rbLinear.TabStop = true;
            this.rbLinear.Text = "Linear";
            this._toolTips.SetToolTip(this.rbLinear, "Draw the histogram with linear scaling.");
            this.rbLinear.UseVisualStyleBackColor = true;
            this.rbLinear.Click += new System.EventHandler(this.rbHist__Click);
            // 
            // gbColor
            // 
            this.gbColor.Controls.Add(this.ckEnabled);
            this.gbColor.Controls.Add(this.cbColorName);
            this.gbColor.Controls.Add(this.pnlColor);
            this.gbColor.Controls.Add(this.edSpace);
            this.gbColor.Controls.Add(this.lblSpace);
            this.gbColor.Controls.Add(this.lblName);
            this.gbColor.Location = new System.Drawing.Point(112, 153);
            this.gbColor.Name = "gbColor";
            this.gbColor.Size = new System.Drawing.Size(236, 93);
            this.gbColor.TabIndex = 10;
            this.gbColor.TabStop = false;
            this.gbColor.Text = "Color";
            this._toolTips.SetToolTip(this.gbColor, "The currently selected reference color range.");
            // 
            // ckEnabled
            // 
            this.ckEnabled.AutoSize = true;
            this.electricProvider.SetElectric(this.ckEnabled, true);
            this.ckEnabled.Location = new System.Drawing.Point(139, 42);
            this.ckEnabled.Name = "ckEnabled";
            this.ckEnabled.Size = new System.Drawing.Size(65, 17);
            this.ckEnabled.TabIndex = 11;
            this.ckEnabled.Text = "Enabled";
            this._toolTips.SetToolTip(this.ckEnabled, "Enable the currently selected reference color range for use at run time.");
            this.ckEnabled.UseVisualStyleBackColor = true;
            this.ckEnabled.CheckedChanged += new System.EventHandler(this.ckEnabled_CheckedChanged);
            // 
            // cbColorName
            // 
            this.cbColorName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorName.FormattingEnabled = true;
            this.cbColorName.Location = new System.Drawing.Point(50, 15);
            this.cbColorName.Name = "cbColorName";
            this.cbColorName.Size = new System.Drawing.Size(171, 21);
            this.cbColorName.TabIndex = 10;
            this._toolTips.SetToolTip(this.cbColorName, "The name of the currently selected reference color range.");
            this.cbColorName.SelectedIndexChanged += new System.EventHandler(this.cbColorName_SelectedIndexChanged);
            // 
            // pnlColor
            // 
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor.Location = new System.Drawing.Point(139, 62);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(82, 20);
            this.pnlColor.TabIndex = 9;
            this._toolTips.SetToolTip(this.pnlColor, "A visual display of the nominal value of the currently selected reference color r" +
                    "ange.");
            // 
            // edSpace
            // 
            this.edSpace.Location = new System.Drawing.Point(50, 62);
            this.edSpace.Name = "edSpace";
            this.edSpace.ReadOnly = true;
            this.edSpace.Size = new System.Drawing.Size(83, 20);
            this.edSpace.TabIndex = 8;
            this._toolTips.SetToolTip(this.edSpace, "The color space (RGB or HSI) of the currently selected reference color range.");
            // 
            // lblSpace
            // 
            this.lblSpace.AutoSize = true;
            this.lblSpace.Location = new System.Drawing.Point(6, 66);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(41, 13);
            this.lblSpace.TabIndex = 7;
            this.lblSpace.Text = "Space:";
            this._toolTips.SetToolTip(this.lblSpace, "The color space (RGB or HSI) of the currently selected reference color range.");
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 19);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            this._toolTips.SetToolTip(this.lblName, "The name of the currently selected reference color range.");
            // 
            // gbPlane
            // 
            this.gbPlane.Controls.Add(this.rbPlane2);
            this.gbPlane.Controls.Add(this.rbPlane1);
            this.gbPlane.Controls.Add(this.rbPlane0);
            this.gbPlane.Location = new System.Drawing.Point(2, 153);
            this.gbPlane.Name = "gbPlane";
            this.gbPlane.Size = new System.Drawing.Size(106, 93);
            this.gbPlane.TabIndex = 9;
            this.gbPlane.TabStop = false;
            this.gbPlane.Text = "Select plane";
            this._toolTips.SetToolTip(this.gbPlane, "Specify which plane of the currently selected reference color range will be pres" +
                    "ented on this tab.");
            // 
            // rbPlane2
            // 
            this.rbPlane2.AutoSize = true;
            this.rbPlane2.Location = new System.Drawing.Point(10, 59);
            this.rbPlane2.Name = "rbPlane2";
            this.rbPlane2.Size = new System.Drawing.Size(58, 17);
            this.rbPlane2.TabIndex = 2;
            this.rbPlane2.Text = "Plane2";
            this._toolTips.SetToolTip(this.rbPlane2, "Present plane 2 (blue / intensity) of the currently selected reference color ran" +
                    "ge.");
            this.rbPlane2.UseVisualStyleBackColor = true;
            this.rbPlane2.Click += new System.EventHandler(this.rbPlane__Click);
            // 
            // rbPlane1
            // 
            this.rbPlane1.AutoSize = true;
            this.rbPlane1.Location = new System.Drawing.Point(10, 38);
            this.rbPlane1.Name = "rbPlane1";
            this.rbPlane1.Size = new System.Drawing.Size(58, 17);
            this.rbPlane1.TabIndex = 1;
            this.rbPlane1.Text = "Plane1";
            this._toolTips.SetToolTip(this.rbPlane1, "Present plane 1 (green / saturation) of the currently selected reference color r" +
                    "ange.");
            this.rbPlane1.UseVisualStyleBackColor = true;
            this.rbPlane1.Click += new System.EventHandler(this.rbPlane__Click);
            // 
            // rbPlane0
            // 
            this.rbPlane0.AutoSize = true;
            this.rbPlane0.Checked = true;
            this.rbPlane0.Location = new System.Drawing.Point(10, 17);
            this.rbPlane0.Name = "rbPlane0";
            this.rbPlane0.Size = new System.Drawing.Size(58, 17);
            this.rbPlane0.TabIndex = 0;
            this.rbPlane0.TabStop = true;
            this.rbPlane0.Text = "Plane0";
            this._toolTips.SetToolTip(this.rbPlane0, "Present plane 0 (red / hue) of the currently selected reference color range.");
            this.rbPlane0.UseVisualStyleBackColor = true;
            this.rbPlane0.Click += new System.EventHandler(this.rbPlane__Click);
            // 
            // colorHistoEdit1
            // 
            this.colorHistoEdit1.ElectricIndicators = false;
            this.colorHistoEdit1.Histogram = null;
            this.colorHistoEdit1.Location = new System.Drawing.Point(2, 8);
            this.colorHistoEdit1.Logarithmic = false;
            this.colorHistoEdit1.Name = "colorHistoEdit1";
            this.colorHistoEdit1.Range = null;
            this.colorHistoEdit1.Size = new System.Drawing.Size(477, 131);
            this.colorHistoEdit1.TabIndex = 8;
            // 
            // tpGraphic
            // 
            this.tpGraphic.Controls.Add(this.gbDiag);
            this.tpGraphic.Controls.Add(this.gbResult);
            this.tpGraphic.Location = new System.Drawing.Point(4, 22);
            this.tpGraphic.Name = "tpGraphic";
            this.tpGraphic.Size = new System.Drawing.Size(481, 270);
            this.tpGraphic.TabIndex = 2;
            this.tpGraphic.Text = "Graphics";
            // 
            // gbDiag
            // 
            this.gbDiag.Controls.Add(this.ckRegion);
            this.gbDiag.Controls.Add(this.rbNoImg);
            this.gbDiag.Controls.Add(this.rbCopyImg);
            this.gbDiag.Controls.Add(this.rbNoCopy);
            this.gbDiag.Controls.Add(this.label1);
            this.gbDiag.Location = new System.Drawing.Point(13, 151);
            this.gbDiag.Name = "gbDiag";
            this.gbDiag.Size = new System.Drawing.Size(454, 88);
            this.gbDiag.TabIndex = 5;
            this.gbDiag.TabStop = false;
            this.gbDiag.Text = "Diagnostics (re-run the tool to see the effect)";
            this._toolTips.SetToolTip(this.gbDiag, "In order to save information needed to generate these diagnostics, the tool must" +
                    " spend extra time in its Run function.");
            // 
            // ckRegion
            // 
            this.ckRegion.AutoSize = true;
            this.electricProvider.SetElectric(this.ckRegion, true);
            this.ckRegion.Location = new System.Drawing.Point(31, 50);
            this.cogToolPropertyProvider1.SetMask(this.ckRegion, 4);
            this.cogToolPropertyProvider1.SetMaskEnabled(this.ckRegion, true);
            this.ckRegion.Name = "ckRegion";
            this.cogToolPropertyProvider1.SetPath(this.ckRegion, "LastRunRecordDiagEnable");
            this.ckRegion.Size = new System.Drawing.Size(90, 17);
            this.ckRegion.TabIndex = 4;
            this.ckRegion.Text = "Show Region";
            this._toolTips.SetToolTip(this.ckRegion, "Draw the region that was used for color segmentation.");
            this.ckRegion.UseVisualStyleBackColor = true;
            // 
            // rbNoImg
            // 
            this.rbNoImg.AutoSize = true;
            this.electricProvider.SetElectric(this.rbNoImg, true);
            this.electricProvider.SetElectricIconHidden(this.rbNoImg, true);
            this.rbNoImg.Location = new System.Drawing.Point(346, 24);
            this.rbNoImg.Name = "rbNoImg";
            this.rbNoImg.Size = new System.Drawing.Size(51, 17);
            this.rbNoImg.TabIndex = 3;
            this.rbNoImg.TabStop = true;
            this.rbNoImg.Text = "None";
            this._toolTips.SetToolTip(this.rbNoImg, "Do not create the input image.");
            this.rbNoImg.UseVisualStyleBackColor = true;
            this.rbNoImg.Click += new System.EventHandler(this.rbDiag_Click);
            // 
            // rbCopyImg
            // 
            this.rbCopyImg.AutoSize = true;
            this.electricProvider.SetElectric(this.rbCopyImg, true);
            this.electricProvider.SetElectricIconHidden(this.rbCopyImg, true);
            this.rbCopyImg.Location = new System.Drawing.Point(260, 24);
            this.rbCopyImg.Name = "rbCopyImg";
            this.rbCopyImg.Size = new System.Drawing.Size(74, 17);
            this.rbCopyImg.TabIndex = 2;
            this.rbCopyImg.TabStop = true;
            this.rbCopyImg.Text = "With Copy";
            this._toolTips.SetToolTip(this.rbCopyImg, "Show the deep copied verion of the input image (slow).");
            this.rbCopyImg.UseVisualStyleBackColor = true;
            this.rbCopyImg.Click += new System.EventHandler(this.rbDiag_Click);
            // 
            // rbNoCopy
            // 
            this.rbNoCopy.AutoSize = true;
            this.electricProvider.SetElectric(this.rbNoCopy, true);
            this.rbNoCopy.Location = new System.Drawing.Point(165, 24);
            this.rbNoCopy.Name = "rbNoCopy";
            this.rbNoCopy.Size = new System.Drawing.Size(89, 17);
            this.rbNoCopy.TabIndex = 1;
            this.rbNoCopy.TabStop = true;
            this.rbNoCopy.Text = "Without Copy";
            this._toolTips.SetToolTip(this.rbNoCopy, "Show the input image without copying it (fast).");
            this.rbNoCopy.UseVisualStyleBackColor = true;
            this.rbNoCopy.Click += new System.EventHandler(this.rbDiag_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Show Input Image";
            // 
            // gbResult
            // 
            this.gbResult.Controls.Add(this.pnlOvlColor);
            this.gbResult.Controls.Add(this.ckSegImage);
            this.gbResult.Controls.Add(this.btnChangeOvlColor);
            this.gbResult.Controls.Add(this.ckOverlay);
            this.gbResult.Location = new System.Drawing.Point(13, 12);
            this.gbResult.Name = "gbResult";
            this.gbResult.Size = new System.Drawing.Size(454, 86);
            this.gbResult.TabIndex = 4;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "Results";
            this._toolTips.SetToolTip(this.gbResult, "These graphics can be generated from the tool\'s results without taking extra time" +
                    " in its Run function.");
            // 
            // pnlOvlColor
            // 
            this.pnlOvlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlOvlColor.Location = new System.Drawing.Point(152, 19);
            this.pnlOvlColor.Name = "pnlOvlColor";
            this.pnlOvlColor.Size = new System.Drawing.Size(13, 15);
            this.pnlOvlColor.TabIndex = 7;
            this._toolTips.SetToolTip(this.pnlOvlColor, "The color of the partially transparent overlay graphic.");
            // 
            // ckSegImage
            // 
            this.ckSegImage.AutoSize = true;
            this.ckSegImage.Location = new System.Drawing.Point(15, 53);
            this.cogToolPropertyProvider1.SetMask(this.ckSegImage, 1);
            this.cogToolPropertyProvider1.SetMaskEnabled(this.ckSegImage, true);
            this.ckSegImage.Name = "ckSegImage";
            this.cogToolPropertyProvider1.SetPath(this.ckSegImage, "LastRunRecordEnable");
            this.ckSegImage.Size = new System.Drawing.Size(142, 17);
            this.ckSegImage.TabIndex = 6;
            this.ckSegImage.Text = "Show Segmented Image";
            this._toolTips.SetToolTip(this.ckSegImage, "Show the segmented image.");
            this.ckSegImage.UseVisualStyleBackColor = true;
            // 
            // btnChangeOvlColor
            // 
            this.btnChangeOvlColor.AutoSize = true;
            this.btnChangeOvlColor.Location = new System.Drawing.Point(174, 13);
            this.btnChangeOvlColor.MaximumSize = new System.Drawing.Size(180, 27);
            this.btnChangeOvlColor.MinimumSize = new System.Drawing.Size(110, 27);
            this.btnChangeOvlColor.Name = "btnChangeOvlColor";
            this.btnChangeOvlColor.Size = new System.Drawing.Size(110, 27);
            this.btnChangeOvlColor.TabIndex = 5;
            this.btnChangeOvlColor.Text = "Overlay Color...";
            this._toolTips.SetToolTip(this.btnChangeOvlColor, "Pick a color for the partially transparent overlay graphic.");
            this.btnChangeOvlColor.UseVisualStyleBackColor = true;
            this.btnChangeOvlColor.Click += new System.EventHandler(this.btnChangeOvlColor_Click);
            // 
            // ckOverlay
            // 
            this.ckOverlay.AutoSize = true;
            this.ckOverlay.Location = new System.Drawing.Point(15, 19);
            this.cogToolPropertyProvider1.SetMask(this.ckOverlay, 2);
            this.cogToolPropertyProvider1.SetMaskEnabled(this.ckOverlay, true);
            this.ckOverlay.Name = "ckOverlay";
            this.cogToolPropertyProvider1.SetPath(this.ckOverlay, "LastRunRecordEnable");
            this.ckOverlay.Size = new System.Drawing.Size(92, 17);
            this.ckOverlay.TabIndex = 1;
            this.ckOverlay.Text = "Show Overlay";
            this._toolTips.SetToolTip(this.ckOverlay, "Include a partially transparent graphic over the segmented pixels in the input i" +
                    "mage.");
            this.ckOverlay.UseVisualStyleBackColor = true;
            // 
            // colorListCtrl1
            // 
            this.colorListCtrl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.electricProvider.SetElectric(this.colorListCtrl1, true);
            this.electricProvider.SetElectricIconAlignment(this.colorListCtrl1, System.Windows.Forms.ErrorIconAlignment.TopRight);
            this.electricProvider.SetElectricIconPadding(this.colorListCtrl1, -30);
            this.colorListCtrl1.Location = new System.Drawing.Point(0, 0);
            this.colorListCtrl1.Name = "colorListCtrl1";
            this.colorListCtrl1.Selected = -1;
            this.colorListCtrl1.ShowToolTips = false;
            this.colorListCtrl1.Size = new System.Drawing.Size(276, 294);
            this.colorListCtrl1.Subject = null;
            this.colorListCtrl1.TabIndex = 0;
            this.colorListCtrl1.AddRegionColorRequested += new Cognex.VisionPro.Implementation.Internal.ColorListCtrl.AddRegionColorDelegate(this.colorListCtrl1_AddRegionColorRequested);
            this.colorListCtrl1.AddPickColorRequested += new Cognex.VisionPro.Implementation.Internal.ColorListCtrl.AddPickColorDelegate(this.colorListCtrl1_AddPickColorRequested);
            // 
            // gbColorFromPoint
            // 
            this.gbColorFromPoint.Controls.Add(this.ctrlColorFromPoint);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointCancel);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointAccept);
            this.gbColorFromPoint.Location = new System.Drawing.Point(280, 0);
            this.gbColorFromPoint.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.Name = "gbColorFromPoint";
            this.gbColorFromPoint.Size = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.TabIndex = 1;
            this.gbColorFromPoint.TabStop = false;
            this.gbColorFromPoint.Text = "Color From Point";
            this._toolTips.SetToolTip(this.gbColorFromPoint, "Specify the nominal value of a new color range by positioning the point marker on" +
                    " the display over the desired color.");
            this.gbColorFromPoint.Visible = false;
            // 
            // ctrlColorFromPoint
            // 
            this.ctrlColorFromPoint.ColorSpaceIsReadOnly = false;
            this.ctrlColorFromPoint.ElectricIndicators = false;
            this.ctrlColorFromPoint.Image = null;
            this.ctrlColorFromPoint.Location = new System.Drawing.Point(13, 44);
            this.ctrlColorFromPoint.Name = "ctrlColorFromPoint";
            this.ctrlColorFromPoint.PointMarker = null;
            this.ctrlColorFromPoint.ReadOnly = false;
            this.ctrlColorFromPoint.RecomputePlaneValuesWhenChangingColorSpace = true;
            this.ctrlColorFromPoint.ShowToolTips = false;
            this.ctrlColorFromPoint.Size = new System.Drawing.Size(170, 160);
            this.ctrlColorFromPoint.TabIndex = 2;
            // 
            // btnColorFromPointCancel
            // 
            this.btnColorFromPointCancel.AutoSize = true;
            this.btnColorFromPointCancel.Location = new System.Drawing.Point(110, 230);
            this.btnColorFromPointCancel.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromPointCancel.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromPointCancel.Name = "btnColorFromPointCancel";
            this.btnColorFromPointCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointCancel.TabIndex = 1;
            this.btnColorFromPointCancel.Text = "Cancel";
            this._toolTips.SetToolTip(this.btnColorFromPointCancel, "Do not add a color range with this nominal value to the list of reference values" +
                    ".");
            this.btnColorFromPointCancel.UseVisualStyleBackColor = true;
            this.btnColorFromPointCancel.Click += new System.EventHandler(this.btnColorFromPointCancel_Click);
            // 
            // btnColorFromPointAccept
            // 
            this.btnColorFromPointAccept.AutoSize = true;
            this.electricProvider.SetElectric(this.btnColorFromPointAccept, true);
            this.btnColorFromPointAccept.Location = new System.Drawing.Point(22, 230);
            this.btnColorFromPointAccept.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromPointAccept.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromPointAccept.Name = "btnColorFromPointAccept";
            this.btnColorFromPointAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointAccept.TabIndex = 0;
            this.btnColorFromPointAccept.Text = "Accept";
            this._toolTips.SetToolTip(this.btnColorFromPointAccept, "Add a color range with this nominal value to the list of reference values.");
            this.btnColorFromPointAccept.UseVisualStyleBackColor = true;
            this.btnColorFromPointAccept.Click += new System.EventHandler(this.btnColorFromPointAccept_Click);
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionCancel);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionAccept);
            this.gbColorFromRegion.Controls.Add(this.ctrlColorFromRegion);
            this.gbColorFromRegion.Location = new System.Drawing.Point(7, 3);
            this.gbColorFromRegion.MinimumSize = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.TabIndex = 2;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "Color From Region";
            this._toolTips.SetToolTip(this.gbColorFromRegion, "Specify the nominal value of a new color range by computing the average value wit" +
                    "hin the specified region.");
            this.gbColorFromRegion.Visible = false;
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.ElectricIndicators = false;
            this.ctrlRegionForColor.Image = null;
            this.ctrlRegionForColor.Location = new System.Drawing.Point(15, 20);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(230, 262);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.ShowToolTips = false;
            this.ctrlRegionForColor.Size = new System.Drawing.Size(230, 262);
            this.ctrlRegionForColor.TabIndex = 3;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // btnColorFromRegionCancel
            // 
            this.btnColorFromRegionCancel.AutoSize = true;
            this.btnColorFromRegionCancel.Location = new System.Drawing.Point(375, 230);
            this.btnColorFromRegionCancel.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromRegionCancel.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionCancel.Name = "btnColorFromRegionCancel";
            this.btnColorFromRegionCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionCancel.TabIndex = 2;
            this.btnColorFromRegionCancel.Text = "Cancel";
            this._toolTips.SetToolTip(this.btnColorFromRegionCancel, "Do not add a color range with this nominal value to the list of reference values" +
                    ".");
            this.btnColorFromRegionCancel.UseVisualStyleBackColor = true;
            this.btnColorFromRegionCancel.Click += new System.EventHandler(this.btnColorFromRegionCancel_Click);
            // 
            // btnColorFromRegionAccept
            // 
            this.btnColorFromRegionAccept.AutoSize = true;
            this.electricProvider.SetElectric(this.btnColorFromRegionAccept, true);
            this.btnColorFromRegionAccept.Location = new System.Drawing.Point(290, 230);
            this.btnColorFromRegionAccept.MaximumSize = new System.Drawing.Size(90, 25);
            this.btnColorFromRegionAccept.MinimumSize = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionAccept.Name = "btnColorFromRegionAccept";
            this.btnColorFromRegionAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionAccept.TabIndex = 1;
            this.btnColorFromRegionAccept.Text = "Accept";
            this._toolTips.SetToolTip(this.btnColorFromRegionAccept, "Add a color range with this nominal value to the list of reference values.");
            this.btnColorFromRegionAccept.UseVisualStyleBackColor = true;
            this.btnColorFromRegionAccept.Click += new System.EventHandler(this.btnColorFromRegionAccept_Click);
            // 
            // ctrlColorFromRegion
            // 
            this.ctrlColorFromRegion.ColorSpaceIsReadOnly = false;
            this.ctrlColorFromRegion.ElectricIndicators = false;
            this.ctrlColorFromRegion.Image = null;
            this.ctrlColorFromRegion.ImageRegion = null;
            this.ctrlColorFromRegion.Location = new System.Drawing.Point(278, 44);
            this.ctrlColorFromRegion.Name = "ctrlColorFromRegion";
            this.ctrlColorFromRegion.ReadOnly = false;
            this.ctrlColorFromRegion.RecomputePlaneValuesWhenChangingColorSpace = true;
            this.ctrlColorFromRegion.ShowToolTips = false;
            this.ctrlColorFromRegion.Size = new System.Drawing.Size(170, 160);
            this.ctrlColorFromRegion.TabIndex = 0;
            // 
            // tpRegion
            // 
            this.tpRegion.Controls.Add(this.cogRegionEdit1);
            this.tpRegion.Location = new System.Drawing.Point(4, 22);
            this.tpRegion.Name = "tpRegion";
            this.tpRegion.Size = new System.Drawing.Size(481, 270);
            this.tpRegion.TabIndex = 3;
            this.tpRegion.Text = "Region";
            // 
            // cogRegionEdit1
            // 
            this.cogRegionEdit1.ElectricIndicators = false;
            this.cogRegionEdit1.Image = null;
            this.cogRegionEdit1.Location = new System.Drawing.Point(16, 18);
            this.cogRegionEdit1.MinimumSize = new System.Drawing.Size(230, 262);
            this.cogRegionEdit1.Name = "cogRegionEdit1";
            this.cogRegionEdit1.ShowToolTips = false;
            this.cogRegionEdit1.Size = new System.Drawing.Size(230, 262);
            this.cogRegionEdit1.TabIndex = 0;
            this.cogRegionEdit1.SubjectChanged += new System.EventHandler(this.cogRegionEdit1_SubjectChanged);
            // 
            // cogToolPropertyProvider1
            // 
            this.cogToolPropertyProvider1.ElectricProvider = null;
            this.cogToolPropertyProvider1.ErrorProvider = null;
            this.cogToolPropertyProvider1.Subject = null;
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSelectedColorEdit);
            this.gbSelectedColor.Location = new System.Drawing.Point(280, 0);
            this.gbSelectedColor.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.TabIndex = 3;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "Currently Selected Color";
            this._toolTips.SetToolTip(this.gbSelectedColor, "View or modify the properties of the selected color.");
            // 
            // ctrlSelectedColorEdit
            // 
            this.ctrlSelectedColorEdit.ColorSpaceIsReadOnly = true;
            this.ctrlSelectedColorEdit.ElectricIndicators = false;
            this.ctrlSelectedColorEdit.Location = new System.Drawing.Point(13, 44);
            this.ctrlSelectedColorEdit.Name = "ctrlSelectedColorEdit";
            this.ctrlSelectedColorEdit.ReadOnly = false;
            this.ctrlSelectedColorEdit.RecomputePlaneValuesWhenChangingColorSpace = true;
            this.ctrlSelectedColorEdit.ShowToolTips = false;
            this.ctrlSelectedColorEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSelectedColorEdit.TabIndex = 0;
            // 
            // CogColorSegmenterEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MinimumSize = new System.Drawing.Size(490, 376);
            this.Name = "CogColorSegmenterEdit";
            this.Size = new System.Drawing.Size(796, 376);
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.panelForTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
            this.tpRange.ResumeLayout(false);
            this.pnlRange.ResumeLayout(false);
            this.gbLog.ResumeLayout(false);
            this.gbLog.PerformLayout();
            this.gbColor.ResumeLayout(false);
            this.gbColor.PerformLayout();
            this.gbPlane.ResumeLayout(false);
            this.gbPlane.PerformLayout();
            this.tpGraphic.ResumeLayout(false);
            this.gbDiag.ResumeLayout(false);
            this.gbDiag.PerformLayout();
            this.gbResult.ResumeLayout(false);
            this.gbResult.PerformLayout();
            this.gbColorFromPoint.ResumeLayout(false);
            this.gbColorFromPoint.PerformLayout();
            this.gbColorFromRegion.ResumeLayout(false);
            this.gbColorFromRegion.PerformLayout();
            this.tpRegion.ResumeLayout(false);
            this.gbSelectedColor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
  }
}
