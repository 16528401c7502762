/*
 * Lets an operator edit and run a line-fitting tool by fitting a CogFitLineTool into a
 * shape-generic base editor through wrapper classes. Setting Subject wraps the tool in a
 * CogFitLineToolWrapper, and the base stores and works only with that wrapper. The wrapper exposes
 * run parameters and results through their own wrappers and rebuilds them when the tool's Changed
 * event carries the matching state bits. Those wrappers forward the underlying change bits as
 * their own events. Load, reset and save wrap or unwrap around the base calls. Selector bindings
 * tie the used- and ignored-point graphics to the point selector of the docked results control,
 * and of a floating one while it is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
  /// <summary>
  ///   Represents the user control for accessing the properties and the result of
  ///   a cognex fit line tool.
  /// </summary>
  /// <remarks>
  /// <P CLASS='body'>This control can be attached to a 
  /// <A HREF='T_Cognex_VisionPro_CogFitLineTool.htm'>
  /// CogFitLineTool</A> object.  When attached, the control allows an operator to run
  /// and see the result of this oject and to edit its parameters.</P>
  /// <P CLASS='body'>This allows control allows programmatic edit of its parameters 
  /// (search region parameters and result parameters) through the 
  /// <A HREF='M_Cognex_VisionPro_CogFitLineEdit_Subject.htm'>
  /// Subject</A> property. The control's parameters accessible through 
  /// the Subject property include:</P>  
  /// <UL>
  /// <LI class='audience'>Number of Points to Ignore</LI>
  /// </UL>
  /// <P CLASS='body'>Note: the user can use the help button 
  /// to bring up the manual online.</P>
  /// </remarks>
  [ToolboxBitmap( typeof( CogFitLineEditV2 ), "Bitmaps.CogFitLineEditV2.bmp" )]
  [ToolboxItem( true )]
  public class CogFitLineEditV2 : CogFitShapeEditBaseV2
  {
    /// <summary>
    /// Gives the base editor the line-specific settings: the minimum point count and the localized
    /// shape name.
    /// </summary>
    internal class CogFitLineEditSettings : CogFitShapeEditBaseV2.CogFitShapeEditSettings
    {
      public override int MinPoints
      {
        // Two points are the fewest that define a line.
        get { return 2; }
      }

      public override string ShapeDisplayName
      {
        get
        {
          return LocalizeString("RkSELine");
        }
      }

      public CogFitLineEditSettings()
      {
      }
    }

    /// <summary>
    /// Adapts a CogFitLineResult to the generic result shape. RMSError and Line are read live from
    /// the subject, but the point list is a snapshot taken in the constructor.
    /// </summary>
    internal class CogFitLineResultWrapper : CogFitShapeEditBaseV2.CogFitShapeResult
    {
      public CogFitLineResultWrapper(CogFitLineResult subject)
      {
        if (subject == null)
        {
          throw new ArgumentNullException("subject");
        }

        mSubject = subject;
        mPoints.Clear();

        // Each point's used flag, distance, X and Y are copied once here. Later changes to the
        // same result object do not show in this list, so the tool wrapper builds a new result
        // wrapper whenever the tool reports a result change.
        for (var ii = 0; ii < mSubject.NumPoints; ++ii)
        {
          mPoints.Add(new CogFitLineEditV2.CogFitLineResultPoint(subject, ii));
        }
      }

      public CogLine Line
      {
        // Recomputed through GetLine on every read rather than cached.
        get { return mSubject.GetLine(); }
      }

      public override double RMSError
      {
        get {return mSubject.RMSError;}
      }

      public override IList<CogFitShapeEditBaseV2.CogFitShapeResultPoint> Points
      {
        get { return mPoints; }
      }

      private readonly CogFitLineResult mSubject;
      private readonly IList<CogFitShapeEditBaseV2.CogFitShapeResultPoint> mPoints = new List<CogFitShapeEditBaseV2.CogFitShapeResultPoint>();
    }

    /// <summary>
    /// Wraps the tool for the base editor. Construction only stores the tool; wrappers and the
    /// event subscription appear when Initialize is called, so RunParams and Result stay null until
    /// then.
    /// </summary>
    private class CogFitLineToolWrapper : CogFitShapeEditBaseV2.CogFitShapeTool
    {
      /// <summary>
      /// These bits are tested against the StateFlags of the tool's Changed event. Initialize
      /// raises both together, as 512 | 1024 = 1536.
      /// </summary>
      private const long SfRunParams = 512L;
      private const long SfResult = 1024L;

      public CogFitLineToolWrapper(CogFitLineTool subject)
        : base(subject)
      {
        if (subject == null)
        {
          throw new ArgumentNullException("subject");
        }

        mSubject = subject;
      }

      public void Initialize()
      {
        // The mInitialized guard makes repeated calls harmless, so the wrappers are not rebuilt
        // and the handler is not subscribed twice.
        if (!mInitialized)
        {
          mRunParamsWrapper = mSubject.RunParams == null ? null : new CogFitLineEditV2.CogFitLineRunParamsWrapper(mSubject.RunParams);
          mResultWrapper = mSubject.Result == null ? null : new CogFitLineEditV2.CogFitLineResultWrapper(mSubject.Result);

          mInitialized = true;

          // The subscription is made only here, which is why Dispose unsubscribes only when
          // mInitialized is set.
          mSubject.Changed += mSubject_Changed;

          // Raising both bits lets listeners pick up the freshly built wrappers as if the tool had
          // just changed.
          OnChanged(SfRunParams | SfResult);
        }
      }

      public CogFitLineTool Subject { get { return mSubject; } }
      public override CogFitShapeEditBaseV2.CogFitShapeRunParams RunParams { get { return mRunParamsWrapper; } }

      public override CogFitShapeEditBaseV2.CogFitShapeCurrentRecordConstants CurrentRecordEnable
      {
        // The enums are converted by numeric value, so the generic and line-specific record
        // constants must share bit values.
        get { return (CogFitShapeEditBaseV2.CogFitShapeCurrentRecordConstants)mSubject.CurrentRecordEnable; }
        set { mSubject.CurrentRecordEnable = (CogFitLineCurrentRecordConstants)value; }
      }

      public override CogFitShapeEditBaseV2.CogFitShapeLastRunRecordConstants LastRunRecordEnable
      {
        get { return (CogFitShapeEditBaseV2.CogFitShapeLastRunRecordConstants)mSubject.LastRunRecordEnable; }
        set { mSubject.LastRunRecordEnable = (CogFitLineLastRunRecordConstants)value; }
      }

      public override CogFitShapeEditBaseV2.CogFitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable
      {
        get { return (CogFitShapeEditBaseV2.CogFitShapeLastRunRecordDiagConstants)mSubject.LastRunRecordDiagEnable; }
        set { mSubject.LastRunRecordDiagEnable = (CogFitLineLastRunRecordDiagConstants)value; }
      }

      public override CogFitShapeEditBaseV2.CogFitShapeResult Result { get { return mResultWrapper; } }

      /// <summary>
      /// Undoes what Initialize set up: the event subscription and the run-params wrapper, which
      /// holds its own subscription to the tool's run parameters.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (mInitialized)
        {
          mSubject.Changed -= mSubject_Changed;

          if (mRunParamsWrapper != null)
          {
            mRunParamsWrapper.Dispose();
            mRunParamsWrapper = null;
          }
        }
        
        base.Dispose(disposing);
      }

      /// <summary>
      /// Rebuilds only the wrappers whose bits are set, then forwards the same flags. For example,
      /// flags 1024 replace the result wrapper and leave the run-params wrapper unchanged.
      /// </summary>
      private void mSubject_Changed(object sender, CogChangedEventArgs e)
      {
        if ((e.StateFlags & SfRunParams) != 0)
        {
          if (mRunParamsWrapper != null)
          {
            // Disposing the old wrapper detaches it and its points collection from the old run
            // parameters object before the reference is dropped.
            mRunParamsWrapper.Dispose();
          }

          mRunParamsWrapper = mSubject.RunParams == null ? null : new CogFitLineEditV2.CogFitLineRunParamsWrapper(mSubject.RunParams);
        }

        if ((e.StateFlags & SfResult) != 0)
        {
          mResultWrapper = mSubject.Result == null ? null : new CogFitLineEditV2.CogFitLineResultWrapper(mSubject.Result);
        }

        OnChanged(e.StateFlags);
      }

      private readonly CogFitLineTool mSubject;
      private bool mInitialized;
      private CogFitLineEditV2.CogFitLineRunParamsWrapper mRunParamsWrapper;
      private CogFitLineEditV2.CogFitLineResultWrapper mResultWrapper;
    }

    /// <summary>
    /// Adapts the tool's CogFitLine run parameters. Subject bit 8 (NumToIgnore changed) is raised
    /// again as this wrapper's own bit 1.
    /// </summary>
    private class CogFitLineRunParamsWrapper : CogFitShapeEditBaseV2.CogFitShapeRunParams
    {
      private const long SfSubjectNumToIgnore = 8L;
      private const long SfNumToIgnore = 1L;

      public CogFitLineRunParamsWrapper(CogFitLine subject)
      {
        if (subject == null)
        {
          throw new ArgumentNullException("subject");
        }

        mSubject = subject;

        // The points collection works through an adapter over the same CogFitLine, and it is
        // disposed together with this wrapper.
        mPoints = new CogFitShapeEditBaseV2.CogFitShapePointCollection(new CogFitLineEditV2.CogFitLineRunParamsPointsAdapter(mSubject));

        mSubject.Changed += mSubject_Changed;
      }

      public override int NumToIgnore
      { 
        get { return mSubject.NumToIgnore; }
        set { mSubject.NumToIgnore = value; }
      }

      public override CogFitShapeEditBaseV2.CogFitShapePointCollection Points { get { return mPoints; } }

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          mSubject.Changed -= mSubject_Changed;
          mPoints.Dispose();
        }
      }

      private void mSubject_Changed(object sender, CogChangedEventArgs e)
      {
        using (new CogChangedEventSuspender(this))
        {
          // Only bit 8 is mapped. Other subject flags, including point changes, raise nothing
          // here; the points adapter reports those.
          if ((e.StateFlags & SfSubjectNumToIgnore) != 0)
          {
            OnChanged(SfNumToIgnore);
          }
        }
      }

      private readonly CogFitLine mSubject;
      private readonly CogFitShapeEditBaseV2.CogFitShapePointCollection mPoints;
    }

    /// <summary>
    /// Forwards point-list reads and edits straight to CogFitLine and passes its NumPoints, X and Y
    /// change bits (1, 2, 4) on unchanged.
    /// </summary>
    private class CogFitLineRunParamsPointsAdapter : CogFitShapeEditBaseV2.CogFitShapeRunParamsPointsAdapter
    {
      /// <summary>
      /// -1 has every bit set, so each test in the handler succeeds.
      /// </summary>
      private const long SfAll = -1L;
      private const long SfNumPoints = 1L;
      private const long SfXPos = 2L;
      private const long SfYPos = 4L;

      public CogFitLineRunParamsPointsAdapter(CogFitLine runParams)
      {
        if (runParams == null)
        {
          throw new ArgumentNullException("runParams");
        }

        mRunParams = runParams;
        mRunParams.Changed += mRunParams_Changed;
        // Running the handler once with every bit set raises all three change notifications at
        // construction, so listeners start in sync with the current points.
        mRunParams_Changed(runParams, new CogChangedEventArgs(SfAll));
      }

      private void mRunParams_Changed(object sender, CogChangedEventArgs e)
      {
        using (new CogChangedEventSuspender(this))
        {
          // Each bit is raised as a separate notification. For example, flags 6 raise OnChanged(2)
          // and then OnChanged(4).
          if ((e.StateFlags & SfNumPoints) != 0)
          {
            OnChanged(SfNumPoints);
          }

          if ((e.StateFlags & SfXPos) != 0)
          {
            OnChanged(SfXPos);
          }

          if ((e.StateFlags & SfYPos) != 0)
          {
            OnChanged(SfYPos);
          }
        }
      }
      /// <summary>
      /// No range checks are made here; indices and counts go to CogFitLine as given.
      /// </summary>
      public override int NumPoints { get { return mRunParams.NumPoints; } set { mRunParams.NumPoints = value; } }
      public override double GetX(int index) { return mRunParams.GetX(index); }
      public override void SetX(int index, double x) { mRunParams.SetX(index, x); }
      public override double GetY(int index) { return mRunParams.GetY(index); }
      public override void SetY(int index, double y) { mRunParams.SetY(index, y); }
      public override void SetPoint(int index, double x, double y) { mRunParams.SetPoint(index, x, y); }
      public override void AddPoint(double x, double y) { mRunParams.AddPoint(x, y); }
      public override void DeletePoint(int index) { mRunParams.DeletePoint(index); }

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          mRunParams.Changed -= mRunParams_Changed;
        }

        base.Dispose(disposing);
      }

      private readonly CogFitLine mRunParams;
    }

    /// <summary>
    /// Holds the values of one fitted point. The static helpers exist because the base constructor
    /// takes values, and argument expressions are the only place to check input before base runs.
    /// </summary>
    private class CogFitLineResultPoint : CogFitShapeEditBaseV2.CogFitShapeResultPoint
    {
      private static void ValidatePoint(CogFitLineResult result, int index)
      {
        if (result == null)
        {
          throw new ArgumentNullException("result");
        }

        // The valid range is 0..NumPoints-1. With NumPoints 5, index 5 or -1 throws.
        if ((index < 0) || (index >= result.NumPoints))
        {
          throw new IndexOutOfRangeException();
        }
      }

      private static bool GetIsUsed(CogFitLineResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetUsed(index);
      }

      private static double GetDistance(CogFitLineResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetDistance(index);
      }

      private static double GetX(CogFitLineResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetX(index);
      }

      private static double GetY(CogFitLineResult result, int index)
      {
        ValidatePoint(result, index);
        return result.GetY(index);
      }

      /// <summary>
      /// Each of the four getters validates again, so a null result or a bad index fails before any
      /// value is read.
      /// </summary>
      public CogFitLineResultPoint(CogFitLineResult result, int index)
      : base(GetIsUsed(result, index), GetDistance(result, index), GetX(result, index), GetY(result, index))
      {
      }
    }

    /// <summary>
    /// Line settings must reach the base before anything else runs. InitializeCtrlFitLineResultEdit
    /// must follow InitializeComponent, which creates ctrlFitLineResultEdit.
    /// </summary>
    public CogFitLineEditV2()
    : base(new CogFitLineEditSettings())
    {
      InitializeComponent();
      InitializeCtrlFitLineResultEdit();
    }

    /// <summary>
    /// Gets or sets the <see cref="CogFitLineTool"/> that the control will operate on.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CogFitLineTool Subject
    {
      get
      {
        // The base holds the wrapper, so the getter returns the wrapped tool, or null if none is
        // set.
        return UnwrapSubject((CogFitLineEditV2.CogFitLineToolWrapper)GetSubject());
      }
      set
      {
        // Each assignment builds a new, uninitialized wrapper; null stays null.
        SetSubject(WrapSubject(value));
      }
    }

    /// <summary>
    /// Initializes the subject
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // The wrapper must be initialized before the base reads its RunParams and Result, which are
      // null until Initialize runs.
      if (InternalSubject != null)
      {
        InternalSubject.Initialize();
      }

      base.InitializeFromSubject();
    }

    /// <summary>
    /// Create the floating results control
    /// </summary>
    protected override Control CreateFloatingResultsControl()
    {
      // The floating copy shares the subject in use and the delegate-queuing setting and is
      // registered like the docked control.
      var resultEdit = new CogFitLineResultEditV2(SubjectInUse, this.EnableDelegateQueuing);
      RegisterComponent(resultEdit);

      return resultEdit;
    }

    /// <summary>
    /// Called immediately after the floating results control is attached to the parent form
    /// </summary>
    protected override void OnFloatingResultsOpened(Control resultsControl)
    {
      RegisterSubcontrolPath((CogEditControlBaseV2)resultsControl, "Result");
      // Keeps the point selections of the docked and floating results controls linked. The binding
      // lives only while the floating control is open.
      mFloatingResultSelectorBinding = new CogSelectorBinding(ctrlFitLineResultEdit.ResultPointsSelector, ((CogFitLineResultEditV2)resultsControl).ResultPointsSelector);
      base.OnFloatingResultsOpened(resultsControl);
    }

    /// <summary>
    /// Called immediately before the floating results control is detached to the parent form
    /// </summary>
    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      UnregisterComponent((ICogMultithreadedComponent)resultsControl);
      UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);
      mFloatingResultSelectorBinding.Dispose(false, false);
      // Cleared so that the next open creates a fresh binding.
      mFloatingResultSelectorBinding = null;
      base.OnFloatingResultsClosed(resultsControl);
    }

    /// <summary>
    /// Replaces the subject.
    /// </summary>
    protected override object OnResetSubject(Type subjectType)
    {
      // The base returns a plain tool; wrapping keeps the subject the base holds a
      // CogFitLineToolWrapper, and null passes through.
      var s = (CogFitLineTool)base.OnResetSubject(subjectType);
      return s == null ? null : WrapSubject(s);
    }

    /// <summary>
    /// Loads the subject from a file
    /// </summary>
    protected override object OnLoadSubject(string filename)
    {
      var s = (CogFitLineTool)base.OnLoadSubject(filename);
      return s == null ? null : WrapSubject(s);
    }

    /// <summary>
    /// Saves a subject to a file
    /// </summary>
    protected override void OnSaveSubject(object subject, string path, Type formatterType, CogSerializationOptionsConstants serializationOptions)
    {
      // Unwrapping here means the saved file contains the CogFitLineTool itself, not the wrapper.
      base.OnSaveSubject(UnwrapSubject((CogFitLineToolWrapper)subject), path, formatterType, serializationOptions);
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    protected override void Dispose(bool disposing)
    {
      // Releases the selector bindings, the wrapper (which drops its tool subscription) and the
      // designer components before the base cleans up.
      if (disposing)
      {
        if (mUsedPointsSelectorBinding != null)
        {
          mUsedPointsSelectorBinding.Dispose();
        }

        if (mIgnoredPointsSelectorBinding != null)
        {
          mIgnoredPointsSelectorBinding.Dispose();
        }

        if (this.InternalSubject != null)
        {
          this.InternalSubject.Dispose();
        }

        if (components != null)
          components.Dispose();
      }

      base.Dispose(disposing);
    }

    protected override void OnHelpClick()
    {
      ShowBrowsigatorHelp("CogFitLineEditV2",
                          CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogFitLineEditV2"),
                          "ControlReference.chm",
                          "CognexCore.CogFitLine.html");
    }

    protected override void OnToolTipsClick(bool pressed)
    {
      base.OnToolTipsClick(pressed);
      // Tooltip state is passed on to the docked results control as well.
      ctrlFitLineResultEdit.ShowToolTips = pressed;
    }
    #region Private functions

    private void InitializeCtrlFitLineResultEdit()
    {
      // Registered under the "Result" path, like a floating results control when it opens.
      RegisterComponent(ctrlFitLineResultEdit);
      RegisterSubcontrolPath(ctrlFitLineResultEdit, "Result");
      // Both bindings target the same ResultPointsSelector, so the used-point and ignored-point
      // graphics named by these paths share one selection in the results control.
      mUsedPointsSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.UsedPoints"), ctrlFitLineResultEdit.ResultPointsSelector);
      mIgnoredPointsSelectorBinding = new CogSelectorBinding(new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.IgnoredPoints"), ctrlFitLineResultEdit.ResultPointsSelector);
    }

    private CogFitShapeEditBaseV2.CogFitShapeTool WrapSubject(CogFitLineTool externalSubject)
    {
      // A new wrapper is built on each call. It stays uninitialized until InitializeFromSubject
      // runs.
      var internalSubject = externalSubject == null ? null : new CogFitLineEditV2.CogFitLineToolWrapper(externalSubject);
      return internalSubject;
    }

    private CogFitLineTool UnwrapSubject(CogFitLineEditV2.CogFitLineToolWrapper subjectWrapper)
    {
      var externalSubject = subjectWrapper == null ? null : subjectWrapper.Subject;
      return externalSubject;
    }

    /// <summary>
    /// Casts whatever the base stores. This works because every subject handed to the base here
    /// comes from WrapSubject.
    /// </summary>
    private CogFitLineEditV2.CogFitLineToolWrapper InternalSubject
    {
      get { return (CogFitLineEditV2.CogFitLineToolWrapper)GetSubject(); }
    }

    private CogFitLineEditV2.CogFitLineRunParamsWrapper InternalRunParams
    {
      // Calls AssertSafe before reading, then returns null if there is no subject and otherwise
      // the wrapper's run parameters, which are null until the wrapper is initialized.
      get
      {
        AssertSafe();

        if (InternalSubject == null)
        {
          return null;
        }
        return (CogFitLineEditV2.CogFitLineRunParamsWrapper)InternalSubject.RunParams;
      }
    }

    private CogFitLineEditV2.CogFitLineResultWrapper InternalResult
    {
      // Same order as InternalRunParams. The result is null until the tool has a result and the
      // wrapper is initialized.
      get
      {        
        AssertSafe();

        if (InternalSubject == null)
        {
          return null;
        }
        return (CogFitLineEditV2.CogFitLineResultWrapper)InternalSubject.Result;
      }
    }

    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The two bindings between the point graphics and the docked selector, created in the
    /// constructor and disposed with the control.
    /// </summary>
    private CogSelectorBinding mUsedPointsSelectorBinding;
    private CogSelectorBinding mIgnoredPointsSelectorBinding;
    /// <summary>
    /// Non-null only while a floating results control is open.
    /// </summary>
    private CogSelectorBinding mFloatingResultSelectorBinding;
    CogFitLineResultEditV2 ctrlFitLineResultEdit;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="The complexity of this method is directly tied to the number of components the form designer has added.")]
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFitLineEditV2));
      this.ctrlFitLineResultEdit = new CogFitLineResultEditV2();
      this.tpgResults.SuspendLayout();
      this.pnlSettingsStackPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // pnlConstraint
      //
      this.pnlConstraint.Location = new System.Drawing.Point(0, 5);
      //
      // tpgResults
      //
      this.tpgResults.Controls.Add(this.ctrlFitLineResultEdit);
      this.tpgResults.Size = new System.Drawing.Size(481, 331);
      //
      // pnlSettingsStackPanel
      //
      this.pnlSettingsStackPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      //
      // pnlNumPointsToIgnore
      //
      this.pnlNumPointsToIgnore.Location = new System.Drawing.Point(0, 5);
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
      // tabControl
      //
      this.tabControl.Size = new System.Drawing.Size(489, 359);
      //
      // tpgSettings
      //
      this.tpgSettings.Size = new System.Drawing.Size(481, 333);
      //
      // ctrlFitLineResultEdit
      //
      this.ctrlFitLineResultEdit.Location = new System.Drawing.Point(6, 6);
      this.ctrlFitLineResultEdit.Name = "ctrlFitLineResultEdit";
      this.ctrlFitLineResultEdit.Padding = new System.Windows.Forms.Padding(5);
      this.ctrlFitLineResultEdit.Size = new System.Drawing.Size(468, 301);
      this.ctrlFitLineResultEdit.Subject = null;
      this.ctrlFitLineResultEdit.TabIndex = 0;
      //
      // CogFitLineEditV2
      //
      this.Name = "CogFitLineEditV2";
      this.tpgResults.ResumeLayout(false);
      this.pnlSettingsStackPanel.ResumeLayout(false);
      this.pnlSettingsStackPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

  }
}
