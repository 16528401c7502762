/*
 * Provides a tool-edit control for a find-ellipse tool: it shows the tool's run parameters across
 * several tabs, writes user edits back to the tool, and displays the ellipse, elliptical-arc and
 * per-point results of the last run. When the base class hands over a subject,
 * InitializeFromSubject caches the tool's RunParams and CaliperRunParams and hooks their Changed
 * events. It then fills each tab. Later changes arrive through SubjectValuesChanged,
 * runParams_Changed and caliperRunParams_Changed, which refresh only the tabs whose flag bits are
 * set. Most fields are bound to subject property paths by the property provider. The edge-pair
 * width and edge-mode controls are handled by hand, with in-use flags that suppress echo events.
 * Point selection is kept in step between the point-results table, the floating results window and
 * the composite shapes in the last run record.
 */
namespace Cognex.VisionPro.Caliper
{
  #region namespace imports
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Cognex.VisionPro;
  using Cognex.VisionPro.Caliper.Implementation.Internal;
  using Cognex.VisionPro.Implementation;
  #endregion

  #region class CogFindEllipseEditV2
  /// <summary>
  /// A control used to edit a CogFindEllipseTool's
  /// parameters and examine the results of the tool's execution.
  /// </summary>
  [ToolboxBitmap(typeof(CogFindEllipseEditV2)), ToolboxItem(true)]
  public class CogFindEllipseEditV2 : CogToolEditControlBaseV2
  {
    #region Delegates
    /// <summary>
    /// Wraps SetEdgePairWidth so the call can be put on the property provider's DelegateQueue and
    /// run later, while the subject is in use.
    /// </summary>
    private delegate void SetEdgePairWidthDelegate(double dWidth);
    /// <summary>
    /// Wraps SetSelectedResultGraphic so the call can be put on the LoopSafeDelegateQueue while the
    /// subject is in use.
    /// </summary>
    private delegate void SetSelectedResultGraphicDelegate(int iD);
    #endregion

    #region Private Member Variables
    /// <summary>
    /// Held by SetupCaliperSettingsTab while it writes the subject's width into numEdgePairWidth.
    /// numEdgePairWidth_ValueChanged checks it, so that write is not sent back to the subject.
    /// </summary>
    private CogInUseFlag mEdgePairWidthFlag = new CogInUseFlag();
    /// <summary>
    /// Held while SetupCaliperSettingsTab sets the edge-mode radio buttons from the subject.
    /// Without it, radEdgeModeSingle_CheckedChanged would flip the tool's edge mode again.
    /// </summary>
    private CogInUseFlag mEdgeModeFlag = new CogInUseFlag();

    /// <summary>
    /// Cached copy of the caliper's EdgeMode. It falls back to SingleEdge whenever there are no
    /// caliper params, and SetupEdgePairWidthEnablement reads it to decide enablement.
    /// </summary>
    private CogCaliperEdgeModeConstants mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
    /// <summary>
    /// RunParams object whose Changed event this control is hooked to. It is kept so the same
    /// handler can be removed when the subject changes or the control is disposed.
    /// </summary>
    private CogFindEllipse mRunParams = null;
    /// <summary>
    /// CaliperRunParams object currently hooked for Changed events. runParams_Changed replaces it
    /// when the tool swaps in a new caliper object.
    /// </summary>
    private CogCaliper mCaliperRunParams = null;

    /// <summary>
    /// Floating results window made by CreateFloatingResultsControl. It stays null until the base
    /// class asks for it, so every use is null-checked.
    /// </summary>
    private Caliper.Implementation.Internal.CogFindEllipseResultsCtrl ctrlFloatingResults = null;
    #endregion

    #region Construction and Initialization
    /// <summary>
    /// The constructor initializes the controls, registers the child
    /// editing controls for multithreaded subject access and localizes
    /// the displayed strings.
    /// </summary>
    public CogFindEllipseEditV2() : base(true)
    {
      // Must run before the RegisterComponent calls and LocalizeStrings, because both use the
      // child controls created here.
      InitializeComponent();		// required by component designer, do not remove

      // register for multithreaded subject access
      this.RegisterComponent(this.ctrlExpectedEllipticalArc);
      // Together with the neighbouring calls, registers the embedded sub-editors with the base
      // class for multithreaded subject access.
      this.RegisterComponent(this.ctrlCaliperScoring);
      this.RegisterComponent(this.ctrlEllipseResult);
      this.RegisterComponent(this.ctrlEllipticalArcResult);
      // add a selected ID changed handler to the point results
      this.ctrlPointResults.SelectedIDChanged += new CogFindEllipseResultsCtrl.SelectedIDChangedDelegate(this.ctrlPointResults_SelectedIDChanged);

      // Runs after InitializeComponent, so these texts replace the designer texts that begin with
      // a tilde.
      this.LocalizeStrings();
    }
    #endregion

    #region Localization
    /// <summary>
    /// Looks up a localized string by key in the caliper controls resource table. LocalizeStrings
    /// and the help caption use this table.
    /// </summary>
    private string GetLocalText(string key)
    {
      return CogLocalizer.GetString(typeof(Implementation.Resources.CogCaliperControlsResourceKeys), key);
    }

    /// <summary>
    /// Sets each tab caption, group caption, label and radio text, and the matching tooltip, from
    /// resource keys. Some ellipse controls reuse keys shared with the line-finding editor.
    /// </summary>
    private void LocalizeStrings()
    {
      this.tpgSettings.Text = this.GetLocalText("RkCaliperTabCaptionSettings");
      this.tpgCaliperSettings.Text = this.GetLocalText("RkFindLineTabCaptionCaliperSettings");
      this.tpgCaliperScoring.Text = this.GetLocalText("RkFindLineTabCaptionCaliperScoring");
      this.tpgGraphics.Text = this.GetLocalText("RkCaliperTabCaptionGraphics");
      this.tpgResults.Text = this.GetLocalText("RkCaliperTabCaptionResults");
      this.tpgPointResults.Text = this.GetLocalText("RkFindLineTabCaptionPointResults");

      this.grpCaliper.Text = this.GetLocalText("RkFindLineSettingsCaliper");
      this.mToolTips.SetToolTip(this.grpCaliper, this.GetLocalText("RkFindLineSettingsTipCaliper"));
      this.grpExpectedEllipticalArc.Text = this.GetLocalText("RkFindEllipseSettingsExpectedEllipticalArc");
      this.mToolTips.SetToolTip(this.grpExpectedEllipticalArc, this.GetLocalText("RkFindEllipseSettingsTipExpectedEllipticalArc"));
      this.lblNumberOfCalipers.Text = this.GetLocalText("RkFindLineSettingsNumberOfCalipers");
      this.mToolTips.SetToolTip(this.lblNumberOfCalipers, this.GetLocalText("RkFindEllipseSettingsTipNumberOfCalipers"));
      this.mToolTips.SetToolTip(this.numNumberOfCalipers, this.GetLocalText("RkFindEllipseSettingsTipNumberOfCalipers"));
      this.lblSearchLength.Text = this.GetLocalText("RkFindLineSettingsSearchLength");
      this.mToolTips.SetToolTip(this.lblSearchLength, this.GetLocalText("RkFindLineSettingsTipSearchLength"));
      this.mToolTips.SetToolTip(this.numSearchLength, this.GetLocalText("RkFindLineSettingsTipSearchLength"));
      this.lblProjectionLength.Text = this.GetLocalText("RkFindLineSettingsProjectionLength");
      this.mToolTips.SetToolTip(this.lblProjectionLength, this.GetLocalText("RkFindLineSettingsTipProjectionLength"));
      this.mToolTips.SetToolTip(this.numProjectionLength, this.GetLocalText("RkFindLineSettingsTipProjectionLength"));
      this.lblSearchDirection.Text = this.GetLocalText("RkFindLineSettingsSearchDirection");
      this.mToolTips.SetToolTip(this.lblSearchDirection, this.GetLocalText("RkFindEllipseSettingsTipSearchDirection"));
      this.radInward.Text = this.GetLocalText("RkFindEllipseSettingsInward");
      this.mToolTips.SetToolTip(this.radInward, this.GetLocalText("RkFindEllipseSettingsTipInward"));
      this.radOutward.Text = this.GetLocalText("RkFindEllipseSettingsOutward");
      this.mToolTips.SetToolTip(this.radOutward, this.GetLocalText("RkFindEllipseSettingsTipOutward"));
      this.grpFitter.Text = this.GetLocalText("RkFindLineSettingsFitter");
      this.mToolTips.SetToolTip(this.grpFitter, this.GetLocalText("RkFindLineSettingsTipFitter"));
      this.chkFitConstraintAccurateRMSError.Text = this.GetLocalText("RkFindEllipseFitConstraintAccurateRMSError");
      this.mToolTips.SetToolTip(this.chkFitConstraintAccurateRMSError, this.GetLocalText("RkFindEllipseFitConstraintAccurateRMSErrorTip"));
      this.chkFitConstraintOrientation.Text = this.GetLocalText("RkFindEllipseFitConstraintOrientation");
      this.mToolTips.SetToolTip(this.chkFitConstraintOrientation, this.GetLocalText("RkFindEllipseFitConstraintOrientationTip"));
      this.lblExpectedOrientation.Text = this.GetLocalText("RkFindEllipseExpectedOrientation");
      this.mToolTips.SetToolTip(this.lblExpectedOrientation, this.GetLocalText("RkFindEllipseExpectedOrientationTip"));
      this.mToolTips.SetToolTip(this.numExpectedOrientation, this.GetLocalText("RkFindEllipseExpectedOrientationTip"));
      this.lblNumberToIgnore.Text = this.GetLocalText("RkFindLineSettingsNumberToIgnore");
      this.mToolTips.SetToolTip(this.lblNumberToIgnore, this.GetLocalText("RkFindLineSettingsTipNumberToIgnore"));
      this.mToolTips.SetToolTip(this.numNumberToIgnore, this.GetLocalText("RkFindLineSettingsTipNumberToIgnore"));
      this.chkDecrementNumberToIgnore.Text = this.GetLocalText("RkFindLineSettingsDecrementNumberToIgnore");
      this.mToolTips.SetToolTip(this.chkDecrementNumberToIgnore, this.GetLocalText("RkFindLineSettingsTipDecrementNumberToIgnore"));

      this.grpEdgeMode.Text = this.GetLocalText("RkCaliperSettingsEdgeMode");
      this.mToolTips.SetToolTip(this.grpEdgeMode, this.GetLocalText("RkCaliperSettingsTipEdgeMode"));
      this.radEdgeModeSingle.Text = this.GetLocalText("RkCaliperSettingsSingleEdge");
      this.mToolTips.SetToolTip(this.radEdgeModeSingle, this.GetLocalText("RkCaliperSettingsTipSingleEdge"));
      this.radEdgeModePair.Text = this.GetLocalText("RkCaliperSettingsEdgePair");
      this.mToolTips.SetToolTip(this.radEdgeModePair, this.GetLocalText("RkCaliperSettingsTipEdgePair"));
      this.grpEdge0Polarity.Text = this.GetLocalText("RkCaliperSettingsEdge0Polarity");
      this.mToolTips.SetToolTip(this.grpEdge0Polarity, this.GetLocalText("RkCaliperSettingsTipEdge0Polarity"));
      this.grpEdge1Polarity.Text = this.GetLocalText("RkCaliperSettingsEdge1Polarity");
      this.mToolTips.SetToolTip(this.grpEdge1Polarity, this.GetLocalText("RkCaliperSettingsTipEdge1Polarity"));
      this.radEdge0DarkToLight.Text = this.GetLocalText("RkCaliperSettingsDarkToLight");
      this.mToolTips.SetToolTip(this.radEdge0DarkToLight, this.GetLocalText("RkCaliperSettingsTipDarkToLight"));
      this.radEdge0LightToDark.Text = this.GetLocalText("RkCaliperSettingsLightToDark");
      this.mToolTips.SetToolTip(this.radEdge0LightToDark, this.GetLocalText("RkCaliperSettingsTipLightToDark"));
      this.radEdge0AnyPolarity.Text = this.GetLocalText("RkCaliperSettingsAnyPolarity");
      this.mToolTips.SetToolTip(this.radEdge0AnyPolarity, this.GetLocalText("RkCaliperSettingsTipAnyPolarity"));
      this.radEdge1DarkToLight.Text = this.GetLocalText("RkCaliperSettingsDarkToLight");
      this.mToolTips.SetToolTip(this.radEdge1DarkToLight, this.GetLocalText("RkCaliperSettingsTipDarkToLight"));
      this.radEdge1LightToDark.Text = this.GetLocalText("RkCaliperSettingsLightToDark");
      this.mToolTips.SetToolTip(this.radEdge1LightToDark, this.GetLocalText("RkCaliperSettingsTipLightToDark"));
      this.radEdge1AnyPolarity.Text = this.GetLocalText("RkCaliperSettingsAnyPolarity");
      this.mToolTips.SetToolTip(this.radEdge1AnyPolarity, this.GetLocalText("RkCaliperSettingsTipAnyPolarity"));
      this.lblEdgePairWidth.Text = this.GetLocalText("RkCaliperSettingsEdgePairWidth");
      this.mToolTips.SetToolTip(this.lblEdgePairWidth, this.GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
      this.mToolTips.SetToolTip(this.numEdgePairWidth, this.GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
      this.lblContrastThreshold.Text = this.GetLocalText("RkCaliperSettingsContrastThreshold");
      this.mToolTips.SetToolTip(this.lblContrastThreshold, this.GetLocalText("RkCaliperSettingsTipContrastThreshold"));
      this.mToolTips.SetToolTip(this.numContrastThreshold, this.GetLocalText("RkCaliperSettingsTipContrastThreshold"));
      this.lblFilterHalfSizePixels.Text = this.GetLocalText("RkCaliperSettingsFilterHalfSizePixels");
      this.mToolTips.SetToolTip(this.lblFilterHalfSizePixels, this.GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));
      this.mToolTips.SetToolTip(this.numFilterHalfSizePixels, this.GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));

      this.grpInputs.Text = this.GetLocalText("RkFindLineGraphicsInputs");
      // Uses the same key as the Results tab caption.
      this.grpResults.Text = this.GetLocalText("RkCaliperTabCaptionResults"); ;
      this.grpDiagnostics.Text = this.GetLocalText("RkCaliperGraphicsDiagnostics");
      this.mToolTips.SetToolTip(this.grpDiagnostics, this.GetLocalText("RkCaliperGraphicsTipDiagnostics"));

      this.chkShowAllCaliperRegionsInputs.Text = this.GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
      this.mToolTips.SetToolTip(this.chkShowAllCaliperRegionsInputs, this.GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegionsInputs"));
      this.chkShowBestFitEllipse.Text = this.GetLocalText("RkFindEllipseGraphicsShowBestFitEllipse");
      this.mToolTips.SetToolTip(this.chkShowBestFitEllipse, this.GetLocalText("RkFindEllipseGraphicsTipShowBestFitEllipse"));
      this.chkShowBestFitEllipticalArc.Text = this.GetLocalText("RkFindEllipseGraphicsShowBestFitEllipticalArc");
      this.mToolTips.SetToolTip(this.chkShowBestFitEllipticalArc, this.GetLocalText("RkFindEllipseGraphicsTipShowBestFitEllipticalArc"));
      this.chkShowUsedFitterDataPoints.Text = this.GetLocalText("RkFindLineGraphicsShowUsedFitterDataPoints");
      this.mToolTips.SetToolTip(this.chkShowUsedFitterDataPoints, this.GetLocalText("RkFindLineGraphicsTipShowUsedFitterDataPoints"));
      this.chkShowIgnoredFitterDataPoints.Text = this.GetLocalText("RkFindLineGraphicsShowIgnoredFitterDataPoints");
      this.mToolTips.SetToolTip(this.chkShowIgnoredFitterDataPoints, this.GetLocalText("RkFindLineGraphicsTipShowIgnoredFitterDataPoints"));
      this.chkShowCaliperEdgesFound.Text = this.GetLocalText("RkFindLineGraphicsShowCaliperEdgesFound");
      this.mToolTips.SetToolTip(this.chkShowCaliperEdgesFound, this.GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFound"));
      this.chkShowAllCaliperRegions.Text = this.GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
      this.mToolTips.SetToolTip(this.chkShowAllCaliperRegions, this.GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegions"));
      this.chkShowProjectionGraphs.Text = this.GetLocalText("RkFindLineGraphicsShowProjectionGraphs");
      this.mToolTips.SetToolTip(this.chkShowProjectionGraphs, this.GetLocalText("RkFindLineGraphicsTipShowProjectionGraphs"));
      this.chkShowFilteredGraphs.Text = this.GetLocalText("RkFindLineGraphicsShowFilteredGraphs");
      this.mToolTips.SetToolTip(this.chkShowFilteredGraphs, this.GetLocalText("RkFindLineGraphicsTipShowFilteredGraphs"));
      this.chkShowCaliperEdgesFoundOnProjectionImage.Text = this.GetLocalText("RkFindLineGraphicsShowCaliperEdgesFoundOnProjectionImage");
      this.mToolTips.SetToolTip(this.chkShowCaliperEdgesFoundOnProjectionImage, this.GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFoundOnProjectionImage"));
      this.lblShowInputImage.Text = this.GetLocalText("RkCaliperGraphicsShowInputImage");
      this.mToolTips.SetToolTip(this.lblShowInputImage, this.GetLocalText("RkCaliperGraphicsTipShowInputImage"));
      this.radShowInputImageWithoutCopy.Text = this.GetLocalText("RkCaliperGraphicsShowInputImageWithoutCopy");
      this.mToolTips.SetToolTip(this.radShowInputImageWithoutCopy, this.GetLocalText("RkCaliperGraphicsTipShowInputImageWithoutCopy"));
      this.radShowInputImageWithCopy.Text = this.GetLocalText("RkCaliperGraphicsShowInputImageWithCopy");
      this.mToolTips.SetToolTip(this.radShowInputImageWithCopy, this.GetLocalText("RkCaliperGraphicsTipShowInputImageWithCopy"));
      this.radShowInputImageNone.Text = this.GetLocalText("RkCaliperGraphicsShowInputImageNone");
      this.mToolTips.SetToolTip(this.radShowInputImageNone, this.GetLocalText("RkCaliperGraphicsTipShowInputImageNone"));
      this.chkShowAffineTransformedImage.Text = this.GetLocalText("RkCaliperGraphicsShowAffineTransformedImage");
      this.mToolTips.SetToolTip(this.chkShowAffineTransformedImage, this.GetLocalText("RkFindLineGraphicsTipShowAffineTransformedImage"));
      this.chkShowExpectedEllipticalArc.Text = this.GetLocalText("RkFindEllipseGraphicsShowExpectedEllipticalArc");
      this.mToolTips.SetToolTip(this.chkShowExpectedEllipticalArc, this.GetLocalText("RkFindEllipseGraphicsTipShowExpectedEllipticalArc"));

      this.grpEllipseResult.Text = this.GetLocalText("RkFindEllipseResultsEllipse");
      this.mToolTips.SetToolTip(this.grpEllipseResult, this.GetLocalText("RkFindEllipseResultsTipEllipse"));
      this.grpEllipticalArcResult.Text = this.GetLocalText("RkFindEllipseResultsEllipticalArc");
      this.mToolTips.SetToolTip(this.grpEllipticalArcResult, this.GetLocalText("RkFindEllipseResultsTipEllipticalArc"));
    }
    #endregion

    #region Subject Event Handling
    /// <summary>
    /// Rebuilds the cached parameter references for the current subject. Old handlers are removed
    /// first, so a subject change never leaves two subscriptions. mEdgeMode is reset to SingleEdge
    /// before any lookup, so a missing subject or missing caliper params leaves it at that default.
    /// </summary>
    private void InitParamsFromSubject()
    {
      if (this.mRunParams != null)
        this.mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
      this.mRunParams = null;

      if (this.mCaliperRunParams != null)
        this.mCaliperRunParams.Changed -= new CogChangedEventHandler(this.caliperRunParams_Changed);
      this.mCaliperRunParams = null;

      this.mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;

      // A subject without RunParams leaves both caches null. The enablement methods then disable
      // the edge controls.
      if (this.Subject != null && this.Subject.RunParams != null)
      {
        this.mRunParams = this.Subject.RunParams;
        this.mRunParams.Changed += new CogChangedEventHandler(this.runParams_Changed);

        if (this.mRunParams.CaliperRunParams != null)
        {
          // EdgeMode is read before the Changed handler is attached, so the cache matches the
          // object being watched.
          this.mEdgeMode = this.mRunParams.CaliperRunParams.EdgeMode;
          this.mCaliperRunParams = this.mRunParams.CaliperRunParams;
          this.mCaliperRunParams.Changed += new CogChangedEventHandler(this.caliperRunParams_Changed);
        }
      }
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the CogFindEllipseTool that is the subject
    /// of the control.
    /// <para><b>Note: </b>This property is hidden at design time.</para>
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    new public CogFindEllipseTool Subject
    {
      // The `as` cast gives null for a subject of any other type. Every Setup method then treats
      // that the same as no subject.
      get { return base.GetSubject() as CogFindEllipseTool; }
      set { base.SetSubject(value); }
    }
    #endregion

    #region Public Methods
    #endregion

    #region UI Setup
    /// <summary>
    /// override required by the CogToolEditControlBaseV2 base class, to put and spread
    /// the subject values in the UI.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // The base call sets up the results panel before the tab setup below runs.
      base.InitializeFromSubject();  // initializes results panel.

      // Must come before the tab setup. SetupCaliperSettingsTab ends by calling the enablement
      // methods, and those read mRunParams, mCaliperRunParams and mEdgeMode cached here.
      this.InitParamsFromSubject();

      // setup tabs
      this.SetupSettingsTab();
      this.SetupCaliperSettingsTab();
      this.SetupCaliperScoringTab();
      this.SetupResultsTab();
      this.SetupPointResultsTab();
    }

    /// <summary>
    /// Handles changes to the subject's values.
    /// </summary>
    /// <param name="sender">sender of event</param>
    /// <param name="e">event arguments</param>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      // Each StateFlags bit tested below picks which tabs to refresh, so unrelated changes don't
      // rebuild the whole UI.
      base.SubjectValuesChanged(sender, e);

      // Bit 256 refreshes only the Settings tab: the expected arc editor and its image.
      if ((e.StateFlags & 256L) != 0)
        this.SetupSettingsTab();

      // Bit 512 re-reads the parameter objects and re-hooks their handlers before refreshing the
      // three parameter tabs. The order matters, because the tabs read the caches.
      if ((e.StateFlags & 512L) != 0)
      {
        this.InitParamsFromSubject();
        this.SetupSettingsTab();
        this.SetupCaliperSettingsTab();
        this.SetupCaliperScoringTab();
      }

      // Bit 1024 refreshes the two results tabs. The point-results refresh also updates the
      // floating results.
      if ((e.StateFlags & 1024L) != 0)
      {
        this.SetupResultsTab();
        this.SetupPointResultsTab();
      }
    }

    /// <summary>
    /// Called when the EnableDelegateQueuing property changes.
    /// We need to reset the enablement flags when it changes.
    /// </summary>
    protected override void EnableDelegateQueuingChanged()
    {
      // Edge-pair width enablement depends on EnableDelegateQueuing, so it is recomputed here.
      base.EnableDelegateQueuingChanged();
      this.SetupEdgePairWidthEnablement();
    }

    /// <summary>
    /// Called when the subjectInUse state of the control changes.
    /// We need to reset the enablement flags when it changes.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      // A change in the in-use state affects both edge-pair width and edge-mode enablement, so
      // both are recomputed.
      base.SubjectInUseChanged();
      this.SetupEdgePairWidthEnablement();
      this.SetupEdgeModeEnablement();
    }
    #endregion

    //==========================================================
    #region Floating Results
    /// <summary>
    /// This creates the Floating Results control and returns it.
    /// We will initialize it a little bit later.
    /// </summary>
    /// <returns>The created control</returns>
    /// <exclude/>
    protected override System.Windows.Forms.Control CreateFloatingResultsControl()
    {
      // Note: Don't initialize it yet because there aren't the right handlers
      // in place to do it here.
      return this.ctrlFloatingResults = new Caliper.Implementation.Internal.CogFindEllipseResultsCtrl();
    }

    /// <summary>
    /// The floating results control has already been created, so we will
    /// initialize it.  We want to do it AFTER the right handlers are in
    /// place.
    /// </summary>
    /// <exclude/>
    protected override void InitializeFloatingResults()
    {
      // Sets the floating window's subject and its selection from the point-results table first.
      // The SelectedIDChanged handler is attached only after that initial state is in place.
      this.SetupFloatingResults();

      // add a selected ID changed handler to the floating results
      this.ctrlFloatingResults.SelectedIDChanged
        += new CogFindEllipseResultsCtrl.SelectedIDChangedDelegate(
        this.ctrlFloatingResults_SelectedIDChanged);
    }

    #endregion
    //==========================================================

    /// <summary>
    /// override called by the CogToolEditControlBaseV2 base class to 
    /// to show Tool-specific help for when the user presses F1 while
    /// the control has focus.
    /// </summary>
    protected override void OnHelpClick()
    {
      // Opens the help page for this control. The arguments are the control's name, a localized
      // caption, the help file and the page inside it.
      base.ShowBrowsigatorHelp(
        "CogFindEllipseEditV2",
        CogLocalizer.GetString(
          typeof(Implementation.Resources.CogCaliperControlsResourceKeys),
          "RkBrowsigatorCogFindEllipseEditV2"),
        "ControlReference.chm",
        "CognexFindEllipse.FindEllipse.html");    // chm relative URL
    }

    /// <summary>
    /// called by the CogToolEditControlBaseV2 base class to turn
    /// tool tips on/off.
    /// </summary>
    protected override void OnToolTipsClick(bool pressed)
    {
      base.OnToolTipsClick(pressed);
      // Passes the toolbar tooltip toggle on to the point-results table, which has its own
      // ShowToolTips switch.
      this.ctrlPointResults.ShowToolTips = pressed;
    }

    #region Window Event Handling
    //========================================================== 

    /// <summary>
    /// Sets the enabled/disabled state of the EdgePairWidth controls.
    /// </summary>
    private void SetupEdgePairWidthEnablement()
    {
      // Starts from the edge mode: the width only applies to EdgePair. The checks below can only
      // turn it off.
      bool enabled = (CogCaliperEdgeModeConstants.EdgePair == this.mEdgeMode);

      // Disabled with no subject or no parameter objects. It is also disabled while the subject is
      // in use, unless delegate queuing is enabled, because in that case SetEdgePairWidthSafely
      // queues the edit instead of applying it.
      if (this.Subject == null)
        enabled = false;
      else if (this.mRunParams == null)
        enabled = false;
      else if (this.mCaliperRunParams == null)
        enabled = false;
      else if (this.SubjectInUse && !this.EnableDelegateQueuing)
        enabled = false;

      // The label follows the numeric box so both grey out together.
      this.numEdgePairWidth.Enabled = enabled;
      this.lblEdgePairWidth.Enabled = enabled;
    }

    /// <summary>
    /// Sets the enabled/disabled state of the EdgeMode controls.
    /// </summary>
    private void SetupEdgeModeEnablement()
    {
      // Unlike edge-pair width, edge mode has no queued path. radEdgeModeSingle_CheckedChanged
      // writes the subject directly, so any in-use state disables these radios.
      bool enabled = true;

      if (this.Subject == null)
        enabled = false;
      else if (this.mRunParams == null)
        enabled = false;
      else if (this.mCaliperRunParams == null)
        enabled = false;
      else if (this.SubjectInUse == true)
        enabled = false;

      this.radEdgeModeSingle.Enabled = enabled;
      this.radEdgeModePair.Enabled = enabled;
    }

    /// <summary>
    /// Initialize UI controls with current subject's values
    /// belonging to the "Settings" tab.
    /// </summary>
    private void SetupSettingsTab()
    {
      this.AssertSafe();

      // Only pass the subject if there's a subject AND if it has RunParams
      this.ctrlExpectedEllipticalArc.Subject =
        (this.Subject != null && this.Subject.RunParams != null) ?
        this.Subject.RunParams.ExpectedEllipticalArc : null;
      // The expected arc editor gets the tool's input image, or null when there is no subject.
      // This happens even when RunParams is missing.
      this.ctrlExpectedEllipticalArc.Image = (this.Subject != null) ?
        this.Subject.InputImage : null;
    }

    /// <summary>
    /// Copies the caliper's edge positions and edge mode into the hand-wired controls, then sets
    /// group enablement. The two writes to controls are made while the matching in-use flag is
    /// held, so their change events don't write back to the subject.
    /// </summary>
    private void SetupCaliperSettingsTab()
    {
      this.AssertSafe();

      if (this.Subject != null &&
        this.Subject.RunParams != null &&
        this.Subject.RunParams.CaliperRunParams != null)
      {
        // Handle EdgePairWidth
        CogCaliper runParams = this.Subject.RunParams.CaliperRunParams;
        double edge0Position = runParams.Edge0Position;
        double edge1Position = runParams.Edge1Position;
        // Width is the distance between the two edges. For example, Edge0Position -5 and
        // Edge1Position 5 give a width of 10.
        double edgePairWidth = edge1Position - edge0Position;
        using (this.mEdgePairWidthFlag.StartUsing())
          this.numEdgePairWidth.Value = edgePairWidth;

        // Handle EdgeMode
        bool edgePairMode =
          (runParams.EdgeMode == CogCaliperEdgeModeConstants.EdgePair);
        using (this.mEdgeModeFlag.StartUsing())
        {
          // Setting both radios explicitly keeps them consistent, even though only
          // radEdgeModeSingle has a CheckedChanged handler.
          this.radEdgeModeSingle.Checked = !edgePairMode;
          this.radEdgeModePair.Checked = edgePairMode;
        }

        this.grpEdgeMode.Enabled = true;
        this.grpEdge0Polarity.Enabled = true;
        // Edge 1 polarity only matters when two edges are sought, so it is enabled only in
        // EdgePair mode.
        this.grpEdge1Polarity.Enabled = edgePairMode;

        // These two path-bound numerics are force-enabled or force-disabled through the property
        // provider, because they have no group box of their own to toggle.
        this.mPropertyProvider.SetForceDisabled(this.numContrastThreshold, false);
        this.mPropertyProvider.SetForceDisabled(this.numFilterHalfSizePixels, false);
      }
      else
      {
        // There is no subject so disable the controls
        // Handle EdgeMode
        this.grpEdgeMode.Enabled = false;
        this.grpEdge0Polarity.Enabled = false;
        this.grpEdge1Polarity.Enabled = false;

        this.mPropertyProvider.SetForceDisabled(this.numContrastThreshold, true);
        this.mPropertyProvider.SetForceDisabled(this.numFilterHalfSizePixels, true);
      }

      // Runs in both branches, so the width and mode controls always reflect the latest caches and
      // in-use state.
      this.SetupEdgePairWidthEnablement();
      this.SetupEdgeModeEnablement();
    }

    /// <summary>
    /// Writes a width to the tool by placing the two edges symmetrically around zero. For example,
    /// 10 gives Edge0Position -5 and Edge1Position 5. Missing subject or parameter objects make it
    /// a silent no-op, which matters when it runs later from the delegate queue.
    /// </summary>
    private void SetEdgePairWidth(double dWidth)
    {
      if (this.Subject == null)
        return;
      if (this.Subject.RunParams == null)
        return;
      if (this.Subject.RunParams.CaliperRunParams == null)
        return;

      double step0 = -0.5 * dWidth;
      double step1 = 0.5 * dWidth;

      // Both positions are set inside a CogChangedEventSuspender scope on the caliper params, so
      // the pair is written as one step.
      using (new CogChangedEventSuspender(this.Subject.RunParams.CaliperRunParams))
      {
        this.Subject.RunParams.CaliperRunParams.Edge0Position = step0;
        this.Subject.RunParams.CaliperRunParams.Edge1Position = step1;
      }
    }

    /// <summary>
    /// While the subject is in use, the edit is queued with its width and applied later. Otherwise
    /// it is applied at once, and the tool is re-run only when the electric provider is active.
    /// </summary>
    private void SetEdgePairWidthSafely(double dWidth)
    {
      if (this.SubjectInUse == true)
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
          this.Subject.Run();
      }
    }

    /// <summary>
    /// Handle EdgePairWidth change events.
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The EventArgs</param>
    private void numEdgePairWidth_ValueChanged(object sender, System.EventArgs e)
    {
      // ignore this event if a change came from our subject
      if (this.mEdgePairWidthFlag.InUse == true)
        return;

      // Edits are written through only when they come from the user. Values set by
      // SetupCaliperSettingsTab are filtered out by the in-use flag above.
      this.SetEdgePairWidthSafely((double)this.numEdgePairWidth.Value);
    }

    /// <summary>
    /// Points the scoring sub-editor at the caliper params. It gets null when there is no subject
    /// or no RunParams, and it also gets null when CaliperRunParams itself is null.
    /// </summary>
    private void SetupCaliperScoringTab()
    {
      this.AssertSafe();

      if (this.Subject == null)
      {
        this.ctrlCaliperScoring.Subject = null;
      }
      else if (this.Subject.RunParams == null)
      {
        this.ctrlCaliperScoring.Subject = null;
      }
      else
      {
        this.ctrlCaliperScoring.Subject = this.Subject.RunParams.CaliperRunParams;
      }
    }

    private void SetupResultsTab()
    {
      this.AssertSafe();
      // The result editors are always cleared of any image before their subjects are replaced.
      this.ctrlEllipseResult.Image = null;
      this.ctrlEllipticalArcResult.Image = null;

      if (this.Subject == null || this.Subject.Results == null)
      {
        this.ctrlEllipseResult.Subject = null;
        this.ctrlEllipticalArcResult.Subject = null;
      }
      else
      {
        // Both editors are filled from the same Results object, one with the fitted ellipse and
        // one with the fitted arc.
        this.ctrlEllipseResult.Subject = this.Subject.Results.GetEllipse();
        this.ctrlEllipticalArcResult.Subject = this.Subject.Results.GetEllipticalArc();
      }
    }

    private void SetupPointResultsTab()
    {
      this.AssertSafe();

      if (this.Subject == null)
      {
        this.ctrlPointResults.Subject = null;
      }
      else
      {
        // The table receives the Results object as is, which may be null when the tool has not
        // run.
        this.ctrlPointResults.Subject = this.Subject.Results;
      }

      // Keeps the floating results window in step with the table each time the table's subject
      // changes.
      this.SetupFloatingResults();
    }

    /// <summary>
    /// Setup the Floating Results with this subject
    /// </summary>
    private void SetupFloatingResults()
    {
      // The base class receives the Results object whether or not the floating window exists. The
      // SelectedID copy below needs the window.
      this.SetFloatingResultsSubject((this.Subject != null) ? this.Subject.Results : null);

      if (this.ctrlFloatingResults != null)
      {
        this.ctrlFloatingResults.SelectedID = this.ctrlPointResults.SelectedID;
      }
    }

    /// <summary>
    /// Handles changes to the run params. The event may come from another thread, so it re-invokes
    /// itself on the control's thread before touching any UI.
    /// </summary>
    private void runParams_Changed(object sender, CogChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new CogChangedEventHandler(this.runParams_Changed), sender, e);
        return;
      }

      // Bits 1, 2, 4, 16, 32, 64 and 128 each refresh the Settings tab.
      if ((e.StateFlags & 4L) != 0 ||
        (e.StateFlags & 128L) != 0 ||
        (e.StateFlags & 2L) != 0 ||
        (e.StateFlags & 64L) != 0 ||
        (e.StateFlags & 16L) != 0 ||
        (e.StateFlags & 1L) != 0 ||
        (e.StateFlags & 32L) != 0)
        this.SetupSettingsTab();

      // Bit 8 rebinds the caliper params. The old handler is removed, the new object and its
      // EdgeMode are cached (SingleEdge if null), a handler is attached when non-null, and both
      // caliper tabs are refreshed.
      if ((e.StateFlags & 8L) != 0)
      {
        // Take care of removing and adding the changed handler.
        if (this.mCaliperRunParams != null)
          this.mCaliperRunParams.Changed -= new CogChangedEventHandler(this.caliperRunParams_Changed);
        this.mCaliperRunParams = this.mRunParams.CaliperRunParams;
        this.mEdgeMode = (this.mCaliperRunParams == null) ?
          CogCaliperEdgeModeConstants.SingleEdge :
          this.mCaliperRunParams.EdgeMode;
        if (this.mCaliperRunParams != null)
          this.mCaliperRunParams.Changed += new CogChangedEventHandler(this.caliperRunParams_Changed);

        this.SetupCaliperSettingsTab();
        this.SetupCaliperScoringTab();
      }
    }

    /// <summary>
    /// Handles changes on the cached caliper params. Like runParams_Changed, it marshals to the UI
    /// thread first.
    /// </summary>
    private void caliperRunParams_Changed(object sender, CogChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new CogChangedEventHandler(this.caliperRunParams_Changed), sender, e);
        return;
      }

      // Bits 1, 8, 16, 32, 64, 128, 256 and 512 refresh the cached edge mode before rebuilding the
      // caliper settings tab, because the tab's enablement reads mEdgeMode.
      if ((e.StateFlags & 256L) != 0 ||
        (e.StateFlags & 32L) != 0 ||
        (e.StateFlags & 8L) != 0 ||
        (e.StateFlags & 64L) != 0 ||
        (e.StateFlags & 16L) != 0 ||
        (e.StateFlags & 1L) != 0 ||
        (e.StateFlags & 128L) != 0 ||
        (e.StateFlags & 512L) != 0)
      {
        this.mEdgeMode = (this.mCaliperRunParams == null) ?
          CogCaliperEdgeModeConstants.SingleEdge :
          this.mCaliperRunParams.EdgeMode;
        this.SetupCaliperSettingsTab();
      }

      // Bits 2 and 4 refresh only the scoring sub-editor.
      if ((e.StateFlags & 2L) != 0 ||
        (e.StateFlags & 4L) != 0)
      {
        this.SetupCaliperScoringTab();
      }
    }

    /// <summary>
    /// Mirrors the table's selection into the floating window, then highlights the matching graphic
    /// in the last run record.
    /// </summary>
    private void ctrlPointResults_SelectedIDChanged(object sender, int newSelectedID)
    {
      // Set the Floating Results' selected ID to this
      if (this.ctrlFloatingResults != null)
        this.ctrlFloatingResults.SelectedID = newSelectedID;

      this.SetSelectedResultGraphicSafely(newSelectedID);
    }

    /// <summary>
    /// Mirrors a selection made in the floating window into the point-results table, then
    /// highlights the graphic.
    /// </summary>
    private void ctrlFloatingResults_SelectedIDChanged(object sender, int newSelectedID)
    {
      // Set the Point Results' selected ID to this
      if (this.ctrlPointResults != null)
        this.ctrlPointResults.SelectedID = newSelectedID;

      this.SetSelectedResultGraphicSafely(newSelectedID);
    }

    /// <summary>
    /// Two-level lookup in LastRunRecord: the upper sub-record by key, then the lower one inside
    /// it. Any missing level returns null rather than throwing.
    /// </summary>
    private Cognex.VisionPro.ICogRecord SubRecordFromLastRunRecord(string sUpperName, string sLowerName)
    {
      if (this.LastRunRecord == null)
        return null;
      // Get the intermediate grouping record
      int upperIndex = this.LastRunRecord.SubRecords.IndexOfKey(sUpperName);
      if (upperIndex < 0)
        return null;
      Cognex.VisionPro.ICogRecord upperRecord = this.LastRunRecord.SubRecords[upperIndex];
      // Get the actual record
      int lowerIndex = upperRecord.SubRecords.IndexOfKey(sLowerName);
      if (lowerIndex < 0)
        return null;
      Cognex.VisionPro.ICogRecord lowerRecord = upperRecord.SubRecords[lowerIndex];
      return lowerRecord;
    }

    /// <summary>
    /// Returns the graphics collection stored under InputImage/CompositeResultGraphics. It returns
    /// null when that record is missing or its content is not a graphics collection.
    /// </summary>
    private Cognex.VisionPro.CogGraphicCollection GraphicsFromLastRunRecordInputImage()
    {
      if (this.LastRunRecord == null)
        return null;
      // Get the actual record
      Cognex.VisionPro.ICogRecord record = this.SubRecordFromLastRunRecord("InputImage", "CompositeResultGraphics");
      if (record == null)
        return null;
      return record.Content as Cognex.VisionPro.CogGraphicCollection;
    }

    private Cognex.VisionPro.CogCompositeShape GraphicsFromLastRunRecordRegionData(int iNdx)
    {
      if (this.LastRunRecord == null)
        return null;
      // Get the intermediate grouping record
      string regDataName = "RegionData_Caliper" + iNdx.ToString();
      Cognex.VisionPro.ICogRecord record = this.SubRecordFromLastRunRecord(regDataName, "FoundEdges");
      if (record == null)
        return null;
      return record.Content as Cognex.VisionPro.CogCompositeShape;
    }

    /// <summary>
    /// A shape is selected only when its ID equals the requested one, and deselected otherwise. A
    /// null shape is ignored.
    /// </summary>
    private void SetSelectedResultGraphicHelper(int iD, Cognex.VisionPro.CogCompositeShape aCS)
    {
      if (aCS != null)
      {
        if (aCS.ID == iD)
          aCS.Selected = true;
        else
          aCS.Selected = false;
      }
    }

    /// <summary>
    /// Applies the same ID test to each item of the collection. Items that are not composite shapes
    /// cast to null, so the helper skips them.
    /// </summary>
    private void SetSelectedResultGraphicHelper(int iD, Cognex.VisionPro.CogGraphicCollection aGC)
    {
      if (aGC == null)
        return;
      int cnt = aGC.Count;
      for (int i = 0; i < cnt; i++)
      {
        Cognex.VisionPro.ICogGraphic iCG = aGC[i];
        Cognex.VisionPro.CogCompositeShape aCS = iCG as Cognex.VisionPro.CogCompositeShape;
        this.SetSelectedResultGraphicHelper(iD, aCS);
      }
    }

    /// <summary>
    /// Highlights the result graphic whose ID matches. It updates the input-image graphics first,
    /// then each caliper's found-edges shape in index order.
    /// </summary>
    private void SetSelectedResultGraphic(int iD)
    {
      Cognex.VisionPro.ICogRecord lastRunRecord = this.LastRunRecord;
      if (lastRunRecord == null)
        return;
      Cognex.VisionPro.CogGraphicCollection aGC = this.GraphicsFromLastRunRecordInputImage();
      this.SetSelectedResultGraphicHelper(iD, aGC);
      Cognex.VisionPro.CogCompositeShape aCS = null;
      int i = 0;
      bool haveMore = true;
      // Indices are tried from 0 upward until the first missing record. For example, with
      // RegionData_Caliper0 to 4 present, indices 0 to 4 are updated and the loop stops at 5.
      while (haveMore == true)
      {
        if ((aCS = this.GraphicsFromLastRunRecordRegionData(i)) == null)
          haveMore = false;
        else
          this.SetSelectedResultGraphicHelper(iD, aCS);
        i++;
      }
    }

    /// <summary>
    /// While the subject is in use, the highlight is queued on the loop-safe queue with its ID.
    /// Otherwise it is applied at once.
    /// </summary>
    private void SetSelectedResultGraphicSafely(int iD)
    {
      if (this.SubjectInUse == true)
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

    //========================================================= 

    /// <summary>
    /// This overriden event handler for the Record class's ShapeClick event makes the
    /// clicked shape the point results' selected ID.
    /// </summary>
    /// <param name="sender">The CogRecordDisplay that fired the event</param>
    /// <param name="e">The CogShapeEventArgs detailing the ShapeClick event</param>
    protected override void OnShapeClick(object sender, CogShapeEventArgs e)
    {
      base.OnShapeClick(sender, e);

      // Stays -1 when the clicked shape is not a composite shape, so such a click clears the
      // selection in both tables.
      int newID = -1;

      Cognex.VisionPro.CogCompositeShape compositeShape = e.Shape as Cognex.VisionPro.CogCompositeShape;
      // verify that this is a composite graphic shape
      if (compositeShape != null)
      {
        // verify that it has a valid id
        newID = compositeShape.ID;
        // A composite shape with a negative ID, or a click when there is no last run record, is
        // ignored and the selection is left unchanged.
        if (newID < 0)
          return;
        // Verify it's only one of the selected-able ones
        if (this.LastRunRecord == null)
          return;

        bool found = false;

        Cognex.VisionPro.CogGraphicCollection inputImageGraphics;
        if ((inputImageGraphics = this.GraphicsFromLastRunRecordInputImage()) != null)
        {
          // The shape is accepted if it is in the input-image graphics collection. Otherwise the
          // caliper records are scanned below.
          if (inputImageGraphics.IndexOf(compositeShape) >= 0)
            found = true;
        }
        int i = 0;
        bool haveMore = true;
        Cognex.VisionPro.CogCompositeShape curCS = null;
        // Stops on the first caliper shape with the same ID or at the first missing index. For
        // example, a click on ID 2 matches at index 2 when the IDs follow the index order.
        while ((found == false) && (haveMore == true))
        {
          if ((curCS = this.GraphicsFromLastRunRecordRegionData(i)) == null)
            haveMore = false;
          else
          {
            if (curCS.ID == newID)
              found = true;
            else
              i++;
          }
        }
        // Shapes from outside these records, such as other display graphics, don't change the
        // selection.
        if (found == false)
          return;
      }

      // Set the results' selected ID to this
      this.ctrlPointResults.SelectedID = newID;
      if (this.ctrlFloatingResults != null)
        this.ctrlFloatingResults.SelectedID = newID;
    }

    /// <summary>
    /// Toggles the tool's edge mode on each user-caused CheckedChanged of the single-edge radio. A
    /// switch to the pair radio also raises this event, because it unchecks the single one. The
    /// current edge gap is preserved across the conversion.
    /// </summary>
    private void radEdgeModeSingle_CheckedChanged(object sender, System.EventArgs e)
    {
      // Ignore this event if it is caused by updating the radio button state
      // from the subject.
      if (this.mEdgeModeFlag.InUse == true)
        return;

      this.AssertSafe();

      if (this.Subject == null)
        return;
      if (this.Subject.RunParams == null)
        return;
      if (this.Subject.RunParams.CaliperRunParams == null)
        return;

      // The mode and both positions are changed together inside a CogChangedEventSuspender scope
      // on the caliper params.
      using (new CogChangedEventSuspender(this.Subject.RunParams.CaliperRunParams))
      {
        double edge0Position = this.Subject.RunParams.CaliperRunParams.Edge0Position;
        double edge1Position = this.Subject.RunParams.CaliperRunParams.Edge1Position;
        double edgePairWidth = edge1Position - edge0Position;

        if (this.Subject.RunParams.CaliperRunParams.EdgeMode == CogCaliperEdgeModeConstants.EdgePair)
        {
          // Convert from EdgePair to SingleEdge mode
          this.Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
          // Going to single edge keeps the gap and anchors it at zero. For example, -5 and 5
          // become 0 and 10.
          this.Subject.RunParams.CaliperRunParams.Edge0Position = 0.0;
          this.Subject.RunParams.CaliperRunParams.Edge1Position = edgePairWidth;
        }
        else
        {
          // Convert from SingleEdge to EdgePair mode
          this.Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.EdgePair;
          // Going to edge pair centres the gap on zero. For example, 0 and 10 become -5 and 5,
          // which SetupCaliperSettingsTab reads back as a width of 10.
          this.Subject.RunParams.CaliperRunParams.Edge0Position = -0.5 * edgePairWidth;
          this.Subject.RunParams.CaliperRunParams.Edge1Position = 0.5 * edgePairWidth;
        }
      }

      // As with the width edit, the tool is re-run only when the electric provider is active.
      if (this.mElectricProvider.Active)
        this.Subject.Run();
    }

    #endregion Window Event Handling

    #region Disposing
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer's component container when disposing is true.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      if (disposing)
      {
        // Removes both Changed handlers, so the parameter objects no longer hold delegates
        // pointing at this control once it is disposed.
        if (this.mRunParams != null)
          this.mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
        if (this.mCaliperRunParams != null)
          this.mCaliperRunParams.Changed -= new CogChangedEventHandler(this.caliperRunParams_Changed);
      }
      // The base class dispose runs last, after this control's own cleanup.
      base.Dispose(disposing);
    }
    #endregion Disposing

    #region Windows Form Designer generated code
    /// <summary>
    /// Creates and lays out the added tabs and controls. Most fields are bound to a subject
    /// property path through the property provider. Check boxes toggle one bit of a flags value via
    /// SetMask. Radio buttons set or clear bits via the bit masks. numEdgePairWidth and the
    /// edge-mode radios have no path and are driven by this class's handlers instead.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFindEllipseEditV2));
      this.tpgCaliperSettings = new System.Windows.Forms.TabPage();
      this.lblFilterHalfSizePixels = new System.Windows.Forms.Label();
      this.numFilterHalfSizePixels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblContrastThreshold = new System.Windows.Forms.Label();
      this.numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.grpEdgeMode = new System.Windows.Forms.GroupBox();
      this.lblEdgePairWidth = new System.Windows.Forms.Label();
      this.grpEdge1Polarity = new System.Windows.Forms.GroupBox();
      this.radEdge1AnyPolarity = new System.Windows.Forms.RadioButton();
      this.radEdge1LightToDark = new System.Windows.Forms.RadioButton();
      this.radEdge1DarkToLight = new System.Windows.Forms.RadioButton();
      this.numEdgePairWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblDivider = new System.Windows.Forms.Label();
      this.radEdgeModePair = new System.Windows.Forms.RadioButton();
      this.radEdgeModeSingle = new System.Windows.Forms.RadioButton();
      this.grpEdge0Polarity = new System.Windows.Forms.GroupBox();
      this.radEdge0AnyPolarity = new System.Windows.Forms.RadioButton();
      this.radEdge0LightToDark = new System.Windows.Forms.RadioButton();
      this.radEdge0DarkToLight = new System.Windows.Forms.RadioButton();
      this.tpgCaliperScoring = new System.Windows.Forms.TabPage();
      this.ctrlCaliperScoring = new CogCaliperScoringEditV2();
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.grpInputs = new System.Windows.Forms.GroupBox();
      this.chkShowAllCaliperRegionsInputs = new System.Windows.Forms.CheckBox();
      this.grpResults = new System.Windows.Forms.GroupBox();
      this.chkShowCaliperEdgesFoundOnProjectionImage = new System.Windows.Forms.CheckBox();
      this.chkShowFilteredGraphs = new System.Windows.Forms.CheckBox();
      this.chkShowProjectionGraphs = new System.Windows.Forms.CheckBox();
      this.chkShowAllCaliperRegions = new System.Windows.Forms.CheckBox();
      this.chkShowCaliperEdgesFound = new System.Windows.Forms.CheckBox();
      this.chkShowIgnoredFitterDataPoints = new System.Windows.Forms.CheckBox();
      this.chkShowUsedFitterDataPoints = new System.Windows.Forms.CheckBox();
      this.chkShowBestFitEllipticalArc = new System.Windows.Forms.CheckBox();
      this.chkShowBestFitEllipse = new System.Windows.Forms.CheckBox();
      this.grpDiagnostics = new System.Windows.Forms.GroupBox();
      this.lblShowInputImage = new System.Windows.Forms.Label();
      this.radShowInputImageNone = new System.Windows.Forms.RadioButton();
      this.radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
      this.radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
      this.chkShowExpectedEllipticalArc = new System.Windows.Forms.CheckBox();
      this.chkShowAffineTransformedImage = new System.Windows.Forms.CheckBox();
      this.tpgResults = new System.Windows.Forms.TabPage();
      this.grpEllipseResult = new System.Windows.Forms.GroupBox();
      this.ctrlEllipseResult = new Cognex.VisionPro.CogEllipseEditV2();
      this.grpEllipticalArcResult = new System.Windows.Forms.GroupBox();
      this.ctrlEllipticalArcResult = new Cognex.VisionPro.CogEllipticalArcEditV2();
      this.tpgPointResults = new System.Windows.Forms.TabPage();
      this.ctrlPointResults = new Cognex.VisionPro.Caliper.Implementation.Internal.CogFindEllipseResultsCtrl();
      this.grpFitter = new System.Windows.Forms.GroupBox();
      this.numExpectedOrientation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.btnDegree = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblExpectedOrientation = new System.Windows.Forms.Label();
      this.chkFitConstraintOrientation = new System.Windows.Forms.CheckBox();
      this.chkFitConstraintAccurateRMSError = new System.Windows.Forms.CheckBox();
      this.lblNumberToIgnore = new System.Windows.Forms.Label();
      this.numNumberToIgnore = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.chkDecrementNumberToIgnore = new System.Windows.Forms.CheckBox();
      this.grpExpectedEllipticalArc = new System.Windows.Forms.GroupBox();
      this.ctrlExpectedEllipticalArc = new Cognex.VisionPro.CogEllipticalArcEditV2();
      this.grpCaliper = new System.Windows.Forms.GroupBox();
      this.radOutward = new System.Windows.Forms.RadioButton();
      this.radInward = new System.Windows.Forms.RadioButton();
      this.lblNumberOfCalipers = new System.Windows.Forms.Label();
      this.numNumberOfCalipers = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblSearchDirection = new System.Windows.Forms.Label();
      this.lblProjectionLength = new System.Windows.Forms.Label();
      this.numProjectionLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblSearchLength = new System.Windows.Forms.Label();
      this.numSearchLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.tpgCaliperSettings.SuspendLayout();
      this.grpEdgeMode.SuspendLayout();
      this.grpEdge1Polarity.SuspendLayout();
      this.grpEdge0Polarity.SuspendLayout();
      this.tpgCaliperScoring.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpInputs.SuspendLayout();
      this.grpResults.SuspendLayout();
      this.grpDiagnostics.SuspendLayout();
      this.tpgResults.SuspendLayout();
      this.grpEllipseResult.SuspendLayout();
      this.grpEllipticalArcResult.SuspendLayout();
      this.tpgPointResults.SuspendLayout();
      this.grpFitter.SuspendLayout();
      this.grpExpectedEllipticalArc.SuspendLayout();
      this.grpCaliper.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 382);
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
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 354);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgCaliperSettings);
      this.tabControl.Controls.Add(this.tpgCaliperScoring);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Controls.Add(this.tpgResults);
      this.tabControl.Controls.Add(this.tpgPointResults);
      this.tabControl.Size = new System.Drawing.Size(489, 354);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgPointResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgCaliperScoring, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgCaliperSettings, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.grpCaliper);
      this.tpgSettings.Controls.Add(this.grpExpectedEllipticalArc);
      this.tpgSettings.Controls.Add(this.grpFitter);
      this.tpgSettings.Size = new System.Drawing.Size(481, 328);
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 487);
      // 
      // tpgCaliperSettings
      // 
      this.tpgCaliperSettings.Controls.Add(this.lblFilterHalfSizePixels);
      this.tpgCaliperSettings.Controls.Add(this.numFilterHalfSizePixels);
      this.tpgCaliperSettings.Controls.Add(this.lblContrastThreshold);
      this.tpgCaliperSettings.Controls.Add(this.numContrastThreshold);
      this.tpgCaliperSettings.Controls.Add(this.grpEdgeMode);
      this.tpgCaliperSettings.Location = new System.Drawing.Point(4, 22);
      this.tpgCaliperSettings.Name = "tpgCaliperSettings";
      this.tpgCaliperSettings.Size = new System.Drawing.Size(481, 458);
      this.tpgCaliperSettings.TabIndex = 1;
      this.tpgCaliperSettings.Text = "Caliper Settings";
      // 
      // lblFilterHalfSizePixels
      // 
      this.lblFilterHalfSizePixels.AutoSize = true;
      this.lblFilterHalfSizePixels.Location = new System.Drawing.Point(41, 222);
      this.lblFilterHalfSizePixels.Name = "lblFilterHalfSizePixels";
      this.lblFilterHalfSizePixels.Size = new System.Drawing.Size(114, 13);
      this.lblFilterHalfSizePixels.TabIndex = 10;
      this.lblFilterHalfSizePixels.Text = "~Filter Half Size Pixels:";
      // 
      // numFilterHalfSizePixels
      // 
      this.numFilterHalfSizePixels.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numFilterHalfSizePixels, true);
      this.numFilterHalfSizePixels.Location = new System.Drawing.Point(270, 220);
      this.numFilterHalfSizePixels.Maximum = 32767;
      this.numFilterHalfSizePixels.Minimum = 1;
      this.numFilterHalfSizePixels.Name = "numFilterHalfSizePixels";
      this.mPropertyProvider.SetPath(this.numFilterHalfSizePixels, "RunParams.CaliperRunParams.FilterHalfSizeInPixels");
      this.numFilterHalfSizePixels.Size = new System.Drawing.Size(60, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numFilterHalfSizePixels, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numFilterHalfSizePixels.TabIndex = 9;
      this.numFilterHalfSizePixels.Value = 2;
      // 
      // lblContrastThreshold
      // 
      this.lblContrastThreshold.AutoSize = true;
      this.lblContrastThreshold.Location = new System.Drawing.Point(41, 192);
      this.lblContrastThreshold.Name = "lblContrastThreshold";
      this.lblContrastThreshold.Size = new System.Drawing.Size(106, 13);
      this.lblContrastThreshold.TabIndex = 8;
      this.lblContrastThreshold.Text = "~Contrast Threshold:";
      // 
      // numContrastThreshold
      // 
      this.numContrastThreshold.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numContrastThreshold, true);
      this.numContrastThreshold.Location = new System.Drawing.Point(270, 190);
      this.numContrastThreshold.Maximum = 255;
      this.numContrastThreshold.Minimum = 0;
      this.numContrastThreshold.Name = "numContrastThreshold";
      this.mPropertyProvider.SetPath(this.numContrastThreshold, "RunParams.CaliperRunParams.ContrastThreshold");
      this.numContrastThreshold.Size = new System.Drawing.Size(70, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numContrastThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numContrastThreshold.TabIndex = 7;
      this.numContrastThreshold.Value = 5;
      // 
      // grpEdgeMode
      // 
      this.grpEdgeMode.Controls.Add(this.lblEdgePairWidth);
      this.grpEdgeMode.Controls.Add(this.grpEdge1Polarity);
      this.grpEdgeMode.Controls.Add(this.numEdgePairWidth);
      this.grpEdgeMode.Controls.Add(this.lblDivider);
      this.grpEdgeMode.Controls.Add(this.radEdgeModePair);
      this.grpEdgeMode.Controls.Add(this.radEdgeModeSingle);
      this.grpEdgeMode.Controls.Add(this.grpEdge0Polarity);
      this.grpEdgeMode.Location = new System.Drawing.Point(12, 21);
      this.grpEdgeMode.Name = "grpEdgeMode";
      this.grpEdgeMode.Size = new System.Drawing.Size(430, 154);
      this.grpEdgeMode.TabIndex = 0;
      this.grpEdgeMode.TabStop = false;
      this.grpEdgeMode.Text = "~Edge Mode";
      // 
      // lblEdgePairWidth
      // 
      this.lblEdgePairWidth.AutoSize = true;
      this.lblEdgePairWidth.Enabled = false;
      this.lblEdgePairWidth.Location = new System.Drawing.Point(131, 127);
      this.lblEdgePairWidth.Name = "lblEdgePairWidth";
      this.lblEdgePairWidth.Size = new System.Drawing.Size(94, 13);
      this.lblEdgePairWidth.TabIndex = 13;
      this.lblEdgePairWidth.Text = "~Edge Pair Width:";
      // 
      // grpEdge1Polarity
      // 
      this.grpEdge1Polarity.Controls.Add(this.radEdge1AnyPolarity);
      this.grpEdge1Polarity.Controls.Add(this.radEdge1LightToDark);
      this.grpEdge1Polarity.Controls.Add(this.radEdge1DarkToLight);
      this.grpEdge1Polarity.Enabled = false;
      this.grpEdge1Polarity.Location = new System.Drawing.Point(226, 45);
      this.grpEdge1Polarity.Name = "grpEdge1Polarity";
      this.grpEdge1Polarity.Size = new System.Drawing.Size(170, 74);
      this.grpEdge1Polarity.TabIndex = 11;
      this.grpEdge1Polarity.TabStop = false;
      this.grpEdge1Polarity.Text = "~Edge 1 Polarity";
      // 
      // radEdge1AnyPolarity
      // 
      this.radEdge1AnyPolarity.AutoSize = true;
      this.mPropertyProvider.SetBitsToSetMask(this.radEdge1AnyPolarity, ((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants)((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.LightToDark | Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.DarkToLight))));
      this.radEdge1AnyPolarity.Checked = true;
      this.mElectricProvider.SetElectric(this.radEdge1AnyPolarity, true);
      this.mElectricProvider.SetElectricIconHidden(this.radEdge1AnyPolarity, true);
      this.radEdge1AnyPolarity.Location = new System.Drawing.Point(15, 52);
      this.radEdge1AnyPolarity.Name = "radEdge1AnyPolarity";
      this.mPropertyProvider.SetPath(this.radEdge1AnyPolarity, "RunParams.CaliperRunParams.Edge1Polarity");
      this.radEdge1AnyPolarity.Size = new System.Drawing.Size(87, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1AnyPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radEdge1AnyPolarity.TabIndex = 5;
      this.radEdge1AnyPolarity.TabStop = true;
      this.radEdge1AnyPolarity.Text = "~Any Polarity";
      this.radEdge1AnyPolarity.UseVisualStyleBackColor = true;
      // 
      // radEdge1LightToDark
      // 
      this.radEdge1LightToDark.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radEdge1LightToDark, Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.DarkToLight);
      this.mPropertyProvider.SetBitsToSetMask(this.radEdge1LightToDark, ((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants)(Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.LightToDark)));
      this.mElectricProvider.SetElectric(this.radEdge1LightToDark, true);
      this.mElectricProvider.SetElectricIconHidden(this.radEdge1LightToDark, true);
      this.radEdge1LightToDark.Location = new System.Drawing.Point(15, 34);
      this.radEdge1LightToDark.Name = "radEdge1LightToDark";
      this.mPropertyProvider.SetPath(this.radEdge1LightToDark, "RunParams.CaliperRunParams.Edge1Polarity");
      this.radEdge1LightToDark.Size = new System.Drawing.Size(93, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1LightToDark, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radEdge1LightToDark.TabIndex = 4;
      this.radEdge1LightToDark.Text = "~Light to Dark";
      this.radEdge1LightToDark.UseVisualStyleBackColor = true;
      // 
      // radEdge1DarkToLight
      // 
      this.radEdge1DarkToLight.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radEdge1DarkToLight, Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.LightToDark);
      this.mPropertyProvider.SetBitsToSetMask(this.radEdge1DarkToLight, ((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants)(Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.DarkToLight)));
      this.mElectricProvider.SetElectric(this.radEdge1DarkToLight, true);
      this.radEdge1DarkToLight.Location = new System.Drawing.Point(15, 16);
      this.radEdge1DarkToLight.Name = "radEdge1DarkToLight";
      this.mPropertyProvider.SetPath(this.radEdge1DarkToLight, "RunParams.CaliperRunParams.Edge1Polarity");
      this.radEdge1DarkToLight.Size = new System.Drawing.Size(93, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1DarkToLight, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radEdge1DarkToLight.TabIndex = 3;
      this.radEdge1DarkToLight.Text = "~Dark to Light";
      this.radEdge1DarkToLight.UseVisualStyleBackColor = true;
      // 
      // numEdgePairWidth
      // 
      this.numEdgePairWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.numEdgePairWidth.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numEdgePairWidth, true);
      this.numEdgePairWidth.Location = new System.Drawing.Point(306, 125);
      this.numEdgePairWidth.Maximum = 100000;
      this.numEdgePairWidth.Minimum = 0;
      this.numEdgePairWidth.Name = "numEdgePairWidth";
      this.numEdgePairWidth.Size = new System.Drawing.Size(90, 20);
      this.numEdgePairWidth.TabIndex = 12;
      this.numEdgePairWidth.Value = 10;
      this.numEdgePairWidth.ValueChanged += new System.EventHandler(this.numEdgePairWidth_ValueChanged);
      // 
      // lblDivider
      // 
      this.lblDivider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.lblDivider.AutoSize = true;
      this.lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblDivider.Location = new System.Drawing.Point(1, 32);
      this.lblDivider.MaximumSize = new System.Drawing.Size(0, 2);
      this.lblDivider.MinimumSize = new System.Drawing.Size(429, 2);
      this.lblDivider.Name = "lblDivider";
      this.lblDivider.Size = new System.Drawing.Size(429, 2);
      this.lblDivider.TabIndex = 14;
      // 
      // radEdgeModePair
      // 
      this.radEdgeModePair.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radEdgeModePair, Cognex.VisionPro.Caliper.CogCaliperEdgeModeConstants.SingleEdge);
      this.mPropertyProvider.SetBitsToSetMask(this.radEdgeModePair, ((Cognex.VisionPro.Caliper.CogCaliperEdgeModeConstants)(Cognex.VisionPro.Caliper.CogCaliperEdgeModeConstants.EdgePair)));
      this.mElectricProvider.SetElectric(this.radEdgeModePair, true);
      this.mElectricProvider.SetElectricIconHidden(this.radEdgeModePair, true);
      this.radEdgeModePair.Location = new System.Drawing.Point(241, 10);
      this.radEdgeModePair.Name = "radEdgeModePair";
      this.radEdgeModePair.Size = new System.Drawing.Size(78, 17);
      this.radEdgeModePair.TabIndex = 9;
      this.radEdgeModePair.Text = "~Edge Pair";
      this.radEdgeModePair.UseVisualStyleBackColor = true;
      // 
      // radEdgeModeSingle
      // 
      this.radEdgeModeSingle.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radEdgeModeSingle, Cognex.VisionPro.Caliper.CogCaliperEdgeModeConstants.EdgePair);
      this.mPropertyProvider.SetBitsToSetMask(this.radEdgeModeSingle, ((Cognex.VisionPro.Caliper.CogCaliperEdgeModeConstants)(Cognex.VisionPro.Caliper.CogCaliperEdgeModeConstants.SingleEdge)));
      this.radEdgeModeSingle.Checked = true;
      this.mElectricProvider.SetElectric(this.radEdgeModeSingle, true);
      this.radEdgeModeSingle.Location = new System.Drawing.Point(101, 10);
      this.radEdgeModeSingle.Name = "radEdgeModeSingle";
      this.radEdgeModeSingle.Size = new System.Drawing.Size(89, 17);
      this.radEdgeModeSingle.TabIndex = 8;
      this.radEdgeModeSingle.TabStop = true;
      this.radEdgeModeSingle.Text = "~Single Edge";
      this.radEdgeModeSingle.UseVisualStyleBackColor = true;
      this.radEdgeModeSingle.CheckedChanged += new System.EventHandler(this.radEdgeModeSingle_CheckedChanged);
      // 
      // grpEdge0Polarity
      // 
      this.grpEdge0Polarity.Controls.Add(this.radEdge0AnyPolarity);
      this.grpEdge0Polarity.Controls.Add(this.radEdge0LightToDark);
      this.grpEdge0Polarity.Controls.Add(this.radEdge0DarkToLight);
      this.grpEdge0Polarity.Location = new System.Drawing.Point(33, 45);
      this.grpEdge0Polarity.Name = "grpEdge0Polarity";
      this.grpEdge0Polarity.Size = new System.Drawing.Size(170, 74);
      this.grpEdge0Polarity.TabIndex = 10;
      this.grpEdge0Polarity.TabStop = false;
      this.grpEdge0Polarity.Text = "~Edge 0 Polarity";
      // 
      // radEdge0AnyPolarity
      // 
      this.radEdge0AnyPolarity.AutoSize = true;
      this.mPropertyProvider.SetBitsToSetMask(this.radEdge0AnyPolarity, ((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants)((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.LightToDark | Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.DarkToLight))));
      this.radEdge0AnyPolarity.Checked = true;
      this.mElectricProvider.SetElectric(this.radEdge0AnyPolarity, true);
      this.mElectricProvider.SetElectricIconHidden(this.radEdge0AnyPolarity, true);
      this.radEdge0AnyPolarity.Location = new System.Drawing.Point(24, 52);
      this.radEdge0AnyPolarity.Name = "radEdge0AnyPolarity";
      this.mPropertyProvider.SetPath(this.radEdge0AnyPolarity, "RunParams.CaliperRunParams.Edge0Polarity");
      this.radEdge0AnyPolarity.Size = new System.Drawing.Size(87, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0AnyPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radEdge0AnyPolarity.TabIndex = 2;
      this.radEdge0AnyPolarity.TabStop = true;
      this.radEdge0AnyPolarity.Text = "~Any Polarity";
      this.radEdge0AnyPolarity.UseVisualStyleBackColor = true;
      // 
      // radEdge0LightToDark
      // 
      this.radEdge0LightToDark.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radEdge0LightToDark, Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.DarkToLight);
      this.mPropertyProvider.SetBitsToSetMask(this.radEdge0LightToDark, ((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants)(Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.LightToDark)));
      this.mElectricProvider.SetElectric(this.radEdge0LightToDark, true);
      this.mElectricProvider.SetElectricIconHidden(this.radEdge0LightToDark, true);
      this.radEdge0LightToDark.Location = new System.Drawing.Point(24, 34);
      this.radEdge0LightToDark.Name = "radEdge0LightToDark";
      this.mPropertyProvider.SetPath(this.radEdge0LightToDark, "RunParams.CaliperRunParams.Edge0Polarity");
      this.radEdge0LightToDark.Size = new System.Drawing.Size(93, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0LightToDark, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radEdge0LightToDark.TabIndex = 1;
      this.radEdge0LightToDark.Text = "~Light to Dark";
      this.radEdge0LightToDark.UseVisualStyleBackColor = true;
      // 
      // radEdge0DarkToLight
      // 
      this.radEdge0DarkToLight.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radEdge0DarkToLight, Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.LightToDark);
      this.mPropertyProvider.SetBitsToSetMask(this.radEdge0DarkToLight, ((Cognex.VisionPro.Caliper.CogCaliperPolarityConstants)(Cognex.VisionPro.Caliper.CogCaliperPolarityConstants.DarkToLight)));
      this.mElectricProvider.SetElectric(this.radEdge0DarkToLight, true);
      this.radEdge0DarkToLight.Location = new System.Drawing.Point(24, 16);
      this.radEdge0DarkToLight.Name = "radEdge0DarkToLight";
      this.mPropertyProvider.SetPath(this.radEdge0DarkToLight, "RunParams.CaliperRunParams.Edge0Polarity");
      this.radEdge0DarkToLight.Size = new System.Drawing.Size(93, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0DarkToLight, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radEdge0DarkToLight.TabIndex = 0;
      this.radEdge0DarkToLight.Text = "~Dark to Light";
      this.radEdge0DarkToLight.UseVisualStyleBackColor = true;
      // 
      // tpgCaliperScoring
      // 
      this.tpgCaliperScoring.Controls.Add(this.ctrlCaliperScoring);
      this.tpgCaliperScoring.Location = new System.Drawing.Point(4, 22);
      this.tpgCaliperScoring.Name = "tpgCaliperScoring";
      this.tpgCaliperScoring.Size = new System.Drawing.Size(481, 458);
      this.tpgCaliperScoring.TabIndex = 1;
      this.tpgCaliperScoring.Text = "Caliper Scoring";
      // 
      // ctrlCaliperScoring
      // 
      this.ctrlCaliperScoring.Location = new System.Drawing.Point(2, 2);
      this.ctrlCaliperScoring.Name = "ctrlCaliperScoring";
      this.ctrlCaliperScoring.Size = new System.Drawing.Size(480, 298);
      this.ctrlCaliperScoring.TabIndex = 0;
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.grpInputs);
      this.tpgGraphics.Controls.Add(this.grpResults);
      this.tpgGraphics.Controls.Add(this.grpDiagnostics);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "Graphics";
      // 
      // grpInputs
      // 
      this.grpInputs.Controls.Add(this.chkShowAllCaliperRegionsInputs);
      this.grpInputs.Location = new System.Drawing.Point(17, 2);
      this.grpInputs.Name = "grpInputs";
      this.grpInputs.Size = new System.Drawing.Size(455, 40);
      this.grpInputs.TabIndex = 3;
      this.grpInputs.TabStop = false;
      this.grpInputs.Text = "~Inputs";
      // 
      // chkShowAllCaliperRegionsInputs
      // 
      this.chkShowAllCaliperRegionsInputs.AutoSize = true;
      this.chkShowAllCaliperRegionsInputs.Location = new System.Drawing.Point(12, 17);
      this.mPropertyProvider.SetMask(this.chkShowAllCaliperRegionsInputs, ((uint)(4u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowAllCaliperRegionsInputs, true);
      this.chkShowAllCaliperRegionsInputs.Name = "chkShowAllCaliperRegionsInputs";
      this.mPropertyProvider.SetPath(this.chkShowAllCaliperRegionsInputs, "CurrentRecordEnable");
      this.chkShowAllCaliperRegionsInputs.Size = new System.Drawing.Size(151, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAllCaliperRegionsInputs, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowAllCaliperRegionsInputs.TabIndex = 1;
      this.chkShowAllCaliperRegionsInputs.Text = "~Show All Caliper Regions";
      this.chkShowAllCaliperRegionsInputs.UseVisualStyleBackColor = true;
      // 
      // grpResults
      // 
      this.grpResults.Controls.Add(this.chkShowCaliperEdgesFoundOnProjectionImage);
      this.grpResults.Controls.Add(this.chkShowFilteredGraphs);
      this.grpResults.Controls.Add(this.chkShowProjectionGraphs);
      this.grpResults.Controls.Add(this.chkShowAllCaliperRegions);
      this.grpResults.Controls.Add(this.chkShowCaliperEdgesFound);
      this.grpResults.Controls.Add(this.chkShowIgnoredFitterDataPoints);
      this.grpResults.Controls.Add(this.chkShowUsedFitterDataPoints);
      this.grpResults.Controls.Add(this.chkShowBestFitEllipticalArc);
      this.grpResults.Controls.Add(this.chkShowBestFitEllipse);
      this.grpResults.Location = new System.Drawing.Point(17, 45);
      this.grpResults.Name = "grpResults";
      this.grpResults.Size = new System.Drawing.Size(455, 169);
      this.grpResults.TabIndex = 2;
      this.grpResults.TabStop = false;
      this.grpResults.Text = "~ Results ";
      // 
      // chkShowCaliperEdgesFoundOnProjectionImage
      // 
      this.chkShowCaliperEdgesFoundOnProjectionImage.AutoSize = true;
      this.chkShowCaliperEdgesFoundOnProjectionImage.Location = new System.Drawing.Point(12, 148);
      this.mPropertyProvider.SetMask(this.chkShowCaliperEdgesFoundOnProjectionImage, ((uint)(1024u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowCaliperEdgesFoundOnProjectionImage, true);
      this.chkShowCaliperEdgesFoundOnProjectionImage.Name = "chkShowCaliperEdgesFoundOnProjectionImage";
      this.mPropertyProvider.SetPath(this.chkShowCaliperEdgesFoundOnProjectionImage, "LastRunRecordEnable");
      this.chkShowCaliperEdgesFoundOnProjectionImage.Size = new System.Drawing.Size(260, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCaliperEdgesFoundOnProjectionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowCaliperEdgesFoundOnProjectionImage.TabIndex = 5;
      this.chkShowCaliperEdgesFoundOnProjectionImage.Text = "~Show Caliper Edges Found On Projection Image";
      this.chkShowCaliperEdgesFoundOnProjectionImage.UseVisualStyleBackColor = true;
      // 
      // chkShowFilteredGraphs
      // 
      this.chkShowFilteredGraphs.AutoSize = true;
      this.chkShowFilteredGraphs.Location = new System.Drawing.Point(12, 131);
      this.mPropertyProvider.SetMask(this.chkShowFilteredGraphs, ((uint)(512u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowFilteredGraphs, true);
      this.chkShowFilteredGraphs.Name = "chkShowFilteredGraphs";
      this.mPropertyProvider.SetPath(this.chkShowFilteredGraphs, "LastRunRecordEnable");
      this.chkShowFilteredGraphs.Size = new System.Drawing.Size(134, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFilteredGraphs, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowFilteredGraphs.TabIndex = 4;
      this.chkShowFilteredGraphs.Text = "~Show Filtered Graphs";
      this.chkShowFilteredGraphs.UseVisualStyleBackColor = true;
      // 
      // chkShowProjectionGraphs
      // 
      this.chkShowProjectionGraphs.AutoSize = true;
      this.chkShowProjectionGraphs.Location = new System.Drawing.Point(12, 114);
      this.mPropertyProvider.SetMask(this.chkShowProjectionGraphs, ((uint)(256u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowProjectionGraphs, true);
      this.chkShowProjectionGraphs.Name = "chkShowProjectionGraphs";
      this.mPropertyProvider.SetPath(this.chkShowProjectionGraphs, "LastRunRecordEnable");
      this.chkShowProjectionGraphs.Size = new System.Drawing.Size(147, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowProjectionGraphs, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowProjectionGraphs.TabIndex = 3;
      this.chkShowProjectionGraphs.Text = "~Show Projection Graphs";
      this.chkShowProjectionGraphs.UseVisualStyleBackColor = true;
      // 
      // chkShowAllCaliperRegions
      // 
      this.chkShowAllCaliperRegions.AutoSize = true;
      this.chkShowAllCaliperRegions.Location = new System.Drawing.Point(12, 97);
      this.mPropertyProvider.SetMask(this.chkShowAllCaliperRegions, ((uint)(128u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowAllCaliperRegions, true);
      this.chkShowAllCaliperRegions.Name = "chkShowAllCaliperRegions";
      this.mPropertyProvider.SetPath(this.chkShowAllCaliperRegions, "LastRunRecordEnable");
      this.chkShowAllCaliperRegions.Size = new System.Drawing.Size(151, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAllCaliperRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowAllCaliperRegions.TabIndex = 2;
      this.chkShowAllCaliperRegions.Text = "~Show All Caliper Regions";
      this.chkShowAllCaliperRegions.UseVisualStyleBackColor = true;
      // 
      // chkShowCaliperEdgesFound
      // 
      this.chkShowCaliperEdgesFound.AutoSize = true;
      this.chkShowCaliperEdgesFound.Location = new System.Drawing.Point(12, 80);
      this.mPropertyProvider.SetMask(this.chkShowCaliperEdgesFound, ((uint)(64u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowCaliperEdgesFound, true);
      this.chkShowCaliperEdgesFound.Name = "chkShowCaliperEdgesFound";
      this.mPropertyProvider.SetPath(this.chkShowCaliperEdgesFound, "LastRunRecordEnable");
      this.chkShowCaliperEdgesFound.Size = new System.Drawing.Size(161, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCaliperEdgesFound, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowCaliperEdgesFound.TabIndex = 1;
      this.chkShowCaliperEdgesFound.Text = "~Show Caliper Edges Found";
      this.chkShowCaliperEdgesFound.UseVisualStyleBackColor = true;
      // 
      // chkShowIgnoredFitterDataPoints
      // 
      this.chkShowIgnoredFitterDataPoints.AutoSize = true;
      this.chkShowIgnoredFitterDataPoints.Location = new System.Drawing.Point(12, 63);
      this.mPropertyProvider.SetMask(this.chkShowIgnoredFitterDataPoints, ((uint)(32u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowIgnoredFitterDataPoints, true);
      this.chkShowIgnoredFitterDataPoints.Name = "chkShowIgnoredFitterDataPoints";
      this.mPropertyProvider.SetPath(this.chkShowIgnoredFitterDataPoints, "LastRunRecordEnable");
      this.chkShowIgnoredFitterDataPoints.Size = new System.Drawing.Size(183, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowIgnoredFitterDataPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowIgnoredFitterDataPoints.TabIndex = 0;
      this.chkShowIgnoredFitterDataPoints.Text = "~Show Ignored Fitter Data Points";
      this.chkShowIgnoredFitterDataPoints.UseVisualStyleBackColor = true;
      // 
      // chkShowUsedFitterDataPoints
      // 
      this.chkShowUsedFitterDataPoints.AutoSize = true;
      this.chkShowUsedFitterDataPoints.Location = new System.Drawing.Point(12, 46);
      this.mPropertyProvider.SetMask(this.chkShowUsedFitterDataPoints, ((uint)(16u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowUsedFitterDataPoints, true);
      this.chkShowUsedFitterDataPoints.Name = "chkShowUsedFitterDataPoints";
      this.mPropertyProvider.SetPath(this.chkShowUsedFitterDataPoints, "LastRunRecordEnable");
      this.chkShowUsedFitterDataPoints.Size = new System.Drawing.Size(172, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowUsedFitterDataPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowUsedFitterDataPoints.TabIndex = 0;
      this.chkShowUsedFitterDataPoints.Text = "~Show Used Fitter Data Points";
      this.chkShowUsedFitterDataPoints.UseVisualStyleBackColor = true;
      // 
      // chkShowBestFitEllipticalArc
      // 
      this.chkShowBestFitEllipticalArc.AutoSize = true;
      this.chkShowBestFitEllipticalArc.Location = new System.Drawing.Point(12, 29);
      this.mPropertyProvider.SetMask(this.chkShowBestFitEllipticalArc, ((uint)(2u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowBestFitEllipticalArc, true);
      this.chkShowBestFitEllipticalArc.Name = "chkShowBestFitEllipticalArc";
      this.mPropertyProvider.SetPath(this.chkShowBestFitEllipticalArc, "LastRunRecordEnable");
      this.chkShowBestFitEllipticalArc.Size = new System.Drawing.Size(158, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBestFitEllipticalArc, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowBestFitEllipticalArc.TabIndex = 0;
      this.chkShowBestFitEllipticalArc.Text = "~Show Best Fit Elliptical Arc";
      this.chkShowBestFitEllipticalArc.UseVisualStyleBackColor = true;
      // 
      // chkShowBestFitEllipse
      // 
      this.chkShowBestFitEllipse.AutoSize = true;
      this.chkShowBestFitEllipse.Location = new System.Drawing.Point(12, 12);
      this.mPropertyProvider.SetMask(this.chkShowBestFitEllipse, ((uint)(1u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowBestFitEllipse, true);
      this.chkShowBestFitEllipse.Name = "chkShowBestFitEllipse";
      this.mPropertyProvider.SetPath(this.chkShowBestFitEllipse, "LastRunRecordEnable");
      this.chkShowBestFitEllipse.Size = new System.Drawing.Size(131, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBestFitEllipse, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowBestFitEllipse.TabIndex = 0;
      this.chkShowBestFitEllipse.Text = "~Show Best Fit Ellipse";
      this.chkShowBestFitEllipse.UseVisualStyleBackColor = true;
      // 
      // grpDiagnostics
      // 
      this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
      this.grpDiagnostics.Controls.Add(this.radShowInputImageNone);
      this.grpDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
      this.grpDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
      this.grpDiagnostics.Controls.Add(this.chkShowExpectedEllipticalArc);
      this.grpDiagnostics.Controls.Add(this.chkShowAffineTransformedImage);
      this.grpDiagnostics.Location = new System.Drawing.Point(17, 220);
      this.grpDiagnostics.Name = "grpDiagnostics";
      this.grpDiagnostics.Size = new System.Drawing.Size(455, 79);
      this.grpDiagnostics.TabIndex = 1;
      this.grpDiagnostics.TabStop = false;
      this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
      // 
      // lblShowInputImage
      // 
      this.lblShowInputImage.AutoSize = true;
      this.lblShowInputImage.Location = new System.Drawing.Point(18, 20);
      this.lblShowInputImage.Name = "lblShowInputImage";
      this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
      this.lblShowInputImage.TabIndex = 0;
      this.lblShowInputImage.Text = "~Show Input Image:";
      // 
      // radShowInputImageNone
      // 
      this.radShowInputImageNone.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone, 5);
      this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
      this.radShowInputImageNone.Location = new System.Drawing.Point(387, 20);
      this.radShowInputImageNone.Name = "radShowInputImageNone";
      this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
      this.radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radShowInputImageNone.TabIndex = 0;
      this.radShowInputImageNone.Text = "~None";
      this.radShowInputImageNone.UseVisualStyleBackColor = true;
      // 
      // radShowInputImageWithCopy
      // 
      this.radShowInputImageWithCopy.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy, 1);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy, 4);
      this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
      this.radShowInputImageWithCopy.Location = new System.Drawing.Point(280, 20);
      this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
      this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
      this.radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radShowInputImageWithCopy.TabIndex = 0;
      this.radShowInputImageWithCopy.Text = "~With Copy";
      this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
      // 
      // radShowInputImageWithoutCopy
      // 
      this.radShowInputImageWithoutCopy.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy, 4);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy, 1);
      this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
      this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point(153, 20);
      this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
      this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
      this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radShowInputImageWithoutCopy.TabIndex = 0;
      this.radShowInputImageWithoutCopy.Text = "~Without Copy";
      this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
      // 
      // chkShowExpectedEllipticalArc
      // 
      this.chkShowExpectedEllipticalArc.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowExpectedEllipticalArc, true);
      this.chkShowExpectedEllipticalArc.Location = new System.Drawing.Point(12, 58);
      this.mPropertyProvider.SetMask(this.chkShowExpectedEllipticalArc, ((uint)(16u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowExpectedEllipticalArc, true);
      this.chkShowExpectedEllipticalArc.Name = "chkShowExpectedEllipticalArc";
      this.mPropertyProvider.SetPath(this.chkShowExpectedEllipticalArc, "LastRunRecordDiagEnable");
      this.chkShowExpectedEllipticalArc.Size = new System.Drawing.Size(168, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowExpectedEllipticalArc, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowExpectedEllipticalArc.TabIndex = 0;
      this.chkShowExpectedEllipticalArc.Text = "~Show Expected Elliptical Arc";
      this.chkShowExpectedEllipticalArc.UseVisualStyleBackColor = true;
      // 
      // chkShowAffineTransformedImage
      // 
      this.chkShowAffineTransformedImage.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowAffineTransformedImage, true);
      this.chkShowAffineTransformedImage.Location = new System.Drawing.Point(12, 38);
      this.mPropertyProvider.SetMask(this.chkShowAffineTransformedImage, ((uint)(32u)));
      this.mPropertyProvider.SetMaskEnabled(this.chkShowAffineTransformedImage, true);
      this.chkShowAffineTransformedImage.Name = "chkShowAffineTransformedImage";
      this.mPropertyProvider.SetPath(this.chkShowAffineTransformedImage, "LastRunRecordDiagEnable");
      this.chkShowAffineTransformedImage.Size = new System.Drawing.Size(184, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAffineTransformedImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkShowAffineTransformedImage.TabIndex = 0;
      this.chkShowAffineTransformedImage.Text = "~Show Affine Transformed Image";
      this.chkShowAffineTransformedImage.UseVisualStyleBackColor = true;
      // 
      // tpgResults
      // 
      this.tpgResults.Controls.Add(this.grpEllipseResult);
      this.tpgResults.Controls.Add(this.grpEllipticalArcResult);
      this.tpgResults.Location = new System.Drawing.Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Size = new System.Drawing.Size(481, 458);
      this.tpgResults.TabIndex = 1;
      this.tpgResults.Text = "Results";
      // 
      // grpEllipseResult
      // 
      this.grpEllipseResult.Controls.Add(this.ctrlEllipseResult);
      this.grpEllipseResult.Location = new System.Drawing.Point(7, 13);
      this.grpEllipseResult.Name = "grpEllipseResult";
      this.grpEllipseResult.Size = new System.Drawing.Size(231, 214);
      this.grpEllipseResult.TabIndex = 0;
      this.grpEllipseResult.TabStop = false;
      this.grpEllipseResult.Text = "~ Ellipse ";
      // 
      // ctrlEllipseResult
      // 
      this.ctrlEllipseResult.HideFitInImage = true;
      this.ctrlEllipseResult.HideSelectedSpaceName = false;
      this.ctrlEllipseResult.Location = new System.Drawing.Point(6, 18);
      this.ctrlEllipseResult.Name = "ctrlEllipseResult";
      this.ctrlEllipseResult.ReadOnly = true;
      this.ctrlEllipseResult.Size = new System.Drawing.Size(217, 187);
      this.ctrlEllipseResult.TabIndex = 0;
      // 
      // grpEllipticalArcResult
      // 
      this.grpEllipticalArcResult.Controls.Add(this.ctrlEllipticalArcResult);
      this.grpEllipticalArcResult.Location = new System.Drawing.Point(246, 13);
      this.grpEllipticalArcResult.Name = "grpEllipticalArcResult";
      this.grpEllipticalArcResult.Size = new System.Drawing.Size(231, 214);
      this.grpEllipticalArcResult.TabIndex = 1;
      this.grpEllipticalArcResult.TabStop = false;
      this.grpEllipticalArcResult.Text = "~ Elliptical Arc ";
      // 
      // ctrlEllipticalArcResult
      // 
      this.ctrlEllipticalArcResult.HideFitInImage = true;
      this.ctrlEllipticalArcResult.HideSelectedSpaceName = false;
      this.ctrlEllipticalArcResult.Location = new System.Drawing.Point(7, 18);
      this.ctrlEllipticalArcResult.Name = "ctrlEllipticalArcResult";
      this.ctrlEllipticalArcResult.ReadOnly = true;
      this.ctrlEllipticalArcResult.Size = new System.Drawing.Size(217, 187);
      this.ctrlEllipticalArcResult.TabIndex = 0;
      // 
      // tpgPointResults
      // 
      this.tpgPointResults.Controls.Add(this.ctrlPointResults);
      this.tpgPointResults.Location = new System.Drawing.Point(4, 22);
      this.tpgPointResults.Name = "tpgPointResults";
      this.tpgPointResults.Size = new System.Drawing.Size(481, 458);
      this.tpgPointResults.TabIndex = 1;
      this.tpgPointResults.Text = "Point Results";
      // 
      // ctrlPointResults
      // 
      this.ctrlPointResults.Location = new System.Drawing.Point(0, 2);
      this.ctrlPointResults.Name = "ctrlPointResults";
      this.ctrlPointResults.SelectedID = -1;
      this.ctrlPointResults.Size = new System.Drawing.Size(481, 326);
      this.ctrlPointResults.TabIndex = 0;
      // 
      // grpFitter
      // 
      this.grpFitter.Controls.Add(this.numExpectedOrientation);
      this.grpFitter.Controls.Add(this.btnDegree);
      this.grpFitter.Controls.Add(this.lblExpectedOrientation);
      this.grpFitter.Controls.Add(this.chkFitConstraintOrientation);
      this.grpFitter.Controls.Add(this.chkFitConstraintAccurateRMSError);
      this.grpFitter.Controls.Add(this.lblNumberToIgnore);
      this.grpFitter.Controls.Add(this.numNumberToIgnore);
      this.grpFitter.Controls.Add(this.chkDecrementNumberToIgnore);
      this.grpFitter.Location = new System.Drawing.Point(3, 155);
      this.grpFitter.Name = "grpFitter";
      this.grpFitter.Size = new System.Drawing.Size(252, 139);
      this.grpFitter.TabIndex = 2;
      this.grpFitter.TabStop = false;
      this.grpFitter.Text = "~Fitter";
      // 
      // numExpectedOrientation
      // 
      this.mElectricProvider.SetElectric(this.numExpectedOrientation, true);
      this.numExpectedOrientation.Location = new System.Drawing.Point(131, 63);
      this.numExpectedOrientation.Maximum = 5.081357670763142E+297D;
      this.numExpectedOrientation.Minimum = 0;
      this.numExpectedOrientation.Name = "numExpectedOrientation";
      this.mPropertyProvider.SetPath(this.numExpectedOrientation, "RunParams.ExpectedOrientation");
      this.numExpectedOrientation.Size = new System.Drawing.Size(71, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numExpectedOrientation, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numExpectedOrientation.TabIndex = 7;
      // 
      // btnDegree
      // 
      this.btnDegree.InDegMode = false;
      this.btnDegree.Location = new System.Drawing.Point(208, 62);
      this.btnDegree.Name = "btnDegree";
      this.btnDegree.NumericControl = this.numExpectedOrientation;
      this.btnDegree.Size = new System.Drawing.Size(34, 23);
      this.btnDegree.TabIndex = 6;
      this.btnDegree.UseVisualStyleBackColor = true;
      // 
      // lblExpectedOrientation
      // 
      this.lblExpectedOrientation.AutoSize = true;
      this.lblExpectedOrientation.Location = new System.Drawing.Point(9, 68);
      this.lblExpectedOrientation.Name = "lblExpectedOrientation";
      this.lblExpectedOrientation.Size = new System.Drawing.Size(116, 13);
      this.lblExpectedOrientation.TabIndex = 3;
      this.lblExpectedOrientation.Text = "~Expected Orientation:";
      // 
      // chkFitConstraintOrientation
      // 
      this.chkFitConstraintOrientation.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkFitConstraintOrientation, true);
      this.chkFitConstraintOrientation.Location = new System.Drawing.Point(12, 42);
      this.mPropertyProvider.SetMask(this.chkFitConstraintOrientation, 1);
      this.mPropertyProvider.SetMaskEnabled(this.chkFitConstraintOrientation, true);
      this.chkFitConstraintOrientation.Name = "chkFitConstraintOrientation";
      this.mPropertyProvider.SetPath(this.chkFitConstraintOrientation, "RunParams.FitConstraint");
      this.chkFitConstraintOrientation.Size = new System.Drawing.Size(151, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkFitConstraintOrientation, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkFitConstraintOrientation.TabIndex = 2;
      this.chkFitConstraintOrientation.Text = "~Fit Constraint: Orientation";
      this.chkFitConstraintOrientation.UseVisualStyleBackColor = true;
      // 
      // chkFitConstraintAccurateRMSError
      // 
      this.chkFitConstraintAccurateRMSError.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkFitConstraintAccurateRMSError, true);
      this.chkFitConstraintAccurateRMSError.Location = new System.Drawing.Point(12, 18);
      this.mPropertyProvider.SetMask(this.chkFitConstraintAccurateRMSError, 2);
      this.mPropertyProvider.SetMaskEnabled(this.chkFitConstraintAccurateRMSError, true);
      this.chkFitConstraintAccurateRMSError.Name = "chkFitConstraintAccurateRMSError";
      this.mPropertyProvider.SetPath(this.chkFitConstraintAccurateRMSError, "RunParams.FitConstraint");
      this.chkFitConstraintAccurateRMSError.Size = new System.Drawing.Size(195, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkFitConstraintAccurateRMSError, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkFitConstraintAccurateRMSError.TabIndex = 1;
      this.chkFitConstraintAccurateRMSError.Text = "~Fit Constraint: Accurate RMS Error";
      this.chkFitConstraintAccurateRMSError.UseVisualStyleBackColor = true;
      // 
      // lblNumberToIgnore
      // 
      this.lblNumberToIgnore.AutoSize = true;
      this.lblNumberToIgnore.Location = new System.Drawing.Point(5, 92);
      this.lblNumberToIgnore.Name = "lblNumberToIgnore";
      this.lblNumberToIgnore.Size = new System.Drawing.Size(99, 13);
      this.lblNumberToIgnore.TabIndex = 0;
      this.lblNumberToIgnore.Text = "~Number to Ignore:";
      // 
      // numNumberToIgnore
      // 
      this.mElectricProvider.SetElectric(this.numNumberToIgnore, true);
      this.numNumberToIgnore.Location = new System.Drawing.Point(133, 89);
      this.numNumberToIgnore.Minimum = 0;
      this.numNumberToIgnore.Name = "numNumberToIgnore";
      this.mPropertyProvider.SetPath(this.numNumberToIgnore, "RunParams.NumToIgnore");
      this.numNumberToIgnore.Size = new System.Drawing.Size(69, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToIgnore, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numNumberToIgnore.TabIndex = 0;
      this.numNumberToIgnore.Value = 2;
      // 
      // chkDecrementNumberToIgnore
      // 
      this.chkDecrementNumberToIgnore.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkDecrementNumberToIgnore, true);
      this.chkDecrementNumberToIgnore.Location = new System.Drawing.Point(12, 114);
      this.chkDecrementNumberToIgnore.Name = "chkDecrementNumberToIgnore";
      this.mPropertyProvider.SetPath(this.chkDecrementNumberToIgnore, "RunParams.DecrementNumToIgnore");
      this.chkDecrementNumberToIgnore.Size = new System.Drawing.Size(170, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkDecrementNumberToIgnore, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.chkDecrementNumberToIgnore.TabIndex = 0;
      this.chkDecrementNumberToIgnore.Text = "~Decrement Number to Ignore";
      this.chkDecrementNumberToIgnore.UseVisualStyleBackColor = true;
      // 
      // grpExpectedEllipticalArc
      // 
      this.grpExpectedEllipticalArc.Controls.Add(this.ctrlExpectedEllipticalArc);
      this.grpExpectedEllipticalArc.Location = new System.Drawing.Point(257, 10);
      this.grpExpectedEllipticalArc.Name = "grpExpectedEllipticalArc";
      this.grpExpectedEllipticalArc.Size = new System.Drawing.Size(222, 284);
      this.grpExpectedEllipticalArc.TabIndex = 1;
      this.grpExpectedEllipticalArc.TabStop = false;
      this.grpExpectedEllipticalArc.Text = "~Expected Elliptical Arc";
      // 
      // ctrlExpectedEllipticalArc
      // 
      this.ctrlExpectedEllipticalArc.HideFitInImage = false;
      this.ctrlExpectedEllipticalArc.HideSelectedSpaceName = false;
      this.ctrlExpectedEllipticalArc.Location = new System.Drawing.Point(2, 25);
      this.ctrlExpectedEllipticalArc.Name = "ctrlExpectedEllipticalArc";
      this.ctrlExpectedEllipticalArc.ReadOnly = false;
      this.ctrlExpectedEllipticalArc.Size = new System.Drawing.Size(217, 203);
      this.ctrlExpectedEllipticalArc.TabIndex = 0;
      // 
      // grpCaliper
      // 
      this.grpCaliper.Controls.Add(this.radOutward);
      this.grpCaliper.Controls.Add(this.radInward);
      this.grpCaliper.Controls.Add(this.lblNumberOfCalipers);
      this.grpCaliper.Controls.Add(this.numNumberOfCalipers);
      this.grpCaliper.Controls.Add(this.lblSearchDirection);
      this.grpCaliper.Controls.Add(this.lblProjectionLength);
      this.grpCaliper.Controls.Add(this.numProjectionLength);
      this.grpCaliper.Controls.Add(this.lblSearchLength);
      this.grpCaliper.Controls.Add(this.numSearchLength);
      this.grpCaliper.Location = new System.Drawing.Point(2, 10);
      this.grpCaliper.Name = "grpCaliper";
      this.grpCaliper.Size = new System.Drawing.Size(253, 141);
      this.grpCaliper.TabIndex = 0;
      this.grpCaliper.TabStop = false;
      this.grpCaliper.Text = "~Caliper";
      // 
      // radOutward
      // 
      this.radOutward.AutoSize = true;
      this.mPropertyProvider.SetBitsToSetMask(this.radOutward, 1);
      this.mElectricProvider.SetElectric(this.radOutward, true);
      this.mElectricProvider.SetElectricIconHidden(this.radOutward, true);
      this.radOutward.Location = new System.Drawing.Point(158, 117);
      this.radOutward.Name = "radOutward";
      this.mPropertyProvider.SetPath(this.radOutward, "RunParams.CaliperSearchDirection");
      this.radOutward.Size = new System.Drawing.Size(72, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radOutward, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radOutward.TabIndex = 2;
      this.radOutward.TabStop = true;
      this.radOutward.Text = "~Outward";
      this.radOutward.UseVisualStyleBackColor = true;
      // 
      // radInward
      // 
      this.radInward.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radInward, 1);
      this.mElectricProvider.SetElectric(this.radInward, true);
      this.radInward.Location = new System.Drawing.Point(158, 96);
      this.radInward.Name = "radInward";
      this.mPropertyProvider.SetPath(this.radInward, "RunParams.CaliperSearchDirection");
      this.radInward.Size = new System.Drawing.Size(64, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radInward, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.radInward.TabIndex = 1;
      this.radInward.TabStop = true;
      this.radInward.Text = "~Inward";
      this.radInward.UseVisualStyleBackColor = true;
      // 
      // lblNumberOfCalipers
      // 
      this.lblNumberOfCalipers.AutoSize = true;
      this.lblNumberOfCalipers.Location = new System.Drawing.Point(6, 22);
      this.lblNumberOfCalipers.Name = "lblNumberOfCalipers";
      this.lblNumberOfCalipers.Size = new System.Drawing.Size(106, 13);
      this.lblNumberOfCalipers.TabIndex = 0;
      this.lblNumberOfCalipers.Text = "~Number of Calipers:";
      // 
      // numNumberOfCalipers
      // 
      this.mElectricProvider.SetElectric(this.numNumberOfCalipers, true);
      this.numNumberOfCalipers.Location = new System.Drawing.Point(158, 18);
      this.numNumberOfCalipers.Maximum = 10000;
      this.numNumberOfCalipers.Minimum = 5;
      this.numNumberOfCalipers.Name = "numNumberOfCalipers";
      this.mPropertyProvider.SetPath(this.numNumberOfCalipers, "RunParams.NumCalipers");
      this.numNumberOfCalipers.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numNumberOfCalipers, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numNumberOfCalipers.TabIndex = 0;
      this.numNumberOfCalipers.Value = 5;
      // 
      // lblSearchDirection
      // 
      this.lblSearchDirection.AutoSize = true;
      this.lblSearchDirection.Location = new System.Drawing.Point(6, 98);
      this.lblSearchDirection.Name = "lblSearchDirection";
      this.lblSearchDirection.Size = new System.Drawing.Size(96, 13);
      this.lblSearchDirection.TabIndex = 0;
      this.lblSearchDirection.Text = "~Search Direction:";
      // 
      // lblProjectionLength
      // 
      this.lblProjectionLength.AutoSize = true;
      this.lblProjectionLength.Location = new System.Drawing.Point(6, 74);
      this.lblProjectionLength.Name = "lblProjectionLength";
      this.lblProjectionLength.Size = new System.Drawing.Size(100, 13);
      this.lblProjectionLength.TabIndex = 0;
      this.lblProjectionLength.Text = "~Projection Length:";
      // 
      // numProjectionLength
      // 
      this.mElectricProvider.SetElectric(this.numProjectionLength, true);
      this.numProjectionLength.Increment = 0.1;
      this.numProjectionLength.Location = new System.Drawing.Point(158, 70);
      this.numProjectionLength.Maximum = 100000;
      this.numProjectionLength.Minimum = 0;
      this.numProjectionLength.MinimumInclusive = false;
      this.numProjectionLength.Name = "numProjectionLength";
      this.mPropertyProvider.SetPath(this.numProjectionLength, "RunParams.CaliperProjectionLength");
      this.numProjectionLength.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numProjectionLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numProjectionLength.TabIndex = 0;
      this.numProjectionLength.Value = 1;
      // 
      // lblSearchLength
      // 
      this.lblSearchLength.AutoSize = true;
      this.lblSearchLength.Location = new System.Drawing.Point(6, 48);
      this.lblSearchLength.Name = "lblSearchLength";
      this.lblSearchLength.Size = new System.Drawing.Size(87, 13);
      this.lblSearchLength.TabIndex = 0;
      this.lblSearchLength.Text = "~Search Length:";
      // 
      // numSearchLength
      // 
      this.mElectricProvider.SetElectric(this.numSearchLength, true);
      this.numSearchLength.Increment = 0.1;
      this.numSearchLength.Location = new System.Drawing.Point(158, 44);
      this.numSearchLength.Maximum = 100000;
      this.numSearchLength.Minimum = 0;
      this.numSearchLength.MinimumInclusive = false;
      this.numSearchLength.Name = "numSearchLength";
      this.mPropertyProvider.SetPath(this.numSearchLength, "RunParams.CaliperSearchLength");
      this.numSearchLength.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numSearchLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Disable);
      this.numSearchLength.TabIndex = 0;
      this.numSearchLength.Value = 1;
      // 
      // CogFindEllipseEditV2
      // 
      this.Name = "CogFindEllipseEditV2";
      this.Size = new System.Drawing.Size(748, 399);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgCaliperSettings.ResumeLayout(false);
      this.tpgCaliperSettings.PerformLayout();
      this.grpEdgeMode.ResumeLayout(false);
      this.grpEdgeMode.PerformLayout();
      this.grpEdge1Polarity.ResumeLayout(false);
      this.grpEdge1Polarity.PerformLayout();
      this.grpEdge0Polarity.ResumeLayout(false);
      this.grpEdge0Polarity.PerformLayout();
      this.tpgCaliperScoring.ResumeLayout(false);
      this.tpgGraphics.ResumeLayout(false);
      this.grpInputs.ResumeLayout(false);
      this.grpInputs.PerformLayout();
      this.grpResults.ResumeLayout(false);
      this.grpResults.PerformLayout();
      this.grpDiagnostics.ResumeLayout(false);
      this.grpDiagnostics.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      this.grpEllipseResult.ResumeLayout(false);
      this.grpEllipticalArcResult.ResumeLayout(false);
      this.tpgPointResults.ResumeLayout(false);
      this.grpFitter.ResumeLayout(false);
      this.grpFitter.PerformLayout();
      this.grpExpectedEllipticalArc.ResumeLayout(false);
      this.grpCaliper.ResumeLayout(false);
      this.grpCaliper.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region Private Member Variables

    #region Controls
    /// <summary>
    /// Container the designer may fill with components. Dispose releases it when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;		// required by the designer.

    // Caliper Settings
    private System.Windows.Forms.GroupBox grpEllipseResult;
    private System.Windows.Forms.GroupBox grpEllipticalArcResult;
    /// <summary>
    /// Bound to RunParams.NumCalipers, with a designer range of 5 to 10000.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberOfCalipers;
    private System.Windows.Forms.Label lblNumberOfCalipers;
    private System.Windows.Forms.Label lblSearchDirection;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numProjectionLength;
    private System.Windows.Forms.Label lblProjectionLength;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numSearchLength;
    private System.Windows.Forms.Label lblSearchLength;
    private System.Windows.Forms.GroupBox grpCaliper;
    private System.Windows.Forms.GroupBox grpExpectedEllipticalArc;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberToIgnore;
    private System.Windows.Forms.Label lblNumberToIgnore;
    private System.Windows.Forms.CheckBox chkDecrementNumberToIgnore;
    private System.Windows.Forms.GroupBox grpFitter;
    private System.Windows.Forms.TabPage tpgCaliperSettings;
    private System.Windows.Forms.TabPage tpgCaliperScoring;
    private System.Windows.Forms.TabPage tpgGraphics;
    private System.Windows.Forms.TabPage tpgResults;
    private System.Windows.Forms.TabPage tpgPointResults;
    /// <summary>
    /// Edits the tool's expected elliptical arc. SetupSettingsTab gives it its subject and the
    /// input image, and the constructor registers it for multithreaded access.
    /// </summary>
    private CogEllipticalArcEditV2 ctrlExpectedEllipticalArc;
    /// <summary>
    /// Receives the caliper params from SetupCaliperScoringTab and is refreshed when caliper bits 2
    /// or 4 change.
    /// </summary>
    private CogCaliperScoringEditV2 ctrlCaliperScoring;
    /// <summary>
    /// Read-only view of the fitted ellipse. SetupResultsTab sets its subject from
    /// Results.GetEllipse.
    /// </summary>
    private CogEllipseEditV2 ctrlEllipseResult;
    /// <summary>
    /// Read-only view of the fitted arc. SetupResultsTab sets its subject from
    /// Results.GetEllipticalArc.
    /// </summary>
    private CogEllipticalArcEditV2 ctrlEllipticalArcResult;
    private System.Windows.Forms.GroupBox grpEdgeMode;
    /// <summary>
    /// Enabled and disabled together with numEdgePairWidth by SetupEdgePairWidthEnablement.
    /// </summary>
    private System.Windows.Forms.Label lblEdgePairWidth;
    /// <summary>
    /// Enabled only in EdgePair mode by SetupCaliperSettingsTab.
    /// </summary>
    private System.Windows.Forms.GroupBox grpEdge1Polarity;
    private System.Windows.Forms.RadioButton radEdge1AnyPolarity;
    private System.Windows.Forms.RadioButton radEdge1LightToDark;
    private System.Windows.Forms.RadioButton radEdge1DarkToLight;
    /// <summary>
    /// Not path-bound. Its ValueChanged handler writes symmetric edge positions through
    /// SetEdgePairWidthSafely, and SetupCaliperSettingsTab fills it from Edge1Position minus
    /// Edge0Position.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numEdgePairWidth;
    private System.Windows.Forms.Label lblDivider;
    /// <summary>
    /// Has bit masks but no handler of its own. Changing it unchecks radEdgeModeSingle, whose
    /// handler performs the mode switch.
    /// </summary>
    private System.Windows.Forms.RadioButton radEdgeModePair;
    /// <summary>
    /// Its CheckedChanged handler switches the tool between single-edge and edge-pair modes.
    /// </summary>
    private System.Windows.Forms.RadioButton radEdgeModeSingle;
    private System.Windows.Forms.GroupBox grpEdge0Polarity;
    private System.Windows.Forms.RadioButton radEdge0AnyPolarity;
    private System.Windows.Forms.RadioButton radEdge0LightToDark;
    private System.Windows.Forms.RadioButton radEdge0DarkToLight;
    private System.Windows.Forms.Label lblFilterHalfSizePixels;
    /// <summary>
    /// Bound to the caliper's FilterHalfSizeInPixels. It is force-disabled when there are no
    /// caliper params.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numFilterHalfSizePixels;
    private System.Windows.Forms.Label lblContrastThreshold;
    /// <summary>
    /// Bound to the caliper's ContrastThreshold, with a designer range of 0 to 255. It is
    /// force-disabled when there are no caliper params.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numContrastThreshold;

    // Graphics
    private System.Windows.Forms.GroupBox grpDiagnostics;
    private System.Windows.Forms.Label lblShowInputImage;
    /// <summary>
    /// Clears mask 5 on the diagnostic flags, unlike the other two input-image radios, which each
    /// clear one bit and set another.
    /// </summary>
    private System.Windows.Forms.RadioButton radShowInputImageNone;
    private System.Windows.Forms.RadioButton radShowInputImageWithCopy;
    private System.Windows.Forms.RadioButton radShowInputImageWithoutCopy;
    /// <summary>
    /// Toggles bit 16 of the LastRunRecordDiagEnable flags.
    /// </summary>
    private System.Windows.Forms.CheckBox chkShowExpectedEllipticalArc;
    /// <summary>
    /// Toggles bit 32 of the LastRunRecordDiagEnable flags.
    /// </summary>
    private System.Windows.Forms.CheckBox chkShowAffineTransformedImage;
    private System.Windows.Forms.GroupBox grpResults;
    private System.Windows.Forms.CheckBox chkShowIgnoredFitterDataPoints;
    private System.Windows.Forms.CheckBox chkShowUsedFitterDataPoints;
    private System.Windows.Forms.CheckBox chkShowBestFitEllipticalArc;
    private System.Windows.Forms.CheckBox chkShowBestFitEllipse;
    private System.Windows.Forms.CheckBox chkShowFilteredGraphs;
    private System.Windows.Forms.CheckBox chkShowProjectionGraphs;
    private System.Windows.Forms.CheckBox chkShowAllCaliperRegions;
    private System.Windows.Forms.CheckBox chkShowCaliperEdgesFound;
    private System.Windows.Forms.CheckBox chkShowCaliperEdgesFoundOnProjectionImage;
    private System.Windows.Forms.GroupBox grpInputs;
    /// <summary>
    /// The only check box bound to CurrentRecordEnable rather than LastRunRecordEnable.
    /// </summary>
    private System.Windows.Forms.CheckBox chkShowAllCaliperRegionsInputs;

    // Point Results Table
    private CogFindEllipseResultsCtrl ctrlPointResults;
    /// <summary>
    /// Sets bit 1 of CaliperSearchDirection, and radInward clears it.
    /// </summary>
    private System.Windows.Forms.RadioButton radOutward;
    private System.Windows.Forms.RadioButton radInward;
    /// <summary>
    /// Toggles bit 2 of the FitConstraint flags.
    /// </summary>
    private System.Windows.Forms.CheckBox chkFitConstraintAccurateRMSError;
    /// <summary>
    /// Toggles bit 1 of the FitConstraint flags.
    /// </summary>
    private System.Windows.Forms.CheckBox chkFitConstraintOrientation;
    private System.Windows.Forms.Label lblExpectedOrientation;
    /// <summary>
    /// Bound to RunParams.ExpectedOrientation. btnDegree is attached to it as its NumericControl.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numExpectedOrientation;
    /// <summary>
    /// Attached to numExpectedOrientation as its NumericControl. InDegMode starts false.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogDegRadButton btnDegree;
    #endregion

    #endregion
  }
  #endregion CogFindEllipseEditV2
}
