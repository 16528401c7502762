/*
 * Edits the rigid origin transform of a Cog3DPatMaxPattern through six numeric fields (X/Y/Z
 * translation and three Euler angles) and two shortcut buttons, while drawing the train vision
 * data, the train region box and the origin's three axes in an embedded 3D display and,
 * optionally, a floating window. Subject changes come in through SubjectValuesChanged, which
 * rewrites the fields under mWritingToControlFlag and rebuilds the graphics. User edits go out
 * through the ValueChanged handlers into ModifyTranslation or ModifyRotation, which replace
 * Subject.Origin as a whole, or are queued on the property provider's delegate queue while
 * SubjectInUse is set. SetupVisionDataGraphic has to run before SetupGeometryGraphic, because
 * region and axis graphics are attached only under a vision data graphic already on the display.
 */
using Cognex.VisionPro3D.Implementation;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D.Implementation.Internal
{
  //=========================================================================
  // Class: Cog3DPatMaxPatternOriginEditV2
  // Description: Control used to edit the origin of a Cog3DPatMaxPattern.
  //=========================================================================
  [ToolboxItem(true)]
  public partial class Cog3DPatMaxPatternOriginEditV2 : CogEditControlBaseV2
  {
    #region Private member variables

    /// <summary>
    /// The three axis segments are rebuilt together by SetupGeometryGraphic, and every attach step
    /// checks all three for null, so the axes are drawn only as a complete set.
    /// </summary>
    private Cog3DLineSegGraphic mOriginXGraphic;
    private Cog3DLineSegGraphic mOriginYGraphic;
    private Cog3DLineSegGraphic mOriginZGraphic;
    /// <summary>
    /// Built from the train vision data by SetupVisionDataGraphic; null when the data fails the 3D
    /// check, and then a newly opened floating window receives no graphics at all.
    /// </summary>
    private Cog3DVisionDataGraphicBase mVisionDataGraphic;
    /// <summary>
    /// Semi-transparent cyan box built from TrainRegion; SetupGeometryGraphic leaves it null when
    /// the subject has no Cog3DBox region.
    /// </summary>
    private Cog3DBoxGraphic mRegionGraphic;

    /// <summary>
    /// Created in InitializeControls and docked to fill pnlDisplay; every graphics method uses it,
    /// so it must exist before either graphic setup runs.
    /// </summary>
    private Cog3DDisplayV2WF mDisplay;
    /// <summary>
    /// Null while no floating window is open; OnBtnFloatingDisplayClick sets it and
    /// OnFloatingDisplayFormClosed clears it, and the graphics methods test it to decide whether to
    /// mirror their changes into that window.
    /// </summary>
    private Cog3DDisplayV2Form mFloatingDisplayForm;

    /// <summary>
    /// Title for every error message box and for the floating window; the window reads it only when
    /// opened, so a later change does not retitle an open window.
    /// </summary>
    private string mCaption;

    //inner buttons of each Cognex.VisionPro.Implementation.CogNumericUpDown
    //p.s. the designer displays only plus/minus buttons handled with separate events
    private Button mInnerTranslationXPlus, mInnerTranslationXMinus;
    private Button mInnerTranslationYPlus, mInnerTranslationYMinus;
    private Button mInnerTranslationZPlus, mInnerTranslationZMinus;
    private Button mInnerRotationXPlus, mInnerRotationXMinus;
    private Button mInnerRotationYPlus, mInnerRotationYMinus;
    private Button mInnerRotationZPlus, mInnerRotationZMinus;

    /// <summary>
    /// Held while SetupControls writes subject values into the numeric fields; every ValueChanged
    /// handler returns early while it is in use, so showing the subject's values never pushes them
    /// back through ModifyTranslation or ModifyRotation.
    /// </summary>
    private CogInUseFlag mWritingToControlFlag;

    /// <summary>
    /// These are 180/pi and pi/180; for example a stored 0.5 radians is shown as about 28.65
    /// degrees, and a typed 90 degrees is stored as about 1.5708 radians.
    /// </summary>
    private const double mRadToDegFactor = 57.29577951308232;
    private const double mDegToRadFactor = 0.017453292519943295;
    /// <summary>
    /// One shared instance; whether numRotationX currently holds it is how OnBtnRotationDegRadClick
    /// tells which unit is on screen.
    /// </summary>
    private RadToDegConverter mRadToDegConverter;

    #endregion Private member variables

    #region Public constructor

    /// <summary>
    /// Builds the control with the subject not in use and delegate queuing turned off.
    /// </summary>
    public Cog3DPatMaxPatternOriginEditV2() : this(false, false)
    {
    }

    //Gates
    private readonly List<ICogGate> mGates = new List<ICogGate>();

    /// <summary>
    /// The base is always given false for subjectInUse, and the requested value is applied only at
    /// the end, after every control and graphic is in place.
    /// </summary>
    public Cog3DPatMaxPatternOriginEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      //required for Windows Forms designer support
      InitializeComponent();

      // Must exist before InitializeControls assigns it to the three rotation fields.
      mRadToDegConverter = new RadToDegConverter();

      // Must exist before SetupControls, which writes the fields while holding it.
      mWritingToControlFlag = new CogInUseFlag();

      //order is important due to dependencies
      InitializeDisplayEnvironment();
      // Localization needs the designer controls and the base's tooltip component;
      // InitializeControls then creates mDisplay, which both graphic setups use; the vision data
      // graphic goes on the display before the geometry setup, which attaches region and axes
      // under it.
      LocalizeStrings();
      InitializeControls();
      SetupControls();
      SetupEnablements();
      SetupVisionDataGraphic();
      SetupGeometryGraphic();

      // Applied last, so any refresh it causes works on fully built controls and graphics.
      SubjectInUse = subjectInUse;
    }

    #endregion Public constructor

    #region Public member variables, methods and properties

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Caption
    {
      get { return mCaption; }
      set
      {
        // An equal value is ignored; nothing is refreshed on change, not even an open floating
        // window's title.
        if (mCaption == value) return;
        mCaption = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DPatMaxPattern Subject
    {
      // The explicit cast passes a null subject through and throws InvalidCastException if the
      // base holds a subject of another type.
      get { return (Cog3DPatMaxPattern)GetSubject(); }
      set { SetSubject(value); }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPellaRioData TrainVisionData
    {
      // Yields null while the subject is in use as well as when there is no subject, so callers
      // treat a running tool and a missing tool alike.
      get
      {
        IPellaRioData visionData = null;

        if (!SubjectInUse)
        {
          if (null != Subject)
          {
            visionData = Subject.TrainVisionData;
          }
        }

        return visionData;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DBox TrainRegion
    {
      // Same null rule as TrainVisionData; also null when the train region is not a Cog3DBox,
      // because of the as cast.
      get
      {
        Cog3DBox region = null;

        if (!SubjectInUse)
        {
          if (null != Subject)
          {
            region = Subject.TrainRegion as Cog3DBox;
          }
        }

        return region;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DTransformRigid Origin
    {
      // Same null rule as TrainVisionData; the returned transform is the subject's own Origin.
      get
      {
        Cog3DTransformRigid origin = null;

        if (!SubjectInUse)
        {
          if (null != Subject)
          {
            origin = Subject.Origin;
          }
        }

        return origin;
      }
    }

    #endregion Public member variables, methods and properties

    #region Protected methods

    /// <summary>
    /// Rebuilds everything for a new subject in the constructor's order: field values, enablements,
    /// then the vision data graphic before the geometry graphics.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      SetupControls();

      //the enablements are based by the SubjectInUse not by the subject's state. The SubjectInUse is set often and
      //it should display the correct enablements
      SetupEnablements();

      SetupVisionDataGraphic();
      SetupGeometryGraphic();
    }

    protected override void SubjectInUseChanged()
    {
      //the base implementation checks the input flags and updates the
      //control's enable states; the enablements of this control are refreshed afterwards
      base.SubjectInUseChanged();

      SetupEnablements();
    }

    /// <summary>
    /// The three flags are bits 1, 2 and 256 of StateFlags, named by the locals below; for example
    /// StateFlags 258 refreshes the fields and rebuilds the geometry but keeps the vision data
    /// graphic.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      bool bVisionDataChanged = (e.StateFlags & 1L) != 0L;
      bool bGeometryChanged = (e.StateFlags & 2L) != 0L;
      bool originChanged = (e.StateFlags & 256L) != 0L;

      if (originChanged)
      {
        // The refresh writes under mWritingToControlFlag, so it does not start a new origin edit.
        SetupControls();
      }

      if (bVisionDataChanged)
      {
        // Runs before the geometry rebuild: it clears both displays and re-attaches the current
        // region and axis graphics, which SetupGeometryGraphic then removes and replaces when
        // geometry or origin changed too.
        SetupVisionDataGraphic();
      }

      // The single | on two bools gives the same result as ||; the axes depend on the origin and
      // the box on the geometry, and both are rebuilt in one pass.
      if (bGeometryChanged | originChanged)
      {
        SetupGeometryGraphic();
      }
    }

    #endregion Protected methods

    #region Tooltips and localization

    //localizes the given string
    private static string LocalizeString(string key)
    {
      // Looks the key up in the Cog3DResourceKeys resource set.
      return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
    }

    //localizes the string, wraps text if needed
    private static string WrapLocalizeString(string key)
    {
      // Same lookup as LocalizeString, with the text wrapped at width 100.
      return CogHandy.WrapText(LocalizeString(key), 100);
    }

    //sets the tooltip stuff
    private void ToolTipSet(Control target, string key)
    {
      // Wraps the localized text at width 100 and registers it with the base's mToolTips component
      // for the given control.
      mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key), 100));
    }

    //localizes any string used into this control and sets the tooltips
    private void LocalizeStrings()
    {
      //names of the objects
      grpTranslation.Text = LocalizeString("RkAlignEditTranslation");
      // Like the translation group title, these replace the designer's "~"-prefixed placeholder
      // texts at run time.
      grpRotation.Text = LocalizeString("RkAlignEditRotation");
      btnFloatingDisplay.Text = LocalizeString("RkAlignEditFloatingDisplay");
      btnCenterOrigin.Text = LocalizeString("RkAlignEditCenterOrigin");
      btnAlignOrigin.Text = LocalizeString("RkAlignEditAlignOrigin");

      // The translation and rotation rows share the same three X/Y/Z label keys.
      lblTranslationX.Text = LocalizeString("RkAlignEditX");
      lblTranslationY.Text = LocalizeString("RkAlignEditY");
      lblTranslationZ.Text = LocalizeString("RkAlignEditZ");

      lblRotationX.Text = LocalizeString("RkAlignEditX");
      lblRotationY.Text = LocalizeString("RkAlignEditY");
      lblRotationZ.Text = LocalizeString("RkAlignEditZ");

      //the tooltips
      //cog 3d pattern: translation
      ToolTipSet(lblTranslationX, "RkAlignEditTranslationXTipText");
      // A field and its label share one tooltip key; each step button has its own key.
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

      //cog 3d pattern: rotation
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

      //cog 3d pattern: origin
      ToolTipSet(btnCenterOrigin, "RkAlignEditCenterOriginTipText");
      ToolTipSet(btnAlignOrigin, "RkAlignEditAlignOriginTipText");
    }

    #endregion Tooltips and localization

    #region Private events

    /// <summary>
    /// Called after each origin change made by this control; it does nothing while the subject is
    /// in use, without a subject, or when the electric provider is inactive, and otherwise runs the
    /// property provider's electric delegate.
    /// </summary>
    private void RunIfElectric( )
    {
      if (SubjectInUse)
        return;

      if (null == Subject)
        return;

      if (mElectricProvider.Active)
      {
        //runs the electric delegate when the electric mode is active
        mPropertyProvider.ExecuteElectricDelegate();
      }
    }

    #region Structs, classes and functions dealing with numeric-up-down controls

    //function used to simulate a mouse-down event by sending the message directly
    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);

    /// <summary>
    /// Sends a left-button-down straight to the inner spinner button's window, so the hidden button
    /// reacts as if pressed; lParam zero places the press at client point (0,0), and reading Handle
    /// creates the window handle if it does not exist yet.
    /// </summary>
    private void SendMessageMouseDown(Button btnTarget)
    {
      IntPtr target = btnTarget.Handle;
      const int WM_LBUTTONDOWN = 513;
      const int MK_LBUTTON = 0;
      SendMessage(target, WM_LBUTTONDOWN, MK_LBUTTON, IntPtr.Zero);
    }

    /// <summary>
    /// Counterpart of SendMessageMouseDown; the up message releases the inner button, so each
    /// forwarded down needs its matching up.
    /// </summary>
    private void SendMessageMouseUp(Button btnTarget)
    {
      IntPtr target = btnTarget.Handle;
      const int WM_LBUTTONUP = 514;
      const int MK_LBUTTON = 0;
      SendMessage(target, WM_LBUTTONUP, MK_LBUTTON, IntPtr.Zero);
    }

    /// <summary>
    /// Depends on CogNumericUpDown's inner layout: a panel named pnlBackground holding pnlUpDown
    /// holding the spinner buttons. A missing panel makes the string indexer return null and the
    /// next access throw NullReferenceException; a missing or non-Button child gives null.
    /// </summary>
    private Button GetButtonFromCogNumericUpDown(string sName, CogNumericUpDown ctlNum)
    {
      return ctlNum.Controls["pnlBackground"].Controls["pnlUpDown"].Controls[sName] as Button;
    }

    private Button GetPlusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
    {
      // "btnUp" is the spinner that increases the value, "btnDown" the one that decreases it.
      return GetButtonFromCogNumericUpDown("btnUp", ctlNum);
    }

    private Button GetMinusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
    {
      return GetButtonFromCogNumericUpDown("btnDown", ctlNum);
    }

    #endregion Structs, classes and functions dealing with numeric-up-down controls

    //sets the 3D environment to used, need to test it before starting
    private void InitializeDisplayEnvironment()
    {
      // Creates and disposes one display up front; any exception is swallowed, so a failure here
      // does not stop construction.
      try
      {
        //creates and releases a display once
        Cog3DDisplayV2WF d = new Cog3DDisplayV2WF();
        d.Dispose();
      }
      catch (Exception)
      {
      }
    }

    private void InitializeControls()
    {
      // The display that is kept; its creation is not guarded, so a failure here propagates out of
      // the constructor.
      mDisplay = new Cog3DDisplayV2WF();
      mDisplay.Dock = DockStyle.Fill;
      pnlDisplay.Controls.Add(mDisplay);

      // Empty caption and no floating window until set otherwise.
      mCaption = "";
      mFloatingDisplayForm = null;

      //pointers to the graphics
      mVisionDataGraphic = null;
      mRegionGraphic = null;
      mOriginXGraphic = null;
      mOriginYGraphic = null;
      mOriginZGraphic = null;

      //events for the user controls
      btnFloatingDisplay.Click += new EventHandler(OnBtnFloatingDisplayClick);
      btnCenterOrigin.Click += new EventHandler(OnBtnCenterOriginClick);
      btnAlignOrigin.Click += new EventHandler(OnBtnAlignOriginClick);

      //events for the numeric-up-down controls
      numTranslationX.ValueChanged += new EventHandler(OnNumTranslationXValueChanged);
      numTranslationY.ValueChanged += new EventHandler(OnNumTranslationYValueChanged);
      numTranslationZ.ValueChanged += new EventHandler(OnNumTranslationZValueChanged);

      // Value holds radians while the converter shows degrees; Increment 1 matches
      // OnBtnRotationDegRadClick, which uses 1 with the converter and mDegToRadFactor without it,
      // so one step is one degree in both modes.
      numRotationX.ValueConverter = mRadToDegConverter;
      numRotationX.Increment = 1d;

      numRotationY.ValueConverter = mRadToDegConverter;
      numRotationY.Increment = 1d;
      
      numRotationZ.ValueConverter = mRadToDegConverter;
      numRotationZ.Increment = 1d;

      // Handlers are attached after the converters and increments are set, so these settings do
      // not run them.
      numRotationX.ValueChanged += new EventHandler(OnNumRotationXValueChanged);
      numRotationY.ValueChanged += new EventHandler(OnNumRotationYValueChanged);
      numRotationZ.ValueChanged += new EventHandler(OnNumRotationZValueChanged);

      //x&z limits are the default ones (-+Pi)
      numRotationY.Minimum = -89.9999;
      // Exclusive bounds in degree units, so exactly ±89.9999 is rejected too;
      // OnBtnRotationDegRadClick swaps them for the radian equivalents.
      numRotationY.MinimumInclusive = false;
      numRotationY.Maximum = 89.9999;
      numRotationY.MaximumInclusive = false;

      //the inner buttons are taken from within the numeric-up-down controls
      mInnerTranslationXMinus = GetMinusButtonFromCogNumericUpDown(numTranslationX);
      // The visible button's down and up are forwarded separately, so the inner spinner stays
      // pressed until the visible button is released.
      btnTranslationXMinus.MouseDown += new MouseEventHandler(OnBtnTranslationXMinusMouseDown);
      btnTranslationXMinus.MouseUp += new MouseEventHandler(OnBtnTranslationXMinusMouseUp);
      mInnerTranslationXPlus = GetPlusButtonFromCogNumericUpDown(numTranslationX);
      btnTranslationXPlus.MouseDown += new MouseEventHandler(OnBtnTranslationXPlusMouseDown);
      btnTranslationXPlus.MouseUp += new MouseEventHandler(OnBtnTranslationXPlusMouseUp);

      mInnerTranslationYMinus = GetMinusButtonFromCogNumericUpDown(numTranslationY);
      btnTranslationYMinus.MouseDown += new MouseEventHandler(OnBtnTranslationYMinusMouseDown);
      btnTranslationYMinus.MouseUp += new MouseEventHandler(OnBtnTranslationYMinusMouseUp);
      mInnerTranslationYPlus = GetPlusButtonFromCogNumericUpDown(numTranslationY);
      btnTranslationYPlus.MouseDown += new MouseEventHandler(OnBtnTranslationYPlusMouseDown);
      btnTranslationYPlus.MouseUp += new MouseEventHandler(OnBtnTranslationYPlusMouseUp);

      mInnerTranslationZMinus = GetMinusButtonFromCogNumericUpDown(numTranslationZ);
      btnTranslationZMinus.MouseDown += new MouseEventHandler(OnBtnTranslationZMinusMouseDown);
      btnTranslationZMinus.MouseUp += new MouseEventHandler(OnBtnTranslationZMinusMouseUp);
      mInnerTranslationZPlus = GetPlusButtonFromCogNumericUpDown(numTranslationZ);
      btnTranslationZPlus.MouseDown += new MouseEventHandler(OnBtnTranslationZPlusMouseDown);
      btnTranslationZPlus.MouseUp += new MouseEventHandler(OnBtnTranslationZPlusMouseUp);
      
      mInnerRotationXMinus = GetMinusButtonFromCogNumericUpDown(numRotationX);
      btnRotationXMinus.MouseDown += new MouseEventHandler(OnBtnRotationXMinusMouseDown);
      btnRotationXMinus.MouseUp += new MouseEventHandler(OnBtnRotationXMinusMouseUp);
      mInnerRotationXPlus = GetPlusButtonFromCogNumericUpDown(numRotationX);
      btnRotationXPlus.MouseDown += new MouseEventHandler(OnBtnRotationXPlusMouseDown);
      btnRotationXPlus.MouseUp += new MouseEventHandler(OnBtnRotationXPlusMouseUp);

      mInnerRotationYMinus = GetMinusButtonFromCogNumericUpDown(numRotationY);
      btnRotationYMinus.MouseDown += new MouseEventHandler(OnBtnRotationYMinusMouseDown);
      btnRotationYMinus.MouseUp += new MouseEventHandler(OnBtnRotationYMinusMouseUp);
      mInnerRotationYPlus = GetPlusButtonFromCogNumericUpDown(numRotationY);
      btnRotationYPlus.MouseDown += new MouseEventHandler(OnBtnRotationYPlusMouseDown);
      btnRotationYPlus.MouseUp += new MouseEventHandler(OnBtnRotationYPlusMouseUp);

      mInnerRotationZMinus = GetMinusButtonFromCogNumericUpDown(numRotationZ);
      btnRotationZMinus.MouseDown += new MouseEventHandler(OnBtnRotationZMinusMouseDown);
      btnRotationZMinus.MouseUp += new MouseEventHandler(OnBtnRotationZMinusMouseUp);
      mInnerRotationZPlus = GetPlusButtonFromCogNumericUpDown(numRotationZ);
      btnRotationZPlus.MouseDown += new MouseEventHandler(OnBtnRotationZPlusMouseDown);
      btnRotationZPlus.MouseUp += new MouseEventHandler(OnBtnRotationZPlusMouseUp);

      //degrees <-> radians switch button
      btnRotationDegRad.Click += new EventHandler(OnBtnRotationDegRadClick);
    }

    //fills the numeric-up-down controls with the current values
    private void SetupControls()
    {
      // A null subject or a null origin leaves all six fields at zero.
      Cog3DTransformRigid cog3DVisionOrigin = null;

      if (null != Subject)
      {
        cog3DVisionOrigin = Subject.Origin;
      }

      double translationX = 0;
      double translationY = 0;
      double translationZ = 0;

      double rotationX = 0;
      double rotationY = 0;
      double rotationZ = 0;

      if (null != cog3DVisionOrigin)
      {
        Cog3DVect3 translation = cog3DVisionOrigin.Translation;
        translationX = translation.X;
        translationY = translation.Y;
        translationZ = translation.Z;

        // The controls show Euler PELVILIA angles in radians. An origin of null shows zeros.
        Cog3DEulerPELVILIA rotation = cog3DVisionOrigin.Rotation.GetEulerPELVILIA();
        rotationX = rotation.X;
        rotationY = rotation.Y;
        rotationZ = rotation.Z;
      }

      // Without the flag, each assignment would run a ValueChanged handler and push that value
      // back through ModifyTranslation or ModifyRotation as a new origin.
      using(mWritingToControlFlag.StartUsing())
      {
        numTranslationX.Value = translationX;
        numTranslationY.Value = translationY;
        numTranslationZ.Value = translationZ;

        // These are radians; the converter on each field decides whether they appear as degrees.
        numRotationX.Value = rotationX;
        numRotationY.Value = rotationY;
        numRotationZ.Value = rotationZ;
      }
    }

    //when SubjectInUse is on (i.e.the tool is running) the user interaction with the NumericUpDown is disabled
    private void SetupEnablements()
    {
      // Three outcomes: in use disables everything; not in use without a subject disables all but
      // the floating-display button; otherwise everything is enabled.
      bool translationEnablement = true;
      bool rotationEnablement = true;
      bool disablingEnablement = true;

      if (SubjectInUse)
      {
        translationEnablement = false;
        rotationEnablement = false;
        disablingEnablement = false;
      }
      else
      {
        if (null == Subject)
        {
          translationEnablement = false;
          rotationEnablement = false;
        }
      }

      numTranslationX.Enabled = translationEnablement;
      numTranslationY.Enabled = translationEnablement;
      numTranslationZ.Enabled = translationEnablement;

      numRotationX.Enabled = rotationEnablement;
      numRotationY.Enabled = rotationEnablement;
      numRotationZ.Enabled = rotationEnablement;

      btnTranslationXMinus.Enabled = translationEnablement;
      btnTranslationXPlus.Enabled = translationEnablement;
      btnTranslationYMinus.Enabled = translationEnablement;
      btnTranslationYPlus.Enabled = translationEnablement;
      btnTranslationZMinus.Enabled = translationEnablement;
      btnTranslationZPlus.Enabled = translationEnablement;

      btnRotationXMinus.Enabled = rotationEnablement;
      btnRotationXPlus.Enabled = rotationEnablement;
      btnRotationYMinus.Enabled = rotationEnablement;
      btnRotationYPlus.Enabled = rotationEnablement;
      btnRotationZMinus.Enabled = rotationEnablement;
      btnRotationZPlus.Enabled = rotationEnablement;

      // Both buttons need a subject that is not in use, which is the translation condition.
      btnCenterOrigin.Enabled = translationEnablement;
      btnAlignOrigin.Enabled = translationEnablement;

      //deg/rad follows the rotation controls
      btnRotationDegRad.Enabled = rotationEnablement;

      //floating display disabled only while the subject is in use
      btnFloatingDisplay.Enabled = disablingEnablement;
    }

    //setup of the graphics
    private void SetupGeometryGraphic()
    {
      // Any exception inside is reported in a message box titled with mCaption, after the graphic
      // fields are reset.
      try
      {
        // Reset before rebuilding; the region field ends up null whenever the subject has no
        // Cog3DBox region.
        mRegionGraphic = null;
        mOriginXGraphic = null;
        mOriginYGraphic = null;
        mOriginYGraphic = null;

        //clears up all the display's graphic
        int count = mDisplay.GeometryGraphicsCount;
        // The count is read once and index 0 is removed each time, because each removal shifts the
        // rest down; with three graphics the loop removes at index 0 three times.
        for (int index = 0; index < count; index++)
        {
          mDisplay.RemoveGeometryGraphicByIndex(0);
        }

        //clears up floating display's graphic
        bool bFloatingDisplay = (null != mFloatingDisplayForm);
        // The floating window's display is fetched only when a window is open.
        Cog3DDisplayV2WF floatingDisplayFormWF = (bFloatingDisplay ? mFloatingDisplayForm.Display : null);
        if (bFloatingDisplay)
        {
          count = floatingDisplayFormWF.GeometryGraphicsCount;
          for (int index = 0; index < count; index++)
          {
            floatingDisplayFormWF.RemoveGeometryGraphicByIndex(0);
          }
        }

        //creates the geometry graphic for the current tool's state
        Cog3DTransformRigid transform = null;

        if (null != Subject)
        {
          transform = Subject.Origin;
        }

        // Each axis is 50 units long in the origin's own frame; for example an identity rotation
        // with translation (10, 0, 0) maps the origin to (10, 0, 0) and the X end to (60, 0, 0),
        // while a 90 degree rotation about Z would send the X end to (10, 50, 0).
        if (null != transform)
        {
          Cog3DVect3 origin = new Cog3DVect3(0d, 0d, 0d);
          Cog3DVect3 pointOnAxisX = new Cog3DVect3(50d, 0d, 0d);
          Cog3DVect3 pointOnAxisY = new Cog3DVect3(0d, 50d, 0d);
          Cog3DVect3 pointOnAxisZ = new Cog3DVect3(0d, 0d, 50d);

          Cog3DVect3 originMapped = transform.MapPoint(origin);
          Cog3DVect3 pointOnAxisXMapped = transform.MapPoint(pointOnAxisX);
          Cog3DVect3 pointOnAxisYMapped = transform.MapPoint(pointOnAxisY);
          Cog3DVect3 pointOnAxisZMapped = transform.MapPoint(pointOnAxisZ);

          Cog3DLineSeg lineSegX = new Cog3DLineSeg(originMapped, pointOnAxisXMapped, Cog3DShapeStateConstants.Selected);
          Cog3DLineSeg lineSegY = new Cog3DLineSeg(originMapped, pointOnAxisYMapped, Cog3DShapeStateConstants.Selected);
          Cog3DLineSeg lineSegZ = new Cog3DLineSeg(originMapped, pointOnAxisZMapped, Cog3DShapeStateConstants.Selected);

          // X, Y and Z are drawn red, green and blue; each segment is created with the Selected
          // shape state.
          mOriginXGraphic = new Cog3DLineSegGraphic(lineSegX);
          mOriginXGraphic.Color = CogColorConstants.Red;
          mOriginYGraphic = new Cog3DLineSegGraphic(lineSegY);
          mOriginYGraphic.Color = CogColorConstants.Green;
          mOriginZGraphic = new Cog3DLineSegGraphic(lineSegZ);
          mOriginZGraphic.Color = CogColorConstants.Blue;
        }

        Cog3DGeometryGraphicBase originXGraphic = mOriginXGraphic;
        Cog3DGeometryGraphicBase originYGraphic = mOriginYGraphic;
        Cog3DGeometryGraphicBase originZGraphic = mOriginZGraphic;

        //displays the train region
        Cog3DBox region = null;

        if (null != Subject)
        {
          region = Subject.TrainRegion as Cog3DBox;
        }

        if (null != region)
        {
          mRegionGraphic = new Cog3DBoxGraphic(region);
          mRegionGraphic.Color = CogColorConstants.Cyan;
          mRegionGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.Selected;
          // Opacity 0.3 makes the box semi-transparent.
          mRegionGraphic.Opacity = 0.3;
        }

        Cog3DGeometryGraphicBase regionGraphic = mRegionGraphic;

        //adds the graphics if a visionData is rendered
        if (mDisplay.VisionDataGraphicsCount > 0)
        {
          // Region and axes are attached under the first vision data graphic; when the display has
          // none, nothing is added here and SetupVisionDataGraphic attaches them once data is
          // shown.
          Cog3DVisionDataGraphicBase vdg = mDisplay.GetVisionDataGraphic(0);

          if (null != regionGraphic)
          {
            mDisplay.Add(regionGraphic, vdg, "__default");
          }

          if (null != originXGraphic && null != originYGraphic && null != originZGraphic)
          {
            mDisplay.Add(originXGraphic, vdg, "__default");
            mDisplay.Add(originYGraphic, vdg, "__default");
            mDisplay.Add(originZGraphic, vdg, "__default");
          }
        }

        //adds the graphics to the floating display
        if (bFloatingDisplay && floatingDisplayFormWF.VisionDataGraphicsCount > 0)
        {
          // The same graphic objects are added to both displays.
          Cog3DVisionDataGraphicBase vdg = floatingDisplayFormWF.GetVisionDataGraphic(0);
          if (null != regionGraphic)
          {
            floatingDisplayFormWF.Add(regionGraphic, vdg, "__default");
          }

          if (null != originXGraphic && null != originYGraphic && null != originZGraphic)
          {
            floatingDisplayFormWF.Add(originXGraphic, vdg, "__default");
            floatingDisplayFormWF.Add(originYGraphic, vdg, "__default");
            floatingDisplayFormWF.Add(originZGraphic, vdg, "__default");
          }
        }
      }
      catch (Exception ex)
      {
        mRegionGraphic = null;
        mOriginXGraphic = null;
        mOriginYGraphic = null;
        mOriginYGraphic = null;

        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Rebuilds from TrainVisionData; when the data fails the 3D check, both displays stay empty
    /// and mVisionDataGraphic stays null. Exceptions here are swallowed without a message, unlike
    /// in SetupGeometryGraphic.
    /// </summary>
    private void SetupVisionDataGraphic()
    {
      try
      {
        mVisionDataGraphic = null;

        //vision data level's graphics
        bool bFloatingDisplay = (null != mFloatingDisplayForm);
        Cog3DDisplayV2WF floatingDisplayFormWF = (bFloatingDisplay ? mFloatingDisplayForm.Display : null);

        //creates the default graphic
        mDisplay.Clear();
        if (bFloatingDisplay)
        {
          floatingDisplayFormWF.Clear();
        }

        // Null while the subject is in use or absent.
        IPellaRioData trainVisionData = this.TrainVisionData;

        if (!Cog3DVisionDataUtils.Is3DInputVisionData(trainVisionData))
        {
          return;
        }

        mVisionDataGraphic = Cog3DGraphicFactory.Create(trainVisionData, false);
        // Added without a parent graphic; the region and axes are then added under it.
        mDisplay.Add(mVisionDataGraphic, "__default");
        if (bFloatingDisplay)
        {
          floatingDisplayFormWF.Add(mVisionDataGraphic, "__default");
        }

        //region graphic shares the visionData graphic too
        if (null != mRegionGraphic)
        {
          mDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
          if (bFloatingDisplay)
          {
            floatingDisplayFormWF.Add(mRegionGraphic, mVisionDataGraphic, "__default");
          }
        }

        //the same for the origin graphics
        if (null != mOriginXGraphic && null != mOriginYGraphic && null != mOriginZGraphic)
        {
          mDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
          mDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
          mDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
          if (bFloatingDisplay)
          {
            floatingDisplayFormWF.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
            floatingDisplayFormWF.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
            floatingDisplayFormWF.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
          }
        }

        // Fitting runs after all graphics are added, so the view frames the whole scene; the
        // floating display is fitted the same way.
        mDisplay.FitView();

        if (bFloatingDisplay)
        {
          floatingDisplayFormWF.FitView();
        }
      }
      catch (Exception)
      {
        mVisionDataGraphic = null;
      }
    }

    //user pressed the "center origin" botton
    //we need at least one train region and a a transform (the origin), then we can keep the same
    //rotation but change its translation (the origin moves to the train region's center)
    private void OnBtnCenterOriginClick(object sender, EventArgs e)
    {
      //this feature is not available when the tool is running
      if (SubjectInUse)
        return;

      //tool exists?
      if (null == Subject)
        return;

      //do we have a region?
      Cog3DBox region = Subject.TrainRegion as Cog3DBox;
      if (null == region)
        return;

      //the region determines the new origin's translation
      try
      {
        // A null Subject.Origin throws here, and the catch below reports it.
        Cog3DTransformRotation newOriginRotation = Subject.Origin.Rotation;
        // region.Center is given in the region's selected space.
        Cog3DVect3 newOriginTranslation = region.Center;

        //visionData has its own origin?
        //We need to map the point according to the VisionData's space
        CogImage16Range visionDataImage16Range = Subject.TrainVisionData as CogImage16Range;
        if (null != visionDataImage16Range)
        {
          // For range image data, the image's transform between "." and the region's
          // SelectedSpaceName3D maps the center; for other vision data the center is used
          // unmapped.
          ICog3DTransform t = visionDataImage16Range.GetTransform3D(".", region.SelectedSpaceName3D);
          newOriginTranslation = t.MapPoint(newOriginTranslation);
        }

        // Only the translation moves; for example a box centered at (5, 5, 2) with no space
        // mapping puts the origin at (5, 5, 2) with its old rotation.
        Cog3DTransformRigid newOrigin = new Cog3DTransformRigid(newOriginRotation, newOriginTranslation);
        Subject.Origin = newOrigin;

        // Lets electric mode react to the new origin.
        RunIfElectric(); //open3938
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    
    /// <summary>
    /// Returns rigid transforms unchanged, pads a pure rotation with zero translation, and accepts
    /// a linear transform only when its matrix is a rotation; null throws ArgumentNullException and
    /// every other case throws ArgumentException with a localized message.
    /// </summary>
    private Cog3DTransformRigid MakeCog3DTransformRigid(ICog3DTransform aTransform )
    {
      if(aTransform == null)
      {
        throw new ArgumentNullException("MakeCog3DTransformRigid");
      }

      if(aTransform is Cog3DTransformRigid)
      {
        return aTransform as Cog3DTransformRigid;
      }

      if(aTransform is Cog3DTransformRotation)
      {
        return new Cog3DTransformRigid(aTransform as Cog3DTransformRotation,new Cog3DVect3(0,0,0));
      }

      if(aTransform is Cog3DTransformLinear)
      {
        Cog3DTransformLinear linearTransform = aTransform as Cog3DTransformLinear;
        Cog3DMatrix3x3 linearMatrix = linearTransform.GetMatrix();
        // Scale or shear makes IsRotation false, and the transform falls through to the exception
        // below.
        if(linearMatrix.IsRotation)
        {
          return new Cog3DTransformRigid(new Cog3DTransformRotation(linearMatrix),linearTransform.Translation);
        }
      }

      throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCog3DTransformNotRigid"));
    }

    //user pressed the "align origin" botton
    //we need at least one train region and a a transform (the origin),then we can keep the same position
    //the origin was, changing its rotation that now is train region's frame
    private void OnBtnAlignOriginClick(object sender, EventArgs e)
    {
      //this feature is not available when the tool is running
      if (SubjectInUse)
        return;

      //tool exists?
      if (null == Subject)
        return;

      //train region exists?
      Cog3DBox region = Subject.TrainRegion as Cog3DBox;
      if (null == region)
        return;

      //we need the translation of the origin and the frame of the train region
      try
      {
        // The current position is kept; a null Subject.Origin throws here and is reported by the
        // catch.
        Cog3DVect3 newOriginTranslation = Subject.Origin.Translation;
        // The box's pose relative to a scaled unit box; only its rotation part is used below.
        Cog3DTransformRigid newOriginRotation = region.GetShapeFromScaledUnitBox();

        //visionData has its own origin?
        //We need to map the point according to the VisionData's space
        CogImage16Range visionDataImage16Range = Subject.TrainVisionData as CogImage16Range;
        if (null != visionDataImage16Range)
        {
          ICog3DTransform t3d = visionDataImage16Range.GetTransform3D(".", region.SelectedSpaceName3D);
          Cog3DTransformRigid t = MakeCog3DTransformRigid(t3d);
          
          // Compose applies its argument first, so the box frame is expressed through t in the
          // image's "." space.
          newOriginRotation = t.Compose(newOriginRotation);
        }

        // The translation of the composed transform is dropped; only its rotation is combined with
        // the old translation.
        Cog3DTransformRigid newOrigin = new Cog3DTransformRigid(newOriginRotation.Rotation, newOriginTranslation);
        Subject.Origin = newOrigin;

        RunIfElectric(); //open3938
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    #region Manual handling of the numeric up/down controls
    /// <summary>
    /// Forwarding is skipped while the subject is in use; if that state turns on between a press
    /// and its release, the release is not forwarded.
    /// </summary>
    private void OnBtnTranslationXMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerTranslationXMinus);
    }

    /// <summary>
    /// Releases the inner X minus spinner pressed by the handler above.
    /// </summary>
    private void OnBtnTranslationXMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerTranslationXMinus);
    }

    private void OnBtnTranslationXPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerTranslationXPlus);
    }

    private void OnBtnTranslationXPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerTranslationXPlus);
    }

    /// <summary>
    /// The Y and Z translation handlers forward to their own inner spinners in the same down/up
    /// pairs.
    /// </summary>
    private void OnBtnTranslationYMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerTranslationYMinus);
    }

    private void OnBtnTranslationYMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerTranslationYMinus);
    }

    private void OnBtnTranslationYPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerTranslationYPlus);
    }

    private void OnBtnTranslationYPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerTranslationYPlus);
    }

    private void OnBtnTranslationZMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerTranslationZMinus);
    }

    private void OnBtnTranslationZMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerTranslationZMinus);
    }

    private void OnBtnTranslationZPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerTranslationZPlus);
    }

    private void OnBtnTranslationZPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerTranslationZPlus);
    }

    /// <summary>
    /// Rotation handlers work the same way; the inner spinners step by the Increment set for the
    /// current unit.
    /// </summary>
    private void OnBtnRotationXMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerRotationXMinus);
    }

    private void OnBtnRotationXMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerRotationXMinus);
    }

    private void OnBtnRotationXPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerRotationXPlus);
    }

    private void OnBtnRotationXPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerRotationXPlus);
    }

    private void OnBtnRotationYMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerRotationYMinus);
    }

    private void OnBtnRotationYMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerRotationYMinus);
    }

    /// <summary>
    /// Stepping Y is still bounded by the exclusive Y limits of numRotationY.
    /// </summary>
    private void OnBtnRotationYPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerRotationYPlus);
    }

    private void OnBtnRotationYPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerRotationYPlus);
    }

    private void OnBtnRotationZMinusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerRotationZMinus);
    }

    private void OnBtnRotationZMinusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerRotationZMinus);
    }

    /// <summary>
    /// Last pair: Z rotation, forwarded like the others.
    /// </summary>
    private void OnBtnRotationZPlusMouseDown(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseDown(mInnerRotationZPlus);
    }

    private void OnBtnRotationZPlusMouseUp(object sender, MouseEventArgs e)
    {
      if (SubjectInUse)
        return;

      SendMessageMouseUp(mInnerRotationZPlus);
    }
    #endregion Manual handling of the numeric up/down controls

    //displays the floating 3D display
    private void OnBtnFloatingDisplayClick(object sender, EventArgs e)
    {
      //avoid multiple displays
      if (SubjectInUse)
        return;

      // Only one floating window at a time; a second click while one is open does nothing.
      if (null != mFloatingDisplayForm)
        return;

      try
      {
        // The wait cursor lasts for form creation, filling and showing.
        using (new CogWaitCursor())
        {
          mFloatingDisplayForm = new Cog3DDisplayV2Form();
          mFloatingDisplayForm.Text = mCaption;

          Cog3DDisplayV2WF display = mFloatingDisplayForm.Display;

          // This handler clears mFloatingDisplayForm when the window closes, so a new one can then
          // be opened.
          mFloatingDisplayForm.FormClosed += new FormClosedEventHandler(OnFloatingDisplayFormClosed);

          //fills the 3D display with the graphics we own
          if (null != mVisionDataGraphic)
          {
            // Graphics are copied only when a vision data graphic exists; otherwise the window
            // opens empty and is filled by the next SetupVisionDataGraphic.
            display.Add(mVisionDataGraphic, "__default");
            if (null != mRegionGraphic)
            {
              display.Add(mRegionGraphic, mVisionDataGraphic, "__default");
            }

            if (null != mOriginXGraphic && null != mOriginYGraphic && null != mOriginZGraphic)
            {
              display.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
              display.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
              display.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
            }
            
            display.FitView();
          }

          // Show is modeless, so the window stays open beside the control and the graphics methods
          // keep mirroring into it.
          mFloatingDisplayForm.Show();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    //user closed the floating 3D display form
    private void OnFloatingDisplayFormClosed(object sender, FormClosedEventArgs e)
    {
      if (null != mFloatingDisplayForm)
      {
        // Removing a new delegate instance works because delegate removal matches on target and
        // method.
        mFloatingDisplayForm.FormClosed -= new FormClosedEventHandler(OnFloatingDisplayFormClosed);
      }

      //deallocate the object
      mFloatingDisplayForm = null;
    }

    #region Units handling

    /// <summary>
    /// ConvertTo turns the stored radians into displayed degrees and ConvertFrom turns typed
    /// degrees back into radians; for example a typed 90 becomes about 1.5708.
    /// </summary>
    private class RadToDegConverter : ICogDoubleConverter
    {
      public double ConvertTo(double radianValue)
      {
        return (radianValue * mRadToDegFactor);
      }

      public double ConvertFrom(double degreeValue)
      {
        return (degreeValue * mDegToRadFactor);
      }
    }

    //user switch from deg to rad/rad to deg
    private void OnBtnRotationDegRadClick(object sender, EventArgs e)
    {
      // A converter on numRotationX means degrees are on screen; the click removes it to show raw
      // radians, or restores it, switching increments and Y limits with it.
      bool bRadDisplayed = (null != numRotationX.ValueConverter);

      ICogDoubleConverter converter = (bRadDisplayed ? null : mRadToDegConverter);

      //required by the CogNumericControlBase
      double increment = (bRadDisplayed ? mDegToRadFactor : 1d);
      // In radian mode the Y limits are ±1.5707945814656445, which is 89.9999 times
      // mDegToRadFactor, so both modes allow the same angle range.
      double rotationYMaximum = (bRadDisplayed ? 1.5707945814656445 : 89.9999);
      double rotationYMinimum = (bRadDisplayed ? -1.5707945814656445 : -89.9999);

      //buttons
      string unitText = (bRadDisplayed ? CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkRad") : 
                                         CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkDeg"));

      //changes the rotation units
      numRotationX.ValueConverter = converter;
      numRotationX.Increment = increment;

      numRotationY.ValueConverter = converter;
      numRotationY.Increment = increment;
      // Limits are set in displayed units; the X and Z fields keep their defaults.
      numRotationY.Minimum = rotationYMinimum;
      numRotationY.Maximum = rotationYMaximum;

      numRotationZ.ValueConverter = converter;
      numRotationZ.Increment = increment;

      // The button names the unit now shown: RkRad after switching to radians, RkDeg after
      // switching back.
      btnRotationDegRad.Text = unitText;
    }
    #endregion

    /// <summary>
    /// Replaces one translation coordinate and keeps the rest of the origin; for example origin
    /// translation (5, 6, 7) with index 1 and value 2 becomes (5, 2, 7). An index outside 0 to 2
    /// returns without a change, and there is no SubjectInUse check here.
    /// </summary>
    private void ModifyTranslation(int index, double dValue)
    {
      if (null == Subject)
        return;

      Cog3DTransformRigid currentOrigin = Subject.Origin;
      Cog3DTransformRotation currentRotation = currentOrigin.Rotation;
      Cog3DVect3 currentTranslation = currentOrigin.Translation;

      double translationX = currentTranslation.X;
      double translationY = currentTranslation.Y;
      double translationZ = currentTranslation.Z;

      if (0 == index)
      {
        translationX = dValue;
      }
      else if (1 == index)
      {
        translationY = dValue;
      }
      else if (2 == index)
      {
        translationZ = dValue;
      }
      else
      {
        return;
      }

      Cog3DVect3 newTranslation = new Cog3DVect3(translationX, translationY, translationZ);

      // The rotation is reused unchanged, only the translation is new.
      Cog3DTransformRigid newOrigin = new Cog3DTransformRigid(currentRotation, newTranslation);

      try
      {
        // Errors from the subject's setter are shown in a message box titled with mCaption.
        Subject.Origin = newOrigin;

        RunIfElectric(); //open3938
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// While in use, the call is queued with the index and value boxed in an object array, so the
    /// value read from the field now is the one applied later; otherwise it runs at once.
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

    //for rotation around Y, the Y value represents the angle between the Z axes. Therefore,
    //we need to compose an additional rotation matrix around the Y axis. However, the original
    //Z axis may have been rotated by the two other angles. Therefore, we must maintain the original
    //X and Z rotation.
    private Cog3DTransformRigid ComputeNewOriginRotatedAroundY(Cog3DTransformRigid aInitialOrigin, double dValue)
    {
      // The translation is kept; only the rotation changes.
      Cog3DVect3 translation = aInitialOrigin.Translation;
      Cog3DEulerPELVILIA initialEuler = aInitialOrigin.Rotation.GetEulerPELVILIA();
      double angleX = initialEuler.X;
      double currentAngleY = initialEuler.Y;
      double angleZ = initialEuler.Z;

      //the Y angle value delta determines the new rotation matrix around the Y axis
      double newAngleY = dValue - currentAngleY;

      //Euler X, Y, Z
      Cog3DVect3 x = new Cog3DVect3(1d, 0d, 0d);
      Cog3DVect3 y = new Cog3DVect3(0d, 1d, 0d);
      Cog3DVect3 z = new Cog3DVect3(0d, 0d, 1d);

      // Rotations are built about the fixed unit axes with the current Euler X, Y and Z angles.
      Cog3DAxisAngle axisAngleX = new Cog3DAxisAngle(x, angleX);
      Cog3DAxisAngle axisAngleY = new Cog3DAxisAngle(y, currentAngleY);
      Cog3DAxisAngle axisAngleZ = new Cog3DAxisAngle(z, angleZ);
      Cog3DAxisAngle axisAngleNewY = new Cog3DAxisAngle(y, newAngleY);

      Cog3DTransformRotation rotationMatrixX = new Cog3DTransformRotation(axisAngleX);
      Cog3DTransformRotation rotationMatrixCurrentY = new Cog3DTransformRotation(axisAngleY);
      Cog3DTransformRotation rotationMatrixZ = new Cog3DTransformRotation(axisAngleZ);

      //the delta rotation around Y is added to the current Y rotation, keeping the original
      //X rotation first and the original Z rotation last.
      //Note, that the Compose function takes the order of the function right to left.
      Cog3DTransformRotation rotationMatrixNewY = new Cog3DTransformRotation(axisAngleNewY);
      // With current Y 0.2 and dValue 0.5, the delta is 0.3, and Ry(0.3) after Ry(0.2) equals
      // Ry(0.5), so the result is X first, then a total Y of 0.5, then Z, with X and Z taken
      // unchanged.
      Cog3DTransformRotation composeXThenY = rotationMatrixNewY.Compose(rotationMatrixCurrentY).Compose(rotationMatrixX);
      Cog3DTransformRotation newCombineRotation = rotationMatrixZ.Compose(composeXThenY);

      Cog3DTransformRigid newOrigin = new Cog3DTransformRigid(newCombineRotation, translation);

      return newOrigin;
    }

    /// <summary>
    /// Rebuilds the rotation from the Euler triple with one angle replaced; index 0 sets X and
    /// index 2 sets Z, while any other index rebuilds the current rotation unchanged.
    /// </summary>
    private Cog3DTransformRigid ComputeNewOriginRotatedAroundXorZ(Cog3DTransformRigid aInitialOrigin, int index, double dValue)
    {
      Cog3DVect3 translation = aInitialOrigin.Translation;
      Cog3DEulerPELVILIA initialEuler = aInitialOrigin.Rotation.GetEulerPELVILIA();
      double angleX = initialEuler.X;
      double angleY = initialEuler.Y;
      double angleZ = initialEuler.Z;

	  //the new Euler-matrix should take the new angles also combined with the
	  //original angles to form a new rotation matrix.
      if (0 == index)
      {
        angleX = dValue;
      }
      else if (2 == index)
      {
        angleZ = dValue;
      }

      Cog3DTransformRotation newRotation = new Cog3DTransformRotation(new Cog3DEulerPELVILIA(angleX, angleY, angleZ));
      return new Cog3DTransformRigid(newRotation, translation);
    }

    private void ModifyRotation(int index, double dValue)
    {
      if (null == Subject)
        return;

      Cog3DTransformRigid currentOrigin = Subject.Origin;
      // Index 1 goes through the Y path; every other index goes through the X/Z path.
      Cog3DTransformRigid newOrigin = (1 == index ? ComputeNewOriginRotatedAroundY(currentOrigin, dValue) : ComputeNewOriginRotatedAroundXorZ(currentOrigin, index, dValue));

      try
      {
        Subject.Origin = newOrigin;

        RunIfElectric(); //open3938
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Same queuing rule as ModifyTranslationSafely.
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

    //user changed one of the X, Y or Z component of the translation. A new origin is created
    //and it becomes the new Origin of the current tool.
    //The rotational part of the new origin is copied from the current tool, while
    //it is evaluated the translation part
    //Pass the info about the modified value by thunking the parameters to prevent possible interleaved execution
    //when the SubjectInUse state is on: the modification is then queued.
    private void OnNumTranslationXValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse)
      {
        return;
      }

      // X translation uses index 0, Y index 1 and Z index 2 in ModifyTranslation.
      double dValue = numTranslationX.Value;

      ModifyTranslationSafely(0, dValue);
    }

    private void OnNumTranslationYValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse)
      {
        return;
      }

      double dValue = numTranslationY.Value;

      // Index 1 selects the Y coordinate.
      ModifyTranslationSafely(1, dValue);
    }

    private void OnNumTranslationZValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse)
      {
        return;
      }

      double dValue = numTranslationZ.Value;

      ModifyTranslationSafely(2, dValue);
    }

    //User modified one of the control of the rotation.
    //A new origin is created using the current translation and a changed rotation,
    //and it becomes the new Origin of the current tool.
    private void OnNumRotationXValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse)
      {
        return;
      }

      // The rotation value is read in radians whatever unit the field shows.
      double dValue = numRotationX.Value;

      ModifyRotationSafely(0, dValue);
    }

    private void OnNumRotationYValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse)
      {
        return;
      }

      // Index 1 sends the edit through ComputeNewOriginRotatedAroundY.
      double dValue = numRotationY.Value;

      ModifyRotationSafely(1, dValue);
    }

    private void OnNumRotationZValueChanged(object sender, EventArgs e)
    {
      if (mWritingToControlFlag.InUse)
      {
        return;
      }

      double dValue = numRotationZ.Value;

      // Index 2 replaces the Z Euler angle.
      ModifyRotationSafely(2, dValue);
    }
    #endregion Private events

    #region Dispose

    //inherited from IDisposable
    protected override void Dispose(bool disposing)
    {
      // Only on explicit disposal: gates, the embedded display and any floating window are
      // released and their fields nulled, then the designer components; the base runs last in both
      // cases.
      if (disposing)
      {
        foreach (ICogGate gate in mGates)
        {
          gate.Dispose();
        }

        if (null != mDisplay)
        {
          mDisplay.Dispose();
          mDisplay = null;
        }

        if (null != mFloatingDisplayForm)
        {
          // The field is nulled here whether or not the close handler runs.
          mFloatingDisplayForm.Dispose();
          mFloatingDisplayForm = null;
        }

        if (null != components)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #endregion Dispose

    #region Nested types

    /// <summary>
    /// Matches ModifyTranslation and ModifyRotation, so either can be queued with an int index and
    /// a double value.
    /// </summary>
    private delegate void IndexDoubleDelegate(int index, double dValue);

    #endregion Nested types
  }
}
