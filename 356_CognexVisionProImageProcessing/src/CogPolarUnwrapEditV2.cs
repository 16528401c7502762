/*
 * Provides a Windows Forms editor for a polar unwrap tool, with settings, region and graphics
 * tabs. Most controls are bound to tool properties by path through the base class's property
 * provider. The code here keeps the circular-region editor pointed at the current tool and its
 * input image. The constructor builds the layout, stores sampling-mode captions on the combo box,
 * registers the region editor, and then replaces the designer's "~" placeholder texts with
 * localized strings. InitializeFromSubject and SubjectValuesChanged refresh the region editor when
 * the tool or its input image changes.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.VisionPro.ImageProcessing
{
	[ToolboxItem(true), ToolboxBitmap(typeof(CogPolarUnwrapEditV2))]
	public class CogPolarUnwrapEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Disposed in Dispose only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CheckBox chkLastRunRecordEnable;
		private GroupBox grpResultGraphics;
		private Label lblShowInputImg;
		private RadioButton radShowInputImage2;
		private RadioButton radShowInputImage1;
		private RadioButton radShowInputImage;
		private CheckBox chkLastRunRecordDiagEnable;
		private GroupBox grpDiagnosticGraphics;
		private CogToolRegionEditV2 ctrlCircularRegion;
		private ComboBox cboSamplingMode;
		private Label lblSamplingMode;
		private CogNumericUpDown numScalingX;
		private Label lblScalingX;
		private CogNumericUpDown numScalingY;
		private Label lblScalingY;
		private TabPage tpgRegion;
		private TabPage tpgGraphics;

		public CogPolarUnwrapEditV2()
		{
			// Must run first, because every later step uses the controls it creates.
			InitializeComponent();

			InitializeCboSamplingMode();
			InitializeCtrlCircularRegion();

			LocalizeStrings();
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogPolarUnwrapTool Subject
		{
			get
			{
				return (CogPolarUnwrapTool)base.GetSubject();
			}
			set
			{
				base.SetSubject(value);
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// The region editor holds its own subject reference, so it is re-pointed each time the
			// edited tool is replaced, and its image is then resynced.
			this.ctrlCircularRegion.Subject = Subject;
			InputImageChanged();
		}

		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// Only changes that carry bit 256 in StateFlags refresh the region editor's image; all
			// other changes are left to the base class.
			if ((e.StateFlags & 256L) != 0)
				InputImageChanged();
		}

		protected override void OnHelpClick()
		{
			base.ShowBrowsigatorHelp("CogPolarUnwrapEditV2", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogPolarUnwrapEditV2"), "ControlReference.chm", "Cognex.PolarUnwrap.html");
		}

		private void InitializeCboSamplingMode()
		{
			// Keys are the sampling-mode enum values and values are their localized captions,
			// stored on the combo box's Tag.
			Hashtable caption2value = new Hashtable();
			caption2value[CogPolarUnwrapSamplingModeConstants.BilinearInterpolation] = LocalizeString("RkAffineTransform1025");
			caption2value[CogPolarUnwrapSamplingModeConstants.NearestNeighbor] = LocalizeString("RkPolarUnwrap1028");

			cboSamplingMode.Tag = caption2value;
		}

		private void InitializeCtrlCircularRegion()
		{
			AssertSafe();

			RegisterComponent(ctrlCircularRegion);
			// If no subject is set yet, InputImageChanged hands the editor a null image.
			ctrlCircularRegion.Subject = Subject;
			InputImageChanged();
		}

		private void InputImageChanged()
		{
			// A null subject yields a null image, so the region editor shows no image.
			ICogImage image = (Subject != null) ? Subject.InputImage : null;
			ctrlCircularRegion.Image = image;
		}

		private string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}

		/// <summary>
		/// Each label and its input control share one tooltip key, so both show the same hint.
		/// </summary>
		private void LocalizeStrings()
		{
			// Localize controls (and their tooltips as necessary)
			this.tpgSettings.Text = LocalizeString("RkIPOneImage1001");
			this.tpgRegion.Text = LocalizeString("RkImageConvRegion");
			this.tpgGraphics.Text = LocalizeString("Rk1002");
			this.lblScalingX.Text = LocalizeString("RkPolarUnwrap1003");
			this.lblScalingY.Text = LocalizeString("RkPolarUnwrap1005");
			this.lblSamplingMode.Text = LocalizeString("RkAffineTransform1008");
			this.grpDiagnosticGraphics.Text = LocalizeString("Rk1018");
			this.chkLastRunRecordDiagEnable.Text = LocalizeString("Rk1026");
			this.radShowInputImage.Text = LocalizeString("Rk1020");
			this.radShowInputImage1.Text = LocalizeString("Rk1022");
			this.radShowInputImage2.Text = LocalizeString("Rk1024");
			this.lblShowInputImg.Text = LocalizeString("Rk1028");
			this.grpResultGraphics.Text = LocalizeString("Rk1003");
			this.chkLastRunRecordEnable.Text = LocalizeString("RkAffineTransform1012");
			this.mToolTips.SetToolTip(this.grpDiagnosticGraphics, LocalizeString("RkImageAverage1008"));
			this.mToolTips.SetToolTip(this.grpResultGraphics, LocalizeString("RkPolarUnwrap1021"));
			this.mToolTips.SetToolTip(this.lblScalingX, LocalizeString("RkPolarUnwrap1004"));
			this.mToolTips.SetToolTip(this.numScalingX, LocalizeString("RkPolarUnwrap1004"));
			this.mToolTips.SetToolTip(this.lblScalingY, LocalizeString("RkPolarUnwrap1006"));
			this.mToolTips.SetToolTip(this.numScalingY, LocalizeString("RkPolarUnwrap1006"));
			this.mToolTips.SetToolTip(this.lblSamplingMode, LocalizeString("RkPolarUnwrap1008"));
			this.mToolTips.SetToolTip(this.cboSamplingMode, LocalizeString("RkPolarUnwrap1008"));
			this.mToolTips.SetToolTip(this.chkLastRunRecordDiagEnable, LocalizeString("RkCopyRegion1053"));
			this.mToolTips.SetToolTip(this.lblShowInputImg, LocalizeString("RkIPOneImage1307"));
			this.mToolTips.SetToolTip(this.radShowInputImage, LocalizeString("RkAffineTransform1035"));
			this.mToolTips.SetToolTip(this.radShowInputImage1, LocalizeString("RkAffineTransform1036"));
			this.mToolTips.SetToolTip(this.radShowInputImage2, LocalizeString("RkAffineTransform1037"));
			this.mToolTips.SetToolTip(this.chkLastRunRecordEnable, LocalizeString("RkAffineTransform1023"));
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class's resources are released after this class's components, whether or
			// not disposing is true.
			base.Dispose( disposing );
		}


		/// <summary>
		/// The three diagnostic radio buttons edit bits of LastRunRecordDiagEnable: With Copy sets
		/// 4 and clears 1, Without Copy sets 1 and clears 4, and None clears 5, which is both bits.
		/// The Show Region checkbox toggles bit 8 of the same property. Both scaling spinners
		/// exclude their minimum of 0, so any accepted value must be greater than zero.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogPolarUnwrapEditV2));
			this.tpgRegion = new System.Windows.Forms.TabPage();
			this.ctrlCircularRegion = new Cognex.VisionPro.CogToolRegionEditV2();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpResultGraphics = new System.Windows.Forms.GroupBox();
			this.chkLastRunRecordEnable = new System.Windows.Forms.CheckBox();
			this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
			this.lblShowInputImg = new System.Windows.Forms.Label();
			this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage = new System.Windows.Forms.RadioButton();
			this.chkLastRunRecordDiagEnable = new System.Windows.Forms.CheckBox();
			this.lblScalingY = new System.Windows.Forms.Label();
			this.numScalingY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblScalingX = new System.Windows.Forms.Label();
			this.numScalingX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSamplingMode = new System.Windows.Forms.Label();
			this.cboSamplingMode = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.tpgRegion.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpResultGraphics.SuspendLayout();
			this.grpDiagnosticGraphics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 411);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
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
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 383);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgRegion);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Size = new System.Drawing.Size(489, 383);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.lblSamplingMode);
			this.tpgSettings.Controls.Add(this.cboSamplingMode);
			this.tpgSettings.Controls.Add(this.lblScalingX);
			this.tpgSettings.Controls.Add(this.numScalingX);
			this.tpgSettings.Controls.Add(this.lblScalingY);
			this.tpgSettings.Controls.Add(this.numScalingY);
			this.tpgSettings.Size = new System.Drawing.Size(481, 357);
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 356);
			// 
			// tpgRegion
			// 
			this.tpgRegion.Controls.Add(this.ctrlCircularRegion);
			this.tpgRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgRegion.Name = "tpgRegion";
			this.tpgRegion.Size = new System.Drawing.Size(481, 283);
			this.tpgRegion.TabIndex = 1;
			this.tpgRegion.Text = "~Region";
			// 
			// ctrlCircularRegion
			// 
			this.ctrlCircularRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Circular | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus;
			this.ctrlCircularRegion.Location = new System.Drawing.Point(8, 14);
			this.ctrlCircularRegion.MaximumSize = new System.Drawing.Size(224, 268);
			this.ctrlCircularRegion.MinimumSize = new System.Drawing.Size(224, 268);
			this.ctrlCircularRegion.Name = "ctrlCircularRegion";
			this.ctrlCircularRegion.Path = "Region";
			this.ctrlCircularRegion.Size = new System.Drawing.Size(224, 268);
			this.ctrlCircularRegion.TabIndex = 0;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpResultGraphics);
			this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 283);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
			// 
			// grpResultGraphics
			// 
			this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable);
			this.grpResultGraphics.Location = new System.Drawing.Point(8, 14);
			this.grpResultGraphics.Name = "grpResultGraphics";
			this.grpResultGraphics.Size = new System.Drawing.Size(467, 44);
			this.grpResultGraphics.TabIndex = 0;
			this.grpResultGraphics.TabStop = false;
			this.grpResultGraphics.Text = "~Results";
			// 
			// chkLastRunRecordEnable
			// 
			this.chkLastRunRecordEnable.AutoSize = true;
			this.chkLastRunRecordEnable.Location = new System.Drawing.Point(17, 20);
			this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable, 1);
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable, true);
			this.chkLastRunRecordEnable.Name = "chkLastRunRecordEnable";
			this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable, "LastRunRecordEnable");
			this.chkLastRunRecordEnable.Size = new System.Drawing.Size(127, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable, CogSubjectInUseModeConstants.None);
			this.chkLastRunRecordEnable.TabIndex = 0;
			this.chkLastRunRecordEnable.Text = "~Show Output Image";
			this.chkLastRunRecordEnable.UseVisualStyleBackColor = true;
			// 
			// grpDiagnosticGraphics
			// 
			this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
			this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable);
			this.grpDiagnosticGraphics.Location = new System.Drawing.Point(8, 70);
			this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
			this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 69);
			this.grpDiagnosticGraphics.TabIndex = 1;
			this.grpDiagnosticGraphics.TabStop = false;
			this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImg
			// 
			this.lblShowInputImg.AutoSize = true;
			this.lblShowInputImg.Location = new System.Drawing.Point(30, 21);
			this.lblShowInputImg.Name = "lblShowInputImg";
			this.lblShowInputImg.Size = new System.Drawing.Size(100, 13);
			this.lblShowInputImg.TabIndex = 0;
			this.lblShowInputImg.Text = "~Show Input Image";
			// 
			// radShowInputImage2
			// 
			this.radShowInputImage2.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5L);
			this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
			this.radShowInputImage2.Location = new System.Drawing.Point(387, 19);
			this.radShowInputImage2.Name = "radShowInputImage2";
			this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
			this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, CogSubjectInUseModeConstants.None);
			this.radShowInputImage2.TabIndex = 0;
			this.radShowInputImage2.Text = "~None";
			this.radShowInputImage2.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage1
			// 
			this.radShowInputImage1.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4L);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1L);
			this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
			this.radShowInputImage1.Location = new System.Drawing.Point(156, 19);
			this.radShowInputImage1.Name = "radShowInputImage1";
			this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
			this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, CogSubjectInUseModeConstants.None);
			this.radShowInputImage1.TabIndex = 0;
			this.radShowInputImage1.Text = "~Without Copy";
			this.radShowInputImage1.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage
			// 
			this.radShowInputImage.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1L);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4L);
			this.mElectricProvider.SetElectric(this.radShowInputImage, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
			this.radShowInputImage.Location = new System.Drawing.Point(281, 19);
			this.radShowInputImage.Name = "radShowInputImage";
			this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
			this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, CogSubjectInUseModeConstants.None);
			this.radShowInputImage.TabIndex = 0;
			this.radShowInputImage.Text = "~With Copy";
			this.radShowInputImage.UseVisualStyleBackColor = true;
			// 
			// chkLastRunRecordDiagEnable
			// 
			this.chkLastRunRecordDiagEnable.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable, true);
			this.chkLastRunRecordDiagEnable.Location = new System.Drawing.Point(18, 44);
			this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable, 8);
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable, true);
			this.chkLastRunRecordDiagEnable.Name = "chkLastRunRecordDiagEnable";
			this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable, "LastRunRecordDiagEnable");
			this.chkLastRunRecordDiagEnable.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable, CogSubjectInUseModeConstants.None);
			this.chkLastRunRecordDiagEnable.TabIndex = 0;
			this.chkLastRunRecordDiagEnable.Text = "~Show Region";
			this.chkLastRunRecordDiagEnable.UseVisualStyleBackColor = true;
			// 
			// lblScalingY
			// 
			this.lblScalingY.AutoSize = true;
			this.lblScalingY.Location = new System.Drawing.Point(12, 103);
			this.lblScalingY.Name = "lblScalingY";
			this.lblScalingY.Size = new System.Drawing.Size(95, 13);
			this.lblScalingY.TabIndex = 0;
			this.lblScalingY.Text = "~Y Scaling Factor:";
			// 
			// numScalingY
			// 
			this.mElectricProvider.SetElectric(this.numScalingY, true);
			this.numScalingY.Increment = 0.10000000000000001;
			this.numScalingY.Location = new System.Drawing.Point(139, 103);
			this.numScalingY.Minimum = 0;
			this.numScalingY.MinimumInclusive = false;
			this.numScalingY.Name = "numScalingY";
			this.mPropertyProvider.SetPath(this.numScalingY, "RunParams.ScalingY");
			this.numScalingY.Size = new System.Drawing.Size(100, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScalingY, CogSubjectInUseModeConstants.None);
			this.numScalingY.TabIndex = 0;
			this.numScalingY.Value = 1E-16;
			// 
			// lblScalingX
			// 
			this.lblScalingX.AutoSize = true;
			this.lblScalingX.Location = new System.Drawing.Point(12, 79);
			this.lblScalingX.Name = "lblScalingX";
			this.lblScalingX.Size = new System.Drawing.Size(95, 13);
			this.lblScalingX.TabIndex = 0;
			this.lblScalingX.Text = "~X Scaling Factor:";
			// 
			// numScalingX
			// 
			this.mElectricProvider.SetElectric(this.numScalingX, true);
			this.numScalingX.Increment = 0.10000000000000001;
			this.numScalingX.Location = new System.Drawing.Point(139, 79);
			this.numScalingX.Minimum = 0;
			this.numScalingX.MinimumInclusive = false;
			this.numScalingX.Name = "numScalingX";
			this.mPropertyProvider.SetPath(this.numScalingX, "RunParams.ScalingX");
			this.numScalingX.Size = new System.Drawing.Size(100, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScalingX, CogSubjectInUseModeConstants.None);
			this.numScalingX.TabIndex = 0;
			this.numScalingX.Value = 1E-16;
			// 
			// lblSamplingMode
			// 
			this.lblSamplingMode.Location = new System.Drawing.Point(12, 15);
			this.lblSamplingMode.Name = "lblSamplingMode";
			this.lblSamplingMode.Size = new System.Drawing.Size(225, 13);
			this.lblSamplingMode.TabIndex = 0;
			this.lblSamplingMode.Text = "~Sampling Mode:";
			// 
			// cboSamplingMode
			// 
			this.cboSamplingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSamplingMode, true);
			this.cboSamplingMode.FormattingEnabled = true;
			this.cboSamplingMode.Location = new System.Drawing.Point(12, 29);
			this.cboSamplingMode.Name = "cboSamplingMode";
			this.mPropertyProvider.SetPath(this.cboSamplingMode, "RunParams.SamplingMode");
			this.cboSamplingMode.Size = new System.Drawing.Size(225, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboSamplingMode, CogSubjectInUseModeConstants.None);
			this.cboSamplingMode.TabIndex = 0;
			// 
			// CogPolarUnwrapEditV2
			// 
			this.Name = "CogPolarUnwrapEditV2";
			this.Size = new System.Drawing.Size(748, 428);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgSettings.PerformLayout();
			this.tpgRegion.ResumeLayout(false);
			this.tpgGraphics.ResumeLayout(false);
			this.grpResultGraphics.ResumeLayout(false);
			this.grpResultGraphics.PerformLayout();
			this.grpDiagnosticGraphics.ResumeLayout(false);
			this.grpDiagnosticGraphics.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
