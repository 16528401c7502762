/*
 * Hosts the editing UI for a CogOCRMaxTool: the designer builds the tab pages, and the constructor
 * registers the segmenter, tune, font, fielding, result and region sub-editors with the base
 * editor so they follow the subject. The constructor also creates gates, which watch property
 * paths on the tool; their Changed events refresh control enablement, the region editor's image
 * and the tuned/trained status label. Each gate is created before any subject exists and is kept
 * in _gates, so InitializeFromSubject must point every gate at the new subject. Selector bindings
 * tie the results graphics, the local result editor and any floating result window to one shared
 * selection. Dispose releases the gates and bindings that this class created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OCRMax;
using Cognex.VisionPro.OCRMax.Controls.Resources;
using Cognex.VisionPro.OCRMax.Implementation.Internal;

namespace Cognex.VisionPro.OCRMax
{
	//===========================================================================================
	/// <summary>
	/// Interactive control for <see cref="T:Cognex.VisionPro.OCRMax.CogOCRMaxTool"/>.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogOCRMaxEditV2))]
	public class CogOCRMaxEditV2 : CogToolEditControlBaseV2
	{
		// Variables to hold the result selector bindings
		private CogSelectorBinding mLocalResultSelectorBinding;
		/// <summary>
		/// Non-null only while a floating results window is open: OnFloatingResultsOpened creates
		/// it, and OnFloatingResultsClosed or Dispose disposes it and clears it.
		/// </summary>
		private CogSelectorBinding mFloatingResultSelectorBinding;

        /// <summary>
        /// The Tune toolbar button.
        /// </summary>
        protected ToolBarButton tbbTune;

		#region Designer Variables
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to bit 1 of LastRunRecordEnable through the property provider's mask.
		/// </summary>
		private CheckBox chkResults;
		private GroupBox lastRunRecordEnableGroup;
		private Label lastRunRecordDiagEnableCopyModeBitsCaption;
		/// <summary>
		/// The three input-image radio buttons edit bits 1 and 2 of LastRunRecordDiagEnable: "None"
		/// clears mask 3 (both bits), "Without Copy" sets 1 and clears 2, and "With Copy" sets 2
		/// and clears 1, so at most one of the two bits stays set.
		/// </summary>
		private RadioButton lastRunRecordDiagEnableUnsetImageBits;
		private RadioButton lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit;
		private RadioButton lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit;
		/// <summary>
		/// Bound to bit 4 of LastRunRecordDiagEnable.
		/// </summary>
		private CheckBox lastRunRecordDiagEnableRegionBit;
		private GroupBox lastRunRecordDiagEnableGroup;
		/// <summary>
		/// The main-line and line-image checkboxes use bits 8, 16, 32, 64 and 128 of
		/// LastRunRecordDiagEnable.
		/// </summary>
		private CheckBox chkMainLine;
		private CheckBox chkRectifiedLineImage;
		private CheckBox chkNormalizedRectifiedLineImage;
		private TabPage tpgRegion;
		private TabPage tpgGraphics;
		private TabPage tpgResults;
		private TabPage tpgRunParams;
		private TabPage tpgFont;
		private Label lblConfidenceThreshold;
		private CogNumericUpDown nudConfidnceThreshold;
		private Label lblAccpetThreshold;
		private CogNumericUpDown nudAcceptThreshold;
		private TextBox txtSwapCharSet;
		private Label lblSwapCharSet;
		private Label lblUnknownCharacterMarker;
		private TextBox txtUnknownCharacterMarker;
		private TextBox txtSwapCharSetDelimeter;
		private Label lblSwapCharSetDelimeter;
		private Label lblXScaleFilterHigh;
		private Label lblXScaleFilterLow;
		private CheckBox chkUseXScaleFilter;
		private CogNumericUpDown nudXScaleFilterHigh;
		private CogNumericUpDown nudXScaleFilterLow;
		private CheckBox chkKeepProcessedImage;
		private CheckBox chkReportSkippedTrainCharacterIndices;
		private Label lblYScaleFilterHigh;
		private Label lblYScaleFilterLow;
		private CheckBox chkUseYScaleFilter;
		private CogNumericUpDown nudYScaleFilterHigh;
		private CogNumericUpDown nudYScaleFilterLow;
		private Label lblms;
		private CogNumericUpDown nudTimeout;
		private CheckBox chkTimeoutEnabled;
		private OpenFileDialog importFontDialog;
		private Label lblYScaleFilter;
		private Label lblXScaleFilter;
		private CheckBox chkNormalizedRectifiedBinarizedLineImage;
		private SaveFileDialog exportFileDialog;
		/// <summary>
		/// Holds two images, index 0 keyed "expand.png" and index 1 keyed "collapse.png";
		/// btnRunParamsTabAdvanced_Click reads the button's current index to decide which way to
		/// toggle.
		/// </summary>
		private ImageList mImageList;
		private Button btnRunParamsTabAdvanced;
		private CheckBox checkBox2;
		private CogNumericUpDown cogNumericUpDown1;
		private Label label1;
		private Label label2;
		private ComboBox comboBox1;
		private CogNumericUpDown cogNumericUpDown2;
		private Label label3;
		private Label label4;
		private ComboBox comboBox2;
		private TabPage tpgFielding;
		private CogToolRegionEditV2 regionControl;
		private CogOCRMaxFieldingEditV2 fieldingControl;
		private CogOCRMaxResultEditV2 localResultControl;
		private CheckBox chkFieldingEnabled;
		private CogOCRMaxFontTabEditV2 fontTabEdit;
		private TabPage tpgSegment;
		private CogOCRMaxSegmenterParamsEditV2 segmenterEdit;
		private CogOCRMaxTuneTabEditV2 tuneTabEdit;
		private Label lblClassifierAlgorithm;
		private ComboBox cmbClassifierAlgorithm;
		/// <summary>
		/// The numbered fragment and character diagnostics, steps 1 through 6, map to bits 256,
		/// 512, 1024, 2048, 4096 and 8192 of LastRunRecordDiagEnable.
		/// </summary>
		private CheckBox chkRejectedCharacters;
		private CheckBox chkFinalFragments;
		private CheckBox chkMainLineExpanded;
		private CheckBox chkRejectedFragments;
		private CheckBox chkInitialCharacters;
		private CheckBox chkFinalCharacters;
		private CheckBox chkInitialFragments;
		private ToolStrip spacerToolStrip;
		#endregion
		/// <summary>
		/// Every gate made by CreateGate goes here so that InitializeFromSubject can rebind it and
		/// Dispose can dispose it; a gate created some other way would miss both.
		/// </summary>
		private readonly List<ICogGate> _gates = new List<ICogGate>();


		#region Constructors
		/// <summary>
		///  Construct the default CogOCRMaxEditV2
		/// </summary>
		public CogOCRMaxEditV2() : base(true)
		{
			// Required designer support.
			this.InitializeComponent();
			// These calls use fields that InitializeComponent creates, so they must come after it;
			// each registers a sub-editor with the base or creates gates while Subject is still
			// unset.
			this.InitializeSegmenterOrTuneParamsTab();
			this.InitializeFontOrTuneTab();
			this.InitializeRunParamsTab();
			this.InitializeFieldingControl();
			this.InitializeResultsControl();
			this.InitializeRegionControl();
			// One gate watches three paths, so a change to the font count, the trained flag or the
			// tuned flag rebuilds the status label.
			ICogGate fontGate = CreateGate("Classifier.Font.Count", "Classifier.Trained", "TuneData.Tuned");
			fontGate.Changed += this.fontGate_Changed;
			// Runs last and replaces the "~" placeholder texts that the designer assigned with
			// localized strings.
			LocalizeStrings();
		}
		#endregion
		/// <summary>
		/// Override the property to hide it from the property browser, and to make it nicely-typed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogOCRMaxTool Subject
		{
			// An explicit cast: null passes through as null, but a subject of any other type
			// throws InvalidCastException.
			get { return (CogOCRMaxTool)this.GetSubject(); }
			set { this.SetSubject(value); }
		}
		#region CogToolEditControlBase Overrides
		/// <summary>
		/// This function is called from CogToolEditControl after the tool has accepted the subject
		/// </summary>
		protected override void InitializeFromSubject()
		{
			// The base runs first; the gates, region editor, font tab and tune tab are then
			// pointed at the same tool.
			base.InitializeFromSubject();
			foreach (ICogGate gate in _gates)
			{
				// The gates were created in the constructor with no subject, so this reassignment
				// is what connects them to the tool's properties.
				gate.Subject = Subject;
			}
			regionControl.SetSubjectAndInitialize(Subject);
			fontTabEdit.Subject = Subject;
			tuneTabEdit.Subject = Subject;
		}

		/// <summary>
		/// This function is called if one of the Subject's values is updated.  It sets the
		/// direction adornment of the region when the corresponding state flag changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			// Acts only when state bit 64 is set in the change; for a set bit with a non-null
			// Region, the region's X direction adornment becomes a solid arrow.
			if ((e.StateFlags & 64L) != 0)
			{
				if (this.Subject.Region != null)
				{
					var region = this.Subject.Region;
					if (region != null) 
						region.XDirectionAdornment = CogRectangleAffineDirectionAdornmentConstants.SolidArrow;
				}
			}
		}

		/// <summary>
		/// This function is called when a change has occured to the subject's SubjectInUse flag.
		/// Enable or disable controls based on the whether it is in use or not.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();  // allows prop provider to handle subject in use
		}

		/// <summary>
		/// Creates an instance of the floating results control and registers it as a multithreaded component.
		/// </summary>
		/// <returns>The new floating results control.</returns>
		protected override Control CreateFloatingResultsControl()
		{
			// The new control takes the base's current SubjectInUse and delegate-queuing settings
			// when it is constructed.
			CogOCRMaxResultEditV2 resultEdit = new CogOCRMaxResultEditV2(base.SubjectInUse, base.EnableDelegateQueuing);

			// Register the floating results control so that running can be done when multithreading
			// is allowed.
			base.RegisterComponent(resultEdit);

			return resultEdit;
		}

		/// <summary>
		/// When the floating results state changes, registers or unregisters the subcontrol path and
		/// handles result selector binding.
		/// </summary>
		/// <param name="resultsControl ">The floating results control when open, otherwise null.</param>
		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			// Uses the same "LineResult" subcontrol path as localResultControl, so both editors
			// show the same result object.
			base.RegisterSubcontrolPath(resultsControl, "LineResult");

			// Bind the display control with the local edit control
			mFloatingResultSelectorBinding = new CogSelectorBinding(localResultControl,
				(CogOCRMaxResultEditV2)resultsControl);

			base.OnFloatingResultsOpened(resultsControl);
		}

		/// <summary>
		/// Undoes the open steps: it unregisters the component registered in
		/// CreateFloatingResultsControl and the path registered in OnFloatingResultsOpened, then
		/// disposes the binding. This relies on OnFloatingResultsOpened having created that binding
		/// first.
		/// </summary>
		protected override void OnFloatingResultsClosed(Control resultsControl)
		{
			base.UnregisterComponent(resultsControl);

			base.UnregisterSubcontrolPath(resultsControl);

			mFloatingResultSelectorBinding.Dispose(false, true);
			mFloatingResultSelectorBinding = null;

			base.OnFloatingResultsClosed(resultsControl);
		}

        /// <summary>
        /// Handle the base tool's help.
        /// </summary>
        protected override void OnHelpClick()
        {
            base.ShowBrowsigatorHelp("CogOCRMaxEditV2",
                CogLocalizer.GetString(typeof(CogResourceKeys), "RkBrowsigatorOCRMax"),
                "ControlReference.chm",
                "CognexOCRMax.OCRMax.html");
        }

		private void InitializeRegionControl()
		{
			base.RegisterComponent(regionControl);
			// Whenever the tool's InputImage changes, the region editor's background image is
			// refreshed to match it.
			ICogGate imageGate = CreateGate("InputImage");
			imageGate.Changed += this.imageWatcher_Changed; 
		}

		private void InitializeFieldingControl()
		{
			base.RegisterComponent(fieldingControl);
			// The "Fielding" path scopes the fielding editor to that sub-object of the tool.
			base.RegisterSubcontrolPath(fieldingControl, "Fielding");
			// Toggling FieldingEnabled on the tool enables or disables the whole fielding editor.
			ICogGate gate = CreateGate("FieldingEnabled");
			gate.Changed += this.fieldingEnablementGate_Changed;
		}

		private void InitializeFontOrTuneTab()
		{
			base.RegisterComponent(tuneTabEdit);
			base.RegisterComponent(fontTabEdit);
		}

		private void InitializeSegmenterOrTuneParamsTab()
		{
			base.RegisterComponent(this.segmenterEdit);  
			base.RegisterSubcontrolPath(this.segmenterEdit, "Segmenter");  
		}

		private void InitializeRunParamsTab()
		{
			// One gate over three paths; a change to any of them recomputes all five
			// force-disabled states together.
			ICogGate gate = CreateGate("ClassifierRunParams.UseXScaleFilter", "ClassifierRunParams.UseYScaleFilter", "TimeoutEnabled");
			gate.Changed += this.runParamsEnablementGate_Changed;
		}

		private void InitializeResultsControl()
		{
			AssertSafe();
			// Register controls so that running can be done when multithreading is allowed.
			base.RegisterComponent(localResultControl);
			// Registration lets runs proceed when multithreading is allowed; the path scopes the
			// editor to the tool's LineResult.
			base.RegisterSubcontrolPath(localResultControl, "LineResult");

			// Bind the display.
			mLocalResultSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.Result"), localResultControl);
		}

		private void imageWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();
			// When there is no subject, this clears the region editor's image instead of leaving
			// the previous tool's image.
			regionControl.Image = Subject != null ? Subject.InputImage : null;
		}

		private void runParamsEnablementGate_Changed(object sender, CogChangedEventArgs e)
		{
		  RefreshRunParamsTabEnablement();
		}

		private void fieldingEnablementGate_Changed(object sender, CogChangedEventArgs e)
		{
		  RefreshFieldingTabEnablement();
		}

		private void fontGate_Changed(object sender, CogChangedEventArgs e)
		{
			RefereshControlStateLabel();
		}
		#endregion

		#region Updating Tabs Enablement
		private void RefreshRunParamsTabEnablement()
		{
			// On a missing subject or missing run params, it returns early and leaves the previous
			// disabled states in place.
			if((Subject == null) || (Subject.ClassifierRunParams == null))
				return;
			// The two X scale spinners depend only on UseXScaleFilter, the two Y spinners only on
			// UseYScaleFilter, and the timeout spinner only on TimeoutEnabled. For example,
			// UseXScaleFilter false with UseYScaleFilter true disables both X spinners and leaves
			// both Y spinners editable.
			this.mPropertyProvider.SetForceDisabled(this.nudXScaleFilterHigh, !Subject.ClassifierRunParams.UseXScaleFilter);
			this.mPropertyProvider.SetForceDisabled(this.nudXScaleFilterLow, !Subject.ClassifierRunParams.UseXScaleFilter);
			this.mPropertyProvider.SetForceDisabled(this.nudYScaleFilterHigh, !Subject.ClassifierRunParams.UseYScaleFilter);
			this.mPropertyProvider.SetForceDisabled(this.nudYScaleFilterLow, !Subject.ClassifierRunParams.UseYScaleFilter);
			this.mPropertyProvider.SetForceDisabled(this.nudTimeout, !Subject.TimeoutEnabled);
		}

		private void RefreshFieldingTabEnablement()
		{
			if((Subject == null) || (Subject.Fielding == null))
				return;
			// The editor's Enabled state mirrors FieldingEnabled; a null Fielding skips the update
			// entirely.
			this.fieldingControl.Enabled = Subject.FieldingEnabled;
		}

		/// <summary>
		/// Builds the status text from two independent parts, tuned and trained, each defaulting to
		/// its "un" form when any link in its null chain is missing.
		/// </summary>
		private void RefereshControlStateLabel()
		{
			string tuned = LocalizeString("RkUntunedText");
			if((Subject != null) && (Subject.TuneData != null) && (Subject.TuneData.Tuned))
			{
				tuned = LocalizeString("RkTunedText");
			}

			string trained = LocalizeString("RkUntrainedText");
			if((Subject != null) && (Subject.Classifier != null) && (Subject.Classifier.Trained))
			{
				trained = LocalizeString("RkTrainedText");
			}

			string trainingStatus = "";
			// Three cases: with no subject, the no-subject text alone is shown. With a null or
			// empty font (Count 0), the text is the tuned state plus the no-characters text.
			// Otherwise it is tuned plus trained; a tuned tool whose font has 3 characters but is
			// untrained gives the localized "Tuned, Untrained".
			if(Subject == null)
			{
				trainingStatus = LocalizeString("RkNoSubject");
			}
			else if((Subject.Classifier == null) || (Subject.Classifier.Font == null) || (Subject.Classifier.Font.Count == 0))
			{
				trainingStatus = tuned + ", " + LocalizeString("RkNoCharsInFont");
			}
			else
			{
				trainingStatus = tuned + ", " + trained;
			}

			// A trailing space is appended after whichever case was chosen.
			this.lblControlState.Text = trainingStatus + " ";
		}
		#endregion

		private void btnRunParamsTabAdvanced_Click(object sender, EventArgs e)
		{
			// Index 0 (expand image) means the advanced controls are currently hidden: a click
			// swaps the image to 1 and shows them. Index 1 swaps back to 0 and hides them.
			bool showAdvanced = btnRunParamsTabAdvanced.ImageIndex == 0;
			if (showAdvanced)
				btnRunParamsTabAdvanced.ImageIndex = 1;
			else
				btnRunParamsTabAdvanced.ImageIndex = 0;

			foreach (Control control in tpgRunParams.Controls)
			{
				// The "as" cast yields null for a missing or non-string Tag, and those controls
				// are left unchanged; only the exact tag "advanced" is toggled.
				string tag = control.Tag as string;
				if ((tag != null) && (tag == "advanced"))
				{
					control.Visible = showAdvanced;
				}
			}
		}

		#region Gate Helpers
		/// <summary>
		/// The gate gets whatever Subject is current, which is null when called from the
		/// constructor; InitializeFromSubject corrects this later.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			this.AssertSafe();
			ICogGate gate = new CogGate(this, Subject, path);
			_gates.Add(gate);
			return gate;
		}

		private static string LocalizeString(string key)
		{
			// Looks every key up in the CogResourceKeys resource table.
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}
		#endregion
		/// <summary>
		/// Replaces the designer's "~" placeholder captions and sets tooltips, each tooltip text
		/// wrapped by CogHandy.WrapText at a width of 100.
		/// </summary>
		private void LocalizeStrings()
		{
			lastRunRecordDiagEnableGroup.Text = LocalizeString("RkDiagnostics");                                                                                   
			lastRunRecordDiagEnableRegionBit.Text = LocalizeString("RkShowRegion");                                                                                
			lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = LocalizeString("RkWithCopy");
			lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = LocalizeString("RkWithoutCopy");            
			lastRunRecordDiagEnableUnsetImageBits.Text = LocalizeString("RkNone");                                                       
			lastRunRecordDiagEnableCopyModeBitsCaption.Text = LocalizeString("RkShowInputImage");                              
			lastRunRecordEnableGroup.Text = LocalizeString("RkResults");
			this.mToolTips.SetToolTip(this.lastRunRecordEnableGroup,
				CogHandy.WrapText(LocalizeString("RkTipResults"), 100));
			this.mToolTips.SetToolTip(this.lastRunRecordDiagEnableGroup,
				CogHandy.WrapText(LocalizeString("RkTipDiagnostics"), 100));
            this.mToolTips.SetToolTip(this.lastRunRecordDiagEnableRegionBit,
                CogHandy.WrapText(LocalizeString("RkTipShowRegion"), 100));
            this.mToolTips.SetToolTip(this.lastRunRecordDiagEnableCopyModeBitsCaption,
                CogHandy.WrapText(LocalizeString("RkTipShowInputImage"), 100));
            this.mToolTips.SetToolTip(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit,
                CogHandy.WrapText(LocalizeString("RkTipWithCopy"), 100));
            this.mToolTips.SetToolTip(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit,
                CogHandy.WrapText(LocalizeString("RkTipWithoutCopy"), 100));
            this.mToolTips.SetToolTip(this.lastRunRecordDiagEnableUnsetImageBits,
                CogHandy.WrapText(LocalizeString("RkTipNone"), 100));
			chkInitialFragments.Text = LocalizeString("RkchkInitialFragments");    
			chkRejectedFragments.Text = LocalizeString("RkchkRejectedFragments");
			chkFinalFragments.Text = LocalizeString("RkchkFinalFragments");       
			chkInitialCharacters.Text = LocalizeString("RkchkInitialCharacters");   
			chkRejectedCharacters.Text = LocalizeString("RkchkRejectedCharacters");  
			chkFinalCharacters.Text = LocalizeString("RkchkFinalCharacters");       
			chkMainLine.Text = LocalizeString("RkchkMainLine");     
			chkMainLineExpanded.Text = LocalizeString("RkchkMainLineExpanded");  
			lblYScaleFilter.Text = LocalizeString("RklblYScaleFilterText");
			lblXScaleFilter.Text = LocalizeString("RklblXScaleFilterText");
			this.lblms.Text = LocalizeString("RklblmsText");
			this.chkTimeoutEnabled.Text = LocalizeString("RkchkTimeoutEnabledText");
			this.chkKeepProcessedImage.Text = LocalizeString("RkchkKeepProcessedImageText");
			this.chkReportSkippedTrainCharacterIndices.Text = LocalizeString("RkchkReportSkippedTrainCharacterIndicesText");
			this.lblYScaleFilterHigh.Text = LocalizeString("RklblYScaleFilterHighText");
			this.lblYScaleFilterLow.Text = LocalizeString("RklblYScaleFilterLowText");
			this.lblXScaleFilterHigh.Text = LocalizeString("RklblXScaleFilterHighText");
			this.lblXScaleFilterLow.Text = LocalizeString("RklblXScaleFilterLowText");
			this.lblSwapCharSetDelimeter.Text = LocalizeString("RklblSwapCharSetDelimeterText");
			this.lblSwapCharSet.Text = LocalizeString("RklblSwapCharSetText");
			this.lblUnknownCharacterMarker.Text = LocalizeString("RklblUnknownCharacterMarkerText");
			this.txtUnknownCharacterMarker.Text = LocalizeString("RktxtUnknownCharacterMarkerText");
			this.lblConfidenceThreshold.Text = LocalizeString("RklblConfidenceThresholdText");
			this.lblAccpetThreshold.Text = LocalizeString("RklblAccpetThresholdText");
			this.lblClassifierAlgorithm.Text = LocalizeString("RklblClassifierAlgorithmText"); 
			this.mToolTips.SetToolTip(this.nudTimeout,
				CogHandy.WrapText(LocalizeString("RknudTimeoutTip"), 100));
			this.mToolTips.SetToolTip(this.chkTimeoutEnabled,
				CogHandy.WrapText(LocalizeString("RkchkTimeoutEnabledTip"), 100));
			this.mToolTips.SetToolTip(this.chkKeepProcessedImage,
				CogHandy.WrapText(LocalizeString("RkchkKeepProcessedImageTip"), 100));
			this.mToolTips.SetToolTip(this.chkReportSkippedTrainCharacterIndices,
				CogHandy.WrapText(LocalizeString("RkchkReportSkippedTrainCharacterIndicesTip"), 100));
			this.mToolTips.SetToolTip(this.lblYScaleFilterHigh,
				CogHandy.WrapText(LocalizeString("RklblYScaleFilterHighTip"), 100));
			this.mToolTips.SetToolTip(this.lblYScaleFilterLow,
				CogHandy.WrapText(LocalizeString("RklblYScaleFilterLowTip"), 100));
			this.mToolTips.SetToolTip(this.chkUseYScaleFilter,
				CogHandy.WrapText(LocalizeString("RkchkUseYScaleFilterTip"), 100));
			this.mToolTips.SetToolTip(this.nudYScaleFilterHigh,
				CogHandy.WrapText(LocalizeString("RknudYScaleFilterHighTip"), 100));
			this.mToolTips.SetToolTip(this.nudYScaleFilterLow,
				CogHandy.WrapText(LocalizeString("RknudYScaleFilterLowTip"), 100));
			this.mToolTips.SetToolTip(this.lblXScaleFilterHigh,
				CogHandy.WrapText(LocalizeString("RklblXScaleFilterHighTip"), 100));
			this.mToolTips.SetToolTip(this.lblXScaleFilterLow,
				CogHandy.WrapText(LocalizeString("RklblXScaleFilterLowTip"), 100));
			this.mToolTips.SetToolTip(this.chkUseXScaleFilter,
				CogHandy.WrapText(LocalizeString("RkchkUseXScaleFilterTip"), 100));
			this.mToolTips.SetToolTip(this.nudXScaleFilterHigh,
				CogHandy.WrapText(LocalizeString("RknudXScaleFilterHighTip"), 100));
			this.mToolTips.SetToolTip(this.nudXScaleFilterLow,
				CogHandy.WrapText(LocalizeString("RknudXScaleFilterLowTip"), 100));
			this.mToolTips.SetToolTip(this.txtSwapCharSet,
				CogHandy.WrapText(LocalizeString("RktxtSwapCharSetTip"), 100));
			this.mToolTips.SetToolTip(this.lblSwapCharSet,
				CogHandy.WrapText(LocalizeString("RklblSwapCharSetTip"), 100));
			this.mToolTips.SetToolTip(this.lblUnknownCharacterMarker,
				CogHandy.WrapText(LocalizeString("RklblUnknownCharacterMarkerTip"), 100));
			this.mToolTips.SetToolTip(this.txtUnknownCharacterMarker,
				CogHandy.WrapText(LocalizeString("RktxtUnknownCharacterMarkerTip"), 100));
			this.mToolTips.SetToolTip(this.lblConfidenceThreshold,
				CogHandy.WrapText(LocalizeString("RklblConfidenceThresholdTip"), 100));
			this.mToolTips.SetToolTip(this.nudAcceptThreshold,
				CogHandy.WrapText(LocalizeString("RknudAcceptThresholdTip"), 100));
			// The classifier-algorithm combo box and its label share one tooltip key.
			this.mToolTips.SetToolTip(this.cmbClassifierAlgorithm,
				CogHandy.WrapText(LocalizeString("RkcmbClassifierAlgorithmTip"), 100));
			this.mToolTips.SetToolTip(this.lblClassifierAlgorithm,
				CogHandy.WrapText(LocalizeString("RkcmbClassifierAlgorithmTip"), 100));
			this.mToolTips.SetToolTip(this.btnRunParamsTabAdvanced,
				CogHandy.WrapText(LocalizeString("RkbtnRunParamsTabAdvancedTip"), 100));
			// tpgSettings is a base-class tab; here it is captioned as the Tune tab because
			// InitializeComponent places tuneTabEdit on it.
			this.tpgSettings.Text = LocalizeString("RkTune");
			this.tpgSegment.Text =LocalizeString("RkSegment");
			this.tpgFont.Text = LocalizeString("RkFontTraining"); ;
			this.tpgRunParams.Text = LocalizeString("RkRunParams"); ;
			this.tpgRegion.Text = LocalizeString("RkRegion"); ;
			this.tpgFielding.Text = LocalizeString("RkFielding");
			this.tpgGraphics.Text = LocalizeString("RkGraphics");
			this.tpgResults.Text = LocalizeString("RkResults");
			this.chkNormalizedRectifiedLineImage.Text = LocalizeString("RkchkNormalizedRectifiedLineImage");
			this.chkNormalizedRectifiedBinarizedLineImage.Text = LocalizeString("RkchkNormalizedRectifiedBinarizedLineImage");
			this.chkRectifiedLineImage.Text = LocalizeString("RkchkRectifiedLineImage");
			this.chkResults.Text = LocalizeString("RkchkResults");
			this.chkFieldingEnabled.Text = LocalizeString("RkFieldString");
			// This tooltip is set without WrapText, unlike the others.
			this.mToolTips.SetToolTip(this.chkFieldingEnabled, LocalizeString("RkchkFieldString"));
	   }

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup happens only when disposing is true: gates first, then both selector
			// bindings, then designer components; the base is disposed in both cases.
			if (disposing)
			{
				// Dispose all the gates we created.
				foreach (ICogGate gate in _gates)
				{
					gate.Dispose();
				}

				if (this.mFloatingResultSelectorBinding != null)
				{
					// The floating binding can still be alive here if the control is disposed
					// while its floating results window is open.
					this.mFloatingResultSelectorBinding.Dispose(true, true);
					this.mFloatingResultSelectorBinding = null;
				}

				if (this.mLocalResultSelectorBinding != null)
				{
					this.mLocalResultSelectorBinding.Dispose(true, true);
					this.mLocalResultSelectorBinding = null;
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogOCRMaxEditV2));
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.regionControl = new Cognex.VisionPro.CogToolRegionEditV2();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.lastRunRecordEnableGroup = new System.Windows.Forms.GroupBox();
            this.chkResults = new System.Windows.Forms.CheckBox();
            this.lastRunRecordDiagEnableGroup = new System.Windows.Forms.GroupBox();
            this.chkInitialFragments = new System.Windows.Forms.CheckBox();
            this.chkFinalCharacters = new System.Windows.Forms.CheckBox();
            this.chkInitialCharacters = new System.Windows.Forms.CheckBox();
            this.chkRejectedFragments = new System.Windows.Forms.CheckBox();
            this.chkRejectedCharacters = new System.Windows.Forms.CheckBox();
            this.chkFinalFragments = new System.Windows.Forms.CheckBox();
            this.chkMainLineExpanded = new System.Windows.Forms.CheckBox();
            this.chkMainLine = new System.Windows.Forms.CheckBox();
            this.chkNormalizedRectifiedBinarizedLineImage = new System.Windows.Forms.CheckBox();
            this.chkNormalizedRectifiedLineImage = new System.Windows.Forms.CheckBox();
            this.chkRectifiedLineImage = new System.Windows.Forms.CheckBox();
            this.lastRunRecordDiagEnableCopyModeBitsCaption = new System.Windows.Forms.Label();
            this.lastRunRecordDiagEnableUnsetImageBits = new System.Windows.Forms.RadioButton();
            this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit = new System.Windows.Forms.RadioButton();
            this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit = new System.Windows.Forms.RadioButton();
            this.lastRunRecordDiagEnableRegionBit = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.localResultControl = new Cognex.VisionPro.OCRMax.Implementation.Internal.CogOCRMaxResultEditV2();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.lblClassifierAlgorithm = new System.Windows.Forms.Label();
            this.cmbClassifierAlgorithm = new System.Windows.Forms.ComboBox();
            this.btnRunParamsTabAdvanced = new System.Windows.Forms.Button();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.lblYScaleFilter = new System.Windows.Forms.Label();
            this.lblXScaleFilter = new System.Windows.Forms.Label();
            this.lblms = new System.Windows.Forms.Label();
            this.nudTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
            this.chkKeepProcessedImage = new System.Windows.Forms.CheckBox();
            this.chkReportSkippedTrainCharacterIndices = new System.Windows.Forms.CheckBox();
            this.lblYScaleFilterHigh = new System.Windows.Forms.Label();
            this.lblYScaleFilterLow = new System.Windows.Forms.Label();
            this.chkUseYScaleFilter = new System.Windows.Forms.CheckBox();
            this.nudYScaleFilterHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.nudYScaleFilterLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblXScaleFilterHigh = new System.Windows.Forms.Label();
            this.lblXScaleFilterLow = new System.Windows.Forms.Label();
            this.chkUseXScaleFilter = new System.Windows.Forms.CheckBox();
            this.nudXScaleFilterHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.nudXScaleFilterLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.txtSwapCharSetDelimeter = new System.Windows.Forms.TextBox();
            this.lblSwapCharSetDelimeter = new System.Windows.Forms.Label();
            this.txtSwapCharSet = new System.Windows.Forms.TextBox();
            this.lblSwapCharSet = new System.Windows.Forms.Label();
            this.lblUnknownCharacterMarker = new System.Windows.Forms.Label();
            this.txtUnknownCharacterMarker = new System.Windows.Forms.TextBox();
            this.lblConfidenceThreshold = new System.Windows.Forms.Label();
            this.nudConfidnceThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblAccpetThreshold = new System.Windows.Forms.Label();
            this.nudAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tpgFont = new System.Windows.Forms.TabPage();
            this.fontTabEdit = new Cognex.VisionPro.OCRMax.Implementation.Internal.CogOCRMaxFontTabEditV2();
            this.importFontDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.cogNumericUpDown1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cogNumericUpDown2 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.tpgFielding = new System.Windows.Forms.TabPage();
            this.chkFieldingEnabled = new System.Windows.Forms.CheckBox();
            this.fieldingControl = new Cognex.VisionPro.OCRMax.Implementation.Internal.CogOCRMaxFieldingEditV2();
            this.tpgSegment = new System.Windows.Forms.TabPage();
            this.segmenterEdit = new Cognex.VisionPro.OCRMax.Implementation.Internal.CogOCRMaxSegmenterParamsEditV2();
            this.tuneTabEdit = new Cognex.VisionPro.OCRMax.Implementation.Internal.CogOCRMaxTuneTabEditV2();
            this.spacerToolStrip = new System.Windows.Forms.ToolStrip();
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
            this.tpgRegion.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.lastRunRecordEnableGroup.SuspendLayout();
            this.lastRunRecordDiagEnableGroup.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.tpgFont.SuspendLayout();
            this.tpgFielding.SuspendLayout();
            this.tpgSegment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 442);
            this.sbrStatus.Size = new System.Drawing.Size(750, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(750, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 503;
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
            this.imlButtons.Images.SetKeyName(11, "tune.bmp");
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(257, 414);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgSegment);
            this.tabControl.Controls.Add(this.tpgFont);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgFielding);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 389);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgFielding, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgFont, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSegment, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.tuneTabEdit);
            this.mElectricProvider.SetElectric(this.tpgSettings, true);
            this.mElectricProvider.SetElectricIconHidden(this.tpgSettings, true);
            this.tpgSettings.Size = new System.Drawing.Size(481, 363);
            this.tpgSettings.Text = "~Tune";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.spacerToolStrip);
            this.mainSplitContainer.Size = new System.Drawing.Size(750, 414);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this.regionControl);
            this.tpgRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgRegion.TabIndex = 1;
            this.tpgRegion.Text = "~Region";
            // 
            // regionControl
            // 
            this.regionControl.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.None | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RectangleAffine;
            this.regionControl.Location = new System.Drawing.Point(3, 3);
            this.regionControl.Name = "regionControl";
            this.regionControl.Path = "Region";
            this.regionControl.Size = new System.Drawing.Size(230, 278);
            this.regionControl.TabIndex = 1;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.lastRunRecordEnableGroup);
            this.tpgGraphics.Controls.Add(this.lastRunRecordDiagEnableGroup);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // lastRunRecordEnableGroup
            // 
            this.lastRunRecordEnableGroup.Controls.Add(this.chkResults);
            this.lastRunRecordEnableGroup.Location = new System.Drawing.Point(8, 14);
            this.lastRunRecordEnableGroup.Name = "lastRunRecordEnableGroup";
            this.lastRunRecordEnableGroup.Size = new System.Drawing.Size(467, 51);
            this.lastRunRecordEnableGroup.TabIndex = 0;
            this.lastRunRecordEnableGroup.TabStop = false;
            this.lastRunRecordEnableGroup.Text = "~Results";
            // 
            // chkResults
            // 
            this.chkResults.AutoSize = true;
            this.chkResults.Location = new System.Drawing.Point(12, 19);
            this.mPropertyProvider.SetMask(this.chkResults, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkResults, true);
            this.chkResults.Name = "chkResults";
            this.mPropertyProvider.SetPath(this.chkResults, "LastRunRecordEnable");
            this.chkResults.Size = new System.Drawing.Size(138, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkResults, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkResults.TabIndex = 0;
            this.chkResults.Text = "~Show Result Graphics";
            this.chkResults.UseVisualStyleBackColor = true;
            // 
            // lastRunRecordDiagEnableGroup
            // 
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkInitialFragments);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkFinalCharacters);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkInitialCharacters);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkRejectedFragments);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkRejectedCharacters);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkFinalFragments);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkMainLineExpanded);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkMainLine);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkNormalizedRectifiedBinarizedLineImage);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkNormalizedRectifiedLineImage);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.chkRectifiedLineImage);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableCopyModeBitsCaption);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableUnsetImageBits);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit);
            this.lastRunRecordDiagEnableGroup.Controls.Add(this.lastRunRecordDiagEnableRegionBit);
            this.lastRunRecordDiagEnableGroup.Location = new System.Drawing.Point(8, 71);
            this.lastRunRecordDiagEnableGroup.Name = "lastRunRecordDiagEnableGroup";
            this.lastRunRecordDiagEnableGroup.Size = new System.Drawing.Size(467, 266);
            this.lastRunRecordDiagEnableGroup.TabIndex = 1;
            this.lastRunRecordDiagEnableGroup.TabStop = false;
            this.lastRunRecordDiagEnableGroup.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // chkInitialFragments
            // 
            this.chkInitialFragments.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkInitialFragments, true);
            this.chkInitialFragments.Location = new System.Drawing.Point(12, 126);
            this.mPropertyProvider.SetMask(this.chkInitialFragments, 256);
            this.mPropertyProvider.SetMaskEnabled(this.chkInitialFragments, true);
            this.chkInitialFragments.Name = "chkInitialFragments";
            this.mPropertyProvider.SetPath(this.chkInitialFragments, "LastRunRecordDiagEnable");
            this.chkInitialFragments.Size = new System.Drawing.Size(157, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkInitialFragments, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkInitialFragments.TabIndex = 11;
            this.chkInitialFragments.Text = "~ (1) Show Initial Fragments";
            this.chkInitialFragments.UseVisualStyleBackColor = true;
            // 
            // chkFinalCharacters
            // 
            this.chkFinalCharacters.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkFinalCharacters, true);
            this.chkFinalCharacters.Location = new System.Drawing.Point(12, 241);
            this.mPropertyProvider.SetMask(this.chkFinalCharacters, 8192);
            this.mPropertyProvider.SetMaskEnabled(this.chkFinalCharacters, true);
            this.chkFinalCharacters.Name = "chkFinalCharacters";
            this.mPropertyProvider.SetPath(this.chkFinalCharacters, "LastRunRecordDiagEnable");
            this.chkFinalCharacters.Size = new System.Drawing.Size(270, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkFinalCharacters, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkFinalCharacters.TabIndex = 10;
            this.chkFinalCharacters.Text = "~ (6) Show Final Characters (space not inserted yet)";
            this.chkFinalCharacters.UseVisualStyleBackColor = true;
            // 
            // chkInitialCharacters
            // 
            this.chkInitialCharacters.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkInitialCharacters, true);
            this.chkInitialCharacters.Location = new System.Drawing.Point(12, 195);
            this.mPropertyProvider.SetMask(this.chkInitialCharacters, 2048);
            this.mPropertyProvider.SetMaskEnabled(this.chkInitialCharacters, true);
            this.chkInitialCharacters.Name = "chkInitialCharacters";
            this.mPropertyProvider.SetPath(this.chkInitialCharacters, "LastRunRecordDiagEnable");
            this.chkInitialCharacters.Size = new System.Drawing.Size(159, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkInitialCharacters, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkInitialCharacters.TabIndex = 9;
            this.chkInitialCharacters.Text = "~ (4) Show Initial Characters";
            this.chkInitialCharacters.UseVisualStyleBackColor = true;
            // 
            // chkRejectedFragments
            // 
            this.chkRejectedFragments.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRejectedFragments, true);
            this.chkRejectedFragments.Location = new System.Drawing.Point(12, 149);
            this.mPropertyProvider.SetMask(this.chkRejectedFragments, 512);
            this.mPropertyProvider.SetMaskEnabled(this.chkRejectedFragments, true);
            this.chkRejectedFragments.Name = "chkRejectedFragments";
            this.mPropertyProvider.SetPath(this.chkRejectedFragments, "LastRunRecordDiagEnable");
            this.chkRejectedFragments.Size = new System.Drawing.Size(176, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRejectedFragments, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkRejectedFragments.TabIndex = 8;
            this.chkRejectedFragments.Text = "~ (2) Show Rejected Fragments";
            this.chkRejectedFragments.UseVisualStyleBackColor = true;
            // 
            // chkRejectedCharacters
            // 
            this.chkRejectedCharacters.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRejectedCharacters, true);
            this.chkRejectedCharacters.Location = new System.Drawing.Point(13, 218);
            this.mPropertyProvider.SetMask(this.chkRejectedCharacters, 4096);
            this.mPropertyProvider.SetMaskEnabled(this.chkRejectedCharacters, true);
            this.chkRejectedCharacters.Name = "chkRejectedCharacters";
            this.mPropertyProvider.SetPath(this.chkRejectedCharacters, "LastRunRecordDiagEnable");
            this.chkRejectedCharacters.Size = new System.Drawing.Size(178, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRejectedCharacters, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkRejectedCharacters.TabIndex = 7;
            this.chkRejectedCharacters.Text = "~ (5) Show Rejected Characters";
            this.chkRejectedCharacters.UseVisualStyleBackColor = true;
            // 
            // chkFinalFragments
            // 
            this.chkFinalFragments.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkFinalFragments, true);
            this.chkFinalFragments.Location = new System.Drawing.Point(12, 172);
            this.mPropertyProvider.SetMask(this.chkFinalFragments, 1024);
            this.mPropertyProvider.SetMaskEnabled(this.chkFinalFragments, true);
            this.chkFinalFragments.Name = "chkFinalFragments";
            this.mPropertyProvider.SetPath(this.chkFinalFragments, "LastRunRecordDiagEnable");
            this.chkFinalFragments.Size = new System.Drawing.Size(155, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkFinalFragments, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkFinalFragments.TabIndex = 6;
            this.chkFinalFragments.Text = "~ (3) Show Final Fragments";
            this.chkFinalFragments.UseVisualStyleBackColor = true;
            // 
            // chkMainLineExpanded
            // 
            this.chkMainLineExpanded.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkMainLineExpanded, true);
            this.chkMainLineExpanded.Location = new System.Drawing.Point(12, 90);
            this.mPropertyProvider.SetMask(this.chkMainLineExpanded, 128);
            this.mPropertyProvider.SetMaskEnabled(this.chkMainLineExpanded, true);
            this.chkMainLineExpanded.Name = "chkMainLineExpanded";
            this.mPropertyProvider.SetPath(this.chkMainLineExpanded, "LastRunRecordDiagEnable");
            this.chkMainLineExpanded.Size = new System.Drawing.Size(160, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkMainLineExpanded, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkMainLineExpanded.TabIndex = 5;
            this.chkMainLineExpanded.Text = "~Show Main Line Expanded";
            this.chkMainLineExpanded.UseVisualStyleBackColor = true;
            // 
            // chkMainLine
            // 
            this.chkMainLine.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkMainLine, true);
            this.chkMainLine.Location = new System.Drawing.Point(12, 67);
            this.mPropertyProvider.SetMask(this.chkMainLine, 64);
            this.mPropertyProvider.SetMaskEnabled(this.chkMainLine, true);
            this.chkMainLine.Name = "chkMainLine";
            this.mPropertyProvider.SetPath(this.chkMainLine, "LastRunRecordDiagEnable");
            this.chkMainLine.Size = new System.Drawing.Size(109, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkMainLine, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkMainLine.TabIndex = 4;
            this.chkMainLine.Text = "~Show Main Line";
            this.chkMainLine.UseVisualStyleBackColor = true;
            // 
            // chkNormalizedRectifiedBinarizedLineImage
            // 
            this.chkNormalizedRectifiedBinarizedLineImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkNormalizedRectifiedBinarizedLineImage, true);
            this.chkNormalizedRectifiedBinarizedLineImage.Location = new System.Drawing.Point(185, 88);
            this.mPropertyProvider.SetMask(this.chkNormalizedRectifiedBinarizedLineImage, 32);
            this.mPropertyProvider.SetMaskEnabled(this.chkNormalizedRectifiedBinarizedLineImage, true);
            this.chkNormalizedRectifiedBinarizedLineImage.Name = "chkNormalizedRectifiedBinarizedLineImage";
            this.mPropertyProvider.SetPath(this.chkNormalizedRectifiedBinarizedLineImage, "LastRunRecordDiagEnable");
            this.chkNormalizedRectifiedBinarizedLineImage.Size = new System.Drawing.Size(261, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkNormalizedRectifiedBinarizedLineImage, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkNormalizedRectifiedBinarizedLineImage.TabIndex = 3;
            this.chkNormalizedRectifiedBinarizedLineImage.Text = "~Show Normalized Rectified Binarized Line Image";
            this.chkNormalizedRectifiedBinarizedLineImage.UseVisualStyleBackColor = true;
            // 
            // chkNormalizedRectifiedLineImage
            // 
            this.chkNormalizedRectifiedLineImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkNormalizedRectifiedLineImage, true);
            this.chkNormalizedRectifiedLineImage.Location = new System.Drawing.Point(185, 65);
            this.mPropertyProvider.SetMask(this.chkNormalizedRectifiedLineImage, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkNormalizedRectifiedLineImage, true);
            this.chkNormalizedRectifiedLineImage.Name = "chkNormalizedRectifiedLineImage";
            this.mPropertyProvider.SetPath(this.chkNormalizedRectifiedLineImage, "LastRunRecordDiagEnable");
            this.chkNormalizedRectifiedLineImage.Size = new System.Drawing.Size(215, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkNormalizedRectifiedLineImage, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkNormalizedRectifiedLineImage.TabIndex = 2;
            this.chkNormalizedRectifiedLineImage.Text = "~Show Normalized Rectified Line Image";
            this.chkNormalizedRectifiedLineImage.UseVisualStyleBackColor = true;
            // 
            // chkRectifiedLineImage
            // 
            this.chkRectifiedLineImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRectifiedLineImage, true);
            this.chkRectifiedLineImage.Location = new System.Drawing.Point(185, 42);
            this.mPropertyProvider.SetMask(this.chkRectifiedLineImage, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkRectifiedLineImage, true);
            this.chkRectifiedLineImage.Name = "chkRectifiedLineImage";
            this.mPropertyProvider.SetPath(this.chkRectifiedLineImage, "LastRunRecordDiagEnable");
            this.chkRectifiedLineImage.Size = new System.Drawing.Size(160, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRectifiedLineImage, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkRectifiedLineImage.TabIndex = 1;
            this.chkRectifiedLineImage.Text = "~Show Rectified Line Image";
            this.chkRectifiedLineImage.UseVisualStyleBackColor = true;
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
            this.mPropertyProvider.SetSubjectInUseMode(this.lastRunRecordDiagEnableUnsetImageBits, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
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
            this.mPropertyProvider.SetSubjectInUseMode(this.lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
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
            this.mPropertyProvider.SetSubjectInUseMode(this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.TabIndex = 0;
            this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = "~With Copy";
            this.lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.UseVisualStyleBackColor = true;
            // 
            // lastRunRecordDiagEnableRegionBit
            // 
            this.lastRunRecordDiagEnableRegionBit.AutoSize = true;
            this.mElectricProvider.SetElectric(this.lastRunRecordDiagEnableRegionBit, true);
            this.lastRunRecordDiagEnableRegionBit.Location = new System.Drawing.Point(12, 44);
            this.mPropertyProvider.SetMask(this.lastRunRecordDiagEnableRegionBit, 4);
            this.mPropertyProvider.SetMaskEnabled(this.lastRunRecordDiagEnableRegionBit, true);
            this.lastRunRecordDiagEnableRegionBit.Name = "lastRunRecordDiagEnableRegionBit";
            this.mPropertyProvider.SetPath(this.lastRunRecordDiagEnableRegionBit, "LastRunRecordDiagEnable");
            this.lastRunRecordDiagEnableRegionBit.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.lastRunRecordDiagEnableRegionBit, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.lastRunRecordDiagEnableRegionBit.TabIndex = 0;
            this.lastRunRecordDiagEnableRegionBit.Text = "~Show Region";
            this.lastRunRecordDiagEnableRegionBit.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.localResultControl);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 325);
            this.tpgResults.TabIndex = 1;
            this.tpgResults.Text = "~Results";
            // 
            // localResultControl
            // 
            this.localResultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localResultControl.Location = new System.Drawing.Point(0, 0);
            this.localResultControl.Name = "localResultControl";
            this.localResultControl.Size = new System.Drawing.Size(481, 325);
            this.localResultControl.TabIndex = 0;
            // 
            // tpgRunParams
            // 
            this.tpgRunParams.Controls.Add(this.lblClassifierAlgorithm);
            this.tpgRunParams.Controls.Add(this.cmbClassifierAlgorithm);
            this.tpgRunParams.Controls.Add(this.btnRunParamsTabAdvanced);
            this.tpgRunParams.Controls.Add(this.lblYScaleFilter);
            this.tpgRunParams.Controls.Add(this.lblXScaleFilter);
            this.tpgRunParams.Controls.Add(this.lblms);
            this.tpgRunParams.Controls.Add(this.nudTimeout);
            this.tpgRunParams.Controls.Add(this.chkTimeoutEnabled);
            this.tpgRunParams.Controls.Add(this.chkKeepProcessedImage);
            this.tpgRunParams.Controls.Add(this.chkReportSkippedTrainCharacterIndices);
            this.tpgRunParams.Controls.Add(this.lblYScaleFilterHigh);
            this.tpgRunParams.Controls.Add(this.lblYScaleFilterLow);
            this.tpgRunParams.Controls.Add(this.chkUseYScaleFilter);
            this.tpgRunParams.Controls.Add(this.nudYScaleFilterHigh);
            this.tpgRunParams.Controls.Add(this.nudYScaleFilterLow);
            this.tpgRunParams.Controls.Add(this.lblXScaleFilterHigh);
            this.tpgRunParams.Controls.Add(this.lblXScaleFilterLow);
            this.tpgRunParams.Controls.Add(this.chkUseXScaleFilter);
            this.tpgRunParams.Controls.Add(this.nudXScaleFilterHigh);
            this.tpgRunParams.Controls.Add(this.nudXScaleFilterLow);
            this.tpgRunParams.Controls.Add(this.txtSwapCharSetDelimeter);
            this.tpgRunParams.Controls.Add(this.lblSwapCharSetDelimeter);
            this.tpgRunParams.Controls.Add(this.txtSwapCharSet);
            this.tpgRunParams.Controls.Add(this.lblSwapCharSet);
            this.tpgRunParams.Controls.Add(this.lblUnknownCharacterMarker);
            this.tpgRunParams.Controls.Add(this.txtUnknownCharacterMarker);
            this.tpgRunParams.Controls.Add(this.lblConfidenceThreshold);
            this.tpgRunParams.Controls.Add(this.nudConfidnceThreshold);
            this.tpgRunParams.Controls.Add(this.lblAccpetThreshold);
            this.tpgRunParams.Controls.Add(this.nudAcceptThreshold);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Size = new System.Drawing.Size(481, 363);
            this.tpgRunParams.TabIndex = 2;
            this.tpgRunParams.Text = "~Run Params";
            // 
            // lblClassifierAlgorithm
            // 
            this.lblClassifierAlgorithm.AutoSize = true;
            this.lblClassifierAlgorithm.Location = new System.Drawing.Point(5, 56);
            this.lblClassifierAlgorithm.Name = "lblClassifierAlgorithm";
            this.lblClassifierAlgorithm.Size = new System.Drawing.Size(104, 13);
            this.lblClassifierAlgorithm.TabIndex = 94;
            this.lblClassifierAlgorithm.Text = "~Classifier Algorithm:";
            // 
            // cmbClassifierAlgorithm
            // 
            this.mElectricProvider.SetElectric(this.cmbClassifierAlgorithm, true);
            this.cmbClassifierAlgorithm.FormattingEnabled = true;
            this.cmbClassifierAlgorithm.Location = new System.Drawing.Point(140, 56);
            this.cmbClassifierAlgorithm.Name = "cmbClassifierAlgorithm";
            this.mPropertyProvider.SetPath(this.cmbClassifierAlgorithm, "Classifier.TrainParams.Algorithm");
            this.cmbClassifierAlgorithm.Size = new System.Drawing.Size(137, 21);
            this.cmbClassifierAlgorithm.TabIndex = 93;
            // 
            // btnRunParamsTabAdvanced
            // 
            this.btnRunParamsTabAdvanced.ImageIndex = 0;
            this.btnRunParamsTabAdvanced.ImageList = this.mImageList;
            this.btnRunParamsTabAdvanced.Location = new System.Drawing.Point(457, 3);
            this.btnRunParamsTabAdvanced.Name = "btnRunParamsTabAdvanced";
            this.btnRunParamsTabAdvanced.Size = new System.Drawing.Size(21, 21);
            this.btnRunParamsTabAdvanced.TabIndex = 89;
            this.mToolTips.SetToolTip(this.btnRunParamsTabAdvanced, "~Toggle advanced parameters");
            this.btnRunParamsTabAdvanced.UseVisualStyleBackColor = true;
            this.btnRunParamsTabAdvanced.Visible = false;
            this.btnRunParamsTabAdvanced.Click += new System.EventHandler(this.btnRunParamsTabAdvanced_Click);
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "expand.png");
            this.mImageList.Images.SetKeyName(1, "collapse.png");
            // 
            // lblYScaleFilter
            // 
            this.lblYScaleFilter.AutoSize = true;
            this.lblYScaleFilter.Location = new System.Drawing.Point(89, 192);
            this.lblYScaleFilter.Name = "lblYScaleFilter";
            this.lblYScaleFilter.Size = new System.Drawing.Size(73, 13);
            this.lblYScaleFilter.TabIndex = 88;
            this.lblYScaleFilter.Text = "~YScaleFilter:";
            // 
            // lblXScaleFilter
            // 
            this.lblXScaleFilter.AutoSize = true;
            this.lblXScaleFilter.Location = new System.Drawing.Point(89, 143);
            this.lblXScaleFilter.Name = "lblXScaleFilter";
            this.lblXScaleFilter.Size = new System.Drawing.Size(73, 13);
            this.lblXScaleFilter.TabIndex = 87;
            this.lblXScaleFilter.Text = "~XScaleFilter:";
            // 
            // lblms
            // 
            this.lblms.Location = new System.Drawing.Point(423, 108);
            this.lblms.Name = "lblms";
            this.lblms.Size = new System.Drawing.Size(24, 19);
            this.lblms.TabIndex = 75;
            this.lblms.Tag = "";
            this.lblms.Text = "ms";
            // 
            // nudTimeout
            // 
            this.nudTimeout.Location = new System.Drawing.Point(350, 108);
            this.nudTimeout.Minimum = 0D;
            this.nudTimeout.Name = "nudTimeout";
            this.mPropertyProvider.SetPath(this.nudTimeout, "Timeout");
            this.nudTimeout.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudTimeout.TabIndex = 74;
            this.nudTimeout.Tag = "";
            this.nudTimeout.Value = 1D;
            // 
            // chkTimeoutEnabled
            // 
            this.chkTimeoutEnabled.AutoSize = true;
            this.chkTimeoutEnabled.Location = new System.Drawing.Point(273, 108);
            this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
            this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "TimeoutEnabled");
            this.chkTimeoutEnabled.Size = new System.Drawing.Size(71, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTimeoutEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkTimeoutEnabled.TabIndex = 73;
            this.chkTimeoutEnabled.Tag = "";
            this.chkTimeoutEnabled.Text = "~Timeout";
            this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
            // 
            // chkKeepProcessedImage
            // 
            this.chkKeepProcessedImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkKeepProcessedImage, true);
            this.mElectricProvider.SetElectricIconAlignment(this.chkKeepProcessedImage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chkKeepProcessedImage.Location = new System.Drawing.Point(25, 327);
            this.chkKeepProcessedImage.Name = "chkKeepProcessedImage";
            this.mPropertyProvider.SetPath(this.chkKeepProcessedImage, "ClassifierRunParams.KeepProcessedImage");
            this.chkKeepProcessedImage.Size = new System.Drawing.Size(137, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkKeepProcessedImage, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkKeepProcessedImage.TabIndex = 71;
            this.chkKeepProcessedImage.Tag = "";
            this.chkKeepProcessedImage.Text = "~KeepProcessedImage";
            this.chkKeepProcessedImage.UseVisualStyleBackColor = true;
            this.chkKeepProcessedImage.Visible = false;
            // 
            // chkReportSkippedTrainCharacterIndices
            // 
            this.chkReportSkippedTrainCharacterIndices.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkReportSkippedTrainCharacterIndices, true);
            this.mElectricProvider.SetElectricIconAlignment(this.chkReportSkippedTrainCharacterIndices, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chkReportSkippedTrainCharacterIndices.Location = new System.Drawing.Point(25, 307);
            this.chkReportSkippedTrainCharacterIndices.Name = "chkReportSkippedTrainCharacterIndices";
            this.mPropertyProvider.SetPath(this.chkReportSkippedTrainCharacterIndices, "ClassifierRunParams.ReportSkippedTrainCharacterIndices");
            this.chkReportSkippedTrainCharacterIndices.Size = new System.Drawing.Size(208, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkReportSkippedTrainCharacterIndices, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkReportSkippedTrainCharacterIndices.TabIndex = 70;
            this.chkReportSkippedTrainCharacterIndices.Tag = "";
            this.chkReportSkippedTrainCharacterIndices.Text = "~ReportSkippedTrainCharacterIndices";
            this.chkReportSkippedTrainCharacterIndices.UseVisualStyleBackColor = true;
            this.chkReportSkippedTrainCharacterIndices.Visible = false;
            // 
            // lblYScaleFilterHigh
            // 
            this.lblYScaleFilterHigh.Location = new System.Drawing.Point(259, 208);
            this.lblYScaleFilterHigh.Name = "lblYScaleFilterHigh";
            this.lblYScaleFilterHigh.Size = new System.Drawing.Size(45, 19);
            this.lblYScaleFilterHigh.TabIndex = 69;
            this.lblYScaleFilterHigh.Text = "~High:";
            //
            // lblYScaleFilterLow
            //
            this.lblYScaleFilterLow.Location = new System.Drawing.Point(113, 208);
            this.lblYScaleFilterLow.Name = "lblYScaleFilterLow";
            this.lblYScaleFilterLow.Size = new System.Drawing.Size(45, 19);
            this.lblYScaleFilterLow.TabIndex = 68;
            this.lblYScaleFilterLow.Text = "~Low:";
            // 
            // chkUseYScaleFilter
            // 
            this.chkUseYScaleFilter.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseYScaleFilter, true);
            this.chkUseYScaleFilter.Location = new System.Drawing.Point(68, 191);
            this.chkUseYScaleFilter.Name = "chkUseYScaleFilter";
            this.mPropertyProvider.SetPath(this.chkUseYScaleFilter, "ClassifierRunParams.UseYScaleFilter");
            this.chkUseYScaleFilter.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseYScaleFilter, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkUseYScaleFilter.TabIndex = 67;
            this.chkUseYScaleFilter.UseVisualStyleBackColor = true;
            // 
            // nudYScaleFilterHigh
            // 
            this.mElectricProvider.SetElectric(this.nudYScaleFilterHigh, true);
            this.nudYScaleFilterHigh.Increment = 0.1D;
            this.nudYScaleFilterHigh.Location = new System.Drawing.Point(308, 208);
            this.nudYScaleFilterHigh.Minimum = 0D;
            this.nudYScaleFilterHigh.Name = "nudYScaleFilterHigh";
            this.mPropertyProvider.SetPath(this.nudYScaleFilterHigh, "ClassifierRunParams.YScaleFilterHigh");
            this.nudYScaleFilterHigh.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudYScaleFilterHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudYScaleFilterHigh.TabIndex = 66;
            this.nudYScaleFilterHigh.Value = 1D;
            // 
            // nudYScaleFilterLow
            // 
            this.mElectricProvider.SetElectric(this.nudYScaleFilterLow, true);
            this.nudYScaleFilterLow.Increment = 0.1D;
            this.nudYScaleFilterLow.Location = new System.Drawing.Point(161, 208);
            this.nudYScaleFilterLow.Minimum = 0D;
            this.nudYScaleFilterLow.Name = "nudYScaleFilterLow";
            this.mPropertyProvider.SetPath(this.nudYScaleFilterLow, "ClassifierRunParams.YScaleFilterLow");
            this.nudYScaleFilterLow.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudYScaleFilterLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudYScaleFilterLow.TabIndex = 65;
            this.nudYScaleFilterLow.Value = 1D;
            // 
            // lblXScaleFilterHigh
            // 
            this.lblXScaleFilterHigh.Location = new System.Drawing.Point(259, 159);
            this.lblXScaleFilterHigh.Name = "lblXScaleFilterHigh";
            this.lblXScaleFilterHigh.Size = new System.Drawing.Size(45, 19);
            this.lblXScaleFilterHigh.TabIndex = 64;
            this.lblXScaleFilterHigh.Text = "~High:";
            //
            // lblXScaleFilterLow
            //
            this.lblXScaleFilterLow.Location = new System.Drawing.Point(113, 159);
            this.lblXScaleFilterLow.Name = "lblXScaleFilterLow";
            this.lblXScaleFilterLow.Size = new System.Drawing.Size(45, 19);
            this.lblXScaleFilterLow.TabIndex = 63;
            this.lblXScaleFilterLow.Text = "~Low:";
            // 
            // chkUseXScaleFilter
            // 
            this.chkUseXScaleFilter.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseXScaleFilter, true);
            this.chkUseXScaleFilter.Location = new System.Drawing.Point(68, 143);
            this.chkUseXScaleFilter.Name = "chkUseXScaleFilter";
            this.mPropertyProvider.SetPath(this.chkUseXScaleFilter, "ClassifierRunParams.UseXScaleFilter");
            this.chkUseXScaleFilter.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseXScaleFilter, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkUseXScaleFilter.TabIndex = 62;
            this.chkUseXScaleFilter.UseVisualStyleBackColor = true;
            // 
            // nudXScaleFilterHigh
            // 
            this.mElectricProvider.SetElectric(this.nudXScaleFilterHigh, true);
            this.nudXScaleFilterHigh.Increment = 0.1D;
            this.nudXScaleFilterHigh.Location = new System.Drawing.Point(308, 159);
            this.nudXScaleFilterHigh.Minimum = 0D;
            this.nudXScaleFilterHigh.Name = "nudXScaleFilterHigh";
            this.mPropertyProvider.SetPath(this.nudXScaleFilterHigh, "ClassifierRunParams.XScaleFilterHigh");
            this.nudXScaleFilterHigh.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudXScaleFilterHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudXScaleFilterHigh.TabIndex = 24;
            this.nudXScaleFilterHigh.Value = 1D;
            // 
            // nudXScaleFilterLow
            // 
            this.mElectricProvider.SetElectric(this.nudXScaleFilterLow, true);
            this.nudXScaleFilterLow.Increment = 0.1D;
            this.nudXScaleFilterLow.Location = new System.Drawing.Point(161, 159);
            this.nudXScaleFilterLow.Minimum = 0D;
            this.nudXScaleFilterLow.Name = "nudXScaleFilterLow";
            this.mPropertyProvider.SetPath(this.nudXScaleFilterLow, "ClassifierRunParams.XScaleFilterLow");
            this.nudXScaleFilterLow.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudXScaleFilterLow, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudXScaleFilterLow.TabIndex = 22;
            this.nudXScaleFilterLow.Value = 1D;
            // 
            // txtSwapCharSetDelimeter
            // 
            this.txtSwapCharSetDelimeter.Location = new System.Drawing.Point(431, 253);
            this.txtSwapCharSetDelimeter.Name = "txtSwapCharSetDelimeter";
            this.txtSwapCharSetDelimeter.Size = new System.Drawing.Size(41, 20);
            this.txtSwapCharSetDelimeter.TabIndex = 19;
            this.txtSwapCharSetDelimeter.Tag = "hidden";
            this.txtSwapCharSetDelimeter.Visible = false;
            // 
            // lblSwapCharSetDelimeter
            // 
            this.lblSwapCharSetDelimeter.AutoSize = true;
            this.lblSwapCharSetDelimeter.Location = new System.Drawing.Point(364, 253);
            this.lblSwapCharSetDelimeter.Name = "lblSwapCharSetDelimeter";
            this.lblSwapCharSetDelimeter.Size = new System.Drawing.Size(61, 13);
            this.lblSwapCharSetDelimeter.TabIndex = 18;
            this.lblSwapCharSetDelimeter.Tag = "hidden";
            this.lblSwapCharSetDelimeter.Text = "~Delimeter:";
            this.lblSwapCharSetDelimeter.Visible = false;
            // 
            // txtSwapCharSet
            // 
            this.txtSwapCharSet.Location = new System.Drawing.Point(144, 253);
            this.txtSwapCharSet.Name = "txtSwapCharSet";
            this.txtSwapCharSet.Size = new System.Drawing.Size(214, 20);
            this.txtSwapCharSet.TabIndex = 17;
            this.txtSwapCharSet.Tag = "hidden";
            this.txtSwapCharSet.Visible = false;
            // 
            // lblSwapCharSet
            // 
            this.lblSwapCharSet.Location = new System.Drawing.Point(20, 253);
            this.lblSwapCharSet.Name = "lblSwapCharSet";
            this.lblSwapCharSet.Size = new System.Drawing.Size(97, 20);
            this.lblSwapCharSet.TabIndex = 16;
            this.lblSwapCharSet.Tag = "hidden";
            this.lblSwapCharSet.Text = "~SwapCharSet:";
            this.lblSwapCharSet.Visible = false;
            // 
            // lblUnknownCharacterMarker
            // 
            this.lblUnknownCharacterMarker.AutoSize = true;
            this.lblUnknownCharacterMarker.Location = new System.Drawing.Point(5, 108);
            this.lblUnknownCharacterMarker.Name = "lblUnknownCharacterMarker";
            this.lblUnknownCharacterMarker.Size = new System.Drawing.Size(118, 13);
            this.lblUnknownCharacterMarker.TabIndex = 15;
            this.lblUnknownCharacterMarker.Text = "~UnknownCharMarker:";
            // 
            // txtUnknownCharacterMarker
            // 
            this.mElectricProvider.SetElectric(this.txtUnknownCharacterMarker, true);
            this.txtUnknownCharacterMarker.Location = new System.Drawing.Point(130, 108);
            this.txtUnknownCharacterMarker.Name = "txtUnknownCharacterMarker";
            this.mPropertyProvider.SetPath(this.txtUnknownCharacterMarker, "UnknownCharacterMarker");
            this.txtUnknownCharacterMarker.Size = new System.Drawing.Size(67, 20);
            this.txtUnknownCharacterMarker.TabIndex = 14;
            // 
            // lblConfidenceThreshold
            // 
            this.lblConfidenceThreshold.AutoSize = true;
            this.lblConfidenceThreshold.Location = new System.Drawing.Point(216, 20);
            this.lblConfidenceThreshold.Name = "lblConfidenceThreshold";
            this.lblConfidenceThreshold.Size = new System.Drawing.Size(118, 13);
            this.lblConfidenceThreshold.TabIndex = 6;
            this.lblConfidenceThreshold.Text = "~ConfidenceThreshold:";
            // 
            // nudConfidnceThreshold
            // 
            this.mElectricProvider.SetElectric(this.nudConfidnceThreshold, true);
            this.nudConfidnceThreshold.Increment = 0.01D;
            this.nudConfidnceThreshold.Location = new System.Drawing.Point(350, 20);
            this.nudConfidnceThreshold.Maximum = 1D;
            this.nudConfidnceThreshold.Minimum = 0D;
            this.nudConfidnceThreshold.Name = "nudConfidnceThreshold";
            this.mPropertyProvider.SetPath(this.nudConfidnceThreshold, "ClassifierRunParams.ConfidenceThreshold");
            this.nudConfidnceThreshold.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudConfidnceThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudConfidnceThreshold.TabIndex = 5;
            this.nudConfidnceThreshold.Value = 1D;
            // 
            // lblAccpetThreshold
            // 
            this.lblAccpetThreshold.AutoSize = true;
            this.lblAccpetThreshold.Location = new System.Drawing.Point(5, 20);
            this.lblAccpetThreshold.Name = "lblAccpetThreshold";
            this.lblAccpetThreshold.Size = new System.Drawing.Size(98, 13);
            this.lblAccpetThreshold.TabIndex = 4;
            this.lblAccpetThreshold.Text = "~AcceptThreshold:";
            // 
            // nudAcceptThreshold
            // 
            this.mElectricProvider.SetElectric(this.nudAcceptThreshold, true);
            this.nudAcceptThreshold.Increment = 0.01D;
            this.nudAcceptThreshold.Location = new System.Drawing.Point(130, 20);
            this.nudAcceptThreshold.Maximum = 1D;
            this.nudAcceptThreshold.Minimum = 0D;
            this.nudAcceptThreshold.Name = "nudAcceptThreshold";
            this.mPropertyProvider.SetPath(this.nudAcceptThreshold, "ClassifierRunParams.AcceptThreshold");
            this.nudAcceptThreshold.Size = new System.Drawing.Size(67, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.nudAcceptThreshold.TabIndex = 3;
            this.nudAcceptThreshold.Value = 1D;
            // 
            // tpgFont
            // 
            this.tpgFont.Controls.Add(this.fontTabEdit);
            this.tpgFont.Location = new System.Drawing.Point(4, 22);
            this.tpgFont.Name = "tpgFont";
            this.tpgFont.Size = new System.Drawing.Size(481, 325);
            this.tpgFont.TabIndex = 3;
            this.tpgFont.Text = "~Font";
            // 
            // fontTabEdit
            // 
            this.fontTabEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontTabEdit.Location = new System.Drawing.Point(0, 0);
            this.fontTabEdit.Name = "fontTabEdit";
            this.fontTabEdit.Size = new System.Drawing.Size(481, 325);
            this.fontTabEdit.TabIndex = 0;
            // 
            // importFontDialog
            // 
            this.importFontDialog.Filter = "OCRMax Font File|*.ocr|All Files|*.*";
            this.importFontDialog.Title = "~Import .OCRMax file";
            // 
            // exportFileDialog
            // 
            this.exportFileDialog.Filter = "OCRMax Font File|*.ocr|All Files|*.*";
            this.exportFileDialog.Title = "Export Font as .OCRMax file";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.mElectricProvider.SetElectric(this.checkBox2, true);
            this.mElectricProvider.SetElectricIconAlignment(this.checkBox2, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.checkBox2.Location = new System.Drawing.Point(11, 14);
            this.checkBox2.Name = "checkBox2";
            this.mPropertyProvider.SetPath(this.checkBox2, "Classifier.TrainParams.MaintainAspectRatio");
            this.checkBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox2.Size = new System.Drawing.Size(131, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.checkBox2, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.checkBox2.TabIndex = 80;
            this.checkBox2.Text = "~MaintainAspectRatio";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // cogNumericUpDown1
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown1, true);
            this.cogNumericUpDown1.Location = new System.Drawing.Point(173, 34);
            this.cogNumericUpDown1.Maximum = 32768D;
            this.cogNumericUpDown1.Minimum = 1D;
            this.cogNumericUpDown1.Name = "cogNumericUpDown1";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown1, "Classifier.TrainParams.TemplateHeight");
            this.cogNumericUpDown1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cogNumericUpDown1.Size = new System.Drawing.Size(192, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown1, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.cogNumericUpDown1.TabIndex = 76;
            this.cogNumericUpDown1.Value = 1D;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 94);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(113, 21);
            this.label1.TabIndex = 84;
            this.label1.Text = "~ImagePreprocessing:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 34);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 77;
            this.label2.Text = "~TemplateHeight:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.comboBox1, true);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(173, 94);
            this.comboBox1.Name = "comboBox1";
            this.mPropertyProvider.SetPath(this.comboBox1, "Classifier.TrainParams.ImagePreprocessing");
            this.comboBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBox1.Size = new System.Drawing.Size(192, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.comboBox1, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.comboBox1.TabIndex = 83;
            // 
            // cogNumericUpDown2
            // 
            this.mElectricProvider.SetElectric(this.cogNumericUpDown2, true);
            this.cogNumericUpDown2.Location = new System.Drawing.Point(173, 54);
            this.cogNumericUpDown2.Maximum = 32768D;
            this.cogNumericUpDown2.Minimum = 1D;
            this.cogNumericUpDown2.Name = "cogNumericUpDown2";
            this.mPropertyProvider.SetPath(this.cogNumericUpDown2, "Classifier.TrainParams.TemplateWidth");
            this.cogNumericUpDown2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cogNumericUpDown2.Size = new System.Drawing.Size(192, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.cogNumericUpDown2, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.cogNumericUpDown2.TabIndex = 78;
            this.cogNumericUpDown2.Value = 1D;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 74);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(110, 15);
            this.label3.TabIndex = 82;
            this.label3.Text = "~Algorithm:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 54);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 79;
            this.label4.Text = "~TemplateWidth:";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.comboBox2, true);
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(173, 74);
            this.comboBox2.Name = "comboBox2";
            this.mPropertyProvider.SetPath(this.comboBox2, "Classifier.TrainParams.Algorithm");
            this.comboBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBox2.Size = new System.Drawing.Size(192, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.comboBox2, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.comboBox2.TabIndex = 81;
            // 
            // tpgFielding
            // 
            this.tpgFielding.Controls.Add(this.chkFieldingEnabled);
            this.tpgFielding.Controls.Add(this.fieldingControl);
            this.tpgFielding.Location = new System.Drawing.Point(4, 22);
            this.tpgFielding.Name = "tpgFielding";
            this.tpgFielding.Size = new System.Drawing.Size(481, 325);
            this.tpgFielding.TabIndex = 4;
            this.tpgFielding.Text = "~Fielding";
            // 
            // chkFieldingEnabled
            // 
            this.chkFieldingEnabled.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkFieldingEnabled, true);
            this.chkFieldingEnabled.Location = new System.Drawing.Point(16, 9);
            this.chkFieldingEnabled.Name = "chkFieldingEnabled";
            this.mPropertyProvider.SetPath(this.chkFieldingEnabled, "FieldingEnabled");
            this.chkFieldingEnabled.Size = new System.Drawing.Size(85, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkFieldingEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.SetOnlyWhenSubjectIsInUse);
            this.chkFieldingEnabled.TabIndex = 1;
            this.chkFieldingEnabled.Text = "~Field String";
            this.chkFieldingEnabled.UseVisualStyleBackColor = true;
            // 
            // fieldingControl
            // 
            this.fieldingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldingControl.Location = new System.Drawing.Point(0, 0);
            this.fieldingControl.Name = "fieldingControl";
            this.fieldingControl.Size = new System.Drawing.Size(481, 325);
            this.fieldingControl.Subject = null;
            this.fieldingControl.TabIndex = 0;
            // 
            // tpgSegment
            // 
            this.tpgSegment.Controls.Add(this.segmenterEdit);
            this.tpgSegment.Location = new System.Drawing.Point(4, 22);
            this.tpgSegment.Name = "tpgSegment";
            this.tpgSegment.Size = new System.Drawing.Size(481, 325);
            this.tpgSegment.TabIndex = 5;
            this.tpgSegment.Text = "~Segment";
            this.tpgSegment.UseVisualStyleBackColor = true;
            // 
            // segmenterEdit
            // 
            this.segmenterEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.segmenterEdit.Location = new System.Drawing.Point(0, 0);
            this.segmenterEdit.Name = "segmenterEdit";
            this.segmenterEdit.Size = new System.Drawing.Size(481, 325);
            this.segmenterEdit.TabIndex = 3;
            // 
            // tuneTabEdit
            // 
            this.tuneTabEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tuneTabEdit.Location = new System.Drawing.Point(0, 0);
            this.tuneTabEdit.Name = "tuneTabEdit";
            this.tuneTabEdit.Size = new System.Drawing.Size(481, 363);
            this.tuneTabEdit.TabIndex = 3;
            // 
            // spacerToolStrip
            // 
            this.spacerToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spacerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.spacerToolStrip.Location = new System.Drawing.Point(0, 389);
            this.spacerToolStrip.Name = "spacerToolStrip";
            this.spacerToolStrip.Size = new System.Drawing.Size(489, 25);
            this.spacerToolStrip.TabIndex = 6;
            this.spacerToolStrip.Text = "toolStrip1";
            // 
            // CogOCRMaxEditV2
            // 
            this.Name = "CogOCRMaxEditV2";
            this.Size = new System.Drawing.Size(750, 459);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel1.PerformLayout();
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgRegion.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.lastRunRecordEnableGroup.ResumeLayout(false);
            this.lastRunRecordEnableGroup.PerformLayout();
            this.lastRunRecordDiagEnableGroup.ResumeLayout(false);
            this.lastRunRecordDiagEnableGroup.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.tpgFont.ResumeLayout(false);
            this.tpgFielding.ResumeLayout(false);
            this.tpgFielding.PerformLayout();
            this.tpgSegment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
