/*
 * Part of the WinForms editing control for a `CogPMAlignTool`, covering the constructor and the
 * code that keeps the control in step with its subject. The constructor builds the designer layout
 * and then runs each control initializer. It then hides the composite-tab controls that are not
 * offered and creates gates on pattern property paths whose `Changed` events drive the composite
 * grids and the Find buttons. When the base class reports a new subject, a change of values, of
 * in-use state or of delegate queuing, the matching override hands the news to the gates, to any
 * open image-mask editor and to the handlers attached to the four delegate fields. The override
 * also updates the enablement of the composite grids and Find buttons.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;  // For ContextMenu
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;
using System.Collections.Generic;

namespace Cognex.VisionPro.PMAlign
{
	[ToolboxItem(true), ToolboxBitmap(typeof(CogPMAlignEditV2))]
	public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Multicast handlers that the other initializers can attach to; the overrides below raise
		/// them after the base class has done its own work, so each handler sees the base state
		/// already updated.
		/// </summary>
		private CogChangedEventHandler mInitializeFromSubjectDelegate;
		private CogChangedEventHandler mSubjectValuesChangedDelegate;
		private CogChangedEventHandler mSubjectInUseChangedDelegate;
		private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;

		/// <summary>
		/// Toolbar toggle and the mask-editor form it opens; the form field stays null until the
		/// editor is first shown, which is why every use below checks for null.
		/// </summary>
		private ToolBarButton tbbImageMaskEditor;
		private CogPMAlignIMEForm mImageMaskEditor;
		private ToolBarButton tbbModelMakerV2;
		private CogModelMakerV2 mModelMakerFormV2;

		/// <summary>
		/// Flag object kept for the whole life of the control, created at construction so that it
		/// is never null.
		/// </summary>
		private CogInUseFlag mUpdatingControlFromData = new CogInUseFlag();
		/// <summary>
		/// Gates listening on pattern property paths; InitializeFromSubject points every gate in
		/// this list at the current subject, so their `Changed` handlers follow subject swaps.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();
		private CogSelectorBinding mLocalResultSelectorBinding;
		private CogSelectorBinding mFloatingResultSelectorBinding;
		/// <summary>
		/// Pairs a degrees/radians button with the numeric box whose units it switches.
		/// </summary>
		private readonly Dictionary<Button, CogNumericUpDown> mDegRadMap = new Dictionary<Button, CogNumericUpDown>();
		/// <summary>
		/// Groups of controls collected by the Build*ParamsList calls in the constructor, so a
		/// whole group can be handled together.
		/// </summary>
		private List<Control> mAdvancedTrainParams = new List<Control>();
		private List<Control> mAdvancedRunParams = new List<Control>();
		private List<Control> mBasicRunParams = new List<Control>();
		private List<Control> mFlexRunParams = new List<Control>();
		/// <summary>
		/// Set once in the constructor from the designer layout: the gap between the top of
		/// `numScaleYNominal` and the bottom of `pnlZoneParams`, taken after InitializeComponent so
		/// both controls have their designed positions.
		/// </summary>
		private readonly int mGrpZoneParamsBottomParamHeightOffset;
		private bool mHasRunParams;
		private bool mHasPatternTrainRegionAndImage;
		private bool mShowFlexRunParams;

		private IContainer components;
		private CheckBox chkShowResultShapeModels;
		private CheckBox chkShowResultOrigins;
		private CheckBox chkShowCoordinateAxes;
		private CheckBox chkShowResultRegions;
		private GroupBox grpResults;
		private CheckBox chkShowTrainShapeModels;
		private CheckBox chkShowCoarseFeatures;
		private CheckBox chkShowFineFeatures;
		private CheckBox chkShowSearchImgMask;
		private CheckBox chkShowTrainImgMask;
		private GroupBox grpTrainFeatures;
		private Label lblShowInputImg;
		private CheckBox chkShowFlexUnwarpedImages;
		private CheckBox chkShowFlexDeformationGrid;
		private RadioButton radShowInputImage2;
		private RadioButton radShowInputImage1;
		private RadioButton radShowInputImage;
		private CheckBox chkShowMatchFeatures;
		private CheckBox chkShowSearchRegion;
		private CheckBox chkShowDiagSearchImgMask;
		private GroupBox grpDiagnostics;
		private ComboBox cboSearchRegionMode;
		private Label lblTopSearchRegionMode;
		private CogNumericUpDown numOutsideRegionThreshold;
		private Label lblLeftOutsideRegionThreshold;
		private GroupBox grpOutsideRegion;
		private CogNumericUpDown numMaxDeformation;
		private Label lblLeftMaxDeformation;
		private CogNumericUpDown numNumberToFind;
		private Label lblLeftNumberToFind;
		private CogNumericUpDown numXYOverlap;
		private Label lblLeftXYOverlap;
		private CheckBox chkeScoreUsingClutter;
		private CogNumericUpDown numAcceptThreshold;
		private Label lblLeftAcceptThreshold;
		private CogNumericUpDown numTimeout;
		private Label lblRightTimeout;
		private CogNumericUpDown numContrastThreshold;
		private Label lblLeftContrastThreshold;
		private Label lblDOFOverlap;
		private Label lblDOFHigh;
		private Label lblDOFLow;
		private Label lblDOFNominal;
		private Label lblScale;
		private Label lblScaleX;
		private Label lblScaleY;
		private Label lblAngle;
		private Label lblDOFZone;
		private CogNumericUpDown numScaleYOverlap;
		private CogNumericUpDown numScaleYNominal;
		private CogNumericUpDown numScaleXNominal;
		private CogNumericUpDown numScaleNominal;
		private CogNumericUpDown numAngleNominal;
		private CogDegRadButton btnAngleNominal;
		private CogNumericUpDown numScaleXOverlap;
		private CogNumericUpDown numScaleOverlap;
		private CogNumericUpDown numAngleOverlap;
		private CogDegRadButton btnAngleOverlap;
		private CogNumericUpDown numScaleYHigh;
		private CogNumericUpDown numScaleXHigh;
		private CogNumericUpDown numScaleHigh;
		private CogNumericUpDown numAngleHigh;
		private CogDegRadButton btnAngleHigh;
		private CogNumericUpDown numScaleYLow;
		private CogNumericUpDown numScaleXLow;
		private CogNumericUpDown numScaleLow;
		private CogNumericUpDown numAngleLow;
		private CogDegRadButton btnAngleLow;
		private Button btnScale;
		private Button btnScaleX;
		private Button btnScaleY;
		private Button btnAngle;
		private CheckBox chkTimeoutEnabled;
		private CogNumericUpDown numRunTimeFine;
		private Label lblLeftRunTimeFine;
		private CogNumericUpDown numRunTimeCoarse;
		private Label lblLeftRunTimeCoarse;
		private CheckBox chkGrainLimitsUsePattern;
		private GroupBox grpmeRuntimeGrainLimitSel;
		private ComboBox cboRunAlg;
		private Label lblTopRunAlg;
		private ComboBox cboRefinement;
		private Label lblTopRefinement;
		private ComboBox cboRegionMode;
		private Label lblTopRegionMode;
		private GroupBox grpme4;
		private Button btnCenterOrigin;
		private GroupBox grpme5;
		private Label lblPattern;
		private Label lblPCP;
		private Label lblTrainInfo;
		private ComboBox cboTrainMode;
		private Label lblTopTrainMode;
		private CogNumericUpDown numElasticity;
		private Label lblLeftElasticity;
		private TextBox txtPCPString;
		private Button btnTrain;
		private CogNumericUpDown numFineLimit;
		private Label lblLeftFineLimit;
		private CogNumericUpDown numCoarseLimit;
		private Label lblLeftCoarseLimit;
		private CheckBox chkAutoSelect;
		private GroupBox grpmeTrainGrainLimits;
		private Button btnGrabTrainImage;
		private Button btnClearPCP;
		private CheckBox chkIgnorePolarity;
		private Button btnLoadPCP;
		private Button btnLoadPattern;
		private Button btnSavePattern;
		private CogDisplay PatternDisplay;
		private ComboBox cboTrainAlg;
		private Label lblTopTrainAlg;
		private TabPage tpgTrainRegionOrigin;
		private TabPage tpgRunParams;
		private TabPage tpgSearchRegion;
		private TabPage tpgGraphics;
		private TabPage tpgResults;
		private CogToolRegionEditV2 cogToolRegionTrain;
		private Panel pnlZoneParams;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private CogToolRegionEditV2 ctrlToolRegionSearch;
		private CogInfoBox txtTrainInfo;
		private ImageList mImageList;
		private Button btnAdvTrain;
		private Button btnAdvRun;
		private CogCoordinateAxesEditV2 cogTrainOriginCoordinateAxesEdit;
		private CogResultItemCtl cogResults;
		private CheckBox chkRepeatingPatterns;
		private CogNumericUpDown numTrainEdgeThreshold;
		private CheckBox chkTrainAutoEdgeThreshold;
		private CheckBox chkCoarseAcceptThreshold;
		private CogNumericUpDown numCoarseAcceptThreshold;
		private CogNumericUpDown numRunEdgeThreshold;
		private CheckBox chkRunAutoEdgeThreshold;
		private Label lblRunMode;
		private ComboBox cboRunMode;
		private Panel pnlRefineDeformFitCtrlPntsXY;
		private ComboBox cboDeformationFit;
		private Label lblDeformationFit;
		private Panel pnlContrastXYOverlapEdge;
		private Panel pnlDeformInfoDeformRateSmooth;
		private CogNumericUpDown numControlPointsY;
		private CogNumericUpDown numControlPointsX;
		private Label lblControlPointsX;
		private Label lblControlPointsY;
		private CogNumericUpDown numSmoothness;
		private Label lblSmoothness;
		private CogNumericUpDown numPartialMatch;
		private CheckBox chkPartialMatch;
		private TabPage tpgComposite;
		private CogNumericUpDown numCompositeElasticity;
		private CogNumericUpDown numImageFraction;
		private Label lblCompositeElasticity;
		private Label lblImageFraction;
		private CogEditGrid gridCompositeAlign;
		private Button btnTrainComposite;
		private Button btnFindAllPoses;
		private Button btnFindAPose;
		private CheckBox checkBox1;
		private CogNumericUpDown cogNumericUpDown3;
		private CogNumericUpDown cogNumericUpDown4;
		private ComboBox comboBox2;
		private CogNumericUpDown cogNumericUpDown5;
		private ComboBox comboBox1;
		private CogNumericUpDown cogNumericUpDown1;
		private CogNumericUpDown cogNumericUpDown2;
		private CogNumericUpDown numCompositeTimeout;
		private CheckBox chkCompositeTimeout;
		private Label lblms;
		private CogEditGrid gridCompositeTrain;
		private CheckBox chkCompositeAlignment;
		private GroupBox grpItemGraphics;
		private RadioButton radTrain;
		private RadioButton radAlign;
		private CheckBox chkCompositeFineUnused;
		private CheckBox chkCompositeFineUsed;
		private CheckBox chkCompositeCoarseUnused;
		private CheckBox chkCompositeCoarseUsed;
		private SplitContainer splitContainer1;
		private SplitContainer splitContainer2;
		private SplitContainer splitContainer3;
		private CogEditGrid gridCompositeTrainImage;
		private ComboBox cboRuntimeScoringMethod;
		private Label lblRuntimeScoringMethod;
		private GroupBox grpRangeImage;
		private GroupBox grpTrainGraphics;
		private CheckBox chkCompositeIgnorePolarity;
		private Button btnDeepCopyTrainImage;

        /// <summary>
        /// `InitializeComponent` must run first, because every initializer below works on the
        /// controls it creates; the zone height offset is also measured between the train-side and
        /// run-side initializers.
        /// </summary>
        public CogPMAlignEditV2()
			: base(true)
		{
			// This call is required by Windows Forms designer.
			InitializeComponent();

			// The train-side setup comes next: the toolbar, the pattern display, training and
			// grain-limit controls, and the train region and origin editors.
			InitializeToolbar();
			InitializeLblControlState();

			BuildAdvancedTrainParamsList();
			InitializePatternDisplay();
			InitializeBtnLoadPattern();
			InitializeBtnSavePattern();

			InitializeCboTrainAlg();	
			InitializeCboTrainMode();
			InitializeBtnTrain();
			InitializeBtnGrabTrainImage();
			InitializeFeatureGrainLimitsControls();
			InitializeTxtTrainInfo();
			InitializeTxtPCPString();
			InitializeBtnLoadPCP();
			InitializeBtnClearPCP();

			InitializeCboRegionMode();
			InitializeCogToolRegionTrain();
			InitializeCogTrainOriginCoordinateAxesEdit();
			InitializeBtnCenterOrigin();
			
			
			// Zone
			mGrpZoneParamsBottomParamHeightOffset = this.pnlZoneParams.Height - numScaleYNominal.Top;

			// The run-parameter control lists are built before the run algorithm and zone controls
			// are set up.
			BuildAdvancedRunParamsList();
			BuildFlexRunParamsList();
			BuildBasicRunParamsList();
			InitializeCboRunAlg();
			InitializeZoneAngleControls();
			InitializeZoneScaleControls();
			InitializeZoneScaleXControls();
			InitializeZoneScaleYControls();
			InitializeRunParamsGrainLimitsControls();
			InitializeCboRefinement();
			InitializeCboSearchRegionMode();
			InitializeCtrlToolRegionSearch();	
			InitializeChkShowMatchFeatures();
			InitializeChkShowFlexDeformationGrid();
			InitializeChkShowFlexUnwarpedImages();
			InitializeCogResults();
			InitializeTrainAutoEdgeThreshold();
			InitializeCoarseAcceptThreshold();
			// Search Tab
			InitializeRunAutoEdgeThreshold();
			InitializeCboRunMode();
			InitializeCboDeformationFit();
			InitializeFlexRunParamsLayout();
			InitializePartialMatchCoverageThreshold();
            // Composite Tab
            InitializeCompositeTab();
			// The three composite grids are set up after InitializeCompositeTab; the align grid is
			// brought to the front so it is the grid seen first.
			InitializeGridCompositeAlign();
			InitializeGridCompositeTrain();
            InitializeGridCompositeTrainImage();
			gridCompositeAlign.BringToFront();
            // Turn off stuff that should be hidden
            lblCompositeElasticity.Hide();
            numCompositeElasticity.Hide();
            lblImageFraction.Hide();
            numImageFraction.Hide();
            chkCompositeTimeout.Hide();
            chkCompositeIgnorePolarity.Hide();
            numCompositeTimeout.Hide();
            lblms.Hide();
            btnTrainComposite.Hide();
            btnFindAPose.Show();
            btnFindAllPoses.Show();

            // Hide Area column
            gridCompositeTrainImage.DataGridView.Columns[1].Visible = false;
            gridCompositeTrainImage.DataGridView.Columns[2].Visible = false;

            // Gates
            CreateGate("Pattern.Composite.SelectedIndex").Changed += new CogChangedEventHandler(SelectedIndex_Changed);
            CreateGate("Pattern.Trained").Changed += new CogChangedEventHandler(PatternTrained_Changed);

            CreateGate("Pattern.TrainImage").Changed += new CogChangedEventHandler(PatternTrainImage_Changed);

            CreateGate("Pattern.Composite.PercentCoarseFeaturesUsed").Changed += new CogChangedEventHandler(CompositeFeatures_Changed);
            CreateGate("Pattern.Composite.PercentFineFeaturesUsed").Changed += new CogChangedEventHandler(CompositeFeatures_Changed);

			// Set tooltips and text
			LocalizeStrings();
		}
        /// <summary>
        /// Writes the coarse and fine percentages into cells 1 and 2 of the train-image grid's
        /// single row. The grid is touched only while the Train radio button is checked and the
        /// grid holds exactly one row. A value of -1 is shown as a blank cell, and so is a missing
        /// subject, pattern or composite. Values are rounded to two places, so 37.456 is shown as
        /// "37.46".
        /// </summary>
        private void UpdateCompositeFeatures()
        {
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null)
            {

               
                if (radTrain.Checked && gridCompositeTrainImage.DataGridView.Rows.Count == 1)
                {
                    if (Subject.Pattern.Composite.PercentCoarseFeaturesUsed != -1)
                    {
                        gridCompositeTrainImage.DataGridView.Rows[0].Cells[1].Value = Math.Round(Subject.Pattern.Composite.PercentCoarseFeaturesUsed, 2).ToString();
                    }
                    else
                    {
                        gridCompositeTrainImage.DataGridView.Rows[0].Cells[1].Value = "";
                    }
                }

                if (radTrain.Checked && gridCompositeTrainImage.DataGridView.Rows.Count == 1)
                {
                    if (Subject.Pattern.Composite.PercentFineFeaturesUsed != -1)
                    {
                        gridCompositeTrainImage.DataGridView.Rows[0].Cells[2].Value = Math.Round(Subject.Pattern.Composite.PercentFineFeaturesUsed, 2).ToString();
                    }
                    else
                    {
                        gridCompositeTrainImage.DataGridView.Rows[0].Cells[2].Value = "";
                    }
                }                
            }
            else
            {
                if (radTrain.Checked && gridCompositeTrainImage.DataGridView.Rows.Count == 1)
                {
                    gridCompositeTrainImage.DataGridView.Rows[0].Cells[1].Value = "";
                }

                if (radTrain.Checked && gridCompositeTrainImage.DataGridView.Rows.Count == 1)
                {
                    gridCompositeTrainImage.DataGridView.Rows[0].Cells[2].Value = "";
                }
            }
        }


        /// <summary>
        /// Gate handler for both percentage paths; it refreshes both cells, whichever path fired.
        /// </summary>
        private void CompositeFeatures_Changed(object sender, CogChangedEventArgs e)
        {
            UpdateCompositeFeatures();   
        }

        /// <summary>
        /// Replaces the train-image grid's row with a 50×50 thumbnail of the new train image and an
        /// empty second cell. If the train image becomes null, the old row is removed and none is
        /// added. The removal only happens when exactly one row exists, so the grid keeps one row
        /// per train image.
        /// </summary>
        private void PatternTrainImage_Changed(object sender, CogChangedEventArgs e)
        {
            if (gridCompositeTrainImage.DataGridView.Rows.Count == 1)
            {
                gridCompositeTrainImage.DataGridView.Rows.RemoveAt(0);
            }

            if (Subject != null && Subject.Pattern != null && Subject.Pattern.TrainImage != null)
            {
                gridCompositeTrainImage.DataGridView.Rows.Add(BitmapFromImage(Subject.Pattern.TrainImage, 50, 50), "");
          
            }
            
        }

        /// <summary>
        /// Hides the runtime scoring method selector for 8-bit and 16-bit grey train images and
        /// shows it for any other image type. When there is no subject, pattern or train image, the
        /// selector keeps whatever visibility it had.
        /// </summary>
        private void TrainImageEnablement()
        {
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.TrainImage != null)
            {
                if (Subject.Pattern.TrainImage is CogImage8Grey || Subject.Pattern.TrainImage is CogImage16Grey)
                {
                    lblRuntimeScoringMethod.Hide();
                    cboRuntimeScoringMethod.Hide();

                }
                else
                {
                    lblRuntimeScoringMethod.Show();
                    cboRuntimeScoringMethod.Show();
                }
            }
        }

        /// <summary>
        /// The Find buttons are enabled only when the pattern is trained and the tool is not in
        /// use; a missing subject or pattern disables them.
        /// </summary>
        private void FindButtonsEnablement()
        {
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Trained && !SubjectInUse)
            {
                btnFindAllPoses.Enabled = true;
                btnFindAPose.Enabled = true;
            }
            else
            {
                btnFindAllPoses.Enabled = false;
                btnFindAPose.Enabled = false;
            }
        }

        private void PatternTrained_Changed(object sender, CogChangedEventArgs e)
        {
            FindButtonsEnablement();
        }

        /// <summary>
        /// Index of the composite item whose `Changed` event is hooked, or -1 when none is hooked;
        /// the delegate below removes that hook.
        /// </summary>
        private int mCompositeSelectedIndex = -1;
        private Action mUnsubscribeSelectedItem;
        /// <summary>
        /// Keeps the `Item_Changed` subscription on the currently selected composite item and
        /// mirrors the selection into the grids. Nothing happens when the index is unchanged. The
        /// unsubscribe lambda captures the item object itself, so the hook is removed from that
        /// exact item even if `CompositeData` has changed since. For example, going from 2 to 0
        /// unhooks item 2, hooks item 0, and selects row 0 in both grids.
        /// </summary>
        private void SelectedIndex_Changed(object sender, CogChangedEventArgs e)
        {
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null &&
                mCompositeSelectedIndex != Subject.Pattern.Composite.SelectedIndex)
            {

                if (mUnsubscribeSelectedItem != null)
                    mUnsubscribeSelectedItem();
                mUnsubscribeSelectedItem = null;

                mCompositeSelectedIndex = Subject.Pattern.Composite.SelectedIndex;
                if (mCompositeSelectedIndex > -1)
                {
                    var selectedItem = Subject.Pattern.Composite.CompositeData[mCompositeSelectedIndex];
                    selectedItem.Changed += Item_Changed;
                    mUnsubscribeSelectedItem = () => { selectedItem.Changed -= Item_Changed; };

                    // Rows are selected only when the index lies within each grid's row count,
                    // since the grids may hold fewer rows than `CompositeData` holds items.
                    if (mCompositeSelectedIndex < gridCompositeAlign.DataGridView.Rows.Count)
                        gridCompositeAlign.DataGridView.Rows[mCompositeSelectedIndex].Selected = true;

                    if (mCompositeSelectedIndex < gridCompositeTrain.DataGridView.Rows.Count)
                        gridCompositeTrain.DataGridView.Rows[mCompositeSelectedIndex].Selected = true;
                }
				else
				{                    
					// With no composite item selected (-1), the train image's row is selected
					// instead, provided a train image exists.
					if(Subject.Pattern.TrainImage != null)
					gridCompositeTrainImage.DataGridView.Rows[0].Selected = true;
	
				}
            }
        }

        /// <summary>
        /// Repaints the train grid only when bit 2 or bit 4 is set in `StateFlags`; changes that
        /// carry neither bit are ignored.
        /// </summary>
        private void Item_Changed(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & 4L) != 0 || (e.StateFlags & 2L) != 0)
            {
                gridCompositeTrain.DataGridView.Invalidate();
            }
        }


		// Public interface for the tool edit control...
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogPMAlignTool Subject
		{
			// The cast throws `InvalidCastException` if the base class holds a subject that is not
			// a `CogPMAlignTool`.
			get { return ((CogPMAlignTool)GetSubject());}
			set { SetSubject(value); }
		}

		protected override void InitializeFromSubject()
		{
			// The gates are pointed at the new subject before the delegate fires, so handlers that
			// read gate-backed state see the new tool. `-1L` has every flag bit set, marking the
			// event as a full refresh.
			base.InitializeFromSubject();

			foreach (ICogGate gate in mGates)
				gate.Subject = Subject;        

            if (mInitializeFromSubjectDelegate != null)
				mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1L));

			// An open mask editor is re-initialized on the new subject; a closed one is left null.
			if (mImageMaskEditor != null)
				mImageMaskEditor.SetSubjectAndInitialize(Subject);

		}

		protected override void SubjectInUseChanged()
		{
			// After the base update, the attached handlers run, then the mask editor's buttons are
			// set to the opposite of the in-use state.
			base.SubjectInUseChanged();

            if (mSubjectInUseChangedDelegate != null)
				mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1L));

			if (mImageMaskEditor != null)
				mImageMaskEditor.ChangeButtonStates(!SubjectInUse);

            // Disable Composite tab updates while SubjectInUse
            gridCompositeAlign.Enabled = !SubjectInUse;
            gridCompositeAlign.ForceDisableToolStrip = SubjectInUse;
            gridCompositeTrain.ForceDisableToolStrip = SubjectInUse;
            gridCompositeTrain.Enabled = !SubjectInUse;
            gridCompositeTrainImage.Enabled = !SubjectInUse;
            gridCompositeAlign.DataGridView.Enabled = !SubjectInUse;
            gridCompositeTrain.DataGridView.Enabled = !SubjectInUse;
            gridCompositeTrainImage.DataGridView.Enabled = !SubjectInUse;

         
            // The Find buttons depend on the in-use state as well as on training, so they are
            // re-evaluated here too.
            FindButtonsEnablement();
		}

		/// <summary>
		/// Forwards the queuing change to the attached handlers after the base class has applied
		/// it.
		/// </summary>
		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();

			if (mEnableDelegateQueuingChangedDelegate != null)
				mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1L));
		}

		/// <summary>
		/// Unhooks `Item_Changed` from the old subject's selected item while `Subject` still refers
		/// to it. The count check keeps the index from running past the end of `CompositeData`.
		/// </summary>
		protected override void OnSubjectChanging(EventArgs e)
		{            
			base.OnSubjectChanging(e);

            // for gridComposite
            if (mCompositeSelectedIndex != -1 &&
                Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null &&
                Subject.Pattern.Composite.CompositeData.Count > mCompositeSelectedIndex)
                Subject.Pattern.Composite.CompositeData[mCompositeSelectedIndex].Changed -= Item_Changed;

            // Resetting to -1 means the next SelectedIndex_Changed hooks the new subject's item,
            // even when its index equals the old one.
            mCompositeSelectedIndex = -1;
		}

		/// <summary>
		/// The event arguments from the base class are passed to the handlers unchanged, so they
		/// can test the same state flags.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged (sender, e);

			if (mSubjectValuesChangedDelegate != null)
				mSubjectValuesChangedDelegate(this, e);
		}

		/// <summary>
		/// Tooltip visibility is pushed to both child forms, if open, before the base class applies
		/// it to this control.
		/// </summary>
		protected override void ShowToolTipsChanged()
		{
			if (mImageMaskEditor != null)
				mImageMaskEditor.ShowToolTips = ShowToolTips;

			if (mModelMakerFormV2 != null)
				mModelMakerFormV2.ShowToolTips = ShowToolTips;

			base.ShowToolTipsChanged();
		}

		/// <summary>
		/// The two form buttons act as toggles: pushed opens the form, released closes it if open.
		/// Any other button goes to the base class.
		/// </summary>
		protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if(e.Button == this.tbbImageMaskEditor)
			{
				if(tbbImageMaskEditor.Pushed == true)
				{
					ShowImageMaskEditor();
				}
				else
				{
					// Close the window if it is still open
					if (mImageMaskEditor != null)
						mImageMaskEditor.Close();
				}
			}
			else if(e.Button == this.tbbModelMakerV2)
			{
				if(tbbModelMakerV2.Pushed == true)
				{
					ShowModelMakerV2();
				}
				else
				{
					// Close the window if it is still open
					if (mModelMakerFormV2 != null)
						mModelMakerFormV2.Close();
				}
			}
			else
			{
				base.tbrButtons_ButtonClick(sender, e);
			}
		}

		/// <summary>
		/// The floating results grid is created with the current in-use and queuing states, so it
		/// starts out matching this control, and it is registered before it is returned.
		/// </summary>
		protected override Control CreateFloatingResultsControl()
		{
			CogPMAlignResultsGrid resultsControl = new CogPMAlignResultsGrid(SubjectInUse, EnableDelegateQueuing);
			RegisterComponent(resultsControl);
			return resultsControl;
		}

		/// <summary>
		/// Registers the grid under the path "Results" and binds the embedded results selector to
		/// the floating grid's selector. The binding is kept in a field so it lives as long as the
		/// floating window.
		/// </summary>
		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			RegisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl, "Results");
			mFloatingResultSelectorBinding = new CogSelectorBinding(cogResults.ResultSelector, ((CogPMAlignResultsGrid)resultsControl).ResultSelector);
			base.OnFloatingResultsOpened (resultsControl);
		}
	}
}
