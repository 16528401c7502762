/*
 * Provides a WinForms editor for a CogImageConvertTool. Designer-built controls are bound to
 * RunParams paths, and the code here shows or hides the mode-specific panels, resets weights and
 * scales, and feeds the region editor. The constructor creates CogGate objects on subject paths,
 * collects them in mGates and hooks handlers to their Changed events. InitializeFromSubject later
 * hands each gate the current subject. Enable rules sit in multicast delegate fields that
 * SubjectInUseChanged and EnableDelegateQueuingChanged invoke, and subject access goes through
 * AssertSafe, with resets deferred to the property provider's delegate queue while the tool is in
 * use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing {
/// <summary>
/// Edit control for <see cref="CogImageConvertTool">.</see>
/// </summary>
[ToolboxBitmap(typeof(CogImageConvertEditV2))]
[ToolboxItem(true)]
public class CogImageConvertEditV2 : CogToolEditControlBaseV2 {
  // Delegates
  private CogChangedEventHandler mInitializeFromSubjectDelegate;
  /// <summary>
  /// Multicast chain that recomputes the reset buttons' enabled state when the subject's in-use
  /// state changes; each reset-button initializer appends one handler to it.
  /// </summary>
  private CogChangedEventHandler mSubjectInUseChangedDelegate;
  /// <summary>
  /// Holds the same handlers as mSubjectInUseChangedDelegate, because every button's enable
  /// expression depends on both SubjectInUse and EnableDelegateQueuing.
  /// </summary>
  private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;

  // Gates
  private readonly System.Collections.Generic.List<ICogGate> mGates = new System.Collections.Generic.List<ICogGate>();

  /// <summary>
  /// Creates a new instance of <see cref="CogImageConvertEditV2"/>.
  /// </summary>
  public CogImageConvertEditV2() {
    // The designer controls must exist before the steps below, since every handler they install
    // captures or assigns those controls.
    InitializeComponent();
    ((ICogChangedEvent)CreateGate(new string[] { "RunParams" })).Changed += Subject_RunParamsChanged;
    InitializeCboRunMode();
    // Each panel initializer creates its own gate on RunParams.RunMode, so one run-mode change
    // triggers several independent visibility updates.
    InitializePnlIntensityFromBayer();
    InitializePnlColorFromBayer();
    InitializeBayerType();
    InitializePnlIntensityFromWeightedRGB();
    // Each reset-button initializer runs its enable handler once right away; mHasRunParams is
    // still false at that point, so the buttons start disabled until Subject_RunParamsChanged
    // runs.
    InitializeBtnIntensityFromBayerWeightsReset();
    InitializeBtnColorFromBayerScalesReset();
    InitializeBtnIntensityFromWeightedRGBWeightsReset();
    // Wires the region editor to the subject and to its input image.
    InitializeCtrlToolRegion();
    // Runs last so the localized text replaces the designer's placeholder captions that begin with
    // a tilde.
    LocalizeStrings();
  }

  /// <summary>
  /// Gets or sets the subject of the edit control.
  /// </summary>
  /// <exception cref="CogRunTimeTypeException">
  /// Thrown when an attempt is made to set the subject to an incompatible type.
  /// </exception>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CogImageConvertTool Subject {
    // The as-cast yields null both when no subject is set and when the stored object is not a
    // CogImageConvertTool.
    get { return GetSubject() as CogImageConvertTool; }
    set { SetSubject(value); }
  }

  #region Private members

  #region Delegate callback handlers
  /// <summary>
  /// This method is called when the subject has changed and the delegate
  /// mInitializeFromSubjectDelegate is non-null.
  /// Note: Remember that when the Subject property of the edit control is set,
  /// you need to call the base editV2's Subject property first.  This way, the edit V2 can
  /// first check to see if the object being passed in is safe for you to handle.
  /// </summary>
  /// <remarks>If you decide to gate each UI element with its corresponding ICogGate
  /// then this function is not needed.  However, if you gate the entire control,
  /// then all methods accessing the subject must be passed on to the delegate queue
  /// or else invalid cross thread calls will occur.  For this solution, read the
  /// comments following the SubjectInUseChanged method.</remarks>
  protected override void InitializeFromSubject() {
    base.InitializeFromSubject();
    // Gates made in the constructor may have been bound to no subject; each one is rebound here,
    // including any later gate added through CreateGate.
    foreach (ICogGate gate in mGates) {
      gate.Subject = GetSubject();
    }
    // Null when nothing has subscribed; in this class only InitializeCtrlToolRegion adds a
    // handler, which pushes the subject into the region editor.
    if (mInitializeFromSubjectDelegate != null)
      mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1L));
  }

  /// <summary>
  /// This method is called when the delegate mSubjectInUseChangedDelegate is non-null.
  /// </summary>
  /// <remarks>This method is called when the subject is in use and the UI is updated
  /// locally.  Any code accessing the the subject must be in the delegate queue to avoid
  /// creating a cross thread access error.  One way to protect all access to the
  /// subject is to use one ICogGate per UI element and setup this mSubjectInUseChangedDelegate
  /// to simply change each UI element's enabled state.  However, if the method performs
  /// many actions on the UI that change the subject, then gating is advisable.  In this
  /// case, you would put all code concerning the subject in the mSubjectInUseChangedDelegate
  /// inside of another delegate.  Here is a code example.
  /// <para></para><para></para><code>
  /// protected override void SubjectInUseChanged()
  /// {
  ///   base.SubjectInUseChanged();
  ///   if (mSubjectInUseChangedDelegate != null)
  ///   {
  ///     mPropertyGate.DelegateQueue.Enqueue(new MethodInvoker(SafeSubjectInUseChanged));
  ///   }
  /// }
  ///
  /// private void SafeSubjectInUseChanged()
  /// {
  ///   AssertSafe();
  ///   // Add necessary code here         
  ///   if (mSubjectInUseChangedDelegate != null)
  ///     mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(CogProperty.All));
  /// }
  /// </code></remarks>
  protected override void SubjectInUseChanged() {
    base.SubjectInUseChanged();
    // Invoking a null delegate would throw a NullReferenceException, so the chain is skipped when
    // no enable handler was added.
    if (mSubjectInUseChangedDelegate != null) {
      // IMPORTANT: This function must always be called either within AssertSafe calls or from InitializeFromSubject!!!
      mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1L));
    }
  }

  /// <summary>
  /// This method is called when the delegate mEnableDelegateQueuingChangedDelegate is non-null.
  /// </summary>
  /// <remarks>This method is called when the EnableDelegateQueuing property is set to true
  /// while SubjectInUseChanged was true.  Any code in this edit control that would notmally 
  /// make a change to the subject while SubjectInUse is true, should be checked to make
  /// sure it is enabled.</remarks>
  protected override void EnableDelegateQueuingChanged() {
    base.EnableDelegateQueuingChanged();
    // Same null guard as in SubjectInUseChanged, over the same set of enable handlers.
    if (mEnableDelegateQueuingChangedDelegate != null) {
      // IMPORTANT: This function must always be called either within AssertSafe calls or from InitializeFromSubject!!!
      mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1L));
    }
  }

  /// <summary>
  /// Override this method and call the virtual ShowBrowsigatorHelp to add
  /// help functionality.
  /// </summary>
  protected override void OnHelpClick() {
    // Passes the control name, a localized title, the help file and the topic page to the base
    // help viewer.
    ShowBrowsigatorHelp("CogImageConvertEditV2",
                        CogLocalizer.GetString(typeof(CogControlsResourceKeys),
                                               "RkBrowsigatorCogImageConvEditV2"),
                        "ControlReference.chm", "Cognex.ImageConvert.html");
  }

  /// <summary>
  /// Cached result of the last RunParams check, so the enable handlers can decide without reading
  /// the subject or calling AssertSafe.
  /// </summary>
  private bool mHasRunParams = false;
  private void Subject_RunParamsChanged(object sender, CogChangedEventArgs e) {
    // Fires on the RunParams gate, which touches the subject, so the thread check comes first.
    AssertSafe();
    mHasRunParams = (RunParams != null);
    // Enabled only when the tool is idle, or in use with queuing on so a click can be deferred.
    // For example, SubjectInUse true with EnableDelegateQueuing false gives false, while true with
    // true gives true if RunParams exists.
    btnIntensityFromBayerWeightsReset.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    btnColorFromBayerScalesReset.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    btnIntensityFromWeightedRGBReset.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
  }
  #endregion //Delegate callback handlers

  /// <summary>
  /// Maps each of the twelve run-mode constants to its localized label and stores the table in the
  /// combo's Tag.
  /// </summary>
  private void InitializeCboRunMode() {
    System.Collections.Hashtable runModeEnums = new System.Collections.Hashtable();
    runModeEnums[CogImageConvertRunModeConstants.HSI] = LocalizeString("RkImageConvHSI");
    runModeEnums[CogImageConvertRunModeConstants.HSIFromBayer] = LocalizeString("RkImageConvHSIFromBayer");
    runModeEnums[CogImageConvertRunModeConstants.Intensity] = LocalizeString("RkImageConvIntensity");
    runModeEnums[CogImageConvertRunModeConstants.IntensityFromBayer] = LocalizeString("RkImageConvIntensityFromBayer");
    runModeEnums[CogImageConvertRunModeConstants.Plane0] = LocalizeString("RkImageConvPlane0");
    runModeEnums[CogImageConvertRunModeConstants.Plane1] = LocalizeString("RkImageConvPlane1");
    runModeEnums[CogImageConvertRunModeConstants.Plane2] = LocalizeString("RkImageConvPlane2");
    runModeEnums[CogImageConvertRunModeConstants.RGB] = LocalizeString("RkImageConvRGB");
    runModeEnums[CogImageConvertRunModeConstants.RGBFromBayer] = LocalizeString("RkImageConvRGBFromBayer");
    runModeEnums[CogImageConvertRunModeConstants.IntensityFromWeightedRGB] = LocalizeString("RkImageConvIntensityFromWeightedRGB");
    runModeEnums[CogImageConvertRunModeConstants.PixelFromRange] = LocalizeString("RkImageConvPixelFromRange");
    runModeEnums[CogImageConvertRunModeConstants.MaskFromRange] = LocalizeString("RkImageConvMaskFromRange");
    cboRunMode.Tag = runModeEnums;
  }

  private void InitializePnlIntensityFromBayer() {
    ICogGate gateCboRunMode = CreateGate(new string[] { "RunParams.RunMode" });
    CogChangedEventHandler fnSetVisible = delegate(object o, CogChangedEventArgs e) {
      // IMPORTANT: This function must always be called either within AssertSafe calls or from InitializeFromSubject!!!
      AssertSafe();
      // A missing RunParams hides the panel instead of throwing; the panel shows only in
      // IntensityFromBayer mode.
      pnlIntensityFromBayer.Visible = RunParams == null ? false : (RunParams.RunMode == CogImageConvertRunModeConstants.IntensityFromBayer);
    };
    ((ICogChangedEvent)gateCboRunMode).Changed += fnSetVisible;
  }

  private void InitializePnlColorFromBayer() {
    // Moves this panel onto the Bayer weight panel's spot (8, 68 in the designer). The three mode
    // panels share one slot, and their visibility tests are mutually exclusive, so at most one
    // shows.
    pnlColorFromBayer.Location = pnlIntensityFromBayer.Location;

    ICogGate gateCboRunMode = CreateGate(new string[] { "RunParams.RunMode" });
    CogChangedEventHandler fnSetVisible = delegate(object o, CogChangedEventArgs e) {
      // IMPORTANT: This function must always be called either within AssertSafe calls or from InitializeFromSubject!!!
      AssertSafe();
      // Both Bayer colour modes, RGB and HSI, share the same per-channel scale panel.
      pnlColorFromBayer.Visible = (RunParams == null) ? false : (RunParams.RunMode == CogImageConvertRunModeConstants.RGBFromBayer ||
                                                          RunParams.RunMode == CogImageConvertRunModeConstants.HSIFromBayer);
    };
    ((ICogChangedEvent)gateCboRunMode).Changed += fnSetVisible;
  }

  private void InitializeBayerType() {
    ICogGate gateRunMode = CreateGate(new string[] { "RunParams.RunMode" });
    CogChangedEventHandler fnSetVisible = delegate(object o, CogChangedEventArgs e) {
      // IMPORTANT: This function must always be called either within AssertSafe calls or from InitializeFromSubject!!!
      AssertSafe();
      // True for any of the three Bayer modes. For example, HSIFromBayer shows the Bayer type
      // selector alongside the colour panel, while plain HSI shows neither.
      bool BayerMode = (RunParams == null) ? false : (RunParams.RunMode == CogImageConvertRunModeConstants.IntensityFromBayer ||
                                                      RunParams.RunMode == CogImageConvertRunModeConstants.RGBFromBayer ||
                                                      RunParams.RunMode == CogImageConvertRunModeConstants.HSIFromBayer);
      lblBayerType.Visible = BayerMode;
      cboBayerType.Visible = BayerMode;
    };
    ((ICogChangedEvent)gateRunMode).Changed += fnSetVisible;
  }

  private void InitializePnlIntensityFromWeightedRGB() {
    // Same relocation as the colour panel, so the designer position (240, 56) of the weighted-RGB
    // panel is replaced at runtime.
    pnlIntensityFromWeightedRGB.Location = pnlIntensityFromBayer.Location;

    ICogGate gateCboRunMode = CreateGate(new string[] { "RunParams.RunMode" });
    CogChangedEventHandler fnSetVisible = delegate(object o, CogChangedEventArgs e) {
      // IMPORTANT: This function must always be called either within AssertSafe calls or from InitializeFromSubject!!!
      AssertSafe();
      pnlIntensityFromWeightedRGB.Visible = RunParams == null ? false : (RunParams.RunMode == CogImageConvertRunModeConstants.IntensityFromWeightedRGB);
    };
    ((ICogChangedEvent)gateCboRunMode).Changed += fnSetVisible;
  }

  private void InitializeBtnIntensityFromBayerWeightsReset() {
    // Reads only the cached flag and base properties, never the subject, so it can run from the
    // constructor and from both delegate chains without AssertSafe.
    CogChangedEventHandler fnSetEnabled = delegate(object o, CogChangedEventArgs e) {
      btnIntensityFromBayerWeightsReset.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    };
    
    // Subscribing to both chains keeps the button in step whichever of the two flags changes.
    mSubjectInUseChangedDelegate += fnSetEnabled;
    mEnableDelegateQueuingChangedDelegate += fnSetEnabled;
    // Sets the initial state before any subject change arrives.
    fnSetEnabled(this, new CogChangedEventArgs(-1L));
    btnIntensityFromBayerWeightsReset.Click += new EventHandler(btnIntensityFromBayerWeightsReset_Click);
  }

  private void btnIntensityFromBayerWeightsReset_Click(object sender, EventArgs e) {
    SafeResetIntensityFromBayerWeights();
  }

  private void SafeResetIntensityFromBayerWeights() {
    // While the tool is in use, the reset is queued on the property provider's delegate queue with
    // a null argument instead of running now. Otherwise it runs at once on the calling thread.
    if (SubjectInUse) mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(ResetIntensityFromBayerWeights), null));
    else ResetIntensityFromBayerWeights();
  }

  private void ResetIntensityFromBayerWeights() {
    AssertSafe();
    // With no RunParams the reset does nothing and no run is triggered.
    if (RunParams != null) {
      // The defaults sum to 1.0 (0.299 + 0.587 + 0.114), and each lies inside the 0 to 1 range of
      // the matching up-down controls.
      RunParams.IntensityFromBayerRedWeight = 0.299;
      RunParams.IntensityFromBayerGreenWeight = 0.587;
      RunParams.IntensityFromBayerBlueWeight = 0.114;
      // In electric mode the tool reruns right away so results reflect the new weights; otherwise
      // the change waits for the next run.
      if (mElectricProvider.Active)
        Subject.Run();
    }
  }

  private void InitializeBtnColorFromBayerScalesReset() {
    CogChangedEventHandler fnSetEnabled = delegate(object o, CogChangedEventArgs e) {
      // Same enable rule as the other two reset buttons, evaluated against the shared cached flag.
      btnColorFromBayerScalesReset.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    };

    mSubjectInUseChangedDelegate += fnSetEnabled;
    mEnableDelegateQueuingChangedDelegate += fnSetEnabled;
    fnSetEnabled(this, new CogChangedEventArgs(-1L));
    btnColorFromBayerScalesReset.Click += new EventHandler(btnColorFromBayerScalesReset_Click);
  }

  private void btnColorFromBayerScalesReset_Click(object sender, EventArgs e) {
    SafeResetColorFromBayerScales();
  }

  private void SafeResetColorFromBayerScales() {
    // Same deferral rule as the Bayer weight reset: queued while the tool is in use, run directly
    // otherwise.
    if (SubjectInUse) mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(ResetColorFromBayerScales), null));
    else ResetColorFromBayerScales();
  }

  private void ResetColorFromBayerScales() {
    AssertSafe();
    if (RunParams != null) {
      // Every scale returns to 1.0, which is inside the up-down range; that range excludes its
      // minimum of 1E-16 and tops out at 32767.
      RunParams.ColorFromBayerRedScale = 1.0;
      RunParams.ColorFromBayerGreenScale = 1.0;
      RunParams.ColorFromBayerBlueScale = 1.0;
      // Reruns only under electric mode, matching the other resets.
      if (mElectricProvider.Active)
        Subject.Run();
    }
  }

  private void InitializeBtnIntensityFromWeightedRGBWeightsReset() {
    CogChangedEventHandler fnSetEnabled = delegate(object o, CogChangedEventArgs e) {
      // Same enable rule, applied to the weighted-RGB reset button.
      btnIntensityFromWeightedRGBReset.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    };

    mSubjectInUseChangedDelegate += fnSetEnabled;
    mEnableDelegateQueuingChangedDelegate += fnSetEnabled;
    fnSetEnabled(this, new CogChangedEventArgs(-1L));
    btnIntensityFromWeightedRGBReset.Click += new EventHandler(btnIntensityFromWeightedRGBWeightsReset_Click);
  }

  private void btnIntensityFromWeightedRGBWeightsReset_Click(object sender, EventArgs e) {
    SafeResetIntensityFromWeightedRGBWeights();
  }

  private void SafeResetIntensityFromWeightedRGBWeights() {
    // Queued or run directly by the same SubjectInUse test as the other resets.
    if (SubjectInUse) mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(ResetIntensityFromWeightedRGBWeights), null));
    else ResetIntensityFromWeightedRGBWeights();
  }

  private void ResetIntensityFromWeightedRGBWeights() {
    AssertSafe();
    if (RunParams != null) {
      // Each weight becomes 0.333, so the three sum to 0.999 rather than 1.0; the designer starts
      // the same up-down fields at 0.33.
      RunParams.IntensityFromWeightedRGBRedWeight = 0.333;
      RunParams.IntensityFromWeightedRGBGreenWeight = 0.333;
      RunParams.IntensityFromWeightedRGBBlueWeight = 0.333;
      if (mElectricProvider.Active)
        Subject.Run();
    }
  }

  /// <summary>
  /// Called from the constructor, so the thread check must already pass there.
  /// </summary>
  private void InitializeCtrlToolRegion() {
    AssertSafe();

    // The child region editor is registered with the base control before its subject or image is
    // assigned.
    RegisterComponent(ctrlToolRegion);

    CogChangedEventHandler fnSetSubject = delegate(object o, CogChangedEventArgs e) {
      AssertSafe();
      // Passes the whole tool as subject; the designer points the region editor at the tool's
      // Region path.
      ctrlToolRegion.Subject = Subject;
    };
    // Joining this chain makes InitializeFromSubject refresh the region editor whenever the tool
    // is replaced.
    mInitializeFromSubjectDelegate += fnSetSubject;
    // Runs once now to cover a subject already present at construction.
    fnSetSubject(this, new CogChangedEventArgs(-1L));

    CogChangedEventHandler fnSetImage = delegate(object o, CogChangedEventArgs e) {
      AssertSafe();
      // A null tool clears the editor's image instead of throwing.
      ctrlToolRegion.Image = (Subject == null) ? null : Subject.InputImage;
    };
    // Gating InputImage keeps the region editor's image in step with the tool's input between
    // subject changes.
    ICogGate gateImage = CreateGate(new string[] { "InputImage" });
    ((ICogChangedEvent)gateImage).Changed += fnSetImage;
    fnSetImage(this, new CogChangedEventArgs(-1L));
  }

  private string LocalizeString(string key) {
    // All keys are looked up in the shared controls resource table.
    return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
  }

  /// <summary>
  /// Several captions and tips reuse one key across panels; for example, RkImageConvRedWghtLbl
  /// labels the red-weight field in both the Bayer and weighted-RGB panels.
  /// </summary>
  private void LocalizeStrings() {
    tpgSettings.Text = LocalizeString("RkImageConvRunParams");
    tpgRegion.Text = LocalizeString("RkImageConvRegion");
    lblRunMode.Text = LocalizeString("RkImageConvRunMode");
    btnIntensityFromBayerWeightsReset.Text = LocalizeString("RkImageConvWghtRstBtn");
    lblIntensityFromBayerBlueWeight.Text = LocalizeString("RkImageConvBlueWghtLbl");
    lblIntensityFromBayerGreenWeight.Text = LocalizeString("RkImageConvGreenWghtLbl");
    lblIntensityFromBayerRedWeight.Text = LocalizeString("RkImageConvRedWghtLbl");
    btnColorFromBayerScalesReset.Text = LocalizeString("RkImageConvScaleRstBtn");
    lblColorFromBayerBlueScale.Text = LocalizeString("RkImageConvBlueScale");
    lblColorFromBayerGreenScale.Text = LocalizeString("RkImageConvGreenScale");
    lblColorFromBayerRedScale.Text = LocalizeString("RkImageConvRedScale");
    chkSharePelsIfPossible.Text = LocalizeString("RkImageConvSharePix");
    lblIntensityFromWeightedRGBRedWeight.Text = LocalizeString("RkImageConvRedWghtLbl");
    lblIntensityFromWeightedRGBGreenWeight.Text = LocalizeString("RkImageConvGreenWghtLbl");
    lblIntensityFromWeightedRGBBlueWeight.Text = LocalizeString("RkImageConvBlueWghtLbl");
    btnIntensityFromWeightedRGBReset.Text = LocalizeString("RkImageConvWghtRstBtn");
    
    lblBayerType.Text = LocalizeString("RkImageConvBayerType");

    // Label and input control get the same tip text so either shows the help on hover.
    mToolTips.SetToolTip(lblRunMode, LocalizeString("RkImageConvRunModeTip"));
    mToolTips.SetToolTip(cboRunMode, LocalizeString("RkImageConvRunModeTip"));
    mToolTips.SetToolTip(btnIntensityFromBayerWeightsReset, LocalizeString("RkImageConvWghtRstBtnTip"));
    mToolTips.SetToolTip(lblIntensityFromBayerBlueWeight, LocalizeString("RkImageConvBlueWghtLblTip"));
    mToolTips.SetToolTip(lblIntensityFromBayerGreenWeight, LocalizeString("RkImageConvGreenWghtLblTip"));
    mToolTips.SetToolTip(numIntensityFromBayerBlueWeight, LocalizeString("RkImageConvBlueWghtLblTip"));
    mToolTips.SetToolTip(numIntensityFromBayerGreenWeight, LocalizeString("RkImageConvGreenWghtLblTip"));
    mToolTips.SetToolTip(numIntensityFromBayerRedWeight, LocalizeString("RkImageConvRedWghtLblTip"));
    mToolTips.SetToolTip(lblIntensityFromBayerRedWeight, LocalizeString("RkImageConvRedWghtLblTip"));
    mToolTips.SetToolTip(btnColorFromBayerScalesReset, LocalizeString("RkImageConvScaleRstBtnTip"));
    mToolTips.SetToolTip(lblColorFromBayerBlueScale, LocalizeString("RkImageConvBlueScaleTip"));
    mToolTips.SetToolTip(lblColorFromBayerGreenScale, LocalizeString("RkImageConvGreenScaleTip"));
    mToolTips.SetToolTip(numColorFromBayerBlueScale, LocalizeString("RkImageConvBlueScaleTip"));
    mToolTips.SetToolTip(numColorFromBayerGreenScale, LocalizeString("RkImageConvGreenScaleTip"));
    mToolTips.SetToolTip(numColorFromBayerRedScale, LocalizeString("RkImageConvRedScaleUpDwn"));
    mToolTips.SetToolTip(lblColorFromBayerRedScale, LocalizeString("RkImageConvRedScaleUpDwn"));
    mToolTips.SetToolTip(chkSharePelsIfPossible, LocalizeString("RkImageConvSharePixTip"));
    mToolTips.SetToolTip(lblIntensityFromWeightedRGBBlueWeight, LocalizeString("RkImageConvBlueWghtLblTip"));
    mToolTips.SetToolTip(lblIntensityFromWeightedRGBGreenWeight, LocalizeString("RkImageConvGreenWghtLblTip"));
    mToolTips.SetToolTip(lblIntensityFromWeightedRGBRedWeight, LocalizeString("RkImageConvRedWghtLblTip"));
    mToolTips.SetToolTip(numIntensityFromWeightedRGBBlueWeight, LocalizeString("RkImageConvBlueWghtLblTip"));
    mToolTips.SetToolTip(numIntensityFromWeightedRGBGreenWeight, LocalizeString("RkImageConvGreenWghtLblTip"));
    mToolTips.SetToolTip(numIntensityFromWeightedRGBRedWeight, LocalizeString("RkImageConvRedWghtLblTip"));
    mToolTips.SetToolTip(btnIntensityFromWeightedRGBReset, LocalizeString("RkImageConvWghtRstBtnTip"));

    mToolTips.SetToolTip(lblBayerType, LocalizeString("RkImageConvBayerTypeTip"));
    mToolTips.SetToolTip(cboBayerType, LocalizeString("RkImageConvBayerTypeTip"));
  }

  /// <summary>
  /// Create a new ICogGate that gates this control with the subject.
  /// </summary>
  /// <param name="path">Path within the subject, e.g. RunParams.WhatToCheck.FallingEdgeEnabled.</param>
  /// <returns>ICogGate object.</returns>
  private ICogGate CreateGate(params string[] path) {
    // Creating a gate reads the subject, so it must happen on the safe thread.
    AssertSafe();
    // Binds the gate to the current subject, possibly null; InitializeFromSubject rebinds it when
    // the subject changes.
    ICogGate result = new CogGate(this, GetSubject(), path);
    // Keeping the gate lets InitializeFromSubject rebind it and lets Dispose release it.
    mGates.Add(result);
    return result;
  }

  private CogImageConvertRunParams RunParams {
    get {
      // Every read asserts thread safety, so even a null check of RunParams must come from a safe
      // context.
      AssertSafe();
      // Returns null with no tool set, so callers test for null instead of catching exceptions.
      if (Subject == null) return (null);
      return Subject.RunParams;
    }
  }

  protected override void Dispose(bool disposing) {
    // Gates and designer components are released only on explicit disposal; finalizer calls go
    // straight to the base.
    if (disposing) {
      // Each gate is disposed through IDisposable, in the order it was created.
      foreach (ICogGate gate in mGates)
        ((IDisposable)gate).Dispose();
      if (components != null) {
        components.Dispose();
      }
    }
    // The base runs last so it still exists while the gates and components are released.
    base.Dispose(disposing);
  }
  #endregion //Private members

  #region Component Designer generated code
  /// <summary>
  /// Designer container, released in Dispose only when non-null.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.CheckBox chkSharePelsIfPossible;
  private System.Windows.Forms.Panel pnlColorFromBayer;
  private System.Windows.Forms.Button btnColorFromBayerScalesReset;
  private System.Windows.Forms.Label lblColorFromBayerBlueScale;
  private System.Windows.Forms.Label lblColorFromBayerGreenScale;
  /// <summary>
  /// The designer limits each colour scale to values above 1E-16, exclusive, up to 32767, in steps
  /// of 0.1 with g5 format.
  /// </summary>
  private Cognex.VisionPro.Implementation.CogNumericUpDown numColorFromBayerBlueScale;
  private Cognex.VisionPro.Implementation.CogNumericUpDown numColorFromBayerGreenScale;
  private Cognex.VisionPro.Implementation.CogNumericUpDown numColorFromBayerRedScale;
  private System.Windows.Forms.Label lblColorFromBayerRedScale;
  private System.Windows.Forms.Panel pnlIntensityFromBayer;
  private System.Windows.Forms.Button btnIntensityFromBayerWeightsReset;
  private System.Windows.Forms.Label lblIntensityFromBayerBlueWeight;
  private System.Windows.Forms.Label lblIntensityFromBayerGreenWeight;
  /// <summary>
  /// Bayer weight fields are limited to 0 through 1, in steps of 0.1 with g2 format.
  /// </summary>
  private Cognex.VisionPro.Implementation.CogNumericUpDown numIntensityFromBayerBlueWeight;
  private Cognex.VisionPro.Implementation.CogNumericUpDown numIntensityFromBayerGreenWeight;
  private Cognex.VisionPro.Implementation.CogNumericUpDown numIntensityFromBayerRedWeight;
  private System.Windows.Forms.Label lblIntensityFromBayerRedWeight;
  /// <summary>
  /// Bound to RunParams.RunMode, the same path the three run-mode gates watch for visibility
  /// updates.
  /// </summary>
  private System.Windows.Forms.ComboBox cboRunMode;
  private System.Windows.Forms.Label lblRunMode;
  private System.Windows.Forms.TabPage tpgRegion;
  /// <summary>
  /// Weighted-RGB fields accept -1000 through 1000, so negative weights are allowed here, unlike in
  /// the Bayer weight panel.
  /// </summary>
  private Cognex.VisionPro.Implementation.CogNumericUpDown numIntensityFromWeightedRGBRedWeight;
  private Cognex.VisionPro.Implementation.CogNumericUpDown numIntensityFromWeightedRGBGreenWeight;
  private Cognex.VisionPro.Implementation.CogNumericUpDown numIntensityFromWeightedRGBBlueWeight;
  private System.Windows.Forms.Label lblIntensityFromWeightedRGBRedWeight;
  private System.Windows.Forms.Label lblIntensityFromWeightedRGBGreenWeight;
  private System.Windows.Forms.Label lblIntensityFromWeightedRGBBlueWeight;
  private System.Windows.Forms.Button btnIntensityFromWeightedRGBReset;
  private System.Windows.Forms.Panel pnlIntensityFromWeightedRGB;
  /// <summary>
  /// The designer restricts the region editor to rectangle and ellipse shapes and fixes its size at
  /// 224 by 268.
  /// </summary>
  private Cognex.VisionPro.CogToolRegionEditV2 ctrlToolRegion;
  /// <summary>
  /// Bound to RunParams.BayerType and shown only in the three Bayer modes.
  /// </summary>
  private System.Windows.Forms.ComboBox cboBayerType;
  private System.Windows.Forms.Label lblBayerType;

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogImageConvertEditV2));
    this.chkSharePelsIfPossible = new System.Windows.Forms.CheckBox();
    this.pnlColorFromBayer = new System.Windows.Forms.Panel();
    this.btnColorFromBayerScalesReset = new System.Windows.Forms.Button();
    this.lblColorFromBayerBlueScale = new System.Windows.Forms.Label();
    this.lblColorFromBayerGreenScale = new System.Windows.Forms.Label();
    this.numColorFromBayerBlueScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numColorFromBayerGreenScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numColorFromBayerRedScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblColorFromBayerRedScale = new System.Windows.Forms.Label();
    this.pnlIntensityFromBayer = new System.Windows.Forms.Panel();
    this.btnIntensityFromBayerWeightsReset = new System.Windows.Forms.Button();
    this.lblIntensityFromBayerBlueWeight = new System.Windows.Forms.Label();
    this.lblIntensityFromBayerGreenWeight = new System.Windows.Forms.Label();
    this.numIntensityFromBayerBlueWeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numIntensityFromBayerGreenWeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numIntensityFromBayerRedWeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblIntensityFromBayerRedWeight = new System.Windows.Forms.Label();
    this.numIntensityFromWeightedRGBRedWeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numIntensityFromWeightedRGBGreenWeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numIntensityFromWeightedRGBBlueWeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblIntensityFromWeightedRGBRedWeight = new System.Windows.Forms.Label();
    this.lblIntensityFromWeightedRGBGreenWeight = new System.Windows.Forms.Label();
    this.lblIntensityFromWeightedRGBBlueWeight = new System.Windows.Forms.Label();
    this.btnIntensityFromWeightedRGBReset = new System.Windows.Forms.Button();
    this.pnlIntensityFromWeightedRGB = new System.Windows.Forms.Panel();
    this.cboRunMode = new System.Windows.Forms.ComboBox();
    this.lblRunMode = new System.Windows.Forms.Label();
    this.tpgRegion = new System.Windows.Forms.TabPage();
    this.ctrlToolRegion = new Cognex.VisionPro.CogToolRegionEditV2();
    this.lblBayerType = new System.Windows.Forms.Label();
    this.cboBayerType = new System.Windows.Forms.ComboBox();
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
    this.tabControl.SuspendLayout();
    this.tpgSettings.SuspendLayout();
    this.pnlColorFromBayer.SuspendLayout();
    this.pnlIntensityFromBayer.SuspendLayout();
    this.pnlIntensityFromWeightedRGB.SuspendLayout();
    this.tpgRegion.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
    this.SuspendLayout();
    // 
    // sbrStatus
    // 
    this.sbrStatus.Location = new System.Drawing.Point(0, 350);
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
    this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 322);
    // 
    // tabControl
    // 
    this.tabControl.Controls.Add(this.tpgRegion);
    this.tabControl.Size = new System.Drawing.Size(489, 322);
    this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
    // 
    // tpgSettings
    // 
    this.tpgSettings.Controls.Add(this.cboBayerType);
    this.tpgSettings.Controls.Add(this.lblBayerType);
    this.tpgSettings.Controls.Add(this.chkSharePelsIfPossible);
    this.tpgSettings.Controls.Add(this.pnlColorFromBayer);
    this.tpgSettings.Controls.Add(this.pnlIntensityFromBayer);
    this.tpgSettings.Controls.Add(this.pnlIntensityFromWeightedRGB);
    this.tpgSettings.Controls.Add(this.cboRunMode);
    this.tpgSettings.Controls.Add(this.lblRunMode);
    this.tpgSettings.Size = new System.Drawing.Size(481, 296);
    this.tpgSettings.Text = "~Run Params";
    // 
    // lblControlState
    // 
    this.lblControlState.Location = new System.Drawing.Point(9, 487);
    // 
    // chkSharePelsIfPossible
    // 
    this.mElectricProvider.SetElectric(this.chkSharePelsIfPossible, true);
    this.chkSharePelsIfPossible.Location = new System.Drawing.Point(264, 32);
    this.chkSharePelsIfPossible.Name = "chkSharePelsIfPossible";
    this.mPropertyProvider.SetPath(this.chkSharePelsIfPossible, "RunParams.SharePelsIfPossible");
    this.chkSharePelsIfPossible.Size = new System.Drawing.Size(200, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkSharePelsIfPossible, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.chkSharePelsIfPossible.TabIndex = 9;
    this.chkSharePelsIfPossible.Text = "~Share Pixels If Possible";
    // 
    // pnlColorFromBayer
    // 
    this.pnlColorFromBayer.Controls.Add(this.btnColorFromBayerScalesReset);
    this.pnlColorFromBayer.Controls.Add(this.lblColorFromBayerBlueScale);
    this.pnlColorFromBayer.Controls.Add(this.lblColorFromBayerGreenScale);
    this.pnlColorFromBayer.Controls.Add(this.numColorFromBayerBlueScale);
    this.pnlColorFromBayer.Controls.Add(this.numColorFromBayerGreenScale);
    this.pnlColorFromBayer.Controls.Add(this.numColorFromBayerRedScale);
    this.pnlColorFromBayer.Controls.Add(this.lblColorFromBayerRedScale);
    this.pnlColorFromBayer.Location = new System.Drawing.Point(240, 180);
    this.pnlColorFromBayer.Name = "pnlColorFromBayer";
    this.pnlColorFromBayer.Size = new System.Drawing.Size(224, 120);
    this.pnlColorFromBayer.TabIndex = 8;
    this.pnlColorFromBayer.Visible = false;
    // 
    // btnColorFromBayerScalesReset
    // 
    this.btnColorFromBayerScalesReset.CausesValidation = false;
    this.mElectricProvider.SetElectric(this.btnColorFromBayerScalesReset, true);
    this.btnColorFromBayerScalesReset.Location = new System.Drawing.Point(16, 88);
    this.btnColorFromBayerScalesReset.Name = "btnColorFromBayerScalesReset";
    this.btnColorFromBayerScalesReset.Size = new System.Drawing.Size(192, 20);
    this.btnColorFromBayerScalesReset.TabIndex = 14;
    this.btnColorFromBayerScalesReset.Text = "~Reset Scales To Default";
    // 
    // lblColorFromBayerBlueScale
    // 
    this.lblColorFromBayerBlueScale.AutoSize = true;
    this.lblColorFromBayerBlueScale.Location = new System.Drawing.Point(8, 62);
    this.lblColorFromBayerBlueScale.Name = "lblColorFromBayerBlueScale";
    this.lblColorFromBayerBlueScale.Size = new System.Drawing.Size(68, 13);
    this.lblColorFromBayerBlueScale.TabIndex = 12;
    this.lblColorFromBayerBlueScale.Text = "~Blue Scale:";
    // 
    // lblColorFromBayerGreenScale
    // 
    this.lblColorFromBayerGreenScale.AutoSize = true;
    this.lblColorFromBayerGreenScale.Location = new System.Drawing.Point(8, 37);
    this.lblColorFromBayerGreenScale.Name = "lblColorFromBayerGreenScale";
    this.lblColorFromBayerGreenScale.Size = new System.Drawing.Size(76, 13);
    this.lblColorFromBayerGreenScale.TabIndex = 11;
    this.lblColorFromBayerGreenScale.Text = "~Green Scale:";
    // 
    // numColorFromBayerBlueScale
    // 
    this.mElectricProvider.SetElectric(this.numColorFromBayerBlueScale, true);
    this.numColorFromBayerBlueScale.FormatString = "g5";
    this.numColorFromBayerBlueScale.Increment = 0.1D;
    this.numColorFromBayerBlueScale.Location = new System.Drawing.Point(117, 56);
    this.numColorFromBayerBlueScale.Maximum = 32767D;
    this.numColorFromBayerBlueScale.Minimum = 1E-16D;
    this.numColorFromBayerBlueScale.MinimumInclusive = false;
    this.numColorFromBayerBlueScale.Name = "numColorFromBayerBlueScale";
    this.mPropertyProvider.SetPath(this.numColorFromBayerBlueScale, "RunParams.ColorFromBayerBlueScale");
    this.numColorFromBayerBlueScale.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numColorFromBayerBlueScale, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numColorFromBayerBlueScale.TabIndex = 10;
    this.numColorFromBayerBlueScale.Value = 1E-16D;
    // 
    // numColorFromBayerGreenScale
    // 
    this.mElectricProvider.SetElectric(this.numColorFromBayerGreenScale, true);
    this.numColorFromBayerGreenScale.FormatString = "g5";
    this.numColorFromBayerGreenScale.Increment = 0.1D;
    this.numColorFromBayerGreenScale.Location = new System.Drawing.Point(117, 32);
    this.numColorFromBayerGreenScale.Maximum = 32767D;
    this.numColorFromBayerGreenScale.Minimum = 1E-16D;
    this.numColorFromBayerGreenScale.MinimumInclusive = false;
    this.numColorFromBayerGreenScale.Name = "numColorFromBayerGreenScale";
    this.mPropertyProvider.SetPath(this.numColorFromBayerGreenScale, "RunParams.ColorFromBayerGreenScale");
    this.numColorFromBayerGreenScale.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numColorFromBayerGreenScale, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numColorFromBayerGreenScale.TabIndex = 9;
    this.numColorFromBayerGreenScale.Value = 1E-16D;
    // 
    // numColorFromBayerRedScale
    // 
    this.mElectricProvider.SetElectric(this.numColorFromBayerRedScale, true);
    this.numColorFromBayerRedScale.FormatString = "g5";
    this.numColorFromBayerRedScale.Increment = 0.1D;
    this.numColorFromBayerRedScale.Location = new System.Drawing.Point(117, 8);
    this.numColorFromBayerRedScale.Maximum = 32767D;
    this.numColorFromBayerRedScale.Minimum = 1E-16D;
    this.numColorFromBayerRedScale.MinimumInclusive = false;
    this.numColorFromBayerRedScale.Name = "numColorFromBayerRedScale";
    this.mPropertyProvider.SetPath(this.numColorFromBayerRedScale, "RunParams.ColorFromBayerRedScale");
    this.numColorFromBayerRedScale.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numColorFromBayerRedScale, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numColorFromBayerRedScale.TabIndex = 8;
    this.numColorFromBayerRedScale.Value = 1E-16D;
    // 
    // lblColorFromBayerRedScale
    // 
    this.lblColorFromBayerRedScale.AutoSize = true;
    this.lblColorFromBayerRedScale.Location = new System.Drawing.Point(8, 12);
    this.lblColorFromBayerRedScale.Name = "lblColorFromBayerRedScale";
    this.lblColorFromBayerRedScale.Size = new System.Drawing.Size(67, 13);
    this.lblColorFromBayerRedScale.TabIndex = 4;
    this.lblColorFromBayerRedScale.Text = "~Red Scale:";
    // 
    // pnlIntensityFromBayer
    // 
    this.pnlIntensityFromBayer.Controls.Add(this.btnIntensityFromBayerWeightsReset);
    this.pnlIntensityFromBayer.Controls.Add(this.lblIntensityFromBayerBlueWeight);
    this.pnlIntensityFromBayer.Controls.Add(this.lblIntensityFromBayerGreenWeight);
    this.pnlIntensityFromBayer.Controls.Add(this.numIntensityFromBayerBlueWeight);
    this.pnlIntensityFromBayer.Controls.Add(this.numIntensityFromBayerGreenWeight);
    this.pnlIntensityFromBayer.Controls.Add(this.numIntensityFromBayerRedWeight);
    this.pnlIntensityFromBayer.Controls.Add(this.lblIntensityFromBayerRedWeight);
    this.pnlIntensityFromBayer.Location = new System.Drawing.Point(8, 68);
    this.pnlIntensityFromBayer.Name = "pnlIntensityFromBayer";
    this.pnlIntensityFromBayer.Size = new System.Drawing.Size(224, 120);
    this.pnlIntensityFromBayer.TabIndex = 7;
    this.pnlIntensityFromBayer.Visible = false;
    // 
    // btnIntensityFromBayerWeightsReset
    // 
    this.btnIntensityFromBayerWeightsReset.CausesValidation = false;
    this.mElectricProvider.SetElectric(this.btnIntensityFromBayerWeightsReset, true);
    this.btnIntensityFromBayerWeightsReset.Location = new System.Drawing.Point(16, 88);
    this.btnIntensityFromBayerWeightsReset.Name = "btnIntensityFromBayerWeightsReset";
    this.btnIntensityFromBayerWeightsReset.Size = new System.Drawing.Size(192, 20);
    this.btnIntensityFromBayerWeightsReset.TabIndex = 13;
    this.btnIntensityFromBayerWeightsReset.Text = "~Reset Weights To Default";
    // 
    // lblIntensityFromBayerBlueWeight
    // 
    this.lblIntensityFromBayerBlueWeight.AutoSize = true;
    this.lblIntensityFromBayerBlueWeight.Location = new System.Drawing.Point(8, 62);
    this.lblIntensityFromBayerBlueWeight.Name = "lblIntensityFromBayerBlueWeight";
    this.lblIntensityFromBayerBlueWeight.Size = new System.Drawing.Size(75, 13);
    this.lblIntensityFromBayerBlueWeight.TabIndex = 12;
    this.lblIntensityFromBayerBlueWeight.Text = "~Blue Weight:";
    // 
    // lblIntensityFromBayerGreenWeight
    // 
    this.lblIntensityFromBayerGreenWeight.AutoSize = true;
    this.lblIntensityFromBayerGreenWeight.Location = new System.Drawing.Point(8, 37);
    this.lblIntensityFromBayerGreenWeight.Name = "lblIntensityFromBayerGreenWeight";
    this.lblIntensityFromBayerGreenWeight.Size = new System.Drawing.Size(83, 13);
    this.lblIntensityFromBayerGreenWeight.TabIndex = 11;
    this.lblIntensityFromBayerGreenWeight.Text = "~Green Weight:";
    // 
    // numIntensityFromBayerBlueWeight
    // 
    this.mElectricProvider.SetElectric(this.numIntensityFromBayerBlueWeight, true);
    this.numIntensityFromBayerBlueWeight.FormatString = "g2";
    this.numIntensityFromBayerBlueWeight.Increment = 0.1D;
    this.numIntensityFromBayerBlueWeight.Location = new System.Drawing.Point(117, 59);
    this.numIntensityFromBayerBlueWeight.Maximum = 1D;
    this.numIntensityFromBayerBlueWeight.Minimum = 0D;
    this.numIntensityFromBayerBlueWeight.Name = "numIntensityFromBayerBlueWeight";
    this.mPropertyProvider.SetPath(this.numIntensityFromBayerBlueWeight, "RunParams.IntensityFromBayerBlueWeight");
    this.numIntensityFromBayerBlueWeight.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numIntensityFromBayerBlueWeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numIntensityFromBayerBlueWeight.TabIndex = 10;
    // 
    // numIntensityFromBayerGreenWeight
    // 
    this.mElectricProvider.SetElectric(this.numIntensityFromBayerGreenWeight, true);
    this.numIntensityFromBayerGreenWeight.FormatString = "g2";
    this.numIntensityFromBayerGreenWeight.Increment = 0.1D;
    this.numIntensityFromBayerGreenWeight.Location = new System.Drawing.Point(117, 34);
    this.numIntensityFromBayerGreenWeight.Maximum = 1D;
    this.numIntensityFromBayerGreenWeight.Minimum = 0D;
    this.numIntensityFromBayerGreenWeight.Name = "numIntensityFromBayerGreenWeight";
    this.mPropertyProvider.SetPath(this.numIntensityFromBayerGreenWeight, "RunParams.IntensityFromBayerGreenWeight");
    this.numIntensityFromBayerGreenWeight.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numIntensityFromBayerGreenWeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numIntensityFromBayerGreenWeight.TabIndex = 9;
    // 
    // numIntensityFromBayerRedWeight
    // 
    this.mElectricProvider.SetElectric(this.numIntensityFromBayerRedWeight, true);
    this.numIntensityFromBayerRedWeight.FormatString = "g2";
    this.numIntensityFromBayerRedWeight.Increment = 0.1D;
    this.numIntensityFromBayerRedWeight.Location = new System.Drawing.Point(117, 9);
    this.numIntensityFromBayerRedWeight.Maximum = 1D;
    this.numIntensityFromBayerRedWeight.Minimum = 0D;
    this.numIntensityFromBayerRedWeight.Name = "numIntensityFromBayerRedWeight";
    this.mPropertyProvider.SetPath(this.numIntensityFromBayerRedWeight, "RunParams.IntensityFromBayerRedWeight");
    this.numIntensityFromBayerRedWeight.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numIntensityFromBayerRedWeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numIntensityFromBayerRedWeight.TabIndex = 8;
    // 
    // lblIntensityFromBayerRedWeight
    // 
    this.lblIntensityFromBayerRedWeight.AutoSize = true;
    this.lblIntensityFromBayerRedWeight.Location = new System.Drawing.Point(8, 12);
    this.lblIntensityFromBayerRedWeight.Name = "lblIntensityFromBayerRedWeight";
    this.lblIntensityFromBayerRedWeight.Size = new System.Drawing.Size(74, 13);
    this.lblIntensityFromBayerRedWeight.TabIndex = 4;
    this.lblIntensityFromBayerRedWeight.Text = "~Red Weight:";
    // 
    // numIntensityFromWeightedRGBRedWeight
    // 
    this.mElectricProvider.SetElectric(this.numIntensityFromWeightedRGBRedWeight, true);
    this.numIntensityFromWeightedRGBRedWeight.FormatString = "g5";
    this.numIntensityFromWeightedRGBRedWeight.Increment = 0.1D;
    this.numIntensityFromWeightedRGBRedWeight.Location = new System.Drawing.Point(117, 9);
    this.numIntensityFromWeightedRGBRedWeight.Maximum = 1000D;
    this.numIntensityFromWeightedRGBRedWeight.Minimum = -1000D;
    this.numIntensityFromWeightedRGBRedWeight.Name = "numIntensityFromWeightedRGBRedWeight";
    this.mPropertyProvider.SetPath(this.numIntensityFromWeightedRGBRedWeight, "RunParams.IntensityFromWeightedRGBRedWeight");
    this.numIntensityFromWeightedRGBRedWeight.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numIntensityFromWeightedRGBRedWeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numIntensityFromWeightedRGBRedWeight.TabIndex = 17;
    this.numIntensityFromWeightedRGBRedWeight.Value = 0.33D;
    // 
    // numIntensityFromWeightedRGBGreenWeight
    // 
    this.mElectricProvider.SetElectric(this.numIntensityFromWeightedRGBGreenWeight, true);
    this.numIntensityFromWeightedRGBGreenWeight.FormatString = "g5";
    this.numIntensityFromWeightedRGBGreenWeight.Increment = 0.1D;
    this.numIntensityFromWeightedRGBGreenWeight.Location = new System.Drawing.Point(117, 34);
    this.numIntensityFromWeightedRGBGreenWeight.Maximum = 1000D;
    this.numIntensityFromWeightedRGBGreenWeight.Minimum = -1000D;
    this.numIntensityFromWeightedRGBGreenWeight.Name = "numIntensityFromWeightedRGBGreenWeight";
    this.mPropertyProvider.SetPath(this.numIntensityFromWeightedRGBGreenWeight, "RunParams.IntensityFromWeightedRGBGreenWeight");
    this.numIntensityFromWeightedRGBGreenWeight.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numIntensityFromWeightedRGBGreenWeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numIntensityFromWeightedRGBGreenWeight.TabIndex = 19;
    this.numIntensityFromWeightedRGBGreenWeight.Value = 0.33D;
    // 
    // numIntensityFromWeightedRGBBlueWeight
    // 
    this.mElectricProvider.SetElectric(this.numIntensityFromWeightedRGBBlueWeight, true);
    this.numIntensityFromWeightedRGBBlueWeight.FormatString = "g5";
    this.numIntensityFromWeightedRGBBlueWeight.Increment = 0.1D;
    this.numIntensityFromWeightedRGBBlueWeight.Location = new System.Drawing.Point(117, 59);
    this.numIntensityFromWeightedRGBBlueWeight.Maximum = 1000D;
    this.numIntensityFromWeightedRGBBlueWeight.Minimum = -1000D;
    this.numIntensityFromWeightedRGBBlueWeight.Name = "numIntensityFromWeightedRGBBlueWeight";
    this.mPropertyProvider.SetPath(this.numIntensityFromWeightedRGBBlueWeight, "RunParams.IntensityFromWeightedRGBBlueWeight");
    this.numIntensityFromWeightedRGBBlueWeight.Size = new System.Drawing.Size(91, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numIntensityFromWeightedRGBBlueWeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUseOnly);
    this.numIntensityFromWeightedRGBBlueWeight.TabIndex = 21;
    this.numIntensityFromWeightedRGBBlueWeight.Value = 0.33D;
    // 
    // lblIntensityFromWeightedRGBRedWeight
    // 
    this.lblIntensityFromWeightedRGBRedWeight.AutoSize = true;
    this.lblIntensityFromWeightedRGBRedWeight.Location = new System.Drawing.Point(8, 12);
    this.lblIntensityFromWeightedRGBRedWeight.Name = "lblIntensityFromWeightedRGBRedWeight";
    this.lblIntensityFromWeightedRGBRedWeight.Size = new System.Drawing.Size(74, 13);
    this.lblIntensityFromWeightedRGBRedWeight.TabIndex = 16;
    this.lblIntensityFromWeightedRGBRedWeight.Text = "~Red Weight:";
    // 
    // lblIntensityFromWeightedRGBGreenWeight
    // 
    this.lblIntensityFromWeightedRGBGreenWeight.AutoSize = true;
    this.lblIntensityFromWeightedRGBGreenWeight.Location = new System.Drawing.Point(8, 37);
    this.lblIntensityFromWeightedRGBGreenWeight.Name = "lblIntensityFromWeightedRGBGreenWeight";
    this.lblIntensityFromWeightedRGBGreenWeight.Size = new System.Drawing.Size(83, 13);
    this.lblIntensityFromWeightedRGBGreenWeight.TabIndex = 18;
    this.lblIntensityFromWeightedRGBGreenWeight.Text = "~Green Weight:";
    // 
    // lblIntensityFromWeightedRGBBlueWeight
    // 
    this.lblIntensityFromWeightedRGBBlueWeight.AutoSize = true;
    this.lblIntensityFromWeightedRGBBlueWeight.Location = new System.Drawing.Point(8, 62);
    this.lblIntensityFromWeightedRGBBlueWeight.Name = "lblIntensityFromWeightedRGBBlueWeight";
    this.lblIntensityFromWeightedRGBBlueWeight.Size = new System.Drawing.Size(75, 13);
    this.lblIntensityFromWeightedRGBBlueWeight.TabIndex = 20;
    this.lblIntensityFromWeightedRGBBlueWeight.Text = "~Blue Weight:";
    // 
    // btnIntensityFromWeightedRGBReset
    // 
    this.btnIntensityFromWeightedRGBReset.CausesValidation = false;
    this.mElectricProvider.SetElectric(this.btnIntensityFromWeightedRGBReset, true);
    this.btnIntensityFromWeightedRGBReset.Location = new System.Drawing.Point(16, 88);
    this.btnIntensityFromWeightedRGBReset.Name = "btnIntensityFromWeightedRGBReset";
    this.btnIntensityFromWeightedRGBReset.Size = new System.Drawing.Size(192, 20);
    this.btnIntensityFromWeightedRGBReset.TabIndex = 22;
    this.btnIntensityFromWeightedRGBReset.Text = "~Reset Weights To Default";
    // 
    // pnlIntensityFromWeightedRGB
    // 
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.btnIntensityFromWeightedRGBReset);
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.lblIntensityFromWeightedRGBRedWeight);
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.lblIntensityFromWeightedRGBGreenWeight);
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.lblIntensityFromWeightedRGBBlueWeight);
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.numIntensityFromWeightedRGBRedWeight);
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.numIntensityFromWeightedRGBGreenWeight);
    this.pnlIntensityFromWeightedRGB.Controls.Add(this.numIntensityFromWeightedRGBBlueWeight);
    this.pnlIntensityFromWeightedRGB.Location = new System.Drawing.Point(240, 56);
    this.pnlIntensityFromWeightedRGB.Name = "pnlIntensityFromWeightedRGB";
    this.pnlIntensityFromWeightedRGB.Size = new System.Drawing.Size(224, 120);
    this.pnlIntensityFromWeightedRGB.TabIndex = 15;
    this.pnlIntensityFromWeightedRGB.Visible = false;
    // 
    // cboRunMode
    // 
    this.cboRunMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mElectricProvider.SetElectric(this.cboRunMode, true);
    this.cboRunMode.Location = new System.Drawing.Point(16, 32);
    this.cboRunMode.Name = "cboRunMode";
    this.mPropertyProvider.SetPath(this.cboRunMode, "RunParams.RunMode");
    this.cboRunMode.Size = new System.Drawing.Size(200, 21);
    this.cboRunMode.TabIndex = 6;
    // 
    // lblRunMode
    // 
    this.lblRunMode.Location = new System.Drawing.Point(16, 16);
    this.lblRunMode.Name = "lblRunMode";
    this.lblRunMode.Size = new System.Drawing.Size(200, 13);
    this.lblRunMode.TabIndex = 5;
    this.lblRunMode.Text = "~Run Mode:";
    // 
    // tpgRegion
    // 
    this.tpgRegion.Controls.Add(this.ctrlToolRegion);
    this.tpgRegion.Location = new System.Drawing.Point(4, 22);
    this.tpgRegion.Name = "tpgRegion";
    this.tpgRegion.Padding = new System.Windows.Forms.Padding(3);
    this.tpgRegion.Size = new System.Drawing.Size(481, 458);
    this.tpgRegion.TabIndex = 1;
    this.tpgRegion.Text = "~Region";
    // 
    // ctrlToolRegion
    // 
    this.ctrlToolRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle|Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse;
    this.ctrlToolRegion.Location = new System.Drawing.Point(0, 4);
    this.ctrlToolRegion.MaximumSize = new System.Drawing.Size(224, 268);
    this.ctrlToolRegion.MinimumSize = new System.Drawing.Size(224, 268);
    this.ctrlToolRegion.Name = "ctrlToolRegion";
    this.ctrlToolRegion.Path = "Region";
    this.ctrlToolRegion.Size = new System.Drawing.Size(224, 268);
    this.ctrlToolRegion.TabIndex = 2;
    // 
    // lblBayerType
    // 
    this.lblBayerType.Location = new System.Drawing.Point(16, 193);
    this.lblBayerType.Name = "lblBayerType";
    this.lblBayerType.Size = new System.Drawing.Size(200, 13);
    this.lblBayerType.TabIndex = 16;
    this.lblBayerType.Text = "~Bayer Type:";
    // 
    // cboBayerType
    // 
    this.cboBayerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mElectricProvider.SetElectric(this.cboBayerType, true);
    this.cboBayerType.Location = new System.Drawing.Point(19, 209);
    this.cboBayerType.Name = "cboBayerType";
    this.mPropertyProvider.SetPath(this.cboBayerType, "RunParams.BayerType");
    this.cboBayerType.Size = new System.Drawing.Size(200, 21);
    this.cboBayerType.TabIndex = 17;
    // 
    // CogImageConvertEditV2
    // 
    this.Name = "CogImageConvertEditV2";
    this.Size = new System.Drawing.Size(748, 367);
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
    this.tabControl.ResumeLayout(false);
    this.tpgSettings.ResumeLayout(false);
    this.pnlColorFromBayer.ResumeLayout(false);
    this.pnlColorFromBayer.PerformLayout();
    this.pnlIntensityFromBayer.ResumeLayout(false);
    this.pnlIntensityFromBayer.PerformLayout();
    this.pnlIntensityFromWeightedRGB.ResumeLayout(false);
    this.pnlIntensityFromWeightedRGB.PerformLayout();
    this.tpgRegion.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

  }
  #endregion
}
}
