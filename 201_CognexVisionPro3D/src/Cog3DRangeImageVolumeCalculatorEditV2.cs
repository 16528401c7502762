/*
 * Hosts a Windows Forms editor for a Cog3DRangeImageVolumeCalculatorTool, with tabs for settings,
 * region, graphics and results. Most inputs are bound to the tool by property paths through
 * mPropertyProvider, such as "RunParams.PlaneSide" or "LastRunRecordDiagEnable". The constructor
 * builds the layout and creates a gate that watches the tool's input image. InitializeFromSubject
 * then points each gate and the region editor at the current tool. A results editor is registered
 * both on its own tab and, when opened, in a floating window; Dispose releases the gates before
 * the designer components.
 */
namespace Cognex.VisionPro3D
{
	using Cognex.VisionPro;
	using Cognex.VisionPro3D;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Implementation;
	using System.ComponentModel;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Cognex.VisionPro.Controls;
	/// <summary>
	///  A control for editing and running a Cog3DRangeImageVolumeCalculatorTool.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Cog3DRangeImageVolumeCalculatorEditV2), "Bitmaps.Cog3DRangeImageVolumeCalculatorEditV2.bmp")]
	public class Cog3DRangeImageVolumeCalculatorEditV2 : CogToolEditControlBaseV2
	{
		private IContainer components;
		private Label lastRunRecordDiagEnableCopyModeBitsCaption;
		/// <summary>
		/// Clears bits 1 and 2 of LastRunRecordDiagEnable (clear mask 3), so no input image is
		/// recorded.
		/// </summary>
		private RadioButton lastRunRecordDiagEnableUnsetImageBits;
		/// <summary>
		/// Sets bit 1 and clears bit 2, the opposite of the "with copy" button; for example, a
		/// value of 6 becomes 5.
		/// </summary>
		private RadioButton lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit;
		/// <summary>
		/// Sets bit 2 and clears bit 1, so only one of the two image bits is ever left on by these
		/// buttons.
		/// </summary>
		private RadioButton lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit;
		/// <summary>
		/// Toggles bit 4 of LastRunRecordDiagEnable; the diagnostic mask and used-pixel boxes use
		/// bits 8 and 16 of the same value.
		/// </summary>
		private CheckBox chkShowRegion;
		private GroupBox lastRunRecordDiagEnableGroup;
		/// <summary>
		/// Bound to RunParams.RegionMode; its Tag holds the display text table built in
		/// InitializeRegionModeControl.
		/// </summary>
		private ComboBox regionModeControl;
		private Label regionModeControlCaption;
		/// <summary>
		/// Bound to RunParams.MinimumHeightThreshold, with a minimum of 0 and steps of 0.1.
		/// </summary>
		private CogNumericUpDown numHeightThreshold;
		private Label lblHeightThreshold;
		private TabPage tpgRegion;
		private TabPage tpgGraphics;
		private TabPage tpgResults;
		private CogToolRegionEditV2 regionControl;
		private Cognex.VisionPro3D.VolumeTool.Implementation.Internal.Cog3DRangeImageVolumeCalculatorResultEditV2 custLocalResult;
		private Label lblPlaneSide;
		private ComboBox cboPlaneSide;
		private CheckBox chkShowDiagMask;
		private CheckBox chkShowUsedPixels;
		private GroupBox currentRecordEnableGroup;
		/// <summary>
		/// Toggles bit 4 of CurrentRecordEnable, a different property from the bit 4 used by
		/// chkShowRegion.
		/// </summary>
		private CheckBox chkShowInputImageMask;
		#region Private Member Variables
		/// <summary>
		/// Holds every gate made by CreateGate, so InitializeFromSubject can retarget them and
		/// Dispose can release them.
		/// </summary>
		readonly List<ICogGate> _gates = new();
		#endregion Private Member Variables
		#region Control Plumbing
		/// <summary>
		/// Constructor
		/// </summary>
		public Cog3DRangeImageVolumeCalculatorEditV2()
			: base(true)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Runs after InitializeComponent because these helpers use the controls it creates.
			InitializeRegionModeControl();
			InitializeRegionControl();
			InitializeResultsControl();

			// initialize string resources
			LocalizeStrings();
		}

		/// <summary>
		/// Gets or sets the Cog3DRangeImageVolumeCalculatorTool to associate with this control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cog3DRangeImageVolumeCalculatorTool Subject
		{
			get
			{
				return (Cog3DRangeImageVolumeCalculatorTool)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Runs when the tool changes; the gates were created with the tool present at
		/// construction, which may be null, so each one is re-pointed here.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			foreach (var gate in _gates)
				gate.Subject = Subject;

			regionControl.SetSubjectAndInitialize(Subject);
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
		}

		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();
		}
		#endregion Control Plumbing

		#region Implementation of FloatingResults language
		/// <summary>
		/// Create the control to be shown in a floating window when the user
		/// clicks on the "results" popup button.
		/// Override this to create the results control.
		/// </summary>
		protected override System.Windows.Forms.Control CreateFloatingResultsControl()
		{
			// Receives the current threading settings, so the floating editor behaves like this
			// control.
			var resultsControl =
				new Cognex.VisionPro3D.VolumeTool.Implementation.Internal.Cog3DRangeImageVolumeCalculatorResultEditV2
				(SubjectInUse, EnableDelegateQueuing);
			// register the control so its ExecuteDelegate property knows who to call
			// to make OK/cancel/apply/reset calls multithread safe
			RegisterComponent(resultsControl);
			return resultsControl;
		}

		/// <summary>
		/// Called when the results window is opened.
		/// </summary>
		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			// Uses the same "Result" path as the results tab editor registered in
			// InitializeResultsControl.
			RegisterSubcontrolPath((CogEditControlBaseV2)resultsControl, "Result");
			base.OnFloatingResultsOpened(resultsControl);
		}

		/// <summary>
		/// Called when the results window is closed.
		/// </summary>
		protected override void OnFloatingResultsClosed(Control resultsControl)
		{
			// unregister the resultsControl
			UnregisterComponent((ICogMultithreadedComponent)resultsControl);
			// Reverses the registration done in CreateFloatingResultsControl and
			// OnFloatingResultsOpened, so a closed window is no longer called.
			UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);
			base.OnFloatingResultsClosed(resultsControl);
		}
		#endregion Implementation of FloatingResults language

		#region Help stuff
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("Cog3DVolumeEditV2",
				CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), "RkBrowsigator3DVolume"), "ControlReference.chm", "Cognex3DVolume.3DVolume.html");
		}
		#endregion Help stuff

		#region Private utility functions
		/// <summary>
		/// Populates the region mode control with custom text that uses
		/// Cog3DRangeImageVolumeCalculatorTool-specific terminology.
		/// </summary>
		private void InitializeRegionModeControl()
		{
			// Gives text to only the two pixel-aligned region modes; other modes have no entry in
			// this table.
			Hashtable ht = new();
			ht[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("RkPixelAlignedBoundingBox");
			ht[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString("RkPixelAlignedBoundingBoxAdjustMask");
			regionModeControl.Tag = ht;
		}

		/// <summary>
		/// Initializes the Region control.
		/// </summary>
		private void InitializeRegionControl()
		{
			RegisterComponent(regionControl);
			// Watches the tool's InputImage so the region editor shows the image the region is
			// drawn on.
			CreateGate("InputImage").Changed += imageWatcher_Changed;
		}

		/// <summary>
		/// Updates the image displayed in the region control.
		/// </summary>
		private void imageWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();
			// Reads the image from the current tool rather than from the event, and clears the
			// display when no tool is attached.
			regionControl.Image = Subject is not null ? Subject.InputImage : null;
		}

		/// <summary>
		/// Initializes the Results control.
		/// </summary>
		private void InitializeResultsControl()
		{
			AssertSafe();
			// register the control so its ExecuteDelegate property knows who to call
			// to make OK/cancel/apply/reset calls multithread safe
			RegisterComponent(custLocalResult);
			// Lets the results editor on its tab follow the tool's Result property.
			RegisterSubcontrolPath(custLocalResult, "Result");
		}
		#endregion Private utility functions

		#region Private utility functions
		/// <summary>
		/// Wrapper used to localize a single string.
		/// </summary>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
		}

		/// <summary>
		/// Initializes strings in the UI with strings from resources
		/// </summary>
		private void LocalizeStrings()
		{
			// Replaces the placeholder texts (marked with "~") set at design time with localized
			// strings.
			tpgSettings.Text = LocalizeString("RkSettings");
			tpgRegion.Text = LocalizeString("RkRegion");
			tpgGraphics.Text = LocalizeString("RkGraphics");
			tpgResults.Text = LocalizeString("RkResult");

			lastRunRecordDiagEnableGroup.Text = LocalizeString("RkDiagnostics");
			chkShowRegion.Text = LocalizeString("RkShowRegion");
			lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = LocalizeString("RkWithCopy");
			lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = LocalizeString("RkWithoutCopy");
			lastRunRecordDiagEnableUnsetImageBits.Text = LocalizeString("RkNone");
			lastRunRecordDiagEnableCopyModeBitsCaption.Text = LocalizeString("RkShowInputImage");
			regionModeControlCaption.Text = LocalizeString("RkRegionMode");

			// Tip texts are wrapped at a width of 100 before they are shown.
			mToolTips.SetToolTip(chkShowRegion, CogHandy.WrapText(LocalizeString("RkTipShowRegion"), 100));
			mToolTips.SetToolTip(lastRunRecordDiagEnableCopyModeBitsCaption, CogHandy.WrapText(LocalizeString("RkTipShowInputImage"), 100));
			mToolTips.SetToolTip(lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, CogHandy.WrapText(LocalizeString("RkTipWithCopy"), 100));
			mToolTips.SetToolTip(lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, CogHandy.WrapText(LocalizeString("RkTipWithoutCopy"), 100));
			mToolTips.SetToolTip(lastRunRecordDiagEnableUnsetImageBits, CogHandy.WrapText(LocalizeString("RkTipNone"), 100));
			// The label and its combo box get the same tip, so hovering over either one shows it.
			mToolTips.SetToolTip(regionModeControlCaption, CogHandy.WrapText(LocalizeString("RkTipRegionMode"), 100));
			mToolTips.SetToolTip(regionModeControl, CogHandy.WrapText(LocalizeString("RkTipRegionMode"), 100));

			lblHeightThreshold.Text = LocalizeString("RkHeightThreshold");
			mToolTips.SetToolTip(lblHeightThreshold, CogHandy.WrapText(LocalizeString("RkHeightThresholdTip"), 100));
			mToolTips.SetToolTip(numHeightThreshold, CogHandy.WrapText(LocalizeString("RkHeightThresholdTip"), 100));

			lblPlaneSide.Text = LocalizeString("RkPlaneSide");
			mToolTips.SetToolTip(lblPlaneSide, CogHandy.WrapText(LocalizeString("RkPlaneSideTip"), 100));
			mToolTips.SetToolTip(cboPlaneSide, CogHandy.WrapText(LocalizeString("RkPlaneSideTip"), 100));

			chkShowDiagMask.Text = LocalizeString("RkShowDiagMask");
			mToolTips.SetToolTip(chkShowDiagMask, CogHandy.WrapText(LocalizeString("RkShowDiagMaskTip"), 100));
			chkShowInputImageMask.Text = LocalizeString("RkShowMask");
			mToolTips.SetToolTip(chkShowInputImageMask, CogHandy.WrapText(LocalizeString("RkShowMaskTip"), 100));

			currentRecordEnableGroup.Text = LocalizeString("RkInputs");
			chkShowUsedPixels.Text = LocalizeString("RkShowUsedPixels");
			mToolTips.SetToolTip(chkShowUsedPixels, CogHandy.WrapText(LocalizeString("RkShowUsedPixelsTip"), 100));
		}

		/// <summary>
		/// Creates a gate on the current tool for the given property path and keeps it in _gates.
		/// Creating a gate outside the constructor also needs a later InitializeFromSubject call to
		/// track tool changes.
		/// </summary>
		ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate gate = new CogGate(this, Subject, path);
			_gates.Add(gate);
			return gate;
		}

		/// <summary>
		/// Returns null instead of throwing when no tool is attached.
		/// </summary>
		Cog3DRangeImageVolumeCalculator RunParams
		{
			get
			{
				if (Subject is null)
					return null;
				return Subject.RunParams;
			}
		}
		#endregion Private utility functions

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Gates are released only on an explicit Dispose, before the designer components
				// and before the base class cleans up.
				foreach (ICogGate gate in _gates)
				{
					gate.Dispose();
				}
				if (components is not null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DRangeImageVolumeCalculatorEditV2));
			this.tpgRegion = new System.Windows.Forms.TabPage();
			this.lblPlaneSide = new System.Windows.Forms.Label();
			this.cboPlaneSide = new System.Windows.Forms.ComboBox();
			this.regionControl = new Cognex.VisionPro.CogToolRegionEditV2();
			this.regionModeControlCaption = new System.Windows.Forms.Label();
			this.regionModeControl = new System.Windows.Forms.ComboBox();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.lastRunRecordDiagEnableGroup = new System.Windows.Forms.GroupBox();
			this.chkShowUsedPixels = new System.Windows.Forms.CheckBox();
			this.chkShowDiagMask = new System.Windows.Forms.CheckBox();
			this.lastRunRecordDiagEnableCopyModeBitsCaption = new System.Windows.Forms.Label();
			this.lastRunRecordDiagEnableUnsetImageBits = new System.Windows.Forms.RadioButton();
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit = new System.Windows.Forms.RadioButton();
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit = new System.Windows.Forms.RadioButton();
			this.chkShowRegion = new System.Windows.Forms.CheckBox();
			this.tpgResults = new System.Windows.Forms.TabPage();
			this.lblHeightThreshold = new System.Windows.Forms.Label();
			this.numHeightThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.currentRecordEnableGroup = new System.Windows.Forms.GroupBox();
			this.chkShowInputImageMask = new System.Windows.Forms.CheckBox();
			this.custLocalResult = new Cognex.VisionPro3D.VolumeTool.Implementation.Internal.Cog3DRangeImageVolumeCalculatorResultEditV2();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.tpgRegion.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.lastRunRecordDiagEnableGroup.SuspendLayout();
			this.tpgResults.SuspendLayout();
			this.currentRecordEnableGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 409);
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
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.Enabled = true;
			// 
			// mCogRecordsDisplay
			// 
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 375);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgRegion);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResults);
			this.tabControl.Size = new System.Drawing.Size(489, 380);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.lblHeightThreshold);
			this.tpgSettings.Controls.Add(this.numHeightThreshold);
			this.tpgSettings.Size = new System.Drawing.Size(481, 354);
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 487);
			// 
			// tpgRegion
			// 
			this.tpgRegion.Controls.Add(this.lblPlaneSide);
			this.tpgRegion.Controls.Add(this.cboPlaneSide);
			this.tpgRegion.Controls.Add(this.regionControl);
			this.tpgRegion.Controls.Add(this.regionModeControlCaption);
			this.tpgRegion.Controls.Add(this.regionModeControl);
			this.tpgRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgRegion.Name = "tpgRegion";
			this.tpgRegion.Size = new System.Drawing.Size(481, 354);
			this.tpgRegion.TabIndex = 1;
			this.tpgRegion.Text = "Region";
			// 
			// lblPlaneSide
			// 
			this.lblPlaneSide.Location = new System.Drawing.Point(259, 7);
			this.lblPlaneSide.Name = "lblPlaneSide";
			this.lblPlaneSide.Size = new System.Drawing.Size(188, 15);
			this.lblPlaneSide.TabIndex = 3;
			this.lblPlaneSide.Text = "~Plane Side:";
			// 
			// cboPlaneSide
			// 
			this.cboPlaneSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboPlaneSide, true);
			this.cboPlaneSide.FormattingEnabled = true;
			this.cboPlaneSide.Location = new System.Drawing.Point(262, 25);
			this.cboPlaneSide.Name = "cboPlaneSide";
			this.mPropertyProvider.SetPath(this.cboPlaneSide, "RunParams.PlaneSide");
			this.cboPlaneSide.Size = new System.Drawing.Size(204, 21);
			this.cboPlaneSide.TabIndex = 2;
			// 
			// regionControl
			// 
			this.regionControl.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Any;
			this.regionControl.Location = new System.Drawing.Point(3, 57);
			this.regionControl.Name = "regionControl";
			this.regionControl.Path = "Region";
			this.regionControl.Size = new System.Drawing.Size(230, 278);
			this.regionControl.TabIndex = 1;
			// 
			// regionModeControlCaption
			// 
			this.regionModeControlCaption.Location = new System.Drawing.Point(9, 7);
			this.regionModeControlCaption.Name = "regionModeControlCaption";
			this.regionModeControlCaption.Size = new System.Drawing.Size(224, 15);
			this.regionModeControlCaption.TabIndex = 0;
			this.regionModeControlCaption.Text = "~Region Mode:";
			// 
			// regionModeControl
			// 
			this.regionModeControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.regionModeControl, true);
			this.regionModeControl.FormattingEnabled = true;
			this.regionModeControl.Location = new System.Drawing.Point(12, 25);
			this.regionModeControl.Name = "regionModeControl";
			this.mPropertyProvider.SetPath(this.regionModeControl, "RunParams.RegionMode");
			this.regionModeControl.Size = new System.Drawing.Size(225, 21);
			this.regionModeControl.TabIndex = 0;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.currentRecordEnableGroup);
			this.tpgGraphics.Controls.Add(this.lastRunRecordDiagEnableGroup);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 354);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "Graphics";
			// 
			// lastRunRecordDiagEnableGroup
			// 
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowUsedPixels);
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowDiagMask);
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableCopyModeBitsCaption);
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableUnsetImageBits);
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit);
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit);
			this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkShowRegion);
			this.lastRunRecordDiagEnableGroup.Location = new System.Drawing.Point(3, 65);
			this.lastRunRecordDiagEnableGroup.Name = "lastRunRecordDiagEnableGroup";
			this.lastRunRecordDiagEnableGroup.Size = new System.Drawing.Size(467, 126);
			this.lastRunRecordDiagEnableGroup.TabIndex = 1;
			this.lastRunRecordDiagEnableGroup.TabStop = false;
			this.lastRunRecordDiagEnableGroup.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// chkShowUsedPixels
			// 
			this.chkShowUsedPixels.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowUsedPixels, true);
			this.chkShowUsedPixels.Location = new System.Drawing.Point(13, 92);
			this.mPropertyProvider.SetMask(this.chkShowUsedPixels, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowUsedPixels, true);
			this.chkShowUsedPixels.Name = "chkShowUsedPixels";
			this.mPropertyProvider.SetPath(this.chkShowUsedPixels, "LastRunRecordDiagEnable");
			this.chkShowUsedPixels.Size = new System.Drawing.Size(192, 17);
			this.chkShowUsedPixels.TabIndex = 2;
			this.chkShowUsedPixels.Text = "~Show Volume Pixels (Used Pixels)";
			this.chkShowUsedPixels.UseVisualStyleBackColor = true;
			// 
			// chkShowDiagMask
			// 
			this.chkShowDiagMask.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowDiagMask, true);
			this.chkShowDiagMask.Location = new System.Drawing.Point(13, 69);
			this.mPropertyProvider.SetMask(this.chkShowDiagMask, 8);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagMask, true);
			this.chkShowDiagMask.Name = "chkShowDiagMask";
			this.mPropertyProvider.SetPath(this.chkShowDiagMask, "LastRunRecordDiagEnable");
			this.chkShowDiagMask.Size = new System.Drawing.Size(201, 17);
			this.chkShowDiagMask.TabIndex = 1;
			this.chkShowDiagMask.Text = "~Show Diagnostic Input Image Mask";
			this.chkShowDiagMask.UseVisualStyleBackColor = true;
			// 
			// lastRunRecordDiagEnableCopyModeBitsCaption
			// 
			this.lastRunRecordDiagEnableCopyModeBitsCaption.AutoSize = true;
			this.lastRunRecordDiagEnableCopyModeBitsCaption.Location = new System.Drawing.Point(7, 19);
			this.lastRunRecordDiagEnableCopyModeBitsCaption.Name = "lastRunRecordDiagEnableCopyModeBitsCaption";
			this.lastRunRecordDiagEnableCopyModeBitsCaption.Size = new System.Drawing.Size(103, 13);
			this.lastRunRecordDiagEnableCopyModeBitsCaption.TabIndex = 0;
			this.lastRunRecordDiagEnableCopyModeBitsCaption.Text = "~Show Input Image:";
			// 
			// lastRunRecordDiagEnableUnsetImageBits
			// 
			this.lastRunRecordDiagEnableUnsetImageBits.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.lastRunRecordDiagEnableUnsetImageBits, 3);
			this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableUnsetImageBits, true);
			this.mElectricProvider.SetElectricIconHidden(this.lastRunRecordDiagEnableUnsetImageBits, true);
			this.lastRunRecordDiagEnableUnsetImageBits.Location = new System.Drawing.Point(387, 19);
			this.lastRunRecordDiagEnableUnsetImageBits.Name = "lastRunRecordDiagEnableUnsetImageBits";
			this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableUnsetImageBits, "LastRunRecordDiagEnable");
			this.lastRunRecordDiagEnableUnsetImageBits.Size = new System.Drawing.Size(58, 17);
			this.lastRunRecordDiagEnableUnsetImageBits.TabIndex = 0;
			this.lastRunRecordDiagEnableUnsetImageBits.Text = "~None";
			this.lastRunRecordDiagEnableUnsetImageBits.UseVisualStyleBackColor = true;
			// 
			// lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit
			// 
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 1);
			this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, true);
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Location = new System.Drawing.Point(153, 19);
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Name = "lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit";
			this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, "LastRunRecordDiagEnable");
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Size = new System.Drawing.Size(96, 17);
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.TabIndex = 0;
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = "~Without Copy";
			this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.UseVisualStyleBackColor = true;
			// 
			// lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit
			// 
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 2);
			this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
			this.mElectricProvider.SetElectricIconHidden(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Location = new System.Drawing.Point(280, 19);
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Name = "lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit";
			this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, "LastRunRecordDiagEnable");
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Size = new System.Drawing.Size(81, 17);
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.TabIndex = 0;
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = "~With Copy";
			this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.UseVisualStyleBackColor = true;
			// 
			// chkShowRegion
			// 
			this.chkShowRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowRegion, true);
			this.chkShowRegion.Location = new System.Drawing.Point(13, 46);
			this.mPropertyProvider.SetMask(this.chkShowRegion, 4);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
			this.chkShowRegion.Name = "chkShowRegion";
			this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
			this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
			this.chkShowRegion.TabIndex = 0;
			this.chkShowRegion.Text = "~Show Region";
			this.chkShowRegion.UseVisualStyleBackColor = true;
			// 
			// tpgResults
			// 
			this.tpgResults.Controls.Add(this.custLocalResult);
			this.tpgResults.Location = new System.Drawing.Point(4, 22);
			this.tpgResults.Name = "tpgResults";
			this.tpgResults.Size = new System.Drawing.Size(481, 354);
			this.tpgResults.TabIndex = 1;
			this.tpgResults.Text = "Results";
			// 
			// lblHeightThreshold
			// 
			this.lblHeightThreshold.AutoSize = true;
			this.lblHeightThreshold.Location = new System.Drawing.Point(26, 31);
			this.lblHeightThreshold.Name = "lblHeightThreshold";
			this.lblHeightThreshold.Size = new System.Drawing.Size(98, 13);
			this.lblHeightThreshold.TabIndex = 0;
			this.lblHeightThreshold.Text = "~Height Threshold:";
			// 
			// numHeightThreshold
			// 
			this.mElectricProvider.SetElectric(this.numHeightThreshold, true);
			this.numHeightThreshold.Increment = 0.1D;
			this.numHeightThreshold.Location = new System.Drawing.Point(188, 29);
			this.numHeightThreshold.Minimum = 0D;
			this.numHeightThreshold.Name = "numHeightThreshold";
			this.mPropertyProvider.SetPath(this.numHeightThreshold, "RunParams.MinimumHeightThreshold");
			this.numHeightThreshold.Size = new System.Drawing.Size(91, 20);
			this.numHeightThreshold.TabIndex = 0;
			this.numHeightThreshold.Value = 1D;
			// 
			// currentRecordEnableGroup
			// 
			this.currentRecordEnableGroup.Controls.Add(this.chkShowInputImageMask);
			this.currentRecordEnableGroup.Location = new System.Drawing.Point(3, 9);
			this.currentRecordEnableGroup.Name = "currentRecordEnableGroup";
			this.currentRecordEnableGroup.Size = new System.Drawing.Size(467, 50);
			this.currentRecordEnableGroup.TabIndex = 2;
			this.currentRecordEnableGroup.TabStop = false;
			this.currentRecordEnableGroup.Text = "~Inputs";
			// 
			// chkShowInputImageMask
			// 
			this.chkShowInputImageMask.AutoSize = true;
			this.chkShowInputImageMask.Location = new System.Drawing.Point(12, 24);
			this.mPropertyProvider.SetMask(this.chkShowInputImageMask, 4);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowInputImageMask, true);
			this.chkShowInputImageMask.Name = "chkShowInputImageMask";
			this.mPropertyProvider.SetPath(this.chkShowInputImageMask, "CurrentRecordEnable");
			this.chkShowInputImageMask.Size = new System.Drawing.Size(148, 17);
			this.chkShowInputImageMask.TabIndex = 0;
			this.chkShowInputImageMask.Text = "~Show Input Image Mask";
			this.chkShowInputImageMask.UseVisualStyleBackColor = true;
			// 
			// custLocalResult
			// 
			this.custLocalResult.Location = new System.Drawing.Point(8, 13);
			this.custLocalResult.Name = "custLocalResult";
			this.custLocalResult.Size = new System.Drawing.Size(462, 323);
			this.custLocalResult.TabIndex = 0;
			// 
			// Cog3DRangeImageVolumeCalculatorEditV2
			// 
			this.Name = "Cog3DRangeImageVolumeCalculatorEditV2";
			this.Size = new System.Drawing.Size(748, 426);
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
			this.lastRunRecordDiagEnableGroup.ResumeLayout(false);
			this.lastRunRecordDiagEnableGroup.PerformLayout();
			this.tpgResults.ResumeLayout(false);
			this.currentRecordEnableGroup.ResumeLayout(false);
			this.currentRecordEnableGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
