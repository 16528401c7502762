/*
 * Provides the edit control for an ellipse-fitting tool by adapting it to a shared fit-shape
 * editor base. The tool is wrapped in CogFitEllipseToolWrapper, which exposes run parameters,
 * point collection and result through the generic fit-shape types the base expects. When the
 * subject changes, the wrapper rebuilds its run-params and result wrappers and forwards the change
 * flags, so the base and the docked or floating result controls re-read data. The control also
 * adds a rotation-constraint group whose label and numeric field follow
 * RunParams.RotationConstraintEnabled through gates. It binds point selection between the image
 * graphics and the result grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogFitEllipseEditV2), "Bitmaps.CogFitEllipseEditV2.bmp")]
  public partial class CogFitEllipseEditV2 : CogFitShapeEditBaseV2
  {
    /// <summary>
    /// Keeps the used-point and ignored-point graphics of LastRun.InputImage in sync with the
    /// docked result grid's selection; both are disposed in Dispose.
    /// </summary>
    private Implementation.CogSelectorBinding mUsedPointsSelectorBinding;
    private Implementation.CogSelectorBinding mIgnoredPointsSelectorBinding;
    /// <summary>
    /// Exists only while a floating results window is open; it is created in
    /// OnFloatingResultsOpened and disposed and nulled in OnFloatingResultsClosed.
    /// </summary>
    private Implementation.CogSelectorBinding mFloatingResultSelectorBinding;

    public CogFitEllipseEditV2()
      : base(new CogFitEllipseEditSettings())
    {
      InitializeComponent();

      // These run after InitializeComponent because they read and wire the controls that method
      // creates.
      InitializeLblRotationConstraint();
      InitializeNumRotationConstraint();
      InitializeBtnRotationConstraint();

      InitializeCtrlFitEllipseResultEdit();

      LocalizeStrings();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogFitEllipseTool Subject
    {
      // Each set wraps the tool in a new wrapper; get unwraps it, so callers only ever see the raw
      // CogFitEllipseTool or null.
      get { return UnwrapSubject(InternalSubject); }
      set { SetSubject(WrapSubject(value)); }
    }

    #region CogFitShapeEditBaseV2 implementation
    protected override void InitializeFromSubject()
    {
      // Initialize must run before the base reads RunParams and Result, because the wrapper builds
      // those wrappers only there; until then both return null. Repeat calls do nothing.
      if (InternalSubject != null)
        InternalSubject.Initialize();

      base.InitializeFromSubject();
    }

    protected override Control CreateFloatingResultsControl()
    {
      // The floating copy takes the same subject-in-use and delegate-queuing settings as this
      // control, and is registered so it follows the same threading rules.
      CogFitEllipseResultEditV2 floatingResultsControl = new CogFitEllipseResultEditV2(SubjectInUse, EnableDelegateQueuing);
      RegisterComponent(floatingResultsControl);
      return floatingResultsControl;
    }

    protected override void OnFloatingResultsOpened(Control resultsControl)
    {
      // Registering under "Result" gives the floating control the same result subject as the
      // docked one. The binding then mirrors point selection between the two grids.
      RegisterSubcontrolPath((CogEditControlBaseV2)resultsControl, "Result");

      CogFitEllipseResultEditV2 floatingResultsControl = (CogFitEllipseResultEditV2)resultsControl;
      mFloatingResultSelectorBinding = new Implementation.CogSelectorBinding(ctrlFitEllipseResultEdit.ResultPointsSelector, floatingResultsControl.ResultPointsSelector);

      base.OnFloatingResultsOpened(resultsControl);
    }

    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      // Undoes OnFloatingResultsOpened step by step; the binding is nulled so a later open creates
      // a fresh one.
      UnregisterComponent((Implementation.ICogMultithreadedComponent)resultsControl);
      UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);

      mFloatingResultSelectorBinding.Dispose(false, false);
      mFloatingResultSelectorBinding = null;

      base.OnFloatingResultsClosed(resultsControl);
    }

    protected override object OnResetSubject(Type subjectType)
    {
      // The base returns the raw tool; it is wrapped so the rest of this control sees a
      // CogFitShapeTool. A null result stays null, and a non-ellipse object throws
      // InvalidCastException at the cast.
      CogFitEllipseTool subject = (CogFitEllipseTool)base.OnResetSubject(subjectType);
      return (subject != null) ? WrapSubject(subject) : null;
    }

    protected override object OnLoadSubject(string filename)
    {
      CogFitEllipseTool subject = (CogFitEllipseTool)base.OnLoadSubject(filename);
      return (subject != null) ? WrapSubject(subject) : null;
    }

    protected override void OnSaveSubject(object subject, string path, Type formatterType, CogSerializationOptionsConstants serializationOptions)
    {
      // Unwraps before saving, so the file holds the CogFitEllipseTool itself rather than the
      // private wrapper.
      base.OnSaveSubject(UnwrapSubject((CogFitEllipseToolWrapper)subject), path, formatterType, serializationOptions);
    }

    protected override void OnHelpClick()
    {
      ShowBrowsigatorHelp("CogFitEllipseEditV2",
                          CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), "RkBrowsigatorCogFitEllipseEditV2"),
                          "ControlReference.chm",
                          "CognexCore.CogFitEllipse.html");
    }

    protected override void OnToolTipsClick(bool pressed)
    {
      base.OnToolTipsClick(pressed);

      // The docked result control does not get the tooltip state from the base, so it is pushed
      // here.
      ctrlFitEllipseResultEdit.ShowToolTips = pressed;
    }
    #endregion

    #region Initialization
    private void InitializeLblRotationConstraint()
    {
      // The gate fires whenever RotationConstraintEnabled changes. The direct call with flags -1,
      // every bit set, sets the starting state before any change arrives.
      Implementation.Internal.ICogGate gate = CreateGate(new string[] { "RunParams.RotationConstraintEnabled" });
      gate.Changed += lblRotationConstraintEnablement_Changed;
      lblRotationConstraintEnablement_Changed(gate, new CogChangedEventArgs((long)-1));
    }

    private void lblRotationConstraintEnablement_Changed(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      // Stays disabled both when there is no subject or no run params and when the constraint is
      // switched off.
      lblRotationConstraint.Enabled = (InternalRunParams != null) && InternalRunParams.RotationConstraintEnabled;
    }

    private void InitializeNumRotationConstraint()
    {
      CogChangedEventHandler gateChangedHandler = (object sender, CogChangedEventArgs e) =>
        {
          AssertSafe();
          // Goes through mPropertyProvider, which the designer bound to this field, instead of
          // setting Enabled directly. The field is forced off when run params are missing or the
          // constraint is disabled.
          mPropertyProvider.SetForceDisabled(numRotationConstraint, (InternalRunParams == null) || !InternalRunParams.RotationConstraintEnabled);
        };

      Implementation.Internal.ICogGate gate = CreateGate(new string[] { "RunParams.RotationConstraintEnabled" });
      gate.Changed += gateChangedHandler;
      gateChangedHandler(gate, new CogChangedEventArgs((long)-1));
    }

    private void InitializeBtnRotationConstraint()
    {
      // Lets the degree/radian button switch the units shown in the rotation field.
      btnRotationConstraint.NumericControl = numRotationConstraint;
    }

    private void InitializeCtrlFitEllipseResultEdit()
    {
      RegisterComponent(ctrlFitEllipseResultEdit);
      RegisterSubcontrolPath(ctrlFitEllipseResultEdit, "Result");

      // The used-point and ignored-point graphics both feed the same result grid selector, so
      // selecting a point in either set of graphics selects its grid row.
      mUsedPointsSelectorBinding = new Implementation.CogSelectorBinding(new Implementation.CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.UsedPoints"),
                                                                         ctrlFitEllipseResultEdit.ResultPointsSelector);
      mIgnoredPointsSelectorBinding = new Implementation.CogSelectorBinding(new Implementation.CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.IgnoredPoints"),
                                                                            ctrlFitEllipseResultEdit.ResultPointsSelector);
    }

    private void LocalizeStrings()
    {
      // Replaces the "~" placeholder texts set in the designer.
      chkRotationConstraint.Text = LocalizeString("RkFitEllipse1015");
      lblRotationConstraint.Text = LocalizeString("RkRectangleAffineRotation");

      mToolTips.SetToolTip(chkRotationConstraint, LocalizeString("RkFitEllipse1059"));
      mToolTips.SetToolTip(lblRotationConstraint, LocalizeString("RkFitEllipse1057"));
      mToolTips.SetToolTip(numRotationConstraint, LocalizeString("RkFitEllipse1057"));
    }
    #endregion

    #region Subject wrapping/unwrapping
    private CogFitShapeTool WrapSubject(CogFitEllipseTool externalSubject)
    {
      return (externalSubject != null) ? new CogFitEllipseToolWrapper(externalSubject) : null;
    }

    private CogFitEllipseTool UnwrapSubject(CogFitEllipseToolWrapper subjectWrapper)
    {
      return (subjectWrapper != null) ? subjectWrapper.Subject : null;
    }
    #endregion

    #region Shadowed properties typed correctly for this control
    private CogFitEllipseToolWrapper InternalSubject
    {
      get { return (CogFitEllipseToolWrapper)GetSubject(); }
    }

    private CogFitEllipseRunParamsWrapper InternalRunParams
    {
      get
      {
        AssertSafe();
        // Returns null when no subject is set, and also before the wrapper's Initialize has run.
        return (InternalSubject != null) ? (CogFitEllipseRunParamsWrapper)InternalSubject.RunParams : null;
      }
    }

    private CogFitEllipseResultWrapper InternalResult
    {
      get
      {
        AssertSafe();
        return (InternalSubject != null) ? (CogFitEllipseResultWrapper)InternalSubject.Result : null;
      }
    }
    #endregion

    #region Wrapping classes
    internal class CogFitEllipseEditSettings : CogFitShapeEditSettings
    {
      public override int MinPoints
      {
        // A general ellipse has five free parameters (center x and y, two radii, rotation), so at
        // least five points are needed to fit one.
        get { return 5; }
      }

      public override string ShapeDisplayName
      {
        get { return LocalizeString("RkFitEllipse1050"); }
      }
    }

    /// <summary>
    /// Adapts CogFitEllipseTool to the generic CogFitShapeTool. Its wrappers are built lazily in
    /// Initialize and rebuilt from the tool's Changed flags.
    /// </summary>
    private class CogFitEllipseToolWrapper : CogFitShapeTool
    {
      private readonly CogFitEllipseTool mSubject;
      private bool mInitialized;

      private CogFitEllipseRunParamsWrapper mRunParamsWrapper;
      private CogFitEllipseResultWrapper mResultWrapper;

      public CogFitEllipseToolWrapper(CogFitEllipseTool subject) : base(subject)
      {
        if (subject == null)
          throw new ArgumentNullException("subject");

        mSubject = subject;
      }

      public void Initialize()
      {
        if (!mInitialized)
        {
          mRunParamsWrapper = (mSubject.RunParams != null) ? new CogFitEllipseRunParamsWrapper(mSubject.RunParams) : null;
          mResultWrapper = (mSubject.Result != null) ? new CogFitEllipseResultWrapper(mSubject.Result) : null;

          // The flag is set before subscribing, so Dispose unhooks the handler only when it was
          // actually added. Raising 512|1024 tells listeners that both RunParams and Result now
          // have values.
          mInitialized = true;

          mSubject.Changed += mSubject_Changed;
          OnChanged(512L | 1024L);
        }
      }

      public CogFitEllipseTool Subject
      {
        get { return mSubject; }
      }

      #region Shadowed properties typed to the data types of this control
      public override CogFitShapeRunParams RunParams
      {
        get { return mRunParamsWrapper; }
      }

      public override CogFitShapeCurrentRecordConstants CurrentRecordEnable
      {
        // The enum cast keeps the numeric value, so each generic record flag maps to the ellipse
        // flag with the same bit value, in both directions.
        get { return (CogFitShapeCurrentRecordConstants)mSubject.CurrentRecordEnable; }
        set { mSubject.CurrentRecordEnable = (CogFitEllipseCurrentRecordConstants)value; }
      }

      public override CogFitShapeLastRunRecordConstants LastRunRecordEnable
      {
        get { return (CogFitShapeLastRunRecordConstants)mSubject.LastRunRecordEnable; }
        set { mSubject.LastRunRecordEnable = (CogFitEllipseLastRunRecordConstants)value; }
      }

      public override CogFitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable
      {
        get { return (CogFitShapeLastRunRecordDiagConstants)mSubject.LastRunRecordDiagEnable; }
        set { mSubject.LastRunRecordDiagEnable = (CogFitEllipseLastRunRecordDiagConstants)value; }
      }

      public override CogFitShapeResult Result
      {
        get { return mResultWrapper; }
      }
      #endregion

      protected override void Dispose(bool disposing)
      {
        if (mInitialized)
        {
          // Only the run-params wrapper holds a subscription to the tool, so it is the one
          // disposed here; the result wrapper is only a snapshot.
          mSubject.Changed -= mSubject_Changed;

          if (mRunParamsWrapper != null)
          {
            mRunParamsWrapper.Dispose();
            mRunParamsWrapper = null;
          }
        }

        base.Dispose(disposing);
      }

      #region Event handlers
      private void mSubject_Changed(object sender, CogChangedEventArgs e)
      {
        // Flag 512 replaces the run-params wrapper. The old one is disposed first so its handler
        // on the previous run params is removed.
        if ((e.StateFlags & 512L) != 0)
        {
          if (mRunParamsWrapper != null)
            mRunParamsWrapper.Dispose();
          mRunParamsWrapper = (mSubject.RunParams != null) ? new CogFitEllipseRunParamsWrapper(mSubject.RunParams) : null;
        }

        // Flag 1024 rebuilds the result snapshot, since CogFitEllipseResultWrapper copies point
        // data only when it is constructed.
        if ((e.StateFlags & 1024L) != 0)
          mResultWrapper = (mSubject.Result != null) ? new CogFitEllipseResultWrapper(mSubject.Result) : null;

        // The original flags are forwarded unchanged after both wrappers are up to date, so
        // listeners read the new objects.
        OnChanged(e.StateFlags);
      }
      #endregion
    }

    private class CogFitEllipseRunParamsWrapper : CogFitShapeRunParams
    {
      /// <summary>
      /// Values: SfRotationConstraintEnabled = 4, SfRotationConstraint = 8 and SfNextSf = 16, which
      /// hides the base constant.
      /// </summary>
      private const long Sf0 = 4L;
      public const long SfRotationConstraintEnabled = Sf0;
      public const long SfRotationConstraint = Sf0 << 1;
      protected new const long SfNextSf = Sf0 << 2;

      private readonly CogFitEllipse mSubject;
      private readonly CogFitShapePointCollection mPoints;

      public CogFitEllipseRunParamsWrapper(CogFitEllipse subject)
      {
        if (subject == null)
          throw new ArgumentNullException("subject");

        mSubject = subject;
        // The point collection wraps an adapter that reads and writes the points of the underlying
        // run params directly; it is disposed with this wrapper.
        mPoints = new CogFitShapePointCollection(new CogFitEllipseRunParamsPointsAdapter(mSubject));

        mSubject.Changed += mSubject_Changed;
      }

      #region Shadowed properties unique to this control
      public bool RotationConstraintEnabled
      {
        get { return mSubject.RotationConstraintEnabled; }
        set { mSubject.RotationConstraintEnabled = value; }
      }

      public double RotationConstraint
      {
        get { return mSubject.RotationConstraint; }
        set { mSubject.RotationConstraint = value; }
      }
      #endregion

      #region Shadowed properties typed to the data types of this control
      public override int NumToIgnore
      {
        get { return mSubject.NumToIgnore; }
        set { mSubject.NumToIgnore = value; }
      }

      public override CogFitShapePointCollection Points
      {
        get { return mPoints; }
      }
      #endregion

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          mSubject.Changed -= mSubject_Changed;
          mPoints.Dispose();
        }
      }

      #region Event handlers
      private void mSubject_Changed(object sender, CogChangedEventArgs e)
      {
        // Translates the tool's own flags into this wrapper's flags, with any OnChanged calls
        // grouped inside the suspender scope. For example, an incoming flag 16 is raised as 4 and
        // an incoming flag 32 as 8; incoming 8 is raised as 1.
        using (new Implementation.CogChangedEventSuspender(this))
        {
          if ((e.StateFlags & 8L) != 0)
            OnChanged(1L);

          if ((e.StateFlags & SfNextSf) != 0)
            OnChanged(SfRotationConstraintEnabled);

          if ((e.StateFlags & 32L) != 0)
            OnChanged(SfRotationConstraint);
        }
      }
      #endregion
    }

    /// <summary>
    /// Forwards point reads and edits straight to CogFitEllipse, and re-raises its flags 1, 2 and 4
    /// with the same values.
    /// </summary>
    private class CogFitEllipseRunParamsPointsAdapter : CogFitShapeRunParamsPointsAdapter
    {
      private readonly CogFitEllipse mRunParams;

      public CogFitEllipseRunParamsPointsAdapter(CogFitEllipse runParams)
      {
        if (runParams == null)
          throw new ArgumentNullException("runParams");

        mRunParams = runParams;
        mRunParams.Changed += mRunParams_Changed;

        // Called once with flags -1 so all three point flags are raised at construction.
        mRunParams_Changed(runParams, new CogChangedEventArgs((long)-1));
      }

      #region Event handlers
      private void mRunParams_Changed(object sender, CogChangedEventArgs e)
      {
        using (new Implementation.CogChangedEventSuspender(this))
        {
          if ((e.StateFlags & 1L) != 0)
            OnChanged(1L);

          if ((e.StateFlags & 2L) != 0)
            OnChanged(2L);

          if ((e.StateFlags & 4L) != 0)
            OnChanged(4L);
        }
      }
      #endregion

      #region Shadowed properties typed correctly for this control
      public override int NumPoints
      {
        get { return mRunParams.NumPoints; }
        set { mRunParams.NumPoints = value; }
      }
      #endregion

      public override double GetX(int index)
      {
        return mRunParams.GetX(index);
      }
      public override void SetX(int index, double x)
      {
        mRunParams.SetX(index, x);
      }

      public override double GetY(int index)
      {
        return mRunParams.GetY(index);
      }
      public override void SetY(int index, double y)
      {
        mRunParams.SetY(index, y);
      }

      public override void SetPoint(int index, double x, double y)
      {
        mRunParams.SetPoint(index, x, y);
      }

      public override void AddPoint(double x, double y)
      {
        mRunParams.AddPoint(x, y);
      }

      public override void DeletePoint(int index)
      {
        mRunParams.DeletePoint(index);
      }

      protected override void Dispose(bool disposing)
      {
        if (disposing)
          mRunParams.Changed -= mRunParams_Changed;

        base.Dispose(disposing);
      }
    }

    internal class CogFitEllipseResultWrapper : CogFitShapeResult
    {
      private readonly CogFitEllipseResult mSubject;

      private readonly IList<CogFitShapeResultPoint> mPoints = new List<CogFitShapeResultPoint>();

      public CogFitEllipseResultWrapper(CogFitEllipseResult subject)
      {
        if (subject == null)
          throw new ArgumentNullException("subject");

        mSubject = subject;
        // Builds one point per result point at construction time. Each CogFitEllipseResultPoint
        // copies its values then, so later changes to the result are not seen until
        // CogFitEllipseToolWrapper builds a new wrapper.
        mPoints.Clear();
        for (int i = 0; i < mSubject.NumPoints; i++)
          mPoints.Add(new CogFitEllipseResultPoint(subject, i));
      }

      public CogEllipse Ellipse
      {
        // Calls GetEllipse on every access instead of caching the ellipse.
        get { return mSubject.GetEllipse(); }
      }

      #region Shadow properties for this control with the approrpiate types
      public override double RMSError
      {
        get { return mSubject.RMSError; }
      }

      public override IList<CogFitShapeResultPoint> Points
      {
        get { return mPoints; }
      }
      #endregion
    }

    private class CogFitEllipseResultPoint : CogFitShapeResultPoint
    {
      /// <summary>
      /// These static helpers exist because the base constructor call can run only expressions, not
      /// statements. Each helper checks the point before reading it, so a null result throws
      /// ArgumentNullException and an index outside 0..NumPoints-1 throws IndexOutOfRangeException.
      /// </summary>
      private static void ValidatePoint(CogFitEllipseResult result, int index)
      {
        if (result == null)
          throw new ArgumentNullException("result");

        if ((index < 0) || (index >= result.NumPoints))
          throw new IndexOutOfRangeException();
      }

      private static bool GetIsUsed(CogFitEllipseResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetUsed(index);
      }

      private static double GetDistance(CogFitEllipseResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetDistance(index);
      }

      private static double GetX(CogFitEllipseResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetX(index);
      }

      private static double GetY(CogFitEllipseResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetY(index);
      }

      public CogFitEllipseResultPoint(CogFitEllipseResult result, int index)
        : base(GetIsUsed(result, index), GetDistance(result, index), GetX(result, index), GetY(result, index))
      {
      }
    }
    #endregion
  }

  [ToolboxItem(false)]
  internal partial class CogFitEllipseResultEditV2 : CogFitShapeResultsEditBaseV2
  {
    /// <summary>
    /// A parameterless constructor for the designer; it passes false for both subject-in-use and
    /// delegate queuing.
    /// </summary>
    public CogFitEllipseResultEditV2()
      : this(false, false)
    {
    }

    /// <summary>
    /// The base is built with subject-in-use false. The real value is applied only after the child
    /// controls are created and localized.
    /// </summary>
    public CogFitEllipseResultEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(new CogFitEllipseEditV2.CogFitEllipseEditSettings(), false, enableDelegateQueuing)
    {
      InitializeComponent();

      LocalizeStrings();

      SubjectInUse = subjectInUse;
    }

    #region Shadowed properties of the base class
    internal new CogFitEllipseEditV2.CogFitEllipseResultWrapper Subject
    {
      get { return (CogFitEllipseEditV2.CogFitEllipseResultWrapper)GetSubject(); }
      set { SetSubject(value); }
    }
    #endregion

    #region CogFitShapeResultsEditBaseV2 implementation
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      // The base is initialized first; then the read-only ellipse view gets the fitted ellipse, or
      // null when there is no result.
      ctrlEllipse.SetSubjectAndInitialize((Subject != null) ? Subject.Ellipse : null);
    }

    protected override void ShowToolTipsChanged()
    {
      // The nested ellipse view is updated before the base handles the change, so its tooltips
      // match this control.
      ctrlEllipse.ShowToolTips = ShowToolTips;

      base.ShowToolTipsChanged();
    }
    #endregion

    #region Initialization
    private void LocalizeStrings()
    {
      mToolTips.SetToolTip(this.ctrlEllipse, LocalizeString("RkFitEllipse1058"));
    }
    #endregion
  }
}
