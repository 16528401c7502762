/*
 * An edit control for a CogSurfaceFXTool that shows its settings and graphics options on two tabs,
 * binding each numeric field and checkbox to a tool property by path, and hosting a region editor
 * for the tool's Region. Setting Subject hands the tool to the base control, whose
 * InitializeFromSubject override points every gate at the new tool and then runs the delegate
 * chain that reinitializes the region editor. A gate on LitFromRightInputImage pushes that image
 * into the region editor whenever it changes. Dispose undoes this setup before base disposal.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.SurfaceFX.Controls.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace Cognex.VisionPro.SurfaceFX
{
	[ToolboxBitmap(typeof(CogSurfaceFXEditV2), "Bitmaps.CogSurfaceFXEditV2.bmp"), ToolboxItem(true)]
	public class CogSurfaceFXEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Multicast handler raised at the end of InitializeFromSubject with a CogChangedEventArgs
		/// built from -1L; InitializeCtlSearchRegion adds the handler that reinitializes the region
		/// editor.
		/// </summary>
		private CogChangedEventHandler mInitializeFromSubjectDelegate;
		/// <summary>
		/// Every gate made by CreateGate lands here, so InitializeFromSubject can retarget all of
		/// them and Dispose can release them.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();
		private IContainer components;
		private readonly Dictionary<Button, CogNumericUpDown> mDegRadMap = new Dictionary<Button, CogNumericUpDown>();
		private TabPage tpgGraphics;
		private ComboBox cboSearchRegionMode;
		private CogToolRegionEditV2 ctlSearchRegion;
		private Label lblStandardDeviation;
		private CogNumericUpDown numStandardDeviation;
		private Label lblContrast;
		private CogNumericUpDown numContrast;
		private Label lblBrightness;
		private CogNumericUpDown numBrightness;
		private Label label2;
		private Label label1;
		private CheckBox chkShowSearchRegion;
		private GroupBox grpGraphicsDiagnostics;
		private CheckBox chkDiagnosticShowAlignedRectangle;
		private CheckBox chkDiagnosticShowInputImages;
		private GroupBox grpGraphicsInputs;
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogSurfaceFXTool Subject
		{
			get
			{
				// The cast throws InvalidCastException if the base holds a subject of another
				// type; a null subject passes through as null.
				return (CogSurfaceFXTool)base.GetSubject();
			}
			set
			{
				base.SetSubject(value);
			}
		}
		/// <summary>
		/// Null whenever no tool is attached, so callers must check before reading its members.
		/// </summary>
		private CogSurfaceFX RunParams
		{
			get
			{
				if (Subject == null)
				{
					return null;
				}
				return Subject.RunParams;
			}
		}
		private ICogImage LitFromRightInputImage
		{
			get
			{
				base.AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.LitFromRightInputImage;
			}
		}
		/// <summary>
		/// Order matters: InitializeComponent must create ctlSearchRegion before
		/// InitializeCtlSearchRegion registers it, and LocalizeStrings then replaces the designer's
		/// "~" placeholder texts.
		/// </summary>
		public CogSurfaceFXEditV2()
			: base(true)
		{
			InitializeComponent();
			tbrButtons.Buttons.Remove(tbbFloatingResults);
			InitializeCtlSearchRegion();
			LocalizeStrings();
		}
		protected override void InitializeFromSubject()
		{
			// Base initialization runs first, then gates get the new Subject, and only then does
			// the delegate reinitialize the region editor.
			base.InitializeFromSubject();
			foreach (ICogGate current in mGates)
			{
				current.Subject = Subject;
			}
			if (mInitializeFromSubjectDelegate != null)
			{
				mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1L));
			}
		}
		protected override void OnHelpClick()
		{
			base.ShowBrowsigatorHelp("CogSurfaceFXEditV2", CogLocalizer.GetString(typeof(CogResourceKeys), "RkBrowsigatorCogSurfaceFXEditV2"), "VisionPro.Documentation.chm", "62DB8B24-ED2A-4ea8-9E57-0641D2A34202.htm");
		}
		/// <summary>
		/// Registers the region editor with the base control and creates a gate on the
		/// "LitFromRightInputImage" path, so the editor's image follows the tool's image whenever
		/// the gate reports a change.
		/// </summary>
		private void InitializeCtlSearchRegion()
		{
			base.RegisterComponent(ctlSearchRegion);
			mInitializeFromSubjectDelegate += delegate(object c, CogChangedEventArgs d)
			{
				base.AssertSafe();
				ctlSearchRegion.SetSubjectAndInitialize(Subject);
			};
			AssertSubjectNotInUseBecauseInConstructor();
			CreateGate(new string[]
			{
				"LitFromRightInputImage"
			}).Changed += delegate(object c, CogChangedEventArgs d)
			{
				base.AssertSafe();
				ctlSearchRegion.Image = LitFromRightInputImage;
			};
		}
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}
		private static string WrapLocalizeString(string key)
		{
			// Wraps the localized text at a width of 100.
			return CogHandy.WrapText(LocalizeString(key), 100);
		}
		private void ToolTipSet(Control target, string key)
		{
			mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
		}
		private void LocalizeStrings()
		{
			tpgSettings.Text = LocalizeString("RkSettingsTab");
			tpgGraphics.Text = LocalizeString("RkGraphicsTab");
			lblBrightness.Text = LocalizeString("RkBrightness");
			lblContrast.Text = LocalizeString("RkContrast");
			lblStandardDeviation.Text = LocalizeString("RkStandardDeviation");
			chkShowSearchRegion.Text = LocalizeString("RkShowSearchRegion");
			chkDiagnosticShowAlignedRectangle.Text = LocalizeString("RkDiagnosticsShowGridAlignedRegion");
			chkDiagnosticShowInputImages.Text = LocalizeString("RkDiagnosticsShowInputImages");
			grpGraphicsInputs.Text = LocalizeString("RkInputs");
			grpGraphicsDiagnostics.Text = LocalizeString("RkDiagnostics");
			ToolTipSet(lblBrightness, "RkBrightnessTip");
			ToolTipSet(numBrightness, "RkBrightnessTip");
			ToolTipSet(lblContrast, "RkContrastTip");
			ToolTipSet(numContrast, "RkContrastTip");
			ToolTipSet(lblStandardDeviation, "RkStandardDeviationTip");
			ToolTipSet(numStandardDeviation, "RkStandardDeviationTip");
			ToolTipSet(chkShowSearchRegion, "RkShowSearchRegionTip");
			ToolTipSet(chkDiagnosticShowAlignedRectangle, "RkDiagnosticsShowGridAlignedRegionTip");
			ToolTipSet(chkDiagnosticShowInputImages, "RkDiagnosticShowInputImagesTip");
		}
		/// <summary>
		/// The gate is built against whatever Subject is current; InitializeFromSubject later
		/// replaces it with each new tool.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			base.AssertSafe();
			ICogGate cogGate = new CogGate(this, Subject, path);
			mGates.Add(cogGate);
			return cogGate;
		}
		private void AssertSubjectNotInUseBecauseInConstructor()
		{
		}
		/// <summary>
		/// Gates are disposed before the editor's image is cleared and it is unregistered; Subject
		/// is set to null last, before the base disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (ICogGate current in mGates)
				{
					current.Dispose();
				}
				ctlSearchRegion.Image = null;
				base.UnregisterComponent(ctlSearchRegion);
				Subject = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Bindings: brightness and contrast map to RunParams.Brightness and RunParams.Contrast
		/// within 0 to 100, the defect-size field to RunParams.Smoothness within 0 to 10; both
		/// diagnostic checkboxes share path LastRunRecordDiagEnable, one with mask 1 and one with
		/// mask 2, so each toggles only its own bit, and chkShowSearchRegion toggles mask 2 of
		/// CurrentRecordEnable.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Cognex.VisionPro.SurfaceFX.CogSurfaceFXEditV2));
			this.tpgGraphics = new TabPage();
			this.chkShowSearchRegion = new CheckBox();
			this.cboSearchRegionMode = new ComboBox();
			this.ctlSearchRegion = new CogToolRegionEditV2();
			this.lblBrightness = new Label();
			this.numBrightness = new CogNumericUpDown();
			this.lblContrast = new Label();
			this.numContrast = new CogNumericUpDown();
			this.lblStandardDeviation = new Label();
			this.numStandardDeviation = new CogNumericUpDown();
			this.label1 = new Label();
			this.label2 = new Label();
			this.grpGraphicsDiagnostics = new GroupBox();
			this.chkDiagnosticShowAlignedRectangle = new CheckBox();
			this.chkDiagnosticShowInputImages = new CheckBox();
			this.grpGraphicsInputs = new GroupBox();
			((ISupportInitialize)this.sbpIcon).BeginInit();
			((ISupportInitialize)this.sbpStatusCode).BeginInit();
			((ISupportInitialize)this.sbpStatusMessage).BeginInit();
			((ISupportInitialize)this.sbpProcessingTime).BeginInit();
			((ISupportInitialize)this.sbpTotalTime).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			((ISupportInitialize)this.mainSplitContainer).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpGraphicsDiagnostics.SuspendLayout();
			this.grpGraphicsInputs.SuspendLayout();
			((ISupportInitialize)this).BeginInit();
			base.SuspendLayout();
			this.sbrStatus.Location = new Point(0, 416);
			this.sbrStatus.Size = new Size(748, 17);
			this.tbrButtons.Size = new Size(748, 28);
			this.sbpStatusMessage.Width = 501;
			this.imlButtons.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imlButtons.ImageStream");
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
			this.imlButtons.Images.SetKeyName(11, "");
			this.imlButtons.Images.SetKeyName(12, "");
			this.imlButtons.Images.SetKeyName(13, "");
			this.tbbSave.Enabled = true;
			this.tbbSaveAs.Enabled = true;
			this.sbpProcessingTime.Text = "";
			this.sbpTotalTime.Text = "";
			this.mCogRecordsDisplay.Size = new Size(255, 388);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Size = new Size(489, 388);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tpgSettings.Controls.Add(this.label2);
			this.tpgSettings.Controls.Add(this.label1);
			this.tpgSettings.Controls.Add(this.lblStandardDeviation);
			this.tpgSettings.Controls.Add(this.numStandardDeviation);
			this.tpgSettings.Controls.Add(this.lblContrast);
			this.tpgSettings.Controls.Add(this.numContrast);
			this.tpgSettings.Controls.Add(this.lblBrightness);
			this.tpgSettings.Controls.Add(this.numBrightness);
			this.tpgSettings.Controls.Add(this.ctlSearchRegion);
			this.tpgSettings.Size = new Size(481, 362);
			this.lblControlState.Location = new Point(9, 356);
			this.mainSplitContainer.Size = new Size(748, 388);
			this.tpgGraphics.Controls.Add(this.grpGraphicsInputs);
			this.tpgGraphics.Controls.Add(this.grpGraphicsDiagnostics);
			this.tpgGraphics.Location = new Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new Size(481, 362);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
			this.chkShowSearchRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowSearchRegion, true);
			this.chkShowSearchRegion.Location = new Point(22, 19);
			this.mPropertyProvider.SetMask(this.chkShowSearchRegion, 2);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchRegion, true);
			this.chkShowSearchRegion.Name = "chkShowSearchRegion";
			this.mPropertyProvider.SetPath(this.chkShowSearchRegion, "CurrentRecordEnable");
			this.chkShowSearchRegion.Size = new Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchRegion, CogSubjectInUseModeConstants.None);
			this.chkShowSearchRegion.TabIndex = 1;
			this.chkShowSearchRegion.Text = "~Show Region";
			this.chkShowSearchRegion.UseVisualStyleBackColor = true;
			this.cboSearchRegionMode.Location = new Point(0, 0);
			this.cboSearchRegionMode.Name = "cboSearchRegionMode";
			this.cboSearchRegionMode.Size = new Size(121, 21);
			this.cboSearchRegionMode.TabIndex = 0;
			this.ctlSearchRegion.AllowedShapes = ((CogRegionEditAllowedShapeConstants)255);
			this.ctlSearchRegion.Location = new Point(248, 22);
			this.ctlSearchRegion.Name = "ctlSearchRegion";
			this.ctlSearchRegion.Path = "Region";
			this.ctlSearchRegion.Size = new Size(230, 265);
			this.ctlSearchRegion.TabIndex = 5;
			this.lblBrightness.AutoSize = true;
			this.lblBrightness.Location = new Point(14, 25);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new Size(66, 13);
			this.lblBrightness.TabIndex = 7;
			this.lblBrightness.Text = "~Brightness:";
			this.mElectricProvider.SetElectric(this.numBrightness, true);
			this.numBrightness.Location = new Point(112, 22);
			this.numBrightness.Maximum = 100.0;
			this.numBrightness.Minimum = 0.0;
			this.numBrightness.Name = "numBrightness";
			this.mPropertyProvider.SetPath(this.numBrightness, "RunParams.Brightness");
			this.numBrightness.Size = new Size(78, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numBrightness, CogSubjectInUseModeConstants.None);
			this.numBrightness.TabIndex = 8;
			this.numBrightness.Value = 1.0;
			this.lblContrast.AutoSize = true;
			this.lblContrast.Location = new Point(14, 66);
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.Size = new Size(56, 13);
			this.lblContrast.TabIndex = 9;
			this.lblContrast.Text = "~Contrast:";
			this.mElectricProvider.SetElectric(this.numContrast, true);
			this.numContrast.Location = new Point(112, 63);
			this.numContrast.Maximum = 100.0;
			this.numContrast.Minimum = 0.0;
			this.numContrast.Name = "numContrast";
			this.mPropertyProvider.SetPath(this.numContrast, "RunParams.Contrast");
			this.numContrast.Size = new Size(78, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numContrast, CogSubjectInUseModeConstants.None);
			this.numContrast.TabIndex = 10;
			this.numContrast.Value = 1.0;
			this.lblStandardDeviation.AutoSize = true;
			this.lblStandardDeviation.Location = new Point(14, 105);
			this.lblStandardDeviation.Name = "lblStandardDeviation";
			this.lblStandardDeviation.Size = new Size(87, 13);
			this.lblStandardDeviation.TabIndex = 11;
			this.lblStandardDeviation.Text = "~Size of defects:";
			this.mElectricProvider.SetElectric(this.numStandardDeviation, true);
			this.numStandardDeviation.Location = new Point(112, 102);
			this.numStandardDeviation.Maximum = 10.0;
			this.numStandardDeviation.Minimum = 0.0;
			this.numStandardDeviation.Name = "numStandardDeviation";
			this.mPropertyProvider.SetPath(this.numStandardDeviation, "RunParams.Smoothness");
			this.numStandardDeviation.Size = new Size(78, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numStandardDeviation, CogSubjectInUseModeConstants.None);
			this.numStandardDeviation.TabIndex = 12;
			this.numStandardDeviation.Value = 1.0;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(196, 25);
			this.label1.Name = "label1";
			this.label1.Size = new Size(15, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "%";
			this.label2.Location = new Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 23);
			this.label2.TabIndex = 0;
			this.grpGraphicsDiagnostics.Controls.Add(this.chkDiagnosticShowAlignedRectangle);
			this.grpGraphicsDiagnostics.Controls.Add(this.chkDiagnosticShowInputImages);
			this.grpGraphicsDiagnostics.Location = new Point(9, 95);
			this.grpGraphicsDiagnostics.Name = "grpGraphicsDiagnostics";
			this.grpGraphicsDiagnostics.Size = new Size(444, 82);
			this.grpGraphicsDiagnostics.TabIndex = 6;
			this.grpGraphicsDiagnostics.TabStop = false;
			this.grpGraphicsDiagnostics.Text = "~Diagnostics";
			this.chkDiagnosticShowAlignedRectangle.AutoSize = true;
			this.chkDiagnosticShowAlignedRectangle.Location = new Point(22, 42);
			this.mPropertyProvider.SetMask(this.chkDiagnosticShowAlignedRectangle, 2);
			this.mPropertyProvider.SetMaskEnabled(this.chkDiagnosticShowAlignedRectangle, true);
			this.chkDiagnosticShowAlignedRectangle.Name = "chkDiagnosticShowAlignedRectangle";
			this.mPropertyProvider.SetPath(this.chkDiagnosticShowAlignedRectangle, "LastRunRecordDiagEnable");
			this.chkDiagnosticShowAlignedRectangle.Size = new Size(157, 17);
			this.chkDiagnosticShowAlignedRectangle.TabIndex = 3;
			this.chkDiagnosticShowAlignedRectangle.Text = "~Show Grid Aligned Region";
			this.chkDiagnosticShowAlignedRectangle.UseVisualStyleBackColor = true;
			this.mElectricProvider.SetElectric(this.chkDiagnosticShowAlignedRectangle, true);
			this.mElectricProvider.SetElectric(this.chkDiagnosticShowInputImages, true);
			this.chkDiagnosticShowInputImages.AutoSize = true;
			this.chkDiagnosticShowInputImages.Location = new Point(22, 19);
			this.mPropertyProvider.SetMask(this.chkDiagnosticShowInputImages, 1);
			this.mPropertyProvider.SetMaskEnabled(this.chkDiagnosticShowInputImages, true);
			this.chkDiagnosticShowInputImages.Name = "chkDiagnosticShowInputImages";
			this.mPropertyProvider.SetPath(this.chkDiagnosticShowInputImages, "LastRunRecordDiagEnable");
			this.chkDiagnosticShowInputImages.Size = new Size(124, 17);
			this.chkDiagnosticShowInputImages.TabIndex = 0;
			this.chkDiagnosticShowInputImages.Text = "~Show Input Images";
			this.chkDiagnosticShowInputImages.UseVisualStyleBackColor = true;
			this.grpGraphicsInputs.Controls.Add(this.chkShowSearchRegion);
			this.grpGraphicsInputs.Location = new Point(9, 16);
			this.grpGraphicsInputs.Name = "grpGraphicsInputs";
			this.grpGraphicsInputs.Size = new Size(444, 73);
			this.grpGraphicsInputs.TabIndex = 7;
			this.grpGraphicsInputs.TabStop = false;
			this.grpGraphicsInputs.Text = "~Inputs";
			base.Name = "CogSurfaceFXEditV2";
			base.Size = new Size(748, 433);
			((ISupportInitialize)this.sbpIcon).EndInit();
			((ISupportInitialize)this.sbpStatusCode).EndInit();
			((ISupportInitialize)this.sbpStatusMessage).EndInit();
			((ISupportInitialize)this.sbpProcessingTime).EndInit();
			((ISupportInitialize)this.sbpTotalTime).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgSettings.PerformLayout();
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.mainSplitContainer).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.tpgGraphics.ResumeLayout(false);
			this.grpGraphicsDiagnostics.ResumeLayout(false);
			this.grpGraphicsDiagnostics.PerformLayout();
			this.grpGraphicsInputs.ResumeLayout(false);
			this.grpGraphicsInputs.PerformLayout();
			((ISupportInitialize)this).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
