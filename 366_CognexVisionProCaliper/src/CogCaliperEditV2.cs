/*
 * Provides a tabbed WinForms editor for a caliper tool, with settings, region, scoring, graphics
 * and results tabs bound to the tool assigned as Subject. When a subject is assigned, or its state
 * flags report changes, the control caches the tool's run params and edge mode, listens to their
 * Changed event, and refreshes each tab through the Setup methods. Edge mode and edge pair width
 * have no property path; handlers convert them to and from the two edge positions, and in-use
 * flags stop the echo when the UI is filled from the tool. Edits and graphic selection made while
 * the tool is in use are queued as delegates rather than applied at once. A docked and an optional
 * floating results list share one selected ID, which also highlights the matching found-edge
 * graphics in the last run record.
 */
namespace Cognex.VisionPro.Caliper
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Caliper;
    using Cognex.VisionPro.Caliper.Implementation;
    using Cognex.VisionPro.Caliper.Implementation.Internal;
    using Cognex.VisionPro.Caliper.Implementation.Resources;
    using Cognex.VisionPro.Implementation;

    [
        ToolboxItem(true),
        ToolboxBitmap(typeof(CogCaliperEditV2))
    ]
    public class CogCaliperEditV2 : CogToolEditControlBaseV2
    {
        /// <summary>
        /// Raised while SetupSettingsTab writes numEdgePairWidth, so numEdgePairWidth_ValueChanged
        /// returns early. Without it, filling the box from positions 2 and 8 (width 6) would write
        /// the width back and move the edges to -3 and 3.
        /// </summary>
        private CogInUseFlag mEdgePairWidthFlag;
        /// <summary>
        /// Raised while SetupSettingsTab sets the edge mode radio buttons. Setting Checked in code
        /// fires radEdgeModeSingle_CheckedChanged, which toggles the mode, so without this guard a
        /// refresh would flip the tool's mode.
        /// </summary>
        private CogInUseFlag mEdgeModeFlag;
        /// <summary>
        /// Cached edge mode of the current run params. It is SingleEdge when there is no subject or
        /// run params, and SetupEdgePairWidthEnablement reads it to decide whether the width box is
        /// usable.
        /// </summary>
        private CogCaliperEdgeModeConstants mEdgeMode;
        /// <summary>
        /// Run params whose Changed event this control is subscribed to. It is kept so the handler
        /// can be detached from the same object when the subject changes or the control is
        /// disposed.
        /// </summary>
        private CogCaliper mRunParams;
        /// <summary>
        /// Null until CreateFloatingResultsControl runs, so every use outside
        /// InitializeFloatingResults checks it first.
        /// </summary>
        private CogCaliperResultsCtrl ctrlFloatingResults;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblShowInputImage;
        private System.Windows.Forms.RadioButton radShowInputImageNone;
        private System.Windows.Forms.RadioButton radShowInputImageWithCopy;
        private System.Windows.Forms.RadioButton radShowInputImageWithoutCopy;
        private System.Windows.Forms.CheckBox chkShowAffineTransformedImage;
        private System.Windows.Forms.CheckBox chkShowRegion;
        private System.Windows.Forms.GroupBox grpDiagnostics;
        private System.Windows.Forms.CheckBox chkShowEdgesOnTransformedImage;
        private System.Windows.Forms.CheckBox chkShowFilteredGraph;
        private System.Windows.Forms.CheckBox chkShowProjectionGraph;
        private System.Windows.Forms.CheckBox chkShowEdgesFound;
        private System.Windows.Forms.GroupBox grpResults;
        private System.Windows.Forms.GroupBox grpEdgeMode;
        private System.Windows.Forms.TabPage tpgRegion;
        private System.Windows.Forms.TabPage tpgScoring;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.TabPage tpgResults;
        private System.Windows.Forms.RadioButton radEdgeModePair;
        private System.Windows.Forms.RadioButton radEdgeModeSingle;
        private System.Windows.Forms.GroupBox grpEdge0Polarity;
        private System.Windows.Forms.GroupBox grpEdge1Polarity;
        private System.Windows.Forms.RadioButton radEdge0LightToDark;
        private System.Windows.Forms.RadioButton radEdge0DarkToLight;
        private System.Windows.Forms.RadioButton radEdge1AnyPolarity;
        private System.Windows.Forms.RadioButton radEdge1LightToDark;
        private System.Windows.Forms.RadioButton radEdge1DarkToLight;
        private System.Windows.Forms.RadioButton radEdge0AnyPolarity;
        /// <summary>
        /// Has no property path. Its value is the difference between the two edge positions and is
        /// written back only through numEdgePairWidth_ValueChanged.
        /// </summary>
        private CogNumericUpDown numEdgePairWidth;
        private System.Windows.Forms.Label lblEdgePairWidth;
        private CogNumericUpDown numFilterHalfSizePixels;
        private System.Windows.Forms.Label lblContrastThreshold;
        private CogNumericUpDown numContrastThreshold;
        private System.Windows.Forms.Label lblFilterHalfSizePixels;
        private System.Windows.Forms.Label lblMaximumResults;
        private CogNumericUpDown numMaximumResults;
        private CogToolRegionEditV2 ctrlToolRegion;
        private CogCaliperScoringEditV2 ctrlCaliperScoring;
        private System.Windows.Forms.Label lblDivider;
        /// <summary>
        /// The docked results list. Its SelectedID is the source that SetupFloatingResults copies
        /// to the floating list.
        /// </summary>
        private CogCaliperResultsCtrl ctrlCaliperResults;

        public CogCaliperEditV2() : base(true)
        {
            // Must run first, because the lines below register and subscribe to controls that
            // InitializeComponent creates.
            this.InitializeComponent();

            this.mEdgePairWidthFlag = new CogInUseFlag();
            this.mEdgeModeFlag = new CogInUseFlag();
            this.mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
            this.mRunParams = null;
            this.ctrlFloatingResults = null;

            // The region and scoring editors are registered here, and each gets its own Subject
            // later from SetupRegionTab and SetupScoringTab.
            this.RegisterComponent(this.ctrlToolRegion);
            this.RegisterComponent(this.ctrlCaliperScoring);
            this.ctrlCaliperResults.SelectedIDChanged += new CogCaliperResultsCtrl.SelectedIDChangedDelegate(this.ctrlCaliperResults_SelectedIDChanged);

            // Called after InitializeComponent so the localized texts replace the designer's
            // placeholder texts that begin with "~".
            this.LocalizeStrings();
        }

        /// <summary>
        /// Looks the key up among the caliper control resource keys and returns the string for the
        /// current culture.
        /// </summary>
        private string GetLocalText(string key)
        {
            return CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys), key);
        }

        /// <summary>
        /// The same key is used for the label tooltip and the numeric box tooltip of each numeric
        /// setting, so the hint is the same wherever the user hovers.
        /// </summary>
        private void LocalizeStrings()
        {
            // CogCaliperEditV2
            this.tpgSettings.Text = GetLocalText("RkCaliperTabCaptionSettings");
            this.tpgRegion.Text = GetLocalText("RkCaliperTabCaptionRegion");
            this.tpgScoring.Text = GetLocalText("RkCaliperTabCaptionScoring");
            this.tpgGraphics.Text = GetLocalText("RkCaliperTabCaptionGraphics");
            this.tpgResults.Text = GetLocalText("RkCaliperTabCaptionResults");

            // tpgSettings
            this.grpEdgeMode.Text = GetLocalText("RkCaliperSettingsEdgeMode");
            this.mToolTips.SetToolTip(this.grpEdgeMode, GetLocalText("RkCaliperSettingsTipEdgeMode"));
            this.radEdgeModeSingle.Text = GetLocalText("RkCaliperSettingsSingleEdge");
            this.mToolTips.SetToolTip(this.radEdgeModeSingle, GetLocalText("RkCaliperSettingsTipSingleEdge"));
            this.radEdgeModePair.Text = GetLocalText("RkCaliperSettingsEdgePair");
            this.mToolTips.SetToolTip(this.radEdgeModePair, GetLocalText("RkCaliperSettingsTipEdgePair"));
            this.grpEdge0Polarity.Text = GetLocalText("RkCaliperSettingsEdge0Polarity");
            this.mToolTips.SetToolTip(this.grpEdge0Polarity, GetLocalText("RkCaliperSettingsTipEdge0Polarity"));
            this.grpEdge1Polarity.Text = GetLocalText("RkCaliperSettingsEdge1Polarity");
            this.mToolTips.SetToolTip(this.grpEdge1Polarity, GetLocalText("RkCaliperSettingsTipEdge1Polarity"));
            this.radEdge0DarkToLight.Text = GetLocalText("RkCaliperSettingsDarkToLight");
            this.mToolTips.SetToolTip(this.radEdge0DarkToLight, GetLocalText("RkCaliperSettingsTipDarkToLight"));
            this.radEdge0LightToDark.Text = GetLocalText("RkCaliperSettingsLightToDark");
            this.mToolTips.SetToolTip(this.radEdge0LightToDark, GetLocalText("RkCaliperSettingsTipLightToDark"));
            this.radEdge0AnyPolarity.Text = GetLocalText("RkCaliperSettingsAnyPolarity");
            this.mToolTips.SetToolTip(this.radEdge0AnyPolarity, GetLocalText("RkCaliperSettingsTipAnyPolarity"));
            this.radEdge1DarkToLight.Text = GetLocalText("RkCaliperSettingsDarkToLight");
            this.mToolTips.SetToolTip(this.radEdge1DarkToLight, GetLocalText("RkCaliperSettingsTipDarkToLight"));
            this.radEdge1LightToDark.Text = GetLocalText("RkCaliperSettingsLightToDark");
            this.mToolTips.SetToolTip(this.radEdge1LightToDark, GetLocalText("RkCaliperSettingsTipLightToDark"));
            this.radEdge1AnyPolarity.Text = GetLocalText("RkCaliperSettingsAnyPolarity");
            this.mToolTips.SetToolTip(this.radEdge1AnyPolarity, GetLocalText("RkCaliperSettingsTipAnyPolarity"));
            this.lblEdgePairWidth.Text = GetLocalText("RkCaliperSettingsEdgePairWidth");
            this.mToolTips.SetToolTip(this.lblEdgePairWidth, GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
            this.mToolTips.SetToolTip(this.numEdgePairWidth, GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
            this.lblContrastThreshold.Text = GetLocalText("RkCaliperSettingsContrastThreshold");
            this.mToolTips.SetToolTip(this.lblContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));
            this.mToolTips.SetToolTip(this.numContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));
            this.lblFilterHalfSizePixels.Text = GetLocalText("RkCaliperSettingsFilterHalfSizePixels");
            this.mToolTips.SetToolTip(this.lblFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));
            this.mToolTips.SetToolTip(this.numFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));
            this.lblMaximumResults.Text = GetLocalText("RkCaliperSettingsMaximumResults");
            this.mToolTips.SetToolTip(this.lblMaximumResults, GetLocalText("RkCaliperSettingsTipMaximumResults"));
            this.mToolTips.SetToolTip(this.numMaximumResults, GetLocalText("RkCaliperSettingsTipMaximumResults"));

            // tpgResults
            this.grpResults.Text = GetLocalText("RkCaliperTabCaptionResults");
            this.mToolTips.SetToolTip(this.grpResults, GetLocalText("RkCaliperGraphicsTipResults"));
            this.chkShowEdgesFound.Text = GetLocalText("RkCaliperGraphicsShowEdgesFound");
            this.mToolTips.SetToolTip(this.chkShowEdgesFound, GetLocalText("RkCaliperGraphicsTipShowEdgesFound"));
            this.chkShowProjectionGraph.Text = GetLocalText("RkCaliperGraphicsShowProjectionGraph");
            this.mToolTips.SetToolTip(this.chkShowProjectionGraph, GetLocalText("RkCaliperGraphicsTipShowProjectionGraph"));
            this.chkShowFilteredGraph.Text = GetLocalText("RkCaliperGraphicsShowFilteredGraph");
            this.mToolTips.SetToolTip(this.chkShowFilteredGraph, GetLocalText("RkCaliperGraphicsTipShowFilteredGraph"));
            this.chkShowEdgesOnTransformedImage.Text = GetLocalText("RkCaliperGraphicsShowEdgesOnTransformedImage");
            this.mToolTips.SetToolTip(this.chkShowEdgesOnTransformedImage, GetLocalText("RkCaliperGraphicsTipShowEdgesOnTransformedImage"));
            this.grpDiagnostics.Text = GetLocalText("RkCaliperGraphicsDiagnostics");
            this.mToolTips.SetToolTip(this.grpDiagnostics, GetLocalText("RkCaliperGraphicsTipDiagnostics"));
            this.lblShowInputImage.Text = GetLocalText("RkCaliperGraphicsShowInputImage");
            this.mToolTips.SetToolTip(this.lblShowInputImage, GetLocalText("RkCaliperGraphicsTipShowInputImage"));
            this.radShowInputImageWithoutCopy.Text = GetLocalText("RkCaliperGraphicsShowInputImageWithoutCopy");
            this.mToolTips.SetToolTip(this.radShowInputImageWithoutCopy, GetLocalText("RkCaliperGraphicsTipShowInputImageWithoutCopy"));
            this.radShowInputImageWithCopy.Text = GetLocalText("RkCaliperGraphicsShowInputImageWithCopy");
            this.mToolTips.SetToolTip(this.radShowInputImageWithCopy, GetLocalText("RkCaliperGraphicsTipShowInputImageWithCopy"));
            this.radShowInputImageNone.Text = GetLocalText("RkCaliperGraphicsShowInputImageNone");
            this.mToolTips.SetToolTip(this.radShowInputImageNone, GetLocalText("RkCaliperGraphicsTipShowInputImageNone"));
            this.chkShowRegion.Text = GetLocalText("RkCaliperGraphicsShowRegion");
            this.mToolTips.SetToolTip(this.chkShowRegion, GetLocalText("RkCaliperGraphicsTipShowRegion"));
            this.chkShowAffineTransformedImage.Text = GetLocalText("RkCaliperGraphicsShowAffineTransformedImage");
            this.mToolTips.SetToolTip(this.chkShowAffineTransformedImage, GetLocalText("RkCaliperGraphicsTipShowAffineTransformedImage"));
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public CogCaliperTool Subject
        {
            get { return this.GetSubject() as CogCaliperTool; }
            set { this.SetSubject(value); }
        }

        /// <summary>
        /// Detaches from the old run params before caching the new ones. If it didn't, a replaced
        /// run params object would keep calling runParams_Changed and refreshing this control. With
        /// no subject or no run params, the cache is left null and the mode falls back to
        /// SingleEdge.
        /// </summary>
        private void ManageCachedRunParamsAndEdgeMode()
        {
            if (this.mRunParams != null)
            {
                this.mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
            }

            this.mRunParams = null;
            this.mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
            if ((this.Subject != null) && (this.Subject.RunParams != null))
            {
                this.mEdgeMode = this.Subject.RunParams.EdgeMode;
                this.mRunParams = this.Subject.RunParams;
                this.mRunParams.Changed += new CogChangedEventHandler(this.runParams_Changed);
            }
        }

        /// <summary>
        /// The cache must be refreshed before the tabs, since SetupSettingsTab ends in the
        /// enablement methods that read mEdgeMode and mRunParams.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.ManageCachedRunParamsAndEdgeMode();

            this.SetupSettingsTab();
            this.SetupRegionTab();
            this.SetupScoringTab();
            this.SetupResultsTab();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // A 256 flag means the run params may have been replaced, so the cache and
            // subscription are rebuilt before the settings and scoring tabs are refreshed.
            if ((e.StateFlags & 256L) != 0)
            {
                this.ManageCachedRunParamsAndEdgeMode();
                this.SetupSettingsTab();
                this.SetupScoringTab();
            }
            if ((e.StateFlags & 1024L) != 0)
            {
                // Only an affine rectangle region gets direction adornments. Annulus and polygon
                // regions, which the region editor also allows, are left unchanged.
                if (this.Subject.Region != null)
                {
                    // Setup the orientation direction adornments
                    CogRectangleAffine affRegion = this.Subject.Region as CogRectangleAffine;
                    if (affRegion != null)
                    {
                        affRegion.XDirectionAdornment = CogRectangleAffineDirectionAdornmentConstants.ArrowPositive;
                        affRegion.YDirectionAdornment = CogRectangleAffineDirectionAdornmentConstants.HatchPositive;
                    }
                }
            }
            // 1536 is 1024 + 512, so the region tab is refreshed when either bit is set, including
            // right after the adornments above are applied.
            if ((e.StateFlags & 1536L) != 0)
            {
                this.SetupRegionTab();
            }

            if ((e.StateFlags & 2048L) != 0)
            {
                this.SetupResultsTab();
            }
        }

        /// <summary>
        /// Only the pair width box depends on delegate queuing. The edge mode radios stay disabled
        /// whenever the subject is in use, whatever the queuing setting.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            this.SetupEdgePairWidthEnablement();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            this.SetupEdgePairWidthEnablement();
            this.SetupEdgeModeEnablement();
        }

        /// <summary>
        /// Keeps a reference to the control it returns. InitializeFloatingResults uses that
        /// reference without a null check, so this method must be called first.
        /// </summary>
        protected override Control CreateFloatingResultsControl()
        {
            this.ctrlFloatingResults = new CogCaliperResultsCtrl();
            return this.ctrlFloatingResults;
        }

        /// <summary>
        /// Copies the docked selection into the floating list before subscribing, so this first
        /// sync does not arrive as a user selection change.
        /// </summary>
        protected override void InitializeFloatingResults()
        {
            this.SetupFloatingResults();
            this.ctrlFloatingResults.SelectedIDChanged += new CogCaliperResultsCtrl.SelectedIDChangedDelegate(this.ctrlFloatingResults_SelectedIDChanged);
        }

        protected override void OnHelpClick()
        {
            this.ShowBrowsigatorHelp(
                "CogCaliperEditV2",
                CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys), "RkBrowsigatorCogCaliperEditV2"),
                "ControlReference.chm",
                "CognexCaliper.Caliper.html");
        }

        /// <summary>
        /// Enabled only in edge-pair mode with a subject and cached run params. While the subject
        /// is in use, the box stays enabled only if delegate queuing is on, because edits are then
        /// queued by SetEdgePairWidthSafely.
        /// </summary>
        private void SetupEdgePairWidthEnablement()
        {
            bool bEnabled = (this.mEdgeMode == CogCaliperEdgeModeConstants.EdgePair);
            if (this.Subject == null)
            {
                bEnabled = false;
            }
            else if (this.mRunParams == null)
            {
                bEnabled = false;
            }
            else if (this.SubjectInUse && (!this.EnableDelegateQueuing))
            {
                bEnabled = false;
            }

            this.numEdgePairWidth.Enabled = bEnabled;
            this.lblEdgePairWidth.Enabled = bEnabled;
        }

        /// <summary>
        /// Stricter than the pair width rule: the mode radios are disabled whenever the subject is
        /// in use. A mode change is applied directly by radEdgeModeSingle_CheckedChanged and has no
        /// queued path.
        /// </summary>
        private void SetupEdgeModeEnablement()
        {
            bool bEnabled = true;
            if (this.Subject == null)
            {
                bEnabled = false;
            }
            else if (this.mRunParams == null)
            {
                bEnabled = false;
            }
            else if (this.SubjectInUse)
            {
                bEnabled = false;
            }

            this.radEdgeModeSingle.Enabled = bEnabled;
            this.radEdgeModePair.Enabled = bEnabled;
        }

        /// <summary>
        /// Fills the settings tab from the tool. The box shows width = Edge1Position -
        /// Edge0Position, so positions -5 and 5 show 10. The Edge 1 polarity group is enabled only
        /// in edge-pair mode.
        /// </summary>
        private void SetupSettingsTab()
        {
            this.AssertSafe();
            if ((this.Subject != null) && (this.Subject.RunParams != null))
            {
                // EdgePairWidth.
                double edge0Pos = this.Subject.RunParams.Edge0Position;
                double edge1Pos = this.Subject.RunParams.Edge1Position;
                double edgePairWidth = edge1Pos - edge0Pos;
                using (this.mEdgePairWidthFlag.StartUsing())
                {
                    this.numEdgePairWidth.Value = edgePairWidth;
                }

                // EdgeMode and EdgeMode-dependent controls.
                bool isEdgePair = (this.Subject.RunParams.EdgeMode == CogCaliperEdgeModeConstants.EdgePair);
                using (this.mEdgeModeFlag.StartUsing())
                {
                    this.radEdgeModeSingle.Checked = (!isEdgePair);
                    this.radEdgeModePair.Checked = (isEdgePair);
                }

                this.grpEdgeMode.Enabled = true;
                this.grpEdge0Polarity.Enabled = true;
                this.grpEdge1Polarity.Enabled = isEdgePair;

                // ContrastThreshold, FilterHalfSizePixels, & MaximumResults.
                this.mPropertyProvider.SetForceDisabled(this.numContrastThreshold, false);
                this.mPropertyProvider.SetForceDisabled(this.numFilterHalfSizePixels, false);
                this.mPropertyProvider.SetForceDisabled(this.numMaximumResults, false);
            }
            else
            {
                // EdgeMode and dependent controls.
                this.grpEdgeMode.Enabled = false;
                this.grpEdge0Polarity.Enabled = false;
                this.grpEdge1Polarity.Enabled = false;

                // ContrastThreshold, FilterHalfSizePixels, & MaximumResults.
                this.mPropertyProvider.SetForceDisabled(this.numContrastThreshold, true);
                this.mPropertyProvider.SetForceDisabled(this.numFilterHalfSizePixels, true);
                this.mPropertyProvider.SetForceDisabled(this.numMaximumResults, true);
            }

            // Runs last on both branches so that it overrides the group enablement above for the
            // width box and the mode radios.
            this.SetupEdgePairWidthEnablement();
            this.SetupEdgeModeEnablement();
        }

        private void SetupRegionTab()
        {
            this.AssertSafe();
            this.ctrlToolRegion.Subject = this.Subject;
            // With no subject the region editor gets a null image as well as a null subject.
            this.ctrlToolRegion.Image = (this.Subject != null) ? this.Subject.InputImage : null;
        }

        private void SetupScoringTab()
        {
            this.AssertSafe();
            // The scoring editor works on the run params, not on the tool, so it must be rebound
            // whenever the run params object changes.
            this.ctrlCaliperScoring.Subject = (this.Subject == null) ? null : this.Subject.RunParams;
        }

        private void SetupResultsTab()
        {
            this.AssertSafe();
            // Both results views are rebound together, so the docked and floating lists always
            // show the same results object.
            this.ctrlCaliperResults.Subject = (this.Subject != null) ? this.Subject.Results : null;
            this.SetupFloatingResults();
        }

        private void SetupFloatingResults()
        {
            // The floating subject is set even when no floating control exists yet. Only the
            // selection copy needs the null check.
            this.SetFloatingResultsSubject((this.Subject != null) ? this.Subject.Results : null);
            if (this.ctrlFloatingResults != null)
            {
                this.ctrlFloatingResults.SelectedID = this.ctrlCaliperResults.SelectedID;
            }
        }

        /// <summary>
        /// Places the edges symmetrically about zero, so a width of 6 gives Edge0Position -3 and
        /// Edge1Position 3. It does nothing when there is no subject or run params.
        /// </summary>
        private void SetEdgePairWidth(double dWidth)
        {
            // Assert this is the main thread.
            this.AssertSafe();

            // Get the caliper.
            if (this.Subject == null)
            {
                return;
            }
            if (this.Subject.RunParams == null)
            {
                return;
            }

            // Set the values.
            double dPos0 = -0.5 * dWidth;
            double dPos1 = +0.5 * dWidth;
            // Both positions are written inside one suspender on the run params, so the two writes
            // are grouped rather than made apart.
            using (CogChangedEventSuspender varSusp = new CogChangedEventSuspender(this.Subject.RunParams))
            {
                this.Subject.RunParams.Edge0Position = dPos0;
                this.Subject.RunParams.Edge1Position = dPos1;
            }
        }

        /// <summary>
        /// Lets SetEdgePairWidth be wrapped, with its width argument, in a queue item for later
        /// replay.
        /// </summary>
        private delegate void SetEdgePairWidthDelegate(double dWidth);

        /// <summary>
        /// While the subject is in use, the width is queued on the property provider's delegate
        /// queue and the tool is not run here. Otherwise the width is applied at once, and the tool
        /// runs if the electric provider is active.
        /// </summary>
        private void SetEdgePairWidthSafely(double dWidth)
        {
            if (this.SubjectInUse)
            {
                this.mPropertyProvider.DelegateQueue.Enqueue(
                    new DelegateQueueItem(
                        new SetEdgePairWidthDelegate(this.SetEdgePairWidth),
                        dWidth));
            }
            else
            {
                this.SetEdgePairWidth(dWidth);
                if (this.mElectricProvider.Active)
                {
                    this.Subject.Run();
                }
            }
        }

        private void numEdgePairWidth_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.mEdgePairWidthFlag.InUse)
            {
                return;
            }

            this.SetEdgePairWidthSafely(this.numEdgePairWidth.Value);
        }

        /// <summary>
        /// Change notifications can arrive on a non-UI thread. Invoke replays this handler on the
        /// control's thread and then returns, so the refresh below only touches controls from that
        /// thread.
        /// </summary>
        private void runParams_Changed(object sender, CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(this.runParams_Changed), sender, e);
                return;
            }

            // Only the cached mode is refreshed here; the cached run params object stays the same
            // as before.
            this.mEdgeMode = this.Subject.RunParams.EdgeMode;
            this.SetupSettingsTab();
            this.SetupScoringTab();
        }

        /// <summary>
        /// Pushes a selection made in the docked list to the floating list and to the found-edge
        /// graphics.
        /// </summary>
        private void ctrlCaliperResults_SelectedIDChanged(object sender, int newSelectedID)
        {
            if (this.ctrlFloatingResults != null)
            {
                this.ctrlFloatingResults.SelectedID = newSelectedID;
            }
            this.SetSelectedResultGraphicSafely(newSelectedID);
        }

        /// <summary>
        /// The reverse path: the floating list's selection is copied to the docked list and then
        /// applied to the graphics.
        /// </summary>
        private void ctrlFloatingResults_SelectedIDChanged(object sender, int newSelectedID)
        {
            this.ctrlCaliperResults.SelectedID = newSelectedID;
            this.SetSelectedResultGraphicSafely(newSelectedID);
        }

        /// <summary>
        /// Returns the FoundEdges graphic collection under the named sub-record of the last run
        /// record. It returns null if there is no record, no such sub-record, no FoundEdges entry,
        /// or content that is not a CogGraphicCollection.
        /// </summary>
        private CogGraphicCollection FoundEdgesFromLastRunRecord(string sIntermediateRecordName)
        {
            // Get the intermediate record ("RegionData" or "InputImage").
            if(this.LastRunRecord == null)
            {
                return null;
            }
            else
            {
                int iIntermediateRecordIndex = this.LastRunRecord.SubRecords.IndexOfKey(sIntermediateRecordName);
                if(iIntermediateRecordIndex < 0)
                {
                    return null;
                }

                // Get the FoundEdges graphics from the intermediate record.
                ICogRecord intermediateRecord = this.LastRunRecord.SubRecords[iIntermediateRecordIndex];
                int iFoundEdgesIndex = intermediateRecord.SubRecords.IndexOfKey("FoundEdges");
                if(iFoundEdgesIndex < 0)
                {
                    return null;
                }

                ICogRecord foundEdgesRecord = intermediateRecord.SubRecords[iFoundEdgesIndex];
                CogGraphicCollection foundEdgesGraphicCollection = foundEdgesRecord.Content as CogGraphicCollection;
                return foundEdgesGraphicCollection;
            }
        }

        /// <summary>
        /// Selects each composite shape whose ID equals iD and deselects every other composite
        /// shape. An ID that matches no shape clears the selection in that collection, and graphics
        /// that are not composite shapes are skipped.
        /// </summary>
        private void SetSelectedResultGraphicHelper(int iD, string sIntermediateRecordName)
        {
            if(this.LastRunRecord == null)
            {
                return;
            }

            CogGraphicCollection foundEdgesGraphicCollection = this.FoundEdgesFromLastRunRecord(sIntermediateRecordName);
            
            if(foundEdgesGraphicCollection != null)
            {
                // Set each found-edge graphic to be selected (in a group) or unselected (all others).
                for(int i = 0; i < foundEdgesGraphicCollection.Count; i++)
                {
                    ICogGraphic graphic = foundEdgesGraphicCollection[i];
                    CogCompositeShape edgeShape = graphic as CogCompositeShape;
                    if(edgeShape != null)
                    {
                        edgeShape.Selected = (edgeShape.ID == iD);
                    }
                }
            }
        }

        /// <summary>
        /// Found edges may be drawn under either record, so both collections are updated with the
        /// same ID.
        /// </summary>
        private void SetSelectedResultGraphic(int iD)
        {
            this.SetSelectedResultGraphicHelper(iD, "InputImage");
            this.SetSelectedResultGraphicHelper(iD, "RegionData");
        }

        /// <summary>
        /// Lets SetSelectedResultGraphic be wrapped, with its ID argument, in a queue item.
        /// </summary>
        private delegate void SetSelectedResultGraphicDelegate(int iD);

        /// <summary>
        /// While the subject is in use, the selection is queued on the loop-safe delegate queue,
        /// which is a different queue from the one used for the width edits.
        /// </summary>
        private void SetSelectedResultGraphicSafely(int iD)
        {
            if (this.SubjectInUse)
            {
                this.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
                    new DelegateQueueItem(
                        new SetSelectedResultGraphicDelegate(this.SetSelectedResultGraphic),
                        iD));
            }
            else
            {
                this.SetSelectedResultGraphic(iD);
            }
        }

        /// <summary>
        /// A click on a found-edge composite shape selects that result in both lists. A composite
        /// shape with a negative ID, or one not in either FoundEdges collection, is ignored. A
        /// click on a shape that is not a composite shape skips the checks and sets the selection
        /// to -1.
        /// </summary>
        protected override void OnShapeClick(object sender, CogShapeEventArgs e)
        {
            base.OnShapeClick(sender, e);

            // If this is a found-edge graphic, get its ID, which is the index of the result.
            int iD = -1;
            CogCompositeShape compositeShape = e.Shape as CogCompositeShape;
            if(compositeShape != null)
            {
                iD = compositeShape.ID;
                if(iD < 0)
                {
                    return;
                }
                 
                // Make sure the this graphic is in one of the graphic collections we care about.
                if(this.LastRunRecord == null)
                {
                    return;
                }
                else
                {
                    bool bFound = false;
                    CogGraphicCollection foundEdges = null;

                    foundEdges = this.FoundEdgesFromLastRunRecord("InputImage");
                    if( (foundEdges != null) && (foundEdges.IndexOf(compositeShape) >= 0) )
                    {
                       bFound = true;
                    }

                    if(!bFound)
                    {
                        foundEdges = this.FoundEdgesFromLastRunRecord("RegionData");
                        if( (foundEdges != null) && (foundEdges.IndexOf(compositeShape) >= 0) )
                        {
                            bFound = true;
                        }
                    }

                    // Not one of the graphic caliper graphics, bail.                    
                    if(!bFound)
                    {
                        return;
                    }
                }
            }

            // Select the ID of this result, & deselect all other results.
            this.ctrlCaliperResults.SelectedID = iD;
            if(this.ctrlFloatingResults != null)
            {
                this.ctrlFloatingResults.SelectedID = iD;
            }
        }

        /// <summary>
        /// Only Single has this handler, but its CheckedChanged fires both when it is checked and
        /// when it is unchecked, so clicking Pair also arrives here. The handler toggles the mode
        /// the tool currently has and ignores the radio state.
        /// </summary>
        private void radEdgeModeSingle_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.mEdgeModeFlag.InUse)
            {
                return;
            }

            // Assert this is the main thread.
            this.AssertSafe();

            // Get the caliper.
            if (this.Subject == null)
            {
                return;
            }
            if (this.Subject.RunParams == null)
            {
                return;
            }

            // Change the mode.
            double dPos0;
            double dPos1;
            double varPairWidth;
            // The width is kept across the switch. From pair positions -5 and 5, single mode gets
            // 0 and 10, and switching back gives width 10, so the positions return to -5 and 5.
            using (CogChangedEventSuspender varSusp = new CogChangedEventSuspender(this.Subject.RunParams))
            {
                dPos0 = this.Subject.RunParams.Edge0Position;
                dPos1 = this.Subject.RunParams.Edge1Position;
                varPairWidth = dPos1 - dPos0;
                if (this.Subject.RunParams.EdgeMode == CogCaliperEdgeModeConstants.EdgePair)
                {
                    this.Subject.RunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
                    this.Subject.RunParams.Edge0Position = 0.0;
                    this.Subject.RunParams.Edge1Position = varPairWidth;
                }
                else
                {
                    this.Subject.RunParams.EdgeMode = CogCaliperEdgeModeConstants.EdgePair;
                    this.Subject.RunParams.Edge0Position = -0.5 * varPairWidth;
                    this.Subject.RunParams.Edge1Position = +0.5 * varPairWidth;
                }
            }

            // Electric people run their tool.
            if (this.mElectricProvider.Active)
            {
                this.Subject.Run();
            }
        }

        /// <summary>
        /// Unsubscribes from the cached run params so they no longer hold a reference to this
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && (this.mRunParams != null))
            {
                this.mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed); 
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The edge mode radios and numEdgePairWidth get no property path; their
        /// values are handled by radEdgeModeSingle_CheckedChanged and
        /// numEdgePairWidth_ValueChanged. Texts beginning with "~" are placeholders that
        /// LocalizeStrings replaces.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCaliperEditV2));
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.ctrlToolRegion = new Cognex.VisionPro.CogToolRegionEditV2();
            this.tpgScoring = new System.Windows.Forms.TabPage();
            this.ctrlCaliperScoring = new Cognex.VisionPro.Caliper.CogCaliperScoringEditV2();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagnostics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.radShowInputImageNone = new System.Windows.Forms.RadioButton();
            this.radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
            this.radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
            this.chkShowAffineTransformedImage = new System.Windows.Forms.CheckBox();
            this.chkShowRegion = new System.Windows.Forms.CheckBox();
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.chkShowEdgesOnTransformedImage = new System.Windows.Forms.CheckBox();
            this.chkShowFilteredGraph = new System.Windows.Forms.CheckBox();
            this.chkShowProjectionGraph = new System.Windows.Forms.CheckBox();
            this.chkShowEdgesFound = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.ctrlCaliperResults = new Cognex.VisionPro.Caliper.Implementation.Internal.CogCaliperResultsCtrl();
            this.grpEdgeMode = new System.Windows.Forms.GroupBox();
            this.lblDivider = new System.Windows.Forms.Label();
            this.lblEdgePairWidth = new System.Windows.Forms.Label();
            this.numEdgePairWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpEdge1Polarity = new System.Windows.Forms.GroupBox();
            this.radEdge1AnyPolarity = new System.Windows.Forms.RadioButton();
            this.radEdge1LightToDark = new System.Windows.Forms.RadioButton();
            this.radEdge1DarkToLight = new System.Windows.Forms.RadioButton();
            this.grpEdge0Polarity = new System.Windows.Forms.GroupBox();
            this.radEdge0AnyPolarity = new System.Windows.Forms.RadioButton();
            this.radEdge0LightToDark = new System.Windows.Forms.RadioButton();
            this.radEdge0DarkToLight = new System.Windows.Forms.RadioButton();
            this.radEdgeModePair = new System.Windows.Forms.RadioButton();
            this.radEdgeModeSingle = new System.Windows.Forms.RadioButton();
            this.numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblContrastThreshold = new System.Windows.Forms.Label();
            this.numFilterHalfSizePixels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblFilterHalfSizePixels = new System.Windows.Forms.Label();
            this.numMaximumResults = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMaximumResults = new System.Windows.Forms.Label();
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
            this.tpgScoring.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.grpResults.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.grpEdgeMode.SuspendLayout();
            this.grpEdge1Polarity.SuspendLayout();
            this.grpEdge0Polarity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 382);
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 354);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgScoring);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 354);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgScoring, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.lblMaximumResults);
            this.tpgSettings.Controls.Add(this.numMaximumResults);
            this.tpgSettings.Controls.Add(this.lblFilterHalfSizePixels);
            this.tpgSettings.Controls.Add(this.numFilterHalfSizePixels);
            this.tpgSettings.Controls.Add(this.lblContrastThreshold);
            this.tpgSettings.Controls.Add(this.numContrastThreshold);
            this.tpgSettings.Controls.Add(this.grpEdgeMode);
            this.tpgSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tpgSettings.Size = new System.Drawing.Size(481, 328);
            this.tpgSettings.Text = "~Settings";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 354);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this.ctrlToolRegion);
            this.tpgRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgRegion.TabIndex = 1;
            this.tpgRegion.Text = "~Region";
            // 
            // ctrlToolRegion
            // 
            this.ctrlToolRegion.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RectangleAffine | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon)));
            this.ctrlToolRegion.Location = new System.Drawing.Point(8, 16);
            this.ctrlToolRegion.Name = "ctrlToolRegion";
            this.ctrlToolRegion.Path = "Region";
            this.ctrlToolRegion.Size = new System.Drawing.Size(230, 262);
            this.ctrlToolRegion.TabIndex = 0;
            // 
            // tpgScoring
            // 
            this.tpgScoring.Controls.Add(this.ctrlCaliperScoring);
            this.tpgScoring.Location = new System.Drawing.Point(4, 22);
            this.tpgScoring.Name = "tpgScoring";
            this.tpgScoring.Size = new System.Drawing.Size(481, 328);
            this.tpgScoring.TabIndex = 1;
            this.tpgScoring.Text = "~Scoring";
            // 
            // ctrlCaliperScoring
            // 
            this.ctrlCaliperScoring.Location = new System.Drawing.Point(2, 4);
            this.ctrlCaliperScoring.Name = "ctrlCaliperScoring";
            this.ctrlCaliperScoring.Size = new System.Drawing.Size(480, 305);
            this.ctrlCaliperScoring.TabIndex = 0;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagnostics);
            this.tpgGraphics.Controls.Add(this.grpResults);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpDiagnostics
            // 
            this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
            this.grpDiagnostics.Controls.Add(this.radShowInputImageNone);
            this.grpDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
            this.grpDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
            this.grpDiagnostics.Controls.Add(this.chkShowAffineTransformedImage);
            this.grpDiagnostics.Controls.Add(this.chkShowRegion);
            this.grpDiagnostics.Location = new System.Drawing.Point(17, 155);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new System.Drawing.Size(455, 117);
            this.grpDiagnostics.TabIndex = 0;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(18, 27);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "~Show Input Image:";
            // 
            // radShowInputImageNone
            // 
            this.radShowInputImageNone.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone, 5U);
            this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
            this.radShowInputImageNone.Location = new System.Drawing.Point(387, 27);
            this.radShowInputImageNone.Name = "radShowInputImageNone";
            this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
            this.radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, CogSubjectInUseModeConstants.Enabled);
            this.radShowInputImageNone.TabIndex = 0;
            this.radShowInputImageNone.Text = "~None";
            this.radShowInputImageNone.UseVisualStyleBackColor = true;
            // 
            // radShowInputImageWithCopy
            // 
            this.radShowInputImageWithCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy, 1U);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy, 4U);
            this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
            this.radShowInputImageWithCopy.Location = new System.Drawing.Point(280, 27);
            this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
            this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
            this.radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
            this.radShowInputImageWithCopy.TabIndex = 0;
            this.radShowInputImageWithCopy.Text = "~With Copy";
            this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
            // 
            // radShowInputImageWithoutCopy
            // 
            this.radShowInputImageWithoutCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy, 4U);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy, 1U);
            this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
            this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point(153, 27);
            this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
            this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
            this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
            this.radShowInputImageWithoutCopy.TabIndex = 0;
            this.radShowInputImageWithoutCopy.Text = "~Without Copy";
            this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
            // 
            // chkShowAffineTransformedImage
            // 
            this.chkShowAffineTransformedImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowAffineTransformedImage, true);
            this.chkShowAffineTransformedImage.Location = new System.Drawing.Point(12, 87);
            this.mPropertyProvider.SetMask(this.chkShowAffineTransformedImage, 32U);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowAffineTransformedImage, true);
            this.chkShowAffineTransformedImage.Name = "chkShowAffineTransformedImage";
            this.mPropertyProvider.SetPath(this.chkShowAffineTransformedImage, "LastRunRecordDiagEnable");
            this.chkShowAffineTransformedImage.Size = new System.Drawing.Size(184, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAffineTransformedImage, CogSubjectInUseModeConstants.Enabled);
            this.chkShowAffineTransformedImage.TabIndex = 0;
            this.chkShowAffineTransformedImage.Text = "~Show Affine Transformed Image";
            this.chkShowAffineTransformedImage.UseVisualStyleBackColor = true;
            // 
            // chkShowRegion
            // 
            this.chkShowRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowRegion, true);
            this.chkShowRegion.Location = new System.Drawing.Point(12, 57);
            this.mPropertyProvider.SetMask(this.chkShowRegion, 16U);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
            this.chkShowRegion.Name = "chkShowRegion";
            this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
            this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, CogSubjectInUseModeConstants.Enabled);
            this.chkShowRegion.TabIndex = 0;
            this.chkShowRegion.Text = "~Show Region";
            this.chkShowRegion.UseVisualStyleBackColor = true;
            // 
            // grpResults
            // 
            this.grpResults.Controls.Add(this.chkShowEdgesOnTransformedImage);
            this.grpResults.Controls.Add(this.chkShowFilteredGraph);
            this.grpResults.Controls.Add(this.chkShowProjectionGraph);
            this.grpResults.Controls.Add(this.chkShowEdgesFound);
            this.grpResults.Location = new System.Drawing.Point(17, 14);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new System.Drawing.Size(455, 129);
            this.grpResults.TabIndex = 1;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "~ Results ";
            // 
            // chkShowEdgesOnTransformedImage
            // 
            this.chkShowEdgesOnTransformedImage.AutoSize = true;
            this.chkShowEdgesOnTransformedImage.Location = new System.Drawing.Point(12, 104);
            this.mPropertyProvider.SetMask(this.chkShowEdgesOnTransformedImage, 16U);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowEdgesOnTransformedImage, true);
            this.chkShowEdgesOnTransformedImage.Name = "chkShowEdgesOnTransformedImage";
            this.mPropertyProvider.SetPath(this.chkShowEdgesOnTransformedImage, "LastRunRecordEnable");
            this.chkShowEdgesOnTransformedImage.Size = new System.Drawing.Size(202, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowEdgesOnTransformedImage, CogSubjectInUseModeConstants.Enabled);
            this.chkShowEdgesOnTransformedImage.TabIndex = 0;
            this.chkShowEdgesOnTransformedImage.Text = "~Show Edges on Transformed Image";
            this.chkShowEdgesOnTransformedImage.UseVisualStyleBackColor = true;
            // 
            // chkShowFilteredGraph
            // 
            this.chkShowFilteredGraph.AutoSize = true;
            this.chkShowFilteredGraph.Location = new System.Drawing.Point(12, 77);
            this.mPropertyProvider.SetMask(this.chkShowFilteredGraph, 8U);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowFilteredGraph, true);
            this.chkShowFilteredGraph.Name = "chkShowFilteredGraph";
            this.mPropertyProvider.SetPath(this.chkShowFilteredGraph, "LastRunRecordEnable");
            this.chkShowFilteredGraph.Size = new System.Drawing.Size(129, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFilteredGraph, CogSubjectInUseModeConstants.Enabled);
            this.chkShowFilteredGraph.TabIndex = 0;
            this.chkShowFilteredGraph.Text = "~Show Filtered Graph";
            this.chkShowFilteredGraph.UseVisualStyleBackColor = true;
            // 
            // chkShowProjectionGraph
            // 
            this.chkShowProjectionGraph.AutoSize = true;
            this.chkShowProjectionGraph.Location = new System.Drawing.Point(12, 50);
            this.mPropertyProvider.SetMask(this.chkShowProjectionGraph, 4U);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowProjectionGraph, true);
            this.chkShowProjectionGraph.Name = "chkShowProjectionGraph";
            this.mPropertyProvider.SetPath(this.chkShowProjectionGraph, "LastRunRecordEnable");
            this.chkShowProjectionGraph.Size = new System.Drawing.Size(142, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowProjectionGraph, CogSubjectInUseModeConstants.Enabled);
            this.chkShowProjectionGraph.TabIndex = 0;
            this.chkShowProjectionGraph.Text = "~Show Projection Graph";
            this.chkShowProjectionGraph.UseVisualStyleBackColor = true;
            // 
            // chkShowEdgesFound
            // 
            this.chkShowEdgesFound.AutoSize = true;
            this.chkShowEdgesFound.Location = new System.Drawing.Point(12, 24);
            this.mPropertyProvider.SetMask(this.chkShowEdgesFound, 2U);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowEdgesFound, true);
            this.chkShowEdgesFound.Name = "chkShowEdgesFound";
            this.mPropertyProvider.SetPath(this.chkShowEdgesFound, "LastRunRecordEnable");
            this.chkShowEdgesFound.Size = new System.Drawing.Size(129, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowEdgesFound, CogSubjectInUseModeConstants.Enabled);
            this.chkShowEdgesFound.TabIndex = 0;
            this.chkShowEdgesFound.Text = "~Show Edges Found ";
            this.chkShowEdgesFound.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.ctrlCaliperResults);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 325);
            this.tpgResults.TabIndex = 1;
            this.tpgResults.Text = "~Results";
            // 
            // ctrlCaliperResults
            // 
            this.ctrlCaliperResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlCaliperResults.Location = new System.Drawing.Point(0, 0);
            this.ctrlCaliperResults.Name = "ctrlCaliperResults";
            this.ctrlCaliperResults.SelectedID = -1;
            this.ctrlCaliperResults.Size = new System.Drawing.Size(481, 328);
            this.ctrlCaliperResults.TabIndex = 0;
            // 
            // grpEdgeMode
            // 
            this.grpEdgeMode.Controls.Add(this.lblDivider);
            this.grpEdgeMode.Controls.Add(this.lblEdgePairWidth);
            this.grpEdgeMode.Controls.Add(this.numEdgePairWidth);
            this.grpEdgeMode.Controls.Add(this.grpEdge1Polarity);
            this.grpEdgeMode.Controls.Add(this.grpEdge0Polarity);
            this.grpEdgeMode.Controls.Add(this.radEdgeModePair);
            this.grpEdgeMode.Controls.Add(this.radEdgeModeSingle);
            this.grpEdgeMode.Location = new System.Drawing.Point(12, 21);
            this.grpEdgeMode.Name = "grpEdgeMode";
            this.grpEdgeMode.Size = new System.Drawing.Size(430, 154);
            this.grpEdgeMode.TabIndex = 0;
            this.grpEdgeMode.TabStop = false;
            this.grpEdgeMode.Text = "~Edge Mode";
            // 
            // lblDivider
            // 
            this.lblDivider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblDivider.AutoSize = true;
            this.lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDivider.Location = new System.Drawing.Point(0, 32);
            this.lblDivider.MaximumSize = new System.Drawing.Size(0, 2);
            this.lblDivider.MinimumSize = new System.Drawing.Size(429, 2);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(429, 2);
            this.lblDivider.TabIndex = 7;
            // 
            // lblEdgePairWidth
            // 
            this.lblEdgePairWidth.AutoSize = true;
            this.lblEdgePairWidth.Enabled = false;
            this.lblEdgePairWidth.Location = new System.Drawing.Point(130, 127);
            this.lblEdgePairWidth.Name = "lblEdgePairWidth";
            this.lblEdgePairWidth.Size = new System.Drawing.Size(94, 13);
            this.lblEdgePairWidth.TabIndex = 6;
            this.lblEdgePairWidth.Text = "~Edge Pair Width:";
            // 
            // numEdgePairWidth
            // 
            this.mElectricProvider.SetElectric(this.numEdgePairWidth, true);
            this.numEdgePairWidth.Location = new System.Drawing.Point(305, 125);
            this.numEdgePairWidth.Minimum = 0D;
            this.numEdgePairWidth.Name = "numEdgePairWidth";
            this.numEdgePairWidth.Size = new System.Drawing.Size(90, 20);
            this.numEdgePairWidth.TabIndex = 5;
            this.numEdgePairWidth.Value = 10D;
            this.numEdgePairWidth.ValueChanged += new System.EventHandler(this.numEdgePairWidth_ValueChanged);
            // 
            // grpEdge1Polarity
            // 
            this.grpEdge1Polarity.Controls.Add(this.radEdge1AnyPolarity);
            this.grpEdge1Polarity.Controls.Add(this.radEdge1LightToDark);
            this.grpEdge1Polarity.Controls.Add(this.radEdge1DarkToLight);
            this.grpEdge1Polarity.Enabled = false;
            this.grpEdge1Polarity.Location = new System.Drawing.Point(225, 45);
            this.grpEdge1Polarity.Name = "grpEdge1Polarity";
            this.grpEdge1Polarity.Size = new System.Drawing.Size(170, 74);
            this.grpEdge1Polarity.TabIndex = 4;
            this.grpEdge1Polarity.TabStop = false;
            this.grpEdge1Polarity.Text = "~Edge 1 Polarity";
            // 
            // radEdge1AnyPolarity
            // 
            this.radEdge1AnyPolarity.AutoSize = true;
            this.mPropertyProvider.SetBitsToSetMask(this.radEdge1AnyPolarity, 3U);
            this.radEdge1AnyPolarity.Checked = true;
            this.mElectricProvider.SetElectric(this.radEdge1AnyPolarity, true);
            this.mElectricProvider.SetElectricIconHidden(this.radEdge1AnyPolarity, true);
            this.radEdge1AnyPolarity.Location = new System.Drawing.Point(15, 52);
            this.radEdge1AnyPolarity.Name = "radEdge1AnyPolarity";
            this.mPropertyProvider.SetPath(this.radEdge1AnyPolarity, "RunParams.Edge1Polarity");
            this.radEdge1AnyPolarity.Size = new System.Drawing.Size(87, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1AnyPolarity, CogSubjectInUseModeConstants.Enabled);
            this.radEdge1AnyPolarity.TabIndex = 5;
            this.radEdge1AnyPolarity.TabStop = true;
            this.radEdge1AnyPolarity.Text = "~Any Polarity";
            this.radEdge1AnyPolarity.UseVisualStyleBackColor = true;
            // 
            // radEdge1LightToDark
            // 
            this.radEdge1LightToDark.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radEdge1LightToDark, 1U);
            this.mPropertyProvider.SetBitsToSetMask(this.radEdge1LightToDark, 2U);
            this.mElectricProvider.SetElectric(this.radEdge1LightToDark, true);
            this.mElectricProvider.SetElectricIconHidden(this.radEdge1LightToDark, true);
            this.radEdge1LightToDark.Location = new System.Drawing.Point(15, 34);
            this.radEdge1LightToDark.Name = "radEdge1LightToDark";
            this.mPropertyProvider.SetPath(this.radEdge1LightToDark, "RunParams.Edge1Polarity");
            this.radEdge1LightToDark.Size = new System.Drawing.Size(93, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1LightToDark, CogSubjectInUseModeConstants.Enabled);
            this.radEdge1LightToDark.TabIndex = 4;
            this.radEdge1LightToDark.Text = "~Light to Dark";
            this.radEdge1LightToDark.UseVisualStyleBackColor = true;
            // 
            // radEdge1DarkToLight
            // 
            this.radEdge1DarkToLight.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radEdge1DarkToLight, 2U);
            this.mPropertyProvider.SetBitsToSetMask(this.radEdge1DarkToLight, 1U);
            this.mElectricProvider.SetElectric(this.radEdge1DarkToLight, true);
            this.radEdge1DarkToLight.Location = new System.Drawing.Point(15, 16);
            this.radEdge1DarkToLight.Name = "radEdge1DarkToLight";
            this.mPropertyProvider.SetPath(this.radEdge1DarkToLight, "RunParams.Edge1Polarity");
            this.radEdge1DarkToLight.Size = new System.Drawing.Size(93, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1DarkToLight, CogSubjectInUseModeConstants.Enabled);
            this.radEdge1DarkToLight.TabIndex = 3;
            this.radEdge1DarkToLight.Text = "~Dark to Light";
            this.radEdge1DarkToLight.UseVisualStyleBackColor = true;
            // 
            // grpEdge0Polarity
            // 
            this.grpEdge0Polarity.Controls.Add(this.radEdge0AnyPolarity);
            this.grpEdge0Polarity.Controls.Add(this.radEdge0LightToDark);
            this.grpEdge0Polarity.Controls.Add(this.radEdge0DarkToLight);
            this.grpEdge0Polarity.Location = new System.Drawing.Point(32, 45);
            this.grpEdge0Polarity.Name = "grpEdge0Polarity";
            this.grpEdge0Polarity.Size = new System.Drawing.Size(170, 74);
            this.grpEdge0Polarity.TabIndex = 3;
            this.grpEdge0Polarity.TabStop = false;
            this.grpEdge0Polarity.Text = "~Edge 0 Polarity";
            // 
            // radEdge0AnyPolarity
            // 
            this.radEdge0AnyPolarity.AutoSize = true;
            this.mPropertyProvider.SetBitsToSetMask(this.radEdge0AnyPolarity, 3U);
            this.radEdge0AnyPolarity.Checked = true;
            this.mElectricProvider.SetElectric(this.radEdge0AnyPolarity, true);
            this.mElectricProvider.SetElectricIconHidden(this.radEdge0AnyPolarity, true);
            this.radEdge0AnyPolarity.Location = new System.Drawing.Point(24, 52);
            this.radEdge0AnyPolarity.Name = "radEdge0AnyPolarity";
            this.mPropertyProvider.SetPath(this.radEdge0AnyPolarity, "RunParams.Edge0Polarity");
            this.radEdge0AnyPolarity.Size = new System.Drawing.Size(87, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0AnyPolarity, CogSubjectInUseModeConstants.Enabled);
            this.radEdge0AnyPolarity.TabIndex = 2;
            this.radEdge0AnyPolarity.TabStop = true;
            this.radEdge0AnyPolarity.Text = "~Any Polarity";
            this.radEdge0AnyPolarity.UseVisualStyleBackColor = true;
            // 
            // radEdge0LightToDark
            // 
            this.radEdge0LightToDark.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radEdge0LightToDark, 1U);
            this.mPropertyProvider.SetBitsToSetMask(this.radEdge0LightToDark, 2U);
            this.mElectricProvider.SetElectric(this.radEdge0LightToDark, true);
            this.mElectricProvider.SetElectricIconHidden(this.radEdge0LightToDark, true);
            this.radEdge0LightToDark.Location = new System.Drawing.Point(24, 34);
            this.radEdge0LightToDark.Name = "radEdge0LightToDark";
            this.mPropertyProvider.SetPath(this.radEdge0LightToDark, "RunParams.Edge0Polarity");
            this.radEdge0LightToDark.Size = new System.Drawing.Size(93, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0LightToDark, CogSubjectInUseModeConstants.Enabled);
            this.radEdge0LightToDark.TabIndex = 1;
            this.radEdge0LightToDark.Text = "~Light to Dark";
            this.radEdge0LightToDark.UseVisualStyleBackColor = true;
            // 
            // radEdge0DarkToLight
            // 
            this.radEdge0DarkToLight.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radEdge0DarkToLight, 2U);
            this.mPropertyProvider.SetBitsToSetMask(this.radEdge0DarkToLight, 1U);
            this.mElectricProvider.SetElectric(this.radEdge0DarkToLight, true);
            this.radEdge0DarkToLight.Location = new System.Drawing.Point(24, 16);
            this.radEdge0DarkToLight.Name = "radEdge0DarkToLight";
            this.mPropertyProvider.SetPath(this.radEdge0DarkToLight, "RunParams.Edge0Polarity");
            this.radEdge0DarkToLight.Size = new System.Drawing.Size(93, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0DarkToLight, CogSubjectInUseModeConstants.Enabled);
            this.radEdge0DarkToLight.TabIndex = 0;
            this.radEdge0DarkToLight.Text = "~Dark to Light";
            this.radEdge0DarkToLight.UseVisualStyleBackColor = true;
            // 
            // radEdgeModePair
            // 
            this.radEdgeModePair.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radEdgeModePair, 1U);
            this.mPropertyProvider.SetBitsToSetMask(this.radEdgeModePair, 2U);
            this.mElectricProvider.SetElectric(this.radEdgeModePair, true);
            this.mElectricProvider.SetElectricIconHidden(this.radEdgeModePair, true);
            this.radEdgeModePair.Location = new System.Drawing.Point(240, 10);
            this.radEdgeModePair.Name = "radEdgeModePair";
            this.radEdgeModePair.Size = new System.Drawing.Size(78, 17);
            this.radEdgeModePair.TabIndex = 2;
            this.radEdgeModePair.Text = "~Edge Pair";
            this.radEdgeModePair.UseVisualStyleBackColor = true;
            // 
            // radEdgeModeSingle
            // 
            this.radEdgeModeSingle.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radEdgeModeSingle, 2U);
            this.mPropertyProvider.SetBitsToSetMask(this.radEdgeModeSingle, 1U);
            this.radEdgeModeSingle.Checked = true;
            this.mElectricProvider.SetElectric(this.radEdgeModeSingle, true);
            this.radEdgeModeSingle.Location = new System.Drawing.Point(100, 10);
            this.radEdgeModeSingle.Name = "radEdgeModeSingle";
            this.radEdgeModeSingle.Size = new System.Drawing.Size(89, 17);
            this.radEdgeModeSingle.TabIndex = 1;
            this.radEdgeModeSingle.TabStop = true;
            this.radEdgeModeSingle.Text = "~Single Edge";
            this.radEdgeModeSingle.UseVisualStyleBackColor = true;
            this.radEdgeModeSingle.CheckedChanged += new System.EventHandler(this.radEdgeModeSingle_CheckedChanged);
            // 
            // numContrastThreshold
            // 
            this.mElectricProvider.SetElectric(this.numContrastThreshold, true);
            this.numContrastThreshold.Location = new System.Drawing.Point(270, 190);
            this.numContrastThreshold.Maximum = 65535D;
            this.numContrastThreshold.Minimum = 0D;
            this.numContrastThreshold.Name = "numContrastThreshold";
            this.mPropertyProvider.SetPath(this.numContrastThreshold, "RunParams.ContrastThreshold");
            this.numContrastThreshold.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numContrastThreshold, CogSubjectInUseModeConstants.Enabled);
            this.numContrastThreshold.TabIndex = 1;
            this.numContrastThreshold.Value = 5D;
            // 
            // lblContrastThreshold
            // 
            this.lblContrastThreshold.AutoSize = true;
            this.lblContrastThreshold.Location = new System.Drawing.Point(41, 192);
            this.lblContrastThreshold.Name = "lblContrastThreshold";
            this.lblContrastThreshold.Size = new System.Drawing.Size(106, 13);
            this.lblContrastThreshold.TabIndex = 2;
            this.lblContrastThreshold.Text = "~Contrast Threshold:";
            // 
            // numFilterHalfSizePixels
            // 
            this.mElectricProvider.SetElectric(this.numFilterHalfSizePixels, true);
            this.numFilterHalfSizePixels.Location = new System.Drawing.Point(270, 220);
            this.numFilterHalfSizePixels.Maximum = 32767D;
            this.numFilterHalfSizePixels.Minimum = 1D;
            this.numFilterHalfSizePixels.Name = "numFilterHalfSizePixels";
            this.mPropertyProvider.SetPath(this.numFilterHalfSizePixels, "RunParams.FilterHalfSizeInPixels");
            this.numFilterHalfSizePixels.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numFilterHalfSizePixels, CogSubjectInUseModeConstants.Enabled);
            this.numFilterHalfSizePixels.TabIndex = 3;
            this.numFilterHalfSizePixels.Value = 2D;
            // 
            // lblFilterHalfSizePixels
            // 
            this.lblFilterHalfSizePixels.AutoSize = true;
            this.lblFilterHalfSizePixels.Location = new System.Drawing.Point(41, 222);
            this.lblFilterHalfSizePixels.Name = "lblFilterHalfSizePixels";
            this.lblFilterHalfSizePixels.Size = new System.Drawing.Size(114, 13);
            this.lblFilterHalfSizePixels.TabIndex = 4;
            this.lblFilterHalfSizePixels.Text = "~Filter Half Size Pixels:";
            // 
            // numMaximumResults
            // 
            this.mElectricProvider.SetElectric(this.numMaximumResults, true);
            this.numMaximumResults.Location = new System.Drawing.Point(270, 250);
            this.numMaximumResults.Maximum = 32767D;
            this.numMaximumResults.Minimum = 0D;
            this.numMaximumResults.Name = "numMaximumResults";
            this.mPropertyProvider.SetPath(this.numMaximumResults, "RunParams.MaxResults");
            this.numMaximumResults.Size = new System.Drawing.Size(60, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMaximumResults, CogSubjectInUseModeConstants.Enabled);
            this.numMaximumResults.TabIndex = 5;
            this.numMaximumResults.Value = 1D;
            // 
            // lblMaximumResults
            // 
            this.lblMaximumResults.AutoSize = true;
            this.lblMaximumResults.Location = new System.Drawing.Point(41, 252);
            this.lblMaximumResults.Name = "lblMaximumResults";
            this.lblMaximumResults.Size = new System.Drawing.Size(99, 13);
            this.lblMaximumResults.TabIndex = 6;
            this.lblMaximumResults.Text = "~Maximum Results:";
            // 
            // CogCaliperEditV2
            // 
            this.Name = "CogCaliperEditV2";
            this.Size = new System.Drawing.Size(748, 399);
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
            this.tpgRegion.ResumeLayout(false);
            this.tpgScoring.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.grpEdgeMode.ResumeLayout(false);
            this.grpEdgeMode.PerformLayout();
            this.grpEdge1Polarity.ResumeLayout(false);
            this.grpEdge1Polarity.PerformLayout();
            this.grpEdge0Polarity.ResumeLayout(false);
            this.grpEdge0Polarity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
