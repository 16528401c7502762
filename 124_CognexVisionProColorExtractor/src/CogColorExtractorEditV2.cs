/*
 * Edits a color extractor tool through a tabbed control. The Colors tab picks a color group and a
 * color and edits that color's parameters; the other tabs cover groups, region, run parameters,
 * graphics and results. InitializeFromSubject and SubjectValuesChanged re-fetch the tool's Pattern
 * and RunParams, hook their Changed events, rebind the child editors and refresh the tabs. The
 * selected color comes from two indexes: the model editor's selected index and the group editor's
 * selected index. SetupColorsTab binds the numeric controls to that color through property paths
 * built from those indexes. An add-color mode, entered from the group editor and left by Accept or
 * Cancel, swaps the parameter controls for a region editor. The region it edits is kept in the
 * tool's UserData and shown in the current record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ColorExtractor.Implementation.Resources;

namespace Cognex.VisionPro.ColorExtractor
{
    /// <summary>
    /// This is the tool edit control. It caches two sub-objects of the subject, mPattern and
    /// mRunParams, and subscribes to their Changed events. Before either reference is replaced, and
    /// in Dispose, that handler must be detached again.
    /// </summary>
    [ToolboxBitmap(typeof(CogColorExtractorEditV2))]
    [ToolboxItem(true)]
    public class CogColorExtractorEditV2 : CogToolEditControlBaseV2
    {
        #region Private member variables

        // State flags of the subject
        private const long SfPattern = 256L;
        /// <summary>
        /// Each Sf constant on the subject is a bit mask, ANDed with e.StateFlags in
        /// SubjectValuesChanged. A nonzero result means the matching part of the tool changed.
        /// </summary>
        private const long SfRunParams = 512L;
        /// <summary>
        /// 3072 is 1024 + 2048, so the input-image block runs when either of those two bits is set.
        /// </summary>
        private const long SfInputImage = 3072L;
        /// <summary>
        /// 224 is 32 + 64 + 128, so a change to any of those three bits refreshes the Graphics tab.
        /// </summary>
        private const long SfRecords = 224L;
        private const long SfResults = 4096L;

        // State flags of the pattern
        private const long SfPatternColorModel = 2L;
        /// <summary>
        /// The pattern flags are tested only against the pattern's own Changed events in
        /// mPattern_Changed. Their values are a separate bit space from the subject flags above.
        /// </summary>
        private const long SfPatternColorGroupMember = 1L;

        // State flags of the run params
        private const long SfRunParamsAutoTrain = 1L;

        /// <summary>
        /// This flag is true from ctrlGroupEdit_AddColorRequested until AcceptNewColor succeeds or
        /// CancelNewColor runs. While it is set, Train does nothing and
        /// SetEnabledForColorNonProperties disables the group combo, Train and the parameter
        /// labels.
        /// </summary>
        private bool mAddingColor;

        /// <summary>
        /// This is the Pattern whose Changed event is currently hooked.
        /// SetEnabledForColorNonProperties reads this cache, not Subject.Pattern, so it must be
        /// refreshed by UpdatePattern before the Colors tab is set up.
        /// </summary>
        private CogColorExtractorPattern mPattern;
        /// <summary>
        /// This is the RunParams whose Changed event is currently hooked. UpdateRunParams swaps it
        /// and moves the subscription.
        /// </summary>
        private CogColorExtractorRunParams mRunParams;

        // Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpgGroups;
        private System.Windows.Forms.TabPage tpgRegion;
        private System.Windows.Forms.TabPage tpgRunParams;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.TabPage tpgResults;
        /// <summary>
        /// This editor shows the colors of the selected group. Its SelectedIndex is the second
        /// index used by SelectedColor and in the property paths.
        /// </summary>
        private CogColorExtractorColorGroupEditV2 ctrlGroupEdit;
        private System.Windows.Forms.GroupBox gbSelectedColor;
        private System.Windows.Forms.Label lblSelectedGroup;
        /// <summary>
        /// This combo mirrors ctrlModelEdit's selection. It is refilled in
        /// PopulateSelectedGroupComboBox, and choosing an entry writes the index back to
        /// ctrlModelEdit.
        /// </summary>
        private System.Windows.Forms.ComboBox cboSelectedGroup;
        private System.Windows.Forms.Button btnTrain;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMinimumPixelCount;
        private System.Windows.Forms.CheckBox ckMatteLine;
        private System.Windows.Forms.Label lblMinimumPixelCount;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMatteLineLow;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSoftness;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMatteLineHigh;
        private System.Windows.Forms.Label lblDilation;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numDilation;
        private System.Windows.Forms.Label lblMatteLineHigh;
        private System.Windows.Forms.CheckBox ckHighlightLine;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHighlightLineLimit;
        private System.Windows.Forms.Label lblSoftness;
        /// <summary>
        /// This display shows the selected color's image with its defining region as a static
        /// graphic. It is cleared and refilled on every SetupColorsTab.
        /// </summary>
        private Cognex.VisionPro.Display.CogDisplay ctrlSelectedColorDisplay;
        /// <summary>
        /// This group box sits at the same location as gbSelectedColor. It starts hidden, and the
        /// two are shown alternately depending on add-color mode.
        /// </summary>
        private System.Windows.Forms.GroupBox gbColorFromRegion;
        private System.Windows.Forms.Button btnColorCancel;
        private System.Windows.Forms.Button btnColorAccept;
        /// <summary>
        /// This region editor is used only in add-color mode. Its subject region is mirrored into
        /// Subject.UserData by ctrlRegionForColor_SubjectChanged.
        /// </summary>
        private Cognex.VisionPro.CogRegionEditV2 ctrlRegionForColor;
        /// <summary>
        /// This is the group list editor on the Groups tab. Its SelectedIndex chooses the group
        /// used by SelectedColorGroup, SelectedColor and the property paths.
        /// </summary>
        private CogColorExtractorColorModelEditV2 ctrlModelEdit;
        private System.Windows.Forms.GroupBox gbRegionMode;
        /// <summary>
        /// This editor is bound to the whole tool in SetupRegionTab, with Path "Region" set in
        /// InitializeComponent.
        /// </summary>
        private Cognex.VisionPro.CogToolRegionEditV2 ctrlRegionForRun;
        private System.Windows.Forms.RadioButton radRegionBoundingBox;
        private System.Windows.Forms.RadioButton radRegionMasked;
        private System.Windows.Forms.GroupBox gbGroupRunParams;
        private System.Windows.Forms.GroupBox gbOverallRunParams;
        private System.Windows.Forms.CheckBox ckOverallColorImage;
        private System.Windows.Forms.CheckBox ckOverallGreyscaleImage;
        private System.Windows.Forms.CheckBox ckOverallPixelCount;
        private System.Windows.Forms.CheckBox ckGroupGreyscaleImages;
        private System.Windows.Forms.CheckBox ckGroupPixelCounts;
        private System.Windows.Forms.CheckBox ckGroupColorImages;
        private System.Windows.Forms.Label lblSoftnessThreshold;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSoftnessThreshold;
        private System.Windows.Forms.CheckBox ckAutoTrain;
        private System.Windows.Forms.GroupBox gbGraphicsDiagnostics;
        private System.Windows.Forms.GroupBox gbGraphicsResults;
        private System.Windows.Forms.GroupBox gbGraphicsInputs;
        private System.Windows.Forms.CheckBox ckCurrentRecordInputImageMask;
        private System.Windows.Forms.CheckBox ckLastRunRecordGroupGreyscaleImages;
        private System.Windows.Forms.CheckBox ckLastRunRecordOverallColorImage;
        private System.Windows.Forms.CheckBox ckLastRunRecordOverallGreyscaleImage;
        private System.Windows.Forms.RadioButton radLastRunRecordDiagInputImageWithoutCopy;
        private System.Windows.Forms.Label lblLastRunRecordDiagInputImage;
        private System.Windows.Forms.CheckBox ckLastRunRecordGroupColorImages;
        private System.Windows.Forms.RadioButton radLastRunRecordDiagInputImageWithCopy;
        private System.Windows.Forms.CheckBox ckLastRunRecordDiagInputImageMask;
        private System.Windows.Forms.CheckBox ckLastRunRecordDiagRegion;
        private System.Windows.Forms.RadioButton radLastRunRecordDiagInputImageNone;
        private Cognex.VisionPro.ColorExtractor.Implementation.Internal.CogColorExtractorResultsEditV2 ctrlResultsEdit;
        private System.Windows.Forms.Label lblColorName;
        /// <summary>
        /// This text box is filled with a generated unused name when add mode starts.
        /// AcceptNewColor copies its text to the new color as typed.
        /// </summary>
        private System.Windows.Forms.TextBox txtColorName;

        #endregion

        /// <summary>
        /// The constructor builds the designer controls and then registers the child editors with
        /// the base class. ctrlRegionForColor is registered with extra arguments (false, true),
        /// unlike the others. Localization runs last.
        /// </summary>
        public CogColorExtractorEditV2()
            : base(true)
        {
            // Initialize member variables.
            InitializeComponent();
            // The fields are reset explicitly before any subject is attached. UpdatePattern and
            // UpdateRunParams treat null as "nothing hooked".
            mAddingColor = false;
            mPattern = null;
            mRunParams = null;

            // Register child controls
            RegisterComponent(ctrlRegionForColor, false, true);
            RegisterComponent(ctrlGroupEdit);
            RegisterComponent(ctrlModelEdit);
            RegisterComponent(ctrlRegionForRun);
            RegisterComponent(ctrlResultsEdit);

            // This must follow InitializeComponent, because the designer writes "~"-prefixed
            // placeholder texts that this call overwrites with localized strings.
            LocalizeStrings();
        }

        /// <summary>
        /// Every caption and tooltip text is looked up by key in the controls' resource key type
        /// through CogLocalizer.
        /// </summary>
        private string GetLocalText(string key)
        {
            return CogLocalizer.GetString(
                    typeof(CogColorExtractorControlsResourceKeys), key);
        }

        /// <summary>
        /// This sets captions and tooltips tab by tab. A label and the input beside it share one
        /// tooltip key, so hovering either shows the same help.
        /// </summary>
        private void LocalizeStrings()
        {
            // Localize components.
            tpgSettings.Text = GetLocalText("RkColorsTab");
            lblSelectedGroup.Text = GetLocalText("RkColorsTabSelectedGroup");
            mToolTips.SetToolTip(lblSelectedGroup,
                    GetLocalText("RkColorsTabSelectedGroupTip"));
            mToolTips.SetToolTip(cboSelectedGroup,
                    GetLocalText("RkColorsTabSelectedGroupTip"));
            lblDilation.Text = GetLocalText("RkColorsTabDilation");
            mToolTips.SetToolTip(lblDilation,
                    GetLocalText("RkColorsTabDilationTip"));
            mToolTips.SetToolTip(numDilation,
                    GetLocalText("RkColorsTabDilationTip"));
            lblSoftness.Text = GetLocalText("RkColorsTabSoftness");
            mToolTips.SetToolTip(lblSoftness,
                    GetLocalText("RkColorsTabSoftnessTip"));
            mToolTips.SetToolTip(numSoftness,
                    GetLocalText("RkColorsTabSoftnessTip"));
            btnTrain.Text = GetLocalText("RkColorsTabTrain");
            mToolTips.SetToolTip(btnTrain,
                    GetLocalText("RkColorsTabTrainTip"));
            gbSelectedColor.Text = GetLocalText("RkColorsTabSelectedColor");
            mToolTips.SetToolTip(gbSelectedColor,
                    GetLocalText("RkColorsTabSelectedColorTip"));
            mToolTips.SetToolTip(ctrlSelectedColorDisplay,
                    GetLocalText("RkColorsTabSelectedColorTip"));
            lblMinimumPixelCount.Text = GetLocalText("RkColorsTabMinimumPixelCount");
            mToolTips.SetToolTip(lblMinimumPixelCount,
                    GetLocalText("RkColorsTabMinimumPixelCountTip"));
            mToolTips.SetToolTip(numMinimumPixelCount,
                    GetLocalText("RkColorsTabMinimumPixelCountTip"));
            ckMatteLine.Text = GetLocalText("RkColorsTabMatteLine");
            mToolTips.SetToolTip(ckMatteLine,
                    GetLocalText("RkColorsTabMatteLineTip"));
            // The low matte input gets only a tooltip; the ckMatteLine checkbox text serves as its
            // label.
            mToolTips.SetToolTip(numMatteLineLow,
                    GetLocalText("RkColorsTabMatteLineLowTip"));
            lblMatteLineHigh.Text = GetLocalText("RkColorsTabMatteLineHigh");
            mToolTips.SetToolTip(lblMatteLineHigh,
                    GetLocalText("RkColorsTabMatteLineHighTip"));
            mToolTips.SetToolTip(numMatteLineHigh,
                    GetLocalText("RkColorsTabMatteLineHighTip"));
            ckHighlightLine.Text = GetLocalText("RkColorsTabHighlightLine");
            mToolTips.SetToolTip(ckHighlightLine,
                    GetLocalText("RkColorsTabHighlightLineTip"));
            // The highlight limit input likewise has no label of its own; ckHighlightLine's text
            // labels it.
            mToolTips.SetToolTip(numHighlightLineLimit,
                    GetLocalText("RkColorsTabHighlightLineLimitTip"));
            gbColorFromRegion.Text = GetLocalText("RkColorsTabColorFromRegion");
            mToolTips.SetToolTip(gbColorFromRegion,
                    GetLocalText("RkColorsTabColorFromRegionTip"));
            lblColorName.Text = GetLocalText("RkColorsTabColorName");
            mToolTips.SetToolTip(lblColorName,
                    GetLocalText("RkColorsTabColorNameTip"));
            mToolTips.SetToolTip(txtColorName,
                    GetLocalText("RkColorsTabColorNameTip"));
            // The region editor reuses the tooltip of its enclosing Color From Region group box.
            mToolTips.SetToolTip(ctrlRegionForColor,
                    GetLocalText("RkColorsTabColorFromRegionTip"));
            btnColorAccept.Text = GetLocalText("RkColorsTabColorAccept");
            mToolTips.SetToolTip(btnColorAccept,
                    GetLocalText("RkColorsTabColorAcceptTip"));
            btnColorCancel.Text = GetLocalText("RkColorsTabColorCancel");
            mToolTips.SetToolTip(btnColorCancel,
                    GetLocalText("RkColorsTabColorCancelTip"));

            // The Groups tab holds only the model editor.
            tpgGroups.Text = GetLocalText("RkGroupsTab");
            mToolTips.SetToolTip(ctrlModelEdit,
                    GetLocalText("RkGroupsTabModelEditTip"));

            // On the Region tab, the region editor and the masked or bounding-box mode choice.
            tpgRegion.Text = GetLocalText("RkRegionTab");
            mToolTips.SetToolTip(ctrlRegionForRun,
                    GetLocalText("RkRegionTabRegionEditTip"));
            gbRegionMode.Text = GetLocalText("RkRegionTabRegionMode");
            mToolTips.SetToolTip(gbRegionMode,
                    GetLocalText("RkRegionTabRegionModeTip"));
            radRegionMasked.Text = GetLocalText("RkRegionTabRegionMasked");
            mToolTips.SetToolTip(radRegionMasked,
                    GetLocalText("RkRegionTabRegionMaskedTip"));
            radRegionBoundingBox.Text = GetLocalText("RkRegionTabRegionBoundingBox");
            mToolTips.SetToolTip(radRegionBoundingBox,
                    GetLocalText("RkRegionTabRegionBoundingBoxTip"));

            // On the Run Params tab, the AutoTrain check, the softness threshold and the two
            // groups of result switches.
            tpgRunParams.Text = GetLocalText("RkRunParamsTab");
            lblSoftnessThreshold.Text = GetLocalText("RkRunParamsTabSoftnessThreshold");
            mToolTips.SetToolTip(lblSoftnessThreshold,
                    GetLocalText("RkRunParamsTabSoftnessThresholdTip"));
            mToolTips.SetToolTip(numSoftnessThreshold,
                    GetLocalText("RkRunParamsTabSoftnessThresholdTip"));
            ckAutoTrain.Text = GetLocalText("RkRunParamsTabAutoTrain");
            mToolTips.SetToolTip(ckAutoTrain,
                    GetLocalText("RkRunParamsTabAutoTrainTip"));
            gbOverallRunParams.Text = GetLocalText("RkRunParamsTabOverallRunParams");
            mToolTips.SetToolTip(gbOverallRunParams,
                    GetLocalText("RkRunParamsTabOverallRunParamsTip"));
            gbGroupRunParams.Text = GetLocalText("RkRunParamsTabGroupRunParams");
            mToolTips.SetToolTip(gbGroupRunParams,
                    GetLocalText("RkRunParamsTabGroupRunParamsTip"));
            ckOverallPixelCount.Text = GetLocalText("RkRunParamsTabOverallPixelCount");
            mToolTips.SetToolTip(ckOverallPixelCount,
                    GetLocalText("RkRunParamsTabOverallPixelCountTip"));
            ckOverallGreyscaleImage.Text = GetLocalText("RkRunParamsTabOverallGreyscaleImage");
            mToolTips.SetToolTip(ckOverallGreyscaleImage,
                    GetLocalText("RkRunParamsTabOverallGreyscaleImageTip"));
            ckOverallColorImage.Text = GetLocalText("RkRunParamsTabOverallColorImage");
            mToolTips.SetToolTip(ckOverallColorImage,
                    GetLocalText("RkRunParamsTabOverallColorImageTip"));
            ckGroupPixelCounts.Text = GetLocalText("RkRunParamsTabGroupPixelCounts");
            mToolTips.SetToolTip(ckGroupPixelCounts,
                    GetLocalText("RkRunParamsTabGroupPixelCountsTip"));
            ckGroupGreyscaleImages.Text = GetLocalText("RkRunParamsTabGroupGreyscaleImages");
            mToolTips.SetToolTip(ckGroupGreyscaleImages,
                    GetLocalText("RkRunParamsTabGroupGreyscaleImagesTip"));
            ckGroupColorImages.Text = GetLocalText("RkRunParamsTabGroupColorImages");
            mToolTips.SetToolTip(ckGroupColorImages,
                    GetLocalText("RkRunParamsTabGroupColorImagesTip"));

            tpgGraphics.Text = GetLocalText("RkGraphicsTab");
            gbGraphicsInputs.Text = GetLocalText("RkGraphicsTabInputs");
            mToolTips.SetToolTip(gbGraphicsInputs,
                    GetLocalText("RkGraphicsTabInputsTip"));
            // The current-record mask checkbox uses its own tooltip key (…CurrentTip). The
            // last-run mask checkbox below uses …LastRunTip, although both captions describe an
            // input image mask.
            ckCurrentRecordInputImageMask.Text = GetLocalText("RkGraphicsTabInputImageMask");
            mToolTips.SetToolTip(ckCurrentRecordInputImageMask,
                    GetLocalText("RkGraphicsTabInputImageMaskCurrentTip"));
            gbGraphicsResults.Text = GetLocalText("RkGraphicsTabResults");
            mToolTips.SetToolTip(gbGraphicsResults,
                    GetLocalText("RkGraphicsTabResultsTip"));
            ckLastRunRecordOverallGreyscaleImage.Text = GetLocalText("RkGraphicsTabOverallGreyscaleImage");
            mToolTips.SetToolTip(ckLastRunRecordOverallGreyscaleImage,
                    GetLocalText("RkGraphicsTabOverallGreyscaleImageTip"));
            ckLastRunRecordOverallColorImage.Text = GetLocalText("RkGraphicsTabOverallColorImage");
            mToolTips.SetToolTip(ckLastRunRecordOverallColorImage,
                    GetLocalText("RkGraphicsTabOverallColorImageTip"));
            ckLastRunRecordGroupGreyscaleImages.Text = GetLocalText("RkGraphicsTabGroupGreyscaleImages");
            mToolTips.SetToolTip(ckLastRunRecordGroupGreyscaleImages,
                    GetLocalText("RkGraphicsTabGroupGreyscaleImagesTip"));
            ckLastRunRecordGroupColorImages.Text = GetLocalText("RkGraphicsTabGroupColorImages");
            mToolTips.SetToolTip(ckLastRunRecordGroupColorImages,
                    GetLocalText("RkGraphicsTabGroupColorImagesTip"));
            gbGraphicsDiagnostics.Text = GetLocalText("RkGraphicsTabDiagnostics");
            mToolTips.SetToolTip(gbGraphicsDiagnostics,
                    GetLocalText("RkGraphicsTabDiagnosticsTip"));
            lblLastRunRecordDiagInputImage.Text = GetLocalText("RkGraphicsTabInputImage");
            mToolTips.SetToolTip(lblLastRunRecordDiagInputImage,
                    GetLocalText("RkGraphicsTabInputImageTip"));
            radLastRunRecordDiagInputImageWithoutCopy.Text = GetLocalText("RkGraphicsTabInputImageWithoutCopy");
            mToolTips.SetToolTip(radLastRunRecordDiagInputImageWithoutCopy,
                    GetLocalText("RkGraphicsTabInputImageWithoutCopyTip"));
            radLastRunRecordDiagInputImageWithCopy.Text = GetLocalText("RkGraphicsTabInputImageWithCopy");
            mToolTips.SetToolTip(radLastRunRecordDiagInputImageWithCopy,
                    GetLocalText("RkGraphicsTabInputImageWithCopyTip"));
            radLastRunRecordDiagInputImageNone.Text = GetLocalText("RkGraphicsTabInputImageNone");
            mToolTips.SetToolTip(radLastRunRecordDiagInputImageNone,
                    GetLocalText("RkGraphicsTabInputImageNoneTip"));
            ckLastRunRecordDiagRegion.Text = GetLocalText("RkGraphicsTabRegion");
            mToolTips.SetToolTip(ckLastRunRecordDiagRegion,
                    GetLocalText("RkGraphicsTabRegionTip"));
            ckLastRunRecordDiagInputImageMask.Text = GetLocalText("RkGraphicsTabInputImageMaskLastRun");
            mToolTips.SetToolTip(ckLastRunRecordDiagInputImageMask,
                    GetLocalText("RkGraphicsTabInputImageMaskLastRunTip"));

            // The Results tab holds the docked results editor. A floating copy is made in
            // CreateFloatingResultsControl.
            tpgResults.Text = GetLocalText("RkResultsTab");
            mToolTips.SetToolTip(ctrlResultsEdit,
                    GetLocalText("RkResultsEditTip"));
        }

        #region Public properties

        /// <summary>
        /// This hides the base Subject with a typed one. Because the getter uses an as cast, a base
        /// subject of another type reads as null, which every null check in this class then handles
        /// as "no tool".
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new CogColorExtractorTool Subject
        {
            get
            {
                return GetSubject() as CogColorExtractorTool;
            }
            set
            {
                base.SetSubject(value);
            }
        }

        #endregion

        #region Protected functions overriding base class

        /// <summary>
        /// UpdatePattern and UpdateRunParams come first so that the cached mPattern used by
        /// SetEnabledForColorNonProperties matches the new subject before SetupColorsTab runs.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            UpdatePattern();
            UpdateRunParams();

            // The model editor is rebound before the group editor, because SelectedColorGroup
            // reads ctrlModelEdit.SelectedIndex to pick the group passed to ctrlGroupEdit.
            ctrlModelEdit.SetSubjectAndInitialize(ColorModel);
            ctrlGroupEdit.SetSubjectAndInitialize(SelectedColorGroup);

            // Turn off color addition mode
            mAddingColor = false;
            // The flag and layout are reset directly rather than through CancelNewColor, which
            // returns early when the new subject has no color model or no selected group.
            ColorAdditionVisibilityAndEnablement(false);

            // Initialize tabs with data from the subject
            SetupColorsTab();
            SetupGroupsTab();
            SetupRegionTab();
            SetupRunParamsTab();
            SetupGraphicsTab();
            SetupResultsTab();
        }

        /// <summary>
        /// Each block tests one flag mask, and one event can carry several bits, so several blocks
        /// may run. For example, flags 256|512 run the pattern block and then the run-params block,
        /// calling SetupColorsTab twice.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // The tool's Pattern may be a new object, so it is rehooked and both list editors are
            // rebound before the tabs are refreshed.
            if ((e.StateFlags & SfPattern) != 0)
            {
                UpdatePattern();
                ctrlModelEdit.SetSubjectAndInitialize(ColorModel);
                ctrlGroupEdit.SetSubjectAndInitialize(SelectedColorGroup);
                SetupColorsTab();
                SetupGroupsTab();
            }
            // A new input image must reach the region editor, which SetupRegionTab rebinds.
            if ((e.StateFlags & SfInputImage) != 0)
            {
                SetupRegionTab();
            }
            // New RunParams can change AutoTrain, which SetupColorsTab uses for the electric state
            // of the color controls. The region editor is also rebound.
            if ((e.StateFlags & SfRunParams) != 0)
            {
                UpdateRunParams();
                SetupColorsTab();
                SetupRunParamsTab();
                SetupRegionTab();
            }
            // Any of the three record bits in SfRecords refreshes the Graphics tab.
            if ((e.StateFlags & SfRecords) != 0)
            {
                SetupGraphicsTab();
            }
            if ((e.StateFlags & SfResults) != 0)
            {
                SetupResultsTab();
            }
        }

        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
        }

        /// <summary>
        /// This keeps add-color mode and control enablement consistent with whether the tool is
        /// running.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            // Take the settings control out of "adding color" mode if it's still in
            // that mode and SubjectInUse is set to true.
            if (SubjectInUse && mAddingColor)
            {
                // CancelNewColor returns early when there is no color model or no group is
                // selected. In that case the mode stays on.
                CancelNewColor();
            }

            // Set enabled for controls that for some reason cannot be as widely
            // controlled by the property provider.
            SetEnabledForColorNonProperties(); // Called by CancelNewColor.

            // Bring the child editors' electric indicators up to date once the run has ended.
            if (!SubjectInUse)
            {
                // The refresh runs only once the tool has stopped, because
                // ShowElectricIndicatorsChanged returns early while SubjectInUse is true.
                ShowElectricIndicatorsChanged();
            }
        }

        /// <summary>
        /// Each floating results editor is registered here and unregistered in
        /// OnFloatingResultsClosed; the two calls form a pair.
        /// </summary>
        protected override Control CreateFloatingResultsControl()
        {
            Implementation.Internal.CogColorExtractorResultsEditV2 iControl =
                new Implementation.Internal.CogColorExtractorResultsEditV2(SubjectInUse, EnableDelegateQueuing);
            RegisterComponent(iControl);
            return iControl;
        }

        protected override void InitializeFloatingResults()
        {
            // A null subject gives the floating editor a null results object.
            SetFloatingResultsSubject(Subject == null ? null : Subject.Results);
        }

        protected override void OnFloatingResultsClosed(Control aCtrl)
        {
            // The cast goes through object because Control has no static conversion to
            // ICogMultithreadedComponent. A control that does not implement it would throw
            // InvalidCastException here.
            UnregisterComponent((ICogMultithreadedComponent)(object)aCtrl);
            base.OnFloatingResultsClosed(aCtrl);
        }

        protected override void OnHelpClick()
        {
            // This opens the help topic for this control, using a localized title and a fixed help
            // file and page.
            ShowBrowsigatorHelp(nameof(CogColorExtractorEditV2),
                                GetLocalText("RkBrowsigatorCogColorExtractorEditV2"),
                                "ControlReference.chm",
                                "CognexColorExtractor.ColorExtractor.html");
        }

        /// <summary>
        /// The base tooltip setting is copied to the three child editors, which keep their own
        /// ShowToolTips.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            ctrlGroupEdit.ShowToolTips = ShowToolTips;
            ctrlModelEdit.ShowToolTips = ShowToolTips;
            ctrlResultsEdit.ShowToolTips = ShowToolTips;
        }

        /// <summary>
        /// The child editors show electric indicators only when the base ShowElectricIndicators is
        /// on and AutoTrain is true. If AutoTrain is false or RunParams is null, both are set off.
        /// While the tool runs the method leaves them untouched.
        /// </summary>
        protected override void ShowElectricIndicatorsChanged()
        {
            base.ShowElectricIndicatorsChanged();
            if (SubjectInUse)
            {
                return;
            }
            bool bShowElectricProps = false;
            CogColorExtractorRunParams iParams = RunParams;
            if (iParams != null && iParams.AutoTrain)
            {
                bShowElectricProps = true;
            }
            bool bShowElectricColors = ShowElectricIndicators;
            if (!bShowElectricProps)
            {
                bShowElectricColors = false;
            }
            ctrlGroupEdit.ShowElectricIndicators = bShowElectricColors;
            ctrlModelEdit.ShowElectricIndicators = bShowElectricColors;
        }

        protected override void ToolRecordsUpdated(bool bCurrentRecordUpdated,
                bool bLastRunRecordUpdated)
        {
            base.ToolRecordsUpdated(bCurrentRecordUpdated, bLastRunRecordUpdated);
        }
        #endregion

        #region Private member functions
        /// <summary>
        /// The old pattern is unhooked before the new one is hooked, so the handler is never
        /// attached twice or left on a replaced pattern. With no subject, mPattern becomes null and
        /// nothing is hooked.
        /// </summary>
        private void UpdatePattern()
        {
            AssertSafe();

            if (mPattern != null)
            {
                mPattern.Changed -= mPattern_Changed;
            }
            mPattern = Subject == null ? null : Subject.Pattern;
            if (mPattern != null)
            {
                mPattern.Changed += mPattern_Changed;
            }
        }

        /// <summary>
        /// This is the same detach-then-attach swap for RunParams. A null subject leaves mRunParams
        /// null.
        /// </summary>
        private void UpdateRunParams()
        {
            AssertSafe();

            if (mRunParams != null)
            {
                mRunParams.Changed -= mRunParams_Changed;
            }
            mRunParams = Subject == null ? null : Subject.RunParams;
            if (mRunParams != null)
            {
                mRunParams.Changed += mRunParams_Changed;
            }
        }

        // These event handlers are similar to SubjectValuesChanged but fires when 
        // the subject object has changed to properties -within- the subject object,
        // "Pattern" and "RunParams". We need to be very careful (recursive call)
        // to differentiate between "pattern" callback or "RunParams" callback inside
        // SubjectValuesChanged event handler.
        private void mPattern_Changed(object sender, CogChangedEventArgs e)
        {
            // Events raised on another thread are re-sent synchronously to the UI thread with
            // Invoke. The return stops the body from also running on the calling thread.
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(mPattern_Changed), sender, e);
                return;
            }
            // The Setup and property helpers called here begin with AssertSafe. They run inside
            // mSafeFlag.StartUsing, and the using block releases it even if one of them throws.
            using (mSafeFlag.StartUsing())
            {
                // A new color model invalidates both list editors, so they are rebound before the
                // tabs are refreshed.
                if ((e.StateFlags & SfPatternColorModel) != 0)
                {
                    ctrlModelEdit.SetSubjectAndInitialize(ColorModel);
                    ctrlGroupEdit.SetSubjectAndInitialize(SelectedColorGroup);
                    SetupColorsTab();
                    SetupGroupsTab();
                }
                // A change inside a group member only needs the Colors tab rebuilt; the editor
                // bindings stay.
                if ((e.StateFlags & SfPatternColorGroupMember) != 0)
                {
                    SetupColorsTab();
                }
            }
        }

        private void mRunParams_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(mRunParams_Changed), sender, e);
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                // Toggling AutoTrain changes the electric flags that SetupColorsTab sets through
                // SetElectricForColorProperties.
                if ((e.StateFlags & SfRunParamsAutoTrain) != 0)
                {
                    SetupColorsTab();
                    SetupGroupsTab();
                }
            }
        }

        /// <summary>
        /// This tries prefix+0, prefix+1 and so on, and returns the first name that matches no
        /// color name in the group. For example, with prefix P and colors P0 and P1, it returns P2.
        /// A null group gives count 0, so it returns P0. The loop ends because the group has
        /// finitely many names.
        /// </summary>
        private string GenerateNewColorName(CogColorExtractorColorGroup aG)
        {
            AssertSafe();

            string sColorToCreateName;
            bool bNameIsInUse;
            int iColorToCreate = 0, iCount = 0;
            string sPrefix = GetLocalText("RkDefaultColorNamePrefix");
            if (aG != null)
            {
                iCount = aG.Count;
            }
            // Iterate until we find a color name that is not currently in use.
            do
            {
                bNameIsInUse = false;
                // The counter is used and then incremented, so the first candidate is the prefix
                // followed by 0.
                sColorToCreateName = sPrefix + iColorToCreate;
                iColorToCreate++;
                for (int i = 0; i < iCount; i++)
                {
                    // string.Compare without a comparison type is culture-sensitive and
                    // case-sensitive. A name differing only in case therefore counts as free.
                    if (string.Compare(sColorToCreateName, aG[i].Name) == 0)
                    {
                        bNameIsInUse = true;
                        break;
                    }
                }
            } while (bNameIsInUse);

            return sColorToCreateName;
        }

        /// <summary>
        /// This copies the region stored in Subject.UserData under "RegionForCreatingColor" into
        /// the current record's InputImage sub-record, so the record displays show it. It returns
        /// without change if the subject, UserData, region, current record or InputImage sub-record
        /// is missing.
        /// </summary>
        private void AddRegionToCurrentRecord()
        {
            AssertSafe();

            // Get the region to be displayed
            ICogRegion iRegion = null;
            if (Subject == null)
            {
                return;
            }
            if (Subject.UserData == null)
            {
                return;
            }
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                iRegion = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
            }
            if (iRegion == null)
            {
                return;
            }

            if (CurrentRecord == null)
            {
                return;
            }

            // Add it to the current record
            if (!CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                return;
            }
            // The record has the same key as the UserData entry and is typed with the region's
            // runtime type.
            CurrentRecord.SubRecords["InputImage"].SubRecords.Add(new CogRecord(
                    "RegionForCreatingColor", iRegion.GetType(), CogRecordUsageConstants.Result,
                    true, iRegion, ""));
        }

        /// <summary>
        /// The loop repeats while the key is present, so any number of region records left under
        /// InputImage are all removed.
        /// </summary>
        private void RemoveRegionFromCurrentRecord()
        {
            AssertSafe();

            // Remove all previously added regions
            if (CurrentRecord == null)
            {
                return;
            }
            if (!CurrentRecord.SubRecords.ContainsKey("InputImage"))
            {
                return;
            }
            ICogRecord iSubRecord = CurrentRecord.SubRecords["InputImage"];
            while (iSubRecord.SubRecords.ContainsKey("RegionForCreatingColor"))
            {
                iSubRecord.SubRecords.Remove("RegionForCreatingColor");
            }
        }

        /// <summary>
        /// In add mode this shows the region group box and hides the color parameter inputs. It
        /// also disables the group editor, the dilation and softness controls and the other four
        /// tabs. cboSelectedGroup and btnTrain are left to SetEnabledForColorNonProperties.
        /// </summary>
        private void ColorAdditionVisibilityAndEnablement(bool bAdding)
        {
            gbColorFromRegion.Visible = bAdding;
            gbSelectedColor.Visible = !bAdding;
            lblMinimumPixelCount.Visible = !bAdding;
            numMinimumPixelCount.Visible = !bAdding;
            ckMatteLine.Visible = !bAdding;
            numMatteLineLow.Visible = !bAdding;
            lblMatteLineHigh.Visible = !bAdding;
            numMatteLineHigh.Visible = !bAdding;
            ckHighlightLine.Visible = !bAdding;
            numHighlightLineLimit.Visible = !bAdding;
            ctrlGroupEdit.Enabled = !bAdding;
            lblDilation.Enabled = !bAdding;
            numDilation.Enabled = !bAdding;
            lblSoftness.Enabled = !bAdding;
            numSoftness.Enabled = !bAdding;
            tpgGroups.Enabled = !bAdding;
            tpgRegion.Enabled = !bAdding;
            tpgRunParams.Enabled = !bAdding;
            tpgGraphics.Enabled = !bAdding;
        }

        /// <summary>
        /// bSubjectEnabled is true only with a subject, a cached pattern, no add mode and the tool
        /// not running. The parameter labels also need a color selected in ctrlGroupEdit. For
        /// example, with group SelectedIndex -1, the combo and Train stay enabled but the labels
        /// are disabled.
        /// </summary>
        private void SetEnabledForColorNonProperties()
        {
            //
            // SubjectInUse stuff... deals with whether the Subject is being run
            //
            bool bSubjectEnabled = false;
            if (Subject == null)
            {
                bSubjectEnabled = false;
            }
            else if (mPattern == null)
            {
                bSubjectEnabled = false;
            }
            else if (mAddingColor)
            {
                bSubjectEnabled = false;
            }
            else if (SubjectInUse)
            {
                bSubjectEnabled = false;
            }
            else
            {
                bSubjectEnabled = true;
            }

            // 
            // These are enabled regardless of SubjectInUse
            //
            bool bSelectedColorGroupAvailable = ctrlGroupEdit.SelectedIndex >= 0;
            // The non-short-circuit & gives the same result as && here, since both operands are
            // plain bools already computed.
            bool bNonPropColorControlsEnable = bSubjectEnabled & bSelectedColorGroupAvailable;

            // Selected group combo box
            cboSelectedGroup.Enabled = bSubjectEnabled;
            lblSelectedGroup.Enabled = bSubjectEnabled;

            // Dilation, Softness controls have a contextual enablement based on whether or not they're in "add color" mode
            lblDilation.Enabled = bNonPropColorControlsEnable;
            lblSoftness.Enabled = bNonPropColorControlsEnable;
            lblMinimumPixelCount.Enabled = bNonPropColorControlsEnable;
            lblMatteLineHigh.Enabled = bNonPropColorControlsEnable;

            // Train
            btnTrain.Enabled = bSubjectEnabled;
        }

        /// <summary>
        /// Add mode starts only with a color model, an allocated input image and a selected group;
        /// otherwise nothing changes. The region editor gets a clone of any stored region, so the
        /// object kept in UserData is not the one handed to the editor. If no region is stored, a
        /// default rectangle is created and stored.
        /// </summary>
        private void ctrlGroupEdit_AddColorRequested()
        {
            AssertSafe();

            if (ColorModel == null)
            {
                return;
            }
            if (InputImage == null)
            {
                return;
            }
            if (!InputImage.Allocated)
            {
                return;
            }

            int iModelIndex = ctrlModelEdit.SelectedIndex;
            if (iModelIndex < 0)
            {
                return;
            }
            // Reading Subject.Pattern directly is covered by the ColorModel check above, which is
            // non-null only when Subject and Pattern are.
            CogColorExtractorColorGroup iGroup = Subject.Pattern.ColorModel[iModelIndex];

            // The layout switches before the region is prepared. The flag is set here so that
            // SetEnabledForColorNonProperties at the end disables the selection controls.
            ColorAdditionVisibilityAndEnablement(true);
            mAddingColor = true;

            // Get the default region to display, or acquire one if it is unavailable.
            ICogRegion iRegion;
            if (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                iRegion = (ICogRegion)((ICloneable)Subject.UserData["RegionForCreatingColor"]).Clone();
            }
            else
            {
                {
                    CogRectangle iR = new CogRectangle();
                    iR.Interactive = true;
                    iR.GraphicDOFEnable = CogRectangleDOFConstants.All;
                    iR.SelectedSpaceName = "#";

                    double dW = Subject.InputImage.Width;
                    double dH = Subject.InputImage.Height;
                    // The rectangle is centered on the image and covers 30% of each side. For
                    // example, a 640×480 image gives center (320, 240) and size 192×144.
                    iR.SetCenterWidthHeight(0.5 * dW, 0.5 * dH, 0.3 * dW, 0.3 * dH);
                    iRegion = iR;
                    // Add this default region to subject.UserData. Since this is just default region
                    // from the "add color" action, we should never include it in the set of "regions
                    // for run-time creation of image mask".
                    Subject.UserData.Add("RegionForCreatingColor", iRegion);
                }
            }
            ((ICogGraphicInteractive)iRegion).Selected = true;

            // The generated name is unique within the target group at this moment; the user may
            // still change it.
            txtColorName.Text = GenerateNewColorName(iGroup);
            ctrlRegionForColor.Image = Subject.InputImage;
            ctrlRegionForColor.Subject = iRegion;
            // Removing before adding leaves exactly one region record under InputImage, even if
            // one was already there.
            RemoveRegionFromCurrentRecord();
            AddRegionToCurrentRecord();
            PushRecordsToDisplays();
            // This runs last, so that mAddingColor being true disables the combo, Train and the
            // parameter labels.
            SetEnabledForColorNonProperties();
        }

        /// <summary>
        /// Selection changes are ignored without a subject or while the tool runs; otherwise the
        /// Colors tab is rebound to the newly selected color.
        /// </summary>
        private void ctrlGroupEdit_SelectedChanged(object sender, int selectedIndex)
        {
            if (Subject == null || SubjectInUse)
            {
                return;
            }
            SetupColorsTab();
        }

        /// <summary>
        /// PopulateSelectedGroupComboBox sets SelectedIndex in code, and WinForms raises
        /// SelectedIndexChanged for that too. That write lands here and sets ctrlModelEdit to the
        /// index it already has.
        /// </summary>
        private void cboSelectedGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Subject == null || SubjectInUse)
            {
                return;
            }
            // Even though just delegating to ctrlModelEdit, use the public property
            // to enable the range check rather than skipping.
            ctrlModelEdit.SelectedIndex = cboSelectedGroup.SelectedIndex;
        }

        /// <summary>
        /// Train is refused in add mode and when there is no color model. A training exception is
        /// shown in a message box instead of propagating. On success the tab is refreshed so the
        /// state label reads trained.
        /// </summary>
        private void btnTrain_Click(object sender, EventArgs e)
        {
            AssertSafe();

            if (ColorModel == null)
            {
                return;
            }
            if (mAddingColor)
            {
                return;
            }
            try
            {
                Subject.Pattern.Train();
                SetupColorsTab();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                        GetLocalText("RkTrainFailed"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This builds a color from the input image and the edited region and appends it to the
        /// selected group. It has the same preconditions as starting add mode. If construction
        /// throws, a message is shown and the method returns while still in add mode, so the user
        /// can adjust the region and retry.
        /// </summary>
        private void AcceptNewColor()
        {
            AssertSafe();

            if (ColorModel == null)
            {
                return;
            }
            if (InputImage == null)
            {
                return;
            }
            if (!InputImage.Allocated)
            {
                return;
            }

            int iIndex = ctrlModelEdit.SelectedIndex;
            if (iIndex < 0)
            {
                return;
            }
            CogColorExtractorColorGroup iGroup = Subject.Pattern.ColorModel[iIndex];

            CogImage24PlanarColor iImage = Subject.InputImage;
            // The region is read from the editor, not from UserData; both normally hold the same
            // object after SubjectChanged.
            ICogRegion iRegion = ctrlRegionForColor.Subject;

            CogColorExtractorColor iColor = null;
            try
            {
                iColor = new CogColorExtractorColor(iImage, iRegion);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                        GetLocalText("RkColorCreationFailed"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                iColor = null;
            }
            if (iColor == null)
            {
                return;
            }
            // The typed name is applied without a uniqueness check, so it may be empty or
            // duplicate an existing color.
            iColor.Name = txtColorName.Text;

            // Add mode is left before the color is added, so the SetupColorsTab that follows
            // enables the normal controls.
            ColorAdditionVisibilityAndEnablement(false);
            mAddingColor = false;

            iGroup.Add(iColor);

            // The region record is taken out of the current record, but the UserData entry stays.
            // The next add therefore starts from a clone of the last region used.
            RemoveRegionFromCurrentRecord();
            PushRecordsToDisplays();
            SetupColorsTab();
        }

        /// <summary>
        /// This leaves add mode without creating a color, under the same color model and selected
        /// group conditions as AcceptNewColor. Like Accept, it keeps the region in UserData for the
        /// next add.
        /// </summary>
        private void CancelNewColor()
        {
            if (ColorModel == null)
            {
                return;
            }
            int idxGroupModel = ctrlModelEdit.SelectedIndex;
            if (idxGroupModel < 0)
            {
                return;
            }
            ColorAdditionVisibilityAndEnablement(false);
            mAddingColor = false;

            RemoveRegionFromCurrentRecord();
            PushRecordsToDisplays();
            SetupColorsTab();
        }

        private void btnColorAccept_Click(object sender, EventArgs e)
        {
            AcceptNewColor();
            // btnColorAccept's electric flag follows AutoTrain, set in
            // SetElectricForColorProperties. RunIfElectric is handed the button as sender.
            RunIfElectric(sender);
        }

        private void btnColorCancel_Click(object sender, EventArgs e)
        {
            CancelNewColor();
        }

        /// <summary>
        /// Whenever the region editor's subject changes, UserData is brought to hold exactly that
        /// region. All existing entries under the key are removed, then the current one is added,
        /// or none if it is null. Subject is used without a null check, so this relies on a subject
        /// being attached.
        /// </summary>
        private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
        {
            AssertSafe();

            ICogRegion iRegion = ctrlRegionForColor.Subject;

            while (Subject.UserData.Contains("RegionForCreatingColor"))
            {
                Subject.UserData.Remove("RegionForCreatingColor");
            }
            if (iRegion != null)
            {
                Subject.UserData.Add("RegionForCreatingColor", iRegion);
            }

            RemoveRegionFromCurrentRecord();
            AddRegionToCurrentRecord();
            PushRecordsToDisplays();
        }

        /// <summary>
        /// A new group selection rebinds the group editor to that group, which changes which color
        /// SelectedColor returns.
        /// </summary>
        private void ctrlModelEdit_SelectedChanged(object sender, int selectedIndex)
        {
            if (Subject == null || SubjectInUse)
            {
                return;
            }
            ctrlGroupEdit.Subject = SelectedColorGroup;
            SetupColorsTab();
        }

        private void ctrlModelEdit_SubjectModified()
        {
            if (Subject == null || SubjectInUse)
            {
                return;
            }
            SetupColorsTab();
        }

        /// <summary>
        /// This rebuilds the combo from the group names and selects ctrlModelEdit's index. An index
        /// past the end becomes -1; for example, with 3 groups and index 3, nothing is selected.
        /// Without a color model the combo is left empty.
        /// </summary>
        private void PopulateSelectedGroupComboBox()
        {
            AssertSafe();

            cboSelectedGroup.Items.Clear();
            CogColorExtractorColorModel iModel = ColorModel;
            if (iModel == null)
            {
                return;
            }
            int iModelCount = ColorModel.Count;
            for (int i = 0; i < iModelCount; i++)
            {
                cboSelectedGroup.Items.Add(iModel[i].Name);
            }
            int iIndex = ctrlModelEdit.SelectedIndex;
            if (iIndex >= iModelCount)
            {
                iIndex = -1;
            }
            cboSelectedGroup.SelectedIndex = iIndex;
        }

        /// <summary>
        /// The state label shows no pattern, no color model, trained or untrained, checked in that
        /// order. With no subject the label keeps its previous text.
        /// </summary>
        private void PopulateControlStateLabel()
        {
            AssertSafe();

            if (Subject != null)
            {
                if (Subject.Pattern == null)
                {
                    lblControlState.Text = GetLocalText("RkNoPatternAttached");
                }
                else if (Subject.Pattern.ColorModel == null)
                {
                    lblControlState.Text = GetLocalText("RkNoColorModelAttached");
                }
                else if (Subject.Pattern.Trained)
                {
                    lblControlState.Text = GetLocalText("RkTrained");
                }
                else
                {
                    lblControlState.Text = GetLocalText("RkUntrained");
                }
            }
        }

        /// <summary>
        /// The color parameter controls and Accept are marked electric only when
        /// RunParams.AutoTrain is true. The child editors' indicators are then re-evaluated by the
        /// same rule.
        /// </summary>
        private void SetElectricForColorProperties()
        {
            AssertSafe();

            bool bShowElectricProps = false;
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.AutoTrain)
            {
                bShowElectricProps = true;
            }
            mElectricProvider.SetElectric(numDilation, bShowElectricProps);
            mElectricProvider.SetElectric(numSoftness, bShowElectricProps);
            mElectricProvider.SetElectric(numMinimumPixelCount, bShowElectricProps);
            mElectricProvider.SetElectric(ckMatteLine, bShowElectricProps);
            mElectricProvider.SetElectric(numMatteLineLow, bShowElectricProps);
            mElectricProvider.SetElectric(numMatteLineHigh, bShowElectricProps);
            mElectricProvider.SetElectric(ckHighlightLine, bShowElectricProps);
            mElectricProvider.SetElectric(numHighlightLineLimit, bShowElectricProps);
            mElectricProvider.SetElectric(btnColorAccept, bShowElectricProps);

            ShowElectricIndicatorsChanged();
        }

        /// <summary>
        /// Force-disabling overrides the property provider's own enablement. SetupColorsTab passes
        /// false when no color is selected, so the unbound controls cannot be edited.
        /// </summary>
        private void SetEnabledForColorProperties(bool bEnabled)
        {
            AssertSafe();

            bool bForceDisabled = !bEnabled;

            mPropertyProvider.SetForceDisabled(numDilation, bForceDisabled);
            mPropertyProvider.SetForceDisabled(numSoftness, bForceDisabled);
            mPropertyProvider.SetForceDisabled(numMinimumPixelCount, bForceDisabled);
            mPropertyProvider.SetForceDisabled(ckMatteLine, bForceDisabled);
            mPropertyProvider.SetForceDisabled(numMatteLineLow, bForceDisabled);
            mPropertyProvider.SetForceDisabled(numMatteLineHigh, bForceDisabled);
            mPropertyProvider.SetForceDisabled(ckHighlightLine, bForceDisabled);
            mPropertyProvider.SetForceDisabled(numHighlightLineLimit, bForceDisabled);
        }

        /// <summary>
        /// This is the common refresh for the Colors tab. It shows the selected color and points
        /// each parameter control at that color's property through a path. For example, model index
        /// 1 and group index 2 give "Pattern.ColorModel.Item[1].Item[2].Dilation". With no selected
        /// color, every path is set to empty.
        /// </summary>
        private void SetupColorsTab()
        {
            AssertSafe();

            string sPropPath = "";
            int iModelIdx = ctrlModelEdit.SelectedIndex;
            int iGroupIdx = ctrlGroupEdit.SelectedIndex;
            CogColorExtractorColor iSelectedColor = SelectedColor;

            // Clearing first keeps the definition region from piling up as repeated static
            // graphics across refreshes.
            ctrlSelectedColorDisplay.StaticGraphics.Clear();

            if (iSelectedColor != null)
            {
                ctrlSelectedColorDisplay.Image = iSelectedColor.Image;
                if (iSelectedColor.Region != null)
                {
                    ICogGraphic iGraphic = (ICogGraphic)iSelectedColor.Region;
                    ctrlSelectedColorDisplay.StaticGraphics.Add(iGraphic, "ColorDefinitionRegion");
                }
                ctrlSelectedColorDisplay.Fit(true);
                
                sPropPath = "Pattern.ColorModel.Item[" + iModelIdx + "].Item[" + iGroupIdx + "].";

                mPropertyProvider.SetPath(numDilation, sPropPath + "Dilation");
                mPropertyProvider.SetPath(numSoftness, sPropPath + "Softness");
                mPropertyProvider.SetPath(numMinimumPixelCount, sPropPath + "MinimumPixelCount");
                mPropertyProvider.SetPath(ckMatteLine, sPropPath + "MatteLineEnabled");
                mPropertyProvider.SetPath(numMatteLineLow, sPropPath + "MatteLineLimitLow");
                mPropertyProvider.SetPath(numMatteLineHigh, sPropPath + "MatteLineLimitHigh");
                mPropertyProvider.SetPath(ckHighlightLine, sPropPath + "HighlightLineEnabled");
                mPropertyProvider.SetPath(numHighlightLineLimit, sPropPath + "HighlightLineLimit");
            }
            else
            {
                ctrlSelectedColorDisplay.Image = null;
                mPropertyProvider.SetPath(numDilation, "");
                mPropertyProvider.SetPath(numSoftness, "");
                mPropertyProvider.SetPath(numMinimumPixelCount, "");
                mPropertyProvider.SetPath(ckMatteLine, "");
                mPropertyProvider.SetPath(numMatteLineLow, "");
                mPropertyProvider.SetPath(numMatteLineHigh, "");
                mPropertyProvider.SetPath(ckHighlightLine, "");
                mPropertyProvider.SetPath(numHighlightLineLimit, "");
            }

            gbColorFromRegion.Visible = mAddingColor;
            // The combo is filled before the enablement pass, and the electric pass runs last
            // because it also refreshes the child editors' indicators.
            PopulateSelectedGroupComboBox();
            SetEnabledForColorNonProperties();
            SetEnabledForColorProperties(iSelectedColor != null);
            SetElectricForColorProperties();

            PopulateControlStateLabel();
        }

        /// <summary>
        /// The Groups tab content is bound through ctrlModelEdit, which InitializeFromSubject and
        /// the change handlers rebind.
        /// </summary>
        private void SetupGroupsTab()
        {
            AssertSafe();
            // Nothing to do here at the moment. All info already set up in color tab.
        }

        /// <summary>
        /// The region editor is bound to the whole tool rather than to a region, with its Path
        /// "Region" selecting the property. Its image follows the tool's input image, or null
        /// without a tool.
        /// </summary>
        private void SetupRegionTab()
        {
            AssertSafe();
            ctrlRegionForRun.Subject = Subject;
            ctrlRegionForRun.Image = Subject == null ? null : Subject.InputImage;
        }

        /// <summary>
        /// The Run Params controls get their property paths in InitializeComponent, so there is
        /// nothing to rebind per subject.
        /// </summary>
        private void SetupRunParamsTab()
        {
            AssertSafe();
            // Nothing to do here at the moment. All info already set up in color tab.
        }

        /// <summary>
        /// The Graphics checkboxes and radio buttons are bound to record-enable paths in
        /// InitializeComponent.
        /// </summary>
        private void SetupGraphicsTab()
        {
            AssertSafe();
            // Nothing to do here at the moment. All info already set up in color tab.
        }

        /// <summary>
        /// The docked results editor and any floating results editor get the same results object,
        /// or null without a subject.
        /// </summary>
        private void SetupResultsTab()
        {
            AssertSafe();

            CogColorExtractorResults iResults = Subject == null ? null : Subject.Results;
            ctrlResultsEdit.Subject = iResults;
            SetFloatingResultsSubject(iResults);
        }

        /// <summary>
        /// Both indexes are range-checked against the live model, so a stale selection returns null
        /// instead of throwing. For example, with 2 groups and model index 2, the result is null.
        /// </summary>
        private CogColorExtractorColor SelectedColor
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                {
                    return null;
                }
                if (Subject.Pattern == null)
                {
                    return null;
                }
                if (Subject.Pattern.ColorModel == null)
                {
                    return null;
                }
                int iModelIdx = ctrlModelEdit.SelectedIndex;
                if (iModelIdx < 0)
                {
                    return null;
                }
                if (iModelIdx >= Subject.Pattern.ColorModel.Count)
                {
                    return null;
                }

                int iGroupIdx = ctrlGroupEdit.SelectedIndex;
                if (iGroupIdx < 0)
                {
                    return null;
                }
                if (iGroupIdx >= Subject.Pattern.ColorModel[iModelIdx].Count)
                {
                    return null;
                }

                return Subject.Pattern.ColorModel[iModelIdx][iGroupIdx];
            }
        }

        /// <summary>
        /// This is the group chosen in ctrlModelEdit, or null when any link is missing or the index
        /// is out of range.
        /// </summary>
        private CogColorExtractorColorGroup SelectedColorGroup
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                {
                    return null;
                }
                if (Subject.Pattern == null)
                {
                    return null;
                }
                if (Subject.Pattern.ColorModel == null)
                {
                    return null;
                }
                int iModelIdx = ctrlModelEdit.SelectedIndex;
                if (iModelIdx < 0)
                {
                    return null;
                }
                if (iModelIdx >= Subject.Pattern.ColorModel.Count)
                {
                    return null;
                }
                return Subject.Pattern.ColorModel[iModelIdx];
            }
        }

        /// <summary>
        /// It returns null when there is no subject or no pattern, so callers test only this one
        /// value.
        /// </summary>
        private CogColorExtractorColorModel ColorModel
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                {
                    return null;
                }
                if (Subject.Pattern == null)
                {
                    return null;
                }
                return Subject.Pattern.ColorModel;
            }
        }

        private CogColorExtractorPattern Pattern
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                {
                    return null;
                }
                return Subject.Pattern;
            }
        }

        private CogColorExtractorRunParams RunParams
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                {
                    return null;
                }
                return Subject.RunParams;
            }
        }

        /// <summary>
        /// This is the tool's input image, or null without a subject. Callers still check Allocated
        /// separately.
        /// </summary>
        private CogImage24PlanarColor InputImage
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                {
                    return null;
                }
                return Subject.InputImage;
            }
        }
        #endregion

        /// <summary>
        /// Besides disposing the designer components, this unhooks the cached pattern and run
        /// params and the child editors' events, then disposes each child editor. Without the
        /// unhooking, those objects would keep invoking handlers on this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (mPattern != null)
            {
                mPattern.Changed -= mPattern_Changed;
            }
            if (mRunParams != null)
            {
                mRunParams.Changed -= mRunParams_Changed;
            }

            ctrlGroupEdit.SelectedChanged -= ctrlGroupEdit_SelectedChanged;
            ctrlGroupEdit.AddColorRequested -= ctrlGroupEdit_AddColorRequested;
            ctrlRegionForColor.SubjectChanged -= ctrlRegionForColor_SubjectChanged;
            ctrlModelEdit.SelectedChanged -= ctrlModelEdit_SelectedChanged;
            ctrlModelEdit.SubjectModified -= ctrlModelEdit_SubjectModified;

            ctrlGroupEdit.Dispose();
            ctrlRegionForColor.Dispose();
            ctrlSelectedColorDisplay.Dispose();
            ctrlModelEdit.Dispose();
            ctrlRegionForRun.Dispose();
            ctrlResultsEdit.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// This is designer layout. Many controls are bound here to tool properties through
        /// mPropertyProvider paths and marked electric. Checkboxes each toggle one bit of their
        /// path (masks 1, 2, 4, 8). Radio buttons write by clearing and setting bit masks; for
        /// example, Bounding Box clears 2 and sets 1, and Masked clears 3. The Colors-tab numeric
        /// controls get no path here; SetupColorsTab assigns one.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogColorExtractorEditV2));
            this.tpgGroups = new System.Windows.Forms.TabPage();
            this.ctrlModelEdit = new Cognex.VisionPro.ColorExtractor.CogColorExtractorColorModelEditV2();
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.gbRegionMode = new System.Windows.Forms.GroupBox();
            this.radRegionBoundingBox = new System.Windows.Forms.RadioButton();
            this.radRegionMasked = new System.Windows.Forms.RadioButton();
            this.ctrlRegionForRun = new Cognex.VisionPro.CogToolRegionEditV2();
            this.tpgRunParams = new System.Windows.Forms.TabPage();
            this.ckAutoTrain = new System.Windows.Forms.CheckBox();
            this.lblSoftnessThreshold = new System.Windows.Forms.Label();
            this.numSoftnessThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.gbGroupRunParams = new System.Windows.Forms.GroupBox();
            this.ckGroupColorImages = new System.Windows.Forms.CheckBox();
            this.ckGroupGreyscaleImages = new System.Windows.Forms.CheckBox();
            this.ckGroupPixelCounts = new System.Windows.Forms.CheckBox();
            this.gbOverallRunParams = new System.Windows.Forms.GroupBox();
            this.ckOverallColorImage = new System.Windows.Forms.CheckBox();
            this.ckOverallGreyscaleImage = new System.Windows.Forms.CheckBox();
            this.ckOverallPixelCount = new System.Windows.Forms.CheckBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.gbGraphicsDiagnostics = new System.Windows.Forms.GroupBox();
            this.ckLastRunRecordDiagInputImageMask = new System.Windows.Forms.CheckBox();
            this.ckLastRunRecordDiagRegion = new System.Windows.Forms.CheckBox();
            this.radLastRunRecordDiagInputImageNone = new System.Windows.Forms.RadioButton();
            this.radLastRunRecordDiagInputImageWithCopy = new System.Windows.Forms.RadioButton();
            this.radLastRunRecordDiagInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
            this.lblLastRunRecordDiagInputImage = new System.Windows.Forms.Label();
            this.gbGraphicsResults = new System.Windows.Forms.GroupBox();
            this.ckLastRunRecordGroupColorImages = new System.Windows.Forms.CheckBox();
            this.ckLastRunRecordGroupGreyscaleImages = new System.Windows.Forms.CheckBox();
            this.ckLastRunRecordOverallColorImage = new System.Windows.Forms.CheckBox();
            this.ckLastRunRecordOverallGreyscaleImage = new System.Windows.Forms.CheckBox();
            this.gbGraphicsInputs = new System.Windows.Forms.GroupBox();
            this.ckCurrentRecordInputImageMask = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.ctrlResultsEdit = new Cognex.VisionPro.ColorExtractor.Implementation.Internal.CogColorExtractorResultsEditV2();
            this.ctrlGroupEdit = new Cognex.VisionPro.ColorExtractor.CogColorExtractorColorGroupEditV2();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSelectedColorDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.cboSelectedGroup = new System.Windows.Forms.ComboBox();
            this.lblSelectedGroup = new System.Windows.Forms.Label();
            this.btnTrain = new System.Windows.Forms.Button();
            this.numMinimumPixelCount = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMinimumPixelCount = new System.Windows.Forms.Label();
            this.ckMatteLine = new System.Windows.Forms.CheckBox();
            this.numMatteLineLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numMatteLineHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSoftness = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numDilation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblDilation = new System.Windows.Forms.Label();
            this.lblSoftness = new System.Windows.Forms.Label();
            this.numHighlightLineLimit = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.ckHighlightLine = new System.Windows.Forms.CheckBox();
            this.lblMatteLineHigh = new System.Windows.Forms.Label();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.lblColorName = new System.Windows.Forms.Label();
            this.txtColorName = new System.Windows.Forms.TextBox();
            this.btnColorCancel = new System.Windows.Forms.Button();
            this.btnColorAccept = new System.Windows.Forms.Button();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEditV2();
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
            this.tpgGroups.SuspendLayout();
            this.tpgRegion.SuspendLayout();
            this.gbRegionMode.SuspendLayout();
            this.tpgRunParams.SuspendLayout();
            this.gbGroupRunParams.SuspendLayout();
            this.gbOverallRunParams.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.gbGraphicsDiagnostics.SuspendLayout();
            this.gbGraphicsResults.SuspendLayout();
            this.gbGraphicsInputs.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSelectedColorDisplay)).BeginInit();
            this.gbColorFromRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 439);
            this.sbrStatus.Size = new System.Drawing.Size(748, 17);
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 411);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgGroups);
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgRunParams);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 411);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGroups, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.gbSelectedColor);
            this.tpgSettings.Controls.Add(this.lblMatteLineHigh);
            this.tpgSettings.Controls.Add(this.ckHighlightLine);
            this.tpgSettings.Controls.Add(this.numHighlightLineLimit);
            this.tpgSettings.Controls.Add(this.lblSoftness);
            this.tpgSettings.Controls.Add(this.lblDilation);
            this.tpgSettings.Controls.Add(this.numDilation);
            this.tpgSettings.Controls.Add(this.numSoftness);
            this.tpgSettings.Controls.Add(this.numMatteLineHigh);
            this.tpgSettings.Controls.Add(this.numMatteLineLow);
            this.tpgSettings.Controls.Add(this.ckMatteLine);
            this.tpgSettings.Controls.Add(this.lblMinimumPixelCount);
            this.tpgSettings.Controls.Add(this.numMinimumPixelCount);
            this.tpgSettings.Controls.Add(this.btnTrain);
            this.tpgSettings.Controls.Add(this.lblSelectedGroup);
            this.tpgSettings.Controls.Add(this.cboSelectedGroup);
            this.tpgSettings.Controls.Add(this.ctrlGroupEdit);
            this.tpgSettings.Controls.Add(this.gbColorFromRegion);
            this.tpgSettings.Size = new System.Drawing.Size(481, 385);
            this.tpgSettings.Text = "Colors";
            this.tpgSettings.UseVisualStyleBackColor = true;
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 411);
            // 
            // tpgGroups
            // 
            this.tpgGroups.Controls.Add(this.ctrlModelEdit);
            this.tpgGroups.Location = new System.Drawing.Point(4, 22);
            this.tpgGroups.Name = "tpgGroups";
            this.tpgGroups.Size = new System.Drawing.Size(481, 325);
            this.tpgGroups.TabIndex = 1;
            this.tpgGroups.Text = "Groups";
            this.tpgGroups.UseVisualStyleBackColor = true;
            // 
            // ctrlModelEdit
            // 
            this.ctrlModelEdit.Location = new System.Drawing.Point(16, 16);
            this.ctrlModelEdit.MinimumSize = new System.Drawing.Size(233, 0);
            this.ctrlModelEdit.Name = "ctrlModelEdit";
            this.ctrlModelEdit.SelectedIndex = -1;
            this.ctrlModelEdit.Size = new System.Drawing.Size(306, 289);
            this.ctrlModelEdit.Subject = null;
            this.ctrlModelEdit.TabIndex = 0;
            this.ctrlModelEdit.SelectedChanged += new Cognex.VisionPro.ColorExtractor.CogColorExtractorColorModelEditV2.SelectedChangedDelegate(this.ctrlModelEdit_SelectedChanged);
            this.ctrlModelEdit.SubjectModified += new Cognex.VisionPro.ColorExtractor.CogColorExtractorColorModelEditV2.SubjectModifiedDelegate(this.ctrlModelEdit_SubjectModified);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this.gbRegionMode);
            this.tpgRegion.Controls.Add(this.ctrlRegionForRun);
            this.tpgRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgRegion.TabIndex = 1;
            this.tpgRegion.Text = "Region";
            this.tpgRegion.UseVisualStyleBackColor = true;
            // 
            // gbRegionMode
            // 
            this.gbRegionMode.Controls.Add(this.radRegionBoundingBox);
            this.gbRegionMode.Controls.Add(this.radRegionMasked);
            this.gbRegionMode.Location = new System.Drawing.Point(267, 25);
            this.gbRegionMode.Name = "gbRegionMode";
            this.gbRegionMode.Size = new System.Drawing.Size(195, 81);
            this.gbRegionMode.TabIndex = 1;
            this.gbRegionMode.TabStop = false;
            this.gbRegionMode.Text = "~Region Mode";
            // 
            // radRegionBoundingBox
            // 
            this.radRegionBoundingBox.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radRegionBoundingBox, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radRegionBoundingBox, 1);
            this.mElectricProvider.SetElectric(this.radRegionBoundingBox, true);
            this.radRegionBoundingBox.Location = new System.Drawing.Point(19, 50);
            this.radRegionBoundingBox.Name = "radRegionBoundingBox";
            this.mPropertyProvider.SetPath(this.radRegionBoundingBox, "RunParams.RegionMode");
            this.radRegionBoundingBox.Size = new System.Drawing.Size(98, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radRegionBoundingBox, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.radRegionBoundingBox.TabIndex = 1;
            this.radRegionBoundingBox.TabStop = true;
            this.radRegionBoundingBox.Text = "~Bounding Box";
            this.radRegionBoundingBox.UseVisualStyleBackColor = true;
            // 
            // radRegionMasked
            // 
            this.radRegionMasked.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radRegionMasked, 3);
            this.mElectricProvider.SetElectric(this.radRegionMasked, true);
            this.radRegionMasked.Location = new System.Drawing.Point(19, 27);
            this.radRegionMasked.Name = "radRegionMasked";
            this.mPropertyProvider.SetPath(this.radRegionMasked, "RunParams.RegionMode");
            this.radRegionMasked.Size = new System.Drawing.Size(107, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radRegionMasked, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.radRegionMasked.TabIndex = 0;
            this.radRegionMasked.TabStop = true;
            this.radRegionMasked.Text = "~Masked Region";
            this.radRegionMasked.UseVisualStyleBackColor = true;
            // 
            // ctrlRegionForRun
            // 
            this.ctrlRegionForRun.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlRegionForRun.Location = new System.Drawing.Point(21, 25);
            this.ctrlRegionForRun.Name = "ctrlRegionForRun";
            this.ctrlRegionForRun.Path = "Region";
            this.ctrlRegionForRun.Size = new System.Drawing.Size(224, 268);
            this.ctrlRegionForRun.TabIndex = 0;
            // 
            // tpgRunParams
            // 
            this.tpgRunParams.Controls.Add(this.ckAutoTrain);
            this.tpgRunParams.Controls.Add(this.lblSoftnessThreshold);
            this.tpgRunParams.Controls.Add(this.numSoftnessThreshold);
            this.tpgRunParams.Controls.Add(this.gbGroupRunParams);
            this.tpgRunParams.Controls.Add(this.gbOverallRunParams);
            this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpgRunParams.Name = "tpgRunParams";
            this.tpgRunParams.Size = new System.Drawing.Size(481, 325);
            this.tpgRunParams.TabIndex = 2;
            this.tpgRunParams.Text = "Run Params";
            this.tpgRunParams.UseVisualStyleBackColor = true;
            // 
            // ckAutoTrain
            // 
            this.ckAutoTrain.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckAutoTrain, true);
            this.ckAutoTrain.Location = new System.Drawing.Point(267, 24);
            this.ckAutoTrain.Name = "ckAutoTrain";
            this.mPropertyProvider.SetPath(this.ckAutoTrain, "RunParams.AutoTrain");
            this.ckAutoTrain.Size = new System.Drawing.Size(79, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckAutoTrain, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckAutoTrain.TabIndex = 4;
            this.ckAutoTrain.Text = "~AutoTrain";
            this.ckAutoTrain.UseVisualStyleBackColor = true;
            // 
            // lblSoftnessThreshold
            // 
            this.lblSoftnessThreshold.AutoSize = true;
            this.lblSoftnessThreshold.Location = new System.Drawing.Point(9, 28);
            this.lblSoftnessThreshold.Name = "lblSoftnessThreshold";
            this.lblSoftnessThreshold.Size = new System.Drawing.Size(108, 13);
            this.lblSoftnessThreshold.TabIndex = 3;
            this.lblSoftnessThreshold.Text = "~Softness Threshold:";
            // 
            // numSoftnessThreshold
            // 
            this.mElectricProvider.SetElectric(this.numSoftnessThreshold, true);
            this.numSoftnessThreshold.Location = new System.Drawing.Point(131, 24);
            this.numSoftnessThreshold.Maximum = 255D;
            this.numSoftnessThreshold.Minimum = 1D;
            this.numSoftnessThreshold.Name = "numSoftnessThreshold";
            this.mPropertyProvider.SetPath(this.numSoftnessThreshold, "RunParams.SoftnessThreshold");
            this.numSoftnessThreshold.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftnessThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.numSoftnessThreshold.TabIndex = 2;
            ((Cognex.VisionPro.Implementation.CogNumericControlBase)(this.numSoftnessThreshold)).Value = 255D;
            // 
            // gbGroupRunParams
            // 
            this.gbGroupRunParams.Controls.Add(this.ckGroupColorImages);
            this.gbGroupRunParams.Controls.Add(this.ckGroupGreyscaleImages);
            this.gbGroupRunParams.Controls.Add(this.ckGroupPixelCounts);
            this.gbGroupRunParams.Location = new System.Drawing.Point(248, 81);
            this.gbGroupRunParams.Name = "gbGroupRunParams";
            this.gbGroupRunParams.Size = new System.Drawing.Size(220, 113);
            this.gbGroupRunParams.TabIndex = 1;
            this.gbGroupRunParams.TabStop = false;
            this.gbGroupRunParams.Text = "~Group Results";
            // 
            // ckGroupColorImages
            // 
            this.ckGroupColorImages.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckGroupColorImages, true);
            this.ckGroupColorImages.Location = new System.Drawing.Point(19, 79);
            this.ckGroupColorImages.Name = "ckGroupColorImages";
            this.mPropertyProvider.SetPath(this.ckGroupColorImages, "RunParams.GroupColorImagesEnabled");
            this.ckGroupColorImages.Size = new System.Drawing.Size(94, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckGroupColorImages, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckGroupColorImages.TabIndex = 3;
            this.ckGroupColorImages.Text = "~Color Images";
            this.ckGroupColorImages.UseVisualStyleBackColor = true;
            // 
            // ckGroupGreyscaleImages
            // 
            this.ckGroupGreyscaleImages.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckGroupGreyscaleImages, true);
            this.ckGroupGreyscaleImages.Location = new System.Drawing.Point(19, 56);
            this.ckGroupGreyscaleImages.Name = "ckGroupGreyscaleImages";
            this.mPropertyProvider.SetPath(this.ckGroupGreyscaleImages, "RunParams.GroupGreyscaleImagesEnabled");
            this.ckGroupGreyscaleImages.Size = new System.Drawing.Size(117, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckGroupGreyscaleImages, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckGroupGreyscaleImages.TabIndex = 2;
            this.ckGroupGreyscaleImages.Text = "~Greyscale Images";
            this.ckGroupGreyscaleImages.UseVisualStyleBackColor = true;
            // 
            // ckGroupPixelCounts
            // 
            this.ckGroupPixelCounts.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckGroupPixelCounts, true);
            this.ckGroupPixelCounts.Location = new System.Drawing.Point(19, 33);
            this.ckGroupPixelCounts.Name = "ckGroupPixelCounts";
            this.mPropertyProvider.SetPath(this.ckGroupPixelCounts, "RunParams.GroupPixelCountsEnabled");
            this.ckGroupPixelCounts.Size = new System.Drawing.Size(91, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckGroupPixelCounts, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckGroupPixelCounts.TabIndex = 1;
            this.ckGroupPixelCounts.Text = "~Pixel Counts";
            this.ckGroupPixelCounts.UseVisualStyleBackColor = true;
            // 
            // gbOverallRunParams
            // 
            this.gbOverallRunParams.Controls.Add(this.ckOverallColorImage);
            this.gbOverallRunParams.Controls.Add(this.ckOverallGreyscaleImage);
            this.gbOverallRunParams.Controls.Add(this.ckOverallPixelCount);
            this.gbOverallRunParams.Location = new System.Drawing.Point(12, 81);
            this.gbOverallRunParams.Name = "gbOverallRunParams";
            this.gbOverallRunParams.Size = new System.Drawing.Size(220, 113);
            this.gbOverallRunParams.TabIndex = 0;
            this.gbOverallRunParams.TabStop = false;
            this.gbOverallRunParams.Text = "~Overall Results";
            // 
            // ckOverallColorImage
            // 
            this.ckOverallColorImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckOverallColorImage, true);
            this.ckOverallColorImage.Location = new System.Drawing.Point(18, 79);
            this.ckOverallColorImage.Name = "ckOverallColorImage";
            this.mPropertyProvider.SetPath(this.ckOverallColorImage, "RunParams.OverallColorImageEnabled");
            this.ckOverallColorImage.Size = new System.Drawing.Size(89, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckOverallColorImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckOverallColorImage.TabIndex = 2;
            this.ckOverallColorImage.Text = "~Color Image";
            this.ckOverallColorImage.UseVisualStyleBackColor = true;
            // 
            // ckOverallGreyscaleImage
            // 
            this.ckOverallGreyscaleImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckOverallGreyscaleImage, true);
            this.ckOverallGreyscaleImage.Location = new System.Drawing.Point(18, 56);
            this.ckOverallGreyscaleImage.Name = "ckOverallGreyscaleImage";
            this.mPropertyProvider.SetPath(this.ckOverallGreyscaleImage, "RunParams.OverallGreyscaleImageEnabled");
            this.ckOverallGreyscaleImage.Size = new System.Drawing.Size(112, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckOverallGreyscaleImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckOverallGreyscaleImage.TabIndex = 1;
            this.ckOverallGreyscaleImage.Text = "~Greyscale Image";
            this.ckOverallGreyscaleImage.UseVisualStyleBackColor = true;
            // 
            // ckOverallPixelCount
            // 
            this.ckOverallPixelCount.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckOverallPixelCount, true);
            this.ckOverallPixelCount.Location = new System.Drawing.Point(18, 33);
            this.ckOverallPixelCount.Name = "ckOverallPixelCount";
            this.mPropertyProvider.SetPath(this.ckOverallPixelCount, "RunParams.OverallPixelCountEnabled");
            this.ckOverallPixelCount.Size = new System.Drawing.Size(86, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckOverallPixelCount, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckOverallPixelCount.TabIndex = 0;
            this.ckOverallPixelCount.Text = "~Pixel Count";
            this.ckOverallPixelCount.UseVisualStyleBackColor = true;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.gbGraphicsDiagnostics);
            this.tpgGraphics.Controls.Add(this.gbGraphicsResults);
            this.tpgGraphics.Controls.Add(this.gbGraphicsInputs);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 3;
            this.tpgGraphics.Text = "Graphics";
            this.tpgGraphics.UseVisualStyleBackColor = true;
            // 
            // gbGraphicsDiagnostics
            // 
            this.gbGraphicsDiagnostics.Controls.Add(this.ckLastRunRecordDiagInputImageMask);
            this.gbGraphicsDiagnostics.Controls.Add(this.ckLastRunRecordDiagRegion);
            this.gbGraphicsDiagnostics.Controls.Add(this.radLastRunRecordDiagInputImageNone);
            this.gbGraphicsDiagnostics.Controls.Add(this.radLastRunRecordDiagInputImageWithCopy);
            this.gbGraphicsDiagnostics.Controls.Add(this.radLastRunRecordDiagInputImageWithoutCopy);
            this.gbGraphicsDiagnostics.Controls.Add(this.lblLastRunRecordDiagInputImage);
            this.gbGraphicsDiagnostics.Location = new System.Drawing.Point(18, 202);
            this.gbGraphicsDiagnostics.Name = "gbGraphicsDiagnostics";
            this.gbGraphicsDiagnostics.Size = new System.Drawing.Size(436, 110);
            this.gbGraphicsDiagnostics.TabIndex = 2;
            this.gbGraphicsDiagnostics.TabStop = false;
            this.gbGraphicsDiagnostics.Text = "~Diagnostics (re-run the tool to see the result)";
            // 
            // ckLastRunRecordDiagInputImageMask
            // 
            this.ckLastRunRecordDiagInputImageMask.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagInputImageMask, true);
            this.ckLastRunRecordDiagInputImageMask.Location = new System.Drawing.Point(23, 77);
            this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagInputImageMask, 8);
            this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagInputImageMask, true);
            this.ckLastRunRecordDiagInputImageMask.Name = "ckLastRunRecordDiagInputImageMask";
            this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagInputImageMask, "LastRunRecordDiagEnable");
            this.ckLastRunRecordDiagInputImageMask.Size = new System.Drawing.Size(201, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagInputImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckLastRunRecordDiagInputImageMask.TabIndex = 5;
            this.ckLastRunRecordDiagInputImageMask.Text = "~Show Diagnostic Input Image Mask";
            this.ckLastRunRecordDiagInputImageMask.UseVisualStyleBackColor = true;
            // 
            // ckLastRunRecordDiagRegion
            // 
            this.ckLastRunRecordDiagRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagRegion, true);
            this.ckLastRunRecordDiagRegion.Location = new System.Drawing.Point(23, 54);
            this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagRegion, 4);
            this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagRegion, true);
            this.ckLastRunRecordDiagRegion.Name = "ckLastRunRecordDiagRegion";
            this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagRegion, "LastRunRecordDiagEnable");
            this.ckLastRunRecordDiagRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckLastRunRecordDiagRegion.TabIndex = 4;
            this.ckLastRunRecordDiagRegion.Text = "~Show Region";
            this.ckLastRunRecordDiagRegion.UseVisualStyleBackColor = true;
            // 
            // radLastRunRecordDiagInputImageNone
            // 
            this.radLastRunRecordDiagInputImageNone.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radLastRunRecordDiagInputImageNone, 3);
            this.mElectricProvider.SetElectric(this.radLastRunRecordDiagInputImageNone, true);
            this.radLastRunRecordDiagInputImageNone.Location = new System.Drawing.Point(345, 29);
            this.radLastRunRecordDiagInputImageNone.Name = "radLastRunRecordDiagInputImageNone";
            this.mPropertyProvider.SetPath(this.radLastRunRecordDiagInputImageNone, "LastRunRecordDiagEnable");
            this.radLastRunRecordDiagInputImageNone.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radLastRunRecordDiagInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.radLastRunRecordDiagInputImageNone.TabIndex = 3;
            this.radLastRunRecordDiagInputImageNone.TabStop = true;
            this.radLastRunRecordDiagInputImageNone.Text = "~None";
            this.radLastRunRecordDiagInputImageNone.UseVisualStyleBackColor = true;
            // 
            // radLastRunRecordDiagInputImageWithCopy
            // 
            this.radLastRunRecordDiagInputImageWithCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radLastRunRecordDiagInputImageWithCopy, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radLastRunRecordDiagInputImageWithCopy, 2);
            this.mElectricProvider.SetElectric(this.radLastRunRecordDiagInputImageWithCopy, true);
            this.radLastRunRecordDiagInputImageWithCopy.Location = new System.Drawing.Point(251, 29);
            this.radLastRunRecordDiagInputImageWithCopy.Name = "radLastRunRecordDiagInputImageWithCopy";
            this.mPropertyProvider.SetPath(this.radLastRunRecordDiagInputImageWithCopy, "LastRunRecordDiagEnable");
            this.radLastRunRecordDiagInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radLastRunRecordDiagInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.radLastRunRecordDiagInputImageWithCopy.TabIndex = 2;
            this.radLastRunRecordDiagInputImageWithCopy.TabStop = true;
            this.radLastRunRecordDiagInputImageWithCopy.Text = "~With Copy";
            this.radLastRunRecordDiagInputImageWithCopy.UseVisualStyleBackColor = true;
            // 
            // radLastRunRecordDiagInputImageWithoutCopy
            // 
            this.radLastRunRecordDiagInputImageWithoutCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radLastRunRecordDiagInputImageWithoutCopy, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radLastRunRecordDiagInputImageWithoutCopy, 1);
            this.mElectricProvider.SetElectric(this.radLastRunRecordDiagInputImageWithoutCopy, true);
            this.radLastRunRecordDiagInputImageWithoutCopy.Location = new System.Drawing.Point(142, 29);
            this.radLastRunRecordDiagInputImageWithoutCopy.Name = "radLastRunRecordDiagInputImageWithoutCopy";
            this.mPropertyProvider.SetPath(this.radLastRunRecordDiagInputImageWithoutCopy, "LastRunRecordDiagEnable");
            this.radLastRunRecordDiagInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radLastRunRecordDiagInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.radLastRunRecordDiagInputImageWithoutCopy.TabIndex = 1;
            this.radLastRunRecordDiagInputImageWithoutCopy.TabStop = true;
            this.radLastRunRecordDiagInputImageWithoutCopy.Text = "~Without Copy";
            this.radLastRunRecordDiagInputImageWithoutCopy.UseVisualStyleBackColor = true;
            // 
            // lblLastRunRecordDiagInputImage
            // 
            this.lblLastRunRecordDiagInputImage.AutoSize = true;
            this.lblLastRunRecordDiagInputImage.Location = new System.Drawing.Point(20, 31);
            this.lblLastRunRecordDiagInputImage.Name = "lblLastRunRecordDiagInputImage";
            this.lblLastRunRecordDiagInputImage.Size = new System.Drawing.Size(103, 13);
            this.lblLastRunRecordDiagInputImage.TabIndex = 0;
            this.lblLastRunRecordDiagInputImage.Text = "~Show Input Image:";
            // 
            // gbGraphicsResults
            // 
            this.gbGraphicsResults.Controls.Add(this.ckLastRunRecordGroupColorImages);
            this.gbGraphicsResults.Controls.Add(this.ckLastRunRecordGroupGreyscaleImages);
            this.gbGraphicsResults.Controls.Add(this.ckLastRunRecordOverallColorImage);
            this.gbGraphicsResults.Controls.Add(this.ckLastRunRecordOverallGreyscaleImage);
            this.gbGraphicsResults.Location = new System.Drawing.Point(18, 101);
            this.gbGraphicsResults.Name = "gbGraphicsResults";
            this.gbGraphicsResults.Size = new System.Drawing.Size(436, 84);
            this.gbGraphicsResults.TabIndex = 1;
            this.gbGraphicsResults.TabStop = false;
            this.gbGraphicsResults.Text = "~Results";
            // 
            // ckLastRunRecordGroupColorImages
            // 
            this.ckLastRunRecordGroupColorImages.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckLastRunRecordGroupColorImages, true);
            this.ckLastRunRecordGroupColorImages.Location = new System.Drawing.Point(225, 45);
            this.mPropertyProvider.SetMask(this.ckLastRunRecordGroupColorImages, 8);
            this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordGroupColorImages, true);
            this.ckLastRunRecordGroupColorImages.Name = "ckLastRunRecordGroupColorImages";
            this.mPropertyProvider.SetPath(this.ckLastRunRecordGroupColorImages, "LastRunRecordEnable");
            this.ckLastRunRecordGroupColorImages.Size = new System.Drawing.Size(156, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordGroupColorImages, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckLastRunRecordGroupColorImages.TabIndex = 4;
            this.ckLastRunRecordGroupColorImages.Text = "~Show Group Color Images";
            this.ckLastRunRecordGroupColorImages.UseVisualStyleBackColor = true;
            // 
            // ckLastRunRecordGroupGreyscaleImages
            // 
            this.ckLastRunRecordGroupGreyscaleImages.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckLastRunRecordGroupGreyscaleImages, true);
            this.ckLastRunRecordGroupGreyscaleImages.Location = new System.Drawing.Point(225, 22);
            this.mPropertyProvider.SetMask(this.ckLastRunRecordGroupGreyscaleImages, 4);
            this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordGroupGreyscaleImages, true);
            this.ckLastRunRecordGroupGreyscaleImages.Name = "ckLastRunRecordGroupGreyscaleImages";
            this.mPropertyProvider.SetPath(this.ckLastRunRecordGroupGreyscaleImages, "LastRunRecordEnable");
            this.ckLastRunRecordGroupGreyscaleImages.Size = new System.Drawing.Size(179, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordGroupGreyscaleImages, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckLastRunRecordGroupGreyscaleImages.TabIndex = 3;
            this.ckLastRunRecordGroupGreyscaleImages.Text = "~Show Group Greyscale Images";
            this.ckLastRunRecordGroupGreyscaleImages.UseVisualStyleBackColor = true;
            // 
            // ckLastRunRecordOverallColorImage
            // 
            this.ckLastRunRecordOverallColorImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckLastRunRecordOverallColorImage, true);
            this.ckLastRunRecordOverallColorImage.Location = new System.Drawing.Point(20, 45);
            this.mPropertyProvider.SetMask(this.ckLastRunRecordOverallColorImage, 2);
            this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordOverallColorImage, true);
            this.ckLastRunRecordOverallColorImage.Name = "ckLastRunRecordOverallColorImage";
            this.mPropertyProvider.SetPath(this.ckLastRunRecordOverallColorImage, "LastRunRecordEnable");
            this.ckLastRunRecordOverallColorImage.Size = new System.Drawing.Size(155, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordOverallColorImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckLastRunRecordOverallColorImage.TabIndex = 2;
            this.ckLastRunRecordOverallColorImage.Text = "~Show Overall Color Image";
            this.ckLastRunRecordOverallColorImage.UseVisualStyleBackColor = true;
            // 
            // ckLastRunRecordOverallGreyscaleImage
            // 
            this.ckLastRunRecordOverallGreyscaleImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.ckLastRunRecordOverallGreyscaleImage, true);
            this.ckLastRunRecordOverallGreyscaleImage.Location = new System.Drawing.Point(20, 22);
            this.mPropertyProvider.SetMask(this.ckLastRunRecordOverallGreyscaleImage, 1);
            this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordOverallGreyscaleImage, true);
            this.ckLastRunRecordOverallGreyscaleImage.Name = "ckLastRunRecordOverallGreyscaleImage";
            this.mPropertyProvider.SetPath(this.ckLastRunRecordOverallGreyscaleImage, "LastRunRecordEnable");
            this.ckLastRunRecordOverallGreyscaleImage.Size = new System.Drawing.Size(178, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordOverallGreyscaleImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckLastRunRecordOverallGreyscaleImage.TabIndex = 1;
            this.ckLastRunRecordOverallGreyscaleImage.Text = "~Show Overall Greyscale Image";
            this.ckLastRunRecordOverallGreyscaleImage.UseVisualStyleBackColor = true;
            // 
            // gbGraphicsInputs
            // 
            this.gbGraphicsInputs.Controls.Add(this.ckCurrentRecordInputImageMask);
            this.gbGraphicsInputs.Location = new System.Drawing.Point(18, 18);
            this.gbGraphicsInputs.Name = "gbGraphicsInputs";
            this.gbGraphicsInputs.Size = new System.Drawing.Size(436, 66);
            this.gbGraphicsInputs.TabIndex = 0;
            this.gbGraphicsInputs.TabStop = false;
            this.gbGraphicsInputs.Text = "~Inputs";
            // 
            // ckCurrentRecordInputImageMask
            // 
            this.ckCurrentRecordInputImageMask.AutoSize = true;
            this.ckCurrentRecordInputImageMask.Location = new System.Drawing.Point(20, 25);
            this.mPropertyProvider.SetMask(this.ckCurrentRecordInputImageMask, 4);
            this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordInputImageMask, true);
            this.ckCurrentRecordInputImageMask.Name = "ckCurrentRecordInputImageMask";
            this.mPropertyProvider.SetPath(this.ckCurrentRecordInputImageMask, "CurrentRecordEnable");
            this.ckCurrentRecordInputImageMask.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordInputImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
            this.ckCurrentRecordInputImageMask.TabIndex = 0;
            this.ckCurrentRecordInputImageMask.Text = "~Show Input Image Mask";
            this.ckCurrentRecordInputImageMask.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.ctrlResultsEdit);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 325);
            this.tpgResults.TabIndex = 4;
            this.tpgResults.Text = "Results";
            this.tpgResults.UseVisualStyleBackColor = true;
            // 
            // ctrlResultsEdit
            // 
            this.ctrlResultsEdit.Location = new System.Drawing.Point(16, 18);
            this.ctrlResultsEdit.Name = "ctrlResultsEdit";
            this.ctrlResultsEdit.Size = new System.Drawing.Size(425, 300);
            this.ctrlResultsEdit.Subject = null;
            this.ctrlResultsEdit.TabIndex = 0;
            // 
            // ctrlGroupEdit
            // 
            this.ctrlGroupEdit.Location = new System.Drawing.Point(3, 37);
            this.ctrlGroupEdit.Name = "ctrlGroupEdit";
            this.ctrlGroupEdit.SelectedIndex = -1;
            this.ctrlGroupEdit.Size = new System.Drawing.Size(233, 244);
            this.ctrlGroupEdit.Subject = null;
            this.ctrlGroupEdit.TabIndex = 0;
            this.ctrlGroupEdit.AddColorRequested += new Cognex.VisionPro.ColorExtractor.CogColorExtractorColorGroupEditV2.AddColorRequestedDelegate(this.ctrlGroupEdit_AddColorRequested);
            this.ctrlGroupEdit.SelectedChanged += new Cognex.VisionPro.ColorExtractor.CogColorExtractorColorGroupEditV2.SelectedChangedDelegate(this.ctrlGroupEdit_SelectedChanged);
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSelectedColorDisplay);
            this.gbSelectedColor.Location = new System.Drawing.Point(242, 9);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(234, 235);
            this.gbSelectedColor.TabIndex = 1;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "~Currently Selected Color";
            // 
            // ctrlSelectedColorDisplay
            // 
            this.ctrlSelectedColorDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.ctrlSelectedColorDisplay.ColorMapLowerRoiLimit = 0D;
            this.ctrlSelectedColorDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.ctrlSelectedColorDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.ctrlSelectedColorDisplay.ColorMapUpperRoiLimit = 1D;
            this.ctrlSelectedColorDisplay.DoubleTapZoomCycleLength = 2;
            this.ctrlSelectedColorDisplay.DoubleTapZoomSensitivity = 2.5D;
            this.ctrlSelectedColorDisplay.Location = new System.Drawing.Point(6, 19);
            this.ctrlSelectedColorDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.ctrlSelectedColorDisplay.MouseWheelSensitivity = 1D;
            this.ctrlSelectedColorDisplay.Name = "ctrlSelectedColorDisplay";
            this.ctrlSelectedColorDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctrlSelectedColorDisplay.OcxState")));
            this.ctrlSelectedColorDisplay.Size = new System.Drawing.Size(222, 210);
            this.ctrlSelectedColorDisplay.TabIndex = 0;
            // 
            // cboSelectedGroup
            // 
            this.cboSelectedGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelectedGroup.FormattingEnabled = true;
            this.cboSelectedGroup.Location = new System.Drawing.Point(101, 9);
            this.cboSelectedGroup.Name = "cboSelectedGroup";
            this.cboSelectedGroup.Size = new System.Drawing.Size(135, 21);
            this.cboSelectedGroup.TabIndex = 2;
            this.cboSelectedGroup.SelectedIndexChanged += new System.EventHandler(this.cboSelectedGroup_SelectedIndexChanged);
            // 
            // lblSelectedGroup
            // 
            this.lblSelectedGroup.AutoSize = true;
            this.lblSelectedGroup.Location = new System.Drawing.Point(6, 12);
            this.lblSelectedGroup.Name = "lblSelectedGroup";
            this.lblSelectedGroup.Size = new System.Drawing.Size(73, 13);
            this.lblSelectedGroup.TabIndex = 3;
            this.lblSelectedGroup.Text = "~Color Group:";
            // 
            // btnTrain
            // 
            this.btnTrain.Location = new System.Drawing.Point(141, 340);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(85, 23);
            this.btnTrain.TabIndex = 4;
            this.btnTrain.Text = "~Train";
            this.btnTrain.UseVisualStyleBackColor = true;
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // numMinimumPixelCount
            // 
            this.numMinimumPixelCount.Location = new System.Drawing.Point(391, 253);
            this.numMinimumPixelCount.Maximum = 100D;
            this.numMinimumPixelCount.Minimum = 1D;
            this.numMinimumPixelCount.Name = "numMinimumPixelCount";
            this.numMinimumPixelCount.Size = new System.Drawing.Size(85, 20);
            this.numMinimumPixelCount.TabIndex = 5;
            ((Cognex.VisionPro.Implementation.CogNumericControlBase)(this.numMinimumPixelCount)).Value = 10D;
            // 
            // lblMinimumPixelCount
            // 
            this.lblMinimumPixelCount.AutoSize = true;
            this.lblMinimumPixelCount.Location = new System.Drawing.Point(255, 257);
            this.lblMinimumPixelCount.Name = "lblMinimumPixelCount";
            this.lblMinimumPixelCount.Size = new System.Drawing.Size(114, 13);
            this.lblMinimumPixelCount.TabIndex = 6;
            this.lblMinimumPixelCount.Text = "~Minimum Pixel Count:";
            // 
            // ckMatteLine
            // 
            this.ckMatteLine.AutoSize = true;
            this.ckMatteLine.Location = new System.Drawing.Point(258, 291);
            this.ckMatteLine.Name = "ckMatteLine";
            this.ckMatteLine.Size = new System.Drawing.Size(109, 17);
            this.ckMatteLine.TabIndex = 7;
            this.ckMatteLine.Text = "~Matte Line Low:";
            this.ckMatteLine.UseVisualStyleBackColor = true;
            // 
            // numMatteLineLow
            // 
            this.numMatteLineLow.Increment = 0.1D;
            this.numMatteLineLow.Location = new System.Drawing.Point(391, 289);
            this.numMatteLineLow.Maximum = 1D;
            this.numMatteLineLow.Minimum = 0D;
            this.numMatteLineLow.Name = "numMatteLineLow";
            this.numMatteLineLow.Size = new System.Drawing.Size(85, 20);
            this.numMatteLineLow.TabIndex = 8;
            // 
            // numMatteLineHigh
            // 
            this.numMatteLineHigh.Increment = 0.1D;
            this.numMatteLineHigh.Location = new System.Drawing.Point(391, 315);
            this.numMatteLineHigh.Maximum = 10D;
            this.numMatteLineHigh.Minimum = 1D;
            this.numMatteLineHigh.Name = "numMatteLineHigh";
            this.numMatteLineHigh.Size = new System.Drawing.Size(85, 20);
            this.numMatteLineHigh.TabIndex = 9;
            ((Cognex.VisionPro.Implementation.CogNumericControlBase)(this.numMatteLineHigh)).Value = 1D;
            // 
            // numSoftness
            // 
            this.numSoftness.Location = new System.Drawing.Point(141, 315);
            this.numSoftness.Maximum = 19D;
            this.numSoftness.Minimum = 0D;
            this.numSoftness.Name = "numSoftness";
            this.numSoftness.Size = new System.Drawing.Size(85, 20);
            this.numSoftness.TabIndex = 10;
            ((Cognex.VisionPro.Implementation.CogNumericControlBase)(this.numSoftness)).Value = 1D;
            // 
            // numDilation
            // 
            this.numDilation.Location = new System.Drawing.Point(141, 289);
            this.numDilation.Maximum = 10D;
            this.numDilation.Minimum = 0D;
            this.numDilation.Name = "numDilation";
            this.numDilation.Size = new System.Drawing.Size(85, 20);
            this.numDilation.TabIndex = 11;
            ((Cognex.VisionPro.Implementation.CogNumericControlBase)(this.numDilation)).Value = 1D;
            // 
            // lblDilation
            // 
            this.lblDilation.AutoSize = true;
            this.lblDilation.Location = new System.Drawing.Point(16, 292);
            this.lblDilation.Name = "lblDilation";
            this.lblDilation.Size = new System.Drawing.Size(52, 13);
            this.lblDilation.TabIndex = 12;
            this.lblDilation.Text = "~Dilation:";
            // 
            // lblSoftness
            // 
            this.lblSoftness.AutoSize = true;
            this.lblSoftness.Location = new System.Drawing.Point(16, 315);
            this.lblSoftness.Name = "lblSoftness";
            this.lblSoftness.Size = new System.Drawing.Size(58, 13);
            this.lblSoftness.TabIndex = 13;
            this.lblSoftness.Text = "~Softness:";
            // 
            // numHighlightLineLimit
            // 
            this.numHighlightLineLimit.Increment = 0.1D;
            this.numHighlightLineLimit.Location = new System.Drawing.Point(391, 341);
            this.numHighlightLineLimit.Maximum = 10D;
            this.numHighlightLineLimit.Minimum = 1D;
            this.numHighlightLineLimit.Name = "numHighlightLineLimit";
            this.numHighlightLineLimit.Size = new System.Drawing.Size(85, 20);
            this.numHighlightLineLimit.TabIndex = 14;
            ((Cognex.VisionPro.Implementation.CogNumericControlBase)(this.numHighlightLineLimit)).Value = 1D;
            // 
            // ckHighlightLine
            // 
            this.ckHighlightLine.Location = new System.Drawing.Point(258, 341);
            this.ckHighlightLine.Name = "ckHighlightLine";
            this.ckHighlightLine.Size = new System.Drawing.Size(124, 17);
            this.ckHighlightLine.TabIndex = 15;
            this.ckHighlightLine.Text = "~Highlight Line Limit:";
            this.ckHighlightLine.UseVisualStyleBackColor = true;
            // 
            // lblMatteLineHigh
            // 
            this.lblMatteLineHigh.AutoSize = true;
            this.lblMatteLineHigh.Location = new System.Drawing.Point(277, 319);
            this.lblMatteLineHigh.Name = "lblMatteLineHigh";
            this.lblMatteLineHigh.Size = new System.Drawing.Size(92, 13);
            this.lblMatteLineHigh.TabIndex = 16;
            this.lblMatteLineHigh.Text = "~Matte Line High:";
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.lblColorName);
            this.gbColorFromRegion.Controls.Add(this.txtColorName);
            this.gbColorFromRegion.Controls.Add(this.btnColorCancel);
            this.gbColorFromRegion.Controls.Add(this.btnColorAccept);
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Location = new System.Drawing.Point(242, 9);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(234, 354);
            this.gbColorFromRegion.TabIndex = 17;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "~Color From Region";
            this.gbColorFromRegion.Visible = false;
            // 
            // lblColorName
            // 
            this.lblColorName.AutoSize = true;
            this.lblColorName.Location = new System.Drawing.Point(13, 25);
            this.lblColorName.Name = "lblColorName";
            this.lblColorName.Size = new System.Drawing.Size(45, 13);
            this.lblColorName.TabIndex = 8;
            this.lblColorName.Text = "~Name:";
            // 
            // txtColorName
            // 
            this.txtColorName.Location = new System.Drawing.Point(83, 22);
            this.txtColorName.Name = "txtColorName";
            this.txtColorName.Size = new System.Drawing.Size(130, 20);
            this.txtColorName.TabIndex = 7;
            // 
            // btnColorCancel
            // 
            this.btnColorCancel.Location = new System.Drawing.Point(138, 325);
            this.btnColorCancel.Name = "btnColorCancel";
            this.btnColorCancel.Size = new System.Drawing.Size(75, 23);
            this.btnColorCancel.TabIndex = 6;
            this.btnColorCancel.Text = "~Cancel";
            this.btnColorCancel.UseVisualStyleBackColor = true;
            this.btnColorCancel.Click += new System.EventHandler(this.btnColorCancel_Click);
            // 
            // btnColorAccept
            // 
            this.btnColorAccept.Location = new System.Drawing.Point(21, 325);
            this.btnColorAccept.Name = "btnColorAccept";
            this.btnColorAccept.Size = new System.Drawing.Size(75, 23);
            this.btnColorAccept.TabIndex = 5;
            this.btnColorAccept.Text = "~Accept";
            this.btnColorAccept.UseVisualStyleBackColor = true;
            this.btnColorAccept.Click += new System.EventHandler(this.btnColorAccept_Click);
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlRegionForColor.Location = new System.Drawing.Point(4, 48);
            this.ctrlRegionForColor.MaximumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.Size = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.TabIndex = 0;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // CogColorExtractorEditV2
            // 
            this.Name = "CogColorExtractorEditV2";
            this.Size = new System.Drawing.Size(748, 456);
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
            this.tpgGroups.ResumeLayout(false);
            this.tpgRegion.ResumeLayout(false);
            this.gbRegionMode.ResumeLayout(false);
            this.gbRegionMode.PerformLayout();
            this.tpgRunParams.ResumeLayout(false);
            this.tpgRunParams.PerformLayout();
            this.gbGroupRunParams.ResumeLayout(false);
            this.gbGroupRunParams.PerformLayout();
            this.gbOverallRunParams.ResumeLayout(false);
            this.gbOverallRunParams.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.gbGraphicsDiagnostics.ResumeLayout(false);
            this.gbGraphicsDiagnostics.PerformLayout();
            this.gbGraphicsResults.ResumeLayout(false);
            this.gbGraphicsResults.PerformLayout();
            this.gbGraphicsInputs.ResumeLayout(false);
            this.gbGraphicsInputs.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.gbSelectedColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSelectedColorDisplay)).EndInit();
            this.gbColorFromRegion.ResumeLayout(false);
            this.gbColorFromRegion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
