using Cognex.VisionPro.ColorSegmenter.Implementation.Internal;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;
namespace Cognex.VisionPro.ColorSegmenter
{
    partial class CogColorSegmenterEditV2
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabPage tpRange;
        private System.Windows.Forms.TabPage tpRegion;
        private System.Windows.Forms.TabPage tpGraphics;
        private System.Windows.Forms.GroupBox gbResult;
        private System.Windows.Forms.Panel pnlOvlColor;
        private System.Windows.Forms.CheckBox chkSegImage;
        private System.Windows.Forms.Button btnChangeOvlColor;
        private System.Windows.Forms.CheckBox chkOverlay;
        private System.Windows.Forms.GroupBox gbDiag;
        private System.Windows.Forms.CheckBox chkRegion;
        private System.Windows.Forms.RadioButton radNoImg;
        private System.Windows.Forms.RadioButton radCopyImg;
        private System.Windows.Forms.RadioButton radNoCopy;
        private System.Windows.Forms.Label label1;

        private CogToolRegionEditV2 ctrlToolRegion;
        private ColorHistoEditV2 ctrlColorHistogramEdit;

        private System.Windows.Forms.GroupBox gbPlane;
        private System.Windows.Forms.RadioButton radPlane2;
        private System.Windows.Forms.RadioButton radPlane1;
        private System.Windows.Forms.RadioButton radPlane0;

        private System.Windows.Forms.GroupBox gbColor;

        private System.Windows.Forms.GroupBox gbLog;
        private System.Windows.Forms.RadioButton radLog;
        private System.Windows.Forms.RadioButton radLinear;

        private ColorListCtrlV2 ctrlColorListEdit;

        private System.Windows.Forms.GroupBox gbSelectedColor;

        private System.Windows.Forms.GroupBox gbColorFromPoint;
        private CogSimpleColorFromPointEditV2 ctrlSimpleColorFromPointEdit;
        private System.Windows.Forms.Button btnColorFromPointCancel;
        private System.Windows.Forms.Button btnColorFromPointAccept;

        private System.Windows.Forms.GroupBox gbColorFromRegion;
        private CogSimpleColorFromRegionEditV2 ctrlSimpleColorFromRegionEdit;
        private System.Windows.Forms.Button btnColorFromRegionCancel;
        private System.Windows.Forms.Button btnColorFromRegionAccept;

        private CogRegionEditV2 ctrlRegionForColor;

        private System.Windows.Forms.ColorDialog colorDialog1;
        private CogSimpleColorEditV2 ctrlSimpleColorEdit;

        private ColorSelectionEditV2 colorSelectionEditV21;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogColorSegmenterEditV2));
            this.tpRange = new System.Windows.Forms.TabPage();
            this.gbLog = new System.Windows.Forms.GroupBox();
            this.radLog = new System.Windows.Forms.RadioButton();
            this.radLinear = new System.Windows.Forms.RadioButton();
            this.gbColor = new System.Windows.Forms.GroupBox();
            this.colorSelectionEditV21 = new Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorSelectionEditV2();
            this.gbPlane = new System.Windows.Forms.GroupBox();
            this.radPlane2 = new System.Windows.Forms.RadioButton();
            this.radPlane1 = new System.Windows.Forms.RadioButton();
            this.radPlane0 = new System.Windows.Forms.RadioButton();
            this.ctrlColorHistogramEdit = new Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorHistoEditV2();
            this.tpRegion = new System.Windows.Forms.TabPage();
            this.ctrlToolRegion = new Cognex.VisionPro.CogToolRegionEditV2();
            this.tpGraphics = new System.Windows.Forms.TabPage();
            this.gbDiag = new System.Windows.Forms.GroupBox();
            this.chkRegion = new System.Windows.Forms.CheckBox();
            this.radNoImg = new System.Windows.Forms.RadioButton();
            this.radCopyImg = new System.Windows.Forms.RadioButton();
            this.radNoCopy = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.pnlOvlColor = new System.Windows.Forms.Panel();
            this.chkSegImage = new System.Windows.Forms.CheckBox();
            this.btnChangeOvlColor = new System.Windows.Forms.Button();
            this.chkOverlay = new System.Windows.Forms.CheckBox();
            this.ctrlColorListEdit = new Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSimpleColorEdit = new Cognex.VisionPro.CogSimpleColorEditV2();
            this.gbColorFromPoint = new System.Windows.Forms.GroupBox();
            this.ctrlSimpleColorFromPointEdit = new Cognex.VisionPro.CogSimpleColorFromPointEditV2();
            this.btnColorFromPointCancel = new System.Windows.Forms.Button();
            this.btnColorFromPointAccept = new System.Windows.Forms.Button();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.ctrlSimpleColorFromRegionEdit = new Cognex.VisionPro.CogSimpleColorFromRegionEditV2();
            this.btnColorFromRegionCancel = new System.Windows.Forms.Button();
            this.btnColorFromRegionAccept = new System.Windows.Forms.Button();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEditV2();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.tpRange.SuspendLayout();
            this.gbLog.SuspendLayout();
            this.gbColor.SuspendLayout();
            this.gbPlane.SuspendLayout();
            this.tpRegion.SuspendLayout();
            this.tpGraphics.SuspendLayout();
            this.gbDiag.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            this.gbColorFromPoint.SuspendLayout();
            this.gbColorFromRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 353);
            this.sbrStatus.Size = new System.Drawing.Size(796, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(796, 28);
            this.sbpStatusMessage.Width = 550;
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
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(307, 325);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpRange);
            this.tabControl.Controls.Add(this.tpRegion);
            this.tabControl.Controls.Add(this.tpGraphics);
            this.tabControl.Size = new System.Drawing.Size(489, 325);
            this.tabControl.Controls.SetChildIndex(this.tpGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpRange, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.ctrlColorListEdit);
            this.tpgSettings.Controls.Add(this.gbSelectedColor);
            this.tpgSettings.Controls.Add(this.gbColorFromRegion);
            this.tpgSettings.Controls.Add(this.gbColorFromPoint);
            this.tpgSettings.Size = new System.Drawing.Size(481, 299);
            this.tpgSettings.Text = "~Colors";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 487);
            // 
            // tpRange
            // 
            this.tpRange.Controls.Add(this.gbLog);
            this.tpRange.Controls.Add(this.gbColor);
            this.tpRange.Controls.Add(this.gbPlane);
            this.tpRange.Controls.Add(this.ctrlColorHistogramEdit);
            this.tpRange.Location = new System.Drawing.Point(4, 22);
            this.tpRange.Name = "tpRange";
            this.tpRange.Padding = new System.Windows.Forms.Padding(3);
            this.tpRange.Size = new System.Drawing.Size(481, 299);
            this.tpRange.TabIndex = 1;
            this.tpRange.Text = "~Range";
            // 
            // gbLog
            // 
            this.gbLog.Controls.Add(this.radLog);
            this.gbLog.Controls.Add(this.radLinear);
            this.gbLog.Location = new System.Drawing.Point(349, 150);
            this.gbLog.Name = "gbLog";
            this.gbLog.Size = new System.Drawing.Size(126, 93);
            this.gbLog.TabIndex = 12;
            this.gbLog.TabStop = false;
            this.gbLog.Text = "~Histogram Graph";
            // 
            // radLog
            // 
            this.radLog.AutoSize = true;
            this.radLog.Location = new System.Drawing.Point(12, 46);
            this.radLog.Name = "radLog";
            this.radLog.Size = new System.Drawing.Size(86, 17);
            this.radLog.TabIndex = 1;
            this.radLog.Text = "~Logarithmic";
            this.radLog.UseVisualStyleBackColor = true;
            this.radLog.Click += new System.EventHandler(this.radHist_Click);
            // 
            // radLinear
            // 
            this.radLinear.AutoSize = true;
            this.radLinear.Checked = true;
            this.radLinear.Location = new System.Drawing.Point(12, 19);
            this.radLinear.Name = "radLinear";
            this.radLinear.Size = new System.Drawing.Size(61, 17);
            this.radLinear.TabIndex = 0;
            this.radLinear.TabStop = true;
            this.radLinear.Text = "~Linear";
            this.radLinear.UseVisualStyleBackColor = true;
            this.radLinear.Click += new System.EventHandler(this.radHist_Click);
            // 
            // gbColor
            // 
            this.gbColor.Controls.Add(this.colorSelectionEditV21);
            this.gbColor.Location = new System.Drawing.Point(103, 150);
            this.gbColor.Name = "gbColor";
            this.gbColor.Size = new System.Drawing.Size(241, 93);
            this.gbColor.TabIndex = 11;
            this.gbColor.TabStop = false;
            this.gbColor.Text = "~Color";
            // 
            // colorSelectionEditV21
            // 
            this.colorSelectionEditV21.DataSource = null;
            this.colorSelectionEditV21.Location = new System.Drawing.Point(9, 17);
            this.colorSelectionEditV21.Name = "colorSelectionEditV21";
            this.colorSelectionEditV21.ReadOnly = false;
            this.colorSelectionEditV21.Size = new System.Drawing.Size(226, 72);
            this.colorSelectionEditV21.TabIndex = 0;
            // 
            // gbPlane
            // 
            this.gbPlane.Controls.Add(this.radPlane2);
            this.gbPlane.Controls.Add(this.radPlane1);
            this.gbPlane.Controls.Add(this.radPlane0);
            this.gbPlane.Location = new System.Drawing.Point(6, 150);
            this.gbPlane.Name = "gbPlane";
            this.gbPlane.Size = new System.Drawing.Size(92, 93);
            this.gbPlane.TabIndex = 10;
            this.gbPlane.TabStop = false;
            this.gbPlane.Text = "~Select plane";
            // 
            // radPlane2
            // 
            this.radPlane2.AutoSize = true;
            this.radPlane2.Location = new System.Drawing.Point(10, 59);
            this.radPlane2.Name = "radPlane2";
            this.radPlane2.Size = new System.Drawing.Size(65, 17);
            this.radPlane2.TabIndex = 2;
            this.radPlane2.Text = "~Plane2";
            this.radPlane2.UseVisualStyleBackColor = true;
            this.radPlane2.Click += new System.EventHandler(this.radPlane_Click);
            // 
            // radPlane1
            // 
            this.radPlane1.AutoSize = true;
            this.radPlane1.Location = new System.Drawing.Point(10, 38);
            this.radPlane1.Name = "radPlane1";
            this.radPlane1.Size = new System.Drawing.Size(65, 17);
            this.radPlane1.TabIndex = 1;
            this.radPlane1.Text = "~Plane1";
            this.radPlane1.UseVisualStyleBackColor = true;
            this.radPlane1.Click += new System.EventHandler(this.radPlane_Click);
            // 
            // radPlane0
            // 
            this.radPlane0.AutoSize = true;
            this.radPlane0.Checked = true;
            this.radPlane0.Location = new System.Drawing.Point(10, 17);
            this.radPlane0.Name = "radPlane0";
            this.radPlane0.Size = new System.Drawing.Size(65, 17);
            this.radPlane0.TabIndex = 0;
            this.radPlane0.TabStop = true;
            this.radPlane0.Text = "~Plane0";
            this.radPlane0.UseVisualStyleBackColor = true;
            this.radPlane0.Click += new System.EventHandler(this.radPlane_Click);
            // 
            // ctrlColorHistogramEdit
            // 
            this.ctrlColorHistogramEdit.Histogram = null;
            this.ctrlColorHistogramEdit.Location = new System.Drawing.Point(3, 3);
            this.ctrlColorHistogramEdit.Logarithmic = false;
            this.ctrlColorHistogramEdit.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlColorHistogramEdit.Name = "ctrlColorHistogramEdit";
            this.ctrlColorHistogramEdit.Size = new System.Drawing.Size(471, 128);
            this.ctrlColorHistogramEdit.TabIndex = 1;
            // 
            // tpRegion
            // 
            this.tpRegion.Controls.Add(this.ctrlToolRegion);
            this.tpRegion.Location = new System.Drawing.Point(4, 22);
            this.tpRegion.Name = "tpRegion";
            this.tpRegion.Padding = new System.Windows.Forms.Padding(3);
            this.tpRegion.Size = new System.Drawing.Size(481, 299);
            this.tpRegion.TabIndex = 2;
            this.tpRegion.Text = "~Region";
            // 
            // ctrlToolRegion
            // 
            this.ctrlToolRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.ALL;
            this.ctrlToolRegion.Location = new System.Drawing.Point(6, 6);
            this.ctrlToolRegion.Name = "ctrlToolRegion";
            this.ctrlToolRegion.Path = "Region";
            this.ctrlToolRegion.Size = new System.Drawing.Size(224, 268);
            this.ctrlToolRegion.TabIndex = 0;
            // 
            // tpGraphics
            // 
            this.tpGraphics.Controls.Add(this.gbDiag);
            this.tpGraphics.Controls.Add(this.gbResult);
            this.tpGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpGraphics.Name = "tpGraphics";
            this.tpGraphics.Padding = new System.Windows.Forms.Padding(3);
            this.tpGraphics.Size = new System.Drawing.Size(481, 299);
            this.tpGraphics.TabIndex = 3;
            this.tpGraphics.Text = "~Graphics";
            // 
            // gbDiag
            // 
            this.gbDiag.Controls.Add(this.chkRegion);
            this.gbDiag.Controls.Add(this.radNoImg);
            this.gbDiag.Controls.Add(this.radCopyImg);
            this.gbDiag.Controls.Add(this.radNoCopy);
            this.gbDiag.Controls.Add(this.label1);
            this.gbDiag.Location = new System.Drawing.Point(13, 151);
            this.gbDiag.Name = "gbDiag";
            this.gbDiag.Size = new System.Drawing.Size(454, 88);
            this.gbDiag.TabIndex = 6;
            this.gbDiag.TabStop = false;
            this.gbDiag.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // chkRegion
            // 
            this.chkRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRegion, true);
            this.chkRegion.Location = new System.Drawing.Point(31, 50);
            this.mPropertyProvider.SetMask(this.chkRegion, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkRegion, true);
            this.chkRegion.Name = "chkRegion";
            this.mPropertyProvider.SetPath(this.chkRegion, "LastRunRecordDiagEnable");
            this.chkRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Allow);
            this.chkRegion.TabIndex = 4;
            this.chkRegion.Text = "~Show Region";
            this.chkRegion.UseVisualStyleBackColor = true;
            // 
            // radNoImg
            // 
            this.radNoImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoImg, 3);
            this.mElectricProvider.SetElectric(this.radNoImg, true);
            this.radNoImg.Location = new System.Drawing.Point(351, 24);
            this.radNoImg.Name = "radNoImg";
            this.mPropertyProvider.SetPath(this.radNoImg, "LastRunRecordDiagEnable");
            this.radNoImg.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoImg, Cognex.VisionPro.CogSubjectInUseModeConstants.Allow);
            this.radNoImg.TabIndex = 3;
            this.radNoImg.TabStop = true;
            this.radNoImg.Text = "~None";
            this.radNoImg.UseVisualStyleBackColor = true;
            // 
            // radCopyImg
            // 
            this.radCopyImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radCopyImg, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radCopyImg, 2);
            this.mElectricProvider.SetElectric(this.radCopyImg, true);
            this.radCopyImg.Location = new System.Drawing.Point(258, 24);
            this.radCopyImg.Name = "radCopyImg";
            this.mPropertyProvider.SetPath(this.radCopyImg, "LastRunRecordDiagEnable");
            this.radCopyImg.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radCopyImg, Cognex.VisionPro.CogSubjectInUseModeConstants.Allow);
            this.radCopyImg.TabIndex = 2;
            this.radCopyImg.TabStop = true;
            this.radCopyImg.Text = "~With Copy";
            this.radCopyImg.UseVisualStyleBackColor = true;
            // 
            // radNoCopy
            // 
            this.radNoCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoCopy, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radNoCopy, 1);
            this.mElectricProvider.SetElectric(this.radNoCopy, true);
            this.radNoCopy.Location = new System.Drawing.Point(153, 24);
            this.radNoCopy.Name = "radNoCopy";
            this.mPropertyProvider.SetPath(this.radNoCopy, "LastRunRecordDiagEnable");
            this.radNoCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Allow);
            this.radNoCopy.TabIndex = 1;
            this.radNoCopy.TabStop = true;
            this.radNoCopy.Text = "~Without Copy";
            this.radNoCopy.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~Show Input Image";
            // 
            // gbResult
            // 
            this.gbResult.Controls.Add(this.pnlOvlColor);
            this.gbResult.Controls.Add(this.chkSegImage);
            this.gbResult.Controls.Add(this.btnChangeOvlColor);
            this.gbResult.Controls.Add(this.chkOverlay);
            this.gbResult.Location = new System.Drawing.Point(13, 12);
            this.gbResult.Name = "gbResult";
            this.gbResult.Size = new System.Drawing.Size(454, 86);
            this.gbResult.TabIndex = 5;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "~Results";
            // 
            // pnlOvlColor
            // 
            this.pnlOvlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlOvlColor.Location = new System.Drawing.Point(152, 19);
            this.pnlOvlColor.Name = "pnlOvlColor";
            this.pnlOvlColor.Size = new System.Drawing.Size(13, 15);
            this.pnlOvlColor.TabIndex = 7;
            // 
            // chkSegImage
            // 
            this.chkSegImage.AutoSize = true;
            this.chkSegImage.Location = new System.Drawing.Point(15, 53);
            this.mPropertyProvider.SetMask(this.chkSegImage, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkSegImage, true);
            this.chkSegImage.Name = "chkSegImage";
            this.mPropertyProvider.SetPath(this.chkSegImage, "LastRunRecordEnable");
            this.chkSegImage.Size = new System.Drawing.Size(149, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkSegImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Allow);
            this.chkSegImage.TabIndex = 6;
            this.chkSegImage.Text = "~Show Segmented Image";
            this.chkSegImage.UseVisualStyleBackColor = true;
            // 
            // btnChangeOvlColor
            // 
            this.btnChangeOvlColor.Location = new System.Drawing.Point(174, 13);
            this.btnChangeOvlColor.Name = "btnChangeOvlColor";
            this.btnChangeOvlColor.Size = new System.Drawing.Size(110, 27);
            this.btnChangeOvlColor.TabIndex = 5;
            this.btnChangeOvlColor.Text = "~Overlay Color...";
            this.btnChangeOvlColor.UseVisualStyleBackColor = true;
            this.btnChangeOvlColor.Click += new System.EventHandler(this.btnChangeOvlColor_Click);
            // 
            // chkOverlay
            // 
            this.chkOverlay.AutoSize = true;
            this.chkOverlay.Location = new System.Drawing.Point(15, 19);
            this.mPropertyProvider.SetMask(this.chkOverlay, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkOverlay, true);
            this.chkOverlay.Name = "chkOverlay";
            this.mPropertyProvider.SetPath(this.chkOverlay, "LastRunRecordEnable");
            this.chkOverlay.Size = new System.Drawing.Size(99, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkOverlay, Cognex.VisionPro.CogSubjectInUseModeConstants.Allow);
            this.chkOverlay.TabIndex = 1;
            this.chkOverlay.Text = "~Show Overlay";
            this.chkOverlay.UseVisualStyleBackColor = true;
            // 
            // ctrlColorListEdit
            // 
            this.ctrlColorListEdit.Location = new System.Drawing.Point(3, 0);
            this.ctrlColorListEdit.Name = "ctrlColorListEdit";
            this.ctrlColorListEdit.ReadOnly = false;
            this.ctrlColorListEdit.SelectedIndex = -1;
            this.ctrlColorListEdit.Size = new System.Drawing.Size(273, 289);
            this.ctrlColorListEdit.Subject = null;
            this.ctrlColorListEdit.TabIndex = 0;
            this.ctrlColorListEdit.AddPickColorRequested += new Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.AddPickColorDelegate(this.ctrlColorListEdit_AddPickColorRequested);
            this.ctrlColorListEdit.AddRegionColorRequested += new Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.AddRegionColorDelegate(this.ctrlColorListEdit_AddRegionColorRequested);
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSimpleColorEdit);
            this.gbSelectedColor.Location = new System.Drawing.Point(280, 0);
            this.gbSelectedColor.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.TabIndex = 2;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "~Currently Selected Color";
            // 
            // ctrlSimpleColorEdit
            // 
            this.ctrlSimpleColorEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorEdit.Location = new System.Drawing.Point(13, 44);
            this.ctrlSimpleColorEdit.Name = "ctrlSimpleColorEdit";
            this.ctrlSimpleColorEdit.ReadOnly = false;
            this.ctrlSimpleColorEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorEdit.TabIndex = 0;
            // 
            // gbColorFromPoint
            // 
            this.gbColorFromPoint.Controls.Add(this.ctrlSimpleColorFromPointEdit);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointCancel);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointAccept);
            this.gbColorFromPoint.Location = new System.Drawing.Point(280, 0);
            this.gbColorFromPoint.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.Name = "gbColorFromPoint";
            this.gbColorFromPoint.Size = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.TabIndex = 4;
            this.gbColorFromPoint.TabStop = false;
            this.gbColorFromPoint.Text = "~Color From Point";
            // 
            // ctrlSimpleColorFromPointEdit
            // 
            this.ctrlSimpleColorFromPointEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorFromPointEdit.Image = null;
            this.ctrlSimpleColorFromPointEdit.Location = new System.Drawing.Point(13, 44);
            this.ctrlSimpleColorFromPointEdit.Name = "ctrlSimpleColorFromPointEdit";
            this.ctrlSimpleColorFromPointEdit.PointMarker = null;
            this.ctrlSimpleColorFromPointEdit.ReadOnly = false;
            this.ctrlSimpleColorFromPointEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorFromPointEdit.TabIndex = 2;
            // 
            // btnColorFromPointCancel
            // 
            this.btnColorFromPointCancel.Location = new System.Drawing.Point(110, 230);
            this.btnColorFromPointCancel.Name = "btnColorFromPointCancel";
            this.btnColorFromPointCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointCancel.TabIndex = 1;
            this.btnColorFromPointCancel.Text = "~Cancel";
            this.btnColorFromPointCancel.UseVisualStyleBackColor = true;
            this.btnColorFromPointCancel.Click += new System.EventHandler(this.btnColorFromPointCancel_Click);
            // 
            // btnColorFromPointAccept
            // 
            this.mElectricProvider.SetElectric(this.btnColorFromPointAccept, true);
            this.btnColorFromPointAccept.Location = new System.Drawing.Point(22, 230);
            this.btnColorFromPointAccept.Name = "btnColorFromPointAccept";
            this.btnColorFromPointAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointAccept.TabIndex = 0;
            this.btnColorFromPointAccept.Text = "~Accept";
            this.btnColorFromPointAccept.UseVisualStyleBackColor = true;
            this.btnColorFromPointAccept.Click += new System.EventHandler(this.btnColorFromPointAccept_Click);
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.ctrlSimpleColorFromRegionEdit);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionCancel);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionAccept);
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Location = new System.Drawing.Point(7, 3);
            this.gbColorFromRegion.MinimumSize = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.TabIndex = 6;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "~Color From Region";
            // 
            // ctrlSimpleColorFromRegionEdit
            // 
            this.ctrlSimpleColorFromRegionEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorFromRegionEdit.Image = null;
            this.ctrlSimpleColorFromRegionEdit.ImageRegion = null;
            this.ctrlSimpleColorFromRegionEdit.Location = new System.Drawing.Point(278, 44);
            this.ctrlSimpleColorFromRegionEdit.Name = "ctrlSimpleColorFromRegionEdit";
            this.ctrlSimpleColorFromRegionEdit.ReadOnly = false;
            this.ctrlSimpleColorFromRegionEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorFromRegionEdit.TabIndex = 1;
            // 
            // btnColorFromRegionCancel
            // 
            this.btnColorFromRegionCancel.Location = new System.Drawing.Point(375, 230);
            this.btnColorFromRegionCancel.Name = "btnColorFromRegionCancel";
            this.btnColorFromRegionCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionCancel.TabIndex = 2;
            this.btnColorFromRegionCancel.Text = "~Cancel";
            this.btnColorFromRegionCancel.UseVisualStyleBackColor = true;
            this.btnColorFromRegionCancel.Click += new System.EventHandler(this.btnColorFromRegionCancel_Click);
            // 
            // btnColorFromRegionAccept
            // 
            this.mElectricProvider.SetElectric(this.btnColorFromRegionAccept, true);
            this.btnColorFromRegionAccept.Location = new System.Drawing.Point(290, 230);
            this.btnColorFromRegionAccept.Name = "btnColorFromRegionAccept";
            this.btnColorFromRegionAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionAccept.TabIndex = 1;
            this.btnColorFromRegionAccept.Text = "~Accept";
            this.btnColorFromRegionAccept.UseVisualStyleBackColor = true;
            this.btnColorFromRegionAccept.Click += new System.EventHandler(this.btnColorFromRegionAccept_Click);
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.ALL;
            this.ctrlRegionForColor.Location = new System.Drawing.Point(14, 15);
            this.ctrlRegionForColor.MaximumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.Size = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.TabIndex = 0;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // CogColorSegmenterEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(500, 370);
            this.Name = "CogColorSegmenterEditV2";
            this.Size = new System.Drawing.Size(796, 370);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpRange.ResumeLayout(false);
            this.gbLog.ResumeLayout(false);
            this.gbLog.PerformLayout();
            this.gbColor.ResumeLayout(false);
            this.gbPlane.ResumeLayout(false);
            this.gbPlane.PerformLayout();
            this.tpRegion.ResumeLayout(false);
            this.tpGraphics.ResumeLayout(false);
            this.gbDiag.ResumeLayout(false);
            this.gbDiag.PerformLayout();
            this.gbResult.ResumeLayout(false);
            this.gbResult.PerformLayout();
            this.gbSelectedColor.ResumeLayout(false);
            this.gbColorFromPoint.ResumeLayout(false);
            this.gbColorFromRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
