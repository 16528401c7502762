/*
 * Provides a Windows Forms editor for a 3D PatMax search region: a combo box chooses no region or
 * a box, a child box editor edits the box, and an embedded 3D display, plus an optional floating
 * display window, shows the vision data with the box and an origin axis triad attached to it. The
 * Subject (the region shape) goes out to the child editor through EstablishShapeControl and comes
 * back through the child's SubjectChanged event. Display content is rebuilt in two layers:
 * SetupVisionDataGraphic clears the displays and adds the vision data graphic, while
 * SetupGeometryGraphic replaces only the box and axis graphics attached to it. The region-setting
 * and box-modifying methods queue their work as delegates while the subject is in use.
 */
#region Using Directives

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Controls.Resources;
using Cognex.VisionPro3D.Cog3DPatMax;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

#endregion

namespace Cognex.VisionPro3D.Implementation.Internal
{
  [System.ComponentModel.ToolboxItem(true)]
  public class Cog3DPatMaxRegionEditV2 : CogEditControlBaseV2
  {
    #region Type Definitions

    /// <summary>
    /// Signature used to queue a size, translation or rotation edit, where index 0, 1 or 2 selects
    /// the X, Y or Z component.
    /// </summary>
    private delegate void IndexDoubleDelegate(int index, double dValue);

    /// <summary>
    /// Signature used to queue SetRegion with the box to install, or null for no region.
    /// </summary>
    private delegate void BoxDelegate(Cog3DBox aBox);

    #endregion

    #region Private Fields

    /// <summary>
    /// Rigid transform used only to place the three origin axis segments; null means no axes are
    /// drawn.
    /// </summary>
    private Cog3DTransformRigid mOrigin;
    private Cog3DLineSegGraphic mOriginXGraphic;
    private Cog3DLineSegGraphic mOriginYGraphic;
    private Cog3DLineSegGraphic mOriginZGraphic;
    private string mCaption;
    /// <summary>
    /// Vision data shown behind the region; it is also forwarded to the child box editor.
    /// </summary>
    private IPellaRioData mVisionData;
    /// <summary>
    /// Graphic built from mVisionData, or null when the data is not 3D input or creation failed;
    /// the region and axis graphics are attached to it.
    /// </summary>
    private Cog3DVisionDataGraphicBase mVisionDataGraphic;
    /// <summary>
    /// Box graphic for the current Cog3DBox subject, or null when the subject is not a box.
    /// </summary>
    private Cog3DBoxGraphic mRegionGraphic;
    private Cog3DDisplayV2WF mDisplay;
    /// <summary>
    /// Floating display window; it is non-null only while the window is open, and the closed
    /// handler resets it so the button can open a new one.
    /// </summary>
    private Cog3DDisplayV2Form mFloatingDisplayForm;
    /// <summary>
    /// Raised while code writes to cboRegionShape, so the selection handler and the child-subject
    /// handler ignore changes made by the control itself.
    /// </summary>
    private CogInUseFlag mWritingToControlFlag;
    private System.ComponentModel.IContainer components;
    private Cog3DPatMaxBoxRegionEditV2 ctlBoxRegionEdit;
    private System.Windows.Forms.Panel pnlDisplay;
    private System.Windows.Forms.Button btnFloatingDisplay;
    private System.Windows.Forms.ComboBox cboRegionShape;
    private System.Windows.Forms.Label lblRegionShape;

    #endregion

    #region Constructors

    public Cog3DPatMaxRegionEditV2()
      : this(false, false)
    {
    }

    /// <summary>
    /// The base is always constructed with subjectInUse false, and the real value is applied as the
    /// last step, after every control, display and graphic has been built.
    /// </summary>
    public Cog3DPatMaxRegionEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      // Creates the child controls, which every later step uses.
      InitializeComponent();

      // Created before InitializeControls and SetupControls, which both reach code that reads this
      // flag.
      mWritingToControlFlag = new CogInUseFlag();

      // Runs before the real display is created, so the native display infrastructure is
      // initialized first.
      InitializeDisplayEnvironment();

      // Localize all the strings
      LocalizeStrings();

      // Creates mDisplay, which SetupVisionDataGraphic and SetupGeometryGraphic below require.
      InitializeControls();

      SetupControls();
      SetupEnablements();
      SetupVisionDataGraphic();
      SetupGeometryGraphic();

      SubjectInUse = subjectInUse;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Text used as the title of error message boxes and of the floating display window.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Caption
    {
      get { return mCaption; }
      set
      {
        if (mCaption == value)
          return;

        mCaption = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ICog3DShape Subject
    {
      // Cast of the base subject; it throws InvalidCastException if the base holds an object that
      // does not implement ICog3DShape.
      get { return (ICog3DShape)GetSubject(); }
      set
      {
        // After the base stores the subject, the same shape is pushed into the child box editor so
        // both controls edit one object.
        SetSubject(value);

        EstablishShapeControl();
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPellaRioData VisionData
    {
      get { return mVisionData; }
      set
      {
        if (mVisionData == value)
          return;

        mVisionData = value;

        // Forwarded before the graphics are rebuilt so the child editor and this display see the
        // same data.
        ctlBoxRegionEdit.VisionData = value;

        // Clears both displays and re-adds the vision data graphic together with any region and
        // axis graphics that already exist.
        SetupVisionDataGraphic();
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DTransformRigid Origin
    {
      get { return mOrigin; }
      set
      {
        if (mOrigin == value)
          return;

        mOrigin = value;

        // Rebuilds the box and axis graphics so the triad follows the new origin.
        SetupGeometryGraphic();
      }
    }

    #endregion

    #region Overridables

    /// <summary>
    /// Full refresh for a new subject: combo selection, enablements, and the region and axis
    /// graphics.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      SetupControls();
      SetupEnablements();
      SetupGeometryGraphic();
    }

    /// <summary>
    /// Only the enable state depends on SubjectInUse, so nothing else is refreshed.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();

      SetupEnablements();
    }

    /// <summary>
    /// A value change can only flip the combo between None and Box, so only the controls are
    /// refreshed; the graphics are left as they are.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      SetupControls();
    }

    #endregion

    #region Private Methods

    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
    }

    private static string WrapLocalizeString(string key)
    {
      // Localized text wrapped at a width of 100.
      return CogHandy.WrapText(LocalizeString(key), 100);
    }

    private void ToolTipSet(System.Windows.Forms.Control target, string key)
    {
      // Wraps the localized text at the same width of 100 that WrapLocalizeString uses.
      this.mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cog3DResourceKeys), key), 100));
    }

    private void LocalizeStrings()
    {
      lblRegionShape.Text = LocalizeString("RkAlignEditRegionShape");
      btnFloatingDisplay.Text = LocalizeString("RkAlignEditFloatingDisplay");

      ToolTipSet(lblRegionShape, "RkAlignEditRegionShapeTipText");
      ToolTipSet(cboRegionShape, "RkAlignEditRegionShapeTipText");
    }

    /// <summary>
    /// Runs the electric delegate immediately after an edit, but only when the subject is not in
    /// use, a subject exists and the electric provider is active.
    /// </summary>
    private void RunIfElectric()
    {
      if (SubjectInUse == true)
        return;
      if (Subject == null)
        return;
      if (mElectricProvider.Active)
        mPropertyProvider.ExecuteElectricDelegate();
    }

    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);

    private void SendMessageMouseDown(Button btnTarget)
    {
      // Sends message 513 with zero parameters straight to the button's window handle through the
      // user32 SendMessage call.
      SendMessage(btnTarget.Handle, 513, 0, IntPtr.Zero);
    }

    private void SendMessageMouseUp(Button btnTarget)
    {
      // Sends message 514 with zero parameters to the button's window handle.
      SendMessage(btnTarget.Handle, 514, 0, IntPtr.Zero);
    }

    private Button GetButtonFromCogNumericUpDown(string sName, CogNumericUpDown ctlNum)
    {
      // Walks the named child controls pnlBackground, then pnlUpDown, then sName; a missing panel
      // makes the string indexer return null and the next .Controls access throws, while a
      // non-Button final control yields null.
      return ctlNum.Controls["pnlBackground"].Controls["pnlUpDown"].Controls[sName] as Button; 
    }

    private Button GetPlusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
    {
      return GetButtonFromCogNumericUpDown("btnUp", ctlNum);
    }

    private Button GetMinusButtonFromCogNumericUpDown(CogNumericUpDown ctlNum)
    {
      return GetButtonFromCogNumericUpDown("btnDown", ctlNum);
    }

    private void InitializeDisplayEnvironment()
    {
      // A throwaway display is created and disposed only for its side effect on native
      // initialization; any failure is swallowed, and the constructor goes on to create the real
      // display anyway.
      try // To native initiailize display infrastructure
      { 
        Cog3DDisplayV2WF tempDisplay = new Cog3DDisplayV2WF();
        tempDisplay.Dispose();
      }
      catch(Exception)
      {
        // at least we tried
      }
    }

    private void InitializeControls()
    {
      mDisplay = new Cog3DDisplayV2WF();
      mDisplay.Dock = DockStyle.Fill;
      // The display fills pnlDisplay, and every later graphic operation goes through this
      // instance.
      this.pnlDisplay.Controls.Add(mDisplay);

      mCaption = "";

      // Everything starts empty, and the Setup methods fill these fields later.
      mFloatingDisplayForm = null;
      mVisionDataGraphic = null;
      mRegionGraphic = null;
      mOriginXGraphic = null;
      mOriginYGraphic = null;
      mOriginZGraphic = null;

      btnFloatingDisplay.Click += new System.EventHandler(OnBtnFloatingDisplayClick);

      cboRegionShape.Items.Add(LocalizeString("RkAlignEditRegionShapeNone"));
      cboRegionShape.Items.Add(LocalizeString("RkAlignEditRegionShapeBox"));
      // The initial selection is set before the handler is attached, so it creates no region.
      cboRegionShape.SelectedIndex = 0;
      cboRegionShape.SelectedIndexChanged += new System.EventHandler(OnCboRegionShapeSelectedIndexChanged);

      // Registers the child box editor with the base; its SubjectChanged event is then routed back
      // into this control's Subject.
      RegisterComponent(ctlBoxRegionEdit, true, true);
      ctlBoxRegionEdit.SubjectChanged += new EventHandler(ctlRegionEditBoxGraphic_SubjectChanged);
    }

    /// <summary>
    /// Copies the child editor's subject into this control, but only when this control is not in
    /// use, is not writing to its own controls, and already has a subject, so a child change never
    /// creates a region here.
    /// </summary>
    void ctlRegionEditBoxGraphic_SubjectChanged(object sender, EventArgs e)
    {
      if (SubjectInUse == true)
        return;

      if (mWritingToControlFlag.InUse == true)
        return;

      var box = ctlBoxRegionEdit.Subject;
      // Setting Subject also calls EstablishShapeControl, which hands the same box back to the
      // child editor.
      if (Subject != null)
        Subject = box;
    }

    // Respond to a subject change by updating the user interface.
    private void SetupControls()
    {
      Cog3DBox subj = null;
      if (Subject != null)
      {
        subj = Subject as Cog3DBox;
      }

      if (subj != null)
      {
        var size = subj.Size;
        var xsize = size.X;
        var ysize = size.Y;
        var zsize = size.Z;

        Cog3DTransformRigid scaledUnitBoxPose = subj.GetShapeFromScaledUnitBox();
        var translation = scaledUnitBoxPose.Translation;
        var xtrans = translation.X;
        var ytrans = translation.Y;
        var ztrans = translation.Z;

        Cog3DTransformRotation afr = scaledUnitBoxPose.Rotation;

        Cog3DEulerPELVILIA ezyx = afr.GetEulerPELVILIA();
        var xrot = ezyx.X;
        var yrot = ezyx.Y;
        var zrot = ezyx.Z;
      }

      // Index 0 is None and index 1 is Box, in the order the items were added in
      // InitializeControls; any non-box subject also maps to None.
      var newSelectedIndex = 0;
      if (subj != null)
      {
        newSelectedIndex = 1;
      }

      // The flag makes OnCboRegionShapeSelectedIndexChanged return early, so reflecting the
      // subject does not replace it with a new default box.
      using (mWritingToControlFlag.StartUsing())
      {
        cboRegionShape.SelectedIndex = newSelectedIndex;
      }
    }

    private void SetupEnablements()
    {
      // While the subject is in use, the shape combo and the floating display button are both
      // disabled.
      bool bBaseEnable = true;
      bool bFloatEnable = true;
      if (this.SubjectInUse == true)
      {
        bBaseEnable = false;
        bFloatEnable = false;
      }

      {
        // Dumb way but buttons are stuck synchronized with the CTL enabling, so this defeats it.
        //   using eith UseGoDoneCancel or not.
        ctlBoxRegionEdit.Enabled = true;
      }

      cboRegionShape.Enabled = bBaseEnable;
      btnFloatingDisplay.Enabled = bFloatEnable;
    }

    private void SetupGeometryGraphic() // The geometry graphic is the ROI
    {
      try
      {
        mRegionGraphic = null;
        mOriginXGraphic = null;
        mOriginYGraphic = null;
        mOriginZGraphic = null;

        // The count is read once and index 0 is removed that many times, because each removal
        // shifts the remaining graphics down.
        int graphicsCount = mDisplay.GeometryGraphicsCount;
        for (int i = 0; i < graphicsCount; i++)
          mDisplay.RemoveGeometryGraphicByIndex(0);

        bool hasFloatingDisplay = (mFloatingDisplayForm != null);
        Cog3DDisplayV2WF floatingDisplay = (hasFloatingDisplay ? mFloatingDisplayForm.Display : null);
        if (hasFloatingDisplay == true)
        {
          int graphicsCounter = floatingDisplay.GeometryGraphicsCount;
          for (int i = 0; i < graphicsCounter; i++)
            floatingDisplay.RemoveGeometryGraphicByIndex(0);
        }

        Cog3DBox subject = null;
        if (Subject != null)
        {
          subject = Subject as Cog3DBox;
        }

        if (subject != null)
        {
          // A graphic is built only when the subject is a Cog3DBox; it is interactive, cyan, drawn
          // in the Tool display state and 30 percent opaque.
          mRegionGraphic = new Cog3DBoxGraphic(subject as Cog3DBox);
            
          mRegionGraphic.Interactive = true;
          mRegionGraphic.Color = CogColorConstants.Cyan;
          mRegionGraphic.DisplayState = Cog3DGraphicDisplayStateConstants.Tool;
          mRegionGraphic.Opacity = 0.3;
        }

        Cog3DTransformRigid origininet = Origin;
        if (origininet != null)
        {
          // Each axis is a segment 50 units long, mapped from the origin's local frame. For the
          // identity transform the X segment runs from (0,0,0) to (50,0,0); for a pure translation
          // by (10,0,0) it runs from (10,0,0) to (60,0,0).
          Cog3DVect3 ptOrigin = new Cog3DVect3(0.0, 0.0, 0.0);
          Cog3DVect3 ptOriginX = new Cog3DVect3(50.0, 0.0, 0.0);
          Cog3DVect3 ptOriginY = new Cog3DVect3(0.0, 50.0, 0.0);
          Cog3DVect3 ptOriginZ = new Cog3DVect3(0.0, 0.0, 50.0);

          Cog3DVect3 ptTransOrigin = origininet.MapPoint(ptOrigin);
          Cog3DVect3 ptTransOriginX = origininet.MapPoint(ptOriginX);
          Cog3DVect3 ptTransOriginY = origininet.MapPoint(ptOriginY);
          Cog3DVect3 ptTransOriginZ = origininet.MapPoint(ptOriginZ);

          Cog3DLineSeg lsegOriginX = new Cog3DLineSeg(ptTransOrigin, ptTransOriginX, Cog3DShapeStateConstants.UserDefined);
          Cog3DLineSeg lsegOriginY = new Cog3DLineSeg(ptTransOrigin, ptTransOriginY, Cog3DShapeStateConstants.UserDefined);
          Cog3DLineSeg lsegOriginZ = new Cog3DLineSeg(ptTransOrigin, ptTransOriginZ, Cog3DShapeStateConstants.UserDefined);

          // The X, Y and Z axes are colored red, green and blue.
          mOriginXGraphic = new Cog3DLineSegGraphic(lsegOriginX);
          mOriginXGraphic.Color = CogColorConstants.Red;

          mOriginYGraphic = new Cog3DLineSegGraphic(lsegOriginY);
          mOriginYGraphic.Color = CogColorConstants.Green;

          mOriginZGraphic = new Cog3DLineSegGraphic(lsegOriginZ);
          mOriginZGraphic.Color = CogColorConstants.Blue;
        }

        // Upcasts so the box and the axes share the same attach calls below.
        Cog3DGeometryGraphicBase geomBox = mRegionGraphic;
        Cog3DGeometryGraphicBase geomOriginX = mOriginXGraphic;
        Cog3DGeometryGraphicBase geomOriginY = mOriginYGraphic;
        Cog3DGeometryGraphicBase geomOriginZ = mOriginZGraphic;


        // register onto the visiondata
        if (mDisplay.VisionDataGraphicsCount > 0)
        {
          // Geometry is attached only to the first vision data graphic; with no vision data
          // graphic the new graphics stay unattached until SetupVisionDataGraphic adds them.
          Cog3DVisionDataGraphicBase vdgAdded = mDisplay.GetVisionDataGraphic(0);

          if (geomBox != null)
            mDisplay.Add(geomBox, vdgAdded, "__default");

          // The axes are attached only as a complete set of three.
          if ((geomOriginX != null) && (geomOriginY != null) && (geomOriginZ != null))
          {
            mDisplay.Add(geomOriginX, vdgAdded, "__default");
            mDisplay.Add(geomOriginY, vdgAdded, "__default");
            mDisplay.Add(geomOriginZ, vdgAdded, "__default");
          }
        }

        // Adds the same graphic objects to the floating display, when it is open and already holds
        // a vision data graphic.
        if ((hasFloatingDisplay == true) && (floatingDisplay.VisionDataGraphicsCount > 0))
        {
          Cog3DVisionDataGraphicBase vdgAdded = floatingDisplay.GetVisionDataGraphic(0);

          if (geomBox != null)
            floatingDisplay.Add(geomBox, vdgAdded, "__default");

          if ((geomOriginX != null) && (geomOriginY != null) && (geomOriginZ != null))
          {
            floatingDisplay.Add(geomOriginX, vdgAdded, "__default");
            floatingDisplay.Add(geomOriginY, vdgAdded, "__default");
            floatingDisplay.Add(geomOriginZ, vdgAdded, "__default");
          }
        }
      }
      catch (Exception e)
      {
        // On failure no partial graphics are kept, so later rebuilds see a consistent null state;
        // the error is reported in a message box titled with the caption.
        mRegionGraphic = null;
        mOriginXGraphic = null;
        mOriginYGraphic = null;
        mOriginZGraphic = null;

        MessageBox.Show(e.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void EstablishShapeControl()
    {
      // Hands the current subject, possibly null, to the child box editor and lets it reinitialize
      // its fields from it.
      ctlBoxRegionEdit.SetSubjectAndInitialize(Subject);
    }

    private void SetupVisionDataGraphic()
    {
      try
      {
        mVisionDataGraphic = null;

        bool hasFloatingDisplay = (mFloatingDisplayForm != null);
        Cog3DDisplayV2WF floatingDisplay = (hasFloatingDisplay ? mFloatingDisplayForm.Display : null);

        // Both displays are cleared completely, so region and axis graphics must be added again
        // below.
        mDisplay.Clear();
        if (hasFloatingDisplay == true)
          floatingDisplay.Clear();

        IPellaRioData subj = VisionData;

        // Anything that is not 3D input vision data, including null, leaves both displays empty
        // and mVisionDataGraphic null.
        if ( ! Cog3DVisionDataUtils.Is3DInputVisionData(subj))
          return;

        // The region and axis graphics built earlier by SetupGeometryGraphic are reattached to
        // this new graphic.
        mVisionDataGraphic = Cog3DGraphicFactory.Create(subj, false);

        // Register to the vision data
        mDisplay.Add(mVisionDataGraphic, "__default");

        if (hasFloatingDisplay == true)
          floatingDisplay.Add(mVisionDataGraphic, "__default");

        // register onto the visiondata
        if (mRegionGraphic != null)
        {
          mDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");

          if (hasFloatingDisplay == true)
            floatingDisplay.Add(mRegionGraphic, mVisionDataGraphic, "__default");
        }

        if ((mOriginXGraphic != null) && (mOriginYGraphic != null) && (mOriginZGraphic != null))
        {
          mDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
          mDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
          mDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");

          if (hasFloatingDisplay == true)
          {
            floatingDisplay.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
            floatingDisplay.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
            floatingDisplay.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
          }
        }

        // Fits the view to the new content in each display.
        mDisplay.FitView();
        if (hasFloatingDisplay == true)
          floatingDisplay.FitView();
      }
      catch (Exception)
      {
        // A failure is not reported; it leaves mVisionDataGraphic null, so the floating window
        // opens without content.
        mVisionDataGraphic = null;
      }
    }

    private void OnBtnFloatingDisplayClick(object sender, EventArgs e)
    {
      if (SubjectInUse == true)
        return;

      // At most one floating window exists at a time; a second click while it is open does
      // nothing.
      if (mFloatingDisplayForm != null)
        return;

      try
      {
        using (new CogWaitCursor())
        {
          mFloatingDisplayForm = new Cog3DDisplayV2Form();
          mFloatingDisplayForm.Text = Caption;

          var display = mFloatingDisplayForm.Display;

          // The closed handler clears mFloatingDisplayForm; later rebuilds then skip the floating
          // display.
          mFloatingDisplayForm.FormClosed += new FormClosedEventHandler(OnFloatingDisplayFormClosed);

          // The floating window reuses the existing graphic objects rather than building new ones,
          // and shows nothing when no vision data graphic exists.
          if (mVisionDataGraphic != null)
          {
            display.Add(mVisionDataGraphic, "__default");

            if (mRegionGraphic != null)
              display.Add(mRegionGraphic, mVisionDataGraphic, "__default");

            if ((mOriginXGraphic != null) && (mOriginYGraphic != null) && (mOriginZGraphic != null))
            {
              display.Add(mOriginXGraphic, mVisionDataGraphic, "__default");
              display.Add(mOriginYGraphic, mVisionDataGraphic, "__default");
              display.Add(mOriginZGraphic, mVisionDataGraphic, "__default");
            }

            display.FitView();
          }

          mFloatingDisplayForm.Show();
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void OnFloatingDisplayFormClosed(object sender, FormClosedEventArgs e)
    {
      if (mFloatingDisplayForm != null)
      {
        // The new delegate compares equal to the subscribed one, so this removes the existing
        // subscription.
        mFloatingDisplayForm.FormClosed -= new FormClosedEventHandler(OnFloatingDisplayFormClosed);
      }

      mFloatingDisplayForm = null;
    }

    private void OnCboRegionShapeSelectedIndexChanged(object sender, EventArgs e)
    {
      // Ignores selection changes made by SetupControls.
      if (mWritingToControlFlag.InUse == true)
        return;

      int index = cboRegionShape.SelectedIndex;
      if (index == 0)
      {
        SetRegionSafely(null);
      }
      else if (index == 1)
      {
        // The default box is 100 by 100 by 150 with no rotation. The X and Y offset is -0.5 * 100
        // = -50, so the translation is (-50, -50, 0).
        Cog3DVect3 scale = new Cog3DVect3(100.0, 100.0, 150.0);
        double initXYOffset = (-1.0/2.0) * scale.X;
        Cog3DVect3 translation = new Cog3DVect3(initXYOffset, initXYOffset, 0.0);
        Cog3DTransformRigid pose = new Cog3DTransformRigid(new Cog3DTransformRotation(), translation);

        // OR-ing the same flag three times gives just UserDefined.
        Cog3DBox cb = new Cog3DBox(scale, pose,
                                   Cog3DShapeStateConstants.UserDefined | 
                                   Cog3DShapeStateConstants.UserDefined | 
                                   Cog3DShapeStateConstants.UserDefined);

        SetRegionSafely(cb);
      }
      // Runs even when SetRegionSafely only queued the change, so the child editor then still
      // receives the current Subject.
      EstablishShapeControl();
    }

    /// <summary>
    /// Replaces one size component, with index 0, 1 or 2 for X, Y or Z; any other index leaves the
    /// box unchanged. For example, a size of (100,100,150) with index 2 and 40 becomes
    /// (100,100,40).
    /// </summary>
    private void ModifyBoxSize(ref Cog3DBox target, int index, double dValue)
    {
      if (target == null)
        return;

      Cog3DVect3 size = target.Size;
      double xsize = size.X;
      double ysize = size.Y;
      double zsize = size.Z;

      if (index == 0)
        xsize = dValue;
      else if (index == 1)
        ysize = dValue;
      else if (index == 2)
        zsize = dValue;
      else
        return;

      Cog3DVect3 newsize = new Cog3DVect3(xsize, ysize, zsize);

      // To prevent an error, check the data validity before applying it
      try
      {
        // A value the box rejects throws here; the error is shown in a message box instead of
        // propagating.
        target.Size = newsize;
      }
      catch(Exception exc)
      {
        MessageBox.Show(exc.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Acts only when the subject is a Cog3DBox; any other shape is left alone, and the electric
    /// delegate runs only after a box edit.
    /// </summary>
    private void ModifyRegionSize(int index, double dValue)
    {
      if (Subject == null)
        return;

      if (Subject is Cog3DBox)
      { 
        Cog3DBox cb = Subject as Cog3DBox;
        ModifyBoxSize(ref cb, index, dValue);
        RunIfElectric();
      }
    }

    /// <summary>
    /// While the subject is in use the edit is queued with its arguments instead of being applied
    /// now.
    /// </summary>
    private void ModifyRegionSizeSafely(int index, double dValue)
    {
      if (SubjectInUse == true)
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionSize), index, dValue));
        return;
      }

      ModifyRegionSize(index, dValue);
    }

    /// <summary>
    /// Replaces one translation component of the pose between the scaled unit box and the shape,
    /// keeping its rotation. For example, a translation of (-50,-50,0) with index 2 and 10 becomes
    /// (-50,-50,10).
    /// </summary>
    private void ModifyBoxTranslation(ref Cog3DBox target, int index, double dValue)
    {
      if (target == null)
        return;

      Cog3DTransformRigid sc = target.GetShapeFromScaledUnitBox();

      Cog3DTransformRotation rotation = sc.Rotation;

      Cog3DVect3 translatioon = sc.Translation;
      double xtrans = translatioon.X;
      double ytrans = translatioon.Y;
      double ztrans = translatioon.Z;

      if (index == 0)
        xtrans = dValue;
      else if (index == 1)
        ytrans = dValue;
      else if (index == 2)
        ztrans = dValue;
      else
        return;

      Cog3DVect3 newTranslation = new Cog3DVect3(xtrans, ytrans, ztrans);

      Cog3DTransformRigid newScaledUnitBoxPose = new Cog3DTransformRigid(rotation, newTranslation);

      // To prevent an error, check the data validity before applying it
      try
      {
        target.SetShapeFromScaledUnitBox(newScaledUnitBoxPose);
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void ModifyRegionTranslation(int index, double dValue)
    {
      if (Subject == null)
        return;

      if (Subject is Cog3DBox)
      { 
        Cog3DBox cb = Subject as Cog3DBox;
        ModifyBoxTranslation(ref cb, index, dValue);
        RunIfElectric();
      }
    }

    private void ModifyRegionTranslationSafely(int index, double dValue)
    {
      if (SubjectInUse == true)
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionTranslation), index, dValue));
        return;
      }

      ModifyRegionTranslation(index, dValue);
    }

    /// <summary>
    /// Keeps the translation and the first and third Euler angles and applies dValue as the angle
    /// about (0,1,0). Because tZR2 and tYR turn about the same axis (0,1,0) by (dValue - Y) and Y,
    /// they combine into one turn by dValue. The result is a turn about (0,0,1) by the old third
    /// angle, composed in the order written with that turn and a turn about (1,0,0) by the old
    /// first angle.
    /// </summary>
    private Cog3DTransformRigid ComputeNewPoseRotatedAroundY(Cog3DTransformRigid aInitialPose, double dValue)
    {
      Cog3DVect3 originalTranslation = aInitialPose.Translation;
      Cog3DEulerPELVILIA originalEulerAngle = aInitialPose.Rotation.GetEulerPELVILIA();

      double X1rotation = originalEulerAngle.X;
      double Xrotation = originalEulerAngle.Y;
      double Zrotation = originalEulerAngle.Z;

      double rotationOffsetValue = dValue - Xrotation;

      Cog3DVect3 unitXaxis = new Cog3DVect3(1.0, 0.0, 0.0);
      Cog3DVect3 unitZaxis = new Cog3DVect3(0.0, 1.0, 0.0);
      Cog3DVect3 unitYaxis = new Cog3DVect3(0.0, 0.0, 1.0);

      Cog3DAxisAngle X1axisAngle = new Cog3DAxisAngle(unitXaxis, X1rotation);
      Cog3DAxisAngle YaxisAngle = new Cog3DAxisAngle(unitZaxis, Xrotation);
      Cog3DAxisAngle Z1axisAngle = new Cog3DAxisAngle(unitYaxis, Zrotation);

      Cog3DAxisAngle Z2axisAngle = new Cog3DAxisAngle(unitZaxis, rotationOffsetValue);

      Cog3DTransformRotation tXR1 = new Cog3DTransformRotation(X1axisAngle);
      Cog3DTransformRotation tYR = new Cog3DTransformRotation(YaxisAngle);
      Cog3DTransformRotation tZR1 = new Cog3DTransformRotation(Z1axisAngle);

      Cog3DTransformRotation tZR2 = new Cog3DTransformRotation(Z2axisAngle);

      Cog3DTransformRotation tZRnew = tZR2.Compose(tYR).Compose(tXR1);

      Cog3DTransformRotation tR2 = tZR1.Compose(tZRnew);

      Cog3DTransformRigid newPose = new Cog3DTransformRigid(tR2, originalTranslation);

      return newPose;
    }

    /// <summary>
    /// Rebuilds the rotation from the Euler angles with the first angle replaced for index 0 or the
    /// third for index 2; any other index rebuilds the same angles. The translation is kept.
    /// </summary>
    private Cog3DTransformRigid ComputeNewPoseRotatedAroundXorZ(Cog3DTransformRigid aInitialPose, int index, double dValue)
    {
      Cog3DVect3 originalTranslation = aInitialPose.Translation;
      Cog3DEulerPELVILIA originalEulerAngle = aInitialPose.Rotation.GetEulerPELVILIA();

      double Xrotation = originalEulerAngle.X;
      double Yrotation = originalEulerAngle.Y;
      double Zrotation = originalEulerAngle.Z;

      if (index == 0)
        Xrotation = dValue;
      else if (index == 2)
        Zrotation = dValue;

      Cog3DTransformRotation newRotation = new Cog3DTransformRotation(new Cog3DEulerPELVILIA(Xrotation, Yrotation, Zrotation));
      Cog3DTransformRigid newScaledUnitBoxPose = new Cog3DTransformRigid(newRotation, originalTranslation);

      return newScaledUnitBoxPose;
    }

    private void ModifyBoxRotation(ref Cog3DBox target, int index, double dValue)
    {
      if (target == null)
        return;

      Cog3DTransformRigid newScaledUnitBoxPose = target.GetShapeFromScaledUnitBox();

      // Index 1 takes the composed-rotation path; every other index goes to the Euler replacement.
      Cog3DTransformRigid newFromScaledUnitBoxPose = (index == 1)?
                                                      ComputeNewPoseRotatedAroundY(newScaledUnitBoxPose, dValue):
                                                      ComputeNewPoseRotatedAroundXorZ(newScaledUnitBoxPose, index, dValue);

      // To prevent an error, check the data validity before applying it
      try
      {
        target.SetShapeFromScaledUnitBox(newFromScaledUnitBoxPose);
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Like ModifyRegionSize, this acts only on a Cog3DBox subject and then runs the electric
    /// delegate.
    /// </summary>
    private void ModifyRegionRotation(int index, double dValue)
    {
      if (Subject == null)
        return;

      if (Subject is Cog3DBox)
      { 
        Cog3DBox cb = Subject as Cog3DBox;
        ModifyBoxRotation(ref cb, index, dValue);
        RunIfElectric();
      }
    }

    private void ModifyRegionRotationSafely(int index, double dValue)
    {
      if (SubjectInUse == true)
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new IndexDoubleDelegate(ModifyRegionRotation), index, dValue));
        return;
      }

      ModifyRegionRotation(index, dValue);
    }

    /// <summary>
    /// The Subject setter also pushes the box into the child editor; null removes the region.
    /// </summary>
    private void SetRegion(Cog3DBox aBox)
    {
      Subject = aBox;
      RunIfElectric();
    }

    /// <summary>
    /// While the subject is in use the new region is queued instead of installed now.
    /// </summary>
    private void SetRegionSafely(Cog3DBox aBox)
    {
      if (SubjectInUse == true)
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new BoxDelegate(SetRegion), aBox));
        return;
      }

      SetRegion(aBox);
    }

    #endregion

    #region Basic Dispose
    /// <summary>
    /// Disposes each gate, the embedded display and any open floating window, then the designer
    /// components, before the base cleanup.
    /// </summary>
    protected override void Dispose(bool disposing) 
    {
      if (disposing) 
      {  
        foreach (ICogGate mGate in mGates)
          mGate.Dispose();

        if (mDisplay != null) 
        {
          mDisplay.Dispose();
          mDisplay = null;
        }
        if (mFloatingDisplayForm != null) 
        {
          mFloatingDisplayForm.Dispose();
          mFloatingDisplayForm = null;
        }
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private readonly List<ICogGate> mGates = new List<ICogGate>();

    #endregion

    #region Designer Generated Code
    /// <summary>
    /// Lays out the display panel on the left and the shape combo and child box editor on the
    /// right, and marks the combo as electric. It runs inside the constructor after the base
    /// constructor, so the child editor copies the delegate queuing setting passed to that base.
    /// </summary>
    private void InitializeComponent()
    {
      pnlDisplay = new System.Windows.Forms.Panel();
      btnFloatingDisplay = new System.Windows.Forms.Button();
      cboRegionShape = new System.Windows.Forms.ComboBox();
      lblRegionShape = new System.Windows.Forms.Label();
      ctlBoxRegionEdit = new Cognex.VisionPro3D.Cog3DPatMax.Cog3DPatMaxBoxRegionEditV2();
      SuspendLayout();
      // 
      // pnlDisplay
      // 
      pnlDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      pnlDisplay.Location = new System.Drawing.Point(2, 2);
      pnlDisplay.Name = "pnlDisplay";
      pnlDisplay.Size = new System.Drawing.Size(270, 282);
      pnlDisplay.TabIndex = 1;
      // 
      // btnFloatingDisplay
      // 
      btnFloatingDisplay.Location = new System.Drawing.Point(2, 288);
      btnFloatingDisplay.Name = "btnFloatingDisplay";
      btnFloatingDisplay.Size = new System.Drawing.Size(270, 23);
      btnFloatingDisplay.TabIndex = 5;
      btnFloatingDisplay.Text = "Floating 3D Display";
      btnFloatingDisplay.UseVisualStyleBackColor = true;
      // 
      // cboRegionShape
      // 
      cboRegionShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      mElectricProvider.SetElectric(cboRegionShape, true);
      cboRegionShape.FormattingEnabled = true;
      cboRegionShape.Location = new System.Drawing.Point(286, 19);
      cboRegionShape.Name = "cboRegionShape";
      cboRegionShape.Size = new System.Drawing.Size(180, 21);
      cboRegionShape.TabIndex = 31;
      // 
      // lblRegionShape
      // 
      lblRegionShape.AutoSize = true;
      lblRegionShape.Location = new System.Drawing.Point(286, 2);
      lblRegionShape.Name = "lblRegionShape";
      lblRegionShape.Size = new System.Drawing.Size(85, 13);
      lblRegionShape.TabIndex = 32;
      lblRegionShape.Text = "~Region Shape:";
      // 
      // ctlBoxRegionEdit
      // 
      ctlBoxRegionEdit.EnableDelegateQueuing = EnableDelegateQueuing;
      ctlBoxRegionEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      ctlBoxRegionEdit.Location = new System.Drawing.Point(275 ,41);
      ctlBoxRegionEdit.Name = "ctlBoxRegionEdit";
      ctlBoxRegionEdit.Size = new System.Drawing.Size(196 ,307);
      ctlBoxRegionEdit.TabIndex = 35;
      // 
      // Cog3DPatMaxRegionEditV2
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(lblRegionShape);
      Controls.Add(cboRegionShape);
      Controls.Add(btnFloatingDisplay);
      Controls.Add(pnlDisplay);
      Controls.Add(ctlBoxRegionEdit);
      Name = "Cog3DPatMaxRegionEditV2";
      Size = new System.Drawing.Size(474, 350);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion
  }
}
