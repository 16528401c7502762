using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
#pragma warning disable 1591, 1573, 1570

namespace Cognex.VisionPro.ImageProcessing
{
	partial class CogMaskCreatorEditV2 : CogToolEditControlBaseV2
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// <para>
		/// Required method for Designer support - do not modify the contents of this
		/// method with the code editor.
		/// </para>
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Readability", "CA1505:AvoidUnmaintainableCode")]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogMaskCreatorEditV2));
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpResult = new System.Windows.Forms.GroupBox();
			this.chkShowOutputMask = new System.Windows.Forms.CheckBox();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.lblShowInputImage = new System.Windows.Forms.Label();
			this.radShowInputImageNone = new System.Windows.Forms.RadioButton();
			this.radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
			this.radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
			this.ctlRegionEdit = new Cognex.VisionPro.CogRegionEditV2();
			this.ctlAreasEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.lblBackgroundValue = new System.Windows.Forms.Label();
			this.lblInsideValue = new System.Windows.Forms.Label();
			this.cboBackgroundPixelValue = new System.Windows.Forms.ComboBox();
			this.cboInsidePixelValue = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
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
			this.tpgGraphics.SuspendLayout();
			this.grpResult.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ctlAreasEditGrid
			// 
			this.ctlAreasEditGrid.ToolStripVisible = true;
			this.ctlAreasEditGrid.ToolStripElectric = false;
			this.ctlAreasEditGrid.ForceDisableDown = false;
			this.ctlAreasEditGrid.ForceDisableAdd = false;
			this.ctlAreasEditGrid.ForceDisableUp = false;
			this.ctlAreasEditGrid.ForceDisableRemove = false;
			this.ctlAreasEditGrid.AdditionMenu = null;
			this.ctlAreasEditGrid.AutoScroll = true;
			this.ctlAreasEditGrid.ForceDisableToolStrip = false;
			this.ctlAreasEditGrid.ItemWrapper = null;
			this.ctlAreasEditGrid.Location = new System.Drawing.Point((int)(6), (int)(19));
			this.ctlAreasEditGrid.Name = "ctlAreasEditGrid";
			this.ctlAreasEditGrid.SingleThreadedMode = false;
			this.ctlAreasEditGrid.Size = new System.Drawing.Size((int)(221), (int)(237));
			this.ctlAreasEditGrid.TabIndex = 3;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpResult);
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Location = new System.Drawing.Point((int)(4), (int)(22));
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size((int)(481), (int)(325));
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
			// 
			// grpResult
			// 
			this.grpResult.Controls.Add(this.chkShowOutputMask);
			this.grpResult.Location = new System.Drawing.Point((int)(16), (int)(20));
			this.grpResult.Name = "grpResult";
			this.grpResult.Size = new System.Drawing.Size((int)(454), (int)(55));
			this.grpResult.TabIndex = 0;
			this.grpResult.TabStop = false;
			this.grpResult.Text = "~Result";
			// 
			// chkShowOutputMask
			// 
			this.chkShowOutputMask.AutoSize = true;
			this.chkShowOutputMask.Location = new System.Drawing.Point((int)(10), (int)(19));
			this.mPropertyProvider.SetMask(this.chkShowOutputMask, 1);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowOutputMask, true);
			this.chkShowOutputMask.Name = "chkShowOutputMask";
			this.mPropertyProvider.SetPath(this.chkShowOutputMask, "LastRunRecordEnable");
			this.chkShowOutputMask.Size = new System.Drawing.Size((int)(124), (int)(17));
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowOutputMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Mask);
			this.chkShowOutputMask.TabIndex = 0;
			this.chkShowOutputMask.Text = "~Show Output Mask";
			this.chkShowOutputMask.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
			this.grpDiagnostics.Controls.Add(this.radShowInputImageNone);
			this.grpDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
			this.grpDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
			this.grpDiagnostics.Location = new System.Drawing.Point((int)(16), (int)(90));
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size((int)(454), (int)(55));
			this.grpDiagnostics.TabIndex = 1;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImage
			// 
			this.lblShowInputImage.AutoSize = true;
			this.lblShowInputImage.Location = new System.Drawing.Point((int)(7), (int)(21));
			this.lblShowInputImage.Name = "lblShowInputImage";
			this.lblShowInputImage.Size = new System.Drawing.Size((int)(103), (int)(13));
			this.lblShowInputImage.TabIndex = 0;
			this.lblShowInputImage.Text = "~Show Input Image:";
			// 
			// radShowInputImageNone
			// 
			this.radShowInputImageNone.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone, 3);
			this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
			this.radShowInputImageNone.Location = new System.Drawing.Point((int)(387), (int)(21));
			this.radShowInputImageNone.Name = "radShowInputImageNone";
			this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
			this.radShowInputImageNone.Size = new System.Drawing.Size((int)(58), (int)(17));
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.Mask);
			this.radShowInputImageNone.TabIndex = 0;
			this.radShowInputImageNone.Text = "~None";
			this.radShowInputImageNone.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithoutCopy
			// 
			this.radShowInputImageWithoutCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy, 1);
			this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
			this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point((int)(153), (int)(21));
			this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
			this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
			this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size((int)(96), (int)(17));
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Mask);
			this.radShowInputImageWithoutCopy.TabIndex = 0;
			this.radShowInputImageWithoutCopy.Text = "~Without Copy";
			this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithCopy
			// 
			this.radShowInputImageWithCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy, 2);
			this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
			this.radShowInputImageWithCopy.Location = new System.Drawing.Point((int)(280), (int)(21));
			this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
			this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
			this.radShowInputImageWithCopy.Size = new System.Drawing.Size((int)(81), (int)(17));
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Mask);
			this.radShowInputImageWithCopy.TabIndex = 0;
			this.radShowInputImageWithCopy.Text = "~With Copy";
			this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
			// 
			// ctlRegionEdit
			// 
			this.ctlRegionEdit.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RectangleAffine) | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Circle) | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse) | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Concatenation) | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.ROI) | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Abstract)));
			this.ctlRegionEdit.Location = new System.Drawing.Point((int)(242), (int)(20));
			this.ctlRegionEdit.MaximumSize = new System.Drawing.Size((int)(224), (int)(268));
			this.ctlRegionEdit.MinimumSize = new System.Drawing.Size((int)(224), (int)(268));
			this.ctlRegionEdit.Name = "ctlRegionEdit";
			this.ctlRegionEdit.Size = new System.Drawing.Size((int)(224), (int)(268));
			this.ctlRegionEdit.TabIndex = 2;
			this.ctlRegionEdit.Visible = false;
			this.ctlRegionEdit.SubjectChanged += this.ctlRegionEdit_SubjectChanged;
			// 
			// lblBackgroundValue
			// 
			this.lblBackgroundValue.AutoSize = true;
			this.lblBackgroundValue.Location = new System.Drawing.Point((int)(4), (int)(291));
			this.lblBackgroundValue.Name = "lblBackgroundValue";
			this.lblBackgroundValue.Size = new System.Drawing.Size((int)(127), (int)(13));
			this.lblBackgroundValue.TabIndex = 4;
			this.lblBackgroundValue.Text = "~Background Pixel Value";
			// 
			// lblInsideValue
			// 
			this.lblInsideValue.AutoSize = true;
			this.lblInsideValue.Location = new System.Drawing.Point((int)(242), (int)(291));
			this.lblInsideValue.Name = "lblInsideValue";
			this.lblInsideValue.Size = new System.Drawing.Size((int)(97), (int)(13));
			this.lblInsideValue.TabIndex = 5;
			this.lblInsideValue.Text = "~Inside Pixel Value";
			this.lblInsideValue.Visible = false;
			// 
			// cboBackgroundPixelValue
			// 
			this.cboBackgroundPixelValue.FormattingEnabled = true;
			this.cboBackgroundPixelValue.Location = new System.Drawing.Point((int)(137), (int)(288));
			this.cboBackgroundPixelValue.Name = "cboBackgroundPixelValue";
			this.mPropertyProvider.SetPath(this.cboBackgroundPixelValue, "RunParams.BackgroundMaskValue");
			this.cboBackgroundPixelValue.Size = new System.Drawing.Size((int)(100), (int)(21));
			this.cboBackgroundPixelValue.TabIndex = 6;
			// 
			// cboInsidePixelValue
			// 
			this.cboInsidePixelValue.FormattingEnabled = true;
			this.cboInsidePixelValue.Location = new System.Drawing.Point((int)(345), (int)(288));
			this.cboInsidePixelValue.Name = "cboInsidePixelValue";
			this.cboInsidePixelValue.Size = new System.Drawing.Size((int)(121), (int)(21));
			this.cboInsidePixelValue.TabIndex = 7;
			this.cboInsidePixelValue.Visible = false;
			this.cboInsidePixelValue.SelectedIndexChanged += this.cboInsidePixelValue_SelectedIndexChanged;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ctlAreasEditGrid);
			this.groupBox1.Location = new System.Drawing.Point((int)(4), (int)(20));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size((int)(233), (int)(262));
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~Mask Areas";
			// 
			// CogMaskCreatorEditV2
			// 
			this.Name = "CogMaskCreatorEditV2";
			this.Size = new System.Drawing.Size((int)(748), (int)(433));
			this.sbrStatus.Location = new System.Drawing.Point((int)(0), (int)(416));
			this.sbrStatus.Size = new System.Drawing.Size((int)(748), (int)(17));
			this.tbrButtons.Size = new System.Drawing.Size((int)(748), (int)(28));
			this.sbpStatusMessage.Width = 501;
			this.imlButtons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imlButtons.ImageStream");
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
			this.tbbSave.Enabled = true;
			this.tbbSaveAs.Enabled = true;
			this.sbpProcessingTime.Text = "";
			this.sbpTotalTime.Text = "";
			this.mCogRecordsDisplay.Size = new System.Drawing.Size((int)(255), (int)(388));
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Size = new System.Drawing.Size((int)(489), (int)(388));
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tpgSettings.Controls.Add(this.groupBox1);
			this.tpgSettings.Controls.Add(this.cboInsidePixelValue);
			this.tpgSettings.Controls.Add(this.cboBackgroundPixelValue);
			this.tpgSettings.Controls.Add(this.lblInsideValue);
			this.tpgSettings.Controls.Add(this.lblBackgroundValue);
			this.tpgSettings.Controls.Add(this.ctlRegionEdit);
			this.tpgSettings.Size = new System.Drawing.Size((int)(481), (int)(362));
			this.tpgSettings.Text = "~Settings";
			this.lblControlState.Location = new System.Drawing.Point((int)(8), (int)(356));
			this.mainSplitContainer.Size = new System.Drawing.Size((int)(748), (int)(388));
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
			this.tpgGraphics.ResumeLayout(false);
			this.grpResult.ResumeLayout(false);
			this.grpResult.PerformLayout();
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private TabPage tpgGraphics;
		private GroupBox grpResult;
		private CheckBox chkShowOutputMask;
		private GroupBox grpDiagnostics;
		private Label lblShowInputImage;
		private RadioButton radShowInputImageNone;
		private RadioButton radShowInputImageWithoutCopy;
		private RadioButton radShowInputImageWithCopy;
		private ComboBox cboGrabTrainImageMode;
		private Panel pnlGrabTrainImage;
		private CogRegionEditV2 ctlRegionEdit;
		private Cognex.VisionPro.Implementation.CogEditGrid ctlAreasEditGrid;
		
			
		#endregion Windows Form Designer generated code

		#region Non-Designer Members

		private System.ComponentModel.IContainer components;
		private Label lblInsideValue;
		private Label lblBackgroundValue;
		private ComboBox cboBackgroundPixelValue;
		private ComboBox cboInsidePixelValue;
		private GroupBox groupBox1;
		#endregion Non-Designer Members
	}
}
