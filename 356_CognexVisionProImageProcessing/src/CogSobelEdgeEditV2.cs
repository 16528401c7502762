/*
 * Provides a WinForms editor for a CogSobelEdgeTool, with controls for the magnitude scale, the
 * post-processing mode and its thresholds, the region, and which result and diagnostic images are
 * recorded. The designer code binds most controls to property paths on the subject through
 * mPropertyProvider, so this file only adds behaviour that the bindings do not cover. Gates made
 * by CreateGate watch RunParams.PostProcessMode to decide which parameter panel is visible, and
 * they watch InputImage to feed the region editor. InitializeFromSubject points every gate at the
 * current subject and then runs mInitializeFromSubjectDelegate, which hands the new subject to the
 * region editor. The constructor must call InitializeComponent before the helpers, because every
 * helper touches controls that it creates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <summary>
  /// <see cref="CogSobelEdgeEditV2"/> provides a user interface for editing properties of the 
  /// <see cref="CogSobelEdgeTool"/> including the Magnitude Scale, Peak Detect Threshold, Hysterises parameters and region.
  /// </summary>
  [
  ToolboxItem(true),
  ToolboxBitmap(typeof(CogSobelEdgeEditV2))
  ]
  public class CogSobelEdgeEditV2 : CogToolEditControlBaseV2
  {

#region Private member variables

    /// <summary>
    ///  
    /// Use a generic delegate
    /// </summary> 
    private CogChangedEventHandler mInitializeFromSubjectDelegate;
    /// <summary>
    /// InitializeComponent does not assign this container, which is why Dispose checks it for null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Holds every gate returned by CreateGate: two on RunParams.PostProcessMode and one on
    /// InputImage. InitializeFromSubject points each one at the new subject, and Dispose disposes
    /// each one.
    /// </summary>
    private ArrayList mGates = new ArrayList();
    private System.Windows.Forms.Label lblShowInputImage;
    private System.Windows.Forms.CheckBox chkShowXformRgnImage;
    private System.Windows.Forms.CheckBox chkShowRegion;
    /// <summary>
    /// Clears bit mask 5 (bits 1 and 4) of LastRunRecordDiagEnable, so choosing it turns off both
    /// of the other input-image options.
    /// </summary>
    private System.Windows.Forms.RadioButton radShowInputImage2;
    /// <summary>
    /// Sets bit 4 and clears bit 1 of LastRunRecordDiagEnable. radShowInputImage does the reverse,
    /// so at most one of the two bits is set after either is chosen.
    /// </summary>
    private System.Windows.Forms.RadioButton radShowInputImage1;
    private System.Windows.Forms.RadioButton radShowInputImage;
    private System.Windows.Forms.GroupBox grpDiagDisplay;
    private System.Windows.Forms.CheckBox chkShowEdgeAngleImg;
    private System.Windows.Forms.CheckBox chkShowEdgeMagImage;
    private System.Windows.Forms.CheckBox chkShowFinalMagImage;
    private System.Windows.Forms.GroupBox grpRslts;
    /// <summary>
    /// Bound to RunParams.RegionMode. InitializeCboRegionMode puts a map from region-mode value to
    /// display text in its Tag.
    /// </summary>
    private System.Windows.Forms.ComboBox cboRegionMode;
    private System.Windows.Forms.Label lblRegionMode;
    /// <summary>
    /// Edits the subject's "Region" path with any shape allowed. Its Subject and Image are assigned
    /// by the delegates built in InitializeCtrlToolRegionShape.
    /// </summary>
    private 	Cognex.VisionPro.CogToolRegionEditV2 ctrlToolRegionShape;
    /// <summary>
    /// Bound to RunParams.PostProcessMode. The selected mode decides which of the two parameter
    /// panels below is visible.
    /// </summary>
    private System.Windows.Forms.ComboBox cboPostProcMode;
    private System.Windows.Forms.Label lblPostProcMode;
    /// <summary>
    /// Accepts 0.5 to 50 in steps of 0.01 and is bound to RunParams.MagnitudeScale.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numMagScale;
    private System.Windows.Forms.Label lblMagScale;
    private System.Windows.Forms.TabPage tpgRegion;
    private System.Windows.Forms.TabPage tpgGraphics;
    /// <summary>
    /// Shown only in HysteresisThresholdImage mode. It holds four inputs, each limited to 0–255.
    /// </summary>
    private System.Windows.Forms.Panel pnlHysteresisThresholdingParams;
    private System.Windows.Forms.Label lblHystHigh;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numHystHigh;
    private System.Windows.Forms.Label lblHystLow;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numHystLow;
    /// <summary>
    /// Shown only in WholePixelResultImage mode. It holds the peak-detection threshold, limited to
    /// 0–255.
    /// </summary>
    private System.Windows.Forms.Panel pnlWholePixelPeakDetectionParams;
    private System.Windows.Forms.Label lblPeakDetect;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numPeakDetect;
    private System.Windows.Forms.Label lblNonSurviveGreyLvl;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numNonSurviveGreyLvl;
    private System.Windows.Forms.Label lblSurviveGreyLvl;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numSurviveGreyLvl;
#endregion

#region Constructors
    /// <summary>
    /// Creates the control and initializes its components, handlers and localized strings.
    /// </summary>
    public CogSobelEdgeEditV2()
    {
      // Must run first, because every helper below reads or changes controls that it creates.
      InitializeComponent();
      InitializeCboPostProcMode();
      // Each of these two calls creates a gate and runs its handler once, so the panel visibility
      // is right before any change event arrives.
      InitializePnlWholePixelPeakDetectionParams();
      InitializePnlHysteresisThresholdingParams();
      InitializeCboRegionMode();
      InitializeCtrlToolRegionShape();
      // Runs last so that localized text replaces the "~"-prefixed placeholder text set by the
      // designer.
      LocalizeStrings();
    }
#endregion

#region Public properties
    /// <summary>
    /// The <see cref="CogSobelEdgeTool"/> being edited by the <see cref="CogSobelEdgeEditV2"/> control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogSobelEdgeTool Subject
    {
      get
      {
        // The as cast yields null when there is no subject or the subject is some other tool type.
        // RunParams and the region delegates depend on that null.
        return GetSubject() as CogSobelEdgeTool;
      }
      set
      {
        SetSubject(value);
      }
    }
#endregion

#region Protected member functions
    /// <summary>
    /// Updates the property provider, the notification recievers, the UI and any state that depends
    /// on <see cref="CogSobelEdgeEditV2.Subject"/>.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // The base class runs first, then the gates are retargeted, and the region editor is updated
      // last.
      base.InitializeFromSubject();

      // notify componentes that the subject has changed
      foreach (ICogGate g in mGates)
      {
        // Each gate was built around the subject current when CreateGate ran. Assigning Subject
        // here keeps it watching the new subject rather than the old one.
        g.Subject = GetSubject();
      }

      // The delegate is null only when nothing has subscribed. In this file
      // InitializeCtrlToolRegionShape subscribes one handler, which passes the subject to the
      // region editor.
      if (mInitializeFromSubjectDelegate != null)
        mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1L));
    }

    protected override void OnHelpClick()
    {
      this.ShowBrowsigatorHelp(
        "CogSobelEdgeEditV2",
        CogLocalizer.GetString(typeof(ImageProcessing.Implementation.Resources.CogControlsResourceKeys), "RkBrowsigatorCogSobelEdgeEditV2") as String,
        "ControlReference.chm",
        "Cognex.SobelEdge.html");
    }
#endregion

#region Private helper member functions
    /// <summary>
    /// Initialize Combo Box for Post-Processing Threshold Mode.
    /// </summary>
    private void InitializeCboPostProcMode()
    {
      // Maps each post-processing mode value to its localized display text, one entry for each of
      // the three modes, and stores the map in the combo box Tag.
      Hashtable ht = new Hashtable();
      ht[CogSobelEdgePostProcessModeConstants.CopyThresholdImage] = LocalizeString("Rk1024");
      ht[CogSobelEdgePostProcessModeConstants.HysteresisThresholdImage] = LocalizeString("RkSobelEdge1045");
      ht[CogSobelEdgePostProcessModeConstants.WholePixelResultImage] = LocalizeString("RkSobelEdge1046");
      this.cboPostProcMode.Tag = ht;
    }
    /// <summary>
    ///  whole pixel peak detection parameters panel initialization
    /// </summary>
    private void InitializePnlWholePixelPeakDetectionParams() 
    {
      CogChangedEventHandler handlerPpm;
      ICogGate gatePpm;
      
        handlerPpm = new CogChangedEventHandler(
          delegate(Object sender, CogChangedEventArgs e)
          {
            // Shows the panel only when a subject exists and its mode is WholePixelResultImage. In
            // any other mode, or with no subject, it is hidden.
            pnlWholePixelPeakDetectionParams.Visible = RunParams != null && RunParams.PostProcessMode == CogSobelEdgePostProcessModeConstants.WholePixelResultImage;
          });
        // Watches the mode path, so each change to PostProcessMode reruns the visibility check.
        gatePpm = CreateGate("RunParams.PostProcessMode");
        gatePpm.Changed += handlerPpm;
        // Runs the handler once right away, because the gate only raises Changed on later changes.
        handlerPpm(gatePpm, new CogChangedEventArgs(-1L));
    }
    /// <summary>
    /// Hysteresis thresholding parameters panel Initialization
    /// </summary>
    private void InitializePnlHysteresisThresholdingParams() 
    {
      // Moves the hysteresis panel from y=158 up to the y=86 of the peak-detection panel. The two
      // handlers test for different modes, so at most one panel is visible and they never overlap
      // on screen. In CopyThresholdImage mode both are hidden.
      pnlHysteresisThresholdingParams.Top = pnlWholePixelPeakDetectionParams.Top;
      CogChangedEventHandler handlerPpm;
      ICogGate gatePpm;
      
        handlerPpm = new CogChangedEventHandler(
          delegate(Object sender, CogChangedEventArgs e)
          {
            // Same rule as the other panel, but keyed on HysteresisThresholdImage.
            pnlHysteresisThresholdingParams.Visible = RunParams != null && RunParams.PostProcessMode == CogSobelEdgePostProcessModeConstants.HysteresisThresholdImage;
          });
        gatePpm = CreateGate("RunParams.PostProcessMode");
        gatePpm.Changed += handlerPpm;
        handlerPpm(gatePpm, new CogChangedEventArgs(-1L));
    }
    /// <summary>
    /// Initialize Region Mode Combo-box
    /// </summary> 
    private void InitializeCboRegionMode()
    {
      Hashtable ht = new Hashtable();
      // The region combo offers two modes. Both are pixel-aligned bounding boxes, and the second
      // also adjusts the mask.
      ht[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("RkCopyRegion1036");
      ht[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString("RkIPOneImage1007");
      this.cboRegionMode.Tag = ht; 
    }
    /// <summary>
    /// Initialize Control State and Value Handlers for ctrlToolRegionShape
    /// </summary>
    private void InitializeCtrlToolRegionShape()
    {
      AssertSafe();

      // force the region editing control ctrlToolRegionShape to use the same thread as this tool block editing control,
      // so that the Tool and the region edit control will run in the same thread. Only the region edit control
      // uses InvokeIfRequired, and we do not need to check that the region editor runs in the same thread as this 
      // tool block edit control. 
      RegisterComponent(ctrlToolRegionShape);

      // Call handler to update Subject
      CogChangedEventHandler toolRegionInitDelegate = new CogChangedEventHandler(
        delegate(Object sender, CogChangedEventArgs e)
        {
          AssertSafe();
          // Handing the same subject to the region editor lets it resolve its "Region" path
          // against this tool.
          ctrlToolRegionShape.Subject = Subject;
        });

      // Subscribing here makes InitializeFromSubject repeat this assignment each time the subject
      // changes.
      mInitializeFromSubjectDelegate += toolRegionInitDelegate;
      // The first call syncs the region editor with whatever subject exists at construction.
      toolRegionInitDelegate(this, new CogChangedEventArgs(-1L));

      // Call handler to update InputImage
      CogChangedEventHandler toolRegionInitImageDelegate = new CogChangedEventHandler(
        delegate(Object sender, CogChangedEventArgs e)
        {
          AssertSafe();
          // With no subject the editor gets a null image instead of a stale one.
          ctrlToolRegionShape.Image = Subject != null ? Subject.InputImage : null;
        });
      // Watches InputImage so the region editor's image follows each new input image, not only
      // subject changes.
      ICogGate inputImagegate = CreateGate("InputImage");
      inputImagegate.Changed += toolRegionInitImageDelegate;
      toolRegionInitImageDelegate(this, new CogChangedEventArgs(-1L));
    }
    /// <summary>
    /// Get localized string based on a key 
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    private String LocalizeString(String key)
    {
      // The as cast yields null if the resource for the key is not a string.
      return CogLocalizer.GetString(typeof(ImageProcessing.Implementation.Resources.CogControlsResourceKeys), key) as String;
    } 
    /// <summary>
    /// Initialize all localizable strings in UI.
    /// </summary>
    private void LocalizeStrings()
    {
      // Replaces the designer placeholder text. Each caption is looked up by resource key through
      // LocalizeString.
      this.tpgSettings.Text = LocalizeString("RkIPOneImage1001");
      this.tpgRegion.Text = LocalizeString("RkImageConvRegion");
      this.tpgGraphics.Text = LocalizeString("Rk1002");
      this.grpRslts.Text = LocalizeString("Rk1003");
      this.chkShowEdgeAngleImg.Text = LocalizeString("RkSobelEdge1003");
      this.chkShowEdgeMagImage.Text = LocalizeString("RkSobelEdge1002");
      this.chkShowFinalMagImage.Text = LocalizeString("RkSobelEdge1001");
      this.grpDiagDisplay.Text = LocalizeString("Rk1018");
      this.radShowInputImage.Text = LocalizeString("Rk1022");
      this.radShowInputImage1.Text = LocalizeString("Rk1020");
      this.radShowInputImage2.Text = LocalizeString("Rk1024");
      this.chkShowRegion.Text = LocalizeString("Rk1026");
      this.chkShowXformRgnImage.Text = LocalizeString("RkIPOneImage1021");
      this.lblShowInputImage.Text = LocalizeString("Rk1028");
      this.lblMagScale.Text = LocalizeString("RkSobelEdge1033");
      this.lblPeakDetect.Text = LocalizeString("RkSobelEdge1034");
      this.lblPostProcMode.Text = LocalizeString("RkSobelEdge1035");
      this.lblRegionMode.Text = LocalizeString("RkCopyRegion1035");
      this.lblHystLow.Text = LocalizeString("RkSobelEdge1037");
      this.lblHystHigh.Text = LocalizeString("RkSobelEdge1038");
      this.lblSurviveGreyLvl.Text = LocalizeString("RkSobelEdge1039");
      this.lblNonSurviveGreyLvl.Text = LocalizeString("RkSobelEdge1040");

      // Tooltips: All the contents are set by calling SetToolTip.
      this.mToolTips.SetToolTip(this.grpRslts, LocalizeString("RkImageAverage1036"));
      this.mToolTips.SetToolTip(this.grpDiagDisplay, LocalizeString("RkImageAverage1008"));

      // Each label shares a resource key with its input control, so hovering either one shows the
      // same tooltip.
      this.mToolTips.SetToolTip(this.lblMagScale, LocalizeString("RkSobelEdge1051"));
      this.mToolTips.SetToolTip(this.numMagScale, LocalizeString("RkSobelEdge1051"));
      this.mToolTips.SetToolTip(this.lblHystHigh, LocalizeString("RkSobelEdge1052"));
      this.mToolTips.SetToolTip(this.numHystHigh, LocalizeString("RkSobelEdge1052"));
      this.mToolTips.SetToolTip(this.lblHystLow, LocalizeString("RkSobelEdge1053"));
      this.mToolTips.SetToolTip(this.numHystLow, LocalizeString("RkSobelEdge1053"));
      this.mToolTips.SetToolTip(this.lblPeakDetect, LocalizeString("RkSobelEdge1054"));
      this.mToolTips.SetToolTip(this.numPeakDetect, LocalizeString("RkSobelEdge1054"));
      this.mToolTips.SetToolTip(this.lblNonSurviveGreyLvl, LocalizeString("RkSobelEdge1055"));
      this.mToolTips.SetToolTip(this.numNonSurviveGreyLvl, LocalizeString("RkSobelEdge1055"));
      this.mToolTips.SetToolTip(this.lblSurviveGreyLvl, LocalizeString("RkSobelEdge1056"));
      this.mToolTips.SetToolTip(this.numSurviveGreyLvl, LocalizeString("RkSobelEdge1056"));
      this.mToolTips.SetToolTip(this.chkShowEdgeAngleImg, LocalizeString("RkSobelEdge1004"));
      this.mToolTips.SetToolTip(this.chkShowEdgeMagImage, LocalizeString("RkSobelEdge1005"));
      this.mToolTips.SetToolTip(this.chkShowFinalMagImage, LocalizeString("RkSobelEdge1006"));
      this.mToolTips.SetToolTip(this.lblShowInputImage, LocalizeString("RkIPOneImage1307"));
      this.mToolTips.SetToolTip(this.radShowInputImage, LocalizeString("RkImageAverage1012"));
      this.mToolTips.SetToolTip(this.radShowInputImage1, LocalizeString("RkImageAverage1013"));
      this.mToolTips.SetToolTip(this.radShowInputImage2, LocalizeString("RkImageAverage1014"));
      this.mToolTips.SetToolTip(this.lblPostProcMode, LocalizeString("RkSobelEdge1057"));
      this.mToolTips.SetToolTip(this.cboPostProcMode, LocalizeString("RkSobelEdge1057"));
      this.mToolTips.SetToolTip(this.chkShowRegion, LocalizeString("RkImageAverage1015"));
      this.mToolTips.SetToolTip(this.chkShowXformRgnImage, LocalizeString("RkImageAverage1016"));
      this.mToolTips.SetToolTip(this.lblRegionMode, LocalizeString("RkImageAverage1017"));
      this.mToolTips.SetToolTip(this.cboRegionMode, LocalizeString("RkImageAverage1017"));
    }
    /// <summary>
    /// Shortcut to create a gate linked to the subject and with the given path
    /// </summary>
    /// <param name="path">
    /// The path of the property to be watched excluding the reference to the
    /// root object (typically the subject) that all paths require.
    /// </param>
    /// <remarks>
    /// Note that this method is safe to use within the lifetime of a call to
    /// InitializeFromSubject since the call never executes on a different
    /// thread.
    /// </remarks>
    private ICogGate CreateGate(params String[] path)
    {
      // The gate is created without locks, so the call has to happen on the control's thread.
      // AssertSafe checks that first.
      AssertSafe();

      // since this is protected by the GUI constraint system in debug, it does not need any locks
      ICogGate gate = new CogGate(this, GetSubject(), path);
      // Recording the gate is what lets InitializeFromSubject retarget it and Dispose release it.
      // A gate made without CreateGate would get neither.
      mGates.Add(gate);

      return gate;
    }
    /// <summary>
    /// Safe-guarded access to the tool's runtime parameters.
    /// </summary>
    private CogSobelEdge RunParams
    {
      get
      {
        // Without this guard, reading RunParams with no subject would throw. The visibility
        // handlers rely on getting null back instead.
        if (Subject == null) return null;

        return Subject.RunParams;
      }
    }
#endregion

#region Designer Generated Code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Each gate is cast to IDisposable. A gate type that does not implement it would throw
        // InvalidCastException here.
        foreach (ICogGate g in mGates)
        {
          ((IDisposable)g).Dispose();
        }
        // components stays null unless something else assigns it, so the check prevents a
        // NullReferenceException.
        if (components != null) components.Dispose();
      }
      // The base class is disposed whether or not disposing is true, and only after the gates are
      // released.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1806")]
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogSobelEdgeEditV2));
      this.tpgRegion = new System.Windows.Forms.TabPage();
      this.lblRegionMode = new System.Windows.Forms.Label();
      this.cboRegionMode = new System.Windows.Forms.ComboBox();
      this.ctrlToolRegionShape = new Cognex.VisionPro.CogToolRegionEditV2();
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.grpDiagDisplay = new System.Windows.Forms.GroupBox();
      this.lblShowInputImage = new System.Windows.Forms.Label();
      this.chkShowXformRgnImage = new System.Windows.Forms.CheckBox();
      this.chkShowRegion = new System.Windows.Forms.CheckBox();
      this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
      this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
      this.radShowInputImage = new System.Windows.Forms.RadioButton();
      this.grpRslts = new System.Windows.Forms.GroupBox();
      this.chkShowEdgeAngleImg = new System.Windows.Forms.CheckBox();
      this.chkShowEdgeMagImage = new System.Windows.Forms.CheckBox();
      this.chkShowFinalMagImage = new System.Windows.Forms.CheckBox();
      this.lblMagScale = new System.Windows.Forms.Label();
      this.numMagScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblPostProcMode = new System.Windows.Forms.Label();
      this.cboPostProcMode = new System.Windows.Forms.ComboBox();
      this.pnlHysteresisThresholdingParams = new System.Windows.Forms.Panel();
      this.lblNonSurviveGreyLvl = new System.Windows.Forms.Label();
      this.numNonSurviveGreyLvl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblSurviveGreyLvl = new System.Windows.Forms.Label();
      this.numSurviveGreyLvl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblHystHigh = new System.Windows.Forms.Label();
      this.numHystHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblHystLow = new System.Windows.Forms.Label();
      this.numHystLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.pnlWholePixelPeakDetectionParams = new System.Windows.Forms.Panel();
      this.lblPeakDetect = new System.Windows.Forms.Label();
      this.numPeakDetect = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.tpgRegion.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpDiagDisplay.SuspendLayout();
      this.grpRslts.SuspendLayout();
      this.pnlHysteresisThresholdingParams.SuspendLayout();
      this.pnlWholePixelPeakDetectionParams.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 408);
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
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 380);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgRegion);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Size = new System.Drawing.Size(489, 380);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.pnlWholePixelPeakDetectionParams);
      this.tpgSettings.Controls.Add(this.pnlHysteresisThresholdingParams);
      this.tpgSettings.Controls.Add(this.lblPostProcMode);
      this.tpgSettings.Controls.Add(this.cboPostProcMode);
      this.tpgSettings.Controls.Add(this.lblMagScale);
      this.tpgSettings.Controls.Add(this.numMagScale);
      this.tpgSettings.Size = new System.Drawing.Size(481, 354);
      this.tpgSettings.Text = "~Settings";
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 353);
      // 
      // tpgRegion
      // 
      this.tpgRegion.Controls.Add(this.lblRegionMode);
      this.tpgRegion.Controls.Add(this.cboRegionMode);
      this.tpgRegion.Controls.Add(this.ctrlToolRegionShape);
      this.tpgRegion.Location = new System.Drawing.Point(4, 22);
      this.tpgRegion.Name = "tpgRegion";
      this.tpgRegion.Size = new System.Drawing.Size(481, 283);
      this.tpgRegion.TabIndex = 1;
      this.tpgRegion.Text = "~Region";
      // 
      // lblRegionMode
      // 
      this.lblRegionMode.Location = new System.Drawing.Point(16, 13);
      this.lblRegionMode.Name = "lblRegionMode";
      this.lblRegionMode.Size = new System.Drawing.Size(260, 13);
      this.lblRegionMode.TabIndex = 0;
      this.lblRegionMode.Text = "~Region Mode:";
      // 
      // cboRegionMode
      // 
      this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.cboRegionMode, true);
      this.cboRegionMode.FormattingEnabled = true;
      this.cboRegionMode.Location = new System.Drawing.Point(19, 27);
      this.cboRegionMode.Name = "cboRegionMode";
      this.mPropertyProvider.SetPath(this.cboRegionMode, "RunParams.RegionMode");
      this.cboRegionMode.Size = new System.Drawing.Size(262, 21);
      this.cboRegionMode.TabIndex = 0;
      // 
      // ctrlToolRegionShape
      // 
      this.ctrlToolRegionShape.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Any;
      this.ctrlToolRegionShape.Location = new System.Drawing.Point(7, 54);
      this.ctrlToolRegionShape.Name = "ctrlToolRegionShape";
      this.ctrlToolRegionShape.Path = "Region";
      this.ctrlToolRegionShape.Size = new System.Drawing.Size(230, 262);
      this.ctrlToolRegionShape.TabIndex = 1;
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.grpDiagDisplay);
      this.tpgGraphics.Controls.Add(this.grpRslts);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 283);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "~Graphics";
      // 
      // grpDiagDisplay
      // 
      this.grpDiagDisplay.Controls.Add(this.lblShowInputImage);
      this.grpDiagDisplay.Controls.Add(this.chkShowXformRgnImage);
      this.grpDiagDisplay.Controls.Add(this.chkShowRegion);
      this.grpDiagDisplay.Controls.Add(this.radShowInputImage2);
      this.grpDiagDisplay.Controls.Add(this.radShowInputImage1);
      this.grpDiagDisplay.Controls.Add(this.radShowInputImage);
      this.grpDiagDisplay.Location = new System.Drawing.Point(8, 129);
      this.grpDiagDisplay.Name = "grpDiagDisplay";
      this.grpDiagDisplay.Size = new System.Drawing.Size(471, 109);
      this.grpDiagDisplay.TabIndex = 0;
      this.grpDiagDisplay.TabStop = false;
      this.grpDiagDisplay.Text = "~Diagnostics (re-run the tool to see the effect) ";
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
      // chkShowXformRgnImage
      // 
      this.chkShowXformRgnImage.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowXformRgnImage, true);
      this.chkShowXformRgnImage.Location = new System.Drawing.Point(12, 73);
      this.mPropertyProvider.SetMask(this.chkShowXformRgnImage, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowXformRgnImage, true);
      this.chkShowXformRgnImage.Name = "chkShowXformRgnImage";
      this.mPropertyProvider.SetPath(this.chkShowXformRgnImage, "LastRunRecordDiagEnable");
      this.chkShowXformRgnImage.Size = new System.Drawing.Size(191, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowXformRgnImage, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.chkShowXformRgnImage.TabIndex = 0;
      this.chkShowXformRgnImage.Text = "~Show Transformed Region Image";
      this.chkShowXformRgnImage.UseVisualStyleBackColor = true;
      // 
      // chkShowRegion
      // 
      this.chkShowRegion.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowRegion, true);
      this.chkShowRegion.Location = new System.Drawing.Point(12, 46);
      this.mPropertyProvider.SetMask(this.chkShowRegion, 16);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
      this.chkShowRegion.Name = "chkShowRegion";
      this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
      this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.chkShowRegion.TabIndex = 0;
      this.chkShowRegion.Text = "~Show Region";
      this.chkShowRegion.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage2
      // 
      this.radShowInputImage2.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
      this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
      this.radShowInputImage2.Location = new System.Drawing.Point(387, 20);
      this.radShowInputImage2.Name = "radShowInputImage2";
      this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
      this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.radShowInputImage2.TabIndex = 0;
      this.radShowInputImage2.Text = "~None";
      this.radShowInputImage2.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage1
      // 
      this.radShowInputImage1.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 1);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 4);
      this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage1, true);
      this.radShowInputImage1.Location = new System.Drawing.Point(280, 20);
      this.radShowInputImage1.Name = "radShowInputImage1";
      this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
      this.radShowInputImage1.Size = new System.Drawing.Size(81, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.radShowInputImage1.TabIndex = 0;
      this.radShowInputImage1.Text = "~With Copy";
      this.radShowInputImage1.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage
      // 
      this.radShowInputImage.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 4);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 1);
      this.mElectricProvider.SetElectric(this.radShowInputImage, true);
      this.radShowInputImage.Location = new System.Drawing.Point(153, 20);
      this.radShowInputImage.Name = "radShowInputImage";
      this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
      this.radShowInputImage.Size = new System.Drawing.Size(96, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.radShowInputImage.TabIndex = 0;
      this.radShowInputImage.Text = "~Without Copy";
      this.radShowInputImage.UseVisualStyleBackColor = true;
      // 
      // grpRslts
      // 
      this.grpRslts.Controls.Add(this.chkShowEdgeAngleImg);
      this.grpRslts.Controls.Add(this.chkShowEdgeMagImage);
      this.grpRslts.Controls.Add(this.chkShowFinalMagImage);
      this.grpRslts.Location = new System.Drawing.Point(8, 15);
      this.grpRslts.Name = "grpRslts";
      this.grpRslts.Size = new System.Drawing.Size(471, 100);
      this.grpRslts.TabIndex = 1;
      this.grpRslts.TabStop = false;
      this.grpRslts.Text = "~Results";
      // 
      // chkShowEdgeAngleImg
      // 
      this.chkShowEdgeAngleImg.AutoSize = true;
      this.chkShowEdgeAngleImg.Location = new System.Drawing.Point(16, 24);
      this.mPropertyProvider.SetMask(this.chkShowEdgeAngleImg, 2);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowEdgeAngleImg, true);
      this.chkShowEdgeAngleImg.Name = "chkShowEdgeAngleImg";
      this.mPropertyProvider.SetPath(this.chkShowEdgeAngleImg, "LastRunRecordEnable");
      this.chkShowEdgeAngleImg.Size = new System.Drawing.Size(150, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowEdgeAngleImg, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.chkShowEdgeAngleImg.TabIndex = 0;
      this.chkShowEdgeAngleImg.Text = "~Show Edge Angle Image";
      this.chkShowEdgeAngleImg.UseVisualStyleBackColor = true;
      // 
      // chkShowEdgeMagImage
      // 
      this.chkShowEdgeMagImage.AutoSize = true;
      this.chkShowEdgeMagImage.Location = new System.Drawing.Point(16, 48);
      this.mPropertyProvider.SetMask(this.chkShowEdgeMagImage, 4);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowEdgeMagImage, true);
      this.chkShowEdgeMagImage.Name = "chkShowEdgeMagImage";
      this.mPropertyProvider.SetPath(this.chkShowEdgeMagImage, "LastRunRecordEnable");
      this.chkShowEdgeMagImage.Size = new System.Drawing.Size(173, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowEdgeMagImage, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.chkShowEdgeMagImage.TabIndex = 0;
      this.chkShowEdgeMagImage.Text = "~Show Edge Magnitude Image";
      this.chkShowEdgeMagImage.UseVisualStyleBackColor = true;
      // 
      // chkShowFinalMagImage
      // 
      this.chkShowFinalMagImage.AutoSize = true;
      this.chkShowFinalMagImage.Location = new System.Drawing.Point(16, 73);
      this.mPropertyProvider.SetMask(this.chkShowFinalMagImage, 8);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowFinalMagImage, true);
      this.chkShowFinalMagImage.Name = "chkShowFinalMagImage";
      this.mPropertyProvider.SetPath(this.chkShowFinalMagImage, "LastRunRecordEnable");
      this.chkShowFinalMagImage.Size = new System.Drawing.Size(170, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFinalMagImage, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.chkShowFinalMagImage.TabIndex = 0;
      this.chkShowFinalMagImage.Text = "~Show Final Magnitude Image";
      this.chkShowFinalMagImage.UseVisualStyleBackColor = true;
      // 
      // lblMagScale
      // 
      this.lblMagScale.AutoSize = true;
      this.lblMagScale.Location = new System.Drawing.Point(15, 15);
      this.lblMagScale.Name = "lblMagScale";
      this.lblMagScale.Size = new System.Drawing.Size(130, 13);
      this.lblMagScale.TabIndex = 0;
      this.lblMagScale.Text = "~Magnitude Scale Factor:";
      // 
      // numMagScale
      // 
      this.mElectricProvider.SetElectric(this.numMagScale, true);
      this.numMagScale.Increment = 0.01D;
      this.numMagScale.Location = new System.Drawing.Point(238, 15);
      this.numMagScale.Maximum = 50D;
      this.numMagScale.Minimum = 0.5D;
      this.numMagScale.Name = "numMagScale";
      this.mPropertyProvider.SetPath(this.numMagScale, "RunParams.MagnitudeScale");
      this.numMagScale.Size = new System.Drawing.Size(70, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numMagScale, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.numMagScale.TabIndex = 0;
      this.numMagScale.Value = 0.5D;
      // 
      // lblPostProcMode
      // 
      this.lblPostProcMode.Location = new System.Drawing.Point(15, 42);
      this.lblPostProcMode.Name = "lblPostProcMode";
      this.lblPostProcMode.Size = new System.Drawing.Size(330, 13);
      this.lblPostProcMode.TabIndex = 0;
      this.lblPostProcMode.Text = "~Post-Processing Thresholding Mode:";
      // 
      // cboPostProcMode
      // 
      this.cboPostProcMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mElectricProvider.SetElectric(this.cboPostProcMode, true);
      this.cboPostProcMode.FormattingEnabled = true;
      this.cboPostProcMode.Location = new System.Drawing.Point(18, 58);
      this.cboPostProcMode.Name = "cboPostProcMode";
      this.mPropertyProvider.SetPath(this.cboPostProcMode, "RunParams.PostProcessMode");
      this.cboPostProcMode.Size = new System.Drawing.Size(328, 21);
      this.cboPostProcMode.TabIndex = 0;
      // 
      // pnlHysteresisThresholdingParams
      // 
      this.pnlHysteresisThresholdingParams.Controls.Add(this.lblNonSurviveGreyLvl);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.numNonSurviveGreyLvl);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.lblSurviveGreyLvl);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.numSurviveGreyLvl);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.lblHystHigh);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.numHystHigh);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.lblHystLow);
      this.pnlHysteresisThresholdingParams.Controls.Add(this.numHystLow);
      this.pnlHysteresisThresholdingParams.Location = new System.Drawing.Point(14, 158);
      this.pnlHysteresisThresholdingParams.Name = "pnlHysteresisThresholdingParams";
      this.pnlHysteresisThresholdingParams.Size = new System.Drawing.Size(460, 111);
      this.pnlHysteresisThresholdingParams.TabIndex = 2;
      // 
      // lblNonSurviveGreyLvl
      // 
      this.lblNonSurviveGreyLvl.AutoSize = true;
      this.lblNonSurviveGreyLvl.Location = new System.Drawing.Point(3, 83);
      this.lblNonSurviveGreyLvl.Name = "lblNonSurviveGreyLvl";
      this.lblNonSurviveGreyLvl.Size = new System.Drawing.Size(154, 13);
      this.lblNonSurviveGreyLvl.TabIndex = 6;
      this.lblNonSurviveGreyLvl.Text = "~Output Non-edge Pixel Value:";
      // 
      // numNonSurviveGreyLvl
      // 
      this.mElectricProvider.SetElectric(this.numNonSurviveGreyLvl, true);
      this.numNonSurviveGreyLvl.Location = new System.Drawing.Point(226, 83);
      this.numNonSurviveGreyLvl.Maximum = 255D;
      this.numNonSurviveGreyLvl.Minimum = 0D;
      this.numNonSurviveGreyLvl.Name = "numNonSurviveGreyLvl";
      this.mPropertyProvider.SetPath(this.numNonSurviveGreyLvl, "RunParams.HysteresisNonSurvivorPelValue");
      this.numNonSurviveGreyLvl.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numNonSurviveGreyLvl, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.numNonSurviveGreyLvl.TabIndex = 5;
      // 
      // lblSurviveGreyLvl
      // 
      this.lblSurviveGreyLvl.AutoSize = true;
      this.lblSurviveGreyLvl.Location = new System.Drawing.Point(3, 56);
      this.lblSurviveGreyLvl.Name = "lblSurviveGreyLvl";
      this.lblSurviveGreyLvl.Size = new System.Drawing.Size(132, 13);
      this.lblSurviveGreyLvl.TabIndex = 8;
      this.lblSurviveGreyLvl.Text = "~Output Edge Pixel Value:";
      // 
      // numSurviveGreyLvl
      // 
      this.mElectricProvider.SetElectric(this.numSurviveGreyLvl, true);
      this.numSurviveGreyLvl.Location = new System.Drawing.Point(226, 56);
      this.numSurviveGreyLvl.Maximum = 255D;
      this.numSurviveGreyLvl.Minimum = 0D;
      this.numSurviveGreyLvl.Name = "numSurviveGreyLvl";
      this.mPropertyProvider.SetPath(this.numSurviveGreyLvl, "RunParams.HysteresisSurvivorPelValue");
      this.numSurviveGreyLvl.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numSurviveGreyLvl, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.numSurviveGreyLvl.TabIndex = 7;
      // 
      // lblHystHigh
      // 
      this.lblHystHigh.AutoSize = true;
      this.lblHystHigh.Location = new System.Drawing.Point(3, 29);
      this.lblHystHigh.Name = "lblHystHigh";
      this.lblHystHigh.Size = new System.Drawing.Size(140, 13);
      this.lblHystHigh.TabIndex = 2;
      this.lblHystHigh.Text = "~High Hysteresis Threshold:";
      // 
      // numHystHigh
      // 
      this.mElectricProvider.SetElectric(this.numHystHigh, true);
      this.numHystHigh.Location = new System.Drawing.Point(226, 29);
      this.numHystHigh.Maximum = 255D;
      this.numHystHigh.Minimum = 0D;
      this.numHystHigh.Name = "numHystHigh";
      this.mPropertyProvider.SetPath(this.numHystHigh, "RunParams.HysteresisThresholdHigh");
      this.numHystHigh.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numHystHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.numHystHigh.TabIndex = 1;
      // 
      // lblHystLow
      // 
      this.lblHystLow.AutoSize = true;
      this.lblHystLow.Location = new System.Drawing.Point(3, 3);
      this.lblHystLow.Name = "lblHystLow";
      this.lblHystLow.Size = new System.Drawing.Size(138, 13);
      this.lblHystLow.TabIndex = 4;
      this.lblHystLow.Text = "~Low Hysteresis Threshold:";
      // 
      // numHystLow
      // 
      this.mElectricProvider.SetElectric(this.numHystLow, true);
      this.numHystLow.Location = new System.Drawing.Point(226, 3);
      this.numHystLow.Maximum = 255D;
      this.numHystLow.Minimum = 0D;
      this.numHystLow.Name = "numHystLow";
      this.mPropertyProvider.SetPath(this.numHystLow, "RunParams.HysteresisThresholdLow");
      this.numHystLow.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numHystLow, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.numHystLow.TabIndex = 3;
      // 
      // pnlWholePixelPeakDetectionParams
      // 
      this.pnlWholePixelPeakDetectionParams.Controls.Add(this.lblPeakDetect);
      this.pnlWholePixelPeakDetectionParams.Controls.Add(this.numPeakDetect);
      this.pnlWholePixelPeakDetectionParams.Location = new System.Drawing.Point(14, 86);
      this.pnlWholePixelPeakDetectionParams.Name = "pnlWholePixelPeakDetectionParams";
      this.pnlWholePixelPeakDetectionParams.Size = new System.Drawing.Size(460, 46);
      this.pnlWholePixelPeakDetectionParams.TabIndex = 3;
      // 
      // lblPeakDetect
      // 
      this.lblPeakDetect.AutoSize = true;
      this.lblPeakDetect.Location = new System.Drawing.Point(3, 3);
      this.lblPeakDetect.Name = "lblPeakDetect";
      this.lblPeakDetect.Size = new System.Drawing.Size(141, 13);
      this.lblPeakDetect.TabIndex = 2;
      this.lblPeakDetect.Text = "~Peak Detection Threshold:";
      // 
      // numPeakDetect
      // 
      this.mElectricProvider.SetElectric(this.numPeakDetect, true);
      this.numPeakDetect.Location = new System.Drawing.Point(226, 3);
      this.numPeakDetect.Maximum = 255D;
      this.numPeakDetect.Minimum = 0D;
      this.numPeakDetect.Name = "numPeakDetect";
      this.mPropertyProvider.SetPath(this.numPeakDetect, "RunParams.PeakDetectThreshold");
      this.numPeakDetect.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numPeakDetect, Cognex.VisionPro.CogSubjectInUseModeConstants.LastRunRecordLocked);
      this.numPeakDetect.TabIndex = 1;
      // 
      // CogSobelEdgeEditV2
      // 
      this.Name = "CogSobelEdgeEditV2";
      this.Size = new System.Drawing.Size(748, 425);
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
      this.grpDiagDisplay.ResumeLayout(false);
      this.grpDiagDisplay.PerformLayout();
      this.grpRslts.ResumeLayout(false);
      this.grpRslts.PerformLayout();
      this.pnlHysteresisThresholdingParams.ResumeLayout(false);
      this.pnlHysteresisThresholdingParams.PerformLayout();
      this.pnlWholePixelPeakDetectionParams.ResumeLayout(false);
      this.pnlWholePixelPeakDetectionParams.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
#endregion
  }
}
