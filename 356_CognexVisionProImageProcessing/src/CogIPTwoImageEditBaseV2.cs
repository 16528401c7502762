/*
 * Builds the editing control for an image tool that takes two input images, adding Region,
 * Alignment and Graphics tabs to the inherited tool-edit control. Each piece of dynamic UI state
 * comes from a gate that CreateGate opens on a property path of the subject. Each Initialize
 * method attaches a handler to its gate's Changed event and then calls that handler once, so the
 * control is correct from the start. InitializeFromSubject points every gate and both region
 * editors at the current subject, and SubjectInUseChanged re-runs the fit-button handlers.
 * Subclasses supply the images, regions and alignment setters through virtual members whose base
 * versions return null or do nothing.
 */
namespace Cognex.VisionPro.ImageProcessing
{
  using Cognex.VisionPro;
  using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;




  /// <summary>
  /// Base edit control shared by two-image tools; derived controls override the virtual image,
  /// region and alignment members to connect it to a concrete tool.
  /// </summary>
  public class CogIPTwoImageEditBaseV2 : CogToolEditControlBaseV2
  {
    #region Implementation

    public CogIPTwoImageEditBaseV2()
    {
      // InitializeComponent must run first because every later handler reads or writes the
      // controls it creates.
      this.InitializeComponent();
      this.InitializeGrpRegionModeA();
      this.InitializeRadRegionModeAAffineTransform();
      // Both region editors get the same setup, each watching the input image path that matches
      // its region.
      this.InitializeCtrlToolRegion(this.ctrlToolRegionA, "InputImageA");
      this.InitializeGrpRegionModeB();
      this.InitializeRadRegionModeBAffineTransform();
      this.InitializeCtrlToolRegion(this.ctrlToolRegionB, "InputImageB");
      this.InitializeGrpImageAlignment(this.grpImageAAlignment);
      this.InitializeBtnFitInImageA();
      this.InitializeGrpImageAlignment(this.grpImageBAlignment);
      this.InitializeBtnFitInImageB();
      this.InitializeLblSSNEqualsImageSSN();
      // Runs last so that localized text replaces the "~" placeholder texts set by
      // InitializeComponent.
      this.LocalizeStrings();
    }

    #region Image Alignment

    // ------ Image Alignment ------
    // Necessary manual workaround to be implemented by subclass.
    protected virtual void SetImageAAlignment(double x, double y) { }
    /// <summary>
    /// Receives the centre point computed by the fit button handlers; with this empty base version,
    /// a click on that button changes nothing.
    /// </summary>
    protected virtual void SetImageBAlignment(double x, double y) { }

    #endregion Image Alignment

    // ------ InitializeFromSubject ------
    protected override void InitializeFromSubject()
    {
      // The base subject is updated first, so GetSubject below returns the new subject that every
      // gate should follow.
      base.InitializeFromSubject();
      // Rebinding each gate makes its Changed handler fire for the new subject's values instead of
      // the old one's.
      foreach (ICogGate gate in this.mGates)
      {
        gate.Subject = this.GetSubject();
      }
      // The region editors are bound directly rather than through a gate, so they need their own
      // update here.
      this.ctrlToolRegionA.Subject = (ICogTool)this.GetSubject();
      this.ctrlToolRegionB.Subject = (ICogTool)this.GetSubject();
    }

    // ------ SubjectInUseChanged ------
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      // Stays null until InitializeBtnFitInImage adds a handler; the -1 argument matches the one
      // used for each handler's first call.
      if (this.mSubjectInUseChangedDelegate != null)
        this.mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // This control owns every gate created by CreateGate, so it disposes them along with its
        // components.
        foreach (ICogGate gate in this.mGates)
          gate.Dispose();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Opens a gate on the given property path of the current subject and records it in mGates, so
    /// InitializeFromSubject and Dispose can reach it.
    /// </summary>
    protected ICogGate CreateGate(params string[] path)
    {
      this.AssertSafe();
      ICogGate gate = new CogGate(this, this.GetSubject(), path);
      this.mGates.Add(gate);
      return gate;
    }

    /// <summary>
    /// Looks up a display string by key in the CogControlsResourceKeys resource table through
    /// CogLocalizer.
    /// </summary>
    protected static string LocalizeString(string key) { return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key); }

    #region Member Properties

    /// <summary>
    /// The base versions return null, which keeps the region mode groups disabled and the affine
    /// radios forced off until a subclass overrides them.
    /// </summary>
    protected virtual ICogImage InputImageA
    {
      get { return null; }
    }
    protected virtual ICogImage InputImageB
    {
      get { return null; }
    }
    protected virtual ICogRegion RegionA
    { 
      get { return null; }
    }
    protected virtual ICogRegion RegionB
    {
      get { return null; }
    }

    #endregion Member Properties

    // ------ InitializeGrpRegionModeA ------
    private void InitializeGrpRegionModeA()
    {
      // The handler reads the RegionA property rather than the gate value, so it relies on the
      // subclass override being current when the gate fires.
      ICogGate gate = this.CreateGate("RegionA");
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
        {
          this.AssertSafe();
          this.grpRegionModeA.Enabled = (this.RegionA != null);
        };
      gate.Changed += handler;
      // The first call happens at construction, so the group starts with the right enabled state
      // before any change event arrives.
      handler(gate, new CogChangedEventArgs(-1));
    }

    // ------ InitializeRadRegionModeAAffineTransform ------
    private void InitializeRadRegionModeAAffineTransform()
    {
      ICogGate gate = this.CreateGate("RegionA");
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
        {
          this.AssertSafe();
          // The affine option stays usable only while RegionA is a CogRectangleAffine; a null
          // region also force-disables it, because "is" is false for null.
          this.mPropertyProvider.SetForceDisabled(this.radRegionModeAAffineTransform, !(this.RegionA is CogRectangleAffine));
        };
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    // ------ InitializeCtrlToolRegion ------
    private void InitializeCtrlToolRegion(CogToolRegionEditV2 regionEdit, String imagePath)
    {
      this.AssertSafe();
      // Registered with the base control before its subject is set, so the region editor joins the
      // base control's component handling.
      this.RegisterComponent(regionEdit);
      regionEdit.Subject = (ICogTool)this.GetSubject();
      ICogGate imageWatcher = this.CreateGate(imagePath);
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
        {
          this.AssertSafe();
          ICogGateValueProxy proxy = imageWatcher.ValueProxy;
          // Clears the editor's image when the gate has no proxy or the proxy is disconnected, so
          // the editor never shows an image from a stale subject.
          regionEdit.Image = (proxy != null && proxy.IsConnected ? (ICogImage)proxy.Value : null);
        };
      imageWatcher.Changed += handler;
      // The handler ignores its sender, so passing this here rather than the gate makes no
      // difference.
      handler(this, new CogChangedEventArgs(-1));
    }

    // ------ InitializeGrpRegionModeB ------
    private void InitializeGrpRegionModeB()
    {
      ICogGate gate = this.CreateGate("RegionB");
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
      {
        this.AssertSafe();
        // Same rule as for region A, applied to RegionB and its own mode group.
        this.grpRegionModeB.Enabled = (this.RegionB != null);
      };
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    // ------ InitializeRadRegionModeBAffineTransform ------
    private void InitializeRadRegionModeBAffineTransform()
    {
      ICogGate gate = this.CreateGate("RegionB");
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
      {
        this.AssertSafe();
        // As for region A, the affine radio stays enabled only while RegionB is a
        // CogRectangleAffine.
        this.mPropertyProvider.SetForceDisabled(this.radRegionModeBAffineTransform, !(this.RegionB is CogRectangleAffine));
      };
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    /// <summary>
    /// Called once for each alignment group box; each call opens its own gate on the same
    /// ImageAlignmentEnabled path.
    /// </summary>
    private void InitializeGrpImageAlignment(GroupBox groupBox)
    {
      ICogGate gate = this.CreateGate("RunParams.ImageAlignmentEnabled");
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
      {
        this.AssertSafe();
        ICogGateValueProxy proxy = gate.ValueProxy;
        // An unavailable or disconnected value disables the group, so the alignment inputs work
        // only while alignment is switched on.
        groupBox.Enabled = (proxy != null && proxy.IsConnected ? (Boolean)proxy.Value : false);
      };
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    /// <summary>
    /// Shared by both fit buttons; the button's enabled state depends on both its image gate and
    /// the subject-in-use state.
    /// </summary>
    private void InitializeBtnFitInImage(Button btnFitInImage, String imagePath)
    {
      ICogGate gate = this.CreateGate(imagePath);
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
      {
        // While the subject is in use, the button is disabled whatever image is present.
        if (this.SubjectInUse)
        {
          btnFitInImage.Enabled = false;
        }
        else
        {
          ICogGateValueProxy proxy = gate.ValueProxy;
          ICogImage inputImage = (proxy != null && proxy.IsConnected ? (ICogImage)proxy.Value : null);
          // The button is enabled only for a present image with positive size; a 640 by 0 image,
          // for example, leaves it disabled.
          btnFitInImage.Enabled = (inputImage != null && inputImage.Width > 0 && inputImage.Height > 0);
        }
      };
      gate.Changed += handler;
      // Adding the handler to this multicast delegate makes SubjectInUseChanged re-evaluate the
      // button when a run starts or ends.
      this.mSubjectInUseChangedDelegate += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    private void InitializeBtnFitInImageA()
    {
      InitializeBtnFitInImage(this.btnFitInImageA, "InputImageA");
      this.btnFitInImageA.Click += btnFitInImageA_Click;
    }

    private void btnFitInImageA_Click(Object sender, EventArgs e)
    {
      this.AssertSafe();
      // Uses the image centre: for a 640 by 480 image it passes 320 and 240, and dividing by 2.0
      // keeps the half pixel, so a width of 641 gives 320.5.
      SetImageAAlignment(this.InputImageA.Width / 2.0, this.InputImageA.Height / 2.0);
    }

    private void InitializeBtnFitInImageB()
    {
      InitializeBtnFitInImage(this.btnFitInImageB, "InputImageB");
      this.btnFitInImageB.Click += btnFitInImageB_Click;
    }

    private void btnFitInImageB_Click(Object sender, EventArgs e)
    {
      this.AssertSafe();
      SetImageBAlignment(this.InputImageB.Width / 2.0, this.InputImageB.Height / 2.0);
    }

    private void InitializeLblSSNEqualsImageSSN()
    {
      // The note label is enabled or greyed together with the alignment groups, through its own
      // gate on the same path.
      ICogGate gate = this.CreateGate("RunParams.ImageAlignmentEnabled");
      CogChangedEventHandler handler = delegate(object c, CogChangedEventArgs e)
      {
        this.AssertSafe();
        ICogGateValueProxy proxy = gate.ValueProxy;
        lblSSNEqualsImageSSN.Enabled = (proxy != null && proxy.IsConnected ? (Boolean)proxy.Value : false);
      };
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    // ------ LocalizeStrings ------
    private void LocalizeStrings()
    {
      // Keys are shared where the meaning matches, so the A and B region mode groups and radios
      // read the same strings.
      this.tpgSettings.Text = LocalizeString("RkIPOneImage1001");
      this.tpgRegion.Text = LocalizeString("RkImageConvRegion");
      this.tpgAlignment.Text = LocalizeString("RkIPTwoImageBaseAlignment");
      this.tpgGraphics.Text = LocalizeString("Rk1002");
      this.grpRegionModeA.Text = LocalizeString("Rk1033");
      this.radRegionModeAAffineTransform.Text = LocalizeString("RkIPOneImage1007");
      this.radRegionModeABoundingBox.Text = LocalizeString("Rk1037");
      this.grpRegionModeB.Text = LocalizeString("Rk1033");
      this.radRegionModeBAffineTransform.Text = LocalizeString("RkIPOneImage1007");
      this.radRegionModeBBoundingBox.Text = LocalizeString("Rk1037");
      this.chkImageAlignmentEnabled.Text = LocalizeString("RkIPTwoImageBase1031");
      this.grpImageAAlignment.Text = LocalizeString("RkIPTwoImageBase1015");
      this.lblImageAAlignmentX.Text = LocalizeString("RkIPOneImage1073");
      this.lblImageAAlignmentY.Text = LocalizeString("RkIPOneImage1075");
      this.btnFitInImageA.Text = LocalizeString("RkIPTwoImageBase1017");
      this.grpImageBAlignment.Text = LocalizeString("RkIPTwoImageBase1023");
      this.lblImageBAlignmentX.Text = LocalizeString("RkIPOneImage1073");
      this.lblImageBAlignmentY.Text = LocalizeString("RkIPOneImage1075");
      this.btnFitInImageB.Text = LocalizeString("RkIPTwoImageBase1025");
      this.lblSSNEqualsImageSSN.Text = LocalizeString("RkIPTwoImageBase1033");
      this.grpDiagnostics.Text = LocalizeString("RkIPOneImage1017");
      this.chkShowRegionTransformedImages.Text = LocalizeString("RkIPTwoImageBase1037");
      this.chkShowRegionOnLastRunImages.Text = LocalizeString("RkIPTwoImageBase1039");
      this.chkShowAlignmentOnLastRunImages.Text = LocalizeString("RkIPTwoImageBase1041");
      this.chkShowOverlapMasks.Text = LocalizeString("RkIPTwoImageBase1040");
      this.radShowInputImage1.Text = LocalizeString("Rk1022");
      this.radShowInputImage.Text = LocalizeString("Rk1020");
      this.radShowInputImage2.Text = LocalizeString("Rk1024");
      this.lblShowInputImage.Text = LocalizeString("RkIPOneImage1306");
      this.lblGraphicsTabDisclaimer.Text = LocalizeString("Rk1070");
      this.lblControlState.Text = LocalizeString("RkIPOneImage1012");
      this.grpRegionB.Text = LocalizeString("RkIPTwoImageBase1060");
      this.grpRegionA.Text = LocalizeString("RkIPTwoImageBase1069");

      // Tooltips use the same key for each label and its numeric box, so both show the same hint.
      this.mToolTips.SetToolTip(this.grpRegionModeA, LocalizeString("RkIPOneImage1006"));
      this.mToolTips.SetToolTip(this.radRegionModeAAffineTransform, LocalizeString("RkIPOneImage1008"));
      this.mToolTips.SetToolTip(this.radRegionModeABoundingBox, LocalizeString("Rk1038"));
      this.mToolTips.SetToolTip(this.grpRegionModeB, LocalizeString("RkIPOneImage1006"));
      this.mToolTips.SetToolTip(this.radRegionModeBAffineTransform, LocalizeString("RkIPOneImage1008"));
      this.mToolTips.SetToolTip(this.radRegionModeBBoundingBox, LocalizeString("Rk1038"));
      this.mToolTips.SetToolTip(this.lblShowInputImage, LocalizeString("Rk1029"));
      this.mToolTips.SetToolTip(this.chkImageAlignmentEnabled, LocalizeString("RkIPTwoImageBase1032"));
      this.mToolTips.SetToolTip(this.lblImageAAlignmentX, LocalizeString("RkIPTwoImageBase1020"));
      this.mToolTips.SetToolTip(this.numImageAAlignmentX, LocalizeString("RkIPTwoImageBase1020"));
      this.mToolTips.SetToolTip(this.lblImageAAlignmentY, LocalizeString("RkIPTwoImageBase1022"));
      this.mToolTips.SetToolTip(this.numImageAAlignmentY, LocalizeString("RkIPTwoImageBase1022"));
      this.mToolTips.SetToolTip(this.btnFitInImageA, LocalizeString("RkIPTwoImageBase1018"));
      this.mToolTips.SetToolTip(this.lblImageBAlignmentX, LocalizeString("RkIPTwoImageBase1028"));
      this.mToolTips.SetToolTip(this.numImageBAlignmentX, LocalizeString("RkIPTwoImageBase1028"));
      this.mToolTips.SetToolTip(this.lblImageBAlignmentY, LocalizeString("RkIPTwoImageBase1030"));
      this.mToolTips.SetToolTip(this.numImageBAlignmentY, LocalizeString("RkIPTwoImageBase1030"));
      this.mToolTips.SetToolTip(this.btnFitInImageB, LocalizeString("RkIPTwoImageBase1026"));
      this.mToolTips.SetToolTip(this.chkShowRegionTransformedImages, LocalizeString("RkIPTwoImageBase1038"));
      this.mToolTips.SetToolTip(this.chkShowRegionOnLastRunImages, LocalizeString("RkIPTwoImageBase1100"));
      this.mToolTips.SetToolTip(this.chkShowAlignmentOnLastRunImages, LocalizeString("RkIPTwoImageBase1101"));
      this.mToolTips.SetToolTip(this.chkShowOverlapMasks, LocalizeString("RkIPTwoImageBase1042"));
      this.mToolTips.SetToolTip(this.radShowInputImage, LocalizeString("Rk1023"));
      this.mToolTips.SetToolTip(this.radShowInputImage1, LocalizeString("Rk1021"));
      this.mToolTips.SetToolTip(this.radShowInputImage2, LocalizeString("Rk1025"));
    }

    /// <summary>
    /// Multicast list of the fit-button handlers, invoked from SubjectInUseChanged.
    /// </summary>
    private CogChangedEventHandler mSubjectInUseChangedDelegate;
    /// <summary>
    /// Every gate opened by CreateGate, kept for rebinding to a new subject and for disposal.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblGraphicsTabDisclaimer;
    private System.Windows.Forms.Label lblShowInputImage;
    private System.Windows.Forms.RadioButton radShowInputImage2;
    private System.Windows.Forms.RadioButton radShowInputImage1;
    private System.Windows.Forms.RadioButton radShowInputImage;
    private System.Windows.Forms.CheckBox chkShowOverlapMasks;
    private System.Windows.Forms.CheckBox chkShowAlignmentOnLastRunImages;
    private System.Windows.Forms.CheckBox chkShowRegionOnLastRunImages;
    private System.Windows.Forms.CheckBox chkShowRegionTransformedImages;
    private System.Windows.Forms.GroupBox grpDiagnostics;
    private System.Windows.Forms.CheckBox chkImageAlignmentEnabled;
    private System.Windows.Forms.GroupBox grpImageAlignment;
    private System.Windows.Forms.GroupBox grpRegionA;
    private System.Windows.Forms.GroupBox grpRegionB;
    private System.Windows.Forms.TabPage tpgRegion;
    private System.Windows.Forms.TabPage tpgAlignment;
    private System.Windows.Forms.TabPage tpgGraphics;
    private System.Windows.Forms.GroupBox grpRegionModeA;
    private System.Windows.Forms.RadioButton radRegionModeABoundingBox;
    private System.Windows.Forms.RadioButton radRegionModeAAffineTransform;
    private CogToolRegionEditV2 ctrlToolRegionA;
    private CogToolRegionEditV2 ctrlToolRegionB;
    private System.Windows.Forms.GroupBox grpRegionModeB;
    private System.Windows.Forms.RadioButton radRegionModeBBoundingBox;
    private System.Windows.Forms.RadioButton radRegionModeBAffineTransform;
    private System.Windows.Forms.GroupBox grpImageAAlignment;
    private System.Windows.Forms.Label lblImageAAlignmentX;
    private System.Windows.Forms.Button btnFitInImageA;
    private CogNumericUpDown numImageAAlignmentY;
    private System.Windows.Forms.Label lblImageAAlignmentY;
    private CogNumericUpDown numImageAAlignmentX;
    private System.Windows.Forms.GroupBox grpImageBAlignment;
    private System.Windows.Forms.Button btnFitInImageB;
    private CogNumericUpDown numImageBAlignmentY;
    private System.Windows.Forms.Label lblImageBAlignmentY;
    private CogNumericUpDown numImageBAlignmentX;
    private System.Windows.Forms.Label lblImageBAlignmentX;
    private System.Windows.Forms.Label lblSSNEqualsImageSSN;

    #endregion Implementation

    #region Designer

    /// <summary>
    /// Builds the three tab pages. The region mode radios write 1 for bounding box and 2 for affine
    /// into RunParams.RegionModeA or RegionModeB. The three show-input-image radios each leave a
    /// different pattern of bits 1 and 4 in LastRunRecordDiagEnable: None clears both, Without Copy
    /// sets 1 and clears 4, and With Copy sets 4 and clears 1. The diagnostic check boxes each
    /// toggle one bit of the same value: 32, 256, 512 or 1024. Most bound inputs are marked so that
    /// their values are not written while the tool is running.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPTwoImageEditBaseV2));
      this.tpgRegion = new System.Windows.Forms.TabPage();
      this.grpRegionA = new System.Windows.Forms.GroupBox();
      this.ctrlToolRegionA = new Cognex.VisionPro.CogToolRegionEditV2();
      this.grpRegionModeA = new System.Windows.Forms.GroupBox();
      this.radRegionModeABoundingBox = new System.Windows.Forms.RadioButton();
      this.radRegionModeAAffineTransform = new System.Windows.Forms.RadioButton();
      this.grpRegionB = new System.Windows.Forms.GroupBox();
      this.ctrlToolRegionB = new Cognex.VisionPro.CogToolRegionEditV2();
      this.grpRegionModeB = new System.Windows.Forms.GroupBox();
      this.radRegionModeBBoundingBox = new System.Windows.Forms.RadioButton();
      this.radRegionModeBAffineTransform = new System.Windows.Forms.RadioButton();
      this.tpgAlignment = new System.Windows.Forms.TabPage();
      this.grpImageAlignment = new System.Windows.Forms.GroupBox();
      this.lblSSNEqualsImageSSN = new System.Windows.Forms.Label();
      this.grpImageBAlignment = new System.Windows.Forms.GroupBox();
      this.btnFitInImageB = new System.Windows.Forms.Button();
      this.numImageBAlignmentY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblImageBAlignmentY = new System.Windows.Forms.Label();
      this.numImageBAlignmentX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblImageBAlignmentX = new System.Windows.Forms.Label();
      this.grpImageAAlignment = new System.Windows.Forms.GroupBox();
      this.btnFitInImageA = new System.Windows.Forms.Button();
      this.numImageAAlignmentY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblImageAAlignmentY = new System.Windows.Forms.Label();
      this.numImageAAlignmentX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblImageAAlignmentX = new System.Windows.Forms.Label();
      this.chkImageAlignmentEnabled = new System.Windows.Forms.CheckBox();
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.lblGraphicsTabDisclaimer = new System.Windows.Forms.Label();
      this.grpDiagnostics = new System.Windows.Forms.GroupBox();
      this.lblShowInputImage = new System.Windows.Forms.Label();
      this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
      this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
      this.radShowInputImage = new System.Windows.Forms.RadioButton();
      this.chkShowOverlapMasks = new System.Windows.Forms.CheckBox();
      this.chkShowAlignmentOnLastRunImages = new System.Windows.Forms.CheckBox();
      this.chkShowRegionOnLastRunImages = new System.Windows.Forms.CheckBox();
      this.chkShowRegionTransformedImages = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgRegion.SuspendLayout();
      this.grpRegionA.SuspendLayout();
      this.grpRegionModeA.SuspendLayout();
      this.grpRegionB.SuspendLayout();
      this.grpRegionModeB.SuspendLayout();
      this.tpgAlignment.SuspendLayout();
      this.grpImageAlignment.SuspendLayout();
      this.grpImageBAlignment.SuspendLayout();
      this.grpImageAAlignment.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpDiagnostics.SuspendLayout();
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
      this.tabControl.Controls.Add(this.tpgRegion);
      this.tabControl.Controls.Add(this.tpgAlignment);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Size = new System.Drawing.Size(489, 383);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgAlignment, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Size = new System.Drawing.Size(481, 357);
      this.tpgSettings.Text = "~Settings";
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 356);
      // 
      // tpgRegion
      // 
      this.tpgRegion.Controls.Add(this.grpRegionA);
      this.tpgRegion.Controls.Add(this.grpRegionB);
      this.tpgRegion.Location = new System.Drawing.Point(4, 22);
      this.tpgRegion.Name = "tpgRegion";
      this.tpgRegion.Size = new System.Drawing.Size(481, 283);
      this.tpgRegion.TabIndex = 1;
      this.tpgRegion.Text = "~Region";
      // 
      // grpRegionA
      // 
      this.grpRegionA.Controls.Add(this.ctrlToolRegionA);
      this.grpRegionA.Controls.Add(this.grpRegionModeA);
      this.grpRegionA.Location = new System.Drawing.Point(4, 3);
      this.grpRegionA.Name = "grpRegionA";
      this.grpRegionA.Size = new System.Drawing.Size(236, 330);
      this.grpRegionA.TabIndex = 0;
      this.grpRegionA.TabStop = false;
      this.grpRegionA.Text = "~Region A";
      // 
      // ctrlToolRegionA
      // 
      this.ctrlToolRegionA.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
      this.ctrlToolRegionA.Location = new System.Drawing.Point(8, 63);
      this.ctrlToolRegionA.Name = "ctrlToolRegionA";
      this.ctrlToolRegionA.Path = "RegionA";
      this.ctrlToolRegionA.Size = new System.Drawing.Size(223, 263);
      this.ctrlToolRegionA.TabIndex = 3;
      // 
      // grpRegionModeA
      // 
      this.grpRegionModeA.Controls.Add(this.radRegionModeABoundingBox);
      this.grpRegionModeA.Controls.Add(this.radRegionModeAAffineTransform);
      this.grpRegionModeA.Location = new System.Drawing.Point(6, 13);
      this.grpRegionModeA.Name = "grpRegionModeA";
      this.grpRegionModeA.Size = new System.Drawing.Size(224, 50);
      this.grpRegionModeA.TabIndex = 2;
      this.grpRegionModeA.TabStop = false;
      this.grpRegionModeA.Text = "~Region Mode";
      // 
      // radRegionModeABoundingBox
      // 
      this.mElectricProvider.SetElectric(this.radRegionModeABoundingBox, true);
      this.mElectricProvider.SetElectricIconHidden(this.radRegionModeABoundingBox, true);
      this.radRegionModeABoundingBox.Location = new System.Drawing.Point(16, 31);
      this.radRegionModeABoundingBox.Name = "radRegionModeABoundingBox";
      this.mPropertyProvider.SetPath(this.radRegionModeABoundingBox, "RunParams.RegionModeA");
      this.radRegionModeABoundingBox.Size = new System.Drawing.Size(195, 17);
      this.radRegionModeABoundingBox.TabIndex = 0;
      this.radRegionModeABoundingBox.Text = "~Bounding Box";
      this.radRegionModeABoundingBox.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radRegionModeABoundingBox, 1);
      // 
      // radRegionModeAAffineTransform
      // 
      this.mElectricProvider.SetElectric(this.radRegionModeAAffineTransform, true);
      this.radRegionModeAAffineTransform.Location = new System.Drawing.Point(16, 15);
      this.radRegionModeAAffineTransform.Name = "radRegionModeAAffineTransform";
      this.mPropertyProvider.SetPath(this.radRegionModeAAffineTransform, "RunParams.RegionModeA");
      this.radRegionModeAAffineTransform.Size = new System.Drawing.Size(195, 17);
      this.radRegionModeAAffineTransform.TabIndex = 0;
      this.radRegionModeAAffineTransform.Text = "~Affine Transform";
      this.radRegionModeAAffineTransform.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radRegionModeAAffineTransform, 2);
      // 
      // grpRegionB
      // 
      this.grpRegionB.Controls.Add(this.ctrlToolRegionB);
      this.grpRegionB.Controls.Add(this.grpRegionModeB);
      this.grpRegionB.Location = new System.Drawing.Point(243, 3);
      this.grpRegionB.Name = "grpRegionB";
      this.grpRegionB.Size = new System.Drawing.Size(236, 330);
      this.grpRegionB.TabIndex = 1;
      this.grpRegionB.TabStop = false;
      this.grpRegionB.Text = "~Region B";
      // 
      // ctrlToolRegionB
      // 
      this.ctrlToolRegionB.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
      this.ctrlToolRegionB.Location = new System.Drawing.Point(8, 63);
      this.ctrlToolRegionB.Name = "ctrlToolRegionB";
      this.ctrlToolRegionB.Path = "RegionB";
      this.ctrlToolRegionB.Size = new System.Drawing.Size(223, 263);
      this.ctrlToolRegionB.TabIndex = 5;
      // 
      // grpRegionModeB
      // 
      this.grpRegionModeB.Controls.Add(this.radRegionModeBBoundingBox);
      this.grpRegionModeB.Controls.Add(this.radRegionModeBAffineTransform);
      this.grpRegionModeB.Location = new System.Drawing.Point(6, 13);
      this.grpRegionModeB.Name = "grpRegionModeB";
      this.grpRegionModeB.Size = new System.Drawing.Size(224, 50);
      this.grpRegionModeB.TabIndex = 4;
      this.grpRegionModeB.TabStop = false;
      this.grpRegionModeB.Text = "~Region Mode";
      // 
      // radRegionModeBBoundingBox
      // 
      this.mElectricProvider.SetElectric(this.radRegionModeBBoundingBox, true);
      this.mElectricProvider.SetElectricIconHidden(this.radRegionModeBBoundingBox, true);
      this.radRegionModeBBoundingBox.Location = new System.Drawing.Point(16, 31);
      this.radRegionModeBBoundingBox.Name = "radRegionModeBBoundingBox";
      this.mPropertyProvider.SetPath(this.radRegionModeBBoundingBox, "RunParams.RegionModeB");
      this.radRegionModeBBoundingBox.Size = new System.Drawing.Size(195, 17);
      this.radRegionModeBBoundingBox.TabIndex = 0;
      this.radRegionModeBBoundingBox.Text = "~Bounding Box";
      this.radRegionModeBBoundingBox.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radRegionModeBBoundingBox, 1);
      // 
      // radRegionModeBAffineTransform
      // 
      this.mElectricProvider.SetElectric(this.radRegionModeBAffineTransform, true);
      this.radRegionModeBAffineTransform.Location = new System.Drawing.Point(16, 15);
      this.radRegionModeBAffineTransform.Name = "radRegionModeBAffineTransform";
      this.mPropertyProvider.SetPath(this.radRegionModeBAffineTransform, "RunParams.RegionModeB");
      this.radRegionModeBAffineTransform.Size = new System.Drawing.Size(195, 17);
      this.radRegionModeBAffineTransform.TabIndex = 0;
      this.radRegionModeBAffineTransform.Text = "~Affine Transform";
      this.radRegionModeBAffineTransform.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radRegionModeBAffineTransform, 2);
      // 
      // tpgAlignment
      // 
      this.tpgAlignment.Controls.Add(this.grpImageAlignment);
      this.tpgAlignment.Location = new System.Drawing.Point(4, 22);
      this.tpgAlignment.Name = "tpgAlignment";
      this.tpgAlignment.Size = new System.Drawing.Size(481, 283);
      this.tpgAlignment.TabIndex = 1;
      this.tpgAlignment.Text = "~Alignment";
      // 
      // grpImageAlignment
      // 
      this.grpImageAlignment.Controls.Add(this.lblSSNEqualsImageSSN);
      this.grpImageAlignment.Controls.Add(this.grpImageBAlignment);
      this.grpImageAlignment.Controls.Add(this.grpImageAAlignment);
      this.grpImageAlignment.Controls.Add(this.chkImageAlignmentEnabled);
      this.grpImageAlignment.Location = new System.Drawing.Point(8, 10);
      this.grpImageAlignment.Name = "grpImageAlignment";
      this.grpImageAlignment.Size = new System.Drawing.Size(464, 184);
      this.grpImageAlignment.TabIndex = 0;
      this.grpImageAlignment.TabStop = false;
      // 
      // lblSSNEqualsImageSSN
      // 
      this.lblSSNEqualsImageSSN.AutoSize = true;
      this.lblSSNEqualsImageSSN.Location = new System.Drawing.Point(3, 150);
      this.lblSSNEqualsImageSSN.Name = "lblSSNEqualsImageSSN";
      this.lblSSNEqualsImageSSN.Size = new System.Drawing.Size(304, 13);
      this.lblSSNEqualsImageSSN.TabIndex = 3;
      this.lblSSNEqualsImageSSN.Text = "~Note: Selected Space Name is always = Input Image\'s Space";
      // 
      // grpImageBAlignment
      // 
      this.grpImageBAlignment.Controls.Add(this.btnFitInImageB);
      this.grpImageBAlignment.Controls.Add(this.numImageBAlignmentY);
      this.grpImageBAlignment.Controls.Add(this.lblImageBAlignmentY);
      this.grpImageBAlignment.Controls.Add(this.numImageBAlignmentX);
      this.grpImageBAlignment.Controls.Add(this.lblImageBAlignmentX);
      this.grpImageBAlignment.Location = new System.Drawing.Point(234, 23);
      this.grpImageBAlignment.Name = "grpImageBAlignment";
      this.grpImageBAlignment.Size = new System.Drawing.Size(217, 103);
      this.grpImageBAlignment.TabIndex = 2;
      this.grpImageBAlignment.TabStop = false;
      this.grpImageBAlignment.Text = "~Image B Alignment";
      // 
      // btnFitInImageB
      // 
      this.btnFitInImageB.Location = new System.Drawing.Point(28, 73);
      this.btnFitInImageB.Name = "btnFitInImageB";
      this.btnFitInImageB.Size = new System.Drawing.Size(154, 24);
      this.btnFitInImageB.TabIndex = 4;
      this.btnFitInImageB.Text = "~Fit In Image B";
      this.btnFitInImageB.UseVisualStyleBackColor = true;
      // 
      // numImageBAlignmentY
      // 
      this.numImageBAlignmentY.Location = new System.Drawing.Point(70, 45);
      this.numImageBAlignmentY.Name = "numImageBAlignmentY";
      this.mPropertyProvider.SetPath(this.numImageBAlignmentY, "RunParams.ImageBAlignmentY");
      this.numImageBAlignmentY.Size = new System.Drawing.Size(94, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numImageBAlignmentY, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.numImageBAlignmentY.TabIndex = 3;
      // 
      // lblImageBAlignmentY
      // 
      this.lblImageBAlignmentY.AutoSize = true;
      this.lblImageBAlignmentY.Location = new System.Drawing.Point(25, 49);
      this.lblImageBAlignmentY.Name = "lblImageBAlignmentY";
      this.lblImageBAlignmentY.Size = new System.Drawing.Size(24, 13);
      this.lblImageBAlignmentY.TabIndex = 2;
      this.lblImageBAlignmentY.Text = "~Y:";
      // 
      // numImageBAlignmentX
      // 
      this.numImageBAlignmentX.Location = new System.Drawing.Point(70, 19);
      this.numImageBAlignmentX.Name = "numImageBAlignmentX";
      this.mPropertyProvider.SetPath(this.numImageBAlignmentX, "RunParams.ImageBAlignmentX");
      this.numImageBAlignmentX.Size = new System.Drawing.Size(94, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numImageBAlignmentX, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.numImageBAlignmentX.TabIndex = 1;
      // 
      // lblImageBAlignmentX
      // 
      this.lblImageBAlignmentX.AutoSize = true;
      this.lblImageBAlignmentX.Location = new System.Drawing.Point(25, 23);
      this.lblImageBAlignmentX.Name = "lblImageBAlignmentX";
      this.lblImageBAlignmentX.Size = new System.Drawing.Size(24, 13);
      this.lblImageBAlignmentX.TabIndex = 0;
      this.lblImageBAlignmentX.Text = "~X:";
      // 
      // grpImageAAlignment
      // 
      this.grpImageAAlignment.Controls.Add(this.btnFitInImageA);
      this.grpImageAAlignment.Controls.Add(this.numImageAAlignmentY);
      this.grpImageAAlignment.Controls.Add(this.lblImageAAlignmentY);
      this.grpImageAAlignment.Controls.Add(this.numImageAAlignmentX);
      this.grpImageAAlignment.Controls.Add(this.lblImageAAlignmentX);
      this.grpImageAAlignment.Location = new System.Drawing.Point(11, 23);
      this.grpImageAAlignment.Name = "grpImageAAlignment";
      this.grpImageAAlignment.Size = new System.Drawing.Size(217, 103);
      this.grpImageAAlignment.TabIndex = 1;
      this.grpImageAAlignment.TabStop = false;
      this.grpImageAAlignment.Text = "~Image A Alignment";
      // 
      // btnFitInImageA
      // 
      this.btnFitInImageA.Location = new System.Drawing.Point(28, 73);
      this.btnFitInImageA.Name = "btnFitInImageA";
      this.btnFitInImageA.Size = new System.Drawing.Size(154, 24);
      this.btnFitInImageA.TabIndex = 4;
      this.btnFitInImageA.Text = "~Fit In Image A";
      this.btnFitInImageA.UseVisualStyleBackColor = true;
      // 
      // numImageAAlignmentY
      // 
      this.numImageAAlignmentY.Location = new System.Drawing.Point(70, 45);
      this.numImageAAlignmentY.Name = "numImageAAlignmentY";
      this.mPropertyProvider.SetPath(this.numImageAAlignmentY, "RunParams.ImageAAlignmentY");
      this.numImageAAlignmentY.Size = new System.Drawing.Size(94, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numImageAAlignmentY, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.numImageAAlignmentY.TabIndex = 3;
      // 
      // lblImageAAlignmentY
      // 
      this.lblImageAAlignmentY.AutoSize = true;
      this.lblImageAAlignmentY.Location = new System.Drawing.Point(25, 49);
      this.lblImageAAlignmentY.Name = "lblImageAAlignmentY";
      this.lblImageAAlignmentY.Size = new System.Drawing.Size(24, 13);
      this.lblImageAAlignmentY.TabIndex = 2;
      this.lblImageAAlignmentY.Text = "~Y:";
      // 
      // numImageAAlignmentX
      // 
      this.numImageAAlignmentX.Location = new System.Drawing.Point(70, 19);
      this.numImageAAlignmentX.Name = "numImageAAlignmentX";
      this.mPropertyProvider.SetPath(this.numImageAAlignmentX, "RunParams.ImageAAlignmentX");
      this.numImageAAlignmentX.Size = new System.Drawing.Size(94, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numImageAAlignmentX, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.numImageAAlignmentX.TabIndex = 1;
      // 
      // lblImageAAlignmentX
      // 
      this.lblImageAAlignmentX.AutoSize = true;
      this.lblImageAAlignmentX.Location = new System.Drawing.Point(25, 23);
      this.lblImageAAlignmentX.Name = "lblImageAAlignmentX";
      this.lblImageAAlignmentX.Size = new System.Drawing.Size(24, 13);
      this.lblImageAAlignmentX.TabIndex = 0;
      this.lblImageAAlignmentX.Text = "~X:";
      // 
      // chkImageAlignmentEnabled
      // 
      this.chkImageAlignmentEnabled.AutoSize = true;
      this.chkImageAlignmentEnabled.Location = new System.Drawing.Point(8, 0);
      this.chkImageAlignmentEnabled.Name = "chkImageAlignmentEnabled";
      this.mPropertyProvider.SetPath(this.chkImageAlignmentEnabled, "RunParams.ImageAlignmentEnabled");
      this.chkImageAlignmentEnabled.Size = new System.Drawing.Size(133, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkImageAlignmentEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.chkImageAlignmentEnabled.TabIndex = 0;
      this.chkImageAlignmentEnabled.Text = "~Use Image Alignment";
      this.chkImageAlignmentEnabled.UseVisualStyleBackColor = true;
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.lblGraphicsTabDisclaimer);
      this.tpgGraphics.Controls.Add(this.grpDiagnostics);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 283);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "~Graphics";
      // 
      // lblGraphicsTabDisclaimer
      // 
      this.lblGraphicsTabDisclaimer.AutoSize = true;
      this.lblGraphicsTabDisclaimer.Location = new System.Drawing.Point(16, 14);
      this.lblGraphicsTabDisclaimer.Name = "lblGraphicsTabDisclaimer";
      this.lblGraphicsTabDisclaimer.Size = new System.Drawing.Size(277, 13);
      this.lblGraphicsTabDisclaimer.TabIndex = 0;
      this.lblGraphicsTabDisclaimer.Text = "~Some graphics may not appear depending on tool state.";
      // 
      // grpDiagnostics
      // 
      this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
      this.grpDiagnostics.Controls.Add(this.radShowInputImage2);
      this.grpDiagnostics.Controls.Add(this.radShowInputImage1);
      this.grpDiagnostics.Controls.Add(this.radShowInputImage);
      this.grpDiagnostics.Controls.Add(this.chkShowOverlapMasks);
      this.grpDiagnostics.Controls.Add(this.chkShowAlignmentOnLastRunImages);
      this.grpDiagnostics.Controls.Add(this.chkShowRegionOnLastRunImages);
      this.grpDiagnostics.Controls.Add(this.chkShowRegionTransformedImages);
      this.grpDiagnostics.Location = new System.Drawing.Point(8, 42);
      this.grpDiagnostics.Name = "grpDiagnostics";
      this.grpDiagnostics.Size = new System.Drawing.Size(467, 169);
      this.grpDiagnostics.TabIndex = 1;
      this.grpDiagnostics.TabStop = false;
      this.grpDiagnostics.Text = "~Diagnostics (must re-run the tool to see the effect)";
      // 
      // lblShowInputImage
      // 
      this.lblShowInputImage.AutoSize = true;
      this.lblShowInputImage.Location = new System.Drawing.Point(8, 24);
      this.lblShowInputImage.Name = "lblShowInputImage";
      this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
      this.lblShowInputImage.TabIndex = 0;
      this.lblShowInputImage.Text = "~Show Input Image:";
      // 
      // radShowInputImage2
      // 
      this.radShowInputImage2.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, ((uint)(4U | 1U)));
      this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
      this.radShowInputImage2.Location = new System.Drawing.Point(388, 24);
      this.radShowInputImage2.Name = "radShowInputImage2";
      this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
      this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.radShowInputImage2.TabIndex = 0;
      this.radShowInputImage2.Text = "~None";
      this.radShowInputImage2.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage1
      // 
      this.radShowInputImage1.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, ((uint)(4U)));
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, ((uint)(1U)));
      this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
      this.radShowInputImage1.Location = new System.Drawing.Point(152, 24);
      this.radShowInputImage1.Name = "radShowInputImage1";
      this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
      this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.radShowInputImage1.TabIndex = 0;
      this.radShowInputImage1.Text = "~Without Copy";
      this.radShowInputImage1.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage
      // 
      this.radShowInputImage.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, ((uint)(1U)));
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, ((uint)(4U)));
      this.mElectricProvider.SetElectric(this.radShowInputImage, true);
      this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
      this.radShowInputImage.Location = new System.Drawing.Point(281, 24);
      this.radShowInputImage.Name = "radShowInputImage";
      this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
      this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.radShowInputImage.TabIndex = 0;
      this.radShowInputImage.Text = "~With Copy";
      this.radShowInputImage.UseVisualStyleBackColor = true;
      // 
      // chkShowOverlapMasks
      // 
      this.chkShowOverlapMasks.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowOverlapMasks, true);
      this.chkShowOverlapMasks.Location = new System.Drawing.Point(16, 128);
      this.mPropertyProvider.SetMask(this.chkShowOverlapMasks, 1024);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowOverlapMasks, true);
      this.chkShowOverlapMasks.Name = "chkShowOverlapMasks";
      this.mPropertyProvider.SetPath(this.chkShowOverlapMasks, "LastRunRecordDiagEnable");
      this.chkShowOverlapMasks.Size = new System.Drawing.Size(137, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowOverlapMasks, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.chkShowOverlapMasks.TabIndex = 0;
      this.chkShowOverlapMasks.Text = "~Show Overlap Masks ";
      this.chkShowOverlapMasks.UseVisualStyleBackColor = true;
      // 
      // chkShowAlignmentOnLastRunImages
      // 
      this.chkShowAlignmentOnLastRunImages.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowAlignmentOnLastRunImages, true);
      this.chkShowAlignmentOnLastRunImages.Location = new System.Drawing.Point(16, 104);
      this.mPropertyProvider.SetMask(this.chkShowAlignmentOnLastRunImages, 512);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowAlignmentOnLastRunImages, true);
      this.chkShowAlignmentOnLastRunImages.Name = "chkShowAlignmentOnLastRunImages";
      this.mPropertyProvider.SetPath(this.chkShowAlignmentOnLastRunImages, "LastRunRecordDiagEnable");
      this.chkShowAlignmentOnLastRunImages.Size = new System.Drawing.Size(141, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAlignmentOnLastRunImages, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.chkShowAlignmentOnLastRunImages.TabIndex = 0;
      this.chkShowAlignmentOnLastRunImages.Text = "~Show Alignment Points";
      this.chkShowAlignmentOnLastRunImages.UseVisualStyleBackColor = true;
      // 
      // chkShowRegionOnLastRunImages
      // 
      this.chkShowRegionOnLastRunImages.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowRegionOnLastRunImages, true);
      this.chkShowRegionOnLastRunImages.Location = new System.Drawing.Point(16, 80);
      this.mPropertyProvider.SetMask(this.chkShowRegionOnLastRunImages, 256);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowRegionOnLastRunImages, true);
      this.chkShowRegionOnLastRunImages.Name = "chkShowRegionOnLastRunImages";
      this.mPropertyProvider.SetPath(this.chkShowRegionOnLastRunImages, "LastRunRecordDiagEnable");
      this.chkShowRegionOnLastRunImages.Size = new System.Drawing.Size(102, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegionOnLastRunImages, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.chkShowRegionOnLastRunImages.TabIndex = 0;
      this.chkShowRegionOnLastRunImages.Text = "~Show Regions";
      this.chkShowRegionOnLastRunImages.UseVisualStyleBackColor = true;
      // 
      // chkShowRegionTransformedImages
      // 
      this.chkShowRegionTransformedImages.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkShowRegionTransformedImages, true);
      this.chkShowRegionTransformedImages.Location = new System.Drawing.Point(16, 56);
      this.mPropertyProvider.SetMask(this.chkShowRegionTransformedImages, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowRegionTransformedImages, true);
      this.chkShowRegionTransformedImages.Name = "chkShowRegionTransformedImages";
      this.mPropertyProvider.SetPath(this.chkShowRegionTransformedImages, "LastRunRecordDiagEnable");
      this.chkShowRegionTransformedImages.Size = new System.Drawing.Size(196, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegionTransformedImages, Cognex.VisionPro.CogSubjectInUseModeConstants.DontWriteLVsWhenRunning);
      this.chkShowRegionTransformedImages.TabIndex = 0;
      this.chkShowRegionTransformedImages.Text = "~Show Region Transformed Images";
      this.chkShowRegionTransformedImages.UseVisualStyleBackColor = true;
      // 
      // CogIPTwoImageEditBaseV2
      // 
      this.Name = "CogIPTwoImageEditV2Base";
      this.Size = new System.Drawing.Size(748, 428);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgRegion.ResumeLayout(false);
      this.grpRegionA.ResumeLayout(false);
      this.grpRegionModeA.ResumeLayout(false);
      this.grpRegionB.ResumeLayout(false);
      this.grpRegionModeB.ResumeLayout(false);
      this.tpgAlignment.ResumeLayout(false);
      this.grpImageAlignment.ResumeLayout(false);
      this.grpImageAlignment.PerformLayout();
      this.grpImageBAlignment.ResumeLayout(false);
      this.grpImageBAlignment.PerformLayout();
      this.grpImageAAlignment.ResumeLayout(false);
      this.grpImageAAlignment.PerformLayout();
      this.tpgGraphics.ResumeLayout(false);
      this.tpgGraphics.PerformLayout();
      this.grpDiagnostics.ResumeLayout(false);
      this.grpDiagnostics.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion Designer
  }
}
