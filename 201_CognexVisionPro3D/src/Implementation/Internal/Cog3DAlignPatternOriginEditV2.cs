/*
 * Shows a 3D align pattern's train vision data and box-shaped train region in an embedded 3D
 * display, draws the pattern's origin as three coloured axis segments, and lets the user edit that
 * origin's translation and Euler rotation. Subject change notifications flow into SetupControls,
 * SetupVisionDataGraphic and SetupGeometryGraphic, which rewrite the spinners and rebuild the
 * graphics. User edits flow from the spinners through ModifyTranslationSafely or
 * ModifyRotationSafely, which either queue the change while the subject is in use or assign a
 * rebuilt Subject.Origin at once. The same graphic objects are shared by the main display and an
 * optional floating display. Region and origin graphics can only be shown once a vision data
 * graphic exists, because they are added as its children.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Controls.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.VisionPro3D.Implementation.Internal
{
  #region Cog3DAlignPatternOriginEditV2 definition

  /// <summary>
  /// The class is not partial, so members used here but not declared here (GetSubject, SetSubject,
  /// SubjectInUse, mElectricProvider, mPropertyProvider, mToolTips) come from CogEditControlBaseV2
  /// or its bases.
  /// </summary>
  [ToolboxItem(true)]
  public class Cog3DAlignPatternOriginEditV2 : CogEditControlBaseV2
  {
    #region Public member functions

    /// <summary>
    /// Used as the title of every error message box and as the floating display's window text. That
    /// text is copied only when the form is created, so later changes do not reach an open floating
    /// window.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Caption
    {
      get
      {
        return mCaption;
      }
      set
      {
        if (mCaption == value) { return; }
        mCaption = value;
      }
    }


    /// <summary>
    /// The getter uses an explicit cast, so it throws if the base holds a subject of some other
    /// type, and it returns null when there is no subject.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DAlignPattern Subject
    {
      get
      {
        return (Cog3DAlignPattern)GetSubject();
      }
      set
      {
        SetSubject(value);
      }
    }


    /// <summary>
    /// Returns null while the subject is in use as well as when there is none.
    /// SetupVisionDataGraphic relies on this, so the displays stay empty during that time.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPellaRioData TrainVisionData
    {
      get
      {
        IPellaRioData rTrainVisionData = null;
        if (!SubjectInUse)
        {
          if (Subject != null)
          {
            rTrainVisionData = Subject.TrainVisionData;
          }
        }
        return rTrainVisionData;
      }
    }


    /// <summary>
    /// Only a Cog3DBox region is returned. Any other region type, like an in-use or missing
    /// subject, yields null, and then no region graphic is drawn and the Center and Align buttons
    /// do nothing.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DBox TrainRegion
    {
      get
      {
        Cog3DBox rTrainRegion = null;
        if (!SubjectInUse)
        {
          if (Subject != null)
          {
            rTrainRegion = Subject.TrainRegion as Cog3DBox;
          }
        }
        return rTrainRegion;
      }
    }


    /// <summary>
    /// Null while the subject is in use or missing. The editing paths read Subject.Origin directly
    /// instead of going through this property.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DTransformRigid Origin
    {
      get
      {
        Cog3DTransformRigid rOrigin = null;
        if (!SubjectInUse)
        {
          if (Subject != null)
          {
            rOrigin = Subject.Origin;
          }
        }
        return rOrigin;
      }
    }


    /// <summary>
    /// Normal constructor
    /// </summary>
    public Cog3DAlignPatternOriginEditV2()
      : this(false, false)
    {
    }


    /// <summary>
    /// Internal constructor
    /// </summary>
    public Cog3DAlignPatternOriginEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      // The base receives false for subject-in-use, and the requested value is applied only at the
      // end. The converter and the writing flag must exist before InitializeControls assigns the
      // converter and SetupControls uses the flag. InitializeDisplayEnvironment runs before
      // InitializeControls builds the display that is actually used.
      InitializeComponent();

      mRadToDegConverter = new RadToDegConverter();
      mWritingToControlFlag = new CogInUseFlag();

      InitializeDisplayEnvironment();
      LocalizeStrings();
      InitializeControls();
      SetupControls();
      SetupEnablements();
      SetupVisionDataGraphic();
      SetupGeometryGraphic();
      // Applied last, once every control, handler and graphic field is in place.
      SubjectInUse = subjectInUse;
    }
    #endregion // Public member

    #region Private member functions.

    /// <summary>
    /// Refreshes everything for a new subject. SetupVisionDataGraphic clears both displays and
    /// re-parents whatever region and origin graphics are still held. SetupGeometryGraphic then
    /// removes those and builds fresh ones for the new subject, so it must run after the vision
    /// data graphic exists.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      SetupControls();
      SetupEnablements();
      SetupVisionDataGraphic();
      SetupGeometryGraphic();
    }


    /// <summary>
    /// Only enablement depends on the in-use state here, so values and graphics are left as they
    /// are.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      SetupEnablements();
    }


    /// <summary>
    /// Each flag bit selects the refresh it needs, so unrelated changes do not rebuild the
    /// displays.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // Bit 1 is read as a region change, bit 2 as an origin change and bit 256 as a vision data
      // change. For example, StateFlags 258 (256 plus 2) runs SetupControls and
      // SetupGeometryGraphic but not SetupVisionDataGraphic.
      bool rRegionChanged = ((e.StateFlags & 1L) != 0);
      bool rOriginChanged = ((e.StateFlags & 2L) != 0);
      bool rVisionDataChanged = ((e.StateFlags & 256L) != 0);

      // The spinners are rewritten from Subject.Origin only when the vision data bit is set. A
      // change with only the origin bit set rebuilds the axis graphics but leaves the spinners as
      // they are.
      if (rVisionDataChanged) { SetupControls(); }
      // SetupVisionDataGraphic clears both displays, recreates the vision data graphic and re-adds
      // the region and origin graphics currently held in the fields.
      if (rRegionChanged) { SetupVisionDataGraphic(); }
      if (rOriginChanged || rVisionDataChanged) { SetupGeometryGraphic(); }
    }
    #endregion

    #region Component Designer generated code and Member Fields
    // Those are data members and utilities that help the sub control.

    private const double mRadToDegFactor = (180.0 / Math.PI);
    /// <summary>
    /// ConvertFrom uses this as its multiplier, and it is also the radian-mode spinner increment
    /// set by OnBtnRotationDegRadClick. It is the reciprocal of mRadToDegFactor, so a round trip
    /// through the converter returns the starting value within rounding.
    /// </summary>
    private const double mDegToRadFactor = 0.017453292519943295;

    /// <summary>
    /// work around is taken to get private attributes of CogNumericUpDown Class.
    /// See: http://support.microsoft.com/default.aspx?scid=kb;en-us;317063
    /// Revised for .Net 2.0: navigate from the root element to the Up button  
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);

    /// <summary>
    /// The X, Y and Z axis segments built in SetupGeometryGraphic are coloured red, green and blue.
    /// The same instances are added to the main display and the floating display, always as
    /// children of mVisionDataGraphic.
    /// </summary>
    private Cog3DLineSegGraphic mOriginXGraphic;
    private Cog3DLineSegGraphic mOriginYGraphic;
    private Cog3DLineSegGraphic mOriginZGraphic;
    /// <summary>
    /// The parent for the region and origin graphics in both displays. It is null when there is no
    /// vision data, when the subject is in use, or after creation failed.
    /// </summary>
    private Cog3DVisionDataGraphicBase mVisionDataGraphic;
    /// <summary>
    /// Filled, translucent cyan box for the train region. It is null when the region is not a
    /// Cog3DBox.
    /// </summary>
    private Cog3DBoxGraphic mRegionGraphic;

    /// <summary>
    /// The display placed in pnlDisplay, created once in InitializeControls and disposed in
    /// Dispose.
    /// </summary>
    private Cog3DDisplayV2WF mDisplay;
    /// <summary>
    /// Null unless a floating window is open. OnFloatingDisplayFormClosed clears it, and every
    /// refresh checks it before touching the floating display.
    /// </summary>
    private Cog3DDisplayV2Form mFloatingDisplayForm;
    private string mCaption;

    /// <summary>
    /// Each gate in this list is disposed when the control is disposed.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();
    /// <summary>
    /// These are the up and down buttons found inside each CogNumericUpDown. The spinners hide
    /// their own spinners (HideSpinnersAlways), so the visible plus and minus buttons forward their
    /// mouse down and up messages here, and the spinner's own Increment decides the step.
    /// </summary>
    private Button mInnerTranslationXPlus;
    private Button mInnerTranslationXMinus;
    private Button mInnerTranslationYPlus;
    private Button mInnerTranslationYMinus;
    private Button mInnerTranslationZPlus;
    private Button mInnerTranslationZMinus;
    private Button mInnerRotationXPlus;
    private Button mInnerRotationXMinus;
    private Button mInnerRotationYPlus;
    private Button mInnerRotationYMinus;
    private Button mInnerRotationZPlus;
    private Button mInnerRotationZMinus;
    /// <summary>
    /// Held for the whole time SetupControls writes origin values into the spinners. Every
    /// ValueChanged handler returns early while it is in use, so those writes never feed back into
    /// Subject.Origin.
    /// </summary>
    private CogInUseFlag mWritingToControlFlag;
    /// <summary>
    /// Shared by all three rotation spinners in degree mode. A null ValueConverter on numRotationX
    /// is how OnBtnRotationDegRadClick tells that radian mode is active.
    /// </summary>
    private RadToDegConverter mRadToDegConverter;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlDisplay;
    private System.Windows.Forms.Button btnFloatingDisplay;
    private System.Windows.Forms.GroupBox grpRotation;
    private System.Windows.Forms.Button btnRotationDegRad;
    private System.Windows.Forms.Label lblRotationZ;
    private System.Windows.Forms.Label lblRotationY;
    private System.Windows.Forms.Label lblRotationX;
    private System.Windows.Forms.GroupBox grpTranslation;
    private System.Windows.Forms.Label lblTranslationZ;
    private System.Windows.Forms.Label lblTranslationY;
    private System.Windows.Forms.Label lblTranslationX;
    private System.Windows.Forms.Button btnRotationZPlus;
    private System.Windows.Forms.Button btnRotationZMinus;
    private System.Windows.Forms.Button btnRotationXMinus;
    private System.Windows.Forms.Button btnRotationXPlus;
    private System.Windows.Forms.Button btnRotationYMinus;
    private System.Windows.Forms.Button btnRotationYPlus;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numRotationZ;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numRotationY;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numRotationX;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numTranslationZ;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numTranslationY;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numTranslationX;
    private System.Windows.Forms.Button btnTranslationXMinus;
    private System.Windows.Forms.Button btnTranslationYMinus;
    private System.Windows.Forms.Button btnTranslationXPlus;
    private System.Windows.Forms.Button btnTranslationYPlus;
    private System.Windows.Forms.Button btnTranslationZMinus;
    private System.Windows.Forms.Button btnTranslationZPlus;
    private System.Windows.Forms.Button btnCenterOrigin;
    private System.Windows.Forms.Button btnAlignOrigin;

    /// <summary>
    /// Replaces the designer's placeholder texts with resource strings. The X, Y and Z labels in
    /// both groups share the same keys. btnRotationDegRad keeps its designer text until the first
    /// toggle.
    /// </summary>
    private void LocalizeStrings()
    {
      grpTranslation.Text = LocalizeString("RkAlignEditTranslation");
      grpRotation.Text = LocalizeString("RkAlignEditRotation");
      btnFloatingDisplay.Text = LocalizeString("RkAlignEditFloatingDisplay");
      btnCenterOrigin.Text = LocalizeString("RkAlignEditCenterOrigin");
      btnAlignOrigin.Text = LocalizeString("RkAlignEditAlignOrigin");

      lblTranslationX.Text = LocalizeString("RkAlignEditX");
      lblTranslationY.Text = LocalizeString("RkAlignEditY");
      lblTranslationZ.Text = LocalizeString("RkAlignEditZ");
      lblRotationX.Text = LocalizeString("RkAlignEditX");
      lblRotationY.Text = LocalizeString("RkAlignEditY");
      lblRotationZ.Text = LocalizeString("RkAlignEditZ");

      ToolTipSet(lblTranslationX, "RkAlignEditTranslationXTipText");
      ToolTipSet(numTranslationX, "RkAlignEditTranslationXTipText");
      ToolTipSet(btnTranslationXMinus, "RkAlignEditTranslationXMinusTipText");
      ToolTipSet(btnTranslationXPlus, "RkAlignEditTranslationXPlusTipText");

      ToolTipSet(lblTranslationY, "RkAlignEditTranslationYTipText");
      ToolTipSet(numTranslationY, "RkAlignEditTranslationYTipText");
      ToolTipSet(btnTranslationYMinus, "RkAlignEditTranslationYMinusTipText");
      ToolTipSet(btnTranslationYPlus, "RkAlignEditTranslationYPlusTipText");

      ToolTipSet(lblTranslationZ, "RkAlignEditTranslationZTipText");
      ToolTipSet(numTranslationZ, "RkAlignEditTranslationZTipText");
      ToolTipSet(btnTranslationZMinus, "RkAlignEditTranslationZMinusTipText");
      ToolTipSet(btnTranslationZPlus, "RkAlignEditTranslationZPlusTipText");

      ToolTipSet(lblRotationX, "RkAlignEditRotationXTipText");
      ToolTipSet(numRotationX, "RkAlignEditRotationXTipText");
      ToolTipSet(btnRotationXMinus, "RkAlignEditRotationXMinusTipText");
      ToolTipSet(btnRotationXPlus, "RkAlignEditRotationXPlusTipText");

      ToolTipSet(lblRotationY, "RkAlignEditRotationYTipText");
      ToolTipSet(numRotationY, "RkAlignEditRotationYTipText");
      ToolTipSet(btnRotationYMinus, "RkAlignEditRotationYMinusTipText");
      ToolTipSet(btnRotationYPlus, "RkAlignEditRotationYPlusTipText");

      ToolTipSet(lblRotationZ, "RkAlignEditRotationZTipText");
      ToolTipSet(numRotationZ, "RkAlignEditRotationZTipText");
      ToolTipSet(btnRotationZMinus, "RkAlignEditRotationZMinusTipText");
      ToolTipSet(btnRotationZPlus, "RkAlignEditRotationZPlusTipText");

      ToolTipSet(btnRotationDegRad, "RkAlignEditDegRadTipText");
      ToolTipSet(btnCenterOrigin, "RkAlignEditCenterOriginTipText");
      ToolTipSet(btnAlignOrigin, "RkAlignEditAlignOriginTipText");

      return;
    }
   
    /// <summary>
    /// Looks up the key among the 3D resource keys, so keys from other resource sets are not found
    /// here.
    /// </summary>
    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
    }


    /// <summary>
    /// Same lookup as LocalizeString, then wrapped to a width of 100.
    /// </summary>
    private static string WrapLocalizeString(string key)
    {
      return CogHandy.WrapText(LocalizeString(key), 100);
    }


    /// <summary>
    /// Uses the same lookup and 100-wide wrapping for tooltip text, registered on the tooltip
    /// provider from the base class.
    /// </summary>
    private void ToolTipSet(Control target, string key)
    {
      mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cog3DResourceKeys), key), 100));
      return;
    }


    /// <summary>
    /// Called after each successful origin assignment. It runs the electric delegate only when the
    /// subject exists, is not in use and the electric provider is active, so in non-electric mode
    /// the change is only stored.
    /// </summary>
    private void RunIfElectric()
    {
      if (SubjectInUse) { return; }
      if (Subject == null) { return; }
      if (mElectricProvider.Active) { mPropertyProvider.ExecuteElectricDelegate(); }
      return;
    }


    /// <summary>
    /// Sends WM_LBUTTONDOWN synchronously to the inner spinner button. A zero wParam means no
    /// modifier keys, and a zero lParam means the client point (0,0). Reading Handle creates the
    /// window handle if it does not exist yet.
    /// </summary>
    private void SendMessageMouseDown(Button btnTarget)
    {
      const int WM_LBUTTONDOWN = 0x0201;
      SendMessage(btnTarget.Handle, WM_LBUTTONDOWN, 0, IntPtr.Zero); 
      return;
    }


    /// <summary>
    /// Ends the press that SendMessageMouseDown started, so each MouseDown must be paired with a
    /// MouseUp on the same inner button.
    /// </summary>
    private void SendMessageMouseUp(Button btnTarget)
    {
      const int WM_LBUTTONUP = 0x0202;
      SendMessage(btnTarget.Handle, WM_LBUTTONUP, 0, IntPtr.Zero);
      return;
    }

    /// <summary>
    /// Walks the spinner's child controls by name: pnlBackground, then pnlUpDown, then the
    /// requested button. The string indexer returns null when a name is missing, so a missing panel
    /// throws at the next Controls access. A found control that is not a Button yields null.
    /// </summary>
    private Button GetButtonFromCogNumericUpDown(string sName, CogNumericUpDown ctlNum)
    {
      var pnlBackground = ctlNum.Controls["pnlBackground"];
      var pnlUpDown = pnlBackground.Controls["pnlUpDown"];
      var btnUpDown = pnlUpDown.Controls[sName];

      return btnUpDown as Button;
    }

    /// <summary>
    /// The inner button named btnUp is treated as the plus button.
    /// </summary>
    private Button GetPlusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
    {
      return GetButtonFromCogNumericUpDown("btnUp", ctlNum);
    }

    /// <summary>
    /// The inner button named btnDown is treated as the minus button.
    /// </summary>
    private Button GetMinusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
    {
      return GetButtonFromCogNumericUpDown("btnDown", ctlNum);
    }

    /// <summary>
    /// Builds and disposes a throwaway display, swallowing any exception, so a failure at this
    /// stage never stops the control from being constructed. InitializeControls then creates the
    /// display actually used, without such a guard.
    /// </summary>
    private void InitializeDisplayEnvironment()
    {
      try
      {
        Cog3DDisplayV2WF rUseless = new Cog3DDisplayV2WF();
        rUseless.Dispose();
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// Creates the embedded display, clears the graphic fields, wires every handler and sets up the
    /// rotation spinners. It runs once, from the constructor, so the handlers are attached exactly
    /// once.
    /// </summary>
    private void InitializeControls()
    {
      // Fill docking makes the 3D view follow the bordered panel's size.
      mDisplay = new Cog3DDisplayV2WF();
      mDisplay.Dock = DockStyle.Fill;
      pnlDisplay.Controls.Add(mDisplay);

      // The caption starts empty, so error boxes have no title until Caption is set.
      mCaption = "";
      mFloatingDisplayForm = null;
      mVisionDataGraphic = null;
      mRegionGraphic = null;
      mOriginXGraphic = null;
      mOriginYGraphic = null;
      mOriginZGraphic = null;

      btnFloatingDisplay.Click += OnBtnFloatingDisplayClick;
      btnCenterOrigin.Click += OnBtnCenterOriginClick;
      btnAlignOrigin.Click += OnBtnAlignOriginClick;

      // The translation spinners have no converter, so their Value is passed to
      // ModifyTranslationSafely unchanged.
      numTranslationX.ValueChanged += OnNumTranslationXValueChanged;
      numTranslationY.ValueChanged += OnNumTranslationYValueChanged;
      numTranslationZ.ValueChanged += OnNumTranslationZValueChanged;

      // We need Rad mode and Deg mode with different conversion factor, and different step size.
      numRotationX.ValueConverter = mRadToDegConverter;
      // The control starts in degree mode with a step of 1.0. SetupControls writes the Euler
      // angles into Value, and the handlers read Value back, in the same form in either mode. Only
      // the converter, the increment and the Y limits change when the mode is toggled.
      numRotationX.Increment = 1.0;
      numRotationY.ValueConverter = mRadToDegConverter;
      numRotationY.Increment = 1.0;
      numRotationZ.ValueConverter = mRadToDegConverter;
      numRotationZ.Increment = 1.0;

      numRotationX.ValueChanged += OnNumRotationXValueChanged;
      numRotationY.ValueChanged += OnNumRotationYValueChanged;
      numRotationZ.ValueChanged += OnNumRotationZValueChanged;
      // Y is bounded exclusively to ±89.9999, matching the designer settings.
      // OnBtnRotationDegRadClick replaces these bounds when the mode changes, and the exclusive
      // flags stay false in both modes.
      numRotationY.Minimum = -89.9999;
      numRotationY.MinimumInclusive = false;
      numRotationY.Maximum = 89.9999;
      numRotationY.MaximumInclusive = false;

      // work around is taken to get private attributes of CogNumericUpDown Class.
      // See: http://support.microsoft.com/default.aspx?scid=kb;en-us;317063
      // Revised for .Net 2.0

      mInnerTranslationXMinus = GetMinusButtonFromCogNumericUpDown(numTranslationX);
      btnTranslationXMinus.MouseDown += OnBtnTranslationXMinusMouseDown;
      btnTranslationXMinus.MouseUp += OnBtnTranslationXMinusMouseUp;

      mInnerTranslationXPlus = GetPlusButtonFromCogNumericUpDown(numTranslationX);
      btnTranslationXPlus.MouseDown += OnBtnTranslationXPlusMouseDown;
      btnTranslationXPlus.MouseUp += OnBtnTranslationXPlusMouseUp;

      mInnerTranslationYMinus = GetMinusButtonFromCogNumericUpDown(numTranslationY);
      btnTranslationYMinus.MouseDown += OnBtnTranslationYMinusMouseDown;
      btnTranslationYMinus.MouseUp += OnBtnTranslationYMinusMouseUp;

      mInnerTranslationYPlus = GetPlusButtonFromCogNumericUpDown(numTranslationY);
      btnTranslationYPlus.MouseDown += OnBtnTranslationYPlusMouseDown;
      btnTranslationYPlus.MouseUp += OnBtnTranslationYPlusMouseUp;

      mInnerTranslationZMinus = GetMinusButtonFromCogNumericUpDown(numTranslationZ);
      btnTranslationZMinus.MouseDown += OnBtnTranslationZMinusMouseDown;
      btnTranslationZMinus.MouseUp += OnBtnTranslationZMinusMouseUp;

      mInnerTranslationZPlus = GetPlusButtonFromCogNumericUpDown(numTranslationZ);
      btnTranslationZPlus.MouseDown += OnBtnTranslationZPlusMouseDown;
      btnTranslationZPlus.MouseUp += OnBtnTranslationZPlusMouseUp;

      mInnerRotationXMinus = GetMinusButtonFromCogNumericUpDown(numRotationX);
      btnRotationXMinus.MouseDown += OnBtnRotationXMinusMouseDown;
      btnRotationXMinus.MouseUp += OnBtnRotationXMinusMouseUp;

      mInnerRotationXPlus = GetPlusButtonFromCogNumericUpDown(numRotationX);
      btnRotationXPlus.MouseDown += OnBtnRotationXPlusMouseDown;
      btnRotationXPlus.MouseUp += OnBtnRotationXPlusMouseUp;

      mInnerRotationYMinus = GetMinusButtonFromCogNumericUpDown(numRotationY);
      btnRotationYMinus.MouseDown += OnBtnRotationYMinusMouseDown;
      btnRotationYMinus.MouseUp += OnBtnRotationYMinusMouseUp;

      mInnerRotationYPlus = GetPlusButtonFromCogNumericUpDown(numRotationY);
      btnRotationYPlus.MouseDown += OnBtnRotationYPlusMouseDown;
      btnRotationYPlus.MouseUp += OnBtnRotationYPlusMouseUp;

      mInnerRotationZMinus = GetMinusButtonFromCogNumericUpDown(numRotationZ);
      btnRotationZMinus.MouseDown += OnBtnRotationZMinusMouseDown;
      btnRotationZMinus.MouseUp += OnBtnRotationZMinusMouseUp;

      mInnerRotationZPlus = GetPlusButtonFromCogNumericUpDown(numRotationZ);
      btnRotationZPlus.MouseDown += OnBtnRotationZPlusMouseDown;
      btnRotationZPlus.MouseUp += OnBtnRotationZPlusMouseUp;

      // Only the X, Y and Z rotation spinners are affected by this toggle. The translation
      // spinners keep their settings.
      btnRotationDegRad.Click += OnBtnRotationDegRadClick;
      return;
    }


    /// <summary>
    /// Copies Subject.Origin into the six spinners: translation X, Y and Z, then the three Euler
    /// angles read from the rotation. When there is no subject or no origin, all six are set to
    /// 0.0.
    /// </summary>
    private void SetupControls()
    {
      // Get Origin
      Cog3DTransformRigid rOrigin = null;
      if (Subject != null)
      {
        rOrigin = Subject.Origin;
      }
      
      double rOriginTranslationX = 0.0;
      double rOriginTranslationY = 0.0;
      double rOriginTranslationZ = 0.0;
      double rOriginRotationX = 0.0;
      double rOriginRotationY = 0.0;
      double rOriginRotationZ = 0.0;
      
      if (rOrigin != null)
      {
        // Get Origin Translation.
        Cog3DVect3 rValTranslation = rOrigin.Translation;
        rOriginTranslationX = rValTranslation.X;
        rOriginTranslationY = rValTranslation.Y;
        rOriginTranslationZ = rValTranslation.Z;

        // Get Origin Rotation.
        Cog3DTransformRotation rRotation = rOrigin.Rotation;
        // The angles come from decomposing the stored rotation, so they can differ from what the
        // user typed whenever the decomposition picks another equivalent set.
        Cog3DEulerPELVILIA rAngles = rRotation.GetEulerPELVILIA();
        rOriginRotationX = rAngles.X;
        rOriginRotationY = rAngles.Y;
        rOriginRotationZ = rAngles.Z;
      }

      // write contents.
      using (mWritingToControlFlag.StartUsing())
      {
        // Inside the flag's scope each ValueChanged handler returns at once. Without it, writing X
        // would assign a new Subject.Origin before Y and Z were written, and that would trigger
        // further refreshes in the middle of the copy.
        numTranslationX.Value = rOriginTranslationX;
        numTranslationY.Value = rOriginTranslationY;
        numTranslationZ.Value = rOriginTranslationZ;

        numRotationX.Value = rOriginRotationX;
        numRotationY.Value = rOriginRotationY;
        numRotationZ.Value = rOriginRotationZ;
      }
      return;
    }


    /// <summary>
    /// Subject in use: every control is disabled, including Deg/Rad and the floating display
    /// button. No subject: the editing controls and Deg/Rad are disabled, but the floating display
    /// can still be opened. Otherwise everything is enabled. The Deg/Rad button always follows the
    /// editing controls.
    /// </summary>
    private void SetupEnablements()
    {
      bool rAllEnable = true;
      bool rBtnRotEnable = true;
      bool rBtnFloatingDisplayEnable = true;

      if (SubjectInUse) 
      { 
        rAllEnable = false;
        rBtnRotEnable = false;
        rBtnFloatingDisplayEnable = false;
      }
      else if (Subject == null) 
      { 
        rAllEnable = false;
        rBtnRotEnable = false;
      }

      numTranslationX.Enabled = rAllEnable;
      numTranslationY.Enabled = rAllEnable;
      numTranslationZ.Enabled = rAllEnable;
      numRotationX.Enabled = rAllEnable;
      numRotationY.Enabled = rAllEnable;
      numRotationZ.Enabled = rAllEnable;
      btnTranslationXMinus.Enabled = rAllEnable;
      btnTranslationXPlus.Enabled = rAllEnable;
      btnTranslationYMinus.Enabled = rAllEnable;
      btnTranslationYPlus.Enabled = rAllEnable;
      btnTranslationZMinus.Enabled = rAllEnable;
      btnTranslationZPlus.Enabled = rAllEnable;
      btnRotationXMinus.Enabled = rAllEnable;
      btnRotationXPlus.Enabled = rAllEnable;
      btnRotationYMinus.Enabled = rAllEnable;
      btnRotationYPlus.Enabled = rAllEnable;
      btnRotationZMinus.Enabled = rAllEnable;
      btnRotationZPlus.Enabled = rAllEnable;
      btnCenterOrigin.Enabled = rAllEnable;
      btnAlignOrigin.Enabled = rAllEnable;

      btnRotationDegRad.Enabled = rBtnRotEnable;
      btnFloatingDisplay.Enabled = rBtnFloatingDisplayEnable;

      return;
    }


    /// <summary>
    /// Removes all geometry graphics from both displays, then rebuilds the origin axes and region
    /// box from the current subject. It adds them under the first vision data graphic of each
    /// display. A display without a vision data graphic gets none, but the new graphics stay in the
    /// fields for SetupVisionDataGraphic or the floating display button to add later.
    /// </summary>
    private void SetupGeometryGraphic()
    {
      // Destroy the origin and region graphic myself,
      // which will in turn destroy
      // the vision data graphic and all children (in the main display).
      try
      {
        // References are dropped first, so when the subject has no origin or no box region, the
        // null checks below skip those graphics.
        mRegionGraphic = null;
        mOriginXGraphic = null;
        mOriginYGraphic = null;
        mOriginYGraphic = null;
        // N is read once, and index 0 is removed N times. Each removal shifts the rest down, so
        // four graphics take four removals of index 0 and leave the collection empty.
        for (int i = 0, N = mDisplay.GeometryGraphicsCount; i < N; i++)
        {
          mDisplay.RemoveGeometryGraphicByIndex(0);
        }

        // The floating display is touched only while its form is open.
        bool rHaveFloatingDisplay = (mFloatingDisplayForm != null);
        Cog3DDisplayV2WF rFloatingDisplay = rHaveFloatingDisplay ? mFloatingDisplayForm.Display : null;
        if (rHaveFloatingDisplay)
        {
          for (int i = 0, N = rFloatingDisplay.GeometryGraphicsCount; i < N; i++)
          {
            rFloatingDisplay.RemoveGeometryGraphicByIndex(0);
          }
        }

        Cog3DTransformRigid rOrigin = null;
        if (Subject != null)
        {
          rOrigin = Subject.Origin;
        }
        if (rOrigin != null)
        {
          // Each axis is 50 units long in the origin's own frame, mapped into display space
          // through the origin. With translation (10, 0, 0) and no rotation, the X segment runs
          // from (10, 0, 0) to (60, 0, 0).
          Cog3DVect3 rOrigin3d = new Cog3DVect3(0.0, 0.0, 0.0);
          Cog3DVect3 rOriginXEnd = new Cog3DVect3(50.0, 0.0, 0.0);
          Cog3DVect3 rOriginYEnd = new Cog3DVect3(0.0, 50.0, 0.0);
          Cog3DVect3 rOriginZEnd = new Cog3DVect3(0.0, 0.0, 50.0);
          Cog3DVect3 rOriginAsRendered = rOrigin.MapPoint(rOrigin3d);
          Cog3DVect3 rOriginXEndAsRendered = rOrigin.MapPoint(rOriginXEnd);
          Cog3DVect3 rOriginYEndAsRendered = rOrigin.MapPoint(rOriginYEnd);
          Cog3DVect3 rOriginZEndAsRendered = rOrigin.MapPoint(rOriginZEnd);
          Cog3DLineSeg rOriginXLineSeg = new Cog3DLineSeg(rOriginAsRendered, rOriginXEndAsRendered, Cog3DShapeStateConstants.Nominal);
          Cog3DLineSeg rOriginYLineSeg = new Cog3DLineSeg(rOriginAsRendered, rOriginYEndAsRendered, Cog3DShapeStateConstants.Nominal);
          Cog3DLineSeg rOriginZLineSeg = new Cog3DLineSeg(rOriginAsRendered, rOriginZEndAsRendered, Cog3DShapeStateConstants.Nominal);
          mOriginXGraphic = new Cog3DLineSegGraphic(rOriginXLineSeg);
          mOriginXGraphic.Color = CogColorConstants.Red;
          mOriginYGraphic = new Cog3DLineSegGraphic(rOriginYLineSeg);
          mOriginYGraphic.Color = CogColorConstants.Green;
          mOriginZGraphic = new Cog3DLineSegGraphic(rOriginZLineSeg);
          mOriginZGraphic.Color = CogColorConstants.Blue;
        }

        // Copied into base-type locals so the same references can be passed to both displays' Add
        // calls.
        Cog3DGeometryGraphicBase rOriginXGraphic = mOriginXGraphic;
        Cog3DGeometryGraphicBase rOriginYGraphic = mOriginYGraphic;
        Cog3DGeometryGraphicBase rOriginZGraphic = mOriginZGraphic;


        Cog3DBox rRegion = null;
        if (Subject != null)
        {
          rRegion = Subject.TrainRegion as Cog3DBox;
        }

        // Only a Cog3DBox region is drawn: a filled cyan box at 0.3 opacity, so the vision data
        // stays visible through it.
        if (rRegion != null)
        {
          mRegionGraphic = new Cog3DBoxGraphic(rRegion);
          mRegionGraphic.Color = CogColorConstants.Cyan;
          mRegionGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.Filled;
          mRegionGraphic.Opacity = 0.3;
        }

        Cog3DGeometryGraphicBase rRegionGraphic = mRegionGraphic;

        // if vision data has been added, add these graphics to its parent in the main display
        if (mDisplay.VisionDataGraphicsCount > 0)
        {
          // The first vision data graphic is the parent. The axes are added only as a set of
          // three, and the region graphic is added independently of them.
          Cog3DVisionDataGraphicBase rVDG = mDisplay.GetVisionDataGraphic(0);
          if (rRegionGraphic != null)
          {
            mDisplay.Add(rRegionGraphic, rVDG, "__default");
          }
          if (rOriginXGraphic != null && rOriginYGraphic != null && rOriginZGraphic != null)
          {
            mDisplay.Add(rOriginXGraphic, rVDG, "__default");
            mDisplay.Add(rOriginYGraphic, rVDG, "__default");
            mDisplay.Add(rOriginZGraphic, rVDG, "__default");
          }
        }

        // if vision data has been added, add these graphics to its parent in the floating display
        if (rHaveFloatingDisplay && rFloatingDisplay.VisionDataGraphicsCount > 0)
        {
          // Same parenting for the floating display, using its own first vision data graphic.
          Cog3DVisionDataGraphicBase rVDG = rFloatingDisplay.GetVisionDataGraphic(0);
          if (rRegionGraphic != null)
          {
            rFloatingDisplay.Add(rRegionGraphic, rVDG, "__default");
          }
          if (rOriginXGraphic != null && rOriginYGraphic != null && rOriginZGraphic != null)
          {
            rFloatingDisplay.Add(rOriginXGraphic, rVDG, "__default");
            rFloatingDisplay.Add(rOriginYGraphic, rVDG, "__default");
            rFloatingDisplay.Add(rOriginZGraphic, rVDG, "__default");
          }
        }
      }
      catch (Exception ex)
      {
        // On failure the references are dropped and the message is shown under the caption.
        // Graphics already removed from or added to the displays stay that way.
        mRegionGraphic = null;
        mOriginXGraphic = null;
        mOriginYGraphic = null;
        mOriginYGraphic = null;
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return;
    }
    
    /// <summary>
    /// Clears both displays completely, then recreates the vision data graphic from TrainVisionData
    /// and adds it to each display. It re-adds the region and origin graphics currently held,
    /// without rebuilding them, and fits both views. With no vision data, both displays are left
    /// empty and mVisionDataGraphic stays null.
    /// </summary>
    private void SetupVisionDataGraphic()
    {
      // Destroy the vision data graphic myself,
      // which will automatically destroy their child graphics (main and floating display)
      try
      {
        mVisionDataGraphic = null;

        bool rHaveFloatingDisplay = (mFloatingDisplayForm != null);
        Cog3DDisplayV2WF rFloatingDisplay = rHaveFloatingDisplay ? mFloatingDisplayForm.Display : null;
        // Clear removes the child graphics too, so the region and origin graphics must be added
        // again below.
        mDisplay.Clear();
        if (rHaveFloatingDisplay)
        {
          rFloatingDisplay.Clear();
        }

        // Goes through the property, so an in-use subject yields null and leaves the displays
        // empty.
        IPellaRioData rVisionData = TrainVisionData;

        if (rVisionData == null)
        {
          // Returning here leaves mVisionDataGraphic null, so a floating display opened afterwards
          // shows nothing.
          return;
        }


        // Create the vision data and region graphics.
        mVisionDataGraphic = Cog3DGraphicFactory.Create(rVisionData, false);

        // Add these graphics to this display's collection.
        mDisplay.Add(mVisionDataGraphic, "__default");
        // The one graphic instance is added to both displays.
        if (rHaveFloatingDisplay)
        {
          rFloatingDisplay.Add(mVisionDataGraphic, "__default");
        }

        // if we created a region graphic, add it along with children
        if (mRegionGraphic != null)
        {
          mDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
          if (rHaveFloatingDisplay)
          {
            rFloatingDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
          }
        }
        // The axes are added only when all three exist, so a partly built set is never shown.
        if (mOriginXGraphic != null && mOriginYGraphic != null && mOriginZGraphic != null)
        {
          mDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
          mDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
          mDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
          if (rHaveFloatingDisplay)
          {
            rFloatingDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
            rFloatingDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
            rFloatingDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
          }
        }
        // Fitting runs after every add, so the view frames the vision data.
        mDisplay.FitView();
        if (rHaveFloatingDisplay)
        {
          rFloatingDisplay.FitView();
        }
      }
      catch (Exception ex)
      {
        // On failure the message is shown and the parent reference is dropped, and the displays
        // keep whatever was added before the exception.
        mVisionDataGraphic = null;
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return;
    }


    /// <summary>
    /// Moves the origin's translation to the box region's center and keeps its rotation. When the
    /// vision data is a CogImage16Range, the center is first mapped through the transform between
    /// the image's "." space and the region's selected space. Other vision data uses the center as
    /// it is. Any exception, for example from a null origin, is shown in a message box and the
    /// origin is left unchanged.
    /// </summary>
    private void OnBtnCenterOriginClick(object sender, EventArgs e)
    {
      if (SubjectInUse) { return; }
      if (Subject == null) { return; }

      Cog3DBox rRegion = Subject.TrainRegion as Cog3DBox;
      if (rRegion == null) { return; }

      try
      {
        // Get Origin Origin.
        Cog3DTransformRigid rOriginRigid = Subject.Origin;
        Cog3DTransformRotation rOriginRot = rOriginRigid.Rotation;

        Cog3DVect3 rRegionCenter = rRegion.Center;
        CogImage16Range rVisionData = Subject.TrainVisionData as CogImage16Range;

        //Account for image which will define the search region transform
        if(rVisionData!= null)
        {
          // The transform is requested by space names, so an unknown space name on the region
          // throws and ends in the message box.
          ICog3DTransform rVisionDataTransform = rVisionData.GetTransform3D(".", rRegion.SelectedSpaceName3D);

          Cog3DVect3 rOffsetRegionCenter = rVisionDataTransform.MapPoint(rRegionCenter);

          rRegionCenter = rOffsetRegionCenter;
        }
      
        // so I build a new origin
        Cog3DTransformRigid rNewOrigin = new Cog3DTransformRigid(rOriginRot, rRegionCenter);

        // and set it (it will reconfigure also)
        Subject.Origin = rNewOrigin;
        // Runs only after the assignment succeeded, because a throwing setter jumps to the catch
        // first.
        RunIfElectric();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }


    /// <summary>
    /// Turns a general 3D transform into a rigid one. A rigid transform is returned as is, and a
    /// rotation gets zero translation. A linear transform whose matrix is a rotation keeps its own
    /// translation. Null throws ArgumentNullException, and anything else throws ArgumentException
    /// with a localized not-rigid message.
    /// </summary>
    private Cog3DTransformRigid MakeCog3DTransformRigid (ICog3DTransform aTransform)
    {
      if (aTransform == null) { throw new ArgumentNullException("MakeCog3DTransformRigid"); }
      if (aTransform is Cog3DTransformRigid) { return aTransform as Cog3DTransformRigid; }
      if (aTransform is Cog3DTransformRotation) { return new Cog3DTransformRigid(aTransform as Cog3DTransformRotation, new Cog3DVect3(0, 0, 0)); }
      if (aTransform is Cog3DTransformLinear)
      {
        Cog3DTransformLinear rofTransform = aTransform as Cog3DTransformLinear;
        Cog3DMatrix3x3 rMatrix = rofTransform.GetMatrix();
        // A linear transform with scaling or shear fails IsRotation and falls through to the
        // ArgumentException.
        if (rMatrix.IsRotation) { return new Cog3DTransformRigid(new Cog3DTransformRotation(rMatrix), rofTransform.Translation); }
      }
      throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCog3DTransformNotRigid"));
    }


    /// <summary>
    /// Keeps the origin's translation and takes its rotation from the box region's pose relative to
    /// the unit box. For a CogImage16Range the pose is composed with the image transform, which
    /// must be rigid. A non-rigid image transform throws in MakeCog3DTransformRigid, and the origin
    /// stays unchanged behind the message box.
    /// </summary>
    private void OnBtnAlignOriginClick(object sender, EventArgs e)
    {
      if (SubjectInUse) { return; }
      if (Subject == null) { return; }

      Cog3DBox rRegion = Subject.TrainRegion as Cog3DBox;
      if (rRegion == null) { return; }

      try
      {
        // Get Origin Origin.
        Cog3DTransformRigid rOriginRigid = Subject.Origin;
        Cog3DVect3 rOriginTrans = rOriginRigid.Translation;

        // Get the acquisition space to image space transform for the vision data
        CogImage16Range rVisionData = Subject.TrainVisionData as CogImage16Range;

        // Only the rotation of this pose is used later. Its translation is discarded when the new
        // origin is built.
        Cog3DTransformRigid rOrient = rRegion.GetShapeFromScaledUnitBox();

        // account for image's acquisition transform
        if (rVisionData != null)
        {
          ICog3DTransform rVisionTransform = rVisionData.GetTransform3D(".", rRegion.SelectedSpaceName3D);
          Cog3DTransformRigid rVisionTransformRigid = MakeCog3DTransformRigid(rVisionTransform);
          // Per the composition order in ComputeNewOriginRotatedAroundY's comments, the box pose
          // is applied first and the image transform second.
          Cog3DTransformRigid rOffsetOrient = rVisionTransformRigid.Compose(rOrient);
          rOrient = rOffsetOrient;
        }

        Cog3DTransformRotation rNewOriginRot = rOrient.Rotation;
        Cog3DTransformRigid rNewOrigin = new Cog3DTransformRigid(rNewOriginRot, rOriginTrans);

        // and set it (it will reconfigure also)
        Subject.Origin = rNewOrigin;
        RunIfElectric();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return;
    }


    /// <summary>
    /// This handler and every one below only forward the press to the hidden inner button. They are
    /// ignored while the subject is in use, although SetupEnablements also disables these buttons
    /// then.
    /// </summary>
    private void OnBtnTranslationXMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerTranslationXMinus);
    }


    private void OnBtnTranslationXMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerTranslationXMinus);
    }


    private void OnBtnTranslationXPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerTranslationXPlus);
    }


    private void OnBtnTranslationXPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerTranslationXPlus);
    }


    private void OnBtnTranslationYMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerTranslationYMinus);
    }


    private void OnBtnTranslationYMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerTranslationYMinus);
    }


    private void OnBtnTranslationYPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerTranslationYPlus);
    }


    private void OnBtnTranslationYPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerTranslationYPlus);
    }


    private void OnBtnTranslationZMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerTranslationZMinus);
    }


    private void OnBtnTranslationZMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerTranslationZMinus);
    }

    private void OnBtnTranslationZPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerTranslationZPlus);
    }


    private void OnBtnTranslationZPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerTranslationZPlus);
    }


    /// <summary>
    /// The rotation inner buttons step by the spinner's current Increment, so one press moves a
    /// different amount in degree mode and radian mode.
    /// </summary>
    private void OnBtnRotationXMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerRotationXMinus);
    }


    private void OnBtnRotationXMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerRotationXMinus);
    }


    private void OnBtnRotationXPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerRotationXPlus);
    }


    private void OnBtnRotationXPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerRotationXPlus);
    }


    private void OnBtnRotationYMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerRotationYMinus);
    }


    private void OnBtnRotationYMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerRotationYMinus);
    }


    private void OnBtnRotationYPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerRotationYPlus);
    }


    private void OnBtnRotationYPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerRotationYPlus);
    }


    private void OnBtnRotationZMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerRotationZMinus);
    }


    private void OnBtnRotationZMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerRotationZMinus);
    }


    private void OnBtnRotationZPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseDown(mInnerRotationZPlus);
    }


    private void OnBtnRotationZPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse) { return; }
      SendMessageMouseUp(mInnerRotationZPlus);
    }


    /// <summary>
    /// Opens at most one floating window. Later clicks return while it is open, and it cannot be
    /// opened while the subject is in use. The form gets the current caption and the same graphic
    /// instances as the main display, and it is shown modelessly so both stay usable.
    /// </summary>
    private void OnBtnFloatingDisplayClick(object sender, System.EventArgs e)
    {
      if (SubjectInUse) { return; }

      if (mFloatingDisplayForm != null) { return; }

      try
      {
        // The wait cursor lasts only while the form is built and shown, and it is restored even if
        // an exception is thrown.
        using (CogWaitCursor rRunCursor = new CogWaitCursor())
        {

          // create the form and display
          mFloatingDisplayForm = new Cog3DDisplayV2Form();
          mFloatingDisplayForm.Text = mCaption;
          Cog3DDisplayV2WF rDisplay = mFloatingDisplayForm.Display;
          mFloatingDisplayForm.FormClosed += OnFloatingDisplayFormClosed;

          // Without a vision data graphic nothing is added, because the region and axes need it as
          // their parent. The window opens empty until the next SetupVisionDataGraphic.
          if (mVisionDataGraphic != null)
          {
            rDisplay.Add(mVisionDataGraphic, "__default");
            if (mRegionGraphic != null)
            {
              rDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
            }
            if (mOriginXGraphic != null && mOriginYGraphic != null && mOriginZGraphic != null)
            {
              rDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
              rDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
              rDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
            }
            rDisplay.FitView();
          }

          mFloatingDisplayForm.Show();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return;
    }
    
    
    /// <summary>
    /// Unhooks the handler and clears the field, so the refresh methods stop using the closed
    /// display and the button can open a new window.
    /// </summary>
    private void OnFloatingDisplayFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      if (mFloatingDisplayForm != null)
      {
        mFloatingDisplayForm.FormClosed -= OnFloatingDisplayFormClosed;
      }
      mFloatingDisplayForm = null;
      return;
    }

    /// <summary>
    /// Switches the three rotation spinners between degree and radian display. A non-null converter
    /// on X means degree mode, so the click switches to radians. Starting in degree mode after
    /// construction, the first click removes the converter, sets the increment to mDegToRadFactor,
    /// applies the radian Y bound, and sets the button text from RkRad. The second click restores
    /// the converter, a 1.0 increment and ±89.9999.
    /// </summary>
    private void OnBtnRotationDegRadClick(object sender, EventArgs e)
    {
      // Mode switch, toggle Radian and Degree for Rotation.
      bool rSetToRad = (numRotationX.ValueConverter != null);

      ICogDoubleConverter rNumConverter = rSetToRad ? null : mRadToDegConverter;
      double rNumIncrement = rSetToRad ? mDegToRadFactor : 1.0;
      double rNumMaximum = rSetToRad ? 1.5707945814656445 : 89.9999;
      // The limits are symmetric, and only Y has limits. X and Z keep whatever range the spinner
      // allows by default.
      double rNumMinimum = -rNumMaximum;
      // The button shows the mode just entered, not the one a click would switch to.
      string rSwitchText = rSetToRad ? CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkRad") : CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkDeg");   

      numRotationX.ValueConverter = rNumConverter;
      numRotationX.Increment = rNumIncrement;
      numRotationY.ValueConverter = rNumConverter;
      numRotationY.Increment = rNumIncrement;
      numRotationY.Minimum = rNumMinimum;
      numRotationY.Maximum = rNumMaximum;
      numRotationZ.ValueConverter = rNumConverter;
      numRotationZ.Increment = rNumIncrement;

      btnRotationDegRad.Text = rSwitchText;
      return;
    }
    
    
    /// <summary>
    /// Replaces one translation component and keeps the rotation. Index 0, 1 and 2 select X, Y and
    /// Z, and any other index returns without a change. For translation (1, 2, 3), index 1 and
    /// dValue 5 give (1, 5, 3). Only the assignment and RunIfElectric are inside the try.
    /// </summary>
    private void ModifyTranslation(int index, double dValue)
    {
      if (Subject == null) { return; }

      // Get Origin Origin.
      Cog3DTransformRigid rOriginRigid = Subject.Origin;

      // Copy origin rotation.
      Cog3DTransformRotation rOriginRot = rOriginRigid.Rotation;

      // Get origin translation.
      Cog3DVect3 rOriginTrans = rOriginRigid.Translation;

      // rOriginTrans is a value type, so I re-build it after changing. 
      double rOriginTransX = rOriginTrans.X;
      double rOriginTransY = rOriginTrans.Y;
      double rOriginTransZ = rOriginTrans.Z;
      if (index == 0)
      {
        rOriginTransX = dValue;
      }
      else if (index == 1)
      {
        rOriginTransY = dValue;
      }
      else if (index == 2)
      {
        rOriginTransZ = dValue;
      }
      else
      {
        return;
      }
      // The rotation read from the old origin is reused unchanged, so a translation edit never
      // disturbs the Euler angles.
      Cog3DVect3 rNewOriginTranslation = new Cog3DVect3(rOriginTransX, rOriginTransY, rOriginTransZ);
      // so I build a new origin
      Cog3DTransformRigid rNewOrigin = new Cog3DTransformRigid(rOriginRot, rNewOriginTranslation);
      // and set it (it will reconfigure also)
      try
      {
        Subject.Origin = rNewOrigin;
        RunIfElectric();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }


    /// <summary>
    /// While the subject is in use, the change is queued on the property provider's delegate queue
    /// with boxed arguments instead of being applied. The queued ModifyTranslation reads
    /// Subject.Origin when it runs, so it edits the origin as it is then.
    /// </summary>
    private void ModifyTranslationSafely(int index, double dValue)
    {
      if (SubjectInUse)
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyTranslation), new object[] { index, dValue }));
      }
      else
      {
        ModifyTranslation(index, dValue);
      }
    }


    /// <summary>
    /// Matches both ModifyTranslation and ModifyRotation, so either one can be wrapped in a
    /// DelegateQueueItem.
    /// </summary>
    private delegate void IndexDoubleDelegate(int index, double dValue);


    /// <summary>
    /// This function computes a new Origin that has been rotated around +Y by a specific amount (the X rotation and Z rotation and 
    /// translation are not changed).  Because we are rotating around +Y by an absolute amount (rather than a relative amount)
    /// the change in Y rotation must be computed using combined rotation matrices.
    /// </summary>
    private Cog3DTransformRigid ComputeNewOriginRotatedAroundY(Cog3DTransformRigid aInitialOrigin, double dValue)
    {
      // Get current origin translation.
      Cog3DVect3 rOriginTrans = aInitialOrigin.Translation;

      // Get current origin rotation.
      Cog3DTransformRotation rOriginRot = aInitialOrigin.Rotation;
      // Euler PELVILIA angles are read back from the current rotation, so the Y value here is whatever
      // the decomposition yields; the delta is measured from it, not from the spinner's previous
      // value.
      Cog3DEulerPELVILIA r0EulerPELVILIA = rOriginRot.GetEulerPELVILIA();
      // These three values are the decomposed angles. Only Y is replaced, via the delta computed
      // below.
      double rInitialXrot = r0EulerPELVILIA.X;
      double rInitialYrot = r0EulerPELVILIA.Y;
      double rInitialZrot = r0EulerPELVILIA.Z;

      // The rotation computation around Y is:
      // 
      // RotX(x0rot) * RotY(yrot) * RotZ(z0rot) = RotY(2prime) * RotY(y0rot) * RotX(x0rot) * RotZ(z0rot)
      //
      // (note the shift of the RotY from the middle to the left!)
      //
      // This equation reshuffles to:
      // RotY(yrot) * RotZ(z0rot) = RotY(2prime) * RotY(y0rot) * RotZ(z0rot)
      // and finally
      // RotY(yrot) = RotY(2prime) * RotY(y0rot)
      // (because the X rotation does not affect the Y axis at all).
      // 
      // to simplify code development, I replaced the two nested Y rotations with the Y rotation 
      // that is equivalent to the combined effect. 
      double rDeltaYRot = dValue - rInitialYrot;

      // In the eulerPELVILIA coordinate convention, we then have 

      //      RotX(x0rot) * RotY(y0rot + yRotDelta) * RotZ(z0rot)

		  // we'll build axis angle rotation objects for convenience.
      var rXAxis = new Cog3DVect3(1.0, 0.0, 0.0);
      // Rotations about one axis add their angles. With y0rot 0.2 and dValue 0.5 the delta is 0.3,
      // and applying Y(0.2) then Y(0.3) gives Y(0.5), the requested absolute angle.
      var rYAxis = new Cog3DVect3(0.0, 1.0, 0.0);
      var rZAxis = new Cog3DVect3(0.0, 0.0, 1.0);
      var rInitialXRot = new Cog3DAxisAngle(rXAxis, rInitialXrot);
      var rInitialYRot = new Cog3DAxisAngle(rYAxis, rInitialYrot);
      var rInitialZRot = new Cog3DAxisAngle(rZAxis, rInitialZrot);
      var rDeltaYRotation = new Cog3DAxisAngle(rYAxis, rDeltaYRot);

      // now let's build transform rotation objects for each rotation value.
      var rXRot = new Cog3DTransformRotation(rInitialXRot);
      var rYRot = new Cog3DTransformRotation(rInitialYRot);
      var rZRot = new Cog3DTransformRotation(rInitialZRot);
      var rYRotDelta = new Cog3DTransformRotation(rDeltaYRotation);

      // In the eulerPELVILIA convention, we have
      // RotX(x0rot) * RotY(y0rot + rDeltaYRot) * RotZ(z0rot)
      // 
      // Math: composition is associative, but not commutative; therefore 
      // A * B * C = (A * B) * C = A * (B * C)
      // 
      // we will compose rotation transformations in order of application
      // (first C , then B, then A).
      var rFirstY = rYRotDelta.Compose(rYRot); // apply y0rot, then rDeltaYRot
      var rThenY = rFirstY.Compose(rXRot); // apply X, then Y composition (same as above sentence)
      var rFinalRotation = rZRot.Compose(rThenY); // apply Z, then X and Y composition

      // ok, we have a new 'final' rotation storage object we can build
      // a new origin with it, placing it back in the (essentially) original location.
      var rNewOrigin = new Cog3DTransformRigid(rFinalRotation, rOriginTrans);

      // The translation is copied unchanged from the initial origin.
      return rNewOrigin;
    }

    /// <summary>
    /// This function computes a new Origin that has been rotated around +X or +Z by a specific amount (the Y rotation and 
    /// translation are not changed).  Because we are rotating around +X or +Z by an absolute amount (rather than a relative amount)
    /// we can directly calculate the new euler PELVILIA rotation.
    /// </summary>
    private Cog3DTransformRigid ComputeNewOriginRotatedAroundXorZ(Cog3DTransformRigid aInitialOrigin, int index, double dValue)
    {
      // Get current origin translation.
      Cog3DVect3 rOriginTrans = aInitialOrigin.Translation;

      // Get current origin rotation.
      Cog3DTransformRotation rOriginRot = aInitialOrigin.Rotation;
      // Decomposes the current rotation, overwrites X for index 0 or Z for index 2, and rebuilds
      // the rotation from the three angles. Any other index, including 1, rebuilds the same angles
      // unchanged. For angles (0.1, 0.2, 0.3), index 2 and dValue 0.5, the result is (0.1, 0.2,
      // 0.5).
      Cog3DEulerPELVILIA r0EulerPELVILIA = rOriginRot.GetEulerPELVILIA();
      double rInitialXrot = r0EulerPELVILIA.X;
      double rInitialYrot = r0EulerPELVILIA.Y;
      double rInitialZrot = r0EulerPELVILIA.Z;

      // The rotation computation around X is:
      // 
      // RotX(xrot) * RotY(y0rot) * RotZ(z0rot) == RotX(x0rot) * RotY(y0rot) * RotZ(z0rot)
      //
      // (note the shift of the RotX from the left to the left!)
      //
      // This equation reshuffles to:
      // RotX(xrot) * RotY(y0rot) == RotX(x0rot) * RotY(y0rot)
      // and finally
      // RotX(xrot) = RotX(x0rot)
      //
      // Likewise for +Z rotations:
      // RotX(x0rot) * RotY(y0rot) * RotZ(zrot) = RotX(x0rot) * RotY(y0rot) * RotZ(z0rot)
      // RotZ(zrot) = RotZ(z0rot)
      //
      // The Y rotation is not modified.
      //
      if (index == 0)
      {
        rInitialXrot = dValue;
      }
      else if (index == 2)
      {
        rInitialZrot = dValue;
      }

      // The untouched angles are the decomposed ones, so they come back as GetEulerPELVILIA
      // reports them, not as the spinners show them.
      var rNewEuler = new Cog3DEulerPELVILIA(rInitialXrot, rInitialYrot, rInitialZrot);

      // ok, we have a new 'final' rotation storage object we can build
      // a new origin with it, placing it back in the (essentially) original location.
      Cog3DTransformRotation rFinalRotation = new Cog3DTransformRotation(rNewEuler);
      var rNewOrigin = new Cog3DTransformRigid(rFinalRotation, rOriginTrans);

      return rNewOrigin;
    }


    /// <summary>
    /// Index 1 goes through the Y composition path, and every other index through the direct Euler
    /// path. A rotation edit keeps the translation. Like ModifyTranslation, only the assignment and
    /// RunIfElectric are inside the try.
    /// </summary>
    private void ModifyRotation(int index, double dValue)
    {
      if (Subject == null) { return; }

      // Get Origin Origin.
      Cog3DTransformRigid rOriginRigid = Subject.Origin;

      // Rotate around Y by a specific amount (not a relative amount), we need a different function
      // than when we rotate around X or Z, which can be calculated directly (NOT INCREMENTALLY).
      
      Cog3DTransformRigid rNewOrigin = 
        (index == 1)
        ? ComputeNewOriginRotatedAroundY(rOriginRigid, dValue)
        : ComputeNewOriginRotatedAroundXorZ(rOriginRigid, index, dValue);

      try
      {
        Subject.Origin = rNewOrigin;
        RunIfElectric();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }


    /// <summary>
    /// Same queue-or-apply choice as ModifyTranslationSafely, with the rotation handler queued
    /// instead.
    /// </summary>
    private void ModifyRotationSafely(int index, double dValue)
    {
      if (SubjectInUse)
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRotation), new object[] { index, dValue }));
      }
      else
      {
        ModifyRotation(index, dValue);
      }
    }

    /// <summary>
    /// Returns without action while SetupControls is writing. Otherwise it passes the spinner's
    /// Value, with index 0 for X.
    /// </summary>
    private void OnNumTranslationXValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse) { return; }

      double rValue = numTranslationX.Value;
      ModifyTranslationSafely(0, rValue);
    }


    private void OnNumTranslationYValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse) { return; }

      double rValue = numTranslationY.Value;
      ModifyTranslationSafely(1, rValue);
    }
    

    private void OnNumTranslationZValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse) { return; }

      double rValue = numTranslationZ.Value;
      ModifyTranslationSafely(2, rValue);
    }
    

    private void OnNumRotationXValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse) { return; }

      double rValue = numRotationX.Value;
      ModifyRotationSafely(0, rValue);
    }
    

    /// <summary>
    /// Index 1 routes the Y angle through ComputeNewOriginRotatedAroundY inside ModifyRotation.
    /// </summary>
    private void OnNumRotationYValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse) { return; }

      double rValue = numRotationY.Value;
      ModifyRotationSafely(1, rValue);
    }
    

    private void OnNumRotationZValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse) { return; }

      double rValue = numRotationZ.Value;
      ModifyRotationSafely(2, rValue);
    }


    #region IDisposable (Component Designer .ctor and Dispose(bool))
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed cleanup runs only when disposing is true. base.Dispose is called last, after the
      // gates, the main display, any floating form and the designer container.
      if (disposing)
      {
        // Dispose of mGates.
        foreach (ICogGate rGate in mGates)
        {
          rGate.Dispose();
        }

        // Destroy the main display
        if (mDisplay != null)
        {
          mDisplay.Dispose();
          mDisplay = null;
        }

        // Destroy the floating display form.
        if (mFloatingDisplayForm != null)
        {
          // Clearing the field means no refresh can reach the disposed form.
          mFloatingDisplayForm.Dispose();
          mFloatingDisplayForm = null;
        }

        // Destroy the components in the strip.
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
 

    /// <summary> 
    /// Call the default sub controls.
    /// </summary>
    private void InitializeComponent()
    {
      this.pnlDisplay = new System.Windows.Forms.Panel();
      this.btnFloatingDisplay = new System.Windows.Forms.Button();
      this.grpRotation = new System.Windows.Forms.GroupBox();
      this.btnRotationZPlus = new System.Windows.Forms.Button();
      this.btnRotationZMinus = new System.Windows.Forms.Button();
      this.btnRotationXMinus = new System.Windows.Forms.Button();
      this.btnRotationXPlus = new System.Windows.Forms.Button();
      this.btnRotationYMinus = new System.Windows.Forms.Button();
      this.btnRotationYPlus = new System.Windows.Forms.Button();
      this.btnRotationDegRad = new System.Windows.Forms.Button();
      this.lblRotationZ = new System.Windows.Forms.Label();
      this.lblRotationY = new System.Windows.Forms.Label();
      this.lblRotationX = new System.Windows.Forms.Label();
      this.numRotationZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numRotationY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numRotationX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.grpTranslation = new System.Windows.Forms.GroupBox();
      this.btnTranslationXMinus = new System.Windows.Forms.Button();
      this.btnTranslationYMinus = new System.Windows.Forms.Button();
      this.btnTranslationXPlus = new System.Windows.Forms.Button();
      this.btnTranslationYPlus = new System.Windows.Forms.Button();
      this.btnTranslationZMinus = new System.Windows.Forms.Button();
      this.btnTranslationZPlus = new System.Windows.Forms.Button();
      this.lblTranslationZ = new System.Windows.Forms.Label();
      this.lblTranslationY = new System.Windows.Forms.Label();
      this.lblTranslationX = new System.Windows.Forms.Label();
      this.numTranslationZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numTranslationY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numTranslationX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.btnCenterOrigin = new System.Windows.Forms.Button();
      this.btnAlignOrigin = new System.Windows.Forms.Button();
      this.grpRotation.SuspendLayout();
      this.grpTranslation.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlDisplay
      // 
      this.pnlDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlDisplay.Location = new System.Drawing.Point(2, 2);
      this.pnlDisplay.Name = "pnlDisplay";
      this.pnlDisplay.Size = new System.Drawing.Size(270, 282);
      this.pnlDisplay.TabIndex = 1;
      // 
      // btnFloatingDisplay
      // 
      this.btnFloatingDisplay.Location = new System.Drawing.Point(2, 288);
      this.btnFloatingDisplay.Name = "btnFloatingDisplay";
      this.btnFloatingDisplay.Size = new System.Drawing.Size(270, 23);
      this.btnFloatingDisplay.TabIndex = 5;
      this.btnFloatingDisplay.Text = "Floating 3D Display";
      this.btnFloatingDisplay.UseVisualStyleBackColor = true;
      // 
      // grpRotation
      // 
      this.grpRotation.Controls.Add(this.btnRotationZPlus);
      this.grpRotation.Controls.Add(this.btnRotationZMinus);
      this.grpRotation.Controls.Add(this.btnRotationXMinus);
      this.grpRotation.Controls.Add(this.btnRotationXPlus);
      this.grpRotation.Controls.Add(this.btnRotationYMinus);
      this.grpRotation.Controls.Add(this.btnRotationYPlus);
      this.grpRotation.Controls.Add(this.btnRotationDegRad);
      this.grpRotation.Controls.Add(this.lblRotationZ);
      this.grpRotation.Controls.Add(this.lblRotationY);
      this.grpRotation.Controls.Add(this.lblRotationX);
      this.grpRotation.Controls.Add(this.numRotationZ);
      this.grpRotation.Controls.Add(this.numRotationY);
      this.grpRotation.Controls.Add(this.numRotationX);
      this.grpRotation.Location = new System.Drawing.Point(280, 92);
      this.grpRotation.Name = "grpRotation";
      this.grpRotation.Size = new System.Drawing.Size(190, 88);
      this.grpRotation.TabIndex = 6;
      this.grpRotation.TabStop = false;
      this.grpRotation.Text = "~Rotation";
      // 
      // btnRotationZPlus
      // 
      this.btnRotationZPlus.Location = new System.Drawing.Point(160, 62);
      this.btnRotationZPlus.Name = "btnRotationZPlus";
      this.btnRotationZPlus.Size = new System.Drawing.Size(23, 20);
      this.btnRotationZPlus.TabIndex = 39;
      this.btnRotationZPlus.Text = "+";
      this.btnRotationZPlus.UseVisualStyleBackColor = true;
      // 
      // btnRotationZMinus
      // 
      this.btnRotationZMinus.Location = new System.Drawing.Point(69, 62);
      this.btnRotationZMinus.Name = "btnRotationZMinus";
      this.btnRotationZMinus.Size = new System.Drawing.Size(23, 20);
      this.btnRotationZMinus.TabIndex = 38;
      this.btnRotationZMinus.Text = "-";
      this.btnRotationZMinus.UseVisualStyleBackColor = true;
      // 
      // btnRotationXMinus
      // 
      this.btnRotationXMinus.Location = new System.Drawing.Point(69, 14);
      this.btnRotationXMinus.Name = "btnRotationXMinus";
      this.btnRotationXMinus.Size = new System.Drawing.Size(23, 20);
      this.btnRotationXMinus.TabIndex = 37;
      this.btnRotationXMinus.Text = "-";
      this.btnRotationXMinus.UseVisualStyleBackColor = true;
      // 
      // btnRotationXPlus
      // 
      this.btnRotationXPlus.Location = new System.Drawing.Point(160, 14);
      this.btnRotationXPlus.Name = "btnRotationXPlus";
      this.btnRotationXPlus.Size = new System.Drawing.Size(23, 20);
      this.btnRotationXPlus.TabIndex = 36;
      this.btnRotationXPlus.Text = "+";
      this.btnRotationXPlus.UseVisualStyleBackColor = true;
      // 
      // btnRotationYMinus
      // 
      this.btnRotationYMinus.Location = new System.Drawing.Point(69, 38);
      this.btnRotationYMinus.Name = "btnRotationYMinus";
      this.btnRotationYMinus.Size = new System.Drawing.Size(23, 20);
      this.btnRotationYMinus.TabIndex = 35;
      this.btnRotationYMinus.Text = "-";
      this.btnRotationYMinus.UseVisualStyleBackColor = true;
      // 
      // btnRotationYPlus
      // 
      this.btnRotationYPlus.Location = new System.Drawing.Point(160, 38);
      this.btnRotationYPlus.Name = "btnRotationYPlus";
      this.btnRotationYPlus.Size = new System.Drawing.Size(23, 20);
      this.btnRotationYPlus.TabIndex = 34;
      this.btnRotationYPlus.Text = "+";
      this.btnRotationYPlus.UseVisualStyleBackColor = true;
      // 
      // btnRotationDegRad
      // 
      this.btnRotationDegRad.Location = new System.Drawing.Point(5, 37);
      this.btnRotationDegRad.Name = "btnRotationDegRad";
      this.btnRotationDegRad.Size = new System.Drawing.Size(35, 23);
      this.btnRotationDegRad.TabIndex = 33;
      this.btnRotationDegRad.Text = "deg";
      this.btnRotationDegRad.UseVisualStyleBackColor = true;
      // 
      // lblRotationZ
      // 
      this.lblRotationZ.AutoSize = true;
      this.lblRotationZ.Location = new System.Drawing.Point(41, 66);
      this.lblRotationZ.Name = "lblRotationZ";
      this.lblRotationZ.Size = new System.Drawing.Size(24, 13);
      this.lblRotationZ.TabIndex = 27;
      this.lblRotationZ.Text = "~Z:";
      // 
      // lblRotationY
      // 
      this.lblRotationY.AutoSize = true;
      this.lblRotationY.Location = new System.Drawing.Point(41, 42);
      this.lblRotationY.Name = "lblRotationY";
      this.lblRotationY.Size = new System.Drawing.Size(24, 13);
      this.lblRotationY.TabIndex = 26;
      this.lblRotationY.Text = "~Y:";
      // 
      // lblRotationX
      // 
      this.lblRotationX.AutoSize = true;
      this.lblRotationX.Location = new System.Drawing.Point(41, 18);
      this.lblRotationX.Name = "lblRotationX";
      this.lblRotationX.Size = new System.Drawing.Size(24, 13);
      this.lblRotationX.TabIndex = 25;
      this.lblRotationX.Text = "~X:";
      // 
      // numRotationZ
      // 
      this.mElectricProvider.SetElectric(this.numRotationZ, true);
      this.mElectricProvider.SetElectricIconPadding(this.numRotationZ, 25);
      this.numRotationZ.FormatString = "g3";
      this.numRotationZ.HideSpinnersAlways = true;
      this.numRotationZ.Location = new System.Drawing.Point(95, 62);
      this.numRotationZ.Name = "numRotationZ";
      this.numRotationZ.Size = new System.Drawing.Size(62, 20);
      this.numRotationZ.TabIndex = 6;
      // 
      // numRotationY
      // 
      this.mElectricProvider.SetElectric(this.numRotationY, true);
      this.mElectricProvider.SetElectricIconPadding(this.numRotationY, 25);
      this.numRotationY.HideSpinnersAlways = true;
      this.numRotationY.Location = new System.Drawing.Point(95, 38);
      this.numRotationY.Maximum = 89.9999D;
      this.numRotationY.MaximumInclusive = false;
      this.numRotationY.Minimum = -89.9999D;
      this.numRotationY.MinimumInclusive = false;
      this.numRotationY.Name = "numRotationY";
      this.numRotationY.Size = new System.Drawing.Size(62, 20);
      this.numRotationY.TabIndex = 5;
      // 
      // numRotationX
      // 
      this.mElectricProvider.SetElectric(this.numRotationX, true);
      this.mElectricProvider.SetElectricIconPadding(this.numRotationX, 25);
      this.numRotationX.FormatString = "g3";
      this.numRotationX.HideSpinnersAlways = true;
      this.numRotationX.Location = new System.Drawing.Point(95, 14);
      this.numRotationX.Name = "numRotationX";
      this.numRotationX.Size = new System.Drawing.Size(62, 20);
      this.numRotationX.TabIndex = 4;
      // 
      // grpTranslation
      // 
      this.grpTranslation.Controls.Add(this.btnTranslationXMinus);
      this.grpTranslation.Controls.Add(this.btnTranslationYMinus);
      this.grpTranslation.Controls.Add(this.btnTranslationXPlus);
      this.grpTranslation.Controls.Add(this.btnTranslationYPlus);
      this.grpTranslation.Controls.Add(this.btnTranslationZMinus);
      this.grpTranslation.Controls.Add(this.btnTranslationZPlus);
      this.grpTranslation.Controls.Add(this.lblTranslationZ);
      this.grpTranslation.Controls.Add(this.lblTranslationY);
      this.grpTranslation.Controls.Add(this.lblTranslationX);
      this.grpTranslation.Controls.Add(this.numTranslationZ);
      this.grpTranslation.Controls.Add(this.numTranslationY);
      this.grpTranslation.Controls.Add(this.numTranslationX);
      this.grpTranslation.Location = new System.Drawing.Point(280, 2);
      this.grpTranslation.Name = "grpTranslation";
      this.grpTranslation.Size = new System.Drawing.Size(190, 88);
      this.grpTranslation.TabIndex = 7;
      this.grpTranslation.TabStop = false;
      this.grpTranslation.Text = "~Translation";
      // 
      // btnTranslationXMinus
      // 
      this.btnTranslationXMinus.Location = new System.Drawing.Point(51, 14);
      this.btnTranslationXMinus.Name = "btnTranslationXMinus";
      this.btnTranslationXMinus.Size = new System.Drawing.Size(23, 20);
      this.btnTranslationXMinus.TabIndex = 42;
      this.btnTranslationXMinus.Text = "-";
      this.btnTranslationXMinus.UseVisualStyleBackColor = true;
      // 
      // btnTranslationYMinus
      // 
      this.btnTranslationYMinus.Location = new System.Drawing.Point(51, 38);
      this.btnTranslationYMinus.Name = "btnTranslationYMinus";
      this.btnTranslationYMinus.Size = new System.Drawing.Size(23, 20);
      this.btnTranslationYMinus.TabIndex = 41;
      this.btnTranslationYMinus.Text = "-";
      this.btnTranslationYMinus.UseVisualStyleBackColor = true;
      // 
      // btnTranslationXPlus
      // 
      this.btnTranslationXPlus.Location = new System.Drawing.Point(160, 14);
      this.btnTranslationXPlus.Name = "btnTranslationXPlus";
      this.btnTranslationXPlus.Size = new System.Drawing.Size(23, 20);
      this.btnTranslationXPlus.TabIndex = 40;
      this.btnTranslationXPlus.Text = "+";
      this.btnTranslationXPlus.UseVisualStyleBackColor = true;
      // 
      // btnTranslationYPlus
      // 
      this.btnTranslationYPlus.Location = new System.Drawing.Point(160, 38);
      this.btnTranslationYPlus.Name = "btnTranslationYPlus";
      this.btnTranslationYPlus.Size = new System.Drawing.Size(23, 20);
      this.btnTranslationYPlus.TabIndex = 39;
      this.btnTranslationYPlus.Text = "+";
      this.btnTranslationYPlus.UseVisualStyleBackColor = true;
      // 
      // btnTranslationZMinus
      // 
      this.btnTranslationZMinus.Location = new System.Drawing.Point(51, 62);
      this.btnTranslationZMinus.Name = "btnTranslationZMinus";
      this.btnTranslationZMinus.Size = new System.Drawing.Size(23, 20);
      this.btnTranslationZMinus.TabIndex = 38;
      this.btnTranslationZMinus.Text = "-";
      this.btnTranslationZMinus.UseVisualStyleBackColor = true;
      // 
      // btnTranslationZPlus
      // 
      this.btnTranslationZPlus.Location = new System.Drawing.Point(160, 62);
      this.btnTranslationZPlus.Name = "btnTranslationZPlus";
      this.btnTranslationZPlus.Size = new System.Drawing.Size(23, 20);
      this.btnTranslationZPlus.TabIndex = 37;
      this.btnTranslationZPlus.Text = "+";
      this.btnTranslationZPlus.UseVisualStyleBackColor = true;
      // 
      // lblTranslationZ
      // 
      this.lblTranslationZ.AutoSize = true;
      this.lblTranslationZ.Location = new System.Drawing.Point(23, 66);
      this.lblTranslationZ.Name = "lblTranslationZ";
      this.lblTranslationZ.Size = new System.Drawing.Size(24, 13);
      this.lblTranslationZ.TabIndex = 26;
      this.lblTranslationZ.Text = "~Z:";
      // 
      // lblTranslationY
      // 
      this.lblTranslationY.AutoSize = true;
      this.lblTranslationY.Location = new System.Drawing.Point(23, 42);
      this.lblTranslationY.Name = "lblTranslationY";
      this.lblTranslationY.Size = new System.Drawing.Size(24, 13);
      this.lblTranslationY.TabIndex = 25;
      this.lblTranslationY.Text = "~Y:";
      // 
      // lblTranslationX
      // 
      this.lblTranslationX.AutoSize = true;
      this.lblTranslationX.Location = new System.Drawing.Point(23, 18);
      this.lblTranslationX.Name = "lblTranslationX";
      this.lblTranslationX.Size = new System.Drawing.Size(24, 13);
      this.lblTranslationX.TabIndex = 24;
      this.lblTranslationX.Text = "~X:";
      // 
      // numTranslationZ
      // 
      this.mElectricProvider.SetElectric(this.numTranslationZ, true);
      this.mElectricProvider.SetElectricIconPadding(this.numTranslationZ, 25);
      this.numTranslationZ.HideSpinnersAlways = true;
      this.numTranslationZ.Location = new System.Drawing.Point(77, 62);
      this.numTranslationZ.Name = "numTranslationZ";
      this.numTranslationZ.Size = new System.Drawing.Size(80, 20);
      this.numTranslationZ.TabIndex = 5;
      this.numTranslationZ.Value = 1D;
      // 
      // numTranslationY
      // 
      this.mElectricProvider.SetElectric(this.numTranslationY, true);
      this.mElectricProvider.SetElectricIconPadding(this.numTranslationY, 25);
      this.numTranslationY.HideSpinnersAlways = true;
      this.numTranslationY.Location = new System.Drawing.Point(77, 38);
      this.numTranslationY.Name = "numTranslationY";
      this.numTranslationY.Size = new System.Drawing.Size(80, 20);
      this.numTranslationY.TabIndex = 4;
      this.numTranslationY.Value = 1D;
      // 
      // numTranslationX
      // 
      this.mElectricProvider.SetElectric(this.numTranslationX, true);
      this.mElectricProvider.SetElectricIconPadding(this.numTranslationX, 25);
      this.numTranslationX.HideSpinnersAlways = true;
      this.numTranslationX.Location = new System.Drawing.Point(77, 14);
      this.numTranslationX.Name = "numTranslationX";
      this.numTranslationX.Size = new System.Drawing.Size(80, 20);
      this.numTranslationX.TabIndex = 3;
      this.numTranslationX.Value = 1D;
      // 
      // btnCenterOrigin
      // 
      this.btnCenterOrigin.Location = new System.Drawing.Point(285, 186);
      this.btnCenterOrigin.Name = "btnCenterOrigin";
      this.btnCenterOrigin.Size = new System.Drawing.Size(178, 23);
      this.btnCenterOrigin.TabIndex = 41;
      this.btnCenterOrigin.Text = "~Center Origin";
      this.btnCenterOrigin.UseVisualStyleBackColor = true;
      // 
      // btnAlignOrigin
      // 
      this.btnAlignOrigin.Location = new System.Drawing.Point(285, 215);
      this.btnAlignOrigin.Name = "btnAlignOrigin";
      this.btnAlignOrigin.Size = new System.Drawing.Size(178, 23);
      this.btnAlignOrigin.TabIndex = 42;
      this.btnAlignOrigin.Text = "~Align Origin";
      this.btnAlignOrigin.UseVisualStyleBackColor = true;
      // 
      // Cog3DAlignPatternOriginEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnAlignOrigin);
      this.Controls.Add(this.btnCenterOrigin);
      this.Controls.Add(this.grpTranslation);
      this.Controls.Add(this.grpRotation);
      this.Controls.Add(this.btnFloatingDisplay);
      this.Controls.Add(this.pnlDisplay);
      this.Name = "Cog3DAlignPatternOriginEditV2";
      this.Size = new System.Drawing.Size(474, 315);
      this.grpRotation.ResumeLayout(false);
      this.grpRotation.PerformLayout();
      this.grpTranslation.ResumeLayout(false);
      this.grpTranslation.PerformLayout();
      this.ResumeLayout(false);

    }
 
    #endregion


    #region RadToDegConverter member.

    /// <summary>
    /// Supplies the degree view for the rotation spinners. ConvertTo multiplies by 180/π and
    /// ConvertFrom by mDegToRadFactor, so ConvertTo(π) is about 180 and ConvertFrom(180) is about
    /// 3.14159.
    /// </summary>
    private class RadToDegConverter : ICogDoubleConverter
    {
      /// <summary>
      /// Turns the stored angle into the degrees shown in the spinner.
      /// </summary>
      public double ConvertTo(double radianValue)
      {
        return radianValue * mRadToDegFactor;
      }
      /// <summary>
      /// Turns typed degrees back into the stored angle.
      /// </summary>
      public double ConvertFrom(double degreeValue)
      {
        return degreeValue * mDegToRadFactor;
      }
    }

    #endregion
  }

  #endregion
}
