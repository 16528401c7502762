/*
 * Edits a PDF417 tool subject and shows its latest result. The constructor builds the designer
 * layout, stores the region-mode label table, registers the region sub-control and hooks a gate on
 * the subject's InputImage, blanks the result fields and localizes all text. When the base
 * supplies a subject, InitializeFromSubject points every gate and the region editor at it.
 * SubjectValuesChanged redraws the result fields only when the change carries the result flag.
 * Gates live in mGates, which subject changes and Dispose both walk.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using Cognex.VisionPro.TwoDSymbol;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Cognex.VisionPro.TwoDSymbol.Implementation.Resources;
using System.Windows.Forms;

namespace Cognex.VisionPro.TwoDSymbol
{
	/// <summary> This edit control is used for the CogPDF417Tool. </summary>
	[ToolboxBitmap(typeof(CogPDF417EditV2))]
	[ToolboxItem(true)]
	[Obsolete("Please use CogIDEditV2 instead.")]
	public class CogPDF417EditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Every gate made by CreateGate goes here; InitializeFromSubject retargets them and
		/// Dispose disposes them, so a gate built any other way gets neither.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>Constructor.</summary>
		public CogPDF417EditV2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These calls touch designer-created controls, so they must follow
			// InitializeComponent.
			this.InitializeCboRegionMode();
			this.InitializeCustToolRegion();
			// No subject exists yet, so Result is null and every result field comes out disabled
			// and empty.
			this.RefreshResults();
			this.LocalizeStrings();
		}

		/// <summary>Gets or sets the subject CogPDF417Tool.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogPDF417Tool Subject
		{
			// The explicit cast throws InvalidCastException if the base holds a subject of another
			// type; a null subject passes through as null.
			get { return (CogPDF417Tool)base.GetSubject(); }
			set { base.SetSubject(value); }
		}

		/// <summary> Initialize local control state based on the Subject built by the base. </summary>
		protected override void InitializeFromSubject()
		{
			// The base runs first, so the gates and region editor below are pointed at the subject
			// the base has just set up.
			base.InitializeFromSubject();

			// Gates were created against whatever subject existed at construction, usually none,
			// so each is retargeted here for its Changed events to follow the new subject.
			foreach (ICogGate gate in this.mGates)
				gate.Subject = this.Subject;

			this.custToolRegion.SetSubjectAndInitialize(this.Subject);

			// Shows the new subject's result, or blank disabled fields when it has none.
			this.RefreshResults();
		}

		/// <summary> Called when subject values have been changed. </summary>
		/// <param name="sender">The Subject that has changed.</param>
		/// <param name="e">The event arguments.</param>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// A bitmask test: changes that do not include SfResult return early and leave the
			// result fields as they are.
			if ((e.StateFlags & CogPDF417Tool.SfResult) == 0)
				return;

			this.RefreshResults();
		}

		private void RefreshResults()
		{
			// False when there is no result or the result did not decode, so the value fields
			// below stay empty in both cases.
			bool decoded = this.Result != null && this.Result.Decoded;

			lblDecodedResult.Enabled = this.Result != null;
			txtDecodedResult.Enabled = this.Result != null;
			// Three cases: no result gives an empty box, a decoded result gives the text for key
			// 1043, and a failed decode gives the text for key 1044.
			txtDecodedResult.Text = this.Result == null ? "" : this.LocalizeString(decoded ? "RkPDF417Edit1043" : "RkPDF417Edit1044");

			lblRows.Enabled = this.Result != null;
			txtRows.Enabled = this.Result != null;
			// Each pair is enabled whenever a result exists but filled only when it decoded, so a
			// failed decode shows enabled, empty boxes.
			txtRows.Text = (decoded ? this.Result.Rows.ToString() : "");

			lblColumns.Enabled = this.Result != null;
			txtColumns.Enabled = this.Result != null;
			txtColumns.Text = (decoded ? this.Result.Columns.ToString() : "");

			lblNumErrors.Enabled = this.Result != null;
			txtNumErrors.Enabled = this.Result != null;
			txtNumErrors.Text = (decoded ? this.Result.NumErrors.ToString() : "");

			lblUnusedErrorFraction.Enabled = this.Result != null;
			txtUnusedErrorFraction.Enabled = this.Result != null;
			txtUnusedErrorFraction.Text = (decoded ? this.Result.UnusedErrorFraction.ToString() : "");

			lblString.Enabled = this.Result != null;
			txtResultString.Enabled = this.Result != null;
			txtResultString.Text = (decoded ? this.Result.DecodedString : "");
		}

		/// <summary>Called when the user clicks on "Help" from within the VisionPro app. Default implementation launches a browsigator icon.  Override to specify alternative behavior.</summary>
		protected override void OnHelpClick()
		{
			// Passes the control name, a localized help title, the help file and the topic page
			// for PDF417.
			base.ShowBrowsigatorHelp("CogPDF417EditV2",
				CogLocalizer.GetString(typeof(Cog2DSymbolResourceKeys), "RkBrowsigatorCogPDF417EditV2"),
				"ControlReference.chm",
				"Cognex2DSymbol.PDF417.html");
		}

		private void InitializeCboRegionMode()
		{
			// Keys are region-mode constants and values their localized labels; only
			// PixelAlignedBoundingBox and Original are listed.
			Hashtable regionModeTable =
				new Hashtable
				{ 
					{ Cognex.VisionPro.CogRegionModeConstants.PixelAlignedBoundingBox, LocalizeString("RkPDF417Edit1048") },
                    { Cognex.VisionPro.CogRegionModeConstants.Original, LocalizeString("RkPDF417Edit1049") },
				};
			// The table is kept in the combo's Tag rather than added to its Items.
			this.cboRegionMode.Tag = regionModeTable;
		}

		private void InitializeCustToolRegion()
		{
			// The region editor is registered with the base, and a gate on the subject's
			// InputImage path keeps its displayed image in step whenever the subject's input image
			// changes.
			this.RegisterComponent(this.custToolRegion);
			// Since this custom sub-control is based on the ToolRegionEdit, we just set new input images when the subject changes.
			this.CreateGate("InputImage").Changed += this.custToolRegionSubject_InputImageChanged;
		}

		private void custToolRegionSubject_InputImageChanged(object sender, CogChangedEventArgs e)
		{
			AssertSafe();

			// Gets null when there is no subject, which clears the editor's image.
			this.custToolRegion.Image = this.InputImage;
		}

		/// <summary>
		/// Both accessors return null when no subject is set, so callers never dereference a null
		/// Subject.
		/// </summary>
		private CogImage8Grey InputImage { get { return this.Subject != null ? this.Subject.InputImage : null; } }
		private CogPDF417Result Result { get { return this.Subject != null ? this.Subject.Result : null; } }

		#region this control's gates

		/// <summary>
		/// The path names a subject property such as "InputImage"; the gate is bound to the current
		/// subject, possibly null, and kept in mGates for later retargeting and disposal.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			this.AssertSafe();
			ICogGate gate = new CogGate(this, this.Subject, path);
			this.mGates.Add(gate);
			return gate;
		}

		#endregion

		#region Localization methods

		private string LocalizeString(string key)
		{
			// Every key is looked up against Cog2DSymbolResourceKeys, so all keys used here must
			// exist in that resource set.
			return CogLocalizer.GetString(typeof(Cog2DSymbolResourceKeys), key);
		}

		/// <summary>
		/// Replaces the designer's "~" placeholder texts and sets tooltips; it runs once at
		/// construction, so text does not follow a later change of culture.
		/// </summary>
		private void LocalizeStrings()
		{
			this.grpDiagnostics.Text = this.LocalizeString("Rk1058");
			this.chkShowTransformedRegionImage.Text = this.LocalizeString("RkPDF417Edit1010");
			this.chkShowRegion.Text = this.LocalizeString("Rk1064");

			this.radShowInputImage.Text = this.LocalizeString("Rk1061");
			this.radShowInputImage1.Text = this.LocalizeString("Rk1062");
			this.radShowInputImage2.Text = this.LocalizeString("Rk1063");
			this.lblShowInputImage.Text = this.LocalizeString("Rk1067");
			this.chkTimeoutEnable.Text = LocalizeString("RkPDF417Edit1024");
			this.lblTimeoutUnits.Text = LocalizeString("RkPDF417Edit1026");
			this.lblRows.Text = this.LocalizeString("Rk1047");
			this.lblColumns.Text = this.LocalizeString("Rk1048");
			this.lblNumErrors.Text = LocalizeString("RkPDF417Edit1032");
			this.lblUnusedErrorFraction.Text = LocalizeString("RkPDF417Edit1034");
			this.lblRegionMode.Text = this.LocalizeString("RkPDF417Edit1037");
			this.lblDecodedResult.Text = LocalizeString("RkPDF417Edit1039");
			this.lblString.Text = LocalizeString("RkPDF417Edit1041");
			this.lblGraphicsTabWarning.Text = this.LocalizeString("RkPDF417Edit1203");
			this.grpRegion.Text = this.LocalizeString("RkPDF417Edit1100");
			this.grpRunParams.Text = this.LocalizeString("RkPDF417Edit1102");
			this.tpgSettings.Text = this.LocalizeString("RkPDF417Edit1004");
			this.tpgGraphics.Text = this.LocalizeString("Rk1038");
			this.tpgResults.Text = this.LocalizeString("Rk1109");

			// Several labels share a tooltip key with their text box, so hovering over either one
			// shows the same help.
			this.mToolTips.SetToolTip(this.lblShowInputImage, this.LocalizeString("RkPDF417Edit1021"));
			this.mToolTips.SetToolTip(this.txtDecodedResult, this.LocalizeString("RkPDF417Edit1022"));
			this.mToolTips.SetToolTip(this.txtResultString, this.LocalizeString("RkPDF417Edit1023"));
			this.mToolTips.SetToolTip(this.lblDecodedResult, this.LocalizeString("RkPDF417Edit1022"));
			this.mToolTips.SetToolTip(this.lblString, this.LocalizeString("RkPDF417Edit1023"));
			this.mToolTips.SetToolTip(this.chkShowTransformedRegionImage, this.LocalizeString("RkPDF417Edit1011"));
			this.mToolTips.SetToolTip(this.chkShowRegion, this.LocalizeString("RkPDF417Edit1013"));
			this.mToolTips.SetToolTip(this.radShowInputImage, this.LocalizeString("Rk1137"));
			this.mToolTips.SetToolTip(this.radShowInputImage1, this.LocalizeString("Rk1136"));
			this.mToolTips.SetToolTip(this.radShowInputImage2, this.LocalizeString("RkPDF417Edit1019"));
			this.mToolTips.SetToolTip(this.chkTimeoutEnable, this.LocalizeString("RkPDF417Edit1025"));
			this.mToolTips.SetToolTip(this.numTimeout, this.LocalizeString("RkPDF417Edit1027"));
			this.mToolTips.SetToolTip(this.lblTimeoutUnits, this.LocalizeString("RkPDF417Edit1027"));
			this.mToolTips.SetToolTip(this.lblRows, this.LocalizeString("RkPDF417Edit1029"));
			this.mToolTips.SetToolTip(this.txtRows, this.LocalizeString("RkPDF417Edit1029"));
			this.mToolTips.SetToolTip(this.lblColumns, this.LocalizeString("RkPDF417Edit1031"));
			this.mToolTips.SetToolTip(this.txtColumns, this.LocalizeString("RkPDF417Edit1031"));
			this.mToolTips.SetToolTip(this.lblNumErrors, this.LocalizeString("RkPDF417Edit1033"));
			this.mToolTips.SetToolTip(this.txtNumErrors, this.LocalizeString("RkPDF417Edit1033"));
			this.mToolTips.SetToolTip(this.lblUnusedErrorFraction, this.LocalizeString("RkPDF417Edit1035"));
			this.mToolTips.SetToolTip(this.txtUnusedErrorFraction, this.LocalizeString("RkPDF417Edit1035"));
			this.mToolTips.SetToolTip(this.lblRegionMode, this.LocalizeString("RkPDF417Edit1038"));
			this.mToolTips.SetToolTip(this.cboRegionMode, this.LocalizeString("RkPDF417Edit1038"));
		}

		#endregion

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			// Gates are only disposed when disposing is true; the cast to IDisposable throws if a
			// gate does not implement it, and the base is disposed last.
			if (disposing)
			{
				foreach(ICogGate gate in this.mGates)
					((IDisposable)gate).Dispose();
				
				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer-generated code

		private IContainer components;
		private Label lblString;
		private Label lblDecodedResult;
		private Label lblUnusedErrorFraction;
		private Label lblNumErrors;
		private Label lblColumns;
		private Label lblRows;
		private TextBox txtResultString;
		private TextBox txtDecodedResult;
		private TabPage tpgGraphics;
		private Label lblGraphicsTabWarning;
		private GroupBox grpDiagnostics;
		private Label lblShowInputImage;
		private RadioButton radShowInputImage2;
		private RadioButton radShowInputImage1;
		private RadioButton radShowInputImage;
		private CheckBox chkShowRegion;
		private CheckBox chkShowTransformedRegionImage;
		private TabPage tpgResults;
		private TextBox txtUnusedErrorFraction;
		private TextBox txtNumErrors;
		private TextBox txtColumns;
		private TextBox txtRows;
		private CogNumericUpDown numTimeout;
		private Label lblTimeoutUnits;
		private CheckBox chkTimeoutEnable;
		private GroupBox grpRunParams;
		private ComboBox cboRegionMode;
		private Label lblRegionMode;
		private GroupBox grpRegion;
		/// <summary>
		/// The designer sets its Path to "Region" and allows point, line, rectangle, affine
		/// rectangle, annulus, annulus section, polygon and chain shapes.
		/// </summary>
		private CogToolRegionEditV2 custToolRegion;

		/// <summary>
		/// Designer layout. The three input-image radio buttons share the LastRunRecordDiagEnable
		/// path through masks: "With Copy" sets 4 and clears 1, "Without Copy" sets 1 and clears 4,
		/// and "None" clears 5, which is both bits. The two check boxes toggle bits 8 and 16 of the
		/// same value. The region-mode combo binds to RunParams.RegionMode, the timeout box to
		/// RunParams.Timeout with a minimum of 0, and the check box to RunParams.TimeoutEnabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogPDF417EditV2));
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.lblGraphicsTabWarning = new System.Windows.Forms.Label();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.lblShowInputImage = new System.Windows.Forms.Label();
			this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage = new System.Windows.Forms.RadioButton();
			this.chkShowRegion = new System.Windows.Forms.CheckBox();
			this.chkShowTransformedRegionImage = new System.Windows.Forms.CheckBox();
			this.tpgResults = new System.Windows.Forms.TabPage();
			this.txtUnusedErrorFraction = new System.Windows.Forms.TextBox();
			this.txtNumErrors = new System.Windows.Forms.TextBox();
			this.txtColumns = new System.Windows.Forms.TextBox();
			this.txtRows = new System.Windows.Forms.TextBox();
			this.lblString = new System.Windows.Forms.Label();
			this.lblDecodedResult = new System.Windows.Forms.Label();
			this.lblUnusedErrorFraction = new System.Windows.Forms.Label();
			this.lblNumErrors = new System.Windows.Forms.Label();
			this.lblColumns = new System.Windows.Forms.Label();
			this.lblRows = new System.Windows.Forms.Label();
			this.txtResultString = new System.Windows.Forms.TextBox();
			this.txtDecodedResult = new System.Windows.Forms.TextBox();
			this.grpRegion = new System.Windows.Forms.GroupBox();
			this.custToolRegion = new Cognex.VisionPro.CogToolRegionEditV2();
			this.lblRegionMode = new System.Windows.Forms.Label();
			this.cboRegionMode = new System.Windows.Forms.ComboBox();
			this.grpRunParams = new System.Windows.Forms.GroupBox();
			this.lblTimeoutUnits = new System.Windows.Forms.Label();
			this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkTimeoutEnable = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.tpgResults.SuspendLayout();
			this.grpRegion.SuspendLayout();
			this.grpRunParams.SuspendLayout();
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
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResults);
			this.tabControl.Size = new System.Drawing.Size(489, 383);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.grpRunParams);
			this.tpgSettings.Controls.Add(this.grpRegion);
			this.tpgSettings.Size = new System.Drawing.Size(481, 357);
			this.tpgSettings.Text = "Settings / Region";
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 487);
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.lblGraphicsTabWarning);
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "Graphics";
			// 
			// lblGraphicsTabWarning
			// 
			this.lblGraphicsTabWarning.AutoSize = true;
			this.lblGraphicsTabWarning.Location = new System.Drawing.Point(16, 22);
			this.lblGraphicsTabWarning.Name = "lblGraphicsTabWarning";
			this.lblGraphicsTabWarning.Size = new System.Drawing.Size(277, 13);
			this.lblGraphicsTabWarning.TabIndex = 0;
			this.lblGraphicsTabWarning.Text = "~Some graphics may not appear depending on tool state.";
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
			this.grpDiagnostics.Controls.Add(this.radShowInputImage2);
			this.grpDiagnostics.Controls.Add(this.radShowInputImage1);
			this.grpDiagnostics.Controls.Add(this.radShowInputImage);
			this.grpDiagnostics.Controls.Add(this.chkShowRegion);
			this.grpDiagnostics.Controls.Add(this.chkShowTransformedRegionImage);
			this.grpDiagnostics.Location = new System.Drawing.Point(8, 50);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(478, 103);
			this.grpDiagnostics.TabIndex = 1;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImage
			// 
			this.lblShowInputImage.AutoSize = true;
			this.lblShowInputImage.Location = new System.Drawing.Point(7, 20);
			this.lblShowInputImage.Name = "lblShowInputImage";
			this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
			this.lblShowInputImage.TabIndex = 0;
			this.lblShowInputImage.Text = "~Show Input Image:";
			// 
			// radShowInputImage2
			// 
			this.radShowInputImage2.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, ((uint)(5u)));
			this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
			this.radShowInputImage2.Location = new System.Drawing.Point(387, 20);
			this.radShowInputImage2.Name = "radShowInputImage2";
			this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
			this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.radShowInputImage2.TabIndex = 0;
			this.radShowInputImage2.Text = "~None";
			this.radShowInputImage2.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage1
			// 
			this.radShowInputImage1.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, ((uint)(4u)));
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, ((uint)(1u)));
			this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
			this.radShowInputImage1.Location = new System.Drawing.Point(153, 20);
			this.radShowInputImage1.Name = "radShowInputImage1";
			this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
			this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.radShowInputImage1.TabIndex = 0;
			this.radShowInputImage1.Text = "~Without Copy";
			this.radShowInputImage1.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage
			// 
			this.radShowInputImage.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, ((uint)(1u)));
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, ((uint)(4u)));
			this.mElectricProvider.SetElectric(this.radShowInputImage, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
			this.radShowInputImage.Location = new System.Drawing.Point(280, 20);
			this.radShowInputImage.Name = "radShowInputImage";
			this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
			this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.radShowInputImage.TabIndex = 0;
			this.radShowInputImage.Text = "~With Copy";
			this.radShowInputImage.UseVisualStyleBackColor = true;
			// 
			// chkShowRegion
			// 
			this.chkShowRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowRegion, true);
			this.chkShowRegion.Location = new System.Drawing.Point(13, 48);
			this.mPropertyProvider.SetMask(this.chkShowRegion, ((uint)(8u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
			this.chkShowRegion.Name = "chkShowRegion";
			this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
			this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.chkShowRegion.TabIndex = 0;
			this.chkShowRegion.Text = "~Show Region";
			this.chkShowRegion.UseVisualStyleBackColor = true;
			// 
			// chkShowTransformedRegionImage
			// 
			this.chkShowTransformedRegionImage.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowTransformedRegionImage, true);
			this.chkShowTransformedRegionImage.Location = new System.Drawing.Point(13, 72);
			this.mPropertyProvider.SetMask(this.chkShowTransformedRegionImage, ((uint)(16u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowTransformedRegionImage, true);
			this.chkShowTransformedRegionImage.Name = "chkShowTransformedRegionImage";
			this.mPropertyProvider.SetPath(this.chkShowTransformedRegionImage, "LastRunRecordDiagEnable");
			this.chkShowTransformedRegionImage.Size = new System.Drawing.Size(191, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTransformedRegionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.chkShowTransformedRegionImage.TabIndex = 0;
			this.chkShowTransformedRegionImage.Text = "~Show Transformed Region Image";
			this.chkShowTransformedRegionImage.UseVisualStyleBackColor = true;
			// 
			// tpgResults
			// 
			this.tpgResults.Controls.Add(this.txtUnusedErrorFraction);
			this.tpgResults.Controls.Add(this.txtNumErrors);
			this.tpgResults.Controls.Add(this.txtColumns);
			this.tpgResults.Controls.Add(this.txtRows);
			this.tpgResults.Controls.Add(this.lblString);
			this.tpgResults.Controls.Add(this.lblDecodedResult);
			this.tpgResults.Controls.Add(this.lblUnusedErrorFraction);
			this.tpgResults.Controls.Add(this.lblNumErrors);
			this.tpgResults.Controls.Add(this.lblColumns);
			this.tpgResults.Controls.Add(this.lblRows);
			this.tpgResults.Controls.Add(this.txtResultString);
			this.tpgResults.Controls.Add(this.txtDecodedResult);
			this.tpgResults.Location = new System.Drawing.Point(4, 22);
			this.tpgResults.Name = "tpgResults";
			this.tpgResults.Size = new System.Drawing.Size(481, 458);
			this.tpgResults.TabIndex = 1;
			this.tpgResults.Text = "Results";
			// 
			// txtUnusedErrorFraction
			// 
			this.txtUnusedErrorFraction.Location = new System.Drawing.Point(378, 87);
			this.txtUnusedErrorFraction.Name = "txtUnusedErrorFraction";
			this.txtUnusedErrorFraction.ReadOnly = true;
			this.txtUnusedErrorFraction.Size = new System.Drawing.Size(90, 20);
			this.txtUnusedErrorFraction.TabIndex = 4;
			this.txtUnusedErrorFraction.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtNumErrors
			// 
			this.txtNumErrors.Location = new System.Drawing.Point(121, 87);
			this.txtNumErrors.Name = "txtNumErrors";
			this.txtNumErrors.ReadOnly = true;
			this.txtNumErrors.Size = new System.Drawing.Size(90, 20);
			this.txtNumErrors.TabIndex = 3;
			this.txtNumErrors.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtColumns
			// 
			this.txtColumns.Location = new System.Drawing.Point(121, 63);
			this.txtColumns.Name = "txtColumns";
			this.txtColumns.ReadOnly = true;
			this.txtColumns.Size = new System.Drawing.Size(90, 20);
			this.txtColumns.TabIndex = 2;
			this.txtColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtRows
			// 
			this.txtRows.Location = new System.Drawing.Point(121, 39);
			this.txtRows.Name = "txtRows";
			this.txtRows.ReadOnly = true;
			this.txtRows.Size = new System.Drawing.Size(90, 20);
			this.txtRows.TabIndex = 1;
			this.txtRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblString
			// 
			this.lblString.AutoSize = true;
			this.lblString.Location = new System.Drawing.Point(8, 138);
			this.lblString.Name = "lblString";
			this.lblString.Size = new System.Drawing.Size(44, 13);
			this.lblString.TabIndex = 0;
			this.lblString.Text = "~String:";
			// 
			// lblDecodedResult
			// 
			this.lblDecodedResult.AutoSize = true;
			this.lblDecodedResult.Location = new System.Drawing.Point(8, 18);
			this.lblDecodedResult.Name = "lblDecodedResult";
			this.lblDecodedResult.Size = new System.Drawing.Size(61, 13);
			this.lblDecodedResult.TabIndex = 0;
			this.lblDecodedResult.Text = "~Decoded:";
			// 
			// lblUnusedErrorFraction
			// 
			this.lblUnusedErrorFraction.AutoSize = true;
			this.lblUnusedErrorFraction.Location = new System.Drawing.Point(234, 90);
			this.lblUnusedErrorFraction.Name = "lblUnusedErrorFraction";
			this.lblUnusedErrorFraction.Size = new System.Drawing.Size(120, 13);
			this.lblUnusedErrorFraction.TabIndex = 0;
			this.lblUnusedErrorFraction.Text = "~Unused Error Fraction:";
			// 
			// lblNumErrors
			// 
			this.lblNumErrors.AutoSize = true;
			this.lblNumErrors.Location = new System.Drawing.Point(8, 90);
			this.lblNumErrors.Name = "lblNumErrors";
			this.lblNumErrors.Size = new System.Drawing.Size(69, 13);
			this.lblNumErrors.TabIndex = 0;
			this.lblNumErrors.Text = "~Num Errors:";
			// 
			// lblColumns
			// 
			this.lblColumns.AutoSize = true;
			this.lblColumns.Location = new System.Drawing.Point(8, 66);
			this.lblColumns.Name = "lblColumns";
			this.lblColumns.Size = new System.Drawing.Size(57, 13);
			this.lblColumns.TabIndex = 0;
			this.lblColumns.Text = "~Columns:";
			// 
			// lblRows
			// 
			this.lblRows.AutoSize = true;
			this.lblRows.Location = new System.Drawing.Point(8, 42);
			this.lblRows.Name = "lblRows";
			this.lblRows.Size = new System.Drawing.Size(44, 13);
			this.lblRows.TabIndex = 0;
			this.lblRows.Text = "~Rows:";
			// 
			// txtResultString
			// 
			this.txtResultString.BackColor = System.Drawing.Color.Silver;
			this.txtResultString.Location = new System.Drawing.Point(122, 138);
			this.txtResultString.Multiline = true;
			this.txtResultString.Name = "txtResultString";
			this.txtResultString.ReadOnly = true;
			this.txtResultString.Size = new System.Drawing.Size(346, 59);
			this.txtResultString.TabIndex = 0;
			// 
			// txtDecodedResult
			// 
			this.txtDecodedResult.BackColor = System.Drawing.Color.Silver;
			this.txtDecodedResult.Location = new System.Drawing.Point(121, 14);
			this.txtDecodedResult.Multiline = true;
			this.txtDecodedResult.Name = "txtDecodedResult";
			this.txtDecodedResult.ReadOnly = true;
			this.txtDecodedResult.Size = new System.Drawing.Size(91, 19);
			this.txtDecodedResult.TabIndex = 0;
			// 
			// grpRegion
			// 
			this.grpRegion.Controls.Add(this.custToolRegion);
			this.grpRegion.Controls.Add(this.lblRegionMode);
			this.grpRegion.Controls.Add(this.cboRegionMode);
			this.grpRegion.Location = new System.Drawing.Point(4, 5);
			this.grpRegion.Name = "grpRegion";
			this.grpRegion.Size = new System.Drawing.Size(235, 326);
			this.grpRegion.TabIndex = 1;
			this.grpRegion.TabStop = false;
			this.grpRegion.Text = "~Region";
			// 
			// custToolRegion
			// 
			this.custToolRegion.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)((((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Point | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Line) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RectangleAffine) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.AnnulusSection) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Chain)));
			this.custToolRegion.Location = new System.Drawing.Point(2, 52);
			this.custToolRegion.Name = "custToolRegion";
			this.custToolRegion.Path = "Region";
            this.custToolRegion.Size = new System.Drawing.Size(228, 272);
			this.custToolRegion.TabIndex = 1;
			// 
			// lblRegionMode
			// 
			this.lblRegionMode.Location = new System.Drawing.Point(7, 16);
			this.lblRegionMode.Name = "lblRegionMode";
			this.lblRegionMode.Size = new System.Drawing.Size(218, 14);
			this.lblRegionMode.TabIndex = 0;
			this.lblRegionMode.Text = "~Region Mode:";
			// 
			// cboRegionMode
			// 
			this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboRegionMode, true);
			this.cboRegionMode.FormattingEnabled = true;
			this.cboRegionMode.Location = new System.Drawing.Point(10, 30);
			this.cboRegionMode.Name = "cboRegionMode";
			this.mPropertyProvider.SetPath(this.cboRegionMode, "RunParams.RegionMode");
			this.cboRegionMode.Size = new System.Drawing.Size(218, 21);
			this.cboRegionMode.TabIndex = 0;
			// 
			// grpRunParams
			// 
			this.grpRunParams.Controls.Add(this.lblTimeoutUnits);
			this.grpRunParams.Controls.Add(this.numTimeout);
			this.grpRunParams.Controls.Add(this.chkTimeoutEnable);
			this.grpRunParams.Location = new System.Drawing.Point(241, 5);
			this.grpRunParams.Name = "grpRunParams";
			this.grpRunParams.Size = new System.Drawing.Size(237, 57);
			this.grpRunParams.TabIndex = 0;
			this.grpRunParams.TabStop = false;
			this.grpRunParams.Text = "~Run Parameters";
			// 
			// lblTimeoutUnits
			// 
			this.lblTimeoutUnits.AutoSize = true;
			this.lblTimeoutUnits.Location = new System.Drawing.Point(207, 24);
			this.lblTimeoutUnits.Name = "lblTimeoutUnits";
			this.lblTimeoutUnits.Size = new System.Drawing.Size(27, 13);
			this.lblTimeoutUnits.TabIndex = 0;
			this.lblTimeoutUnits.Text = "~ms";
			// 
			// numTimeout
			// 
			this.mElectricProvider.SetElectric(this.numTimeout, true);
			this.numTimeout.Location = new System.Drawing.Point(115, 24);
			this.numTimeout.Minimum = 0;
			this.numTimeout.Name = "numTimeout";
			this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
			this.numTimeout.Size = new System.Drawing.Size(92, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.numTimeout.TabIndex = 0;
			// 
			// chkTimeoutEnable
			// 
			this.chkTimeoutEnable.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkTimeoutEnable, true);
			this.chkTimeoutEnable.Location = new System.Drawing.Point(10, 24);
			this.chkTimeoutEnable.Name = "chkTimeoutEnable";
			this.mPropertyProvider.SetPath(this.chkTimeoutEnable, "RunParams.TimeoutEnabled");
			this.chkTimeoutEnable.Size = new System.Drawing.Size(74, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkTimeoutEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Unlocked);
			this.chkTimeoutEnable.TabIndex = 0;
			this.chkTimeoutEnable.Text = "~Timeout:";
			this.chkTimeoutEnable.UseVisualStyleBackColor = true;
			// 
			// CogPDF417EditV2
			// 
			this.Name = "CogPDF417EditV2";
			this.Size = new System.Drawing.Size(748, 428);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgGraphics.ResumeLayout(false);
			this.tpgGraphics.PerformLayout();
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.tpgResults.ResumeLayout(false);
			this.tpgResults.PerformLayout();
			this.grpRegion.ResumeLayout(false);
			this.grpRunParams.ResumeLayout(false);
			this.grpRunParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
