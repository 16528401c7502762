/*
 * Provides a Windows Forms editor for a CogOCRMaxSegmenter, in which each designer-built control
 * is bound to a segmenter property path through mPropertyProvider. The constructor builds the
 * controls, attaches a polarity display table, creates one gate on SpaceParams.SpaceInsertMode,
 * replaces the placeholder texts with localized labels and tooltips, and only then applies
 * SubjectInUse. Assigning Subject leads to InitializeFromSubject, which hands the segmenter to
 * every gate in _gates. Subject value changes that match a flag mask, and the gate's Changed
 * event, both run RefreshEnablement, which forces dependent controls disabled according to the
 * current modes and Use flags. The advanced button shows or hides every top-level control tagged
 * "advanced", and Dispose releases the gates before the designer components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Cognex.VisionPro;
using Cognex.VisionPro.OCRMax;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.OCRMax.Implementation.Internal 
{
    /// <summary>
    /// Keeping the control out of the Visual Studio toolbox means it is only created in code,
    /// through one of the two constructors below.
    /// </summary>
    [ToolboxItem(false)]
    public class CogOCRMaxSegmenterParamsEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Bound to the "AngleHalfRange" path with an increment of 0.1 and a range of plus or minus
        /// 1000000; btnAngleHalfRange names it as its NumericControl, and it stays hidden until the
        /// advanced toggle shows it.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudAngleHalfRange;
        private System.Windows.Forms.Label lblSpaceScoreMode;
        private System.Windows.Forms.Label lblCharacterFragmentMaxDistanceToMainLine;
        private System.Windows.Forms.CheckBox chkIgnoreBorderFragments;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterFragmentMaxDistanceToMainLine;
        private System.Windows.Forms.Label lblAnalysisMode;
        /// <summary>
        /// The subject value behind this combo decides, in RefreshCharacterFragmentModeEnablement,
        /// whether the MinXOverlap, MinIntercharacterGap and MaxIntracharacterGap controls are
        /// usable.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCharacterFragmentMergeMode;
        /// <summary>
        /// When the subject's AnalysisMode is CharacterOnly, RefreshEnablement force-disables the
        /// three pitch controls, cboPitchMetric, cboPitchType and nudMinPitch.
        /// </summary>
        private System.Windows.Forms.ComboBox cboAnalysisMode;
        private System.Windows.Forms.Label lblCharacterFragmentMergeMode;
        private System.Windows.Forms.Label lblWidthType;
        /// <summary>
        /// Its ImageIndex doubles as the toggle state, where 0 means the advanced controls are
        /// hidden and 1 means they are shown.
        /// </summary>
        private System.Windows.Forms.Button btnAdvanced;
        private System.Windows.Forms.Label lblSpaceInsertMode;
        private System.Windows.Forms.Label lblMinIntercharacterGap;
        private System.Windows.Forms.CheckBox chkUseStrokeWidthFilter;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudMinIntercharacterGap;
        private System.Windows.Forms.Label lblAngleHalfRange;
        private System.Windows.Forms.Label lblMaxIntracharacterGap;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleHalfRange;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudMaxIntracharacterGap;
        /// <summary>
        /// Always visible, unlike most controls here; its Tag carries the polarity-to-text table
        /// built in InitializeCboPolarity.
        /// </summary>
        private System.Windows.Forms.ComboBox cboPolarity;
        private System.Windows.Forms.CheckBox chkUseCharacterMinAspect;
        private System.Windows.Forms.Label lblPolarity;
        private System.Windows.Forms.Label lblCharacterMinAspect;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudSkewHalfRange;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterMinAspect;
        private System.Windows.Forms.Label lblSkewHalfRange;
        private System.Windows.Forms.Label lblMinPitch;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnSkewHalfRange;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudMinPitch;
        private System.Windows.Forms.ComboBox cboNormalizationMode;
        private System.Windows.Forms.ComboBox cboPitchType;
        private System.Windows.Forms.Label lblNormalizationMode;
        private System.Windows.Forms.Label lblPitchType;
        /// <summary>
        /// Limited to the range 0 to 1 in steps of 0.01, and the designer starts it at 1.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudForegroundThresholdFrac;
        private System.Windows.Forms.ComboBox cboPitchMetric;
        private System.Windows.Forms.Label lblForegroundThresholdFrac;
        private System.Windows.Forms.Label lblPitchMetric;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterFragmentMinNumPels;
        private System.Windows.Forms.ComboBox cboWidthType;
        private System.Windows.Forms.Label lblCharacterFragmentMinNumPels;
        private System.Windows.Forms.ComboBox cboSpaceScoreMode;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterFragmentContrastThreshold;
        private System.Windows.Forms.Label lblSpaceMaxWidth;
        private System.Windows.Forms.Label lblCharacterFragmentContrastThreshold;
        /// <summary>
        /// Bound to the nested path SpaceParams.SpaceMaxWidth with a minimum of 1, and
        /// force-disabled while the space insert mode is None.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudSpaceMaxWidth;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterFragmentMinXOverlap;
        private System.Windows.Forms.Label lblSpaceMinWidth;
        private System.Windows.Forms.Label lblCharacterFragmentMinXOverlap;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudSpaceMinWidth;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterMinNumPels;
        private System.Windows.Forms.Label lblCharacterMinNumPels;
        /// <summary>
        /// Bound to the same SpaceParams.SpaceInsertMode path that the constructor's gate watches,
        /// so a change here reaches RefreshSpaceParamsEnablement.
        /// </summary>
        private System.Windows.Forms.ComboBox cboSpaceInsertMode;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterMinWidth;
        private System.Windows.Forms.CheckBox chkUseCharacterMaxHeight;
        private System.Windows.Forms.Label lblCharacterMinWidth;
        private System.Windows.Forms.Label lblCharacterMaxHeight;
        /// <summary>
        /// Force-disabled whenever the subject's UseCharacterMaxWidth is false, which ties it to
        /// chkUseCharacterMaxWidth.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterMaxWidth;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterMaxHeight;
        private System.Windows.Forms.Label lblCharacterMaxWidth;
        private System.Windows.Forms.Label lblCharacterMinHeight;
        private System.Windows.Forms.CheckBox chkUseCharacterMaxWidth;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterMinHeight;
        /// <summary>
        /// Holds two images keyed "expand.png" at index 0 and "collapse.png" at index 1, and
        /// btnAdvanced switches between them.
        /// </summary>
        private System.Windows.Forms.ImageList mImageList;
		private System.Windows.Forms.Label lblCharacterFragmentMainLineMinYOverlapFrac;
		private Cognex.VisionPro.Implementation.CogNumericUpDown nudCharacterFragmentMainLineMinYOverlapFrac;
		private System.Windows.Forms.Label lblCellRectangleWidthType;
		private System.Windows.Forms.ComboBox cboCellRectangleWidthType;

        /// <summary>
        /// Create a new editor with the default size.
        /// </summary>
        public CogOCRMaxSegmenterParamsEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// Owns every gate made by CreateGate: InitializeFromSubject re-points each one at the
        /// current subject, and Dispose disposes them.
        /// </summary>
        private readonly List<ICogGate> _gates = new List<ICogGate>();

        /// <summary>
        /// Create a new editor specifying SubjectInUse and EnableDelegateQueuing.
        /// </summary>
        public CogOCRMaxSegmenterParamsEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must run after InitializeComponent, because it writes to cboPolarity, which only
            // exists once the designer code has run.
            InitializeCboPolarity();

            // One gate on the nested space insert mode path; it is built with whatever Subject
            // returns at this point, and InitializeFromSubject later replaces that subject.
            ICogGate spaceParamsGate = CreateGate("SpaceParams.SpaceInsertMode");
            // Each time the gate raises Changed, the enablement rules are re-evaluated, so the
            // space width controls follow the insert mode.
            spaceParamsGate.Changed += new CogChangedEventHandler(spaceParamsGate_Changed);

            // Replaces the "~" placeholder texts that the designer assigned, so it also has to
            // come after InitializeComponent.
            LocalizeStrings();

            // SubjectInUse is applied last, after every control exists; the base constructor
            // received false rather than the caller's value.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// The segmenter being edited.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogOCRMaxSegmenter Subject
        {
            get
            {
                // A plain cast, so a null subject comes back as null, while a stored object of any
                // other type would throw InvalidCastException.
                return (CogOCRMaxSegmenter)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }

        // Called when the subject has changed
        protected override void InitializeFromSubject()
        {
            // The base class runs its own subject setup first, and the gates are re-targeted
            // afterwards.
            base.InitializeFromSubject();

            foreach (ICogGate g in _gates)
            {
                // Without this, the gates would keep watching the subject they had when created
                // and would raise no events for the new segmenter.
                g.Subject = Subject;
            }
        }

        /// <summary>
        /// Re-checks which controls are usable after subject values change, but only for a subset
        /// of the change events.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // The refresh runs only when the event's state flags share a bit with this fixed mask,
            // and any other change leaves enablement as it was.
            if ((e.StateFlags & 0x44289000) > 0)
            {
                RefreshEnablement();
            }
        }

        /// <summary>
        /// Routes gate change notifications into the same RefreshEnablement path that subject value
        /// changes use.
        /// </summary>
        void spaceParamsGate_Changed(object sender, CogChangedEventArgs e)
        {
            RefreshEnablement();
        }

        /// <summary>
        /// Toggle the visibility of the advanced parameters.
        /// </summary>
        private void btnSegmenterTabAdvanced_Click(object sender, EventArgs e)
        {
            // Reading the current image index as state: when index 0 (expand) is showing, this
            // click reveals the controls and switches to index 1.
            bool show = btnAdvanced.ImageIndex == 0;
            if (show)
                btnAdvanced.ImageIndex = 1;
            else
                btnAdvanced.ImageIndex = 0;

            // Only direct children of this control are scanned, so a tagged control nested inside
            // a container would not be toggled.
            foreach (System.Windows.Forms.Control c in Controls)
            {
                // Controls whose Tag is missing or is not a string are skipped, which is what
                // keeps the basic parameters visible at all times.
                string tag = c.Tag as string;
                if (tag != null)
                {
                    // Worked example: on the first click ImageIndex is 0, so show is true and
                    // every control tagged "advanced" becomes visible. On the second click
                    // ImageIndex is 1, so they are hidden again.
                    if (tag == "advanced")
                        c.Visible = show;
                }
            }
        }

        /// <summary>
        /// Creates a gate for a property path, records it in _gates so its subject and its disposal
        /// are handled centrally, and returns it so the caller can hook Changed.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            this.AssertSafe();

            // With a single argument, path is a one-element array that holds the dotted path as
            // one string.
            ICogGate gate = new CogGate(this, Subject, path);
            _gates.Add(gate);
            return gate;
        }

        /// <summary>
        /// Applies every enablement rule from the subject's current values, and ends by calling the
        /// space and fragment-merge helpers, which run their own null checks.
        /// </summary>
        private void RefreshEnablement()
        {
            // With no subject there is nothing to read, so the controls keep whatever enablement
            // they had before.
            if (Subject == null || Subject == null)
                return;

            // The second argument is true exactly when the control should be forced disabled; here
            // the max width field is disabled when its Use flag is off.
            mPropertyProvider.SetForceDisabled(nudCharacterMaxWidth, !Subject.UseCharacterMaxWidth);
            mPropertyProvider.SetForceDisabled(nudCharacterMaxHeight, !Subject.UseCharacterMaxHeight);
            mPropertyProvider.SetForceDisabled(nudCharacterMinAspect, !Subject.UseCharacterMinAspect);

            // All three pitch controls share one condition: they are disabled in CharacterOnly
            // analysis mode and usable in every other mode.
            mPropertyProvider.SetForceDisabled(cboPitchMetric, Subject.AnalysisMode == CogOCRMaxSegmenterAnalysisModeConstants.CharacterOnly);
            mPropertyProvider.SetForceDisabled(cboPitchType, Subject.AnalysisMode == CogOCRMaxSegmenterAnalysisModeConstants.CharacterOnly);
            mPropertyProvider.SetForceDisabled(nudMinPitch, Subject.AnalysisMode == CogOCRMaxSegmenterAnalysisModeConstants.CharacterOnly);

            RefreshSpaceParamsEnablement();
            RefreshCharacterFragmentModeEnablement();
        }

        /// <summary>
        /// Disables both space width fields while the insert mode is None; cboSpaceScoreMode is not
        /// covered by this rule.
        /// </summary>
        private void RefreshSpaceParamsEnablement()
        {
			// Returning early when SpaceParams is null avoids dereferencing it below, and the
			// width controls then keep their previous state.
			if (Subject == null || Subject.SpaceParams == null)
				return;
            mPropertyProvider.SetForceDisabled(nudSpaceMaxWidth, Subject.SpaceParams.SpaceInsertMode ==
                CogOCRMaxSegmenterSpaceInsertModeConstants.None);
            mPropertyProvider.SetForceDisabled(nudSpaceMinWidth, Subject.SpaceParams.SpaceInsertMode ==
                CogOCRMaxSegmenterSpaceInsertModeConstants.None);
        }

        /// <summary>
        /// Maps the fragment merge mode onto its dependent controls. For example,
        /// MergeCircleToVerticalLine leaves only nudMinIntercharacterGap enabled, while
        /// MergeToSparseStrokes enables both gap fields and disables MinXOverlap.
        /// </summary>
        private void RefreshCharacterFragmentModeEnablement()
        {
            if (Subject == null)
                return;
            // The minimum X overlap is used only by ConsecutiveHorizontalOverlap and is disabled
            // for every other merge mode.
            mPropertyProvider.SetForceDisabled(nudCharacterFragmentMinXOverlap,
                !(Subject.CharacterFragmentMergeMode == CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.ConsecutiveHorizontalOverlap));

            // The minimum intercharacter gap stays enabled for two modes, MergeToSparseStrokes and
            // MergeCircleToVerticalLine, and is disabled for the rest.
            mPropertyProvider.SetForceDisabled(nudMinIntercharacterGap,
                (Subject.CharacterFragmentMergeMode != CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.MergeToSparseStrokes) &&
                (Subject.CharacterFragmentMergeMode != CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.MergeCircleToVerticalLine));

            // The maximum intracharacter gap applies to MergeToSparseStrokes alone.
            mPropertyProvider.SetForceDisabled(nudMaxIntracharacterGap,
                !(Subject.CharacterFragmentMergeMode == CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.MergeToSparseStrokes));
        }

        /// <summary>
        /// Builds a table that maps each polarity enum value to its display text and stores it on
        /// the combo's Tag rather than filling the combo's Items.
        /// </summary>
        private void InitializeCboPolarity()
        {
            System.Collections.Hashtable polarities = new System.Collections.Hashtable();

            // These display texts are fixed literals and do not pass through LocalizeString,
            // unlike the labels and tooltips.
            polarities[CogOCRMaxPolarityConstants.Unknown] = "Automatic (Unknown)";
            polarities[CogOCRMaxPolarityConstants.DarkOnLight] = "DarkOnLight";
            polarities[CogOCRMaxPolarityConstants.LightOnDark] = "LightOnDark";

            cboPolarity.Tag = polarities;
        }

        /// <summary>
        /// Looks a key up in the OCRMax controls resource set through CogLocalizer, and is shared
        /// by label and tooltip localization.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Controls.Resources.CogResourceKeys), key);
        }

        /// <summary>
        /// Sets every label and checkbox text from resource keys built as "Rk" plus the control
        /// name plus "Text", then sets tooltips from matching keys that end in "Tip".
        /// </summary>
        private void LocalizeStrings()
        {
            // Each assignment overwrites the "~"-prefixed placeholder that InitializeComponent
            // wrote, so a missing key shows up here rather than in the designer file.
            this.lblMinIntercharacterGap.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblMinIntercharacterGapText");
            this.lblMaxIntracharacterGap.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblMaxIntracharacterGapText");
            this.lblCharacterMinAspect.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterMinAspectText");
            this.lblMinPitch.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblMinPitchText");
            this.lblPitchType.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblPitchTypeText");
            this.lblPitchMetric.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblPitchMetricText");
            this.lblSpaceMaxWidth.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblSpaceMaxWidthText");
            this.lblSpaceMinWidth.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblSpaceMinWidthText");
            this.lblSpaceScoreMode.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblSpaceScoreModeText");
            this.lblCharacterMaxHeight.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterMaxHeightText");
            this.lblCharacterMinHeight.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterMinHeightText");
            this.lblCharacterMaxWidth.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterMaxWidthText");
            this.lblCharacterMinWidth.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterMinWidthText");
            this.lblCharacterMinNumPels.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterMinNumPelsText");
            this.lblCharacterFragmentMinXOverlap.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterFragmentMinXOverlapText");
            this.lblCharacterFragmentMaxDistanceToMainLine.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterFragmentMaxDistanceToMainLineText");
            this.lblCharacterFragmentMainLineMinYOverlapFrac.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterFragmentMainLineMinYOverlapFracText");
            this.lblCharacterFragmentContrastThreshold.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterFragmentContrastThresholdText");
            this.lblCharacterFragmentMinNumPels.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterFragmentMinNumPelsText");
            this.lblCharacterFragmentMergeMode.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCharacterFragmentMergeModeText");
            this.lblCellRectangleWidthType.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblCellRectangleWidthTypeText");
            this.chkIgnoreBorderFragments.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RkchkIgnoreBorderFragmentsText");
            this.lblForegroundThresholdFrac.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblForegroundThresholdFracText");
            this.lblNormalizationMode.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblNormalizationModeText");
            this.lblSkewHalfRange.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblSkewHalfRangeText");
            this.lblPolarity.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblPolarityText");
            this.lblAngleHalfRange.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblAngleHalfRangeText");
            this.chkUseStrokeWidthFilter.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RkchkUseStrokeWidthFilterText");
            this.lblSpaceInsertMode.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblSpaceInsertModeText");
            this.lblWidthType.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblWidthTypeText");
            this.lblAnalysisMode.Text = CogOCRMaxSegmenterParamsEditV2.LocalizeString("RklblAnalysisModeText");
            
            // The same wrap length is passed to CogHandy.WrapText for every tooltip below, so long
            // resource texts are broken up the same way.
            const int _WrapLength = 100;
            // Set tooltips
            this.mToolTips.SetToolTip(this.lblMinIntercharacterGap, CogHandy.WrapText(LocalizeString("RklblMinIntercharacterGapTip"), _WrapLength));
            // Labels and their input controls each get a tooltip, so hovering over either part of
            // a row shows help.
            this.mToolTips.SetToolTip(this.nudMinIntercharacterGap, CogHandy.WrapText(LocalizeString("RknudMinIntercharacterGapTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblMaxIntracharacterGap, CogHandy.WrapText(LocalizeString("RklblMaxIntracharacterGapTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudMaxIntracharacterGap, CogHandy.WrapText(LocalizeString("RknudMaxIntracharacterGapTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.chkUseCharacterMinAspect, CogHandy.WrapText(LocalizeString("RkchkUseCharacterMinAspectTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterMinAspect, CogHandy.WrapText(LocalizeString("RklblCharacterMinAspectTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterMinAspect, CogHandy.WrapText(LocalizeString("RknudCharacterMinAspectTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblMinPitch, CogHandy.WrapText(LocalizeString("RklblMinPitchTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudMinPitch, CogHandy.WrapText(LocalizeString("RknudMinPitchTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboPitchType, CogHandy.WrapText(LocalizeString("RkcboPitchTypeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblPitchType, CogHandy.WrapText(LocalizeString("RklblPitchTypeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboPitchMetric, CogHandy.WrapText(LocalizeString("RkcboPitchMetricTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblPitchMetric, CogHandy.WrapText(LocalizeString("RklblPitchMetricTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboWidthType, CogHandy.WrapText(LocalizeString("RkcboWidthTypeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboSpaceScoreMode, CogHandy.WrapText(LocalizeString("RkcboSpaceScoreModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblSpaceMaxWidth, CogHandy.WrapText(LocalizeString("RklblSpaceMaxWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudSpaceMaxWidth, CogHandy.WrapText(LocalizeString("RknudSpaceMaxWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblSpaceMinWidth, CogHandy.WrapText(LocalizeString("RklblSpaceMinWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudSpaceMinWidth, CogHandy.WrapText(LocalizeString("RknudSpaceMinWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblSpaceScoreMode, CogHandy.WrapText(LocalizeString("RklblSpaceScoreModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboSpaceInsertMode, CogHandy.WrapText(LocalizeString("RkcboSpaceInsertModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.chkUseCharacterMaxHeight, CogHandy.WrapText(LocalizeString("RkchkUseCharacterMaxHeightTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterMaxHeight, CogHandy.WrapText(LocalizeString("RklblCharacterMaxHeightTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterMaxHeight, CogHandy.WrapText(LocalizeString("RknudCharacterMaxHeightTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterMinHeight, CogHandy.WrapText(LocalizeString("RklblCharacterMinHeightTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterMinHeight, CogHandy.WrapText(LocalizeString("RknudCharacterMinHeightTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.chkUseCharacterMaxWidth, CogHandy.WrapText(LocalizeString("RkchkUseCharacterMaxWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterMaxWidth, CogHandy.WrapText(LocalizeString("RklblCharacterMaxWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterMaxWidth, CogHandy.WrapText(LocalizeString("RknudCharacterMaxWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterMinWidth, CogHandy.WrapText(LocalizeString("RklblCharacterMinWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterMinWidth, CogHandy.WrapText(LocalizeString("RknudCharacterMinWidthTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterMinNumPels, CogHandy.WrapText(LocalizeString("RklblCharacterMinNumPelsTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterMinNumPels, CogHandy.WrapText(LocalizeString("RknudCharacterMinNumPelsTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterFragmentMinXOverlap, CogHandy.WrapText(LocalizeString("RklblCharacterFragmentMinXOverlapTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterFragmentMinXOverlap, CogHandy.WrapText(LocalizeString("RknudCharacterFragmentMinXOverlapTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterFragmentContrastThreshold, CogHandy.WrapText(LocalizeString("RklblCharacterFragmentContrastThresholdTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterFragmentContrastThreshold, CogHandy.WrapText(LocalizeString("RknudCharacterFragmentContrastThresholdTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterFragmentMergeMode, CogHandy.WrapText(LocalizeString("RklblCharacterFragmentMergeModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboCharacterFragmentMergeMode, CogHandy.WrapText(LocalizeString("RkcboCharacterFragmentMergeModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCellRectangleWidthType, CogHandy.WrapText(LocalizeString("RklblCellRectangleWidthTypeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboCellRectangleWidthType, CogHandy.WrapText(LocalizeString("RkcboCellRectangleWidthTypeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterFragmentMinNumPels, CogHandy.WrapText(LocalizeString("RklblCharacterFragmentMinNumPelsTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterFragmentMinNumPels, CogHandy.WrapText(LocalizeString("RknudCharacterFragmentMinNumPelsTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.chkIgnoreBorderFragments, CogHandy.WrapText(LocalizeString("RkchkIgnoreBorderFragmentsTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblForegroundThresholdFrac, CogHandy.WrapText(LocalizeString("RklblForegroundThresholdFracTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudForegroundThresholdFrac, CogHandy.WrapText(LocalizeString("RknudForegroundThresholdFracTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblNormalizationMode, CogHandy.WrapText(LocalizeString("RklblNormalizationModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboNormalizationMode, CogHandy.WrapText(LocalizeString("RkcboNormalizationModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.btnSkewHalfRange, CogHandy.WrapText(LocalizeString("RkbtnSkewHalfRangeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblSkewHalfRange, CogHandy.WrapText(LocalizeString("RklblSkewHalfRangeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudSkewHalfRange, CogHandy.WrapText(LocalizeString("RknudSkewHalfRangeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblPolarity, CogHandy.WrapText(LocalizeString("RklblPolarityTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboPolarity, CogHandy.WrapText(LocalizeString("RkcboPolarityTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.btnAngleHalfRange, CogHandy.WrapText(LocalizeString("RkbtnAngleHalfRangeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblAngleHalfRange, CogHandy.WrapText(LocalizeString("RklblAngleHalfRangeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudAngleHalfRange, CogHandy.WrapText(LocalizeString("RknudAngleHalfRangeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.chkUseStrokeWidthFilter, CogHandy.WrapText(LocalizeString("RkchkUseStrokeWidthFilterTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblSpaceInsertMode, CogHandy.WrapText(LocalizeString("RklblSpaceInsertModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblWidthType, CogHandy.WrapText(LocalizeString("RklblWidthTypeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.cboAnalysisMode, CogHandy.WrapText(LocalizeString("RkcboAnalysisModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblAnalysisMode, CogHandy.WrapText(LocalizeString("RklblAnalysisModeTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterFragmentMaxDistanceToMainLine, CogHandy.WrapText(LocalizeString("RklblCharacterFragmentMaxDistanceToMainLineTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterFragmentMaxDistanceToMainLine, CogHandy.WrapText(LocalizeString("RknudCharacterFragmentMaxDistanceToMainLineTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.lblCharacterFragmentMainLineMinYOverlapFrac, CogHandy.WrapText(LocalizeString("RklblCharacterFragmentMainLineMinYOverlapFracTip"), _WrapLength));
            this.mToolTips.SetToolTip(this.nudCharacterFragmentMainLineMinYOverlapFrac, CogHandy.WrapText(LocalizeString("RknudCharacterFragmentMainLineMinYOverlapFracTip"), _WrapLength));
            // This key uses the name btnSegmenterTabAdvanced, after the click handler, rather than
            // the control name, and it replaces the designer's placeholder tooltip.
            this.mToolTips.SetToolTip(this.btnAdvanced, CogHandy.WrapText(LocalizeString("RkbtnSegmenterTabAdvancedTip"), _WrapLength));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only on an explicit Dispose, and base.Dispose runs in both
            // cases.
            if (disposing)
            {
                // Gates are released before the designer components, so that they no longer hold
                // or watch the subject.
                foreach (ICogGate g in _gates)
                {
                    g.Dispose();
                }
                // components is only null if InitializeComponent never ran, which the constructor
                // prevents under normal construction.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogOCRMaxSegmenterParamsEditV2));
			this.nudAngleHalfRange = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSpaceScoreMode = new System.Windows.Forms.Label();
			this.lblCharacterFragmentMaxDistanceToMainLine = new System.Windows.Forms.Label();
			this.chkIgnoreBorderFragments = new System.Windows.Forms.CheckBox();
			this.nudCharacterFragmentMaxDistanceToMainLine = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblAnalysisMode = new System.Windows.Forms.Label();
			this.cboCharacterFragmentMergeMode = new System.Windows.Forms.ComboBox();
			this.cboAnalysisMode = new System.Windows.Forms.ComboBox();
			this.lblCharacterFragmentMergeMode = new System.Windows.Forms.Label();
			this.lblWidthType = new System.Windows.Forms.Label();
			this.btnAdvanced = new System.Windows.Forms.Button();
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			this.lblSpaceInsertMode = new System.Windows.Forms.Label();
			this.lblMinIntercharacterGap = new System.Windows.Forms.Label();
			this.chkUseStrokeWidthFilter = new System.Windows.Forms.CheckBox();
			this.nudMinIntercharacterGap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblAngleHalfRange = new System.Windows.Forms.Label();
			this.lblMaxIntracharacterGap = new System.Windows.Forms.Label();
			this.btnAngleHalfRange = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.nudMaxIntracharacterGap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cboPolarity = new System.Windows.Forms.ComboBox();
			this.chkUseCharacterMinAspect = new System.Windows.Forms.CheckBox();
			this.lblPolarity = new System.Windows.Forms.Label();
			this.lblCharacterMinAspect = new System.Windows.Forms.Label();
			this.nudSkewHalfRange = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.nudCharacterMinAspect = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSkewHalfRange = new System.Windows.Forms.Label();
			this.lblMinPitch = new System.Windows.Forms.Label();
			this.btnSkewHalfRange = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.nudMinPitch = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cboNormalizationMode = new System.Windows.Forms.ComboBox();
			this.cboPitchType = new System.Windows.Forms.ComboBox();
			this.lblNormalizationMode = new System.Windows.Forms.Label();
			this.lblPitchType = new System.Windows.Forms.Label();
			this.nudForegroundThresholdFrac = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cboPitchMetric = new System.Windows.Forms.ComboBox();
			this.lblForegroundThresholdFrac = new System.Windows.Forms.Label();
			this.lblPitchMetric = new System.Windows.Forms.Label();
			this.nudCharacterFragmentMinNumPels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cboWidthType = new System.Windows.Forms.ComboBox();
			this.lblCharacterFragmentMinNumPels = new System.Windows.Forms.Label();
			this.cboSpaceScoreMode = new System.Windows.Forms.ComboBox();
			this.nudCharacterFragmentContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSpaceMaxWidth = new System.Windows.Forms.Label();
			this.lblCharacterFragmentContrastThreshold = new System.Windows.Forms.Label();
			this.nudSpaceMaxWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.nudCharacterFragmentMinXOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSpaceMinWidth = new System.Windows.Forms.Label();
			this.lblCharacterFragmentMinXOverlap = new System.Windows.Forms.Label();
			this.nudSpaceMinWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.nudCharacterMinNumPels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblCharacterMinNumPels = new System.Windows.Forms.Label();
			this.cboSpaceInsertMode = new System.Windows.Forms.ComboBox();
			this.nudCharacterMinWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkUseCharacterMaxHeight = new System.Windows.Forms.CheckBox();
			this.lblCharacterMinWidth = new System.Windows.Forms.Label();
			this.lblCharacterMaxHeight = new System.Windows.Forms.Label();
			this.nudCharacterMaxWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.nudCharacterMaxHeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblCharacterMaxWidth = new System.Windows.Forms.Label();
			this.lblCharacterMinHeight = new System.Windows.Forms.Label();
			this.chkUseCharacterMaxWidth = new System.Windows.Forms.CheckBox();
			this.nudCharacterMinHeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblCharacterFragmentMainLineMinYOverlapFrac = new System.Windows.Forms.Label();
			this.nudCharacterFragmentMainLineMinYOverlapFrac = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblCellRectangleWidthType = new System.Windows.Forms.Label();
			this.cboCellRectangleWidthType = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// nudAngleHalfRange
			// 
			this.mElectricProvider.SetElectric(this.nudAngleHalfRange, true);
			this.nudAngleHalfRange.Increment = 0.1D;
			this.nudAngleHalfRange.Location = new System.Drawing.Point(120, 178);
			this.nudAngleHalfRange.Maximum = 1000000D;
			this.nudAngleHalfRange.Minimum = -1000000D;
			this.nudAngleHalfRange.Name = "nudAngleHalfRange";
			this.mPropertyProvider.SetPath(this.nudAngleHalfRange, "AngleHalfRange");
			this.nudAngleHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudAngleHalfRange.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudAngleHalfRange, CogSubjectInUseModeConstants.UseParent);
			this.nudAngleHalfRange.TabIndex = 19;
			this.nudAngleHalfRange.Tag = "advanced";
			this.nudAngleHalfRange.Visible = false;
			// 
			// lblSpaceScoreMode
			// 
			this.lblSpaceScoreMode.Location = new System.Drawing.Point(3, 222);
			this.lblSpaceScoreMode.Name = "lblSpaceScoreMode";
			this.lblSpaceScoreMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSpaceScoreMode.Size = new System.Drawing.Size(108, 18);
			this.lblSpaceScoreMode.TabIndex = 106;
			this.lblSpaceScoreMode.Tag = "advanced";
			this.lblSpaceScoreMode.Text = "~SpaceScoreMode:";
			this.lblSpaceScoreMode.Visible = false;
			// 
			// lblCharacterFragmentMaxDistanceToMainLine
			// 
			this.lblCharacterFragmentMaxDistanceToMainLine.AutoSize = true;
			this.lblCharacterFragmentMaxDistanceToMainLine.Location = new System.Drawing.Point(172, 310);
			this.lblCharacterFragmentMaxDistanceToMainLine.Name = "lblCharacterFragmentMaxDistanceToMainLine";
			this.lblCharacterFragmentMaxDistanceToMainLine.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterFragmentMaxDistanceToMainLine.Size = new System.Drawing.Size(225, 13);
			this.lblCharacterFragmentMaxDistanceToMainLine.TabIndex = 132;
			this.lblCharacterFragmentMaxDistanceToMainLine.Tag = "advanced";
			this.lblCharacterFragmentMaxDistanceToMainLine.Text = "~CharacterFragmentMaxDistanceToMainLine:";
			this.lblCharacterFragmentMaxDistanceToMainLine.Visible = false;
			// 
			// chkIgnoreBorderFragments
			// 
			this.chkIgnoreBorderFragments.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkIgnoreBorderFragments, true);
			this.chkIgnoreBorderFragments.Location = new System.Drawing.Point(11, 264);
			this.chkIgnoreBorderFragments.Name = "chkIgnoreBorderFragments";
			this.mPropertyProvider.SetPath(this.chkIgnoreBorderFragments, "IgnoreBorderFragments");
			this.chkIgnoreBorderFragments.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkIgnoreBorderFragments.Size = new System.Drawing.Size(143, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnoreBorderFragments, CogSubjectInUseModeConstants.UseParent);
			this.chkIgnoreBorderFragments.TabIndex = 29;
			this.chkIgnoreBorderFragments.Tag = "advanced";
			this.chkIgnoreBorderFragments.Text = "~IgnoreBorderFragments";
			this.chkIgnoreBorderFragments.UseVisualStyleBackColor = true;
			this.chkIgnoreBorderFragments.Visible = false;
			// 
			// nudCharacterFragmentMaxDistanceToMainLine
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterFragmentMaxDistanceToMainLine, true);
			this.nudCharacterFragmentMaxDistanceToMainLine.Increment = 0.1D;
			this.nudCharacterFragmentMaxDistanceToMainLine.Location = new System.Drawing.Point(411, 310);
			this.nudCharacterFragmentMaxDistanceToMainLine.Maximum = 1D;
			this.nudCharacterFragmentMaxDistanceToMainLine.Minimum = 0D;
			this.nudCharacterFragmentMaxDistanceToMainLine.Name = "nudCharacterFragmentMaxDistanceToMainLine";
			this.mPropertyProvider.SetPath(this.nudCharacterFragmentMaxDistanceToMainLine, "CharacterFragmentMaxDistanceToMainLine");
			this.nudCharacterFragmentMaxDistanceToMainLine.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterFragmentMaxDistanceToMainLine.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterFragmentMaxDistanceToMainLine, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterFragmentMaxDistanceToMainLine.TabIndex = 32;
			this.nudCharacterFragmentMaxDistanceToMainLine.Tag = "advanced";
			this.nudCharacterFragmentMaxDistanceToMainLine.Value = 1D;
			this.nudCharacterFragmentMaxDistanceToMainLine.Visible = false;
			// 
			// lblAnalysisMode
			// 
			this.lblAnalysisMode.Location = new System.Drawing.Point(232, 112);
			this.lblAnalysisMode.Name = "lblAnalysisMode";
			this.lblAnalysisMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblAnalysisMode.Size = new System.Drawing.Size(83, 20);
			this.lblAnalysisMode.TabIndex = 114;
			this.lblAnalysisMode.Tag = "advanced";
			this.lblAnalysisMode.Text = "~AnalysisMode:";
			this.lblAnalysisMode.Visible = false;
			// 
			// cboCharacterFragmentMergeMode
			// 
			this.cboCharacterFragmentMergeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboCharacterFragmentMergeMode, true);
			this.cboCharacterFragmentMergeMode.FormattingEnabled = true;
			this.cboCharacterFragmentMergeMode.Location = new System.Drawing.Point(11, 300);
			this.cboCharacterFragmentMergeMode.Name = "cboCharacterFragmentMergeMode";
			this.mPropertyProvider.SetPath(this.cboCharacterFragmentMergeMode, "CharacterFragmentMergeMode");
			this.cboCharacterFragmentMergeMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboCharacterFragmentMergeMode.Size = new System.Drawing.Size(155, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboCharacterFragmentMergeMode, CogSubjectInUseModeConstants.UseParent);
			this.cboCharacterFragmentMergeMode.TabIndex = 33;
			this.cboCharacterFragmentMergeMode.Tag = "advanced";
			this.cboCharacterFragmentMergeMode.Visible = false;
			// 
			// cboAnalysisMode
			// 
			this.cboAnalysisMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboAnalysisMode, true);
			this.cboAnalysisMode.FormattingEnabled = true;
			this.cboAnalysisMode.Location = new System.Drawing.Point(374, 112);
			this.cboAnalysisMode.Name = "cboAnalysisMode";
			this.mPropertyProvider.SetPath(this.cboAnalysisMode, "AnalysisMode");
			this.cboAnalysisMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboAnalysisMode.Size = new System.Drawing.Size(106, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboAnalysisMode, CogSubjectInUseModeConstants.UseParent);
			this.cboAnalysisMode.TabIndex = 14;
			this.cboAnalysisMode.Tag = "advanced";
			this.cboAnalysisMode.Visible = false;
			// 
			// lblCharacterFragmentMergeMode
			// 
			this.lblCharacterFragmentMergeMode.AutoSize = true;
			this.lblCharacterFragmentMergeMode.Location = new System.Drawing.Point(3, 284);
			this.lblCharacterFragmentMergeMode.Name = "lblCharacterFragmentMergeMode";
			this.lblCharacterFragmentMergeMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterFragmentMergeMode.Size = new System.Drawing.Size(140, 13);
			this.lblCharacterFragmentMergeMode.TabIndex = 129;
			this.lblCharacterFragmentMergeMode.Tag = "advanced";
			this.lblCharacterFragmentMergeMode.Text = "~CharFragmentMergeMode:";
			this.lblCharacterFragmentMergeMode.Visible = false;
			// 
			// lblWidthType
			// 
			this.lblWidthType.Location = new System.Drawing.Point(232, 178);
			this.lblWidthType.Name = "lblWidthType";
			this.lblWidthType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblWidthType.Size = new System.Drawing.Size(72, 20);
			this.lblWidthType.TabIndex = 112;
			this.lblWidthType.Tag = "advanced";
			this.lblWidthType.Text = "~WidthType:";
			this.lblWidthType.Visible = false;
			// 
			// btnAdvanced
			// 
			this.btnAdvanced.ImageIndex = 0;
			this.btnAdvanced.ImageList = this.mImageList;
			this.btnAdvanced.Location = new System.Drawing.Point(453, 4);
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnAdvanced.Size = new System.Drawing.Size(21, 21);
			this.btnAdvanced.TabIndex = 128;
			this.mToolTips.SetToolTip(this.btnAdvanced, "~Toggle advanced parameters");
			this.btnAdvanced.UseVisualStyleBackColor = true;
			this.btnAdvanced.Click += new System.EventHandler(this.btnSegmenterTabAdvanced_Click);
			// 
			// mImageList
			// 
			this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
			this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "expand.png");
			this.mImageList.Images.SetKeyName(1, "collapse.png");
			// 
			// lblSpaceInsertMode
			// 
			this.lblSpaceInsertMode.Location = new System.Drawing.Point(232, 24);
			this.lblSpaceInsertMode.Name = "lblSpaceInsertMode";
			this.lblSpaceInsertMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSpaceInsertMode.Size = new System.Drawing.Size(108, 18);
			this.lblSpaceInsertMode.TabIndex = 104;
			this.lblSpaceInsertMode.Text = "~SpaceInsertMode:";
			// 
			// lblMinIntercharacterGap
			// 
			this.lblMinIntercharacterGap.AutoSize = true;
			this.lblMinIntercharacterGap.Location = new System.Drawing.Point(3, 134);
			this.lblMinIntercharacterGap.Name = "lblMinIntercharacterGap";
			this.lblMinIntercharacterGap.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMinIntercharacterGap.Size = new System.Drawing.Size(120, 13);
			this.lblMinIntercharacterGap.TabIndex = 127;
			this.lblMinIntercharacterGap.Tag = "advanced";
			this.lblMinIntercharacterGap.Text = "~MinIntercharacterGap:";
			this.lblMinIntercharacterGap.Visible = false;
			// 
			// chkUseStrokeWidthFilter
			// 
			this.chkUseStrokeWidthFilter.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkUseStrokeWidthFilter, true);
			this.chkUseStrokeWidthFilter.Location = new System.Drawing.Point(11, 244);
			this.chkUseStrokeWidthFilter.Name = "chkUseStrokeWidthFilter";
			this.mPropertyProvider.SetPath(this.chkUseStrokeWidthFilter, "UseStrokeWidthFilter");
			this.chkUseStrokeWidthFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkUseStrokeWidthFilter.Size = new System.Drawing.Size(133, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseStrokeWidthFilter, CogSubjectInUseModeConstants.UseParent);
			this.chkUseStrokeWidthFilter.TabIndex = 27;
			this.chkUseStrokeWidthFilter.Tag = "advanced";
			this.chkUseStrokeWidthFilter.Text = "~UseStrokeWidthFilter";
			this.chkUseStrokeWidthFilter.UseVisualStyleBackColor = true;
			this.chkUseStrokeWidthFilter.Visible = false;
			// 
			// nudMinIntercharacterGap
			// 
			this.mElectricProvider.SetElectric(this.nudMinIntercharacterGap, true);
			this.nudMinIntercharacterGap.Location = new System.Drawing.Point(151, 134);
			this.nudMinIntercharacterGap.Minimum = 0D;
			this.nudMinIntercharacterGap.Name = "nudMinIntercharacterGap";
			this.mPropertyProvider.SetPath(this.nudMinIntercharacterGap, "MinIntercharacterGap");
			this.nudMinIntercharacterGap.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudMinIntercharacterGap.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudMinIntercharacterGap, CogSubjectInUseModeConstants.UseParent);
			this.nudMinIntercharacterGap.TabIndex = 15;
			this.nudMinIntercharacterGap.Tag = "advanced";
			this.nudMinIntercharacterGap.Value = 1D;
			this.nudMinIntercharacterGap.Visible = false;
			// 
			// lblAngleHalfRange
			// 
			this.lblAngleHalfRange.AutoSize = true;
			this.lblAngleHalfRange.Location = new System.Drawing.Point(3, 178);
			this.lblAngleHalfRange.Name = "lblAngleHalfRange";
			this.lblAngleHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblAngleHalfRange.Size = new System.Drawing.Size(95, 13);
			this.lblAngleHalfRange.TabIndex = 73;
			this.lblAngleHalfRange.Tag = "advanced";
			this.lblAngleHalfRange.Text = "~AngleHalfRange:";
			this.lblAngleHalfRange.Visible = false;
			// 
			// lblMaxIntracharacterGap
			// 
			this.lblMaxIntracharacterGap.AutoSize = true;
			this.lblMaxIntracharacterGap.Location = new System.Drawing.Point(3, 156);
			this.lblMaxIntracharacterGap.Name = "lblMaxIntracharacterGap";
			this.lblMaxIntracharacterGap.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMaxIntracharacterGap.Size = new System.Drawing.Size(123, 13);
			this.lblMaxIntracharacterGap.TabIndex = 125;
			this.lblMaxIntracharacterGap.Tag = "advanced";
			this.lblMaxIntracharacterGap.Text = "~MaxIntracharacterGap:";
			this.lblMaxIntracharacterGap.Visible = false;
			// 
			// btnAngleHalfRange
			// 
			this.btnAngleHalfRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleHalfRange.Location = new System.Drawing.Point(191, 178);
			this.btnAngleHalfRange.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleHalfRange.Name = "btnAngleHalfRange";
			this.btnAngleHalfRange.NumericControl = this.nudAngleHalfRange;
			this.btnAngleHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnAngleHalfRange.Size = new System.Drawing.Size(28, 20);
			this.btnAngleHalfRange.TabIndex = 20;
			this.btnAngleHalfRange.Tag = "advanced";
			this.btnAngleHalfRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleHalfRange.UseCompatibleTextRendering = true;
			this.btnAngleHalfRange.UseVisualStyleBackColor = false;
			this.btnAngleHalfRange.Visible = false;
			// 
			// nudMaxIntracharacterGap
			// 
			this.mElectricProvider.SetElectric(this.nudMaxIntracharacterGap, true);
			this.nudMaxIntracharacterGap.Location = new System.Drawing.Point(151, 156);
			this.nudMaxIntracharacterGap.Minimum = 0D;
			this.nudMaxIntracharacterGap.Name = "nudMaxIntracharacterGap";
			this.mPropertyProvider.SetPath(this.nudMaxIntracharacterGap, "MaxIntracharacterGap");
			this.nudMaxIntracharacterGap.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudMaxIntracharacterGap.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudMaxIntracharacterGap, CogSubjectInUseModeConstants.UseParent);
			this.nudMaxIntracharacterGap.TabIndex = 17;
			this.nudMaxIntracharacterGap.Tag = "advanced";
			this.nudMaxIntracharacterGap.Value = 1D;
			this.nudMaxIntracharacterGap.Visible = false;
			// 
			// cboPolarity
			// 
			this.cboPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboPolarity, true);
			this.cboPolarity.FormattingEnabled = true;
			this.cboPolarity.Location = new System.Drawing.Point(320, 2);
			this.cboPolarity.Name = "cboPolarity";
			this.mPropertyProvider.SetPath(this.cboPolarity, "Polarity");
			this.cboPolarity.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboPolarity.Size = new System.Drawing.Size(129, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboPolarity, CogSubjectInUseModeConstants.UseParent);
			this.cboPolarity.TabIndex = 1;
			// 
			// chkUseCharacterMinAspect
			// 
			this.chkUseCharacterMinAspect.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkUseCharacterMinAspect, true);
			this.chkUseCharacterMinAspect.Location = new System.Drawing.Point(11, 90);
			this.chkUseCharacterMinAspect.Name = "chkUseCharacterMinAspect";
			this.mPropertyProvider.SetPath(this.chkUseCharacterMinAspect, "UseCharacterMinAspect");
			this.chkUseCharacterMinAspect.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkUseCharacterMinAspect.Size = new System.Drawing.Size(15, 14);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseCharacterMinAspect, CogSubjectInUseModeConstants.UseParent);
			this.chkUseCharacterMinAspect.TabIndex = 10;
			this.chkUseCharacterMinAspect.Tag = "advanced";
			this.chkUseCharacterMinAspect.UseVisualStyleBackColor = true;
			this.chkUseCharacterMinAspect.Visible = false;
			// 
			// lblPolarity
			// 
			this.lblPolarity.Location = new System.Drawing.Point(232, 2);
			this.lblPolarity.Name = "lblPolarity";
			this.lblPolarity.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblPolarity.Size = new System.Drawing.Size(51, 18);
			this.lblPolarity.TabIndex = 76;
			this.lblPolarity.Text = "~Polarity:";
			// 
			// lblCharacterMinAspect
			// 
			this.lblCharacterMinAspect.AutoSize = true;
			this.lblCharacterMinAspect.Location = new System.Drawing.Point(27, 90);
			this.lblCharacterMinAspect.Name = "lblCharacterMinAspect";
			this.lblCharacterMinAspect.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterMinAspect.Size = new System.Drawing.Size(113, 13);
			this.lblCharacterMinAspect.TabIndex = 122;
			this.lblCharacterMinAspect.Tag = "advanced";
			this.lblCharacterMinAspect.Text = "~CharacterMinAspect:";
			this.lblCharacterMinAspect.Visible = false;
			// 
			// nudSkewHalfRange
			// 
			this.mElectricProvider.SetElectric(this.nudSkewHalfRange, true);
			this.nudSkewHalfRange.Increment = 0.1D;
			this.nudSkewHalfRange.Location = new System.Drawing.Point(120, 200);
			this.nudSkewHalfRange.Maximum = 1000000D;
			this.nudSkewHalfRange.Minimum = -1000000D;
			this.nudSkewHalfRange.Name = "nudSkewHalfRange";
			this.mPropertyProvider.SetPath(this.nudSkewHalfRange, "SkewHalfRange");
			this.nudSkewHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudSkewHalfRange.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudSkewHalfRange, CogSubjectInUseModeConstants.UseParent);
			this.nudSkewHalfRange.TabIndex = 22;
			this.nudSkewHalfRange.Tag = "advanced";
			this.nudSkewHalfRange.Visible = false;
			// 
			// nudCharacterMinAspect
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterMinAspect, true);
			this.nudCharacterMinAspect.Increment = 0.1D;
			this.nudCharacterMinAspect.Location = new System.Drawing.Point(151, 90);
			this.nudCharacterMinAspect.Minimum = 0D;
			this.nudCharacterMinAspect.Name = "nudCharacterMinAspect";
			this.mPropertyProvider.SetPath(this.nudCharacterMinAspect, "CharacterMinAspect");
			this.nudCharacterMinAspect.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterMinAspect.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterMinAspect, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterMinAspect.TabIndex = 11;
			this.nudCharacterMinAspect.Tag = "advanced";
			this.nudCharacterMinAspect.Value = 1D;
			this.nudCharacterMinAspect.Visible = false;
			// 
			// lblSkewHalfRange
			// 
			this.lblSkewHalfRange.AutoSize = true;
			this.lblSkewHalfRange.Location = new System.Drawing.Point(3, 200);
			this.lblSkewHalfRange.Name = "lblSkewHalfRange";
			this.lblSkewHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSkewHalfRange.Size = new System.Drawing.Size(95, 13);
			this.lblSkewHalfRange.TabIndex = 78;
			this.lblSkewHalfRange.Tag = "advanced";
			this.lblSkewHalfRange.Text = "~SkewHalfRange:";
			this.lblSkewHalfRange.Visible = false;
			// 
			// lblMinPitch
			// 
			this.lblMinPitch.AutoSize = true;
			this.lblMinPitch.Location = new System.Drawing.Point(232, 200);
			this.lblMinPitch.Name = "lblMinPitch";
			this.lblMinPitch.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMinPitch.Size = new System.Drawing.Size(58, 13);
			this.lblMinPitch.TabIndex = 120;
			this.lblMinPitch.Tag = "advanced";
			this.lblMinPitch.Text = "~MinPitch:";
			this.lblMinPitch.Visible = false;
			// 
			// btnSkewHalfRange
			// 
			this.btnSkewHalfRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSkewHalfRange.Location = new System.Drawing.Point(191, 200);
			this.btnSkewHalfRange.Margin = new System.Windows.Forms.Padding(2);
			this.btnSkewHalfRange.Name = "btnSkewHalfRange";
			this.btnSkewHalfRange.NumericControl = this.nudSkewHalfRange;
			this.btnSkewHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnSkewHalfRange.Size = new System.Drawing.Size(28, 20);
			this.btnSkewHalfRange.TabIndex = 23;
			this.btnSkewHalfRange.Tag = "advanced";
			this.btnSkewHalfRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSkewHalfRange.UseCompatibleTextRendering = true;
			this.btnSkewHalfRange.UseVisualStyleBackColor = false;
			this.btnSkewHalfRange.Visible = false;
			// 
			// nudMinPitch
			// 
			this.mElectricProvider.SetElectric(this.nudMinPitch, true);
			this.nudMinPitch.Location = new System.Drawing.Point(411, 200);
			this.nudMinPitch.Minimum = 0D;
			this.nudMinPitch.Name = "nudMinPitch";
			this.mPropertyProvider.SetPath(this.nudMinPitch, "MinPitch");
			this.nudMinPitch.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudMinPitch.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudMinPitch, CogSubjectInUseModeConstants.UseParent);
			this.nudMinPitch.TabIndex = 24;
			this.nudMinPitch.Tag = "advanced";
			this.nudMinPitch.Value = 1D;
			this.nudMinPitch.Visible = false;
			// 
			// cboNormalizationMode
			// 
			this.cboNormalizationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboNormalizationMode, true);
			this.cboNormalizationMode.FormattingEnabled = true;
			this.cboNormalizationMode.Location = new System.Drawing.Point(374, 90);
			this.cboNormalizationMode.Name = "cboNormalizationMode";
			this.mPropertyProvider.SetPath(this.cboNormalizationMode, "NormalizationMode");
			this.cboNormalizationMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboNormalizationMode.Size = new System.Drawing.Size(106, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboNormalizationMode, CogSubjectInUseModeConstants.UseParent);
			this.cboNormalizationMode.TabIndex = 12;
			this.cboNormalizationMode.Tag = "advanced";
			this.cboNormalizationMode.Visible = false;
			// 
			// cboPitchType
			// 
			this.cboPitchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboPitchType, true);
			this.cboPitchType.FormattingEnabled = true;
			this.cboPitchType.Location = new System.Drawing.Point(374, 156);
			this.cboPitchType.Name = "cboPitchType";
			this.mPropertyProvider.SetPath(this.cboPitchType, "PitchType");
			this.cboPitchType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboPitchType.Size = new System.Drawing.Size(106, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboPitchType, CogSubjectInUseModeConstants.UseParent);
			this.cboPitchType.TabIndex = 18;
			this.cboPitchType.Tag = "advanced";
			this.cboPitchType.Visible = false;
			// 
			// lblNormalizationMode
			// 
			this.lblNormalizationMode.Location = new System.Drawing.Point(232, 90);
			this.lblNormalizationMode.Name = "lblNormalizationMode";
			this.lblNormalizationMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblNormalizationMode.Size = new System.Drawing.Size(110, 20);
			this.lblNormalizationMode.TabIndex = 81;
			this.lblNormalizationMode.Tag = "advanced";
			this.lblNormalizationMode.Text = "~NormalizationMode:";
			this.lblNormalizationMode.Visible = false;
			// 
			// lblPitchType
			// 
			this.lblPitchType.Location = new System.Drawing.Point(232, 156);
			this.lblPitchType.Name = "lblPitchType";
			this.lblPitchType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblPitchType.Size = new System.Drawing.Size(83, 20);
			this.lblPitchType.TabIndex = 118;
			this.lblPitchType.Tag = "advanced";
			this.lblPitchType.Text = "~PitchType:";
			this.lblPitchType.Visible = false;
			// 
			// nudForegroundThresholdFrac
			// 
			this.mElectricProvider.SetElectric(this.nudForegroundThresholdFrac, true);
			this.nudForegroundThresholdFrac.Increment = 0.01D;
			this.nudForegroundThresholdFrac.Location = new System.Drawing.Point(411, 222);
			this.nudForegroundThresholdFrac.Maximum = 1D;
			this.nudForegroundThresholdFrac.Minimum = 0D;
			this.nudForegroundThresholdFrac.Name = "nudForegroundThresholdFrac";
			this.mPropertyProvider.SetPath(this.nudForegroundThresholdFrac, "ForegroundThresholdFrac");
			this.nudForegroundThresholdFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudForegroundThresholdFrac.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudForegroundThresholdFrac, CogSubjectInUseModeConstants.UseParent);
			this.nudForegroundThresholdFrac.TabIndex = 26;
			this.nudForegroundThresholdFrac.Tag = "advanced";
			this.nudForegroundThresholdFrac.Value = 1D;
			this.nudForegroundThresholdFrac.Visible = false;
			// 
			// cboPitchMetric
			// 
			this.cboPitchMetric.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboPitchMetric, true);
			this.cboPitchMetric.FormattingEnabled = true;
			this.cboPitchMetric.Location = new System.Drawing.Point(374, 134);
			this.cboPitchMetric.Name = "cboPitchMetric";
			this.mPropertyProvider.SetPath(this.cboPitchMetric, "PitchMetric");
			this.cboPitchMetric.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboPitchMetric.Size = new System.Drawing.Size(106, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboPitchMetric, CogSubjectInUseModeConstants.UseParent);
			this.cboPitchMetric.TabIndex = 16;
			this.cboPitchMetric.Tag = "advanced";
			this.cboPitchMetric.Visible = false;
			// 
			// lblForegroundThresholdFrac
			// 
			this.lblForegroundThresholdFrac.AutoSize = true;
			this.lblForegroundThresholdFrac.Location = new System.Drawing.Point(232, 222);
			this.lblForegroundThresholdFrac.Name = "lblForegroundThresholdFrac";
			this.lblForegroundThresholdFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblForegroundThresholdFrac.Size = new System.Drawing.Size(139, 13);
			this.lblForegroundThresholdFrac.TabIndex = 83;
			this.lblForegroundThresholdFrac.Tag = "advanced";
			this.lblForegroundThresholdFrac.Text = "~ForegroundThresholdFrac:";
			this.lblForegroundThresholdFrac.Visible = false;
			// 
			// lblPitchMetric
			// 
			this.lblPitchMetric.Location = new System.Drawing.Point(232, 134);
			this.lblPitchMetric.Name = "lblPitchMetric";
			this.lblPitchMetric.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblPitchMetric.Size = new System.Drawing.Size(83, 20);
			this.lblPitchMetric.TabIndex = 116;
			this.lblPitchMetric.Tag = "advanced";
			this.lblPitchMetric.Text = "~PitchMetric:";
			this.lblPitchMetric.Visible = false;
			// 
			// nudCharacterFragmentMinNumPels
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterFragmentMinNumPels, true);
			this.nudCharacterFragmentMinNumPels.Location = new System.Drawing.Point(411, 244);
			this.nudCharacterFragmentMinNumPels.Minimum = 1D;
			this.nudCharacterFragmentMinNumPels.Name = "nudCharacterFragmentMinNumPels";
			this.mPropertyProvider.SetPath(this.nudCharacterFragmentMinNumPels, "CharacterFragmentMinNumPels");
			this.nudCharacterFragmentMinNumPels.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterFragmentMinNumPels.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterFragmentMinNumPels, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterFragmentMinNumPels.TabIndex = 28;
			this.nudCharacterFragmentMinNumPels.Tag = "advanced";
			this.nudCharacterFragmentMinNumPels.Value = 1D;
			this.nudCharacterFragmentMinNumPels.Visible = false;
			// 
			// cboWidthType
			// 
			this.cboWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboWidthType, true);
			this.cboWidthType.FormattingEnabled = true;
			this.cboWidthType.Location = new System.Drawing.Point(374, 178);
			this.cboWidthType.Name = "cboWidthType";
			this.mPropertyProvider.SetPath(this.cboWidthType, "WidthType");
			this.cboWidthType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboWidthType.Size = new System.Drawing.Size(106, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboWidthType, CogSubjectInUseModeConstants.UseParent);
			this.cboWidthType.TabIndex = 21;
			this.cboWidthType.Tag = "advanced";
			this.cboWidthType.Visible = false;
			// 
			// lblCharacterFragmentMinNumPels
			// 
			this.lblCharacterFragmentMinNumPels.AutoSize = true;
			this.lblCharacterFragmentMinNumPels.Location = new System.Drawing.Point(232, 244);
			this.lblCharacterFragmentMinNumPels.Name = "lblCharacterFragmentMinNumPels";
			this.lblCharacterFragmentMinNumPels.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterFragmentMinNumPels.Size = new System.Drawing.Size(166, 13);
			this.lblCharacterFragmentMinNumPels.TabIndex = 86;
			this.lblCharacterFragmentMinNumPels.Tag = "advanced";
			this.lblCharacterFragmentMinNumPels.Text = "~CharacterFragmentMinNumPels:";
			this.lblCharacterFragmentMinNumPels.Visible = false;
			// 
			// cboSpaceScoreMode
			// 
			this.cboSpaceScoreMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSpaceScoreMode, true);
			this.cboSpaceScoreMode.FormattingEnabled = true;
			this.cboSpaceScoreMode.Location = new System.Drawing.Point(132, 222);
			this.cboSpaceScoreMode.Name = "cboSpaceScoreMode";
			this.mPropertyProvider.SetPath(this.cboSpaceScoreMode, "SpaceParams.SpaceScoreMode");
			this.cboSpaceScoreMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboSpaceScoreMode.Size = new System.Drawing.Size(87, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboSpaceScoreMode, CogSubjectInUseModeConstants.UseParent);
			this.cboSpaceScoreMode.TabIndex = 25;
			this.cboSpaceScoreMode.Tag = "advanced";
			this.cboSpaceScoreMode.Visible = false;
			// 
			// nudCharacterFragmentContrastThreshold
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterFragmentContrastThreshold, true);
			this.nudCharacterFragmentContrastThreshold.Location = new System.Drawing.Point(411, 288);
			this.nudCharacterFragmentContrastThreshold.Minimum = 0D;
			this.nudCharacterFragmentContrastThreshold.Name = "nudCharacterFragmentContrastThreshold";
			this.mPropertyProvider.SetPath(this.nudCharacterFragmentContrastThreshold, "CharacterFragmentContrastThreshold");
			this.nudCharacterFragmentContrastThreshold.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterFragmentContrastThreshold.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterFragmentContrastThreshold, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterFragmentContrastThreshold.TabIndex = 31;
			this.nudCharacterFragmentContrastThreshold.Tag = "advanced";
			this.nudCharacterFragmentContrastThreshold.Value = 1D;
			this.nudCharacterFragmentContrastThreshold.Visible = false;
			// 
			// lblSpaceMaxWidth
			// 
			this.lblSpaceMaxWidth.AutoSize = true;
			this.lblSpaceMaxWidth.Location = new System.Drawing.Point(232, 68);
			this.lblSpaceMaxWidth.Name = "lblSpaceMaxWidth";
			this.lblSpaceMaxWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSpaceMaxWidth.Size = new System.Drawing.Size(96, 13);
			this.lblSpaceMaxWidth.TabIndex = 110;
			this.lblSpaceMaxWidth.Text = "~SpaceMaxWidth:";
			// 
			// lblCharacterFragmentContrastThreshold
			// 
			this.lblCharacterFragmentContrastThreshold.AutoSize = true;
			this.lblCharacterFragmentContrastThreshold.Location = new System.Drawing.Point(172, 288);
			this.lblCharacterFragmentContrastThreshold.Name = "lblCharacterFragmentContrastThreshold";
			this.lblCharacterFragmentContrastThreshold.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterFragmentContrastThreshold.Size = new System.Drawing.Size(193, 13);
			this.lblCharacterFragmentContrastThreshold.TabIndex = 88;
			this.lblCharacterFragmentContrastThreshold.Tag = "advanced";
			this.lblCharacterFragmentContrastThreshold.Text = "~CharacterFragmentContrastThreshold:";
			this.lblCharacterFragmentContrastThreshold.Visible = false;
			// 
			// nudSpaceMaxWidth
			// 
			this.mElectricProvider.SetElectric(this.nudSpaceMaxWidth, true);
			this.nudSpaceMaxWidth.Location = new System.Drawing.Point(374, 68);
			this.nudSpaceMaxWidth.Minimum = 1D;
			this.nudSpaceMaxWidth.Name = "nudSpaceMaxWidth";
			this.mPropertyProvider.SetPath(this.nudSpaceMaxWidth, "SpaceParams.SpaceMaxWidth");
			this.nudSpaceMaxWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudSpaceMaxWidth.Size = new System.Drawing.Size(75, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudSpaceMaxWidth, CogSubjectInUseModeConstants.UseParent);
			this.nudSpaceMaxWidth.TabIndex = 9;
			this.nudSpaceMaxWidth.Value = 1D;
			// 
			// nudCharacterFragmentMinXOverlap
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterFragmentMinXOverlap, true);
			this.nudCharacterFragmentMinXOverlap.Increment = 0.01D;
			this.nudCharacterFragmentMinXOverlap.Location = new System.Drawing.Point(411, 266);
			this.nudCharacterFragmentMinXOverlap.Maximum = 1D;
			this.nudCharacterFragmentMinXOverlap.Minimum = 0D;
			this.nudCharacterFragmentMinXOverlap.Name = "nudCharacterFragmentMinXOverlap";
			this.mPropertyProvider.SetPath(this.nudCharacterFragmentMinXOverlap, "CharacterFragmentMinXOverlap");
			this.nudCharacterFragmentMinXOverlap.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterFragmentMinXOverlap.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterFragmentMinXOverlap, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterFragmentMinXOverlap.TabIndex = 30;
			this.nudCharacterFragmentMinXOverlap.Tag = "advanced";
			this.nudCharacterFragmentMinXOverlap.Value = 1D;
			this.nudCharacterFragmentMinXOverlap.Visible = false;
			// 
			// lblSpaceMinWidth
			// 
			this.lblSpaceMinWidth.AutoSize = true;
			this.lblSpaceMinWidth.Location = new System.Drawing.Point(232, 46);
			this.lblSpaceMinWidth.Name = "lblSpaceMinWidth";
			this.lblSpaceMinWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSpaceMinWidth.Size = new System.Drawing.Size(93, 13);
			this.lblSpaceMinWidth.TabIndex = 108;
			this.lblSpaceMinWidth.Text = "~SpaceMinWidth:";
			// 
			// lblCharacterFragmentMinXOverlap
			// 
			this.lblCharacterFragmentMinXOverlap.AutoSize = true;
			this.lblCharacterFragmentMinXOverlap.Location = new System.Drawing.Point(232, 266);
			this.lblCharacterFragmentMinXOverlap.Name = "lblCharacterFragmentMinXOverlap";
			this.lblCharacterFragmentMinXOverlap.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterFragmentMinXOverlap.Size = new System.Drawing.Size(168, 13);
			this.lblCharacterFragmentMinXOverlap.TabIndex = 90;
			this.lblCharacterFragmentMinXOverlap.Tag = "advanced";
			this.lblCharacterFragmentMinXOverlap.Text = "~CharacterFragmentMinXOverlap:";
			this.lblCharacterFragmentMinXOverlap.Visible = false;
			// 
			// nudSpaceMinWidth
			// 
			this.mElectricProvider.SetElectric(this.nudSpaceMinWidth, true);
			this.nudSpaceMinWidth.Location = new System.Drawing.Point(374, 46);
			this.nudSpaceMinWidth.Minimum = 1D;
			this.nudSpaceMinWidth.Name = "nudSpaceMinWidth";
			this.mPropertyProvider.SetPath(this.nudSpaceMinWidth, "SpaceParams.SpaceMinWidth");
			this.nudSpaceMinWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudSpaceMinWidth.Size = new System.Drawing.Size(75, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudSpaceMinWidth, CogSubjectInUseModeConstants.UseParent);
			this.nudSpaceMinWidth.TabIndex = 6;
			this.nudSpaceMinWidth.Value = 1D;
			// 
			// nudCharacterMinNumPels
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterMinNumPels, true);
			this.nudCharacterMinNumPels.Location = new System.Drawing.Point(151, 112);
			this.nudCharacterMinNumPels.Minimum = 1D;
			this.nudCharacterMinNumPels.Name = "nudCharacterMinNumPels";
			this.mPropertyProvider.SetPath(this.nudCharacterMinNumPels, "CharacterMinNumPels");
			this.nudCharacterMinNumPels.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterMinNumPels.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterMinNumPels, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterMinNumPels.TabIndex = 13;
			this.nudCharacterMinNumPels.Tag = "advanced";
			this.nudCharacterMinNumPels.Value = 1D;
			this.nudCharacterMinNumPels.Visible = false;
			// 
			// lblCharacterMinNumPels
			// 
			this.lblCharacterMinNumPels.AutoSize = true;
			this.lblCharacterMinNumPels.Location = new System.Drawing.Point(3, 112);
			this.lblCharacterMinNumPels.Name = "lblCharacterMinNumPels";
			this.lblCharacterMinNumPels.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterMinNumPels.Size = new System.Drawing.Size(122, 13);
			this.lblCharacterMinNumPels.TabIndex = 92;
			this.lblCharacterMinNumPels.Tag = "advanced";
			this.lblCharacterMinNumPels.Text = "~CharacterMinNumPels:";
			this.lblCharacterMinNumPels.Visible = false;
			// 
			// cboSpaceInsertMode
			// 
			this.cboSpaceInsertMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSpaceInsertMode, true);
			this.cboSpaceInsertMode.FormattingEnabled = true;
			this.cboSpaceInsertMode.Location = new System.Drawing.Point(374, 24);
			this.cboSpaceInsertMode.Name = "cboSpaceInsertMode";
			this.mPropertyProvider.SetPath(this.cboSpaceInsertMode, "SpaceParams.SpaceInsertMode");
			this.cboSpaceInsertMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboSpaceInsertMode.Size = new System.Drawing.Size(75, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboSpaceInsertMode, CogSubjectInUseModeConstants.UseParent);
			this.cboSpaceInsertMode.TabIndex = 4;
			// 
			// nudCharacterMinWidth
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterMinWidth, true);
			this.nudCharacterMinWidth.Location = new System.Drawing.Point(151, 2);
			this.nudCharacterMinWidth.Minimum = 1D;
			this.nudCharacterMinWidth.Name = "nudCharacterMinWidth";
			this.mPropertyProvider.SetPath(this.nudCharacterMinWidth, "CharacterMinWidth");
			this.nudCharacterMinWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterMinWidth.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterMinWidth, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterMinWidth.TabIndex = 0;
			this.nudCharacterMinWidth.Value = 1D;
			// 
			// chkUseCharacterMaxHeight
			// 
			this.chkUseCharacterMaxHeight.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkUseCharacterMaxHeight, true);
			this.chkUseCharacterMaxHeight.Location = new System.Drawing.Point(11, 68);
			this.chkUseCharacterMaxHeight.Name = "chkUseCharacterMaxHeight";
			this.mPropertyProvider.SetPath(this.chkUseCharacterMaxHeight, "UseCharacterMaxHeight");
			this.chkUseCharacterMaxHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkUseCharacterMaxHeight.Size = new System.Drawing.Size(15, 14);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseCharacterMaxHeight, CogSubjectInUseModeConstants.UseParent);
			this.chkUseCharacterMaxHeight.TabIndex = 7;
			this.chkUseCharacterMaxHeight.UseVisualStyleBackColor = true;
			// 
			// lblCharacterMinWidth
			// 
			this.lblCharacterMinWidth.AutoSize = true;
			this.lblCharacterMinWidth.Location = new System.Drawing.Point(3, 2);
			this.lblCharacterMinWidth.Name = "lblCharacterMinWidth";
			this.lblCharacterMinWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterMinWidth.Size = new System.Drawing.Size(108, 13);
			this.lblCharacterMinWidth.TabIndex = 94;
			this.lblCharacterMinWidth.Text = "~CharacterMinWidth:";
			// 
			// lblCharacterMaxHeight
			// 
			this.lblCharacterMaxHeight.AutoSize = true;
			this.lblCharacterMaxHeight.Location = new System.Drawing.Point(27, 68);
			this.lblCharacterMaxHeight.Name = "lblCharacterMaxHeight";
			this.lblCharacterMaxHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterMaxHeight.Size = new System.Drawing.Size(114, 13);
			this.lblCharacterMaxHeight.TabIndex = 101;
			this.lblCharacterMaxHeight.Text = "~CharacterMaxHeight:";
			// 
			// nudCharacterMaxWidth
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterMaxWidth, true);
			this.nudCharacterMaxWidth.Location = new System.Drawing.Point(151, 24);
			this.nudCharacterMaxWidth.Minimum = 1D;
			this.nudCharacterMaxWidth.Name = "nudCharacterMaxWidth";
			this.mPropertyProvider.SetPath(this.nudCharacterMaxWidth, "CharacterMaxWidth");
			this.nudCharacterMaxWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterMaxWidth.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterMaxWidth, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterMaxWidth.TabIndex = 3;
			this.nudCharacterMaxWidth.Value = 1D;
			// 
			// nudCharacterMaxHeight
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterMaxHeight, true);
			this.nudCharacterMaxHeight.Location = new System.Drawing.Point(151, 68);
			this.nudCharacterMaxHeight.Minimum = 1D;
			this.nudCharacterMaxHeight.Name = "nudCharacterMaxHeight";
			this.mPropertyProvider.SetPath(this.nudCharacterMaxHeight, "CharacterMaxHeight");
			this.nudCharacterMaxHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterMaxHeight.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterMaxHeight, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterMaxHeight.TabIndex = 8;
			this.nudCharacterMaxHeight.Value = 1D;
			// 
			// lblCharacterMaxWidth
			// 
			this.lblCharacterMaxWidth.AutoSize = true;
			this.lblCharacterMaxWidth.Location = new System.Drawing.Point(27, 24);
			this.lblCharacterMaxWidth.Name = "lblCharacterMaxWidth";
			this.lblCharacterMaxWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterMaxWidth.Size = new System.Drawing.Size(111, 13);
			this.lblCharacterMaxWidth.TabIndex = 96;
			this.lblCharacterMaxWidth.Text = "~CharacterMaxWidth:";
			// 
			// lblCharacterMinHeight
			// 
			this.lblCharacterMinHeight.AutoSize = true;
			this.lblCharacterMinHeight.Location = new System.Drawing.Point(3, 46);
			this.lblCharacterMinHeight.Name = "lblCharacterMinHeight";
			this.lblCharacterMinHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterMinHeight.Size = new System.Drawing.Size(111, 13);
			this.lblCharacterMinHeight.TabIndex = 99;
			this.lblCharacterMinHeight.Text = "~CharacterMinHeight:";
			// 
			// chkUseCharacterMaxWidth
			// 
			this.chkUseCharacterMaxWidth.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkUseCharacterMaxWidth, true);
			this.chkUseCharacterMaxWidth.Location = new System.Drawing.Point(11, 24);
			this.chkUseCharacterMaxWidth.Name = "chkUseCharacterMaxWidth";
			this.mPropertyProvider.SetPath(this.chkUseCharacterMaxWidth, "UseCharacterMaxWidth");
			this.chkUseCharacterMaxWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkUseCharacterMaxWidth.Size = new System.Drawing.Size(15, 14);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseCharacterMaxWidth, CogSubjectInUseModeConstants.UseParent);
			this.chkUseCharacterMaxWidth.TabIndex = 2;
			this.chkUseCharacterMaxWidth.UseVisualStyleBackColor = true;
			// 
			// nudCharacterMinHeight
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterMinHeight, true);
			this.nudCharacterMinHeight.Location = new System.Drawing.Point(151, 46);
			this.nudCharacterMinHeight.Minimum = 1D;
			this.nudCharacterMinHeight.Name = "nudCharacterMinHeight";
			this.mPropertyProvider.SetPath(this.nudCharacterMinHeight, "CharacterMinHeight");
			this.nudCharacterMinHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterMinHeight.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterMinHeight, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterMinHeight.TabIndex = 5;
			this.nudCharacterMinHeight.Value = 1D;
			// 
			// lblCharacterFragmentMainLineMinYOverlapFrac
			// 
			this.lblCharacterFragmentMainLineMinYOverlapFrac.AutoSize = true;
			this.lblCharacterFragmentMainLineMinYOverlapFrac.Location = new System.Drawing.Point(172, 332);
			this.lblCharacterFragmentMainLineMinYOverlapFrac.Name = "lblCharacterFragmentMainLineMinYOverlapFrac";
			this.lblCharacterFragmentMainLineMinYOverlapFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCharacterFragmentMainLineMinYOverlapFrac.Size = new System.Drawing.Size(232, 13);
			this.lblCharacterFragmentMainLineMinYOverlapFrac.TabIndex = 133;
			this.lblCharacterFragmentMainLineMinYOverlapFrac.Tag = "advanced";
			this.lblCharacterFragmentMainLineMinYOverlapFrac.Text = "~CharacterFragmentMainLineMinYOverlapFrac:";
			this.lblCharacterFragmentMainLineMinYOverlapFrac.Visible = false;
			// 
			// nudCharacterFragmentMainLineMinYOverlapFrac
			// 
			this.mElectricProvider.SetElectric(this.nudCharacterFragmentMainLineMinYOverlapFrac, true);
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Increment = 0.1D;
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Location = new System.Drawing.Point(411, 332);
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Maximum = 1D;
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Minimum = 0D;
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Name = "nudCharacterFragmentMainLineMinYOverlapFrac";
			this.mPropertyProvider.SetPath(this.nudCharacterFragmentMainLineMinYOverlapFrac, "CharacterFragmentMainLineMinYOverlapFrac");
			this.nudCharacterFragmentMainLineMinYOverlapFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Size = new System.Drawing.Size(68, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.nudCharacterFragmentMainLineMinYOverlapFrac, CogSubjectInUseModeConstants.UseParent);
			this.nudCharacterFragmentMainLineMinYOverlapFrac.TabIndex = 134;
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Tag = "advanced";
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Value = 1D;
			this.nudCharacterFragmentMainLineMinYOverlapFrac.Visible = false;
			// 
			// lblCellRectangleWidthType
			// 
			this.lblCellRectangleWidthType.AutoSize = true;
			this.lblCellRectangleWidthType.Location = new System.Drawing.Point(3, 324);
			this.lblCellRectangleWidthType.Name = "lblCellRectangleWidthType";
			this.lblCellRectangleWidthType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCellRectangleWidthType.Size = new System.Drawing.Size(135, 13);
			this.lblCellRectangleWidthType.TabIndex = 135;
			this.lblCellRectangleWidthType.Tag = "advanced";
			this.lblCellRectangleWidthType.Text = "~CellRectangleWidthType:";
			this.lblCellRectangleWidthType.Visible = false;
			// 
			// cboCellRectangleWidthType
			// 
			this.cboCellRectangleWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboCellRectangleWidthType, true);
			this.cboCellRectangleWidthType.FormattingEnabled = true;
			this.cboCellRectangleWidthType.Location = new System.Drawing.Point(11, 340);
			this.cboCellRectangleWidthType.Name = "cboCellRectangleWidthType";
			this.mPropertyProvider.SetPath(this.cboCellRectangleWidthType, "CellRectangleWidthType");
			this.cboCellRectangleWidthType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboCellRectangleWidthType.Size = new System.Drawing.Size(155, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboCellRectangleWidthType, CogSubjectInUseModeConstants.UseParent);
			this.cboCellRectangleWidthType.TabIndex = 136;
			this.cboCellRectangleWidthType.Tag = "advanced";
			this.cboCellRectangleWidthType.Visible = false;
			// 
			// CogOCRMaxSegmenterParamsEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboCellRectangleWidthType);
			this.Controls.Add(this.lblCellRectangleWidthType);
			this.Controls.Add(this.nudCharacterFragmentMainLineMinYOverlapFrac);
			this.Controls.Add(this.lblCharacterFragmentMainLineMinYOverlapFrac);
			this.Controls.Add(this.nudAngleHalfRange);
			this.Controls.Add(this.lblSpaceScoreMode);
			this.Controls.Add(this.lblCharacterFragmentMaxDistanceToMainLine);
			this.Controls.Add(this.chkIgnoreBorderFragments);
			this.Controls.Add(this.nudCharacterFragmentMaxDistanceToMainLine);
			this.Controls.Add(this.lblAnalysisMode);
			this.Controls.Add(this.cboCharacterFragmentMergeMode);
			this.Controls.Add(this.cboAnalysisMode);
			this.Controls.Add(this.lblCharacterFragmentMergeMode);
			this.Controls.Add(this.lblWidthType);
			this.Controls.Add(this.btnAdvanced);
			this.Controls.Add(this.lblSpaceInsertMode);
			this.Controls.Add(this.lblMinIntercharacterGap);
			this.Controls.Add(this.chkUseStrokeWidthFilter);
			this.Controls.Add(this.nudMinIntercharacterGap);
			this.Controls.Add(this.lblAngleHalfRange);
			this.Controls.Add(this.lblMaxIntracharacterGap);
			this.Controls.Add(this.btnAngleHalfRange);
			this.Controls.Add(this.nudMaxIntracharacterGap);
			this.Controls.Add(this.cboPolarity);
			this.Controls.Add(this.chkUseCharacterMinAspect);
			this.Controls.Add(this.lblPolarity);
			this.Controls.Add(this.lblCharacterMinAspect);
			this.Controls.Add(this.nudSkewHalfRange);
			this.Controls.Add(this.nudCharacterMinAspect);
			this.Controls.Add(this.lblSkewHalfRange);
			this.Controls.Add(this.lblMinPitch);
			this.Controls.Add(this.btnSkewHalfRange);
			this.Controls.Add(this.nudMinPitch);
			this.Controls.Add(this.cboNormalizationMode);
			this.Controls.Add(this.cboPitchType);
			this.Controls.Add(this.lblNormalizationMode);
			this.Controls.Add(this.lblPitchType);
			this.Controls.Add(this.nudForegroundThresholdFrac);
			this.Controls.Add(this.cboPitchMetric);
			this.Controls.Add(this.lblForegroundThresholdFrac);
			this.Controls.Add(this.lblPitchMetric);
			this.Controls.Add(this.nudCharacterFragmentMinNumPels);
			this.Controls.Add(this.cboWidthType);
			this.Controls.Add(this.lblCharacterFragmentMinNumPels);
			this.Controls.Add(this.cboSpaceScoreMode);
			this.Controls.Add(this.nudCharacterFragmentContrastThreshold);
			this.Controls.Add(this.lblSpaceMaxWidth);
			this.Controls.Add(this.lblCharacterFragmentContrastThreshold);
			this.Controls.Add(this.nudSpaceMaxWidth);
			this.Controls.Add(this.nudCharacterFragmentMinXOverlap);
			this.Controls.Add(this.lblSpaceMinWidth);
			this.Controls.Add(this.lblCharacterFragmentMinXOverlap);
			this.Controls.Add(this.nudSpaceMinWidth);
			this.Controls.Add(this.nudCharacterMinNumPels);
			this.Controls.Add(this.lblCharacterMinNumPels);
			this.Controls.Add(this.cboSpaceInsertMode);
			this.Controls.Add(this.nudCharacterMinWidth);
			this.Controls.Add(this.chkUseCharacterMaxHeight);
			this.Controls.Add(this.lblCharacterMinWidth);
			this.Controls.Add(this.lblCharacterMaxHeight);
			this.Controls.Add(this.nudCharacterMaxWidth);
			this.Controls.Add(this.nudCharacterMaxHeight);
			this.Controls.Add(this.lblCharacterMaxWidth);
			this.Controls.Add(this.lblCharacterMinHeight);
			this.Controls.Add(this.chkUseCharacterMaxWidth);
			this.Controls.Add(this.nudCharacterMinHeight);
			this.Name = "CogOCRMaxSegmenterParamsEditV2";
			this.Size = new System.Drawing.Size(481, 363);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

    }
}
