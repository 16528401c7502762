/*
 * Hosts the editing panel for a line-finding tool: designer-built controls are bound to property
 * paths on the tool, and gates created through CreateGate watch further paths so helper code can
 * update widgets that plain binding cannot. The base-class hooks (subject initialized, values
 * changed, in-use changed, tooltips changed) are re-raised as four private events, and helpers
 * subscribe to those instead of overriding each hook. A toolbar toggle opens and closes a separate
 * mask-editor window whose Apply writes the mask back, queued while the tool is in use. Results go
 * to a multi-line or single-line panel chosen by a license check, and a nested facade drives the
 * Fit In Image button from the current record.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Display;
using MivaNix.LineMax;
using MivaNix.LineMax.Implementation;
using MivaNix.Utility;
using Cognex.VisionProUI;
using Cognex.VisionProUI.Controls;
using Cognex.VisionProUI.Controls.Controls;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.LineMax.Implementation.Internal;
using Cognex.VisionProUI.LineMax.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using Brush = System.Windows.Media.Brush;
using ArgumentNullException = System.ArgumentNullException;
using CheckBox = Cognex.VisionProUI.Controls.CheckBox;
using EventArgs = System.EventArgs;
using Hashtable = System.Collections.Hashtable;
using NotSupportedException = System.NotSupportedException;
using RadioButton = Cognex.VisionProUI.Controls.RadioButton;
using Brushes = System.Windows.Media.Brushes;
using Image = System.Drawing.Image;
using NumericUpDown = Cognex.VisionProUI.Controls.Implementation.NumericUpDown;
using Point = System.Drawing.Point;
using Rectangle = MivaNix.Rectangle;
using Size = System.Drawing.Size;

namespace Cognex.VisionProUI.LineMax
{
  /// <summary>
  /// Registers this control as the editor for LineMaxTool, together with the resource type and the
  /// two strings given here.
  /// </summary>
  [ToolToToolEditorMap(typeof (LineMaxTool), typeof (LineMaxEdit), typeof (Cognex.VisionProUI.LineMax.Properties.Resources), "LineMaxEdit", "Geometry - Finding & Fitting")]
  [ToolboxBitmap(typeof (LineMaxEdit))]
  [ToolboxItem(true)]
  public class LineMaxEdit : ToolEditControlBase
  {
    /// <summary>
    /// Every gate made by CreateGate is kept here, so InitializeFromSubject can point them all at a
    /// new subject and Dispose can release them.
    /// </summary>
    private readonly List<IGate> _gates = new List<IGate>();
    private ToolStripButton _imageMaskEditorTBB;
    /// <summary>
    /// Non-null only while the mask-editor window exists. OpenImageMaskEditor sets it and
    /// _imageMaskEditor_Closed clears it, so a null check means no window is open.
    /// </summary>
    private LineMaxIMEForm _imageMaskEditor;
    /// <summary>
    /// Current wrapper around RunParams.ExpectedLineNormal that is handed to the space-name
    /// control. It is detached when replaced and on Dispose, so the old angle stops calling into
    /// it.
    /// </summary>
    private LineMaxEdit.ShapeAdapter _expectedLineNormalAdapter;
    /// <summary>
    /// Links the result-graphics selector to the local results list. Stays null in single-line
    /// mode, where no list selector exists.
    /// </summary>
    private SelectorBinding _localResultSelectorBinding;
    /// <summary>
    /// Exists only while a floating multi-line results window is open. It is disposed and nulled
    /// when that window closes.
    /// </summary>
    private SelectorBinding _floatingResultSelectorBinding;
    /// <summary>
    /// Created in the constructor outside design mode. OnCurrentRecordChanged feeds it and assumes
    /// it is set.
    /// </summary>
    private LineMaxEdit.FitInImageFacade _fitInImageFacade;
    /// <summary>
    /// Points either at the designer's custLocalResults or at the single-line control that
    /// InitializeResultsControl swaps in. OnResultsReplaced always uses this field, not
    /// custLocalResults.
    /// </summary>
    private EditControlBase _resultsControl;
    private IContainer components;
    private CheckBox _lastRunRecordEnableFoundLinesBit;
    private CheckBox _lastRunRecordEnableFoundLineSegmentsBit;
    private GroupBox _lastRunRecordEnableGroup;
    private Label _lastRunRecordDiagEnableCopyModeBitsCaption;
    private RadioButton _lastRunRecordDiagEnableUnsetImageBits;
    private RadioButton _lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit;
    private RadioButton _lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit;
    private CheckBox _lastRunRecordDiagEnableRegionBit;
    private GroupBox _lastRunRecordDiagEnableGroup;
    private ComboBox _regionModeControl;
    private Label _regionModeCaption;
    private ComboBox _edgePolarityControl;
    private Label _edgePolarityCaption;
    private NumericUpDown _lineMaxCountControl;
    private Label _lineMaxCountCaption;
    private TabPage tpgRegion;
    private TabPage tpgGraphics;
    private TabPage tpgResults;
    private ToolRegionEdit _regionControl;
    private LineMaxResultsEdit custLocalResults;
    private NumericUpDown _expectedLineNormalAngleControl;
    private DegRadButton _expectedLineNormalAngleUnits;
    private Label _lineAngleToleranceCaption;
    private DegRadButton _edgeAngleToleranceUnits;
    private NumericUpDown _edgeAngleToleranceControl;
    private DegRadButton _lineAngleToleranceUnits;
    private NumericUpDown _lineAngleToleranceControl;
    private Label _edgeAngleToleranceCaption;
    private NumericUpDown _edgeDistanceToleranceControl;
    private Label _edgeDistanceToleranceCaption;
    private Label _fitAssuranceCaption;
    private NumericUpDown _fitAssuranceControl;
    private Label _normalizedContrastThresholdCaption;
    private NumericUpDown _normalizedContrastThresholdControl;
    private Label _contrastThresholdCaption;
    private NumericUpDown _contrastThresholdControl;
    private Label _projectionLengthCaption;
    private NumericUpDown _projectionLengthControl;
    private Label _gradientKernelSizeCaption;
    private NumericUpDown _gradientKernelSizeControl;
    private GroupBox _currentRecordEnableGroup;
    private CheckBox _currentRecordEnableInputImageMaskBit;
    private CheckBox _lastRunRecordEnableInliersBit;
    private CheckBox _lastRunRecordDiagEnableOutliersBit;
    private CheckBox _lastRunRecordDiagEnableInputImageMaskBit;
    private GroupBox _edgeConstraintsGroup;
    private GroupBox _lineConstraintsGroup;
    private GroupBox _edgePointExtractionGroup;
    private GroupBox _expectedLineNormalGroup;
    private NumericUpDown _timeoutValueControl;
    private Label _timeoutUnitsCaption;
    private CheckBox _timeoutEnabledControl;
    private ElementHost _expectedLineNormalViewContainer;
    private RadioButton _fitModeRANSACControl;
    private RadioButton _fitModeExhaustiveControl;
    private TabPage tpgLineFitting;
    private Label _lineCoverageThresholdCaption;
    private GroupBox _fitAlgorithmGroup;
    private CoordinateSpaceToggleButton _edgeDistanceToleranceUnits;
    private NumericUpDown _lineCoverageThresholdControl;
    private CheckBox _currentRecordEnableExpectedLineNormalBit;
    private Button _fitInImage;
    private TableLayoutPanel _lineConstraintsTableLayout;
    private TableLayoutPanel tableLayoutPanel1;
    private FlowLayoutPanel _timeoutPanel;
    private TableLayoutPanel _fittingAlgorithmPanel;
    private Label _expectedLineNormalAngleCaption;
    private SelectedSpaceNameEdit _expectedLineNormalSSNControl;
    private NumericUpDown _lineLengthThresholdControl;
    private Label _lineLengthThresholdCaption;

    /// <summary>
    /// Raised after the base class has taken a new subject and the gates have been retargeted. The
    /// mask editor, the region control and the results panel subscribe to it.
    /// </summary>
    private event EventHandler<ChangedEventArgs> _initializeFromSubject;

    /// <summary>
    /// Re-raises the base value-change notification with its original state flags, so subscribers
    /// can test specific bits.
    /// </summary>
    private event EventHandler<ChangedEventArgs> _subjectValuesChanged;

    /// <summary>
    /// Subscribers use this to toggle enabling (mask toolbar button, mask editor buttons, Fit In
    /// Image) when the tool starts or stops running.
    /// </summary>
    private event EventHandler<ChangedEventArgs> _subjectInUseChanged;

    private event EventHandler _showToolTipsChanged;

    /// <summary>
    /// Typed view of the base subject. Hidden from the designer and from serialization because it
    /// is set at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LineMaxTool Subject
    {
      get
      {
        // A null subject passes through the cast. A subject that is not a LineMaxTool makes this
        // cast throw.
        return (LineMaxTool) this.GetSubject();
      }
      set
      {
        this.SetSubject((object) value);
      }
    }

    /// <summary>
    /// The base gets the multi-line flag computed once here. InitializeComponent must run first
    /// because every later step uses its controls. The toolbar button is added even in design mode,
    /// but steps that create gates or touch live data run only outside it. LocalizeStrings runs
    /// last so it overwrites the designer's placeholder texts in both modes.
    /// </summary>
    public LineMaxEdit()
      : base(LineMaxEdit.SupportsMultiLine())
    {
      this.InitializeComponent();
      this.InitializeToolbar();
      if (!this.IsDesignMode)
      {
        this.InitializeExpectedLineNormalDrawingControl();
        this.InitializeExpectedLineNormalSSNControl();
        this.InitializeFitInImageControl();
        // The chained assignment gives the caption the same visibility as the count control, so
        // both are hidden when multiple lines are not licensed.
        this._lineMaxCountCaption.Visible = (bool) (this._lineMaxCountControl.Visible = LineMaxEdit.SupportsMultiLine());
        this.InitializeLinePolarityControl();
        this.InitializeEdgeDistanceControl();
        this.InitializeFitAssuranceControl();
        this.InitializeTimeoutControl();
        this.InitializeRegionModeControl();
        this.InitializeRegionControl();
        this.InitializeResultsControl();
      }
      this.LocalizeStrings();
    }

    /// <summary>
    /// The base call comes first so Subject already returns the new tool when gates and subscribers
    /// read it.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      // The gates were created in the constructor, before any subject was known, so each must be
      // pointed at the current subject here or they would keep watching the old one.
      foreach (IGate gate in this._gates)
        gate.Subject = (object) this.Subject;
      if (this._initializeFromSubject == null)
        return;
      // The -1L passed as state flags has every bit set, so subscribers that test a particular
      // bit, such as OnResultsReplaced, treat this as a full change.
      this._initializeFromSubject((object) this, new ChangedEventArgs(-1L));
    }

    protected override void SubjectInUseChanged()
    {
      // The base state is updated first, so handlers reading SubjectInUse see the new value.
      base.SubjectInUseChanged();
      if (this._subjectInUseChanged == null)
        return;
      this._subjectInUseChanged((object) this, new ChangedEventArgs(-1L));
    }

    protected override void EnableDelegateQueuingChanged()
    {
      base.EnableDelegateQueuingChanged();
    }

    protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
    {
      // Forwards the original ChangedEventArgs unchanged, so flag checks in subscribers see
      // exactly what the subject reported.
      base.SubjectValuesChanged(sender, e);
      if (this._subjectValuesChanged == null)
        return;
      this._subjectValuesChanged((object) this, e);
    }

    protected override void ShowToolTipsChanged()
    {
      // Only the mask editor listens, and only while it is open, to copy the current ShowToolTips
      // value.
      base.ShowToolTipsChanged();
      if (this._showToolTipsChanged == null)
        return;
      this._showToolTipsChanged((object) this, EventArgs.Empty);
    }

    /// <summary>
    /// The button has CheckOnClick set, so Checked has already toggled when Click runs and reflects
    /// the state the user asked for.
    /// </summary>
    private void ImageMaskEditorTBBOnClick(object sender, EventArgs e)
    {
      if (this._imageMaskEditorTBB.Checked)
        this.OpenImageMaskEditor();
      else
        this.CloseImageMaskEditor();
    }

    /// <summary>
    /// A second open request only brings the existing window forward. A new window is wired to the
    /// three refresh events and to its own Apply and Closed before it gets the subject and is
    /// shown, so it starts in sync.
    /// </summary>
    private void OpenImageMaskEditor()
    {
      if (this._imageMaskEditor != null)
      {
        this._imageMaskEditor.Activate();
      }
      else
      {
        this._imageMaskEditor = new LineMaxIMEForm();
        this._initializeFromSubject += new EventHandler<ChangedEventArgs>(this._imageMaskEditor_RefreshSubject);
        this._subjectInUseChanged += new EventHandler<ChangedEventArgs>(this._imageMaskEditor_RefreshSubjectInUse);
        this._showToolTipsChanged += new EventHandler(this._imageMaskEditor_RefreshShowToolTips);
        this._imageMaskEditor.Apply += new EventHandler(this._imageMaskEditor_Apply);
        this._imageMaskEditor.Closed += new EventHandler(this._imageMaskEditor_Closed);
        this._imageMaskEditor.SetSubjectAndInitialize(this.Subject);
        this._imageMaskEditor.ShowToolTips = this.ShowToolTips;
        this._imageMaskEditor.Show();
      }
    }

    /// <summary>
    /// Only asks the window to close. All unhooking and disposal happens in _imageMaskEditor_Closed
    /// when the Closed event fires.
    /// </summary>
    private void CloseImageMaskEditor()
    {
      if (this._imageMaskEditor == null)
        return;
      this._imageMaskEditor.Close();
    }

    /// <summary>
    /// Guards against null because the events can fire after the window has been torn down.
    /// Reinitializes the window with whatever subject this editor now holds.
    /// </summary>
    private void _imageMaskEditor_RefreshSubject(object sender, ChangedEventArgs args)
    {
      if (this._imageMaskEditor == null)
        return;
      this._imageMaskEditor.SetSubjectAndInitialize(this.Subject);
    }

    private void _imageMaskEditor_RefreshSubjectInUse(object sender, ChangedEventArgs args)
    {
      if (this._imageMaskEditor == null)
        return;
      // The window's buttons are enabled only while the tool is not in use.
      this._imageMaskEditor.ChangeButtonStates(!this.SubjectInUse);
    }

    private void _imageMaskEditor_RefreshShowToolTips(object sender, EventArgs args)
    {
      if (this._imageMaskEditor == null)
        return;
      this._imageMaskEditor.ShowToolTips = this.ShowToolTips;
    }

    /// <summary>
    /// Mask and offsets are read at click time on this thread. While the tool is in use, the write
    /// is queued on the property provider's delegate queue with those captured values instead of
    /// touching the subject now. Otherwise it is applied at once.
    /// </summary>
    private void _imageMaskEditor_Apply(object sender, EventArgs e)
    {
      Image8Grey maskImage = this._imageMaskEditor.imeControl.MaskImage;
      int offsetX;
      int offsetY;
      this._imageMaskEditor.imeControl.GetXyOffsets(out offsetX, out offsetY);
      if (this.SubjectInUse)
        this.mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem((Delegate) new Action<Image8Grey, int, int>(this.ApplyIMEData), (object[]) new object[3]
        {
          (object) maskImage,
          (object) offsetX,
          (object) offsetY
        }));
      else
        this.ApplyIMEData(maskImage, offsetX, offsetY);
    }

    /// <summary>
    /// Runs either directly from Apply or later from the delegate queue. It quietly does nothing if
    /// the subject has gone by then.
    /// </summary>
    private void ApplyIMEData(Image8Grey mask, int offsetX, int offsetY)
    {
      this.AssertSafe();
      if (this.Subject == null)
        return;
      // Mask and both offsets are written together, so the tool ends up with the mask and offsets
      // from the same Apply.
      this.Subject.InputImageMask = mask;
      this.Subject.InputImageMaskOffsetX = offsetX;
      this.Subject.InputImageMaskOffsetY = offsetY;
    }

    /// <summary>
    /// Unchecks the toolbar toggle so it matches the closed window. Removing freshly created
    /// delegates works because delegate equality compares target and method. Clearing the subject,
    /// disposing and nulling the field means the next open builds a fresh window.
    /// </summary>
    private void _imageMaskEditor_Closed(object sender, EventArgs e)
    {
      this._imageMaskEditorTBB.Checked = false;
      this._initializeFromSubject -= new EventHandler<ChangedEventArgs>(this._imageMaskEditor_RefreshSubject);
      this._subjectInUseChanged -= new EventHandler<ChangedEventArgs>(this._imageMaskEditor_RefreshSubjectInUse);
      this._showToolTipsChanged -= new EventHandler(this._imageMaskEditor_RefreshShowToolTips);
      this._imageMaskEditor.Apply -= new EventHandler(this._imageMaskEditor_Apply);
      this._imageMaskEditor.Closed -= new EventHandler(this._imageMaskEditor_Closed);
      this._imageMaskEditor.SetSubjectAndInitialize((LineMaxTool) null);
      this._imageMaskEditor.Dispose();
      this._imageMaskEditor = (LineMaxIMEForm) null;
    }

    /// <summary>
    /// Single-line installs get a single-result editor and multi-line installs get the list editor.
    /// Both are built with the current in-use and delegate-queuing state.
    /// </summary>
    protected override Control CreateFloatingResultsControl()
    {
      if (!LineMaxEdit.SupportsMultiLine())
        return (Control) new LineMaxResultEdit(this.SubjectInUse, this.EnableDelegateQueuing);
      return (Control) new LineMaxResultsEdit(this.SubjectInUse, this.EnableDelegateQueuing);
    }

    /// <summary>
    /// Only the list editor has a ResultSelector, so the selector binding that keeps local and
    /// floating selections in step is made only for it. The window is registered under the
    /// subcontrol path "Results".
    /// </summary>
    protected override void OnFloatingResultsOpened(Control resultsControl)
    {
      this.RegisterComponent((IMultiThreadedComponent) (EditControlBase) resultsControl);
      this.RegisterSubcontrolPath((EditControlBase) resultsControl, "Results");
      if (resultsControl is LineMaxResultsEdit)
        this._floatingResultSelectorBinding = new SelectorBinding((IIDSelector) this.custLocalResults.ResultSelector, (IIDSelector) ((LineMaxResultsEdit) resultsControl).ResultSelector);
      base.OnFloatingResultsOpened(resultsControl);
    }

    /// <summary>
    /// Undoes OnFloatingResultsOpened in reverse: unregistering, then dropping the selector binding
    /// if one was made.
    /// </summary>
    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      this.UnregisterComponent((IMultiThreadedComponent) resultsControl);
      this.UnregisterSubcontrolPath((EditControlBase) resultsControl);
      if (this._floatingResultSelectorBinding != null)
      {
        this._floatingResultSelectorBinding.Dispose(false, false);
        this._floatingResultSelectorBinding = (SelectorBinding) null;
      }
      base.OnFloatingResultsClosed(resultsControl);
    }

    protected override void OnHelpClick()
    {
      // Opens the help page under the key "LineMaxEdit", with the topic taken from resources.
      this.ShowBrowsigatorHelp("LineMaxEdit", Cognex.VisionProUI.LineMax.Properties.Resources.RkBrowsigatorLineMax);
    }

    /// <summary>
    /// Finds the "InputImage" subrecord and, inside it, the "ExpectedLineNormal" subrecord, then
    /// gives their contents to the Fit In Image facade. If either is missing, its value becomes
    /// null and the button disables. For example, a record with an input image but no normal
    /// graphic yields Image set, Graphic null, and the button disabled.
    /// </summary>
    protected override void OnCurrentRecordChanged()
    {
      MivaNix.Record record1;
      MivaNix.Record record2;
      if (this.CurrentRecord != null && this.CurrentRecord.SubRecords.ContainsKey("InputImage"))
      {
        record1 = this.CurrentRecord.SubRecords.GetRecord("InputImage");
        record2 = !record1.SubRecords.ContainsKey("ExpectedLineNormal") ? (MivaNix.Record) null : record1.SubRecords.GetRecord("ExpectedLineNormal");
      }
      else
      {
        record1 = (MivaNix.Record) null;
        record2 = (MivaNix.Record) null;
      }
      // The record contents are cast straight to IImage and CompositeShape. Content of another
      // type would throw here.
      this._fitInImageFacade.Image = record1 != null ? (IImage) record1.Content : (IImage) null;
      this._fitInImageFacade.Graphic = record2 != null ? (CompositeShape) record2.Content : (CompositeShape) null;
      base.OnCurrentRecordChanged();
    }

    /// <summary>
    /// Inserts the mask toggle at position 10, so the toolbar must already hold at least ten items.
    /// </summary>
    private void InitializeToolbar()
    {
      this._imageMaskEditorTBB = new ToolStripButton();
      this._imageMaskEditorTBB.Image = (Image) Cognex.VisionProUI.Controls.Properties.Resources.Toolbar_MaskEditor;
      this._imageMaskEditorTBB.Name = "_imageMaskEditorTBB";
      this._imageMaskEditorTBB.CheckOnClick = true;
      this._imageMaskEditorTBB.Tag = (object) "ImageMaskEdit";
      this._imageMaskEditorTBB.Click += new EventHandler(this.ImageMaskEditorTBBOnClick);
      this.TbrButtons.Items.Insert(10, (ToolStripItem) this._imageMaskEditorTBB);
      if (this.IsDesignMode)
        return;
      // The enabled state depends on the input image and on in-use, so both sources trigger a
      // recompute. The direct call after that sets the state right away.
      this.CreateGate("InputImage").Changed += new EventHandler<ChangedEventArgs>(this._imageMaskEditorTBB_PrerequisitesChanged);
      this._subjectInUseChanged += new EventHandler<ChangedEventArgs>(this._imageMaskEditorTBB_PrerequisitesChanged);
      this._imageMaskEditorTBB_PrerequisitesChanged((object) this, new ChangedEventArgs(-1L));
    }

    private void _imageMaskEditorTBB_PrerequisitesChanged(object sender, ChangedEventArgs args)
    {
      this.AssertSafe();
      // Example: with a subject whose InputImage is null, the button is disabled even when the
      // tool is idle.
      this._imageMaskEditorTBB.Enabled = this.Subject != null && this.Subject.InputImage != null && !this.SubjectInUse;
    }

    /// <summary>
    /// Keeps the WPF normal-direction view and RunParams.ExpectedLineNormal.Angle in step both
    /// ways, through one gate. Neither direction does anything while the gate's value proxy is not
    /// connected.
    /// </summary>
    private void InitializeExpectedLineNormalDrawingControl()
    {
      LineNormal view = new LineNormal();
      view.Foreground = (Brush) Brushes.DarkSlateGray;
      IGate searchDirGate = this.CreateGate("RunParams.ExpectedLineNormal.Angle");
      searchDirGate.Changed += (EventHandler<ChangedEventArgs>) ((sender, args) =>
      {
        if (!searchDirGate.ValueProxy.IsConnected)
          return;
        view.Angle = (double) searchDirGate.ValueProxy.Value;
      });
      view.AngleManipulated += (EventHandler<AngleManipulatedEventArgs>) ((sender, args) =>
      {
        if (!searchDirGate.ValueProxy.IsConnected)
          return;
        // Every intermediate drag angle is written to the tool so the number field follows the
        // drag. A run is requested only when args.ManipulationFinished is true.
        searchDirGate.ValueProxy.Value = (object) args.ManipulatedAngle;
        if (!args.ManipulationFinished)
          return;
        this.RunIfElectric((object) this._expectedLineNormalViewContainer);
      });
      // The view's image-from-client transform is rebuilt when any of the four listed paths
      // changes. A null subject passes null image and run parameters to the helper.
      this.CreateGate("RunParams.ExpectedLineNormal.SelectedSpaceName", "InputImage.SelectedSpaceName", "InputImage.PixelFromRootTransform", "InputImage.CoordinateSpaceTree").Changed += (EventHandler<ChangedEventArgs>) ((sender, args) => view.ImageFromClientTransform = LineNormalTransformHelper.GetTransform(this.Subject, this.Subject == null ? (IImage) null : this.Subject.InputImage, this.Subject == null ? (LineMaxOperator) null : this.Subject.RunParams));
      this._expectedLineNormalViewContainer.Child = (UIElement) view;
    }

    /// <summary>
    /// The space-name control is registered so it takes part in the multi-threaded component
    /// handling. It gets a new subject when ExpectedLineNormal is replaced and a new image when
    /// InputImage changes.
    /// </summary>
    private void InitializeExpectedLineNormalSSNControl()
    {
      this.RegisterComponent((IMultiThreadedComponent) this._expectedLineNormalSSNControl);
      this.CreateGate("RunParams.ExpectedLineNormal").Changed += new EventHandler<ChangedEventArgs>(this.OnRefreshExpectedLineNormalSSNControlSubject);
      this.CreateGate("InputImage").Changed += new EventHandler<ChangedEventArgs>(this.OnRefreshExpectedLineNormalSSNControlImage);
    }

    /// <summary>
    /// A new adapter is created for every replacement of ExpectedLineNormal. The control gets the
    /// new adapter before the old one is detached, and the field then holds the new one. If no run
    /// parameters exist, null is passed and stored.
    /// </summary>
    private void OnRefreshExpectedLineNormalSSNControlSubject(object sender, ChangedEventArgs e)
    {
      CoordinateSpaceAngle coordinateSpaceAngle = this.RunParams == null ? (CoordinateSpaceAngle) null : this.RunParams.ExpectedLineNormal;
      Cognex.VisionProUI.Controls.EditControlBase expectedLineNormalSsnControl = (Cognex.VisionProUI.Controls.EditControlBase) this._expectedLineNormalSSNControl;
      IShape obj = coordinateSpaceAngle != null ? (IShape) new LineMaxEdit.ShapeAdapter(coordinateSpaceAngle) : (IShape) null;
      expectedLineNormalSsnControl.SetSubjectAndInitialize((object) obj);
      if (this._expectedLineNormalAdapter != null)
        this._expectedLineNormalAdapter.Detach();
      this._expectedLineNormalAdapter = (LineMaxEdit.ShapeAdapter) obj;
    }

    private void OnRefreshExpectedLineNormalSSNControlImage(object sender, ChangedEventArgs e)
    {
      this.AssertSafe();
      this._expectedLineNormalSSNControl.Image = this.Subject == null ? (IImage) null : this.Subject.InputImage;
    }

    private void InitializeFitInImageControl()
    {
      this._fitInImageFacade = new LineMaxEdit.FitInImageFacade(this._fitInImage);
      // Fit In Image is force-disabled for as long as the tool is in use. It is enabled only once
      // the facade also has both a graphic and an image.
      this._subjectInUseChanged += (EventHandler<ChangedEventArgs>) ((s, e) => this._fitInImageFacade.ForceDisabled = this.SubjectInUse);
    }

    /// <summary>
    /// Maps each polarity value to its localized display text and stores the table on the combo
    /// box's Tag. This class never reads the table back.
    /// </summary>
    private void InitializeLinePolarityControl()
    {
      Hashtable hashtable = new Hashtable();
      hashtable[(object) LineMaxPolarityConstants.DarkToLight] = (object) Cognex.VisionProUI.LineMax.Properties.Resources.RkDarkToLight;
      hashtable[(object) LineMaxPolarityConstants.LightToDark] = (object) Cognex.VisionProUI.LineMax.Properties.Resources.RkLightToDark;
      hashtable[(object) LineMaxPolarityConstants.Either] = (object) Cognex.VisionProUI.LineMax.Properties.Resources.RkEither;
      hashtable[(object) LineMaxPolarityConstants.Mixed] = (object) Cognex.VisionProUI.LineMax.Properties.Resources.RkMixed;
      this._edgePolarityControl.Tag = (object) hashtable;
    }

    private void InitializeEdgeDistanceControl()
    {
      this.CreateGate("InputImage").Changed += new EventHandler<ChangedEventArgs>(this.RefreshEdgeDistanceControlImage);
    }

    private void RefreshEdgeDistanceControlImage(object sender, ChangedEventArgs e)
    {
      this.AssertSafe();
      // Gives the distance-tolerance unit toggle the current input image as its space-tree source,
      // or null when there is no subject.
      this._edgeDistanceToleranceUnits.SpaceTreeProvider = this.Subject == null ? (IImage) null : this.Subject.InputImage;
    }

    /// <summary>
    /// The designer leaves Maximum at 1.0 with MaximumInclusive false. This turns it into an
    /// inclusive limit just below 1, for example 1.0 − 1E-06 = 0.999999, and keeps the exclusive
    /// minimum of 0. The check keeps the step from being applied twice.
    /// </summary>
    private void InitializeFitAssuranceControl()
    {
      if (!this._fitAssuranceControl.MaximumInclusive)
      {
        this._fitAssuranceControl.Maximum -= 1E-06;
        this._fitAssuranceControl.MaximumInclusive = true;
      }
      IGate modeWatcher = this.CreateGate("RunParams.FittingMode");
      modeWatcher.Changed += (EventHandler<ChangedEventArgs>) ((sender, args) =>
      {
        // Assurance is editable only when the fitting mode is RANSAC. An unconnected proxy counts
        // as not RANSAC.
        bool flag = modeWatcher.ValueProxy.IsConnected && (LineMaxFittingModeConstants) modeWatcher.ValueProxy.Value == LineMaxFittingModeConstants.RANSAC;
        this._fitAssuranceCaption.Enabled = flag;
        // The number control is disabled through the property provider, while the caption is
        // disabled directly because it has no bound path.
        this.mPropertyProvider.SetForceDisabled((Control) this._fitAssuranceControl, !flag);
      });
    }

    private void InitializeTimeoutControl()
    {
      IGate enabledWatcher = this.CreateGate("RunParams.TimeoutEnabled");
      enabledWatcher.Changed += (EventHandler<ChangedEventArgs>) ((sender, args) =>
      {
        // Timeout value and units caption are enabled only when RunParams.TimeoutEnabled is true
        // and the proxy is connected.
        bool flag = enabledWatcher.ValueProxy.IsConnected && (bool) enabledWatcher.ValueProxy.Value;
        this.mPropertyProvider.SetForceDisabled((Control) this._timeoutValueControl, !flag);
        this._timeoutUnitsCaption.Enabled = flag;
      });
    }

    /// <summary>
    /// Same Tag pattern as the polarity box, limited to the two region modes listed.
    /// </summary>
    private void InitializeRegionModeControl()
    {
      Hashtable hashtable = new Hashtable();
      hashtable[(object) RegionModeConstants.PixelAlignedBoundingBox] = (object) Cognex.VisionProUI.LineMax.Properties.Resources.RkPixelAlignedBoundingBox;
      hashtable[(object) RegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = (object) Cognex.VisionProUI.LineMax.Properties.Resources.RkPixelAlignedBoundingBoxAdjustMask;
      this._regionModeControl.Tag = (object) hashtable;
    }

    private void InitializeRegionControl()
    {
      this.RegisterComponent((IMultiThreadedComponent) this._regionControl);
      // The region editor is reinitialized with the whole tool each time a new subject arrives.
      // Its own Path of "Region" picks the region from that tool.
      this._initializeFromSubject += (EventHandler<ChangedEventArgs>) ((sender, args) => this._regionControl.SetSubjectAndInitialize((object) this.Subject));
      this.CreateGate("InputImage").Changed += new EventHandler<ChangedEventArgs>(this.RefreshRegionControlImage);
    }

    private void RefreshRegionControlImage(object sender, ChangedEventArgs e)
    {
      this.AssertSafe();
      this._regionControl.Image = this.Subject == null ? (IImage) null : this.Subject.InputImage;
    }

    /// <summary>
    /// With the multi-line license, the designer's list editor is kept and its selector is bound to
    /// the graphics collection at "LastRun.InputImage.CompositeResultGraphics". Without it, the
    /// list editor is taken off the Results tab and replaced by a single-result editor that copies
    /// its dock, location, name, padding and size. The direct call at the end loads any current
    /// results.
    /// </summary>
    private void InitializeResultsControl()
    {
      this.AssertSafe();
      if (LineMaxEdit.SupportsMultiLine())
      {
        this._resultsControl = (EditControlBase) this.custLocalResults;
        this._localResultSelectorBinding = new SelectorBinding((IIDSelector) new GraphicCollectionToIDSelectorAdapter((ToolEditControlBase) this, "LastRun.InputImage.CompositeResultGraphics"), (IIDSelector) this.custLocalResults.ResultSelector);
      }
      else
      {
        // The designer-created list editor is only taken off the tab here. Later code reaches
        // results only through _resultsControl.
        this.tpgResults.Controls.Remove((Control) this.custLocalResults);
        this._resultsControl = (EditControlBase) new LineMaxResultEdit()
        {
          Dock = this.custLocalResults.Dock,
          Location = this.custLocalResults.Location,
          Name = this.custLocalResults.Name,
          Padding = this.custLocalResults.Padding,
          Size = this.custLocalResults.Size
        };
        this.tpgResults.Controls.Add((Control) this._resultsControl);
        this._localResultSelectorBinding = (SelectorBinding) null;
      }
      this.RegisterComponent((IMultiThreadedComponent) this._resultsControl);
      this._initializeFromSubject += new EventHandler<ChangedEventArgs>(this.OnResultsReplaced);
      this._subjectValuesChanged += new EventHandler<ChangedEventArgs>(this.OnResultsReplaced);
      this.OnResultsReplaced((object) this, new ChangedEventArgs(-1L));
    }

    /// <summary>
    /// Only events with bit 2048 set in StateFlags refresh the results. The -1L events from this
    /// class always pass that test. Both the docked panel and any floating window get the same
    /// results object, or null without a subject.
    /// </summary>
    private void OnResultsReplaced(object sender, ChangedEventArgs e)
    {
      if (((long) e.StateFlags & 2048L) == 0L)
        return;
      LineMaxResults lineMaxResults = this.Subject == null ? (LineMaxResults) null : this.Subject.Results;
      this._resultsControl.SetSubjectAndInitialize((object) lineMaxResults);
      this.SetFloatingResultsSubject((object) lineMaxResults);
    }

    /// <summary>
    /// Looks a string up by key in the tool resources. ResourceManager.GetString returns null for
    /// an unknown key.
    /// </summary>
    private static string LocalizeString(string key)
    {
      return Cognex.VisionProUI.LineMax.Properties.Resources.ResourceManager.GetString(key);
    }

    /// <summary>
    /// Replaces the designer's "~"-prefixed placeholder texts with resource strings and sets the
    /// tooltips. Most captions share a tooltip with their control.
    /// </summary>
    private void LocalizeStrings()
    {
      this._imageMaskEditorTBB.ToolTipText = Cognex.VisionProUI.LineMax.Properties.Resources.RkImageMaskEditor;
      this.TpgSettings.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkSettings;
      this._expectedLineNormalGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkExpectedLineNormal;
      this._expectedLineNormalAngleCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkAngle_;
      this._fitInImage.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkFitInImage;
      this._edgePointExtractionGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkEdgePointExtraction;
      this._gradientKernelSizeCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkGradientKernelSize;
      this._projectionLengthCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkProjectionLength;
      this._contrastThresholdCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkContrastThreshold;
      this._normalizedContrastThresholdCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkNormalizedContrastThreshold;
      this.mToolTips.SetToolTip((Control) this._expectedLineNormalViewContainer, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipExpectedLineNormal);
      this.mToolTips.SetToolTip((Control) this._expectedLineNormalSSNControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipExpectedLineNormalSSN);
      this.mToolTips.SetToolTip((Control) this._expectedLineNormalAngleCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipExpectedLineNormal);
      this.mToolTips.SetToolTip((Control) this._expectedLineNormalAngleControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipExpectedLineNormal);
      this.mToolTips.SetToolTip((Control) this._fitInImage, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipFitInImage);
      this.mToolTips.SetToolTip((Control) this._gradientKernelSizeCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipGradientKernelSize);
      this.mToolTips.SetToolTip((Control) this._gradientKernelSizeControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipGradientKernelSize);
      this.mToolTips.SetToolTip((Control) this._projectionLengthCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipProjectionLength);
      this.mToolTips.SetToolTip((Control) this._projectionLengthControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipProjectionLength);
      this.mToolTips.SetToolTip((Control) this._contrastThresholdCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipContrastThreshold);
      this.mToolTips.SetToolTip((Control) this._contrastThresholdControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipContrastThreshold);
      this.mToolTips.SetToolTip((Control) this._normalizedContrastThresholdCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipNormalizedContrastThreshold);
      this.mToolTips.SetToolTip((Control) this._normalizedContrastThresholdControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipNormalizedContrastThreshold);
      this.tpgLineFitting.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkLineFitting;
      this._edgeConstraintsGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkEdgeConstraints;
      this._edgePolarityCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkEdgePolarity;
      this._edgeAngleToleranceCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkEdgeAngleTolerance;
      this._edgeDistanceToleranceCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkEdgeDistanceTolerance;
      this._lineConstraintsGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkLineSegmentConstraints;
      this._lineMaxCountCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkMaxNumLines;
      this._lineAngleToleranceCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkLineAngleTolerance;
      this._lineCoverageThresholdCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkCoverageThreshold;
      this._lineLengthThresholdCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkLengthThreshold;
      this._fitAlgorithmGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkFittingAlgorithm;
      this._fitModeExhaustiveControl.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkExhaustiveMode;
      this._fitModeRANSACControl.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkRANSACMode;
      this._fitAssuranceCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkAssurance;
      this._timeoutEnabledControl.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkTimeout;
      this._timeoutUnitsCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkMs;
      this.mToolTips.SetToolTip((Control) this._edgePolarityCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipEdgePolarity);
      this.mToolTips.SetToolTip((Control) this._edgePolarityControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipEdgePolarity);
      this.mToolTips.SetToolTip((Control) this._edgeAngleToleranceCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipEdgeAngleTolerance);
      this.mToolTips.SetToolTip((Control) this._edgeAngleToleranceControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipEdgeAngleTolerance);
      this.mToolTips.SetToolTip((Control) this._edgeDistanceToleranceCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipEdgeDistanceTolerance);
      this.mToolTips.SetToolTip((Control) this._edgeDistanceToleranceControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipEdgeDistanceTolerance);
      this.mToolTips.SetToolTip((Control) this._lineMaxCountCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipMaxNumLines);
      this.mToolTips.SetToolTip((Control) this._lineMaxCountControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipMaxNumLines);
      this.mToolTips.SetToolTip((Control) this._lineAngleToleranceCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipLineAngleTolerance);
      this.mToolTips.SetToolTip((Control) this._lineAngleToleranceControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipLineAngleTolerance);
      this.mToolTips.SetToolTip((Control) this._lineCoverageThresholdCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipLineCoverageThreshold);
      this.mToolTips.SetToolTip((Control) this._lineCoverageThresholdControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipLineCoverageThreshold);
      this.mToolTips.SetToolTip((Control) this._lineLengthThresholdCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipLineLengthThreshold);
      this.mToolTips.SetToolTip((Control) this._lineLengthThresholdControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipLineLengthThreshold);
      this.mToolTips.SetToolTip((Control) this._fitModeExhaustiveControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipFitMode);
      this.mToolTips.SetToolTip((Control) this._fitModeRANSACControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipFitMode);
      this.mToolTips.SetToolTip((Control) this._fitAssuranceCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipFitAssurance);
      this.mToolTips.SetToolTip((Control) this._fitAssuranceControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipFitAssurance);
      this.mToolTips.SetToolTip((Control) this._timeoutEnabledControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipTimeoutEnabled);
      this.mToolTips.SetToolTip((Control) this._timeoutValueControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipTimeout);
      this.mToolTips.SetToolTip((Control) this._timeoutUnitsCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipTimeout);
      this.tpgRegion.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkRegion;
      this._regionModeCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkRegionMode;
      this.mToolTips.SetToolTip((Control) this._regionModeCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipRegionMode);
      this.mToolTips.SetToolTip((Control) this._regionModeControl, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipRegionMode);
      this.tpgGraphics.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkGraphics;
      this._currentRecordEnableGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkInputs;
      this._currentRecordEnableExpectedLineNormalBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowExpectedLineNormal;
      this._currentRecordEnableInputImageMaskBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowInputImageMask;
      this._lastRunRecordEnableGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkResults;
      this._lastRunRecordEnableInliersBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowInliers;
      // Singular or plural keys are picked by the multi-line license, so the wording matches how
      // many lines the tool can return.
      this._lastRunRecordEnableFoundLinesBit.Text = LineMaxEdit.LocalizeString(LineMaxEdit.SupportsMultiLine() ? "RkShowFoundLines" : "RkShowFoundLine");
      this._lastRunRecordEnableFoundLineSegmentsBit.Text = LineMaxEdit.LocalizeString(LineMaxEdit.SupportsMultiLine() ? "RkShowFoundLineSegments" : "RkShowFoundLineSegment");
      this._lastRunRecordDiagEnableGroup.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkDiagnostics;
      this._lastRunRecordDiagEnableCopyModeBitsCaption.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowInputImage;
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkWithCopy;
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkWithoutCopy;
      this._lastRunRecordDiagEnableUnsetImageBits.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkNone;
      this._lastRunRecordDiagEnableRegionBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowRegion;
      this._lastRunRecordDiagEnableInputImageMaskBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowDiagnosticInputImageMask;
      this._lastRunRecordDiagEnableOutliersBit.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkShowOutliers;
      this.mToolTips.SetToolTip((Control) this._currentRecordEnableGroup, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipInputs);
      this.mToolTips.SetToolTip((Control) this._currentRecordEnableExpectedLineNormalBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowExpectedLineNormal);
      this.mToolTips.SetToolTip((Control) this._currentRecordEnableInputImageMaskBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowInputImageMask);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordEnableGroup, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipResults);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordEnableInliersBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowInliers);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordEnableFoundLinesBit, LineMaxEdit.LocalizeString(LineMaxEdit.SupportsMultiLine() ? "RkTipShowFoundLines" : "RkTipShowFoundLine"));
      this.mToolTips.SetToolTip((Control) this._lastRunRecordEnableFoundLineSegmentsBit, LineMaxEdit.LocalizeString(LineMaxEdit.SupportsMultiLine() ? "RkTipShowFoundLineSegments" : "RkTipShowFoundLineSegment"));
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableGroup, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipDiagnostics);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableCopyModeBitsCaption, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowInputImage);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipWithCopy);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipWithoutCopy);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableUnsetImageBits, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipNone);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableRegionBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowRegion);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableInputImageMaskBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowDiagnosticInputImageMask);
      this.mToolTips.SetToolTip((Control) this._lastRunRecordDiagEnableOutliersBit, Cognex.VisionProUI.LineMax.Properties.Resources.RkTipShowOutliers);
      this.tpgResults.Text = Cognex.VisionProUI.LineMax.Properties.Resources.RkResults;
    }

    /// <summary>
    /// Each gate is bound to the current subject (null in the constructor) and to one or more
    /// property paths, and is recorded in _gates for retargeting and disposal. Callers attach
    /// Changed handlers to the returned gate.
    /// </summary>
    private IGate CreateGate(params string[] path)
    {
      this.AssertSafe();
      IGate gate = (IGate) new Cognex.VisionProUI.Controls.Implementation.Internal.Gate((EditControlBase) this, (object) this.Subject, path);
      this._gates.Add(gate);
      return gate;
    }

    /// <summary>
    /// A null-safe shortcut: returns null when there is no subject instead of throwing.
    /// </summary>
    private LineMaxOperator RunParams
    {
      get
      {
        return this.Subject == null ? (LineMaxOperator) null : this.Subject.RunParams;
      }
    }

    /// <summary>
    /// Always false in design mode, whatever the license. Outside it, the answer comes from the
    /// license check on every call.
    /// </summary>
    private static bool SupportsMultiLine()
    {
      return !DesignerHelper.IsInDesignMode((Control) null) && LicenseHelper.IsLicenseEnabled(LicenseConstants.VisionProLineMaxMultipleLines);
    }

    /// <summary>
    /// Closes the mask editor first, so its Closed handler unhooks from this control's events
    /// before the rest is torn down. Then the space-name control is unregistered, the adapter
    /// detached, every gate disposed and the local selector binding released. Last, the toolbar
    /// click is unhooked and the designer components are disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.CloseImageMaskEditor();
        this.UnregisterComponent((IMultiThreadedComponent) this._expectedLineNormalSSNControl);
        if (this._expectedLineNormalAdapter != null)
        {
          this._expectedLineNormalAdapter.Detach();
          this._expectedLineNormalAdapter = (LineMaxEdit.ShapeAdapter) null;
        }
        foreach (IGate gate in this._gates)
          gate.Dispose();
        if (this._localResultSelectorBinding != null)
        {
          this._localResultSelectorBinding.Dispose(true, false);
          this._localResultSelectorBinding = (SelectorBinding) null;
        }
        this._imageMaskEditorTBB.Click -= new EventHandler(this.ImageMaskEditorTBBOnClick);
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout code. Each bound control gets a property path through
    /// mPropertyProvider.SetPath. Bit checkboxes get a mask on their enable word, and the copy-mode
    /// and fitting-mode radio buttons get clear and set masks (RANSAC clears -2 and sets 1,
    /// Exhaustive clears -1). Repeated SetChildIndex(…, 0) calls in reverse leave the tabs ordered
    /// Settings, Line Fitting, Region, Graphics, Results.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (LineMaxEdit));
      this.tpgRegion = new TabPage();
      this._regionControl = new ToolRegionEdit();
      this._regionModeCaption = new Label();
      this._regionModeControl = new ComboBox();
      this.tpgGraphics = new TabPage();
      this._currentRecordEnableGroup = new GroupBox();
      this._currentRecordEnableExpectedLineNormalBit = new CheckBox();
      this._currentRecordEnableInputImageMaskBit = new CheckBox();
      this._lastRunRecordEnableGroup = new GroupBox();
      this._lastRunRecordEnableInliersBit = new CheckBox();
      this._lastRunRecordEnableFoundLinesBit = new CheckBox();
      this._lastRunRecordEnableFoundLineSegmentsBit = new CheckBox();
      this._lastRunRecordDiagEnableGroup = new GroupBox();
      this._lastRunRecordDiagEnableOutliersBit = new CheckBox();
      this._lastRunRecordDiagEnableInputImageMaskBit = new CheckBox();
      this._lastRunRecordDiagEnableCopyModeBitsCaption = new Label();
      this._lastRunRecordDiagEnableUnsetImageBits = new RadioButton();
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit = new RadioButton();
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit = new RadioButton();
      this._lastRunRecordDiagEnableRegionBit = new CheckBox();
      this.tpgResults = new TabPage();
      this.custLocalResults = new LineMaxResultsEdit();
      this._lineMaxCountCaption = new Label();
      this._lineMaxCountControl = new NumericUpDown();
      this._edgePolarityCaption = new Label();
      this._edgePolarityControl = new ComboBox();
      this._expectedLineNormalAngleControl = new NumericUpDown();
      this._expectedLineNormalAngleUnits = new DegRadButton();
      this._lineAngleToleranceCaption = new Label();
      this._lineAngleToleranceControl = new NumericUpDown();
      this._lineAngleToleranceUnits = new DegRadButton();
      this._edgeAngleToleranceControl = new NumericUpDown();
      this._edgeAngleToleranceCaption = new Label();
      this._edgeAngleToleranceUnits = new DegRadButton();
      this._edgeDistanceToleranceControl = new NumericUpDown();
      this._edgeDistanceToleranceCaption = new Label();
      this._fitAssuranceCaption = new Label();
      this._fitAssuranceControl = new NumericUpDown();
      this._gradientKernelSizeCaption = new Label();
      this._gradientKernelSizeControl = new NumericUpDown();
      this._projectionLengthCaption = new Label();
      this._projectionLengthControl = new NumericUpDown();
      this._contrastThresholdCaption = new Label();
      this._contrastThresholdControl = new NumericUpDown();
      this._normalizedContrastThresholdCaption = new Label();
      this._normalizedContrastThresholdControl = new NumericUpDown();
      this._edgePointExtractionGroup = new GroupBox();
      this._lineConstraintsGroup = new GroupBox();
      this._lineConstraintsTableLayout = new TableLayoutPanel();
      this._lineLengthThresholdControl = new NumericUpDown();
      this._lineLengthThresholdCaption = new Label();
      this._lineCoverageThresholdControl = new NumericUpDown();
      this._lineCoverageThresholdCaption = new Label();
      this._edgeConstraintsGroup = new GroupBox();
      this._edgeDistanceToleranceUnits = new CoordinateSpaceToggleButton();
      this._fitModeRANSACControl = new RadioButton();
      this._fitModeExhaustiveControl = new RadioButton();
      this._expectedLineNormalGroup = new GroupBox();
      this._expectedLineNormalSSNControl = new SelectedSpaceNameEdit(false, false, true);
      this._expectedLineNormalAngleCaption = new Label();
      this._fitInImage = new Button();
      this._expectedLineNormalViewContainer = new ElementHost();
      this._timeoutValueControl = new NumericUpDown();
      this._timeoutEnabledControl = new CheckBox();
      this._timeoutUnitsCaption = new Label();
      this.tpgLineFitting = new TabPage();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this._fitAlgorithmGroup = new GroupBox();
      this._fittingAlgorithmPanel = new TableLayoutPanel();
      this._timeoutPanel = new FlowLayoutPanel();
      this.TabControl.SuspendLayout();
      this.TpgSettings.SuspendLayout();
      ((ISupportInitialize) this.MainSplitContainer).BeginInit();
      this.MainSplitContainer.Panel1.SuspendLayout();
      this.MainSplitContainer.Panel2.SuspendLayout();
      this.MainSplitContainer.SuspendLayout();
      this.tpgRegion.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this._currentRecordEnableGroup.SuspendLayout();
      this._lastRunRecordEnableGroup.SuspendLayout();
      this._lastRunRecordDiagEnableGroup.SuspendLayout();
      this.tpgResults.SuspendLayout();
      this._edgePointExtractionGroup.SuspendLayout();
      this._lineConstraintsGroup.SuspendLayout();
      this._lineConstraintsTableLayout.SuspendLayout();
      this._edgeConstraintsGroup.SuspendLayout();
      this._expectedLineNormalGroup.SuspendLayout();
      this.tpgLineFitting.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this._fitAlgorithmGroup.SuspendLayout();
      this._fittingAlgorithmPanel.SuspendLayout();
      this._timeoutPanel.SuspendLayout();
      ((ISupportInitialize) this).BeginInit();
      this.SuspendLayout();
      this.TbbSave.Enabled = true;
      this.TbbSaveAs.Enabled = true;
      this.SbpProcessingTime.Text = "";
      this.SbpTotalTime.Text = "";
      this.MRecordCollectionDisplay.Size = new Size(255, 353);
      this.TabControl.Controls.Add((Control) this.tpgLineFitting);
      this.TabControl.Controls.Add((Control) this.tpgRegion);
      this.TabControl.Controls.Add((Control) this.tpgGraphics);
      this.TabControl.Controls.Add((Control) this.tpgResults);
      this.TabControl.Size = new Size(489, 353);
      this.TabControl.Controls.SetChildIndex((Control) this.tpgResults, 0);
      this.TabControl.Controls.SetChildIndex((Control) this.tpgGraphics, 0);
      this.TabControl.Controls.SetChildIndex((Control) this.tpgRegion, 0);
      this.TabControl.Controls.SetChildIndex((Control) this.tpgLineFitting, 0);
      this.TabControl.Controls.SetChildIndex((Control) this.TpgSettings, 0);
      this.TpgSettings.Controls.Add((Control) this._expectedLineNormalGroup);
      this.TpgSettings.Controls.Add((Control) this._edgePointExtractionGroup);
      this.TpgSettings.Location = new Point(8, 27);
      this.TpgSettings.Size = new Size(473, 318);
      this.TpgSettings.Text = "~Edge Extraction";
      this.MainSplitContainer.Size = new Size(748, 353);
      this.tpgRegion.Controls.Add((Control) this._regionControl);
      this.tpgRegion.Controls.Add((Control) this._regionModeCaption);
      this.tpgRegion.Controls.Add((Control) this._regionModeControl);
      this.tpgRegion.Location = new Point(8, 27);
      this.tpgRegion.Name = "tpgRegion";
      this.tpgRegion.Size = new Size(473, 316);
      this.tpgRegion.TabIndex = 2;
      this.tpgRegion.Text = "Region";
      this._regionControl.AllowedShapes = RegionEditAllowedShapeConstants.All;
      this._regionControl.Location = new Point(3, 48);
      this._regionControl.Name = "_regionControl";
      this._regionControl.Path = "Region";
      this._regionControl.Size = new Size(230, 278);
      this._regionControl.TabIndex = 1;
      this._regionModeCaption.Location = new Point(10, 8);
      this._regionModeCaption.Name = "_regionModeCaption";
      this._regionModeCaption.Size = new Size(224, 15);
      this._regionModeCaption.TabIndex = 0;
      this._regionModeCaption.Text = "~Region Mode:";
      this._regionModeControl.DropDownStyle = ComboBoxStyle.DropDownList;
      this.MElectricProvider.SetElectric((Control) this._regionModeControl, true);
      this._regionModeControl.FormattingEnabled = true;
      this._regionModeControl.Location = new Point(12, 25);
      this._regionModeControl.Name = "_regionModeControl";
      this.mPropertyProvider.SetPath((Control) this._regionModeControl, "RunParams.RegionMode");
      this._regionModeControl.Size = new Size(225, 21);
      this._regionModeControl.TabIndex = 0;
      this.tpgGraphics.Controls.Add((Control) this._currentRecordEnableGroup);
      this.tpgGraphics.Controls.Add((Control) this._lastRunRecordEnableGroup);
      this.tpgGraphics.Controls.Add((Control) this._lastRunRecordDiagEnableGroup);
      this.tpgGraphics.Location = new Point(8, 27);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new Size(473, 318);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "Graphics";
      this._currentRecordEnableGroup.Controls.Add((Control) this._currentRecordEnableExpectedLineNormalBit);
      this._currentRecordEnableGroup.Controls.Add((Control) this._currentRecordEnableInputImageMaskBit);
      this._currentRecordEnableGroup.Location = new Point(9, 14);
      this._currentRecordEnableGroup.Name = "_currentRecordEnableGroup";
      this._currentRecordEnableGroup.Size = new Size(467, 65);
      this._currentRecordEnableGroup.TabIndex = 0;
      this._currentRecordEnableGroup.TabStop = false;
      this._currentRecordEnableGroup.Text = "~Inputs";
      this._currentRecordEnableExpectedLineNormalBit.AutoSize = true;
      this._currentRecordEnableExpectedLineNormalBit.Location = new Point(12, 21);
      this.mPropertyProvider.SetMask(this._currentRecordEnableExpectedLineNormalBit, 8U);
      this.mPropertyProvider.SetMaskEnabled(this._currentRecordEnableExpectedLineNormalBit, true);
      this._currentRecordEnableExpectedLineNormalBit.Name = "_currentRecordEnableExpectedLineNormalBit";
      this.mPropertyProvider.SetPath((Control) this._currentRecordEnableExpectedLineNormalBit, "CurrentRecordEnable");
      this._currentRecordEnableExpectedLineNormalBit.Size = new Size(180, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._currentRecordEnableExpectedLineNormalBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._currentRecordEnableExpectedLineNormalBit.TabIndex = 1;
      this._currentRecordEnableExpectedLineNormalBit.Text = "~Show Expected Line Normal";
      this._currentRecordEnableExpectedLineNormalBit.UseVisualStyleBackColor = true;
      this._currentRecordEnableInputImageMaskBit.AutoSize = true;
      this._currentRecordEnableInputImageMaskBit.Location = new Point(12, 40);
      this.mPropertyProvider.SetMask(this._currentRecordEnableInputImageMaskBit, 4U);
      this.mPropertyProvider.SetMaskEnabled(this._currentRecordEnableInputImageMaskBit, true);
      this._currentRecordEnableInputImageMaskBit.Name = "_currentRecordEnableInputImageMaskBit";
      this.mPropertyProvider.SetPath((Control) this._currentRecordEnableInputImageMaskBit, "CurrentRecordEnable");
      this._currentRecordEnableInputImageMaskBit.Size = new Size(161, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._currentRecordEnableInputImageMaskBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._currentRecordEnableInputImageMaskBit.TabIndex = 0;
      this._currentRecordEnableInputImageMaskBit.Text = "~Show Input Image Mask";
      this._currentRecordEnableInputImageMaskBit.UseVisualStyleBackColor = true;
      this._lastRunRecordEnableGroup.Controls.Add((Control) this._lastRunRecordEnableInliersBit);
      this._lastRunRecordEnableGroup.Controls.Add((Control) this._lastRunRecordEnableFoundLinesBit);
      this._lastRunRecordEnableGroup.Controls.Add((Control) this._lastRunRecordEnableFoundLineSegmentsBit);
      this._lastRunRecordEnableGroup.Location = new Point(9, 85);
      this._lastRunRecordEnableGroup.Name = "_lastRunRecordEnableGroup";
      this._lastRunRecordEnableGroup.Size = new Size(467, 85);
      this._lastRunRecordEnableGroup.TabIndex = 1;
      this._lastRunRecordEnableGroup.TabStop = false;
      this._lastRunRecordEnableGroup.Text = "~Results";
      this._lastRunRecordEnableInliersBit.AutoSize = true;
      this._lastRunRecordEnableInliersBit.Location = new Point(12, 21);
      this.mPropertyProvider.SetMask(this._lastRunRecordEnableInliersBit, 4U);
      this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordEnableInliersBit, true);
      this._lastRunRecordEnableInliersBit.Name = "_lastRunRecordEnableInliersBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordEnableInliersBit, "LastRunRecordEnable");
      this._lastRunRecordEnableInliersBit.Size = new Size(103, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordEnableInliersBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordEnableInliersBit.TabIndex = 0;
      this._lastRunRecordEnableInliersBit.Text = "~Show Inliers";
      this._lastRunRecordEnableInliersBit.UseVisualStyleBackColor = true;
      this._lastRunRecordEnableFoundLinesBit.AutoSize = true;
      this._lastRunRecordEnableFoundLinesBit.Location = new Point(12, 40);
      this.mPropertyProvider.SetMask(this._lastRunRecordEnableFoundLinesBit, 1U);
      this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordEnableFoundLinesBit, true);
      this._lastRunRecordEnableFoundLinesBit.Name = "_lastRunRecordEnableFoundLinesBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordEnableFoundLinesBit, "LastRunRecordEnable");
      this._lastRunRecordEnableFoundLinesBit.Size = new Size(134, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordEnableFoundLinesBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordEnableFoundLinesBit.TabIndex = 1;
      this._lastRunRecordEnableFoundLinesBit.Text = "~Show Found Lines";
      this._lastRunRecordEnableFoundLinesBit.UseVisualStyleBackColor = true;
      this._lastRunRecordEnableFoundLineSegmentsBit.AutoSize = true;
      this._lastRunRecordEnableFoundLineSegmentsBit.Location = new Point(12, 59);
      this.mPropertyProvider.SetMask(this._lastRunRecordEnableFoundLineSegmentsBit, 2U);
      this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordEnableFoundLineSegmentsBit, true);
      this._lastRunRecordEnableFoundLineSegmentsBit.Name = "_lastRunRecordEnableFoundLineSegmentsBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordEnableFoundLineSegmentsBit, "LastRunRecordEnable");
      this._lastRunRecordEnableFoundLineSegmentsBit.Size = new Size(179, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordEnableFoundLineSegmentsBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordEnableFoundLineSegmentsBit.TabIndex = 1;
      this._lastRunRecordEnableFoundLineSegmentsBit.Text = "~Show Found Line Segments";
      this._lastRunRecordEnableFoundLineSegmentsBit.UseVisualStyleBackColor = true;
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableOutliersBit);
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableInputImageMaskBit);
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableCopyModeBitsCaption);
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableUnsetImageBits);
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit);
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit);
      this._lastRunRecordDiagEnableGroup.Controls.Add((Control) this._lastRunRecordDiagEnableRegionBit);
      this._lastRunRecordDiagEnableGroup.Location = new Point(9, 176);
      this._lastRunRecordDiagEnableGroup.Name = "_lastRunRecordDiagEnableGroup";
      this._lastRunRecordDiagEnableGroup.Size = new Size(467, 109);
      this._lastRunRecordDiagEnableGroup.TabIndex = 2;
      this._lastRunRecordDiagEnableGroup.TabStop = false;
      this._lastRunRecordDiagEnableGroup.Text = "~Diagnostics (re-run the tool to see the effect)";
      this._lastRunRecordDiagEnableOutliersBit.AutoSize = true;
      this.MElectricProvider.SetElectric((Control) this._lastRunRecordDiagEnableOutliersBit, true);
      this._lastRunRecordDiagEnableOutliersBit.Location = new Point(12, 82);
      this.mPropertyProvider.SetMask(this._lastRunRecordDiagEnableOutliersBit, 48U);
      this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordDiagEnableOutliersBit, true);
      this._lastRunRecordDiagEnableOutliersBit.Name = "_lastRunRecordDiagEnableOutliersBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordDiagEnableOutliersBit, "LastRunRecordDiagEnable");
      this._lastRunRecordDiagEnableOutliersBit.Size = new Size(111, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordDiagEnableOutliersBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordDiagEnableOutliersBit.TabIndex = 6;
      this._lastRunRecordDiagEnableOutliersBit.Text = "~Show Outliers";
      this._lastRunRecordDiagEnableOutliersBit.UseVisualStyleBackColor = true;
      this._lastRunRecordDiagEnableInputImageMaskBit.AutoSize = true;
      this.MElectricProvider.SetElectric((Control) this._lastRunRecordDiagEnableInputImageMaskBit, true);
      this._lastRunRecordDiagEnableInputImageMaskBit.Location = new Point(12, 63);
      this.mPropertyProvider.SetMask(this._lastRunRecordDiagEnableInputImageMaskBit, 8U);
      this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordDiagEnableInputImageMaskBit, true);
      this._lastRunRecordDiagEnableInputImageMaskBit.Name = "_lastRunRecordDiagEnableInputImageMaskBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordDiagEnableInputImageMaskBit, "LastRunRecordDiagEnable");
      this._lastRunRecordDiagEnableInputImageMaskBit.Size = new Size(161, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordDiagEnableInputImageMaskBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordDiagEnableInputImageMaskBit.TabIndex = 5;
      this._lastRunRecordDiagEnableInputImageMaskBit.Text = "~Show Input Image Mask";
      this._lastRunRecordDiagEnableInputImageMaskBit.UseVisualStyleBackColor = true;
      this._lastRunRecordDiagEnableCopyModeBitsCaption.AutoSize = true;
      this._lastRunRecordDiagEnableCopyModeBitsCaption.Location = new Point(7, 19);
      this._lastRunRecordDiagEnableCopyModeBitsCaption.Name = "_lastRunRecordDiagEnableCopyModeBitsCaption";
      this._lastRunRecordDiagEnableCopyModeBitsCaption.Size = new Size(103, 13);
      this._lastRunRecordDiagEnableCopyModeBitsCaption.TabIndex = 0;
      this._lastRunRecordDiagEnableCopyModeBitsCaption.Text = "~Show Input Image:";
      this._lastRunRecordDiagEnableUnsetImageBits.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this._lastRunRecordDiagEnableUnsetImageBits, 3L);
      this.MElectricProvider.SetElectric((Control) this._lastRunRecordDiagEnableUnsetImageBits, true);
      this.MElectricProvider.SetElectricIconHidden((Control) this._lastRunRecordDiagEnableUnsetImageBits, true);
      this._lastRunRecordDiagEnableUnsetImageBits.Location = new Point(387, 19);
      this._lastRunRecordDiagEnableUnsetImageBits.Name = "_lastRunRecordDiagEnableUnsetImageBits";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordDiagEnableUnsetImageBits, "LastRunRecordDiagEnable");
      this._lastRunRecordDiagEnableUnsetImageBits.Size = new Size(71, 26);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordDiagEnableUnsetImageBits, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordDiagEnableUnsetImageBits.TabIndex = 3;
      this._lastRunRecordDiagEnableUnsetImageBits.Text = "~None";
      this._lastRunRecordDiagEnableUnsetImageBits.UseVisualStyleBackColor = true;
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 2L);
      this.mPropertyProvider.SetBitsToSetMask(this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, 1L);
      this.MElectricProvider.SetElectric((Control) this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, true);
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Location = new Point(153, 19);
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Name = "_lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, "LastRunRecordDiagEnable");
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Size = new Size(109, 26);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.TabIndex = 1;
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.Text = "~Without Copy";
      this._lastRunRecordDiagEnableSetImageReferenceBitUnsetImageCopyBit.UseVisualStyleBackColor = true;
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 1L);
      this.mPropertyProvider.SetBitsToSetMask(this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, 2L);
      this.MElectricProvider.SetElectric((Control) this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
      this.MElectricProvider.SetElectricIconHidden((Control) this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, true);
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Location = new Point(280, 19);
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Name = "_lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, "LastRunRecordDiagEnable");
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Size = new Size(94, 26);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.TabIndex = 2;
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.Text = "~With Copy";
      this._lastRunRecordDiagEnableSetImageCopyBitUnsetImageReferenceBit.UseVisualStyleBackColor = true;
      this._lastRunRecordDiagEnableRegionBit.AutoSize = true;
      this.MElectricProvider.SetElectric((Control) this._lastRunRecordDiagEnableRegionBit, true);
      this._lastRunRecordDiagEnableRegionBit.Location = new Point(12, 44);
      this.mPropertyProvider.SetMask(this._lastRunRecordDiagEnableRegionBit, 4U);
      this.mPropertyProvider.SetMaskEnabled(this._lastRunRecordDiagEnableRegionBit, true);
      this._lastRunRecordDiagEnableRegionBit.Name = "_lastRunRecordDiagEnableRegionBit";
      this.mPropertyProvider.SetPath((Control) this._lastRunRecordDiagEnableRegionBit, "LastRunRecordDiagEnable");
      this._lastRunRecordDiagEnableRegionBit.Size = new Size(110, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lastRunRecordDiagEnableRegionBit, SubjectInUseModeConstants.AlwaysEnabled);
      this._lastRunRecordDiagEnableRegionBit.TabIndex = 4;
      this._lastRunRecordDiagEnableRegionBit.Text = "~Show Region";
      this._lastRunRecordDiagEnableRegionBit.UseVisualStyleBackColor = true;
      this.tpgResults.Controls.Add((Control) this.custLocalResults);
      this.tpgResults.Location = new Point(8, 27);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Size = new Size(473, 316);
      this.tpgResults.TabIndex = 1;
      this.tpgResults.Text = "Results";
      this.custLocalResults.Dock = DockStyle.Fill;
      this.custLocalResults.Location = new Point(0, 0);
      this.custLocalResults.Name = "custLocalResults";
      this.custLocalResults.Padding = new Padding(9, 9, 9, 27);
      this.custLocalResults.Size = new Size(473, 316);
      this.custLocalResults.TabIndex = 0;
      this._lineMaxCountCaption.Anchor = AnchorStyles.Left;
      this._lineMaxCountCaption.AutoSize = true;
      this._lineMaxCountCaption.Location = new Point(17, 12);
      this._lineMaxCountCaption.Name = "_lineMaxCountCaption";
      this._lineMaxCountCaption.Size = new Size(90, 13);
      this._lineMaxCountCaption.TabIndex = 0;
      this._lineMaxCountCaption.Text = "~Max Num Lines:";
      this._lineMaxCountControl.Dock = DockStyle.Fill;
      this.MElectricProvider.SetElectric((Control) this._lineMaxCountControl, true);
      this._lineMaxCountControl.Location = new Point(136, 9);
      this._lineMaxCountControl.Minimum = 0.0;
      this._lineMaxCountControl.Name = "_lineMaxCountControl";
      this.mPropertyProvider.SetPath((Control) this._lineMaxCountControl, "RunParams.MaxNumLines");
      this._lineMaxCountControl.Size = new Size(65, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lineMaxCountControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._lineMaxCountControl.TabIndex = 1;
      this._lineMaxCountControl.Value = 1.0;
      this._edgePolarityCaption.AutoSize = true;
      this._edgePolarityCaption.Location = new Point(12, 22);
      this._edgePolarityCaption.Name = "_edgePolarityCaption";
      this._edgePolarityCaption.Size = new Size(51, 13);
      this._edgePolarityCaption.TabIndex = 0;
      this._edgePolarityCaption.Text = "~Polarity:";
      this._edgePolarityControl.DropDownStyle = ComboBoxStyle.DropDownList;
      this.MElectricProvider.SetElectric((Control) this._edgePolarityControl, true);
      this._edgePolarityControl.FormattingEnabled = true;
      this._edgePolarityControl.Location = new Point(15, 38);
      this._edgePolarityControl.Name = "_edgePolarityControl";
      this.mPropertyProvider.SetPath((Control) this._edgePolarityControl, "RunParams.Polarity");
      this._edgePolarityControl.Size = new Size(107, 21);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._edgePolarityControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._edgePolarityControl.TabIndex = 0;
      this.MElectricProvider.SetElectric((Control) this._expectedLineNormalAngleControl, true);
      this._expectedLineNormalAngleControl.Location = new Point(61, 169);
      this._expectedLineNormalAngleControl.Name = "_expectedLineNormalAngleControl";
      this.mPropertyProvider.SetPath((Control) this._expectedLineNormalAngleControl, "RunParams.ExpectedLineNormal.Angle");
      this._expectedLineNormalAngleControl.Size = new Size(83, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._expectedLineNormalAngleControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._expectedLineNormalAngleControl.TabIndex = 2;
      this._expectedLineNormalAngleUnits.FlatStyle = FlatStyle.System;
      this._expectedLineNormalAngleUnits.Location = new Point(143, 169);
      this._expectedLineNormalAngleUnits.Margin = new Padding(2);
      this._expectedLineNormalAngleUnits.Name = "_expectedLineNormalAngleUnits";
      this._expectedLineNormalAngleUnits.NumericControl = (INumericControl) this._expectedLineNormalAngleControl;
      this._expectedLineNormalAngleUnits.Size = new Size(28, 20);
      this._expectedLineNormalAngleUnits.TabIndex = 3;
      this._expectedLineNormalAngleUnits.TextAlign = ContentAlignment.TopCenter;
      this._expectedLineNormalAngleUnits.UseCompatibleTextRendering = true;
      this._expectedLineNormalAngleUnits.UseVisualStyleBackColor = false;
      this._lineAngleToleranceCaption.Anchor = AnchorStyles.Left;
      this._lineAngleToleranceCaption.AutoSize = true;
      this._lineAngleToleranceCaption.Location = new Point(17, 38);
      this._lineAngleToleranceCaption.Name = "_lineAngleToleranceCaption";
      this._lineAngleToleranceCaption.Size = new Size(95, 13);
      this._lineAngleToleranceCaption.TabIndex = 2;
      this._lineAngleToleranceCaption.Text = "~Angle Tolerance:";
      this._lineAngleToleranceControl.Dock = DockStyle.Fill;
      this.MElectricProvider.SetElectric((Control) this._lineAngleToleranceControl, true);
      this._lineAngleToleranceControl.Location = new Point(136, 35);
      this._lineAngleToleranceControl.Maximum = 90.0;
      this._lineAngleToleranceControl.Minimum = 0.0;
      this._lineAngleToleranceControl.Name = "_lineAngleToleranceControl";
      this.mPropertyProvider.SetPath((Control) this._lineAngleToleranceControl, "RunParams.LineAngleTolerance");
      this._lineAngleToleranceControl.Size = new Size(65, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lineAngleToleranceControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._lineAngleToleranceControl.TabIndex = 3;
      this._lineAngleToleranceUnits.FlatStyle = FlatStyle.System;
      this._lineAngleToleranceUnits.Location = new Point(206, 34);
      this._lineAngleToleranceUnits.Margin = new Padding(2);
      this._lineAngleToleranceUnits.Name = "_lineAngleToleranceUnits";
      this._lineAngleToleranceUnits.NumericControl = (INumericControl) this._lineAngleToleranceControl;
      this._lineAngleToleranceUnits.Size = new Size(28, 20);
      this._lineAngleToleranceUnits.TabIndex = 4;
      this._lineAngleToleranceUnits.TextAlign = ContentAlignment.TopCenter;
      this._lineAngleToleranceUnits.UseCompatibleTextRendering = true;
      this._lineAngleToleranceUnits.UseVisualStyleBackColor = false;
      this.MElectricProvider.SetElectric((Control) this._edgeAngleToleranceControl, true);
      this._edgeAngleToleranceControl.Location = new Point(265, 19);
      this._edgeAngleToleranceControl.Maximum = 90.0;
      this._edgeAngleToleranceControl.Minimum = 0.0;
      this._edgeAngleToleranceControl.Name = "_edgeAngleToleranceControl";
      this.mPropertyProvider.SetPath((Control) this._edgeAngleToleranceControl, "RunParams.EdgeAngleTolerance");
      this._edgeAngleToleranceControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._edgeAngleToleranceControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._edgeAngleToleranceControl.TabIndex = 7;
      this._edgeAngleToleranceCaption.AutoSize = true;
      this._edgeAngleToleranceCaption.Location = new Point(146, 22);
      this._edgeAngleToleranceCaption.Name = "_edgeAngleToleranceCaption";
      this._edgeAngleToleranceCaption.Size = new Size(95, 13);
      this._edgeAngleToleranceCaption.TabIndex = 8;
      this._edgeAngleToleranceCaption.Text = "~Angle Tolerance:";
      this._edgeAngleToleranceUnits.FlatStyle = FlatStyle.System;
      this._edgeAngleToleranceUnits.Location = new Point(335, 19);
      this._edgeAngleToleranceUnits.Margin = new Padding(2);
      this._edgeAngleToleranceUnits.Name = "_edgeAngleToleranceUnits";
      this._edgeAngleToleranceUnits.NumericControl = (INumericControl) this._edgeAngleToleranceControl;
      this._edgeAngleToleranceUnits.Size = new Size(28, 20);
      this._edgeAngleToleranceUnits.TabIndex = 9;
      this._edgeAngleToleranceUnits.TextAlign = ContentAlignment.TopCenter;
      this._edgeAngleToleranceUnits.UseCompatibleTextRendering = true;
      this._edgeAngleToleranceUnits.UseVisualStyleBackColor = false;
      this.MElectricProvider.SetElectric((Control) this._edgeDistanceToleranceControl, true);
      this._edgeDistanceToleranceControl.Location = new Point(265, 42);
      this._edgeDistanceToleranceControl.Minimum = 0.0;
      this._edgeDistanceToleranceControl.Name = "_edgeDistanceToleranceControl";
      this.mPropertyProvider.SetPath((Control) this._edgeDistanceToleranceControl, "RunParams.DistanceTolerance");
      this._edgeDistanceToleranceControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._edgeDistanceToleranceControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._edgeDistanceToleranceControl.TabIndex = 10;
      this._edgeDistanceToleranceCaption.AutoSize = true;
      this._edgeDistanceToleranceCaption.Location = new Point(146, 46);
      this._edgeDistanceToleranceCaption.Name = "_edgeDistanceToleranceCaption";
      this._edgeDistanceToleranceCaption.Size = new Size(110, 13);
      this._edgeDistanceToleranceCaption.TabIndex = 11;
      this._edgeDistanceToleranceCaption.Text = "~Distance Tolerance:";
      this._fitAssuranceCaption.Anchor = AnchorStyles.Left;
      this._fitAssuranceCaption.AutoSize = true;
      this._fitAssuranceCaption.Location = new Point(25, 65);
      this._fitAssuranceCaption.Margin = new Padding(12, 0, 3, 0);
      this._fitAssuranceCaption.Name = "_fitAssuranceCaption";
      this._fitAssuranceCaption.Size = new Size(67, 13);
      this._fitAssuranceCaption.TabIndex = 2;
      this._fitAssuranceCaption.Text = "~Assurance:";
      this._fitAssuranceControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      this.MElectricProvider.SetElectric((Control) this._fitAssuranceControl, true);
      this._fitAssuranceControl.Increment = 0.0001;
      this._fitAssuranceControl.Location = new Point(98, 62);
      this._fitAssuranceControl.Margin = new Padding(3, 0, 3, 0);
      this._fitAssuranceControl.Maximum = 1.0;
      this._fitAssuranceControl.MaximumInclusive = false;
      this._fitAssuranceControl.Minimum = 0.0;
      this._fitAssuranceControl.MinimumInclusive = false;
      this._fitAssuranceControl.Name = "_fitAssuranceControl";
      this.mPropertyProvider.SetPath((Control) this._fitAssuranceControl, "RunParams.Assurance");
      this._fitAssuranceControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._fitAssuranceControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._fitAssuranceControl.TabIndex = 3;
      this._fitAssuranceControl.Value = 1E-16;
      this._gradientKernelSizeCaption.AutoSize = true;
      this._gradientKernelSizeCaption.Location = new Point(8, 26);
      this._gradientKernelSizeCaption.Name = "_gradientKernelSizeCaption";
      this._gradientKernelSizeCaption.Size = new Size(113, 13);
      this._gradientKernelSizeCaption.TabIndex = 18;
      this._gradientKernelSizeCaption.Text = "~Gradient Kernel Size:";
      this.MElectricProvider.SetElectric((Control) this._gradientKernelSizeControl, true);
      this._gradientKernelSizeControl.Location = new Point(195, 19);
      this._gradientKernelSizeControl.Minimum = 1.0;
      this._gradientKernelSizeControl.Maximum = 64.0;
      this._gradientKernelSizeControl.Name = "_gradientKernelSizeControl";
      this.mPropertyProvider.SetPath((Control) this._gradientKernelSizeControl, "RunParams.EdgeDetectionParams.GradientKernelSizeInPixels");
      this._gradientKernelSizeControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._gradientKernelSizeControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._gradientKernelSizeControl.TabIndex = 17;
      this._gradientKernelSizeControl.Value = 1.0;
      this._projectionLengthCaption.AutoSize = true;
      this._projectionLengthCaption.Location = new Point(8, 52);
      this._projectionLengthCaption.Name = "_projectionLengthCaption";
      this._projectionLengthCaption.Size = new Size(100, 13);
      this._projectionLengthCaption.TabIndex = 20;
      this._projectionLengthCaption.Text = "~Projection Length:";
      this.MElectricProvider.SetElectric((Control) this._projectionLengthControl, true);
      this._projectionLengthControl.Location = new Point(195, 45);
      this._projectionLengthControl.Minimum = 1.0;
      this._projectionLengthControl.Name = "_projectionLengthControl";
      this.mPropertyProvider.SetPath((Control) this._projectionLengthControl, "RunParams.EdgeDetectionParams.ProjectionLengthInPixels");
      this._projectionLengthControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._projectionLengthControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._projectionLengthControl.TabIndex = 19;
      this._projectionLengthControl.Value = 1.0;
      this._contrastThresholdCaption.AutoSize = true;
      this._contrastThresholdCaption.Location = new Point(8, 76);
      this._contrastThresholdCaption.Name = "_contrastThresholdCaption";
      this._contrastThresholdCaption.Size = new Size(106, 13);
      this._contrastThresholdCaption.TabIndex = 22;
      this._contrastThresholdCaption.Text = "~Contrast Threshold:";
      this.MElectricProvider.SetElectric((Control) this._contrastThresholdControl, true);
      this._contrastThresholdControl.Location = new Point(195, 71);
      this._contrastThresholdControl.Maximum = 65535.0;
      this._contrastThresholdControl.Minimum = 0.0;
      this._contrastThresholdControl.Name = "_contrastThresholdControl";
      this.mPropertyProvider.SetPath((Control) this._contrastThresholdControl, "RunParams.EdgeDetectionParams.ContrastThreshold");
      this._contrastThresholdControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._contrastThresholdControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._contrastThresholdControl.TabIndex = 21;
      this._normalizedContrastThresholdCaption.AutoSize = true;
      this._normalizedContrastThresholdCaption.Location = new Point(8, 102);
      this._normalizedContrastThresholdCaption.Name = "_normalizedContrastThresholdCaption";
      this._normalizedContrastThresholdCaption.Size = new Size(161, 13);
      this._normalizedContrastThresholdCaption.TabIndex = 24;
      this._normalizedContrastThresholdCaption.Text = "~Normalized Contrast Threshold:";
      this.MElectricProvider.SetElectric((Control) this._normalizedContrastThresholdControl, true);
      this._normalizedContrastThresholdControl.Increment = 0.01;
      this._normalizedContrastThresholdControl.Location = new Point(195, 97);
      this._normalizedContrastThresholdControl.Maximum = 1.0;
      this._normalizedContrastThresholdControl.Minimum = 0.0;
      this._normalizedContrastThresholdControl.Name = "_normalizedContrastThresholdControl";
      this.mPropertyProvider.SetPath((Control) this._normalizedContrastThresholdControl, "RunParams.EdgeDetectionParams.NormalizedContrastThreshold");
      this._normalizedContrastThresholdControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._normalizedContrastThresholdControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._normalizedContrastThresholdControl.TabIndex = 23;
      this._edgePointExtractionGroup.Controls.Add((Control) this._gradientKernelSizeCaption);
      this._edgePointExtractionGroup.Controls.Add((Control) this._normalizedContrastThresholdCaption);
      this._edgePointExtractionGroup.Controls.Add((Control) this._gradientKernelSizeControl);
      this._edgePointExtractionGroup.Controls.Add((Control) this._projectionLengthControl);
      this._edgePointExtractionGroup.Controls.Add((Control) this._normalizedContrastThresholdControl);
      this._edgePointExtractionGroup.Controls.Add((Control) this._projectionLengthCaption);
      this._edgePointExtractionGroup.Controls.Add((Control) this._contrastThresholdCaption);
      this._edgePointExtractionGroup.Controls.Add((Control) this._contrastThresholdControl);
      this._edgePointExtractionGroup.Location = new Point(204, 10);
      this._edgePointExtractionGroup.Name = "_edgePointExtractionGroup";
      this._edgePointExtractionGroup.Size = new Size(270, 132);
      this._edgePointExtractionGroup.TabIndex = 25;
      this._edgePointExtractionGroup.TabStop = false;
      this._edgePointExtractionGroup.Text = "~Edge Point Extraction";
      this._lineConstraintsGroup.AutoSize = true;
      this._lineConstraintsGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._lineConstraintsGroup.Controls.Add((Control) this._lineConstraintsTableLayout);
      this._lineConstraintsGroup.Dock = DockStyle.Fill;
      this._lineConstraintsGroup.Location = new Point(12, 87);
      this._lineConstraintsGroup.Name = "_lineConstraintsGroup";
      this.tableLayoutPanel1.SetRowSpan((Control) this._lineConstraintsGroup, 2);
      this._lineConstraintsGroup.Size = new Size(257, 135);
      this._lineConstraintsGroup.TabIndex = 26;
      this._lineConstraintsGroup.TabStop = false;
      this._lineConstraintsGroup.Text = "~Line Segment Constraints";
      this._lineConstraintsTableLayout.AutoSize = true;
      this._lineConstraintsTableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._lineConstraintsTableLayout.ColumnCount = 5;
      this._lineConstraintsTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this._lineConstraintsTableLayout.ColumnStyles.Add(new ColumnStyle());
      this._lineConstraintsTableLayout.ColumnStyles.Add(new ColumnStyle());
      this._lineConstraintsTableLayout.ColumnStyles.Add(new ColumnStyle());
      this._lineConstraintsTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineLengthThresholdControl, 2, 4);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineLengthThresholdCaption, 1, 4);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineMaxCountCaption, 1, 1);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineCoverageThresholdControl, 2, 3);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineMaxCountControl, 2, 1);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineCoverageThresholdCaption, 1, 3);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineAngleToleranceCaption, 1, 2);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineAngleToleranceUnits, 3, 2);
      this._lineConstraintsTableLayout.Controls.Add((Control) this._lineAngleToleranceControl, 2, 2);
      this._lineConstraintsTableLayout.Dock = DockStyle.Fill;
      this._lineConstraintsTableLayout.Location = new Point(3, 16);
      this._lineConstraintsTableLayout.Name = "_lineConstraintsTableLayout";
      this._lineConstraintsTableLayout.RowCount = 6;
      this._lineConstraintsTableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
      this._lineConstraintsTableLayout.RowStyles.Add(new RowStyle());
      this._lineConstraintsTableLayout.RowStyles.Add(new RowStyle());
      this._lineConstraintsTableLayout.RowStyles.Add(new RowStyle());
      this._lineConstraintsTableLayout.RowStyles.Add(new RowStyle());
      this._lineConstraintsTableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
      this._lineConstraintsTableLayout.Size = new Size(251, 116);
      this._lineConstraintsTableLayout.TabIndex = 21;
      this._lineLengthThresholdControl.Dock = DockStyle.Fill;
      this.MElectricProvider.SetElectric((Control) this._lineLengthThresholdControl, true);
      this._lineLengthThresholdControl.Location = new Point(136, 87);
      this._lineLengthThresholdControl.Minimum = 0.0;
      this._lineLengthThresholdControl.Name = "_lineLengthThresholdControl";
      this.mPropertyProvider.SetPath((Control) this._lineLengthThresholdControl, "RunParams.LengthThreshold");
      this._lineLengthThresholdControl.Size = new Size(65, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lineLengthThresholdControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._lineLengthThresholdControl.TabIndex = 22;
      this._lineLengthThresholdCaption.Anchor = AnchorStyles.Left;
      this._lineLengthThresholdCaption.AutoSize = true;
      this._lineLengthThresholdCaption.Location = new Point(17, 90);
      this._lineLengthThresholdCaption.Name = "_lineLengthThresholdCaption";
      this._lineLengthThresholdCaption.Size = new Size(100, 13);
      this._lineLengthThresholdCaption.TabIndex = 21;
      this._lineLengthThresholdCaption.Text = "~Length Threshold:";
      this._lineCoverageThresholdControl.Dock = DockStyle.Fill;
      this.MElectricProvider.SetElectric((Control) this._lineCoverageThresholdControl, true);
      this._lineCoverageThresholdControl.Increment = 0.1;
      this._lineCoverageThresholdControl.Location = new Point(136, 61);
      this._lineCoverageThresholdControl.Maximum = 1.0;
      this._lineCoverageThresholdControl.Minimum = 0.0;
      this._lineCoverageThresholdControl.Name = "_lineCoverageThresholdControl";
      this.mPropertyProvider.SetPath((Control) this._lineCoverageThresholdControl, "RunParams.CoverageThreshold");
      this._lineCoverageThresholdControl.Size = new Size(65, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._lineCoverageThresholdControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._lineCoverageThresholdControl.TabIndex = 20;
      this._lineCoverageThresholdCaption.Anchor = AnchorStyles.Left;
      this._lineCoverageThresholdCaption.AutoSize = true;
      this._lineCoverageThresholdCaption.Location = new Point(17, 64);
      this._lineCoverageThresholdCaption.Name = "_lineCoverageThresholdCaption";
      this._lineCoverageThresholdCaption.Size = new Size(113, 13);
      this._lineCoverageThresholdCaption.TabIndex = 19;
      this._lineCoverageThresholdCaption.Text = "~Coverage Threshold:";
      this.tableLayoutPanel1.SetColumnSpan((Control) this._edgeConstraintsGroup, 2);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgeDistanceToleranceUnits);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgePolarityControl);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgeAngleToleranceCaption);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgePolarityCaption);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgeAngleToleranceControl);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgeAngleToleranceUnits);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgeDistanceToleranceControl);
      this._edgeConstraintsGroup.Controls.Add((Control) this._edgeDistanceToleranceCaption);
      this._edgeConstraintsGroup.Dock = DockStyle.Top;
      this._edgeConstraintsGroup.Location = new Point(12, 3);
      this._edgeConstraintsGroup.Name = "_edgeConstraintsGroup";
      this._edgeConstraintsGroup.Size = new Size(449, 78);
      this._edgeConstraintsGroup.TabIndex = 27;
      this._edgeConstraintsGroup.TabStop = false;
      this._edgeConstraintsGroup.Text = "~Edge Constraints";
      this._edgeDistanceToleranceUnits.InAlternateUnitsMode = true;
      this._edgeDistanceToleranceUnits.Location = new Point(335, 42);
      this._edgeDistanceToleranceUnits.Margin = new Padding(2);
      this._edgeDistanceToleranceUnits.Name = "_edgeDistanceToleranceUnits";
      this._edgeDistanceToleranceUnits.NumericControl = (INumericControl) this._edgeDistanceToleranceControl;
      this._edgeDistanceToleranceUnits.Size = new Size(111, 20);
      this._edgeDistanceToleranceUnits.SpaceTreeProvider = (IImage) null;
      this._edgeDistanceToleranceUnits.TabIndex = 12;
      this._edgeDistanceToleranceUnits.TextAlign = ContentAlignment.TopCenter;
      this._edgeDistanceToleranceUnits.UseCompatibleTextRendering = true;
      this._edgeDistanceToleranceUnits.UseVisualStyleBackColor = false;
      this._fitModeRANSACControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      this._fitModeRANSACControl.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this._fitModeRANSACControl, -2L);
      this.mPropertyProvider.SetBitsToSetMask(this._fitModeRANSACControl, 1L);
      this._fittingAlgorithmPanel.SetColumnSpan((Control) this._fitModeRANSACControl, 2);
      this.MElectricProvider.SetElectric((Control) this._fitModeRANSACControl, true);
      this.MElectricProvider.SetElectricIconHidden((Control) this._fitModeRANSACControl, true);
      this._fitModeRANSACControl.Location = new Point(16, 36);
      this._fitModeRANSACControl.Margin = new Padding(3, 3, 3, 0);
      this._fitModeRANSACControl.Name = "_fitModeRANSACControl";
      this.mPropertyProvider.SetPath((Control) this._fitModeRANSACControl, "RunParams.FittingMode");
      this._fitModeRANSACControl.Size = new Size(119, 26);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._fitModeRANSACControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._fitModeRANSACControl.TabIndex = 1;
      this._fitModeRANSACControl.TabStop = true;
      this._fitModeRANSACControl.Text = "~RANSAC Mode";
      this._fitModeRANSACControl.UseVisualStyleBackColor = true;
      this._fitModeExhaustiveControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      this._fitModeExhaustiveControl.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this._fitModeExhaustiveControl, -1L);
      this._fittingAlgorithmPanel.SetColumnSpan((Control) this._fitModeExhaustiveControl, 2);
      this.MElectricProvider.SetElectric((Control) this._fitModeExhaustiveControl, true);
      this._fitModeExhaustiveControl.Location = new Point(16, 4);
      this._fitModeExhaustiveControl.Name = "_fitModeExhaustiveControl";
      this.mPropertyProvider.SetPath((Control) this._fitModeExhaustiveControl, "RunParams.FittingMode");
      this._fitModeExhaustiveControl.Size = new Size(127, 26);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._fitModeExhaustiveControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._fitModeExhaustiveControl.TabIndex = 0;
      this._fitModeExhaustiveControl.TabStop = true;
      this._fitModeExhaustiveControl.Text = "~Exhaustive Mode";
      this._fitModeExhaustiveControl.UseVisualStyleBackColor = true;
      this._expectedLineNormalGroup.Controls.Add((Control) this._expectedLineNormalSSNControl);
      this._expectedLineNormalGroup.Controls.Add((Control) this._expectedLineNormalAngleCaption);
      this._expectedLineNormalGroup.Controls.Add((Control) this._fitInImage);
      this._expectedLineNormalGroup.Controls.Add((Control) this._expectedLineNormalViewContainer);
      this._expectedLineNormalGroup.Controls.Add((Control) this._expectedLineNormalAngleUnits);
      this._expectedLineNormalGroup.Controls.Add((Control) this._expectedLineNormalAngleControl);
      this._expectedLineNormalGroup.Location = new Point(9, 10);
      this._expectedLineNormalGroup.Name = "_expectedLineNormalGroup";
      this._expectedLineNormalGroup.Size = new Size(189, 227);
      this._expectedLineNormalGroup.TabIndex = 0;
      this._expectedLineNormalGroup.TabStop = false;
      this._expectedLineNormalGroup.Text = "~Expected Line Normal";
      this._expectedLineNormalSSNControl.Location = new Point(6, 134);
      this._expectedLineNormalSSNControl.Name = "_expectedLineNormalSSNControl";
      this._expectedLineNormalSSNControl.ReadOnly = false;
      this._expectedLineNormalSSNControl.Size = new Size(167, 34);
      this._expectedLineNormalSSNControl.TabIndex = 9;
      this._expectedLineNormalAngleCaption.AutoSize = true;
      this._expectedLineNormalAngleCaption.Location = new Point(14, 171);
      this._expectedLineNormalAngleCaption.Name = "_expectedLineNormalAngleCaption";
      this._expectedLineNormalAngleCaption.Size = new Size(44, 13);
      this._expectedLineNormalAngleCaption.TabIndex = 8;
      this._expectedLineNormalAngleCaption.Text = "~Angle:";
      this._fitInImage.Enabled = false;
      this._fitInImage.Location = new Point(61, 192);
      this._fitInImage.Margin = new Padding(0);
      this._fitInImage.Name = "_fitInImage";
      this._fitInImage.Size = new Size(110, 21);
      this._fitInImage.TabIndex = 5;
      this._fitInImage.Text = "~Fit In Image";
      this._fitInImage.UseVisualStyleBackColor = true;
      this.MElectricProvider.SetElectric((Control) this._expectedLineNormalViewContainer, true);
      this._expectedLineNormalViewContainer.Location = new Point(40, 23);
      this._expectedLineNormalViewContainer.Name = "_expectedLineNormalViewContainer";
      this._expectedLineNormalViewContainer.Size = new Size(100, 100);
      this._expectedLineNormalViewContainer.TabIndex = 1;
      this._expectedLineNormalViewContainer.Text = "elementHost1";
      this._expectedLineNormalViewContainer.Child = (UIElement) null;
      this._timeoutValueControl.Dock = DockStyle.Left;
      this._timeoutValueControl.Anchor = AnchorStyles.None;
      this._timeoutValueControl.Location = new Point(87, 0);
      this._timeoutValueControl.Margin = new Padding(0);
      this._timeoutValueControl.Minimum = 0.0;
      this._timeoutValueControl.Name = "_timeoutValueControl";
      this.mPropertyProvider.SetPath((Control) this._timeoutValueControl, "RunParams.Timeout");
      this._timeoutValueControl.Size = new Size(66, 20);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._timeoutValueControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._timeoutValueControl.TabIndex = 5;
      this._timeoutEnabledControl.AutoSize = true;
      this._timeoutEnabledControl.Dock = DockStyle.Left;
      this._timeoutEnabledControl.Anchor = AnchorStyles.None;
      this._timeoutEnabledControl.Location = new Point(0, 0);
      this._timeoutEnabledControl.Margin = new Padding(0);
      this._timeoutEnabledControl.Name = "_timeoutEnabledControl";
      this.mPropertyProvider.SetPath((Control) this._timeoutEnabledControl, "RunParams.TimeoutEnabled");
      this._timeoutEnabledControl.Size = new Size(87, 27);
      this.mPropertyProvider.SetSubjectInUseMode((Control) this._timeoutEnabledControl, SubjectInUseModeConstants.AlwaysEnabled);
      this._timeoutEnabledControl.TabIndex = 4;
      this._timeoutEnabledControl.Text = "~Timeout:";
      this._timeoutEnabledControl.UseVisualStyleBackColor = true;
      this._timeoutUnitsCaption.AutoSize = true;
      this._timeoutUnitsCaption.Dock = DockStyle.Left;
      this._timeoutUnitsCaption.Anchor = AnchorStyles.None;
      this._timeoutUnitsCaption.Location = new Point(153, 0);
      this._timeoutUnitsCaption.Margin = new Padding(0);
      this._timeoutUnitsCaption.Name = "_timeoutUnitsCaption";
      this._timeoutUnitsCaption.Size = new Size(27, 27);
      this._timeoutUnitsCaption.TabIndex = 6;
      this._timeoutUnitsCaption.Text = "~ms";
      this.tpgLineFitting.Controls.Add((Control) this.tableLayoutPanel1);
      this.tpgLineFitting.Location = new Point(8, 27);
      this.tpgLineFitting.Name = "tpgLineFitting";
      this.tpgLineFitting.Size = new Size(473, 316);
      this.tpgLineFitting.TabIndex = 1;
      this.tpgLineFitting.Text = "~Line Fitting";
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 58f));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 42f));
      this.tableLayoutPanel1.Controls.Add((Control) this._lineConstraintsGroup, 0, 1);
      this.tableLayoutPanel1.Controls.Add((Control) this._edgeConstraintsGroup, 0, 0);
      this.tableLayoutPanel1.Controls.Add((Control) this._fitAlgorithmGroup, 1, 1);
      this.tableLayoutPanel1.Controls.Add((Control) this._timeoutPanel, 1, 2);
      this.tableLayoutPanel1.Dock = DockStyle.Top;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.Padding = new Padding(9, 0, 9, 0);
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.Size = new Size(473, 225);
      this.tableLayoutPanel1.TabIndex = 28;
      this._fitAlgorithmGroup.Controls.Add((Control) this._fittingAlgorithmPanel);
      this._fitAlgorithmGroup.Dock = DockStyle.Fill;
      this._fitAlgorithmGroup.Location = new Point(275, 87);
      this._fitAlgorithmGroup.Name = "_fitAlgorithmGroup";
      this._fitAlgorithmGroup.Size = new Size(186, 102);
      this._fitAlgorithmGroup.TabIndex = 0;
      this._fitAlgorithmGroup.TabStop = false;
      this._fitAlgorithmGroup.Text = "~Fitting Algorithm";
      this._fittingAlgorithmPanel.AutoSize = true;
      this._fittingAlgorithmPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._fittingAlgorithmPanel.ColumnCount = 4;
      this._fittingAlgorithmPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this._fittingAlgorithmPanel.ColumnStyles.Add(new ColumnStyle());
      this._fittingAlgorithmPanel.ColumnStyles.Add(new ColumnStyle());
      this._fittingAlgorithmPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this._fittingAlgorithmPanel.Controls.Add((Control) this._fitModeExhaustiveControl, 1, 1);
      this._fittingAlgorithmPanel.Controls.Add((Control) this._fitAssuranceControl, 2, 3);
      this._fittingAlgorithmPanel.Controls.Add((Control) this._fitModeRANSACControl, 1, 2);
      this._fittingAlgorithmPanel.Controls.Add((Control) this._fitAssuranceCaption, 1, 3);
      this._fittingAlgorithmPanel.Dock = DockStyle.Fill;
      this._fittingAlgorithmPanel.Location = new Point(3, 16);
      this._fittingAlgorithmPanel.Name = "_fittingAlgorithmPanel";
      this._fittingAlgorithmPanel.Padding = new Padding(9, 0, 9, 0);
      this._fittingAlgorithmPanel.RowCount = 5;
      this._fittingAlgorithmPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
      this._fittingAlgorithmPanel.RowStyles.Add(new RowStyle());
      this._fittingAlgorithmPanel.RowStyles.Add(new RowStyle());
      this._fittingAlgorithmPanel.RowStyles.Add(new RowStyle());
      this._fittingAlgorithmPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
      this._fittingAlgorithmPanel.Size = new Size(180, 83);
      this._fittingAlgorithmPanel.TabIndex = 4;
      this._timeoutPanel.AutoSize = true;
      this._timeoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._timeoutPanel.Controls.Add((Control) this._timeoutEnabledControl);
      this._timeoutPanel.Controls.Add((Control) this._timeoutValueControl);
      this._timeoutPanel.Controls.Add((Control) this._timeoutUnitsCaption);
      this._timeoutPanel.Dock = DockStyle.Fill;
      this._timeoutPanel.Location = new Point(275, 195);
      this._timeoutPanel.Name = "_timeoutPanel";
      this._timeoutPanel.Size = new Size(186, 27);
      this._timeoutPanel.TabIndex = 27;
      this._timeoutPanel.WrapContents = false;
      this.Name = nameof (LineMaxEdit);
      this.Size = new Size(748, 398);
      this.TabControl.ResumeLayout(false);
      this.TpgSettings.ResumeLayout(false);
      this.MainSplitContainer.Panel1.ResumeLayout(false);
      this.MainSplitContainer.Panel2.ResumeLayout(false);
      ((ISupportInitialize) this.MainSplitContainer).EndInit();
      this.MainSplitContainer.ResumeLayout(false);
      this.tpgRegion.ResumeLayout(false);
      this.tpgGraphics.ResumeLayout(false);
      this._currentRecordEnableGroup.ResumeLayout(false);
      this._currentRecordEnableGroup.PerformLayout();
      this._lastRunRecordEnableGroup.ResumeLayout(false);
      this._lastRunRecordEnableGroup.PerformLayout();
      this._lastRunRecordDiagEnableGroup.ResumeLayout(false);
      this._lastRunRecordDiagEnableGroup.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      this._edgePointExtractionGroup.ResumeLayout(false);
      this._edgePointExtractionGroup.PerformLayout();
      this._lineConstraintsGroup.ResumeLayout(false);
      this._lineConstraintsGroup.PerformLayout();
      this._lineConstraintsTableLayout.ResumeLayout(false);
      this._lineConstraintsTableLayout.PerformLayout();
      this._edgeConstraintsGroup.ResumeLayout(false);
      this._edgeConstraintsGroup.PerformLayout();
      this._expectedLineNormalGroup.ResumeLayout(false);
      this._expectedLineNormalGroup.PerformLayout();
      this.tpgLineFitting.ResumeLayout(false);
      this.tpgLineFitting.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this._fitAlgorithmGroup.ResumeLayout(false);
      this._fitAlgorithmGroup.PerformLayout();
      this._fittingAlgorithmPanel.ResumeLayout(false);
      this._fittingAlgorithmPanel.PerformLayout();
      this._timeoutPanel.ResumeLayout(false);
      this._timeoutPanel.PerformLayout();
      ((ISupportInitialize) this).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Presents a CoordinateSpaceAngle as a shape so the space-name control can edit its selected
    /// space name. Every geometric member throws NotSupportedException. Only SelectedSpaceName and
    /// the change-event members do real work.
    /// </summary>
    private class ShapeAdapter : IShape, IChangedEvent, IObject, IDiamondGraphicShape
    {
      private readonly CoordinateSpaceAngle _csAngle;
      /// <summary>
      /// Holds this adapter's own subscribers, separate from those of the wrapped angle.
      /// </summary>
      private ChangedEventImpl _changedImpl = new ChangedEventImpl();
      /// <summary>
      /// The only flag this adapter raises, used when the wrapped angle reports a change that
      /// passes the filter in _csAngle_Changed.
      /// </summary>
      public const long SfSelectedSpaceName = 1;

      public ShapeAdapter(CoordinateSpaceAngle csAngle)
      {
        this._csAngle = csAngle;
        // The subscription is removed by Detach when the adapter is replaced. A new adapter is
        // created each time the ExpectedLineNormal gate fires.
        this._csAngle.Changed += new EventHandler<ChangedEventArgs>(this._csAngle_Changed);
      }

      /// <summary>
      /// Drops the subscription made in the constructor. The adapter stops forwarding changes but
      /// still refers to the angle.
      /// </summary>
      public void Detach()
      {
        this._csAngle.Changed -= new EventHandler<ChangedEventArgs>(this._csAngle_Changed);
      }

      /// <summary>
      /// Geometry is not available on this adapter, so callers must use it only for its selected
      /// space name.
      /// </summary>
      double IShape.DistanceToPoint(double x, double y)
      {
        throw new NotSupportedException();
      }

      Rectangle IShape.EnclosingRectangle(CopyShapeConstants copyFlags)
      {
        throw new NotSupportedException();
      }

      void IShape.FitToBoundingBox(Rectangle boundingRectangle)
      {
        throw new NotSupportedException();
      }

      void IShape.FitToImage(IImage image, double xScale, double yScale)
      {
        throw new NotSupportedException();
      }

      IShape IShape.Map(ITransform2D transform, CopyShapeConstants copyFlags)
      {
        throw new NotSupportedException();
      }

      string IDiamondGraphicShape.SelectedSpaceName
      {
        get
        {
          // A missing angle reads as an empty name and writes are ignored. Adapters created in
          // this class always wrap a non-null angle.
          return this._csAngle != null ? this._csAngle.SelectedSpaceName : string.Empty;
        }
        set
        {
          if (this._csAngle == null)
            return;
          this._csAngle.SelectedSpaceName = value;
        }
      }

      /// <summary>
      /// Subscriptions go to the adapter's own event holder, so listeners get notifications with
      /// the adapter as sender.
      /// </summary>
      event EventHandler<ChangedEventArgs> IChangedEvent.Changed
      {
        add
        {
          this._changedImpl.Changed += value;
        }
        remove
        {
          this._changedImpl.Changed -= value;
        }
      }

      void IChangedEvent.SuspendChangedEvent()
      {
        this._changedImpl.SuspendChangedEvent();
      }

      void IChangedEvent.ResumeAndRaiseChangedEvent()
      {
        // Passes the adapter as sender when the deferred notification is raised.
        this._changedImpl.ResumeAndRaiseChangedEvent((object) this);
      }

      int IChangedEvent.ChangedEventSuspended
      {
        get
        {
          return this._changedImpl.ChangedEventSuspended;
        }
      }

      public IInteropHandle Handle
      {
        get
        {
          // Each read returns a new empty handle. The adapter has no native object behind it.
          return (IInteropHandle) new EmptyInteropHandle();
        }
      }

      private void _csAngle_Changed(object sender, ChangedEventArgs e)
      {
        // Changes without bit 1 in StateFlags are ignored. Those that pass are re-raised as this
        // adapter's SfSelectedSpaceName.
        if (((long) e.StateFlags & 1L) == 0L)
          return;
        this._changedImpl.OnChanged((object) this, 1L);
      }
    }

    /// <summary>
    /// Enables the Fit In Image button only when there is a graphic, an image and no force-disable.
    /// Each property setter raises its own flag, and OnChanged recomputes the button state. A click
    /// fits the graphic into a square centred in the image.
    /// </summary>
    private class FitInImageFacade : ChangedEventBase
    {
      private const long Sf0 = 1;
      public const long SfGraphic = 1;
      public const long SfImage = 2;
      public const long SfForceDisabled = 4;
      /// <summary>
      /// The first bit left free above the three flags this class uses.
      /// </summary>
      protected const long SfNextSf = 8;
      private readonly Button _button;
      private CompositeShape _graphic;
      private IImage _image;
      private bool _forceDisabled;

      public FitInImageFacade(Button button)
      {
        // The button is required because OnChanged and the Click subscription both use it.
        if (button == null)
          throw new ArgumentNullException(nameof (button));
        this._button = button;
        this._button.Click += new EventHandler(this._button_Click);
      }

      public CompositeShape Graphic
      {
        get
        {
          return this._graphic;
        }
        set
        {
          // Assigning the same reference raises no event, so repeated record updates with the same
          // content leave the button alone.
          if (StaticUtilities.IsSameReference((object) value, (object) this._graphic))
            return;
          this._graphic = value;
          this.OnChanged(1L);
        }
      }

      public IImage Image
      {
        get
        {
          return this._image;
        }
        set
        {
          if (StaticUtilities.IsSameReference((object) value, (object) this._image))
            return;
          this._image = value;
          this.OnChanged(2L);
        }
      }

      public bool ForceDisabled
      {
        get
        {
          return this._forceDisabled;
        }
        set
        {
          // The flag is raised only on a real change, so the in-use handler calling this on every
          // transition does not re-raise it needlessly.
          if (value == this._forceDisabled)
            return;
          this._forceDisabled = value;
          this.OnChanged(4L);
        }
      }

      protected override void OnChanged(ChangedEventArgs e)
      {
        // 7 is the OR of the graphic, image and force-disabled flags (1, 2 and 4), so any one of
        // them makes the button state be recomputed.
        if (((long) e.StateFlags & 7L) != 0L)
          this._button.Enabled = this.ComputeEnabled();
        base.OnChanged(e);
      }

      private void _button_Click(object sender, EventArgs e)
      {
        // Does nothing unless both a graphic and an image are present.
        if (this.Graphic == null || this.Image == null)
          return;
        Transform2DLinear transform1 = (Transform2DLinear) this.Image.GetTransform("#", ".");
        Transform2DLinear transform2 = (Transform2DLinear) this.Image.GetTransform(".", "#");
        Rectangle boundingRectangle = new Rectangle();
        double num1 = (double) this.Image.Width / 2.0;
        double num2 = (double) this.Image.Height / 2.0;
        // The square's side is half the smaller image dimension, centred on the image. For a
        // 640×480 image, the centre is (320, 240) and the side is min(640, 480) × 0.5 = 240.
        double num3 = Math.Min((double) this.Image.Width, (double) this.Image.Height) * 0.5;
        double width = num3;
        double height = num3;
        boundingRectangle.SetCenterWidthHeight(num1, num2, width, height);
        this.Graphic.FitToBoundingBox(boundingRectangle);
      }

      /// <summary>
      /// All three conditions must hold: not force-disabled, a graphic and an image.
      /// </summary>
      private bool ComputeEnabled()
      {
        return !this._forceDisabled && this._graphic != null && this._image != null;
      }
    }
  }
}
