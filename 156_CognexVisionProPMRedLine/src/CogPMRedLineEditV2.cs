/*
 * Windows Forms edit control for a CogPMRedLineTool. It shows the tool's pattern training, run
 * parameters, search region, graphics flags and results on tab pages, and adds a toolbar toggle
 * that opens a train image mask editor form. The designer code binds most controls to subject
 * property paths through mPropertyProvider. The constructor wires the rest through gates made by
 * CreateGate; each gate watches paths on the Subject and raises Changed handlers that update
 * enablement, images and labels. When the subject is replaced, InitializeFromSubject points every
 * stored gate at it and then raises the multicast delegates that the Initialize* helpers
 * subscribed to. Actions taken while the subject is in use are queued on
 * mPropertyProvider.DelegateQueue.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Display.Internal;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.PMRedLine.Controls.Resources;
using Cognex.VisionPro.PMRedLine.Implementation.Internal;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.VisionPro.PMRedLine
{
	/// <summary>
	/// Members used here but not declared, such as tbrButtons, tpgSettings, lblControlState,
	/// mPropertyProvider, mElectricProvider and mToolTips, are inherited from
	/// CogToolEditControlBaseV2.
	/// </summary>
	[ToolboxBitmap(typeof(CogPMRedLineEditV2), "Bitmaps.CogPMRedLineEditV2.bmp"), ToolboxItem(true)]
	public class CogPMRedLineEditV2 : CogToolEditControlBaseV2
	{
		#region Delegates

		/// <summary>
		/// Multicast delegate that gathers handlers from the Initialize* helpers.
		/// InitializeFromSubject invokes it with arguments built from -1 after every gate has been
		/// pointed at the new subject.
		/// </summary>
		private CogChangedEventHandler mInitializeFromSubjectDelegate;
		/// <summary>
		/// Raised from SubjectValuesChanged with the tool's own event arguments, so subscribers can
		/// test the state flags of the change.
		/// </summary>
		private CogChangedEventHandler mSubjectValuesChangedDelegate;
		/// <summary>
		/// Each OnEnable passed through InitializeControl subscribes here, as does the toolbar mask
		/// editor handler, so enablement is recomputed whenever SubjectInUse flips.
		/// </summary>
		private CogChangedEventHandler mSubjectInUseChangedDelegate;
		/// <summary>
		/// Lets OnEnable handlers re-evaluate when delegate queuing is switched. Several buttons
		/// stay usable while the subject is in use only if queuing is enabled.
		/// </summary>
		private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;
		#endregion

		#region Toolbar buttons

		/// <summary>
		/// Toggle button built in InitializeToolbar. Its Pushed state is kept in step with whether
		/// the mask editor form is open.
		/// </summary>
		private ToolBarButton tbbImageMaskEditor;
		#endregion

		/// <summary>
		/// Null while no editor is open. ShowImageMaskEditor creates it and the Closed handler
		/// disposes it and sets it back to null, so at most one editor exists at a time.
		/// </summary>
		private CogPMRedLineIMEForm mImageMaskEditor;

		/// <summary>
		/// Holds every gate made by CreateGate, so InitializeFromSubject can retarget all of them
		/// and Dispose can release all of them.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();
		/// <summary>
		/// Filled in InitializeZoneAngleControls, pairing each angle unit button with the numeric
		/// box it belongs to.
		/// </summary>
		private readonly Dictionary<Button, CogNumericUpDown>
			mDegRadMap = new Dictionary<Button, CogNumericUpDown>();
		/// <summary>
		/// Binds the results selector to the composite result graphics of the last run. It is
		/// created in InitializeResultsControl and disposed in Dispose.
		/// </summary>
		private CogSelectorBinding mLocalResultSelectorBinding;
		/// <summary>
		/// Exists only while the floating results window is open, linking the local results
		/// selector with the floating one.
		/// </summary>
		private CogSelectorBinding mFloatingResultSelectorBinding;
	    /// <summary>
	    /// Cached flag that is true only when Pattern, its TrainRegion and its TrainImage are all
	    /// non-null. It is recomputed by the region and image gate and read by the center-origin
	    /// enable handler.
	    /// </summary>
	    private bool mHasPatternTrainRegionAndImage;

		#region Designer fields

		/// <summary>
		/// Designer container. Dispose releases it together with the components it tracks.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkShowOrigins;
		private System.Windows.Forms.GroupBox grpResults;
		private System.Windows.Forms.Label lblShowInputImage;
		private System.Windows.Forms.RadioButton radShowInputImageNone;
		private System.Windows.Forms.RadioButton radShowInputImageWithoutCopy;
		private System.Windows.Forms.RadioButton radShowInputImageWithCopy;
		private System.Windows.Forms.CheckBox chkShowSearchRegion;
		private System.Windows.Forms.GroupBox grpDiagnostics;
		private System.Windows.Forms.ComboBox cboTrainRegionMode;
		private System.Windows.Forms.TabPage tpgTrainRegionAndOrigin;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.TabPage tpgResults;
		private Cognex.VisionPro.CogToolRegionEditV2 ctlTrainRegion;
		/// <summary>
		/// Results grid on the Results tab. It is rebound to the tool's Results by the handler set
		/// up in InitializeResultsControl.
		/// </summary>
		private Cognex.VisionPro.PMRedLine.Implementation.Internal.CogPMRedLineResultsEditV2 ctlResultsLocal;
		private System.Windows.Forms.Button btnTrain;
		private System.Windows.Forms.Button btnGrabTrainImage;
		private System.Windows.Forms.TabPage tpgRunParams;
		private System.Windows.Forms.TabPage tpgSearchRegion;
		private Cognex.VisionPro.Display.CogDisplay ctlPatternDisplay;
		private System.Windows.Forms.Label lblPattern;
		private System.Windows.Forms.GroupBox grpGrainLimits;
		private System.Windows.Forms.CheckBox chkGrainLimitCoarseAutoSelect;
		private System.Windows.Forms.Label lblGrainLimitCoarse;
		private CogNumericUpDown numGrainLimitCoarse;
		private System.Windows.Forms.Label lblGrainLimitFine;
		private System.Windows.Forms.CheckBox chkGrainLimitFineAutoSelect;
		private CogNumericUpDown numGrainLimitFine;
		private System.Windows.Forms.Label lblFeatureThreshold;
		private CogNumericUpDown numFeatureThreshold;
		private System.Windows.Forms.GroupBox grpTrainRegion;
		private System.Windows.Forms.GroupBox grpTrainOrigin;
		private Cognex.VisionPro.CogCoordinateAxesEditV2 ctlTrainOrigin;
		private System.Windows.Forms.Button btnCenterOrigin;
		private System.Windows.Forms.Label lblTrainRegionMode;
		private Cognex.VisionPro.CogToolRegionEditV2 ctlSearchRegion;
		private System.Windows.Forms.ComboBox cboSearchRegionMode;
		private System.Windows.Forms.Label lblSearchRegionMode;
		private System.Windows.Forms.GroupBox grpTrainFeatures;
		private System.Windows.Forms.CheckBox chkShowSearchImageMask;
		private System.Windows.Forms.CheckBox chkShowTrainImageMask;
		private System.Windows.Forms.Label lblNumberToFind;
		private CogNumericUpDown numNumberToFind;
		private System.Windows.Forms.CheckBox chkReturnAllResults;
		private System.Windows.Forms.CheckBox chkScoreUsingClutter;
		private System.Windows.Forms.CheckBox chkIgnorePolarity;
		private System.Windows.Forms.Label lblMilliseconds;
		private System.Windows.Forms.CheckBox chkTimeoutEnabled;
		private CogNumericUpDown numTimeout;
		private CogNumericUpDown numContrastFractionThreshold;
		private System.Windows.Forms.CheckBox chkCoarseAcceptThresholdFractionEnabled;
		private System.Windows.Forms.Label lblContrastFractionThreshold;
		private CogNumericUpDown numCoarseAcceptThresholdFraction;
		private CogNumericUpDown numAcceptThreshold;
		private System.Windows.Forms.Label lblAcceptThreshold;
		private System.Windows.Forms.Panel pnlDOFParams;
		private System.Windows.Forms.Panel pnlDOFZoneColumn;
		private System.Windows.Forms.Label lblDOFZone;
		private System.Windows.Forms.Panel pnlDOFNominalColumn;
		private System.Windows.Forms.Label lblDOFNominal;
		private System.Windows.Forms.Panel pnlDOFLowHighOverlap;
		private System.Windows.Forms.Label lblDOFHigh;
		private System.Windows.Forms.Label lblDOFLow;
		private System.Windows.Forms.Label lblDOFOverlap;
		private System.Windows.Forms.Label lblDOFAngle;
		private CogNumericUpDown numAngleNominal;
		/// <summary>
		/// Degree and radian unit button. InitializeZoneAngleControls links it to numAngleNominal
		/// through NumericControl.
		/// </summary>
		private CogDegRadButton btnAngleNominal;
		private System.Windows.Forms.Button btnAngle;
		private CogNumericUpDown numAngleLow;
		private CogDegRadButton btnAngleLow;
		private CogNumericUpDown numAngleHigh;
		private CogDegRadButton btnAngleHigh;
		private CogNumericUpDown numAngleOverlap;
		private CogDegRadButton btnAngleOverlap;
		private System.Windows.Forms.Label lblDOFScale;
		private CogNumericUpDown numScaleNominal;
		private System.Windows.Forms.Button btnScale;
		private CogNumericUpDown numScaleLow;
		private CogNumericUpDown numScaleHigh;
		private System.Windows.Forms.ComboBox cboAccuracyMode;
		private System.Windows.Forms.Label lblAccuracyMode;
		private CogNumericUpDown numScaleOverlap;
		private CogNumericUpDown numXYOverlap;
		private System.Windows.Forms.Label lblXYOverlap;
		private System.Windows.Forms.ComboBox cboGrabTrainImageMode;
		private System.Windows.Forms.CheckBox chkShowMatchRegions;
		private System.Windows.Forms.CheckBox chkShowCoordinateAxes;
		private System.Windows.Forms.CheckBox chkShowDiagnosticSearchImageMask;
		private System.Windows.Forms.Label lblTrainMilliseconds;
		private System.Windows.Forms.CheckBox chkTrainTimeoutEnabled;
		private CogNumericUpDown numTrainTimeout;
		private System.Windows.Forms.Panel pnlGrabTrainImage;
		private System.Windows.Forms.CheckBox chkShowMatchInfo;
		private System.Windows.Forms.CheckBox chkShowTrainImagePatternFeatures;
		private System.Windows.Forms.Button btnLoadPattern;
		private System.Windows.Forms.Button btnSavePattern;
		/// <summary>
		/// Second Train button on the train region and origin tab. It shares the gate, enable
		/// handler and click handler of btnTrain.
		/// </summary>
		private System.Windows.Forms.Button btnTrain2;
		#endregion

		/// <summary>
		/// Builds the designer layout, then the code-authored wiring, and localizes strings last.
		/// </summary>
		public CogPMRedLineEditV2()
			: base(true)
		{
			// Must run first: every Initialize* helper below reads controls that are created here.
			InitializeComponent();

			// Initialize the certain child controls we authored in code rather than in
			// the designer (e.g. toolbar, contained controls, etc.) Order obviously matters!
			InitializeToolbar();
			// Each helper here makes gates through CreateGate with the Subject known at this
			// moment. InitializeFromSubject later points those gates at whatever subject is
			// assigned.
			InitializeLblControlState();
			InitializeNumGrainLimitCoarse();
			InitializeNumGrainLimitFine();
			InitializeCtlPatternDisplay();
			InitializeBtnLoadPattern();
			InitializeBtnSavePattern();
			InitializeBtnTrain();
			InitializeBtnGrabTrainImage();
			InitializeCboTrainRegionMode();
			InitializeCtlTrainRegion();
			InitializeCtlTrainOrigin();
			InitializeBtnCenterOrigin();
			InitializeCboAccuracyMode();
			InitializeNumCoarseAcceptThresholdFraction();
			InitializeZoneAngleControls();
			InitializeZoneScaleControls();
			InitializeCboSearchRegionMode();
			InitializeCtlSearchRegion();
			// Runs its results handler once right away, so the results grids start bound to the
			// current Results or to null.
			InitializeResultsControl();

			// Do this last since it may cause a mass invoking of
			// the OnChanged methods of the various gates in this control.
			LocalizeStrings();
		}

		#region Subject properties

		/// <summary>
		/// Hides the base Subject with a typed version. A non-null subject of another type makes
		/// the cast in the getter throw InvalidCastException.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogPMRedLineTool Subject
		{
			get { return (CogPMRedLineTool) GetSubject(); }
			set { SetSubject(value); }
		}
		#endregion

		#region Implementation of the Subject accessing interface

		/// <summary>
		/// Sequence on subject change: the base initializes first, then the gates are retargeted,
		/// so the delegate subscribers read values through the new subject. After that, an open
		/// mask editor and the train region editor are rebound.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			foreach (ICogGate gate in mGates)
			{
				gate.Subject = Subject;
			}

			// The -1 argument is passed to every subscriber, including resultsHandler, which tests
			// its state flags.
			if (mInitializeFromSubjectDelegate != null) mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));

			if (mImageMaskEditor != null) mImageMaskEditor.SetSubjectAndInitialize(Subject);

			ctlTrainRegion.SetSubjectAndInitialize(Subject);
		}

		/// <summary>
		/// Forwards the change to every OnEnable subscriber. An open mask editor gets its buttons
		/// enabled only when the subject is not in use.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			if (mSubjectInUseChangedDelegate != null) mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));

			if(mImageMaskEditor != null)
			{
				mImageMaskEditor.ChangeButtonStates(!SubjectInUse);
			}
		}

		/// <summary>
		/// Re-runs the OnEnable handlers, because several of them allow actions during use when
		/// queuing is on.
		/// </summary>
		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();
			if (mEnableDelegateQueuingChangedDelegate != null) mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1));
		}

		/// <summary>
		/// Passes the original event arguments on, so resultsHandler can look for its flag bit in
		/// e.StateFlags.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if (mSubjectValuesChangedDelegate != null) mSubjectValuesChangedDelegate(this, e);
		}

		/// <summary>
		/// Pushes the tooltip setting to an open mask editor before the base handles the change.
		/// </summary>
		protected override void ShowToolTipsChanged()
		{
			if (mImageMaskEditor != null) mImageMaskEditor.ShowToolTips = ShowToolTips;
			base.ShowToolTipsChanged();
		}
		#endregion

		#region IME.

		/// <summary>
		/// Brings an existing editor to the front instead of opening a second one. Otherwise it
		/// creates the form, hooks Apply and Closed, binds it to the current subject and shows it
		/// modelessly.
		/// </summary>
		private void ShowImageMaskEditor()
		{
			if (mImageMaskEditor != null)
			{
				mImageMaskEditor.Activate();
				return;
			}

			mImageMaskEditor = new CogPMRedLineIMEForm();

			mImageMaskEditor.Apply += new EventHandler(mImageMaskEditor_Apply);
			mImageMaskEditor.Closed += new EventHandler(mImageMaskEditor_Closed);

			mImageMaskEditor.SetSubjectAndInitialize(Subject);
			mImageMaskEditor.ShowToolTips = ShowToolTips;

			mImageMaskEditor.Show();
		}

		/// <summary>
		/// Handles only the mask editor toggle and leaves every other button to the base. Pushed
		/// already holds the new toggle state when this runs, so pushing opens the editor and
		/// releasing it closes the form, whose Closed handler does the cleanup.
		/// </summary>
		protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{

			if (e.Button == tbbImageMaskEditor)
			{
				if(tbbImageMaskEditor.Pushed)
					ShowImageMaskEditor();
				else
					mImageMaskEditor.Close();
				return;
			}

			base.tbrButtons_ButtonClick(sender, e);
		}

		/// <summary>
		/// Delegate type that lets ApplyIMEData be wrapped in a DelegateQueueItem together with its
		/// three arguments.
		/// </summary>
		private delegate void ApplyIMEDataDelegate(CogImage8Grey mask, int offsetX, int offsetY);

		/// <summary>
		/// Writes the edited mask to the pattern on every call. Each offset is written only when it
		/// differs from the current value, so an unchanged offset raises no property write. For
		/// example, a new mask with offsets (0, 0) on a pattern already at (0, 0) sets only
		/// TrainImageMask. Does nothing when there is no pattern.
		/// </summary>
		private void ApplyIMEData(CogImage8Grey mask, int offsetX, int offsetY)
		{
			AssertSafe();
			if (Pattern != null)
			{
				Pattern.TrainImageMask = mask;
				if(offsetX != TrainImageMaskOffsetX)
				{
					Pattern.TrainImageMaskOffsetX = offsetX;
				}
				if(offsetY != TrainImageMaskOffsetY)
				{
					Pattern.TrainImageMaskOffsetY = offsetY;
				}
			}
		}

		/// <summary>
		/// Runs when the editor form closes by any route: it unpushes the toggle, unhooks both
		/// handlers, detaches the subject and disposes the form. Nulling the field makes the next
		/// toggle create a fresh editor.
		/// </summary>
		private void mImageMaskEditor_Closed(object sender, EventArgs e)
		{
			tbbImageMaskEditor.Pushed = false;

			mImageMaskEditor.Apply -= new EventHandler(mImageMaskEditor_Apply);
			mImageMaskEditor.Closed -= new EventHandler(mImageMaskEditor_Closed);

			mImageMaskEditor.SetSubjectAndInitialize(null);
			mImageMaskEditor.Dispose();
			mImageMaskEditor = null;
		}

		/// <summary>
		/// Reads the mask image and its X and Y offsets from the editor. While the subject is in
		/// use the assignment is queued on the property provider's delegate queue and runs later;
		/// otherwise it is applied at once.
		/// </summary>
		private void mImageMaskEditor_Apply(object sender, EventArgs e)
		{
			CogImage8Grey mask = mImageMaskEditor.imeControl.MaskImage;
			int offsetX = 0;
			int offsetY = 0;
			mImageMaskEditor.imeControl.GetXYOffsets(out offsetX, out offsetY);
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(
					new DelegateQueueItem(new ApplyIMEDataDelegate(ApplyIMEData), mask, offsetX, offsetY));
			}
			else
			{
				ApplyIMEData(mask, offsetX, offsetY);
			}
		}
		#endregion

		#region CreateFloatingResultsControl method (override)

		/// <summary>
		/// Builds the floating results editor with the current in-use and queuing states and
		/// registers it with the base.
		/// </summary>
		protected override Control CreateFloatingResultsControl()
		{
			var mCtlResultsFloating = new CogPMRedLineResultsEditV2(SubjectInUse, EnableDelegateQueuing);
			RegisterComponent(mCtlResultsFloating);
			return mCtlResultsFloating;
		}
		#endregion

		/// <summary>
		/// Registers the floating control under the "Results" subcontrol path and binds the local
		/// results selector to the floating one before the base finishes opening.
		/// </summary>
		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			RegisterSubcontrolPath(resultsControl, "Results");
			mFloatingResultSelectorBinding = new CogSelectorBinding(ctlResultsLocal.ResultSelector, ((CogPMRedLineResultsEditV2) resultsControl).ResultSelector);

			base.OnFloatingResultsOpened(resultsControl);
		}

		/// <summary>
		/// Reverses the opening steps: unregisters the control and its path, then disposes the
		/// floating selector binding and clears the field before the base closes the window.
		/// </summary>
		protected override void OnFloatingResultsClosed(Control resultsControl)
		{
			UnregisterComponent(resultsControl);
			UnregisterSubcontrolPath(resultsControl);
			mFloatingResultSelectorBinding.Dispose(false, false);
			mFloatingResultSelectorBinding = null;

			base.OnFloatingResultsClosed(resultsControl);
		}

		/// <summary>
		/// Opens help for this control with a localized title and a topic page inside the VisionPro
		/// documentation file.
		/// </summary>
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("CogPMRedLineEditV2", 
				CogLocalizer.GetString(typeof(CogResourceKeys),"RkBrowsigatorPMRedLineEditV2"),
				"VisionPro.Documentation.chm", 
				"62DB8B24-ED2A-4ea8-9E57-0641D2A34202.htm");
		}

		#region Toolbar

		/// <summary>
		/// The mask editor button is disabled while the subject is in use or there is no pattern.
		/// Otherwise it is enabled only when a train image exists.
		/// </summary>
		private void tbbImageMaskEditor_EnablementChanged(object sender, CogChangedEventArgs args)
		{
			AssertSafe();
			if (SubjectInUse)
			{
				tbbImageMaskEditor.Enabled = false;
				return;
			}

			if (Pattern == null)
			{
				tbbImageMaskEditor.Enabled = false;
				return;
			}

			// The Train image mask editor is not enabled if there is no train image,
			// e.g. we have not been trained.
			tbbImageMaskEditor.Enabled = !SubjectInUse && TrainImage != null;
		}

		/// <summary>
		/// Adds the mask editor toggle to the base toolbar and keeps its enablement current.
		/// </summary>
		private void InitializeToolbar()
		{
			// Create the extra toolbar buttons
			tbbImageMaskEditor = new ToolBarButton();
			// Index 13 in imlButtons is the entry keyed "maskeditor.ico" in InitializeComponent.
			tbbImageMaskEditor.ImageIndex = 13;
			tbbImageMaskEditor.Name = "tbbImageMaskEditor";
			// ToggleButton style is what makes Pushed track the open or closed state read in
			// tbrButtons_ButtonClick.
			tbbImageMaskEditor.Style = ToolBarButtonStyle.ToggleButton;
			tbbImageMaskEditor.Tag = "ImageMaskEdit";

			// Inserted at position 10 of the base toolbar's button collection, so the base buttons
			// at 10 and above move one place along.
			tbrButtons.Buttons.Insert(10, tbbImageMaskEditor);

			// ... and respond appropriately to tool changes.
			CogChangedEventHandler enableDelegate = new CogChangedEventHandler(tbbImageMaskEditor_EnablementChanged);
			// Train image, shape models, train mode and shape model transform changes all re-run
			// the enablement check, and SubjectInUse changes do as well.
			ICogGate toolGate = CreateGate("Pattern.TrainImage", "Pattern.TrainShapeModels", "Pattern.TrainMode", "Pattern.TrainShapeModelsTransform");
			toolGate.Changed += enableDelegate;
			mSubjectInUseChangedDelegate += enableDelegate;
			// Called once now so the button starts in the right state before any change event
			// arrives.
			enableDelegate(Pattern, new CogChangedEventArgs(-1));
		} // InitializeToolbar
		#endregion

		#region Train Parameters Pane

		#region LblControlState

		/// <summary>
		/// The state label is refreshed when the pattern is replaced or when its Trained flag or
		/// train image changes.
		/// </summary>
		private void InitializeLblControlState()
		{
			ICogGate controlStateWatcher = CreateGate("Pattern", "Pattern.Trained", "Pattern.TrainImage");
			controlStateWatcher.Changed += new CogChangedEventHandler(controlState_Changed);
		}

		/// <summary>
		/// Checks are ordered: with no subject the label is left as it is, then no pattern, then
		/// trained, then no train image, then untrained. A trained pattern whose train image was
		/// later cleared still shows the trained text, because Trained is tested first.
		/// </summary>
		private void controlState_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();
			if (Subject == null) return;

			if (Pattern == null)
			{
				lblControlState.Text = LocalizeString("RkToolStateNoPatternAttached");
				return;
			}

			if (Pattern.Trained)
			{
				lblControlState.Text = LocalizeString("RkToolStateTrained");
				return;
			}

			//iff untrained
			if (Pattern.TrainImage == null)
			{
				lblControlState.Text = LocalizeString("RkToolStateNoTrainImage");
				return;
			}

			lblControlState.Text = LocalizeString("RkToolStateUntrained");
		}
		#endregion

		#region NumGrainLimit related

		/// <summary>
		/// Keeps the coarse grain limit box force-disabled while auto-select is on. With no
		/// pattern, autoSelect is false, so the box is not forced off.
		/// </summary>
		private void InitializeNumGrainLimitCoarse()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate autoSelectWatcher = CreateGate("Pattern.GrainLimitCoarseAutoSelect");
			autoSelectWatcher.Changed += delegate
			{
				AssertSafe();
				bool autoSelect = Pattern != null && Pattern.GrainLimitCoarseAutoSelect;
				mPropertyProvider.SetForceDisabled(numGrainLimitCoarse, autoSelect);
			};
		}

		/// <summary>
		/// Same rule as the coarse box, applied to the fine grain limit and its auto-select flag.
		/// </summary>
		private void InitializeNumGrainLimitFine()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate autoSelectWatcher = CreateGate("Pattern.GrainLimitFineAutoSelect");
			autoSelectWatcher.Changed += delegate
			{
				AssertSafe();
				bool autoSelect = Pattern != null && Pattern.GrainLimitFineAutoSelect;
				mPropertyProvider.SetForceDisabled(numGrainLimitFine, autoSelect);
			};
		}
		#endregion

		#region CtlPatternDisplay

		/// <summary>
		/// "_TrainImage#" is the space that GetTrainedPatternImage adds to the cropped copy as the
		/// pixel-space equivalent. Graphics moved there line up with the cropped image.
		/// </summary>
		private void SetToPoundSpaceEquivalent(ICogGraphic model)
		{
			model.SelectedSpaceName = "_TrainImage#";
		}

		/// <summary>
		/// Returns null unless the pattern is trained and has a train image. Otherwise it crops the
		/// train image to the train region and returns a deep copy that also contains the
		/// "_TrainImage#" space.
		/// </summary>
		private ICogImage GetTrainedPatternImage()
		{
			if (Pattern == null || Pattern.TrainImage == null || !Pattern.Trained) return null;

			// Bounding box pixels outside the region are filled with 0, while pixels inside the
			// region keep their source values.
			CogCopyRegion cropTool = new CogCopyRegion();
			cropTool.FillBoundingBoxValue = 0;
			cropTool.FillBoundingBox = true;
			cropTool.FillRegion = false;

			cropTool.RegionMode = Pattern.TrainRegionMode;
			bool underflow, overflow;
			ICogRegion newRegion;
			// A null destination makes Execute create a new image. The underflow, overflow and new
			// region outputs are not used.
			ICogImage trainedPatternImage = cropTool.Execute(Pattern.TrainImage, Pattern.TrainRegion, null, out underflow, out overflow, out newRegion);
			if (trainedPatternImage == null)
			{
				return null;
			}

			// The coordinate space tree is edited on this copy and not on the image returned by
			// the crop.
			ICogImage cpy = CogSerializer.DeepCopyObject(trainedPatternImage) as ICogImage;

			//Preserve the original SelectedSpaceName.
			string oldSelectedSpaceName = cpy.CoordinateSpaceTree.RootName;
			ICogTransform2D map = cpy.GetTransform(oldSelectedSpaceName, "#");
			CogCoordinateSpaceTree root = cpy.CoordinateSpaceTree;
			root.AddSpace(oldSelectedSpaceName, "VisionProCognoidIsAddingASpecialName#TrainImage#", map, false, CogAddSpaceConstants.Unspecified);
			root.ChangeName("VisionProCognoidIsAddingASpecialName#TrainImage#", "_TrainImage#");

			return cpy;
		}

		/// <summary>
		/// Builds an 8-bit mask of the cropped train region: 255 inside the region and 0 in the
		/// rest of the bounding box. When the pattern has a train image mask, that mask is laid
		/// over it before the outside is cleared to 0 again.
		/// </summary>
		private CogImage8Grey GetTrainedPatternImageMask()
		{
			if (Pattern == null || Pattern.TrainImage == null || !Pattern.Trained) return null;

			CogCopyRegion cropTool = new CogCopyRegion();
			cropTool.RegionMode = Pattern.TrainRegionMode;
			cropTool.FillBoundingBoxValue = 0;
			cropTool.FillBoundingBox = true;
			cropTool.FillRegionValue = 255;
			cropTool.FillRegion = true;

			bool underflow, overflow;
			ICogRegion newRegion;
			ICogImage trainedPatternImage = cropTool.Execute(Pattern.TrainImage,
				Pattern.TrainRegion, null, out underflow, out overflow, out newRegion);

			if (trainedPatternImage == null)
			{
				return null;
			}

			// Only when a train image mask exists: it is copied into the cropped image at its
			// offsets, then the bounding box fill is applied again.
			if (Pattern.TrainImageMask != null)
			{
				cropTool.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
				cropTool.FillBoundingBox = false;
				cropTool.FillRegion = false;
				// Offsets are negated. A mask offset of (10, 4) gives input alignment (-10, -4).
				cropTool.InputImageAlignmentX = -1 * Pattern.TrainImageMaskOffsetX;
				cropTool.InputImageAlignmentY = -1 * Pattern.TrainImageMaskOffsetY;
				cropTool.ImageAlignmentEnabled = true;
				cropTool.Execute(Pattern.TrainImageMask, null, trainedPatternImage, out underflow, out overflow, out newRegion);

				ICogImage tmp = CogSerializer.DeepCopyObject(trainedPatternImage) as ICogImage; //the second copy is a work around

				cropTool.RegionMode = Pattern.TrainRegionMode;
				cropTool.FillBoundingBoxValue = 0;
				cropTool.FillBoundingBox = true;
				cropTool.FillRegion = false;
				cropTool.ImageAlignmentEnabled = false;
				// Reads from the tmp copy and writes into trainedPatternImage, so the source and
				// destination of this pass are different images.
				cropTool.Execute(tmp, Pattern.TrainRegion, trainedPatternImage, out underflow, out overflow, out newRegion);
			}

			ICogImage cpy = CogSerializer.DeepCopyObject(trainedPatternImage) as ICogImage;

			//Preserve the original SelectedSpaceName.
			string oldSelectedSpaceName = cpy.CoordinateSpaceTree.RootName;
			ICogTransform2D map = cpy.GetTransform(oldSelectedSpaceName, "#");
			CogCoordinateSpaceTree root = cpy.CoordinateSpaceTree;
			root.AddSpace(oldSelectedSpaceName, "VisionProCognoidIsAddingASpecialName#TrainImage#", map, false, CogAddSpaceConstants.Unspecified);
			root.ChangeName("VisionProCognoidIsAddingASpecialName#TrainImage#", "_TrainImage#");

			// The as cast yields null for a non-grey image. The display handler then skips the
			// mask graphic.
			return cpy as CogImage8Grey;
		}

		/// <summary>
		/// Colors the mask by value: bytes 0 to 127 are dark red at half transparency, and 128 to
		/// 255 are yellow at full transparency. With the 0 and 255 mask from
		/// GetTrainedPatternImageMask, the area outside the region is tinted and the region itself
		/// stays clear.
		/// </summary>
		private CogMaskGraphic CreateMaskGraphic( CogImage8Grey mask )
		{
			AssertSafe();
			CogMaskGraphic gr = new CogMaskGraphic();

			// The counter is a short because a byte counter wraps from 255 to 0 and the test b <
			// 256 would never fail.
			for( short b=0; b < 256; b++ )
			{
				CogColorConstants color;
				CogMaskGraphicTransparencyConstants transparency;
				if( b < 128 )
				{
					color = CogColorConstants.DarkRed;
					transparency = CogMaskGraphicTransparencyConstants.Half;
				}
				else
				{
					color = CogColorConstants.Yellow;
					transparency = CogMaskGraphicTransparencyConstants.Full;
				}

				gr.SetColorMap( (byte)b, color );
				gr.SetTransparencyMap( (byte)b, transparency );
			}

			gr.Image = mask;
			gr.Color = CogColorConstants.None;

			// Reads Pattern.TrainImage without a null check. The display handler calls this only
			// for a trained pattern whose mask was built from a train image.
			if(Pattern.TrainImage.SelectedSpaceName == "#")
			{
				SetToPoundSpaceEquivalent(gr);
			}

			return gr;
		}

		/// <summary>
		/// Returns null when the region or the image is null. Otherwise it returns a
		/// non-interactive clone, so the display never edits the pattern's own region. A clone
		/// whose space resolves to pixel space "#" is moved to "_TrainImage#".
		/// </summary>
		private ICogGraphicInteractive CreateRegionGraphic( ICogRegion region, ICogImage image )
		{
			AssertSafe();
			if (region == null) return null;
			if (image == null) return null;
			ICogGraphicInteractive graphic = (ICogGraphicInteractive) ((ICloneable) region).Clone();
			graphic.Interactive = false;

			CogCoordinateSpaceTree tree = image.CoordinateSpaceTree;
			// The graphic's space name is resolved relative to the image's selected space to find
			// the full name.
			string fullNameOfModelSpace = tree.ResolvePartialName(image.SelectedSpaceName, graphic.SelectedSpaceName);
			if(fullNameOfModelSpace == "#")
			{
				SetToPoundSpaceEquivalent(graphic);
			}
			return graphic;
		}

		/// <summary>
		/// Returns null when either argument is null. Otherwise it builds non-interactive axes that
		/// use the origin transform, with an X axis 24 long and aspect 1.0. They are moved to
		/// "_TrainImage#" when the image's selected space is "#".
		/// </summary>
		private CogCoordinateAxes CreateOriginGraphic( CogTransform2DLinear origin, ICogImage image )
		{
			AssertSafe();
			if (origin == null) return null;
			if (image == null) return null;

			CogCoordinateAxes graphic = new CogCoordinateAxes();
			graphic.Transform = origin;
			graphic.DisplayedXAxisLength = 24;
			graphic.DisplayedAspect = 1.0;
			graphic.Interactive = false;

			if(image.SelectedSpaceName == "#")
			{
				SetToPoundSpaceEquivalent(graphic);
			}
			return graphic;
		}

		/// <summary>
		/// The pattern preview is rebuilt when the pattern, its Trained flag, its origin or any
		/// origin component changes.
		/// </summary>
		private void InitializeCtlPatternDisplay()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate patternDisplayWatcher = CreateGate("Pattern", "Pattern.Trained",
				"Pattern.Origin", "Pattern.Origin.Rotation", "Pattern.Origin.Skew", "Pattern.Origin.Scaling",
				"Pattern.Origin.TranslationX", "Pattern.Origin.TranslationY");
			patternDisplayWatcher.Changed += new CogChangedEventHandler(patternDisplayWatcher_Changed);
		}

		/// <summary>
		/// Rebuilds the preview from scratch: it clears the static graphics, shows nothing for an
		/// untrained or missing pattern, and otherwise adds the cropped image, the mask, the region
		/// and the origin axes before fitting.
		/// </summary>
		private void patternDisplayWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();
			// For some reason the control's static graphics aren't tied to the subject,
			// so we are sort of forced to reset them manually, which introduces the
			// possibility of the control getting desynchronized with the rest of the tool.

			ctlPatternDisplay.StaticGraphics.Clear();
			if (Pattern == null || !Pattern.Trained)
			{
				ctlPatternDisplay.Image = null;
				return;
			}

			// Drawing is suspended while the image and graphics are replaced, and resumes when the
			// using block ends.
			using (new CogDrawingSuspender(ctlPatternDisplay))
			{
				ctlPatternDisplay.Image = GetTrainedPatternImage(); //deep copies

				CogImage8Grey mask = GetTrainedPatternImageMask();
				if (mask != null)
				{
					CogMaskGraphic gr = CreateMaskGraphic(mask);
					ctlPatternDisplay.StaticGraphics.Add(gr, "Mask");
				}

				if (Pattern.TrainRegion != null)
				{
					ICogGraphicInteractive grTrainRegion = CreateRegionGraphic(Pattern.TrainRegion, ctlPatternDisplay.Image);
					if (grTrainRegion != null)
					{
						ctlPatternDisplay.StaticGraphics.Add(grTrainRegion, "Pattern Region");
					}
				}

				if (Pattern.Origin != null)
				{
					CogCoordinateAxes grTrainOrigin = CreateOriginGraphic(Pattern.Origin, ctlPatternDisplay.Image);
					if (grTrainOrigin != null)
					{
						ctlPatternDisplay.StaticGraphics.Add(grTrainOrigin, "Pattern Origin");
					}
				}

				// Fits the view to the newly set cropped pattern image.
				ctlPatternDisplay.Fit(true);
			}
		}
		#endregion

		#region LoadPattern related

		/// <summary>
		/// Has no gate: enablement depends only on SubjectInUse and on Subject being set.
		/// InitializeControl also subscribes the handler to subject changes.
		/// </summary>
		private void InitializeBtnLoadPattern()
		{
			CogChangedEventHandler OnEnable = delegate
			{
				btnLoadPattern.Enabled = !SubjectInUse && Subject != null;
			};

			EventHandler OnClick = new EventHandler(btnLoadPattern_Click);
			InitializeButton(btnLoadPattern, OnEnable,  OnClick);
		}

		/// <summary>
		/// Loads a serialized object from the chosen file. Only a CogPMRedLinePattern is assigned
		/// to Subject.Pattern. Any other type, or any exception while loading, shows the same
		/// localized error naming the file.
		/// </summary>
		private void btnLoadPattern_Click(object sender, EventArgs e)
		{
		    var fileDialog = new OpenFileDialog
		    {
		        Title = LocalizeString("RkLoadPatternTitle"),
		        CheckFileExists = true,
		        Filter = LocalizeString("RkLoadPatternFilter")
		    };
		    if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					using (new CogWaitCursor())
					{
						var pattern = CogSerializer.LoadObjectFromFile(fileDialog.FileName);
						if (pattern is CogPMRedLinePattern)
							Subject.Pattern = (CogPMRedLinePattern) pattern;
						else
						{
							string caption = LocalizeString("RkLoadErrorCaption");
							string message = string.Format(LocalizeString("RkLoadPatternError"),
								fileDialog.FileName);
							MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				catch (Exception)
				{
					string caption = LocalizeString("RkLoadErrorCaption");
					string message = string.Format(LocalizeString("RkLoadPatternError"), fileDialog.FileName);
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion

		#region SavePattern related

		/// <summary>
		/// Save is enabled only when the subject is not in use and a pattern exists. The gate on
		/// "Pattern" re-checks this when the pattern is replaced.
		/// </summary>
		private void InitializeBtnSavePattern()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate watcher = CreateGate("Pattern");

			CogChangedEventHandler OnEnable = delegate
			{
				btnSavePattern.Enabled = !SubjectInUse && Pattern != null;
			};

			EventHandler OnClick = new EventHandler(btnSavePattern_Click);
			InitializeButton(btnSavePattern, watcher, OnEnable, OnClick);
		}

		/// <summary>
		/// Serializes the current pattern to the chosen file with BinaryFormatter. An overwrite
		/// prompt guards existing files, and a failed save shows the exception message.
		/// </summary>
		private void btnSavePattern_Click(object sender, EventArgs e)
		{
		    var fileDialog = new SaveFileDialog
		    {
		        Title = LocalizeString("RkSavePatternTitle"),
		        OverwritePrompt = true,
		        Filter = LocalizeString("RkSavePatternFilter")
		    };

		    if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				using (new CogWaitCursor())
				{
					try
					{
						CogSerializer.SaveObjectToFile(Pattern, fileDialog.FileName, typeof(BinaryFormatter));
					}
					catch (Exception exception)
					{
						MessageBox.Show(exception.Message, LocalizeString("RkSaveErrorCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
		#endregion

		#region Train related

		/// <summary>
		/// Both Train buttons are enabled only when the subject is not in use, a pattern exists and
		/// it has a train image.
		/// </summary>
		private void InitializeBtnTrain()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate trainingGate = CreateGate("Pattern", "Pattern.TrainImage");

			CogChangedEventHandler OnEnable = delegate
			{
				AssertSafe();
				if (SubjectInUse || Pattern == null) 
				{
					btnTrain.Enabled = false;
					btnTrain2.Enabled = false;
					return;
				}

				btnTrain.Enabled = Pattern.TrainImage != null;
				btnTrain2.Enabled = Pattern.TrainImage != null;
			};

			EventHandler OnClick = new EventHandler(btnTrain_Click);
			InitializeButton(btnTrain, trainingGate, OnEnable, OnClick);
			InitializeButton(btnTrain2, trainingGate, OnEnable, OnClick);
		}

		/// <summary>
		/// The wait cursor is disposed in finally, so it is restored even when training throws. A
		/// failure is reported with the exception message.
		/// </summary>
		private void btnTrain_Click(object sender, EventArgs e)
		{
			CogWaitCursor cursor = new CogWaitCursor();
			try
			{
				Pattern.Train();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, LocalizeString("RkTrainingError"));
			}
			finally
			{
				cursor.Dispose();
			}
		}
		#endregion

		#region GrabTrainImage related

		/// <summary>
		/// Grab is enabled only when the subject is not in use and both an input image and a
		/// pattern exist.
		/// </summary>
		private void InitializeBtnGrabTrainImage()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate watcher = CreateGate("InputImage", "Pattern");

			CogChangedEventHandler OnEnable = delegate
			{
				AssertSafe();
				bool newBtnGrabTrainImageEnabled = !SubjectInUse && InputImage != null && Pattern != null;
				btnGrabTrainImage.Enabled = newBtnGrabTrainImageEnabled;
			};

			EventHandler OnClick = new EventHandler(btnGrabTrainImage_Click);
			InitializeButton(btnGrabTrainImage, watcher, OnEnable, OnClick);
		}

		/// <summary>
		/// Copies the tool's input image into the pattern as its train image. An ArgumentException
		/// from the setter is shown as an invalid train image message, and other exceptions are not
		/// caught here.
		/// </summary>
		private void btnGrabTrainImage_Click(object sender, EventArgs e)
		{
			try
			{
				if (InputImage == null) Pattern.TrainImage = null;
				else Pattern.TrainImage = InputImage;
			}
			catch (ArgumentException)
			{
				MessageBox.Show(LocalizeString("RkInvalidTrainImage"),
					LocalizeString("RkInvalidTrainImageCaption"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region TrainRegionMode related

		/// <summary>
		/// Only the two pixel-aligned bounding box modes are listed, each paired with its localized
		/// display text in the combo box Tag.
		/// </summary>
		private void InitializeCboTrainRegionMode()
		{
			// Bind the acceptable enum values to the control tag.
			Hashtable enumToStringEntries = new Hashtable();
			enumToStringEntries[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("RkRegionModePixelAlignedBoundingBox");
			enumToStringEntries[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString("RkRegionModePixelAlignedBoundingBoxAdjustMask");
			cboTrainRegionMode.Tag = enumToStringEntries;
		}
		#endregion

		#region CtlTrainRegion related

		/// <summary>
		/// The train region editor is rebound on every subject change, and its image follows the
		/// pattern's train image, or null when there is no pattern.
		/// </summary>
		private void InitializeCtlTrainRegion()
		{
			RegisterComponent(ctlTrainRegion, false, false);

			AssertSubjectNotInUseBecauseInConstructor();
			mInitializeFromSubjectDelegate += delegate
			{
				AssertSafe();
				ctlTrainRegion.SetSubjectAndInitialize(Subject);
			};

			ICogGate trainImageWatcher = CreateGate("Pattern.TrainImage");
			trainImageWatcher.Changed += delegate
			{
				AssertSafe();
				ctlTrainRegion.Image = Pattern != null ? Pattern.TrainImage : null;
			};
		}
		#endregion

		#region CtlTrainOrigin related

		/// <summary>
		/// The origin axes editor is bound to the "PatternOrigin" record content found under the
		/// "TrainImage" sub-record of the tool's current record. When either record is missing it
		/// is bound to null.
		/// </summary>
		private void InitializeCtlTrainOrigin()
		{
			RegisterComponent(ctlTrainOrigin);

			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate patternWatcher = CreateGate("Pattern");
			patternWatcher.Changed += delegate
			{
				AssertSafe();
				ICogRecord patternOriginRecord = null;
				if (Subject != null)
				{
					ICogRecord currentRecord = Subject.CreateCurrentRecord();
					if (currentRecord.SubRecords.ContainsKey("TrainImage"))
						patternOriginRecord = currentRecord.SubRecords["TrainImage"];
				}

				if (patternOriginRecord != null && patternOriginRecord.SubRecords.ContainsKey("PatternOrigin"))
				{
					ICogRecord record = patternOriginRecord.SubRecords["PatternOrigin"];
					ctlTrainOrigin.SetSubjectAndInitialize((CogCoordinateAxes) record.Content);
				}
				else ctlTrainOrigin.SetSubjectAndInitialize(null);
			};

			// Initialize the image
			ICogGate trainImageWatcher = CreateGate("Pattern.TrainImage");
			trainImageWatcher.Changed += delegate
			{
				AssertSafe();
				// With no pattern, the origin editor keeps its previous image.
				if (Pattern != null) ctlTrainOrigin.Image = Pattern.TrainImage;
			};
		}
		#endregion

		#region BtnCenterOrigin related

		/// <summary>
		/// Center Origin is usable while the subject is in use only when delegate queuing is on,
		/// and only while the train region and train image both exist.
		/// </summary>
		private void InitializeBtnCenterOrigin()
		{
			AssertSubjectNotInUseBecauseInConstructor();

		    CogChangedEventHandler OnEnable = delegate
			{
				btnCenterOrigin.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasPatternTrainRegionAndImage;
			};

			EventHandler OnClick = InitializeBtnCenterOrigin_Click;
			ICogGate patternTrainRegionAndImageWatcher = CreateGate("Pattern.TrainRegion", "Pattern.TrainImage");
			patternTrainRegionAndImageWatcher.Changed += Subject_PatternTrainRegionAndImageChanged;
			InitializeButton(btnCenterOrigin, OnEnable, OnClick);
		}

		/// <summary>
		/// While the subject is in use, the origin change is queued on the delegate queue.
		/// Otherwise it runs at once.
		/// </summary>
		private void InitializeBtnCenterOrigin_Click(object sender, EventArgs e)
		{
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(
					new EventHandler(InitializeBtnCenterOriginClick), sender, e));
			}
			else
			{
				InitializeBtnCenterOriginClick(sender, e);
			}
		}

		/// <summary>
		/// Maps the train region into the train image's "." space and sets the origin translation
		/// to the center of its enclosing rectangle. A region bounded by (100, 50) with width 40
		/// and height 20 gives origin (120, 60). The cast fails when TrainRegion is not an
		/// ICogShape.
		/// </summary>
		private void InitializeBtnCenterOriginClick(object sender, EventArgs e)
		{
			AssertSafe();
			ICogTransform2D trainImageToTrainRegion = Pattern.TrainImage.GetTransform(".", ((ICogShape)Pattern.TrainRegion).SelectedSpaceName);
			ICogShape regionInTrainImage = ((ICogShape)Pattern.TrainRegion).Map(trainImageToTrainRegion, CogCopyShapeConstants.GeometryOnly);
			CogRectangle bounds = regionInTrainImage.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
			Pattern.Origin.TranslationX = bounds.CenterX;   //these are in train image's space
			Pattern.Origin.TranslationY = bounds.CenterY;
		}

		/// <summary>
		/// Refreshes the cached flag and applies the same enable rule as the OnEnable handler,
		/// because the button is set up without a gate.
		/// </summary>
		private void Subject_PatternTrainRegionAndImageChanged(object sender, CogChangedEventArgs e)
		{
			mHasPatternTrainRegionAndImage = Pattern != null && Pattern.TrainRegion != null && Pattern.TrainImage != null;
			btnCenterOrigin.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasPatternTrainRegionAndImage;
		}
		#endregion

		#endregion

		#region Search Parameters - Search Region Pane

		#region CboSearchRegionMode related

		/// <summary>
		/// The search region mode combo offers the same two pixel-aligned modes as the train region
		/// mode combo.
		/// </summary>
		private void InitializeCboSearchRegionMode()
		{
			Hashtable enumToStringEntries = new Hashtable();
			enumToStringEntries[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("RkRegionModePixelAlignedBoundingBox");
			enumToStringEntries[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString("RkRegionModePixelAlignedBoundingBoxAdjustMask");
			cboSearchRegionMode.Tag = enumToStringEntries;
		}
		#endregion

		#region CtlSearchRegion related

		/// <summary>
		/// The search region editor is rebound on every subject change, and its image follows the
		/// tool's input image.
		/// </summary>
		private void InitializeCtlSearchRegion()
		{
			RegisterComponent(ctlSearchRegion);

			AssertSubjectNotInUseBecauseInConstructor();
			mInitializeFromSubjectDelegate += delegate
			{
				AssertSafe();
				ctlSearchRegion.SetSubjectAndInitialize(Subject);
			};

			ICogGate inputImageWatcher = CreateGate("InputImage");
			inputImageWatcher.Changed += delegate
			{
				AssertSafe();
				ctlSearchRegion.Image = InputImage;
			};
		}
		#endregion

		#endregion

		#region Results Pane

		#region CtlResults related

		/// <summary>
		/// The results grids are rebound only when the change carries state flag 4096. Calls that
		/// pass CogChangedEventArgs(-1) have every bit set, so the first call and each subject
		/// change always rebind. The floating results window, when open, is rebound as well.
		/// </summary>
		private void InitializeResultsControl()
		{
			CogChangedEventHandler resultsHandler = delegate(object sender, CogChangedEventArgs e)
			{
				if ((e.StateFlags & 4096L) != 0)
				{
					AssertSafe();
					ctlResultsLocal.SetSubjectAndInitialize(Results);
					SetFloatingResultsSubject(Results);
				}
			};

			RegisterComponent(ctlResultsLocal);
			AssertSubjectNotInUseBecauseInConstructor();
			resultsHandler(this, new CogChangedEventArgs(-1));
			mInitializeFromSubjectDelegate += resultsHandler;
			mSubjectValuesChangedDelegate += resultsHandler;

			// Adapts the "LastRun.InputImage.CompositeResultGraphics" collection on this control
			// into a selector bound to the local results selector.
			mLocalResultSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(
				this, "LastRun.InputImage.CompositeResultGraphics"), ctlResultsLocal.ResultSelector);
		}
		#endregion

		#endregion

		#region General helper methods

		/// <summary>
		/// For controls without a gate: sets the state now, then re-evaluates on SubjectInUse,
		/// queuing and subject changes.
		/// </summary>
		private void InitializeControl(CogChangedEventHandler OnEnable)
		{
			AssertSubjectNotInUseBecauseInConstructor();
			OnEnable(this, new CogChangedEventArgs(-1));	// initialize
			mSubjectInUseChangedDelegate += OnEnable;		// watch for SubjectInUse changes
			mEnableDelegateQueuingChangedDelegate += OnEnable; // also watch for EnableDelegateQueuing changes
			mInitializeFromSubjectDelegate += OnEnable;		// also watch for Subject changes
		}

		/// <summary>
		/// For gated controls: sets the state now, then re-evaluates on gate changes, SubjectInUse
		/// and queuing changes. Unlike the overload without a gate, it does not subscribe to
		/// subject changes.
		/// </summary>
		private void InitializeControl(ICogGate enabler, CogChangedEventHandler OnEnable)
		{
			AssertSubjectNotInUseBecauseInConstructor();

			OnEnable(this, new CogChangedEventArgs(-1));	// initialize state
			enabler.Changed += OnEnable;        // subsequently use gate to watch for changes given in 'path'
			mSubjectInUseChangedDelegate += OnEnable;	// ... and SubjectInUse changes
			mEnableDelegateQueuingChangedDelegate += OnEnable;  // ... and EnableDelegateQueuing changes
		}

		/// <summary>
		/// Wires enablement through InitializeControl and adds the click handler to the button.
		/// </summary>
		private void InitializeButton(Button button, CogChangedEventHandler OnEnable, EventHandler OnClick)
		{
			InitializeControl(OnEnable);
			button.Click += OnClick;
		}

		private void InitializeButton(Button button, ICogGate enabler,
			CogChangedEventHandler OnEnable, EventHandler OnClick)
		{
			InitializeControl(enabler, OnEnable);
			button.Click += OnClick;
		}

		/// <summary>
		/// The accuracy mode combo Tag maps the Fast, Standard and Accurate modes to localized
		/// text.
		/// </summary>
		private void InitializeCboAccuracyMode()
		{
			Hashtable e = new Hashtable();
			e[CogPMRedLineAccuracyModeConstants.Fast] = LocalizeString("RkAccuracyModeFast");
			e[CogPMRedLineAccuracyModeConstants.Standard] = LocalizeString("RkAccuracyModeStandard");
			e[CogPMRedLineAccuracyModeConstants.Accurate] = LocalizeString("RkAccuracyModeAccurate");
			cboAccuracyMode.Tag = e;
		}

		/// <summary>
		/// Force-disables the coarse accept fraction box when run parameters exist and their enable
		/// flag is off. With no run parameters it is not forced off.
		/// </summary>
		private void InitializeNumCoarseAcceptThresholdFraction()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate CoarseAcceptThresholdFractionEnabledWatcher = CreateGate("RunParams.CoarseAcceptThresholdFractionEnabled");
			CoarseAcceptThresholdFractionEnabledWatcher.Changed += delegate
			{
				AssertSafe();
				bool caeDisabled = RunParams != null && !RunParams.CoarseAcceptThresholdFractionEnabled;
				mPropertyProvider.SetForceDisabled(numCoarseAcceptThresholdFraction, caeDisabled);
			};
		}

		/// <summary>
		/// Sets up a zone's Single and Fine toggle button and returns the gate on its configuration
		/// path. The zone path drops the last segment, so "RunParams.ZoneAngle.Configuration" gives
		/// "RunParams.ZoneAngle". The button is enabled only while the zone gate is connected to a
		/// non-null value.
		/// </summary>
		private ICogGate InitializeZoneConfigurationButton(Button control, string path)
		{
			string zonePath = path.Substring(0, path.LastIndexOf('.'));

			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate configurationEnabler = CreateGate(zonePath);
			CogChangedEventHandler OnControlEnableChanged = delegate
			{
				AssertSafe();
				control.Enabled = (!SubjectInUse || EnableDelegateQueuing) &&
					configurationEnabler.ValueProxy.IsConnected && configurationEnabler.ValueProxy.Value != null;
			};

			ICogGate watcher = CreateGate(path);
			// A MethodInvoker with no arguments, so it can be queued as a DelegateQueueItem with
			// null arguments.
			MethodInvoker OnClick = delegate
			{
				AssertSafe();
				CogPMRedLineZoneConstants newConfiguration;
				// Image 11 ("left.png") is shown for Single, so a click while it is shown switches
				// to Fine, and otherwise to Single. The configuration gate then swaps the image to
				// 12 ("right.png") or back.
				if (control.ImageIndex == 11) newConfiguration = CogPMRedLineZoneConstants.Fine;
				else newConfiguration = CogPMRedLineZoneConstants.Single;
				watcher.ValueProxy.Value = newConfiguration;
				// After the configuration changes, the electric delegate runs when the electric
				// provider is active.
				if (mElectricProvider.Active) mPropertyProvider.ExecuteElectricDelegate();
			};

			EventHandler OnClickDelegate = delegate
			{
				if (SubjectInUse)
				{
					mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(OnClick, null));
				}
				else
				{
					OnClick();
				}
			};

			InitializeButton(control, configurationEnabler, OnControlEnableChanged, OnClickDelegate);

			CogChangedEventHandler OnCurrentConfigurationChanged = delegate
			{
				AssertSafe();
				if (watcher.ValueProxy.IsConnected)
				{
					if ((CogPMRedLineZoneConstants)watcher.ValueProxy.Value == CogPMRedLineZoneConstants.Single)
						control.ImageIndex = 11;
					else control.ImageIndex = 12;
				}
			};

			// Called once now so the button image matches the current configuration before any
			// change arrives.
			OnCurrentConfigurationChanged(this, new CogChangedEventArgs(-1));
			watcher.Changed += OnCurrentConfigurationChanged;
			return watcher;
		}

		/// <summary>
		/// On Single, only the nominal box is editable. On any other configuration, nominal is
		/// force-disabled and low, high and overlap are enabled. Nothing changes while the gate is
		/// disconnected.
		/// </summary>
		private void InitializeZoneControls(string path, Button mode,
			CogNumericUpDown nominal, CogNumericUpDown low, CogNumericUpDown high, CogNumericUpDown overlap)
		{
			ICogGate watcher = InitializeZoneConfigurationButton(mode, path);
			watcher.Changed += delegate
			{
				if (watcher.ValueProxy.IsConnected)
				{
					bool single = (CogPMRedLineZoneConstants)watcher.ValueProxy.Value == CogPMRedLineZoneConstants.Single;
					mPropertyProvider.SetForceDisabled(nominal, !single);
					mPropertyProvider.SetForceDisabled(low, single);
					mPropertyProvider.SetForceDisabled(high, single);
					mPropertyProvider.SetForceDisabled(overlap, single);
				}
			};
		}

		/// <summary>
		/// Angle zones also get degree and radian unit buttons, each linked to its numeric box.
		/// </summary>
		private void InitializeZoneAngleControls()
		{
			InitializeZoneControls("RunParams.ZoneAngle.Configuration",
				btnAngle, numAngleNominal, numAngleLow, numAngleHigh, numAngleOverlap);

			mDegRadMap[btnAngleNominal] = numAngleNominal;
			mDegRadMap[btnAngleLow] = numAngleLow;
			mDegRadMap[btnAngleHigh] = numAngleHigh;
			mDegRadMap[btnAngleOverlap] = numAngleOverlap;
			btnAngleNominal.NumericControl = numAngleNominal;
			btnAngleLow.NumericControl = numAngleLow;
			btnAngleHigh.NumericControl = numAngleHigh;
			btnAngleOverlap.NumericControl = numAngleOverlap;
		}

		/// <summary>
		/// Scale zones use the same Single and Fine wiring, without unit buttons.
		/// </summary>
		private void InitializeZoneScaleControls()
		{
			InitializeZoneControls("RunParams.ZoneScale.Configuration",
				btnScale, numScaleNominal, numScaleLow, numScaleHigh, numScaleOverlap);
		}

		/// <summary>
		/// Looks up a key in the CogResourceKeys resources through CogLocalizer.
		/// </summary>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}

		private static string WrapLocalizeString(string key)
		{
			return CogHandy.WrapText(LocalizeString(key),100);
		}

		/// <summary>
		/// Wraps the localized tooltip text through CogHandy.WrapText with a limit of 100 before
		/// assigning it.
		/// </summary>
		private void ToolTipSet(Control target, string key)
		{
			mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys),key), 100));
		}

		/// <summary>
		/// Replaces the designer's "~" placeholder texts with localized strings and sets the
		/// tooltips of the tab pages' controls and the toolbar button.
		/// </summary>
		private void LocalizeStrings()
		{
			// Top Level Tab Pages
			tpgSettings.Text = LocalizeString("RkTrainParamsTab");
			tpgTrainRegionAndOrigin.Text = LocalizeString("RkTrainRegionAndOriginTab");
			tpgRunParams.Text = LocalizeString("RkRunParamsTab");
			tpgSearchRegion.Text = LocalizeString("RkSearchRegionTab");
			tpgGraphics.Text = LocalizeString("RkGraphicsTab");
			tpgResults.Text = LocalizeString("RkResultsTab");

			// Train Params Tab
			lblPattern.Text = LocalizeString("RkPattern");
			grpGrainLimits.Text = LocalizeString("RkGrainLimits");
			chkGrainLimitCoarseAutoSelect.Text = LocalizeString("RkAuto");
			chkGrainLimitFineAutoSelect.Text = LocalizeString("RkAuto");
			lblGrainLimitCoarse.Text = LocalizeString("RkGrainLimitCoarse");
			lblGrainLimitFine.Text = LocalizeString("RkGrainLimitFine");
			lblFeatureThreshold.Text = LocalizeString("RkFeatureThreshold");
			
			chkTrainTimeoutEnabled.Text = LocalizeString("RkTrainTimeoutEnabled");
			lblTrainMilliseconds.Text = LocalizeString("RkMilliseconds");
			btnLoadPattern.Text = LocalizeString("RkLoadPattern");
			btnSavePattern.Text = LocalizeString("RkSavePattern");
			btnTrain.Text = LocalizeString("RkTrain");
			btnGrabTrainImage.Text = LocalizeString("RkGrabTrainImage");

			// Train Region and Origin
			grpTrainRegion.Text = LocalizeString("RkTrainRegion");
			grpTrainOrigin.Text = LocalizeString("RkTrainOrigin");
			lblTrainRegionMode.Text = LocalizeString("RkRegionMode");
			btnCenterOrigin.Text = LocalizeString("RkCenterOrigin");
			btnTrain2.Text = LocalizeString("RkTrain");

			// Run Params Tab
			lblNumberToFind.Text = LocalizeString("RkNumberToFind");
			chkReturnAllResults.Text = LocalizeString("RkReturnAllResults");
			lblAcceptThreshold.Text = LocalizeString("RkAcceptThreshold");
			chkIgnorePolarity.Text = LocalizeString("RkIgnorePolarity");
			lblContrastFractionThreshold.Text = LocalizeString("RkContrastFractionThreshold");
			chkScoreUsingClutter.Text = LocalizeString("RkScoreUsingClutter");
			chkCoarseAcceptThresholdFractionEnabled.Text = LocalizeString("RkCoarseAcceptThresholdFraction");
			lblAccuracyMode.Text = LocalizeString("RkAccuracyMode");
			chkTimeoutEnabled.Text = LocalizeString("RkTimeout");
			lblMilliseconds.Text = LocalizeString("RkMilliseconds");

			lblDOFZone.Text = LocalizeString("RkDOFZone");
			lblDOFNominal.Text = LocalizeString("RkDOFNominal");
			lblDOFLow.Text = LocalizeString("RkDOFLow");
			lblDOFHigh.Text = LocalizeString("RkDOFHigh");
			lblDOFOverlap.Text = LocalizeString("RkDOFOverlap");
			lblDOFAngle.Text = LocalizeString("RkDOFAngle");
			lblDOFScale.Text = LocalizeString("RkDOFScale");
			lblXYOverlap.Text = LocalizeString("RkXYOverlap");

			// Search Region Tab
			lblSearchRegionMode.Text = LocalizeString("RkRegionMode");

			// Graphics Tab
			grpTrainFeatures.Text = LocalizeString("RkTrainFeatures");
			chkShowSearchImageMask.Text = LocalizeString("RkShowSearchImageMask");
			chkShowTrainImageMask.Text = LocalizeString("RkShowTrainImageMask");
			chkShowTrainImagePatternFeatures.Text = LocalizeString("RkShowTrainImagePatternFeatures");
			grpResults.Text = LocalizeString("RkResults");
			chkShowOrigins.Text = LocalizeString("RkShowOrigins");
			chkShowCoordinateAxes.Text = LocalizeString("RkShowCoordinateAxes");
			chkShowMatchRegions.Text = LocalizeString("RkShowMatchRegions");
			chkShowMatchInfo.Text = LocalizeString("RkShowMatchInfo");
			grpDiagnostics.Text = LocalizeString("RkDiagnostics");
			lblShowInputImage.Text = LocalizeString("RkShowInputImage");
			radShowInputImageWithoutCopy.Text = LocalizeString("RkShowInputImageWithoutCopy");
			radShowInputImageWithCopy.Text = LocalizeString("RkShowInputImageWithCopy");
			radShowInputImageNone.Text = LocalizeString("RkShowInputImageNone");
			chkShowSearchRegion.Text = LocalizeString("RkShowSearchRegion");
			chkShowDiagnosticSearchImageMask.Text = LocalizeString("RkShowDiagnosticSearchImageMask");

			// Toolbar
			tbbImageMaskEditor.ToolTipText = LocalizeString("RkImageMaskEditorTip");

			// Tooltips
			ToolTipSet(lblPattern, "RkPatternTip");
			ToolTipSet(btnLoadPattern, "RkLoadPatternTip");
			ToolTipSet(btnSavePattern, "RkSavePatternTip");
			ToolTipSet(btnTrain, "RkTrainTip");
			ToolTipSet(btnGrabTrainImage, "RkGrabTrainImageTip");

			ToolTipSet(chkTrainTimeoutEnabled, "RkTrainTimeoutEnabledTip");
			ToolTipSet(numTrainTimeout, "RkTrainTimeoutTip");
			ToolTipSet(lblFeatureThreshold, "RkFeatureThresholdTip");
			ToolTipSet(numFeatureThreshold, "RkFeatureThresholdTip");
			ToolTipSet(chkGrainLimitCoarseAutoSelect, "RkGrainLimitCoarseAutoSelectTip");
			ToolTipSet(lblGrainLimitCoarse, "RkGrainLimitCoarseTip");
			ToolTipSet(numGrainLimitCoarse, "RkGrainLimitCoarseTip");
			ToolTipSet(chkGrainLimitFineAutoSelect, "RkGrainLimitFineAutoSelectTip");
			ToolTipSet(lblGrainLimitFine, "RkGrainLimitFineTip");
			ToolTipSet(numGrainLimitFine, "RkGrainLimitFineTip");
			ToolTipSet(grpGrainLimits, "RkGrainLimitsTip");

			ToolTipSet(grpTrainRegion, "RkTrainRegionTip");
			ToolTipSet(lblTrainRegionMode, "RkTrainRegionModeTip");
			ToolTipSet(cboTrainRegionMode, "RkTrainRegionModeTip");
			ToolTipSet(grpTrainOrigin, "RkTrainOriginTip");
			ToolTipSet(btnCenterOrigin, "RkCenterOriginTip");
			ToolTipSet(btnTrain2, "RkTrainTip");

			ToolTipSet(lblNumberToFind, "RkNumberToFindTip");
			ToolTipSet(numNumberToFind, "RkNumberToFindTip");
			ToolTipSet(chkReturnAllResults, "RkReturnAllResultsTip");
			ToolTipSet(lblAcceptThreshold, "RkAcceptThresholdTip");
			ToolTipSet(numAcceptThreshold, "RkAcceptThresholdTip");
			ToolTipSet(chkIgnorePolarity, "RkIgnorePolarityTip");
			ToolTipSet(lblContrastFractionThreshold, "RkContrastFractionThresholdTip");
			ToolTipSet(numContrastFractionThreshold, "RkContrastFractionThresholdTip");
			ToolTipSet(chkScoreUsingClutter, "RkScoreUsingClutterTip");
			ToolTipSet(lblAccuracyMode, "RkAccuracyModeTip");
			ToolTipSet(cboAccuracyMode, "RkAccuracyModeTip");
			ToolTipSet(chkTimeoutEnabled, "RkTimeoutEnabledTip");
			ToolTipSet(numTimeout, "RkTimeoutTip");
			ToolTipSet(chkCoarseAcceptThresholdFractionEnabled, "RkCoarseAcceptThresholdFractionEnabledTip");
			ToolTipSet(numCoarseAcceptThresholdFraction, "RkCoarseAcceptThresholdFractionTip");

			ToolTipSet(lblDOFAngle, "RkDOFAngleTip");
			ToolTipSet(numAngleNominal, "RkAngleNominalTip");
			ToolTipSet(btnAngleNominal, "RkAngleUnitsToggleTip");
			ToolTipSet(btnAngle, "RkDOFNominalRangeTip");
			ToolTipSet(numAngleLow, "RkAngleLowTip");
			ToolTipSet(btnAngleLow, "RkAngleUnitsToggleTip");
			ToolTipSet(numAngleHigh, "RkAngleHighTip");
			ToolTipSet(btnAngleHigh, "RkAngleUnitsToggleTip");
			ToolTipSet(numAngleOverlap, "RkAngleOverlapTip");
			ToolTipSet(btnAngleOverlap, "RkAngleUnitsToggleTip");
			
			ToolTipSet(lblDOFScale, "RkDOFScaleTip");
			ToolTipSet(numScaleNominal, "RkScaleNominalTip");
			ToolTipSet(btnScale, "RkDOFNominalRangeTip");
			ToolTipSet(numScaleLow, "RkScaleLowTip");
			ToolTipSet(numScaleHigh, "RkScaleHighTip");
			ToolTipSet(numScaleOverlap, "RkScaleOverlapTip");

			ToolTipSet(lblXYOverlap, "RkXYOverlapTip");
			ToolTipSet(numXYOverlap, "RkXYOverlapTip");

			ToolTipSet(lblSearchRegionMode, "RkSearchRegionModeTip");
			ToolTipSet(cboSearchRegionMode, "RkSearchRegionModeTip");

			ToolTipSet(grpTrainFeatures, "RkTrainFeaturesTip");
			ToolTipSet(chkShowSearchImageMask, "RkShowSearchImageMaskTip");
			ToolTipSet(chkShowTrainImageMask, "RkShowTrainImageMaskTip");
			ToolTipSet(chkShowTrainImagePatternFeatures, "RkShowFeaturesTip");

			ToolTipSet(grpResults, "RkResultsTip");
			ToolTipSet(chkShowOrigins, "RkShowOriginsTip");
			ToolTipSet(chkShowCoordinateAxes, "RkShowCoordinateAxesTip");
			ToolTipSet(chkShowMatchRegions, "RkShowMatchRegionsTip");
			ToolTipSet(chkShowMatchInfo, "RkShowMatchInfoTip");
			ToolTipSet(grpDiagnostics, "RkDiagnosticsTip");
			ToolTipSet(lblShowInputImage, "RkShowInputImageTip");
			ToolTipSet(radShowInputImageWithoutCopy, "RkShowInputImageWithoutCopyTip");
			ToolTipSet(radShowInputImageWithCopy, "RkShowInputImageWithCopyTip");
			ToolTipSet(radShowInputImageNone, "RkShowInputImageNoneTip");
			ToolTipSet(chkShowSearchRegion, "RkShowSearchRegionTip");
			ToolTipSet(chkShowDiagnosticSearchImageMask, "RkShowDiagnosticSearchImageMaskTip");
		}
		#endregion

		#region Private helper methods

		/// <summary>
		/// Every gate made here is recorded in mGates, so it is retargeted on subject changes and
		/// disposed with the control.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate gate = new CogGate(this, Subject, path);
			mGates.Add(gate);
			return gate;
		}

	    private void AssertSubjectNotInUseBecauseInConstructor()
	    {
	    }

		#region Properties that don't necessarily get a form; convenient shortcuts.

		/// <summary>
		/// Convenience accessors below return null, or 0 for offsets, when the subject or pattern
		/// is missing, so handlers can test one value instead of walking the chain.
		/// </summary>
		private CogPMRedLineRunParams RunParams
		{
			get { return Subject == null ? null : Subject.RunParams; }
		}

		private CogPMRedLinePattern Pattern
		{
			get
			{
				// Pattern, InputImage and Results assert first, then read through the typed
				// Subject.
				AssertSafe();
				return Subject == null ? null : Subject.Pattern;
			}
		}

		private ICogImage InputImage
		{
			get
			{
				AssertSafe();
				return Subject == null ? null : Subject.InputImage;
			}
		}

		private ICogImage TrainImage
		{
			get { return Pattern == null ? null : Pattern.TrainImage; }
		}

		private CogImage8Grey TrainImageMask
		{
			get { return Pattern == null ? null : Pattern.TrainImageMask; }
		}

		/// <summary>
		/// Returns 0 when there is no pattern. ApplyIMEData reads it only after confirming the
		/// pattern exists.
		/// </summary>
		private int TrainImageMaskOffsetX
		{
			get { return Pattern == null ? 0 : Pattern.TrainImageMaskOffsetX; }
		}

		private int TrainImageMaskOffsetY
		{
			get { return Pattern == null ? 0 : Pattern.TrainImageMaskOffsetY; }
		}

		private CogPMRedLineResults Results
		{
			get
			{
				AssertSafe();
				return Subject == null ? null : Subject.Results;
			}
		}
		#endregion
		#endregion
		#region Overridden base class methods

		/// <summary>
		/// Closing the editor raises Closed, whose handler disposes the form and clears the field,
		/// so the field is tested again before disposing. Afterwards every gate, the local selector
		/// binding and the designer components are released before the base disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mImageMaskEditor != null)
				{
					mImageMaskEditor.Close();
					if (mImageMaskEditor != null)
					{
						mImageMaskEditor.Dispose();
						mImageMaskEditor = null;
					}
				}

				foreach (ICogGate gate in mGates)
				{
					gate.Dispose();
				}

				if (mLocalResultSelectorBinding!=null)
				{
					mLocalResultSelectorBinding.Dispose(true, false);
					mLocalResultSelectorBinding = null;
				}
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogPMRedLineEditV2));
			this.tpgTrainRegionAndOrigin = new System.Windows.Forms.TabPage();
			this.grpTrainOrigin = new System.Windows.Forms.GroupBox();
			this.btnCenterOrigin = new System.Windows.Forms.Button();
			this.ctlTrainOrigin = new Cognex.VisionPro.CogCoordinateAxesEditV2();
			this.grpTrainRegion = new System.Windows.Forms.GroupBox();
			this.lblTrainRegionMode = new System.Windows.Forms.Label();
			this.ctlTrainRegion = new Cognex.VisionPro.CogToolRegionEditV2();
			this.cboTrainRegionMode = new System.Windows.Forms.ComboBox();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpTrainFeatures = new System.Windows.Forms.GroupBox();
			this.chkShowTrainImagePatternFeatures = new System.Windows.Forms.CheckBox();
			this.chkShowTrainImageMask = new System.Windows.Forms.CheckBox();
			this.chkShowSearchImageMask = new System.Windows.Forms.CheckBox();
			this.grpResults = new System.Windows.Forms.GroupBox();
			this.chkShowMatchInfo = new System.Windows.Forms.CheckBox();
			this.chkShowMatchRegions = new System.Windows.Forms.CheckBox();
			this.chkShowCoordinateAxes = new System.Windows.Forms.CheckBox();
			this.chkShowOrigins = new System.Windows.Forms.CheckBox();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.chkShowDiagnosticSearchImageMask = new System.Windows.Forms.CheckBox();
			this.lblShowInputImage = new System.Windows.Forms.Label();
			this.radShowInputImageNone = new System.Windows.Forms.RadioButton();
			this.radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
			this.radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
			this.chkShowSearchRegion = new System.Windows.Forms.CheckBox();
			this.tpgResults = new System.Windows.Forms.TabPage();
			this.ctlResultsLocal = new Cognex.VisionPro.PMRedLine.Implementation.Internal.CogPMRedLineResultsEditV2();
			this.btnTrain = new System.Windows.Forms.Button();
			this.btnGrabTrainImage = new System.Windows.Forms.Button();
			this.tpgRunParams = new System.Windows.Forms.TabPage();
			this.numXYOverlap = new CogNumericUpDown();
			this.lblXYOverlap = new System.Windows.Forms.Label();
			this.cboAccuracyMode = new System.Windows.Forms.ComboBox();
			this.lblAccuracyMode = new System.Windows.Forms.Label();
			this.pnlDOFParams = new System.Windows.Forms.Panel();
			this.numScaleOverlap = new CogNumericUpDown();
			this.numScaleHigh = new CogNumericUpDown();
			this.numScaleLow = new CogNumericUpDown();
			this.btnScale = new System.Windows.Forms.Button();
			this.btnAngleOverlap = new CogDegRadButton();
			this.numAngleOverlap = new CogNumericUpDown();
			this.btnAngleHigh = new CogDegRadButton();
			this.numAngleHigh = new CogNumericUpDown();
			this.btnAngleLow = new CogDegRadButton();
			this.numAngleLow = new CogNumericUpDown();
			this.btnAngle = new System.Windows.Forms.Button();
			this.pnlDOFLowHighOverlap = new System.Windows.Forms.Panel();
			this.lblDOFOverlap = new System.Windows.Forms.Label();
			this.lblDOFHigh = new System.Windows.Forms.Label();
			this.lblDOFLow = new System.Windows.Forms.Label();
			this.pnlDOFNominalColumn = new System.Windows.Forms.Panel();
			this.numScaleNominal = new CogNumericUpDown();
			this.btnAngleNominal = new CogDegRadButton();
			this.numAngleNominal = new CogNumericUpDown();
			this.lblDOFNominal = new System.Windows.Forms.Label();
			this.pnlDOFZoneColumn = new System.Windows.Forms.Panel();
			this.lblDOFScale = new System.Windows.Forms.Label();
			this.lblDOFAngle = new System.Windows.Forms.Label();
			this.lblDOFZone = new System.Windows.Forms.Label();
			this.lblMilliseconds = new System.Windows.Forms.Label();
			this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
			this.numTimeout = new CogNumericUpDown();
			this.numContrastFractionThreshold = new CogNumericUpDown();
			this.chkCoarseAcceptThresholdFractionEnabled = new System.Windows.Forms.CheckBox();
			this.lblContrastFractionThreshold = new System.Windows.Forms.Label();
			this.numCoarseAcceptThresholdFraction = new CogNumericUpDown();
			this.numAcceptThreshold = new CogNumericUpDown();
			this.lblAcceptThreshold = new System.Windows.Forms.Label();
			this.chkScoreUsingClutter = new System.Windows.Forms.CheckBox();
			this.chkIgnorePolarity = new System.Windows.Forms.CheckBox();
			this.chkReturnAllResults = new System.Windows.Forms.CheckBox();
			this.lblNumberToFind = new System.Windows.Forms.Label();
			this.numNumberToFind = new CogNumericUpDown();
			this.tpgSearchRegion = new System.Windows.Forms.TabPage();
			this.ctlSearchRegion = new Cognex.VisionPro.CogToolRegionEditV2();
			this.cboSearchRegionMode = new System.Windows.Forms.ComboBox();
			this.lblSearchRegionMode = new System.Windows.Forms.Label();
			this.ctlPatternDisplay = new Cognex.VisionPro.Display.CogDisplay();
			this.lblPattern = new System.Windows.Forms.Label();
			this.grpGrainLimits = new System.Windows.Forms.GroupBox();
			this.numGrainLimitFine = new CogNumericUpDown();
			this.lblGrainLimitFine = new System.Windows.Forms.Label();
			this.chkGrainLimitFineAutoSelect = new System.Windows.Forms.CheckBox();
			this.lblGrainLimitCoarse = new System.Windows.Forms.Label();
			this.numGrainLimitCoarse = new CogNumericUpDown();
			this.chkGrainLimitCoarseAutoSelect = new System.Windows.Forms.CheckBox();
			this.numFeatureThreshold = new CogNumericUpDown();
			this.lblFeatureThreshold = new System.Windows.Forms.Label();
			this.numTrainTimeout = new CogNumericUpDown();
			this.chkTrainTimeoutEnabled = new System.Windows.Forms.CheckBox();
			this.lblTrainMilliseconds = new System.Windows.Forms.Label();
			this.btnLoadPattern = new System.Windows.Forms.Button();
			this.btnSavePattern = new System.Windows.Forms.Button();
            this.btnTrain2 = new System.Windows.Forms.Button();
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
			this.tpgTrainRegionAndOrigin.SuspendLayout();
			this.grpTrainOrigin.SuspendLayout();
			this.grpTrainRegion.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpTrainFeatures.SuspendLayout();
			this.grpResults.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.tpgResults.SuspendLayout();
			this.tpgRunParams.SuspendLayout();
			this.pnlDOFParams.SuspendLayout();
			this.pnlDOFLowHighOverlap.SuspendLayout();
			this.pnlDOFNominalColumn.SuspendLayout();
			this.pnlDOFZoneColumn.SuspendLayout();
			this.tpgSearchRegion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlPatternDisplay)).BeginInit();
			this.grpGrainLimits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 416);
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
			this.imlButtons.Images.SetKeyName(11, "left.png");
			this.imlButtons.Images.SetKeyName(12, "right.png");
			this.imlButtons.Images.SetKeyName(13, "maskeditor.ico");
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
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 388);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgTrainRegionAndOrigin);
			this.tabControl.Controls.Add(this.tpgRunParams);
			this.tabControl.Controls.Add(this.tpgSearchRegion);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResults);
			this.tabControl.Size = new System.Drawing.Size(489, 388);
			this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSearchRegion, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgTrainRegionAndOrigin, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.btnSavePattern);
			this.tpgSettings.Controls.Add(this.btnLoadPattern);
			this.tpgSettings.Controls.Add(this.btnGrabTrainImage);
			this.tpgSettings.Controls.Add(this.lblTrainMilliseconds);
			this.tpgSettings.Controls.Add(this.chkTrainTimeoutEnabled);
			this.tpgSettings.Controls.Add(this.numTrainTimeout);
			this.tpgSettings.Controls.Add(this.lblFeatureThreshold);
			this.tpgSettings.Controls.Add(this.numFeatureThreshold);
			this.tpgSettings.Controls.Add(this.grpGrainLimits);
			this.tpgSettings.Controls.Add(this.lblPattern);
			this.tpgSettings.Controls.Add(this.ctlPatternDisplay);
			this.tpgSettings.Controls.Add(this.btnTrain);
			this.tpgSettings.Size = new System.Drawing.Size(481, 362);
			this.tpgSettings.Text = "~Train Params";
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 356);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Size = new System.Drawing.Size(748, 388);
			// 
			// tpgTrainRegionAndOrigin
			// 
			this.tpgTrainRegionAndOrigin.Controls.Add(this.btnTrain2);
			this.tpgTrainRegionAndOrigin.Controls.Add(this.grpTrainOrigin);
			this.tpgTrainRegionAndOrigin.Controls.Add(this.grpTrainRegion);
			this.tpgTrainRegionAndOrigin.Location = new System.Drawing.Point(4, 22);
			this.tpgTrainRegionAndOrigin.Name = "tpgTrainRegionAndOrigin";
			this.tpgTrainRegionAndOrigin.Size = new System.Drawing.Size(481, 362);
			this.tpgTrainRegionAndOrigin.TabIndex = 1;
			this.tpgTrainRegionAndOrigin.Text = "~Train Region & Origin";
			// 
			// grpTrainOrigin
			// 
			this.grpTrainOrigin.Controls.Add(this.btnCenterOrigin);
			this.grpTrainOrigin.Controls.Add(this.ctlTrainOrigin);
			this.grpTrainOrigin.Location = new System.Drawing.Point(251, 14);
			this.grpTrainOrigin.Name = "grpTrainOrigin";
			this.grpTrainOrigin.Size = new System.Drawing.Size(225, 297);
			this.grpTrainOrigin.TabIndex = 3;
			this.grpTrainOrigin.TabStop = false;
			this.grpTrainOrigin.Text = "~Train Origin";
			// 
			// btnCenterOrigin
			// 
			this.btnCenterOrigin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCenterOrigin.Location = new System.Drawing.Point(15, 260);
			this.btnCenterOrigin.Margin = new System.Windows.Forms.Padding(2);
			this.btnCenterOrigin.Name = "btnCenterOrigin";
			this.btnCenterOrigin.Size = new System.Drawing.Size(193, 25);
			this.btnCenterOrigin.TabIndex = 3;
			this.btnCenterOrigin.Text = "~Center Origin";
			this.btnCenterOrigin.UseCompatibleTextRendering = true;
			this.btnCenterOrigin.UseVisualStyleBackColor = false;
			// 
			// ctlTrainOrigin
			// 
			this.ctlTrainOrigin.HideFitInImage = false;
            this.ctlTrainOrigin.HideSelectedSpaceName = false;
            this.ctlTrainOrigin.Location = new System.Drawing.Point(6, 17);
			this.ctlTrainOrigin.Name = "ctlTrainOrigin";
			this.ctlTrainOrigin.ReadOnly = false;
			this.ctlTrainOrigin.ReadOnlySelectedSpaceName = true;
			this.ctlTrainOrigin.Size = new System.Drawing.Size(213, 161);
			this.ctlTrainOrigin.TabIndex = 2;
			// 
			// grpTrainRegion
			// 
			this.grpTrainRegion.Controls.Add(this.lblTrainRegionMode);
			this.grpTrainRegion.Controls.Add(this.ctlTrainRegion);
			this.grpTrainRegion.Controls.Add(this.cboTrainRegionMode);
			this.grpTrainRegion.Location = new System.Drawing.Point(5, 14);
			this.grpTrainRegion.Name = "grpTrainRegion";
			this.grpTrainRegion.Size = new System.Drawing.Size(241, 327);
			this.grpTrainRegion.TabIndex = 2;
			this.grpTrainRegion.TabStop = false;
			this.grpTrainRegion.Text = "~Train Region";
			// 
			// lblTrainRegionMode
			// 
			this.lblTrainRegionMode.Location = new System.Drawing.Point(8, 16);
			this.lblTrainRegionMode.Name = "lblTrainRegionMode";
			this.lblTrainRegionMode.Size = new System.Drawing.Size(224, 15);
			this.lblTrainRegionMode.TabIndex = 0;
			this.lblTrainRegionMode.Text = "~Region Mode:";
			// 
			// ctlTrainRegion
			// 
			this.ctlTrainRegion.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Line | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polyline)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.EllipticalAnnulus)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.MaskImage));
			this.ctlTrainRegion.Location = new System.Drawing.Point(4, 55);
			this.ctlTrainRegion.Name = "ctlTrainRegion";
			this.ctlTrainRegion.Path = "Pattern.TrainRegion";
			this.ctlTrainRegion.Size = new System.Drawing.Size(230, 265);
			this.ctlTrainRegion.TabIndex = 1;
            // 
            // cboTrainRegionMode
            // 
            this.cboTrainRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrainRegionMode.FormattingEnabled = true;
			this.cboTrainRegionMode.Location = new System.Drawing.Point(11, 30);
			this.cboTrainRegionMode.Name = "cboTrainRegionMode";
			this.mPropertyProvider.SetPath(this.cboTrainRegionMode, "Pattern.TrainRegionMode");
			this.cboTrainRegionMode.Size = new System.Drawing.Size(225, 21);
			this.cboTrainRegionMode.TabIndex = 0;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpTrainFeatures);
			this.tpgGraphics.Controls.Add(this.grpResults);
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
			// 
			// grpTrainFeatures
			// 
			this.grpTrainFeatures.Controls.Add(this.chkShowTrainImagePatternFeatures);
			this.grpTrainFeatures.Controls.Add(this.chkShowTrainImageMask);
			this.grpTrainFeatures.Controls.Add(this.chkShowSearchImageMask);
			this.grpTrainFeatures.Location = new System.Drawing.Point(16, 16);
			this.grpTrainFeatures.Name = "grpTrainFeatures";
			this.grpTrainFeatures.Size = new System.Drawing.Size(454, 78);
			this.grpTrainFeatures.TabIndex = 2;
			this.grpTrainFeatures.TabStop = false;
			this.grpTrainFeatures.Text = "~Train Features";
			// 
			// chkShowTrainImagePatternFeatures
			// 
			this.chkShowTrainImagePatternFeatures.AutoSize = true;
			this.chkShowTrainImagePatternFeatures.Location = new System.Drawing.Point(12, 47);
			this.mPropertyProvider.SetMask(this.chkShowTrainImagePatternFeatures, ((long)(128)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainImagePatternFeatures, true);
			this.chkShowTrainImagePatternFeatures.Name = "chkShowTrainImagePatternFeatures";
			this.mPropertyProvider.SetPath(this.chkShowTrainImagePatternFeatures, "CurrentRecordEnable");
			this.chkShowTrainImagePatternFeatures.Size = new System.Drawing.Size(104, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainImagePatternFeatures, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowTrainImagePatternFeatures.TabIndex = 2;
			this.chkShowTrainImagePatternFeatures.Text = "~Show Features";
			this.chkShowTrainImagePatternFeatures.UseVisualStyleBackColor = true;
			// 
			// chkShowTrainImageMask
			// 
			this.chkShowTrainImageMask.AutoSize = true;
			this.chkShowTrainImageMask.Location = new System.Drawing.Point(210, 24);
			this.mPropertyProvider.SetMask(this.chkShowTrainImageMask, ((long)(32)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainImageMask, true);
			this.chkShowTrainImageMask.Name = "chkShowTrainImageMask";
			this.mPropertyProvider.SetPath(this.chkShowTrainImageMask, "CurrentRecordEnable");
			this.chkShowTrainImageMask.Size = new System.Drawing.Size(148, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowTrainImageMask.TabIndex = 1;
			this.chkShowTrainImageMask.Text = "~Show Train Image Mask";
			this.chkShowTrainImageMask.UseVisualStyleBackColor = true;
			// 
			// chkShowSearchImageMask
			// 
			this.chkShowSearchImageMask.AutoSize = true;
			this.chkShowSearchImageMask.Location = new System.Drawing.Point(12, 24);
			this.mPropertyProvider.SetMask(this.chkShowSearchImageMask, ((long)(4)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchImageMask, true);
			this.chkShowSearchImageMask.Name = "chkShowSearchImageMask";
			this.mPropertyProvider.SetPath(this.chkShowSearchImageMask, "CurrentRecordEnable");
			this.chkShowSearchImageMask.Size = new System.Drawing.Size(158, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowSearchImageMask.TabIndex = 0;
			this.chkShowSearchImageMask.Text = "~Show Search Image Mask";
			this.chkShowSearchImageMask.UseVisualStyleBackColor = true;
			// 
			// grpResults
			// 
			this.grpResults.Controls.Add(this.chkShowMatchInfo);
			this.grpResults.Controls.Add(this.chkShowMatchRegions);
			this.grpResults.Controls.Add(this.chkShowCoordinateAxes);
			this.grpResults.Controls.Add(this.chkShowOrigins);
			this.grpResults.Location = new System.Drawing.Point(16, 109);
			this.grpResults.Name = "grpResults";
			this.grpResults.Size = new System.Drawing.Size(454, 75);
			this.grpResults.TabIndex = 0;
			this.grpResults.TabStop = false;
			this.grpResults.Text = "~Results";
			// 
			// chkShowMatchInfo
			// 
			this.chkShowMatchInfo.AutoSize = true;
			this.chkShowMatchInfo.Location = new System.Drawing.Point(210, 47);
			this.mPropertyProvider.SetMask(this.chkShowMatchInfo, ((long)(8)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowMatchInfo, true);
			this.chkShowMatchInfo.Name = "chkShowMatchInfo";
			this.mPropertyProvider.SetPath(this.chkShowMatchInfo, "LastRunRecordEnable");
			this.chkShowMatchInfo.Size = new System.Drawing.Size(114, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowMatchInfo, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowMatchInfo.TabIndex = 3;
			this.chkShowMatchInfo.Text = "~Show Match Info";
			this.chkShowMatchInfo.UseVisualStyleBackColor = true;
			// 
			// chkShowMatchRegions
			// 
			this.chkShowMatchRegions.AutoSize = true;
			this.chkShowMatchRegions.Location = new System.Drawing.Point(10, 47);
			this.mPropertyProvider.SetMask(this.chkShowMatchRegions, ((long)(1)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowMatchRegions, true);
			this.chkShowMatchRegions.Name = "chkShowMatchRegions";
			this.mPropertyProvider.SetPath(this.chkShowMatchRegions, "LastRunRecordEnable");
			this.chkShowMatchRegions.Size = new System.Drawing.Size(135, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowMatchRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowMatchRegions.TabIndex = 2;
			this.chkShowMatchRegions.Text = "~Show Match Regions";
			this.chkShowMatchRegions.UseVisualStyleBackColor = true;
			// 
			// chkShowCoordinateAxes
			// 
			this.chkShowCoordinateAxes.AutoSize = true;
			this.chkShowCoordinateAxes.Location = new System.Drawing.Point(210, 24);
			this.mPropertyProvider.SetMask(this.chkShowCoordinateAxes, ((long)(4)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowCoordinateAxes, true);
			this.chkShowCoordinateAxes.Name = "chkShowCoordinateAxes";
			this.mPropertyProvider.SetPath(this.chkShowCoordinateAxes, "LastRunRecordEnable");
			this.chkShowCoordinateAxes.Size = new System.Drawing.Size(140, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCoordinateAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowCoordinateAxes.TabIndex = 1;
			this.chkShowCoordinateAxes.Text = "~Show Coordinate Axes";
			this.chkShowCoordinateAxes.UseVisualStyleBackColor = true;
			// 
			// chkShowOrigins
			// 
			this.chkShowOrigins.AutoSize = true;
			this.chkShowOrigins.Location = new System.Drawing.Point(12, 24);
			this.mPropertyProvider.SetMask(this.chkShowOrigins, ((long)(2)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowOrigins, true);
			this.chkShowOrigins.Name = "chkShowOrigins";
			this.mPropertyProvider.SetPath(this.chkShowOrigins, "LastRunRecordEnable");
			this.chkShowOrigins.Size = new System.Drawing.Size(95, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowOrigins, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowOrigins.TabIndex = 0;
			this.chkShowOrigins.Text = "~Show Origins";
			this.chkShowOrigins.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.Add(this.chkShowDiagnosticSearchImageMask);
			this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
			this.grpDiagnostics.Controls.Add(this.radShowInputImageNone);
			this.grpDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
			this.grpDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
			this.grpDiagnostics.Controls.Add(this.chkShowSearchRegion);
			this.grpDiagnostics.Location = new System.Drawing.Point(16, 199);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(454, 72);
			this.grpDiagnostics.TabIndex = 1;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// chkShowDiagnosticSearchImageMask
			// 
			this.chkShowDiagnosticSearchImageMask.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowDiagnosticSearchImageMask, true);
			this.chkShowDiagnosticSearchImageMask.Location = new System.Drawing.Point(210, 44);
			this.mPropertyProvider.SetMask(this.chkShowDiagnosticSearchImageMask, ((long)(8)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagnosticSearchImageMask, true);
			this.chkShowDiagnosticSearchImageMask.Name = "chkShowDiagnosticSearchImageMask";
			this.mPropertyProvider.SetPath(this.chkShowDiagnosticSearchImageMask, "LastRunRecordDiagEnable");
			this.chkShowDiagnosticSearchImageMask.Size = new System.Drawing.Size(211, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagnosticSearchImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowDiagnosticSearchImageMask.TabIndex = 1;
			this.chkShowDiagnosticSearchImageMask.Text = "~Show Diagnostic Search Image Mask";
			this.chkShowDiagnosticSearchImageMask.UseVisualStyleBackColor = true;
			// 
			// lblShowInputImage
			// 
			this.lblShowInputImage.AutoSize = true;
			this.lblShowInputImage.Location = new System.Drawing.Point(7, 19);
			this.lblShowInputImage.Name = "lblShowInputImage";
			this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
			this.lblShowInputImage.TabIndex = 0;
			this.lblShowInputImage.Text = "~Show Input Image:";
            // 
            // radShowInputImageNone
            // 
            this.radShowInputImageNone.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone, ((long)((CogPMRedLineDisplayInputImageConstants.WithCopy | CogPMRedLineDisplayInputImageConstants.WithoutCopy))));
			this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
			this.radShowInputImageNone.Location = new System.Drawing.Point(387, 19);
			this.radShowInputImageNone.Name = "radShowInputImageNone";
			this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
			this.radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.radShowInputImageNone.TabIndex = 0;
			this.radShowInputImageNone.Text = "~None";
			this.radShowInputImageNone.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithoutCopy
			// 
			this.radShowInputImageWithoutCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy, ((long)(CogPMRedLineDisplayInputImageConstants.WithCopy)));
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy, ((long)(CogPMRedLineDisplayInputImageConstants.WithoutCopy)));
			this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
			this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point(153, 19);
			this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
			this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
			this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.radShowInputImageWithoutCopy.TabIndex = 0;
			this.radShowInputImageWithoutCopy.Text = "~Without Copy";
			this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithCopy
			// 
			this.radShowInputImageWithCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy, ((long)(CogPMRedLineDisplayInputImageConstants.WithoutCopy)));
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy, ((long)(CogPMRedLineDisplayInputImageConstants.WithCopy)));
			this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
			this.radShowInputImageWithCopy.Location = new System.Drawing.Point(280, 19);
			this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
			this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
			this.radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.radShowInputImageWithCopy.TabIndex = 0;
			this.radShowInputImageWithCopy.Text = "~With Copy";
			this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
			// 
			// chkShowSearchRegion
			// 
			this.chkShowSearchRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowSearchRegion, true);
			this.chkShowSearchRegion.Location = new System.Drawing.Point(12, 44);
			this.mPropertyProvider.SetMask(this.chkShowSearchRegion, ((long)(4)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchRegion, true);
			this.chkShowSearchRegion.Name = "chkShowSearchRegion";
			this.mPropertyProvider.SetPath(this.chkShowSearchRegion, "LastRunRecordDiagEnable");
			this.chkShowSearchRegion.Size = new System.Drawing.Size(134, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.chkShowSearchRegion.TabIndex = 0;
			this.chkShowSearchRegion.Text = "~Show Search Region";
			this.chkShowSearchRegion.UseVisualStyleBackColor = true;
			// 
			// tpgResults
			// 
			this.tpgResults.Controls.Add(this.ctlResultsLocal);
			this.tpgResults.Location = new System.Drawing.Point(4, 22);
			this.tpgResults.Name = "tpgResults";
			this.tpgResults.Size = new System.Drawing.Size(481, 325);
			this.tpgResults.TabIndex = 1;
			this.tpgResults.Text = "~Results";
			// 
			// ctlResultsLocal
			// 
			this.ctlResultsLocal.Location = new System.Drawing.Point(8, 13);
			this.ctlResultsLocal.Name = "ctlResultsLocal";
			this.ctlResultsLocal.Size = new System.Drawing.Size(462, 318);
			this.ctlResultsLocal.TabIndex = 0;
			// 
			// btnTrain
			// 
			this.btnTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTrain.Location = new System.Drawing.Point(201, 166);
			this.btnTrain.Margin = new System.Windows.Forms.Padding(2);
			this.btnTrain.Name = "btnTrain";
			this.btnTrain.Size = new System.Drawing.Size(85, 25);
			this.btnTrain.TabIndex = 3;
			this.btnTrain.Text = "~Train";
			this.btnTrain.UseCompatibleTextRendering = true;
			this.btnTrain.UseVisualStyleBackColor = false;
			// 
			// btnGrabTrainImage
			// 
			this.btnGrabTrainImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnGrabTrainImage.Location = new System.Drawing.Point(338, 166);
			this.btnGrabTrainImage.Margin = new System.Windows.Forms.Padding(2);
			this.btnGrabTrainImage.Name = "btnGrabTrainImage";
			this.btnGrabTrainImage.Size = new System.Drawing.Size(117, 25);
			this.btnGrabTrainImage.TabIndex = 4;
			this.btnGrabTrainImage.Text = "~Grab Train Image";
			this.btnGrabTrainImage.UseCompatibleTextRendering = true;
			this.btnGrabTrainImage.UseVisualStyleBackColor = false;
			// 
			// tpgRunParams
			// 
			this.tpgRunParams.Controls.Add(this.numXYOverlap);
			this.tpgRunParams.Controls.Add(this.lblXYOverlap);
			this.tpgRunParams.Controls.Add(this.cboAccuracyMode);
			this.tpgRunParams.Controls.Add(this.lblAccuracyMode);
			this.tpgRunParams.Controls.Add(this.pnlDOFParams);
			this.tpgRunParams.Controls.Add(this.lblMilliseconds);
			this.tpgRunParams.Controls.Add(this.chkTimeoutEnabled);
			this.tpgRunParams.Controls.Add(this.numTimeout);
			this.tpgRunParams.Controls.Add(this.numContrastFractionThreshold);
			this.tpgRunParams.Controls.Add(this.chkCoarseAcceptThresholdFractionEnabled);
			this.tpgRunParams.Controls.Add(this.lblContrastFractionThreshold);
			this.tpgRunParams.Controls.Add(this.numCoarseAcceptThresholdFraction);
			this.tpgRunParams.Controls.Add(this.numAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.lblAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.chkScoreUsingClutter);
			this.tpgRunParams.Controls.Add(this.chkIgnorePolarity);
			this.tpgRunParams.Controls.Add(this.chkReturnAllResults);
			this.tpgRunParams.Controls.Add(this.lblNumberToFind);
			this.tpgRunParams.Controls.Add(this.numNumberToFind);
			this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
			this.tpgRunParams.Name = "tpgRunParams";
			this.tpgRunParams.Size = new System.Drawing.Size(481, 325);
			this.tpgRunParams.TabIndex = 2;
			this.tpgRunParams.Text = "~Run Params";
			// 
			// numXYOverlap
			// 
			this.mElectricProvider.SetElectric(this.numXYOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numXYOverlap, -1);
			this.numXYOverlap.Increment = 0.01;
			this.numXYOverlap.Location = new System.Drawing.Point(105, 261);
			this.numXYOverlap.Maximum = 1.0;
			this.numXYOverlap.Minimum = 0.0;
			this.numXYOverlap.Name = "numXYOverlap";
			this.mPropertyProvider.SetPath(this.numXYOverlap, "RunParams.XYOverlap");
			this.numXYOverlap.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numXYOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numXYOverlap.TabIndex = 27;
			this.numXYOverlap.Value = 1.0;
			// 
			// lblXYOverlap
			// 
			this.lblXYOverlap.AutoSize = true;
			this.lblXYOverlap.Location = new System.Drawing.Point(12, 265);
			this.lblXYOverlap.Name = "lblXYOverlap";
			this.lblXYOverlap.Size = new System.Drawing.Size(71, 13);
			this.lblXYOverlap.TabIndex = 26;
			this.lblXYOverlap.Text = "~XY Overlap:";
			// 
			// cboAccuracyMode
			// 
			this.cboAccuracyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboAccuracyMode, true);
			this.cboAccuracyMode.FormattingEnabled = true;
			this.cboAccuracyMode.Location = new System.Drawing.Point(12, 107);
			this.cboAccuracyMode.Name = "cboAccuracyMode";
			this.mPropertyProvider.SetPath(this.cboAccuracyMode, "RunParams.AccuracyMode");
			this.cboAccuracyMode.Size = new System.Drawing.Size(172, 21);
			this.cboAccuracyMode.TabIndex = 25;
			// 
			// lblAccuracyMode
			// 
			this.lblAccuracyMode.AutoSize = true;
			this.lblAccuracyMode.Location = new System.Drawing.Point(12, 91);
			this.lblAccuracyMode.Name = "lblAccuracyMode";
			this.lblAccuracyMode.Size = new System.Drawing.Size(92, 13);
			this.lblAccuracyMode.TabIndex = 24;
			this.lblAccuracyMode.Text = "~Accuracy Mode:";
			// 
			// pnlDOFParams
			// 
			this.pnlDOFParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDOFParams.Controls.Add(this.numScaleOverlap);
			this.pnlDOFParams.Controls.Add(this.numScaleHigh);
			this.pnlDOFParams.Controls.Add(this.numScaleLow);
			this.pnlDOFParams.Controls.Add(this.btnScale);
			this.pnlDOFParams.Controls.Add(this.btnAngleOverlap);
			this.pnlDOFParams.Controls.Add(this.numAngleOverlap);
			this.pnlDOFParams.Controls.Add(this.btnAngleHigh);
			this.pnlDOFParams.Controls.Add(this.numAngleHigh);
			this.pnlDOFParams.Controls.Add(this.btnAngleLow);
			this.pnlDOFParams.Controls.Add(this.numAngleLow);
			this.pnlDOFParams.Controls.Add(this.btnAngle);
			this.pnlDOFParams.Controls.Add(this.pnlDOFLowHighOverlap);
			this.pnlDOFParams.Controls.Add(this.pnlDOFNominalColumn);
			this.pnlDOFParams.Controls.Add(this.pnlDOFZoneColumn);
			this.pnlDOFParams.Location = new System.Drawing.Point(-1, 170);
			this.pnlDOFParams.Name = "pnlDOFParams";
			this.pnlDOFParams.Size = new System.Drawing.Size(483, 85);
			this.pnlDOFParams.TabIndex = 23;
			// 
			// numScaleOverlap
			// 
			this.mElectricProvider.SetElectric(this.numScaleOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleOverlap, -1);
			this.numScaleOverlap.Increment = 0.1;
			this.numScaleOverlap.Location = new System.Drawing.Point(387, 52);
			this.numScaleOverlap.Minimum = 1.0;
			this.numScaleOverlap.Name = "numScaleOverlap";
			this.mPropertyProvider.SetPath(this.numScaleOverlap, "RunParams.ZoneScale.Overlap");
			this.numScaleOverlap.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numScaleOverlap.TabIndex = 13;
			this.numScaleOverlap.Value = 1.0;
			// 
			// numScaleHigh
			// 
			this.mElectricProvider.SetElectric(this.numScaleHigh, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleHigh, -1);
			this.numScaleHigh.Increment = 0.1;
			this.numScaleHigh.Location = new System.Drawing.Point(285, 52);
			this.numScaleHigh.Maximum = 10000.0;
			this.numScaleHigh.Minimum = 0.0;
			this.numScaleHigh.MinimumInclusive = false;
			this.numScaleHigh.Name = "numScaleHigh";
			this.mPropertyProvider.SetPath(this.numScaleHigh, "RunParams.ZoneScale.High");
			this.numScaleHigh.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numScaleHigh.TabIndex = 12;
			this.numScaleHigh.Value = double.Epsilon;
			// 
			// numScaleLow
			// 
			this.mElectricProvider.SetElectric(this.numScaleLow, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleLow, -1);
			this.numScaleLow.Increment = 0.1;
			this.numScaleLow.Location = new System.Drawing.Point(183, 52);
			this.numScaleLow.Maximum = 10000.0;
			this.numScaleLow.Minimum = 0.0;
			this.numScaleLow.MinimumInclusive = false;
			this.numScaleLow.Name = "numScaleLow";
			this.mPropertyProvider.SetPath(this.numScaleLow, "RunParams.ZoneScale.Low");
			this.numScaleLow.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleLow, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numScaleLow.TabIndex = 11;
			this.numScaleLow.Value = double.Epsilon;
			// 
			// btnScale
			// 
			this.mElectricProvider.SetElectric(this.btnScale, true);
			this.mElectricProvider.SetElectricIconPadding(this.btnScale, -2);
			this.btnScale.ImageIndex = 11;
			this.btnScale.ImageList = this.imlButtons;
			this.btnScale.Location = new System.Drawing.Point(157, 53);
			this.btnScale.Margin = new System.Windows.Forms.Padding(2);
			this.btnScale.Name = "btnScale";
			this.btnScale.Size = new System.Drawing.Size(18, 19);
			this.btnScale.TabIndex = 10;
			this.btnScale.UseCompatibleTextRendering = true;
			this.btnScale.UseVisualStyleBackColor = false;
			// 
			// btnAngleOverlap
			// 
            this.btnAngleOverlap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleOverlap.Location = new System.Drawing.Point(452, 21);
			this.btnAngleOverlap.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleOverlap.Name = "btnAngleOverlap";
			this.btnAngleOverlap.Size = new System.Drawing.Size(28, 20);
			this.btnAngleOverlap.TabIndex = 9;
			this.btnAngleOverlap.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleOverlap.UseCompatibleTextRendering = true;
			this.btnAngleOverlap.UseVisualStyleBackColor = false;
			// 
			// numAngleOverlap
			// 
			this.mElectricProvider.SetElectric(this.numAngleOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleOverlap, -1);
			this.numAngleOverlap.Location = new System.Drawing.Point(387, 21);
			this.numAngleOverlap.Maximum = 100000.0;
			this.numAngleOverlap.Minimum = 0.0;
			this.numAngleOverlap.Name = "numAngleOverlap";
			this.mPropertyProvider.SetPath(this.numAngleOverlap, "RunParams.ZoneAngle.Overlap");
			this.numAngleOverlap.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numAngleOverlap.TabIndex = 8;
			// 
			// btnAngleHigh
			// 
            this.btnAngleHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleHigh.Location = new System.Drawing.Point(350, 21);
			this.btnAngleHigh.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleHigh.Name = "btnAngleHigh";
			this.btnAngleHigh.Size = new System.Drawing.Size(28, 20);
			this.btnAngleHigh.TabIndex = 7;
			this.btnAngleHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleHigh.UseCompatibleTextRendering = true;
			this.btnAngleHigh.UseVisualStyleBackColor = false;
			// 
			// numAngleHigh
			// 
			this.mElectricProvider.SetElectric(this.numAngleHigh, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleHigh, -1);
			this.numAngleHigh.Location = new System.Drawing.Point(285, 21);
			this.numAngleHigh.Maximum = 100000.0;
			this.numAngleHigh.Minimum = -100000.0;
			this.numAngleHigh.Name = "numAngleHigh";
			this.mPropertyProvider.SetPath(this.numAngleHigh, "RunParams.ZoneAngle.High");
			this.numAngleHigh.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numAngleHigh.TabIndex = 6;
			// 
			// btnAngleLow
			// 
            this.btnAngleLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleLow.Location = new System.Drawing.Point(248, 21);
			this.btnAngleLow.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleLow.Name = "btnAngleLow";
			this.btnAngleLow.Size = new System.Drawing.Size(28, 20);
			this.btnAngleLow.TabIndex = 5;
			this.btnAngleLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleLow.UseCompatibleTextRendering = true;
			this.btnAngleLow.UseVisualStyleBackColor = false;
			// 
			// numAngleLow
			// 
			this.mElectricProvider.SetElectric(this.numAngleLow, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleLow, -1);
			this.numAngleLow.Location = new System.Drawing.Point(183, 21);
			this.numAngleLow.Maximum = 100000.0;
			this.numAngleLow.Minimum = -100000.0;
			this.numAngleLow.Name = "numAngleLow";
			this.mPropertyProvider.SetPath(this.numAngleLow, "RunParams.ZoneAngle.Low");
			this.numAngleLow.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleLow, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numAngleLow.TabIndex = 4;
			// 
			// btnAngle
			// 
			this.mElectricProvider.SetElectric(this.btnAngle, true);
			this.mElectricProvider.SetElectricIconPadding(this.btnAngle, -2);
			this.btnAngle.ImageIndex = 11;
			this.btnAngle.ImageList = this.imlButtons;
			this.btnAngle.Location = new System.Drawing.Point(157, 22);
			this.btnAngle.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngle.Name = "btnAngle";
			this.btnAngle.Size = new System.Drawing.Size(18, 19);
			this.btnAngle.TabIndex = 3;
			this.btnAngle.UseCompatibleTextRendering = true;
			this.btnAngle.UseVisualStyleBackColor = false;
			// 
			// pnlDOFLowHighOverlap
			// 
			this.pnlDOFLowHighOverlap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDOFLowHighOverlap.Controls.Add(this.lblDOFOverlap);
			this.pnlDOFLowHighOverlap.Controls.Add(this.lblDOFHigh);
			this.pnlDOFLowHighOverlap.Controls.Add(this.lblDOFLow);
			this.pnlDOFLowHighOverlap.Location = new System.Drawing.Point(166, -1);
			this.pnlDOFLowHighOverlap.Name = "pnlDOFLowHighOverlap";
			this.pnlDOFLowHighOverlap.Size = new System.Drawing.Size(316, 17);
			this.pnlDOFLowHighOverlap.TabIndex = 2;
			// 
			// lblDOFOverlap
			// 
			this.lblDOFOverlap.Location = new System.Drawing.Point(210, -1);
			this.lblDOFOverlap.Name = "lblDOFOverlap";
			this.lblDOFOverlap.Size = new System.Drawing.Size(105, 17);
			this.lblDOFOverlap.TabIndex = 27;
			this.lblDOFOverlap.Text = "~Overlap";
			this.lblDOFOverlap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDOFHigh
			// 
			this.lblDOFHigh.Location = new System.Drawing.Point(105, -1);
			this.lblDOFHigh.Name = "lblDOFHigh";
			this.lblDOFHigh.Size = new System.Drawing.Size(105, 17);
			this.lblDOFHigh.TabIndex = 26;
			this.lblDOFHigh.Text = "~High";
			this.lblDOFHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDOFLow
			// 
			this.lblDOFLow.Location = new System.Drawing.Point(-1, -1);
			this.lblDOFLow.Name = "lblDOFLow";
			this.lblDOFLow.Size = new System.Drawing.Size(105, 17);
			this.lblDOFLow.TabIndex = 25;
			this.lblDOFLow.Text = "~Low";
			this.lblDOFLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlDOFNominalColumn
			// 
			this.pnlDOFNominalColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDOFNominalColumn.Controls.Add(this.numScaleNominal);
			this.pnlDOFNominalColumn.Controls.Add(this.btnAngleNominal);
			this.pnlDOFNominalColumn.Controls.Add(this.numAngleNominal);
			this.pnlDOFNominalColumn.Controls.Add(this.lblDOFNominal);
			this.pnlDOFNominalColumn.Location = new System.Drawing.Point(48, -1);
			this.pnlDOFNominalColumn.Name = "pnlDOFNominalColumn";
			this.pnlDOFNominalColumn.Size = new System.Drawing.Size(119, 85);
			this.pnlDOFNominalColumn.TabIndex = 1;
			// 
			// numScaleNominal
			// 
			this.mElectricProvider.SetElectric(this.numScaleNominal, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleNominal, -1);
			this.numScaleNominal.Increment = 0.1;
			this.numScaleNominal.Location = new System.Drawing.Point(9, 52);
			this.numScaleNominal.Maximum = 10000.0;
			this.numScaleNominal.Minimum = 0.0;
			this.numScaleNominal.MinimumInclusive = false;
			this.numScaleNominal.Name = "numScaleNominal";
			this.mPropertyProvider.SetPath(this.numScaleNominal, "RunParams.ZoneScale.Nominal");
			this.numScaleNominal.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numScaleNominal.TabIndex = 27;
			this.numScaleNominal.Value = double.Epsilon;
			// 
			// btnAngleNominal
			// 
            this.btnAngleNominal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleNominal.Location = new System.Drawing.Point(74, 21);
			this.btnAngleNominal.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleNominal.Name = "btnAngleNominal";
			this.btnAngleNominal.Size = new System.Drawing.Size(28, 20);
			this.btnAngleNominal.TabIndex = 26;
			this.btnAngleNominal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleNominal.UseCompatibleTextRendering = true;
			this.btnAngleNominal.UseVisualStyleBackColor = false;
			// 
			// numAngleNominal
			// 
			this.mElectricProvider.SetElectric(this.numAngleNominal, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleNominal, -1);
			this.numAngleNominal.Location = new System.Drawing.Point(9, 21);
			this.numAngleNominal.Maximum = 100000.0;
			this.numAngleNominal.Minimum = -100000.0;
			this.numAngleNominal.Name = "numAngleNominal";
			this.mPropertyProvider.SetPath(this.numAngleNominal, "RunParams.ZoneAngle.Nominal");
			this.numAngleNominal.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numAngleNominal.TabIndex = 25;
			// 
			// lblDOFNominal
			// 
			this.lblDOFNominal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDOFNominal.Location = new System.Drawing.Point(-1, -1);
			this.lblDOFNominal.Name = "lblDOFNominal";
			this.lblDOFNominal.Size = new System.Drawing.Size(119, 17);
			this.lblDOFNominal.TabIndex = 24;
			this.lblDOFNominal.Text = "~Nominal";
			this.lblDOFNominal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlDOFZoneColumn
			// 
			this.pnlDOFZoneColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDOFZoneColumn.Controls.Add(this.lblDOFScale);
			this.pnlDOFZoneColumn.Controls.Add(this.lblDOFAngle);
			this.pnlDOFZoneColumn.Controls.Add(this.lblDOFZone);
			this.pnlDOFZoneColumn.Location = new System.Drawing.Point(-1, -1);
			this.pnlDOFZoneColumn.Name = "pnlDOFZoneColumn";
			this.pnlDOFZoneColumn.Size = new System.Drawing.Size(50, 85);
			this.pnlDOFZoneColumn.TabIndex = 0;
			// 
			// lblDOFScale
			// 
			this.lblDOFScale.AutoSize = true;
			this.lblDOFScale.Location = new System.Drawing.Point(-1, 56);
			this.lblDOFScale.Name = "lblDOFScale";
			this.lblDOFScale.Size = new System.Drawing.Size(41, 13);
			this.lblDOFScale.TabIndex = 25;
			this.lblDOFScale.Text = "~Scale";
			// 
			// lblDOFAngle
			// 
			this.lblDOFAngle.AutoSize = true;
			this.lblDOFAngle.Location = new System.Drawing.Point(-1, 25);
			this.lblDOFAngle.Name = "lblDOFAngle";
			this.lblDOFAngle.Size = new System.Drawing.Size(41, 13);
			this.lblDOFAngle.TabIndex = 24;
			this.lblDOFAngle.Text = "~Angle";
			// 
			// lblDOFZone
			// 
			this.lblDOFZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDOFZone.Location = new System.Drawing.Point(-1, -1);
			this.lblDOFZone.Name = "lblDOFZone";
			this.lblDOFZone.Size = new System.Drawing.Size(50, 17);
			this.lblDOFZone.TabIndex = 23;
			this.lblDOFZone.Text = "~Zone";
			this.lblDOFZone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMilliseconds
			// 
			this.lblMilliseconds.AutoSize = true;
			this.lblMilliseconds.Location = new System.Drawing.Point(448, 91);
			this.lblMilliseconds.Name = "lblMilliseconds";
			this.lblMilliseconds.Size = new System.Drawing.Size(27, 13);
			this.lblMilliseconds.TabIndex = 22;
			this.lblMilliseconds.Text = "~ms";
			// 
			// chkTimeoutEnabled
			// 
			this.chkTimeoutEnabled.AutoSize = true;
			this.chkTimeoutEnabled.Location = new System.Drawing.Point(290, 89);
			this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
			this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "RunParams.TimeoutEnabled");
			this.chkTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
			this.chkTimeoutEnabled.TabIndex = 21;
			this.chkTimeoutEnabled.Text = "~Timeout:";
			this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
			// 
			// numTimeout
			// 
			this.numTimeout.Location = new System.Drawing.Point(388, 87);
			this.numTimeout.Maximum = 1000000.0;
			this.numTimeout.Minimum = 0.0;
			this.numTimeout.MinimumInclusive = false;
			this.numTimeout.Name = "numTimeout";
			this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
			this.numTimeout.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numTimeout.TabIndex = 20;
			this.numTimeout.Value = 5000.0;
			// 
			// numContrastFractionThreshold
			// 
			this.mElectricProvider.SetElectric(this.numContrastFractionThreshold, true);
			this.numContrastFractionThreshold.Increment = 0.01;
			this.numContrastFractionThreshold.Location = new System.Drawing.Point(190, 62);
			this.numContrastFractionThreshold.Maximum = 1.0;
			this.numContrastFractionThreshold.Minimum = 0.0;
			this.numContrastFractionThreshold.Name = "numContrastFractionThreshold";
			this.mPropertyProvider.SetPath(this.numContrastFractionThreshold, "RunParams.ContrastFractionThreshold");
			this.numContrastFractionThreshold.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numContrastFractionThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numContrastFractionThreshold.TabIndex = 19;
			// 
			// chkCoarseAcceptThresholdFractionEnabled
			// 
			this.chkCoarseAcceptThresholdFractionEnabled.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkCoarseAcceptThresholdFractionEnabled, true);
			this.chkCoarseAcceptThresholdFractionEnabled.Location = new System.Drawing.Point(12, 140);
			this.chkCoarseAcceptThresholdFractionEnabled.Name = "chkCoarseAcceptThresholdFractionEnabled";
			this.mPropertyProvider.SetPath(this.chkCoarseAcceptThresholdFractionEnabled, "RunParams.CoarseAcceptThresholdFractionEnabled");
			this.chkCoarseAcceptThresholdFractionEnabled.Size = new System.Drawing.Size(197, 17);
			this.chkCoarseAcceptThresholdFractionEnabled.TabIndex = 18;
			this.chkCoarseAcceptThresholdFractionEnabled.Text = "~Coarse Accept Threshold Fraction:";
			this.chkCoarseAcceptThresholdFractionEnabled.UseVisualStyleBackColor = true;
			// 
			// lblContrastFractionThreshold
			// 
			this.lblContrastFractionThreshold.AutoSize = true;
			this.lblContrastFractionThreshold.Location = new System.Drawing.Point(12, 66);
			this.lblContrastFractionThreshold.Name = "lblContrastFractionThreshold";
			this.lblContrastFractionThreshold.Size = new System.Drawing.Size(147, 13);
			this.lblContrastFractionThreshold.TabIndex = 17;
			this.lblContrastFractionThreshold.Text = "~Contrast Fraction Threshold:";
			// 
			// numCoarseAcceptThresholdFraction
			// 
			this.mElectricProvider.SetElectric(this.numCoarseAcceptThresholdFraction, true);
			this.numCoarseAcceptThresholdFraction.Increment = 0.01;
			this.numCoarseAcceptThresholdFraction.Location = new System.Drawing.Point(235, 138);
			this.numCoarseAcceptThresholdFraction.Maximum = 1.0;
			this.numCoarseAcceptThresholdFraction.Minimum = 0.0;
			this.numCoarseAcceptThresholdFraction.Name = "numCoarseAcceptThresholdFraction";
			this.mPropertyProvider.SetPath(this.numCoarseAcceptThresholdFraction, "RunParams.CoarseAcceptThresholdFraction");
			this.numCoarseAcceptThresholdFraction.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCoarseAcceptThresholdFraction, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numCoarseAcceptThresholdFraction.TabIndex = 16;
			this.numCoarseAcceptThresholdFraction.Value = 0.66;
			// 
			// numAcceptThreshold
			// 
			this.mElectricProvider.SetElectric(this.numAcceptThreshold, true);
			this.numAcceptThreshold.Increment = 0.01;
			this.numAcceptThreshold.Location = new System.Drawing.Point(190, 37);
			this.numAcceptThreshold.Maximum = 1.0;
			this.numAcceptThreshold.Minimum = 0.0;
			this.numAcceptThreshold.Name = "numAcceptThreshold";
			this.mPropertyProvider.SetPath(this.numAcceptThreshold, "RunParams.AcceptThreshold");
			this.numAcceptThreshold.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numAcceptThreshold.TabIndex = 15;
			this.numAcceptThreshold.Value = 0.5;
			// 
			// lblAcceptThreshold
			// 
			this.lblAcceptThreshold.AutoSize = true;
			this.lblAcceptThreshold.Location = new System.Drawing.Point(12, 41);
			this.lblAcceptThreshold.Name = "lblAcceptThreshold";
			this.lblAcceptThreshold.Size = new System.Drawing.Size(101, 13);
			this.lblAcceptThreshold.TabIndex = 14;
			this.lblAcceptThreshold.Text = "~Accept Threshold:";
			// 
			// chkScoreUsingClutter
			// 
			this.chkScoreUsingClutter.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkScoreUsingClutter, true);
			this.chkScoreUsingClutter.Location = new System.Drawing.Point(290, 64);
			this.chkScoreUsingClutter.Name = "chkScoreUsingClutter";
			this.mPropertyProvider.SetPath(this.chkScoreUsingClutter, "RunParams.ScoreUsingClutter");
			this.chkScoreUsingClutter.Size = new System.Drawing.Size(124, 17);
			this.chkScoreUsingClutter.TabIndex = 13;
			this.chkScoreUsingClutter.Text = "~Score Using Clutter";
			this.chkScoreUsingClutter.UseVisualStyleBackColor = true;
			// 
			// chkIgnorePolarity
			// 
			this.chkIgnorePolarity.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkIgnorePolarity, true);
			this.chkIgnorePolarity.Location = new System.Drawing.Point(290, 39);
			this.chkIgnorePolarity.Name = "chkIgnorePolarity";
			this.mPropertyProvider.SetPath(this.chkIgnorePolarity, "RunParams.IgnorePolarity");
			this.chkIgnorePolarity.Size = new System.Drawing.Size(100, 17);
			this.chkIgnorePolarity.TabIndex = 12;
			this.chkIgnorePolarity.Text = "~Ignore Polarity";
			this.chkIgnorePolarity.UseVisualStyleBackColor = true;
			// 
			// chkReturnAllResults
			// 
			this.chkReturnAllResults.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkReturnAllResults, true);
			this.chkReturnAllResults.Location = new System.Drawing.Point(290, 14);
			this.chkReturnAllResults.Name = "chkReturnAllResults";
			this.mPropertyProvider.SetPath(this.chkReturnAllResults, "RunParams.ReturnAllResults");
			this.chkReturnAllResults.Size = new System.Drawing.Size(117, 17);
			this.chkReturnAllResults.TabIndex = 11;
			this.chkReturnAllResults.Text = "~Return All Results";
			this.chkReturnAllResults.UseVisualStyleBackColor = true;
			// 
			// lblNumberToFind
			// 
			this.lblNumberToFind.AutoSize = true;
			this.lblNumberToFind.Location = new System.Drawing.Point(12, 16);
			this.lblNumberToFind.Name = "lblNumberToFind";
			this.lblNumberToFind.Size = new System.Drawing.Size(93, 13);
			this.lblNumberToFind.TabIndex = 10;
			this.lblNumberToFind.Text = "~Number To Find:";
			// 
			// numNumberToFind
			// 
			this.mElectricProvider.SetElectric(this.numNumberToFind, true);
			this.numNumberToFind.Location = new System.Drawing.Point(190, 12);
			this.numNumberToFind.Maximum = 1000000.0;
			this.numNumberToFind.Minimum = 1.0;
			this.numNumberToFind.Name = "numNumberToFind";
			this.mPropertyProvider.SetPath(this.numNumberToFind, "RunParams.NumberToFind");
			this.numNumberToFind.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToFind, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numNumberToFind.TabIndex = 1;
			this.numNumberToFind.Value = 1.0;
			// 
			// tpgSearchRegion
			// 
			this.tpgSearchRegion.Controls.Add(this.ctlSearchRegion);
			this.tpgSearchRegion.Controls.Add(this.cboSearchRegionMode);
			this.tpgSearchRegion.Controls.Add(this.lblSearchRegionMode);
			this.tpgSearchRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgSearchRegion.Name = "tpgSearchRegion";
			this.tpgSearchRegion.Size = new System.Drawing.Size(481, 325);
			this.tpgSearchRegion.TabIndex = 3;
			this.tpgSearchRegion.Text = "~Search Region";
			// 
			// ctlSearchRegion
			// 
			this.ctlSearchRegion.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Line | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polyline)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.EllipticalAnnulus)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon)
                        | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.MaskImage));
			this.ctlSearchRegion.Location = new System.Drawing.Point(8, 56);
			this.ctlSearchRegion.Name = "ctlSearchRegion";
			this.ctlSearchRegion.Path = "SearchRegion";
			this.ctlSearchRegion.Size = new System.Drawing.Size(230, 265);
			this.ctlSearchRegion.TabIndex = 3;
			// 
			// cboSearchRegionMode
			// 
			this.cboSearchRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSearchRegionMode, true);
			this.cboSearchRegionMode.FormattingEnabled = true;
			this.cboSearchRegionMode.Location = new System.Drawing.Point(16, 30);
			this.cboSearchRegionMode.Name = "cboSearchRegionMode";
			this.mPropertyProvider.SetPath(this.cboSearchRegionMode, "RunParams.SearchRegionMode");
			this.cboSearchRegionMode.Size = new System.Drawing.Size(225, 21);
			this.cboSearchRegionMode.TabIndex = 2;
			// 
			// lblSearchRegionMode
			// 
			this.lblSearchRegionMode.Location = new System.Drawing.Point(14, 14);
			this.lblSearchRegionMode.Name = "lblSearchRegionMode";
			this.lblSearchRegionMode.Size = new System.Drawing.Size(224, 15);
			this.lblSearchRegionMode.TabIndex = 1;
			this.lblSearchRegionMode.Text = "~Region Mode:";
			// 
			// ctlPatternDisplay
			// 
			this.ctlPatternDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
			this.ctlPatternDisplay.ColorMapLowerRoiLimit = 0;
			this.ctlPatternDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
			this.ctlPatternDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
			this.ctlPatternDisplay.ColorMapUpperRoiLimit = 1;
			this.ctlPatternDisplay.DoubleTapZoomCycleLength = 2;
			this.ctlPatternDisplay.DoubleTapZoomSensitivity = 2.5;
			this.ctlPatternDisplay.Location = new System.Drawing.Point(16, 30);
			this.ctlPatternDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
			this.ctlPatternDisplay.MouseWheelSensitivity = 1;
			this.ctlPatternDisplay.Name = "ctlPatternDisplay";
			this.ctlPatternDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctlPatternDisplay.OcxState")));
			this.ctlPatternDisplay.Size = new System.Drawing.Size(170, 161);
			this.ctlPatternDisplay.TabIndex = 5;
			// 
			// lblPattern
			// 
			this.lblPattern.Location = new System.Drawing.Point(16, 14);
			this.lblPattern.Name = "lblPattern";
			this.lblPattern.Size = new System.Drawing.Size(170, 13);
			this.lblPattern.TabIndex = 6;
			this.lblPattern.Text = "~Pattern:";
			// 
			// grpGrainLimits
			// 
			this.grpGrainLimits.Controls.Add(this.numGrainLimitFine);
			this.grpGrainLimits.Controls.Add(this.lblGrainLimitFine);
			this.grpGrainLimits.Controls.Add(this.chkGrainLimitFineAutoSelect);
			this.grpGrainLimits.Controls.Add(this.lblGrainLimitCoarse);
			this.grpGrainLimits.Controls.Add(this.numGrainLimitCoarse);
			this.grpGrainLimits.Controls.Add(this.chkGrainLimitCoarseAutoSelect);
			this.grpGrainLimits.Location = new System.Drawing.Point(201, 25);
			this.grpGrainLimits.Name = "grpGrainLimits";
			this.grpGrainLimits.Size = new System.Drawing.Size(254, 75);
			this.grpGrainLimits.TabIndex = 7;
			this.grpGrainLimits.TabStop = false;
			this.grpGrainLimits.Text = "~Grain Limits";
			// 
			// numGrainLimitFine
			// 
			this.numGrainLimitFine.BackColor = System.Drawing.SystemColors.Window;
			this.numGrainLimitFine.Increment = 0.1;
			this.numGrainLimitFine.Location = new System.Drawing.Point(178, 45);
			this.numGrainLimitFine.Maximum = 50.0;
			this.numGrainLimitFine.Minimum = 1.0;
			this.numGrainLimitFine.Name = "numGrainLimitFine";
			this.mPropertyProvider.SetPath(this.numGrainLimitFine, "Pattern.GrainLimitFine");
			this.numGrainLimitFine.Size = new System.Drawing.Size(70, 20);
			this.numGrainLimitFine.TabIndex = 5;
			this.numGrainLimitFine.Value = 1.0;
			// 
			// lblGrainLimitFine
			// 
			this.lblGrainLimitFine.AutoSize = true;
			this.lblGrainLimitFine.Location = new System.Drawing.Point(65, 49);
			this.lblGrainLimitFine.Name = "lblGrainLimitFine";
			this.lblGrainLimitFine.Size = new System.Drawing.Size(89, 13);
			this.lblGrainLimitFine.TabIndex = 4;
			this.lblGrainLimitFine.Text = "~Fine Grain Limit:";
			// 
			// chkGrainLimitFineAutoSelect
			// 
			this.chkGrainLimitFineAutoSelect.AutoSize = true;
			this.chkGrainLimitFineAutoSelect.Location = new System.Drawing.Point(6, 47);
			this.chkGrainLimitFineAutoSelect.Name = "chkGrainLimitFineAutoSelect";
			this.mPropertyProvider.SetPath(this.chkGrainLimitFineAutoSelect, "Pattern.GrainLimitFineAutoSelect");
			this.chkGrainLimitFineAutoSelect.Size = new System.Drawing.Size(55, 17);
			this.chkGrainLimitFineAutoSelect.TabIndex = 3;
			this.chkGrainLimitFineAutoSelect.Text = "~Auto";
			this.chkGrainLimitFineAutoSelect.UseVisualStyleBackColor = true;
			// 
			// lblGrainLimitCoarse
			// 
			this.lblGrainLimitCoarse.AutoSize = true;
			this.lblGrainLimitCoarse.Location = new System.Drawing.Point(65, 23);
			this.lblGrainLimitCoarse.Name = "lblGrainLimitCoarse";
			this.lblGrainLimitCoarse.Size = new System.Drawing.Size(102, 13);
			this.lblGrainLimitCoarse.TabIndex = 2;
			this.lblGrainLimitCoarse.Text = "~Coarse Grain Limit:";
			// 
			// numGrainLimitCoarse
			// 
			this.numGrainLimitCoarse.BackColor = System.Drawing.SystemColors.Window;
			this.numGrainLimitCoarse.Increment = 0.1;
			this.numGrainLimitCoarse.Location = new System.Drawing.Point(178, 19);
			this.numGrainLimitCoarse.Maximum = 50.0;
			this.numGrainLimitCoarse.Minimum = 1.0;
			this.numGrainLimitCoarse.Name = "numGrainLimitCoarse";
			this.mPropertyProvider.SetPath(this.numGrainLimitCoarse, "Pattern.GrainLimitCoarse");
			this.numGrainLimitCoarse.Size = new System.Drawing.Size(70, 20);
			this.numGrainLimitCoarse.TabIndex = 1;
			this.numGrainLimitCoarse.Value = 1.0;
			// 
			// chkGrainLimitCoarseAutoSelect
			// 
			this.chkGrainLimitCoarseAutoSelect.AutoSize = true;
			this.chkGrainLimitCoarseAutoSelect.Location = new System.Drawing.Point(6, 21);
			this.chkGrainLimitCoarseAutoSelect.Name = "chkGrainLimitCoarseAutoSelect";
			this.mPropertyProvider.SetPath(this.chkGrainLimitCoarseAutoSelect, "Pattern.GrainLimitCoarseAutoSelect");
			this.chkGrainLimitCoarseAutoSelect.Size = new System.Drawing.Size(55, 17);
			this.chkGrainLimitCoarseAutoSelect.TabIndex = 0;
			this.chkGrainLimitCoarseAutoSelect.Text = "~Auto";
			this.chkGrainLimitCoarseAutoSelect.UseVisualStyleBackColor = true;
			// 
			// numFeatureThreshold
			// 
			this.numFeatureThreshold.FormatString = "g4";
            this.numFeatureThreshold.Increment = 0.1;
			this.numFeatureThreshold.Location = new System.Drawing.Point(379, 106);
			this.numFeatureThreshold.Maximum = 0.99;
			this.numFeatureThreshold.Minimum = 0.0;
			this.numFeatureThreshold.Name = "numFeatureThreshold";
			this.mPropertyProvider.SetPath(this.numFeatureThreshold, "Pattern.FeatureThreshold");
			this.numFeatureThreshold.Size = new System.Drawing.Size(70, 20);
			this.numFeatureThreshold.TabIndex = 8;
			// 
			// lblFeatureThreshold
			// 
			this.lblFeatureThreshold.AutoSize = true;
			this.lblFeatureThreshold.Location = new System.Drawing.Point(251, 110);
			this.lblFeatureThreshold.Name = "lblFeatureThreshold";
			this.lblFeatureThreshold.Size = new System.Drawing.Size(103, 13);
			this.lblFeatureThreshold.TabIndex = 9;
			this.lblFeatureThreshold.Text = "~Feature Threshold:";
			// 
			// numTrainTimeout
			// 
			this.numTrainTimeout.Location = new System.Drawing.Point(379, 132);
			this.numTrainTimeout.Maximum = 1000000.0;
			this.numTrainTimeout.Minimum = 0.0;
			this.numTrainTimeout.MinimumInclusive = false;
			this.numTrainTimeout.Name = "numTrainTimeout";
			this.mPropertyProvider.SetPath(this.numTrainTimeout, "Pattern.TrainTimeout");
			this.numTrainTimeout.Size = new System.Drawing.Size(70, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numTrainTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.RealtimeValues);
			this.numTrainTimeout.TabIndex = 21;
			this.numTrainTimeout.Value = 5000.0;
			// 
			// chkTrainTimeoutEnabled
			// 
			this.chkTrainTimeoutEnabled.AutoSize = true;
			this.chkTrainTimeoutEnabled.Location = new System.Drawing.Point(254, 134);
			this.chkTrainTimeoutEnabled.Name = "chkTrainTimeoutEnabled";
			this.mPropertyProvider.SetPath(this.chkTrainTimeoutEnabled, "Pattern.TrainTimeoutEnabled");
			this.chkTrainTimeoutEnabled.Size = new System.Drawing.Size(101, 17);
			this.chkTrainTimeoutEnabled.TabIndex = 22;
			this.chkTrainTimeoutEnabled.Text = "~Train Timeout:";
			this.chkTrainTimeoutEnabled.UseVisualStyleBackColor = true;
			// 
			// lblTrainMilliseconds
			// 
			this.lblTrainMilliseconds.AutoSize = true;
			this.lblTrainMilliseconds.Location = new System.Drawing.Point(451, 136);
			this.lblTrainMilliseconds.Name = "lblTrainMilliseconds";
			this.lblTrainMilliseconds.Size = new System.Drawing.Size(27, 13);
			this.lblTrainMilliseconds.TabIndex = 23;
			this.lblTrainMilliseconds.Text = "~ms";
			// 
			// btnLoadPattern
			// 
			this.btnLoadPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnLoadPattern.Location = new System.Drawing.Point(16, 196);
			this.btnLoadPattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnLoadPattern.Name = "btnLoadPattern";
			this.btnLoadPattern.Size = new System.Drawing.Size(83, 25);
			this.btnLoadPattern.TabIndex = 24;
			this.btnLoadPattern.Text = "~Load Pattern";
			this.btnLoadPattern.UseCompatibleTextRendering = true;
			this.btnLoadPattern.UseVisualStyleBackColor = false;
			// 
			// btnSavePattern
			// 
			this.btnSavePattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSavePattern.Location = new System.Drawing.Point(103, 196);
			this.btnSavePattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnSavePattern.Name = "btnSavePattern";
			this.btnSavePattern.Size = new System.Drawing.Size(83, 25);
			this.btnSavePattern.TabIndex = 25;
			this.btnSavePattern.Text = "~Save Pattern";
			this.btnSavePattern.UseCompatibleTextRendering = true;
			this.btnSavePattern.UseVisualStyleBackColor = false;
			// 
			// btnTrain2
			// 
			this.btnTrain2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTrain2.Location = new System.Drawing.Point(251, 316);
			this.btnTrain2.Margin = new System.Windows.Forms.Padding(2);
			this.btnTrain2.Name = "btnTrain2";
			this.btnTrain2.Size = new System.Drawing.Size(85, 25);
			this.btnTrain2.TabIndex = 4;
			this.btnTrain2.Text = "~Train";
			this.btnTrain2.UseCompatibleTextRendering = true;
			this.btnTrain2.UseVisualStyleBackColor = false;
			// 
			// CogPMRedLineEditV2
			// 
			this.Name = "CogPMRedLineEditV2";
			this.Size = new System.Drawing.Size(748, 433);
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
			this.tpgTrainRegionAndOrigin.ResumeLayout(false);
			this.grpTrainOrigin.ResumeLayout(false);
			this.grpTrainRegion.ResumeLayout(false);
			this.tpgGraphics.ResumeLayout(false);
			this.grpTrainFeatures.ResumeLayout(false);
			this.grpTrainFeatures.PerformLayout();
			this.grpResults.ResumeLayout(false);
			this.grpResults.PerformLayout();
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.tpgResults.ResumeLayout(false);
			this.tpgRunParams.ResumeLayout(false);
			this.tpgRunParams.PerformLayout();
			this.pnlDOFParams.ResumeLayout(false);
			this.pnlDOFLowHighOverlap.ResumeLayout(false);
			this.pnlDOFNominalColumn.ResumeLayout(false);
			this.pnlDOFZoneColumn.ResumeLayout(false);
			this.pnlDOFZoneColumn.PerformLayout();
			this.tpgSearchRegion.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ctlPatternDisplay)).EndInit();
			this.grpGrainLimits.ResumeLayout(false);
			this.grpGrainLimits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
} // namespace Cognex.VisionPro.PMRedLine
