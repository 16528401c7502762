/*
 * Implements the Windows Forms editor for a CogDLRuntimeTool, with a Settings tab for picking,
 * opening and closing a workspace file and choosing a stream, a Graphics tab whose check boxes and
 * radio buttons edit bits of the tool's record-enable values, and a Result tab that hosts an
 * embedded results control. The constructor builds the controls, then creates gates on
 * RunParams.FileName and RunParams.State whose Changed events refresh the file-name box, the state
 * label and the stream list. InitializeFromSubject re-points those gates whenever the edited tool
 * changes. The workspace buttons all go through shared helpers that apply the file name, open or
 * close, and repair the selected stream name, and each helper turns exceptions into error message
 * boxes. The image index of btnAdvanced is the only record of which of the two button layouts is
 * showing.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.DLRuntime.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.DLRuntime
{
  /// <summary>
  /// Editor control for CogDLRuntimeTool. Everything that touches the tool goes through Subject and
  /// RunParams, and the designer-built layout is localized after construction.
  /// </summary>
  [ToolboxItem (true)]
  [ToolboxBitmap (typeof(Cognex.VisionPro.DLRuntime.CogDLRuntimeEditV2), "Bitmaps.CogDLRuntimeEditV2.bmp")]
  public class CogDLRuntimeEditV2 : CogToolEditControlBaseV2
  {
    /// <summary>
    /// Container for designer-created components that need disposal. mImageList is constructed with
    /// it, so disposing this container in Dispose also releases the image list.
    /// </summary>
    private IContainer components;
    private TabPage tpgGraphics;
    private TabPage tpgResult;
    /// <summary>
    /// Results editor that stays on the Result tab. InitializeResultsControl registers it under the
    /// subcontrol path "Results", and a floating results window gets the same path.
    /// </summary>
    private CogDLRuntimeResultsEditV2 ctlResultsLocal;
    private Label lblResultTool;
    private ComboBox cboResultTool;
    private GroupBox grpStream;
    /// <summary>
    /// Drop-down used only to pick a stream. Its item list is rebuilt by OnStateChanged, and its
    /// selection is written to RunParams and then cleared right away.
    /// </summary>
    private ComboBox cboSelectedStreamName;
    private Label lblSelectedStreamName;
    private GroupBox grpWorkspace;
    private Button btnSimpleClose;
    private Label lblStateValue;
    private Label lblState;
    private Label lblFileName;
    private TextBox txtFileName;
    private Button btnSimpleSelect;
    /// <summary>
    /// Shows and edits RunParams.SelectedStreamName through the property provider. It sits at the
    /// same location as cboSelectedStreamName but is narrower, so the combo's drop-down arrow stays
    /// visible to its right.
    /// </summary>
    private TextBox txtSelectedStreamName;
    private GroupBox grpDiagnostics;
    private CheckBox chkShowGreenDiags;
    private Label lblShowInputImage;
    private RadioButton radShowInputImageNone;
    private RadioButton radShowInputImageWithoutCopy;
    private RadioButton radShowInputImageWithCopy;
    private CheckBox chkShowRedDiags;
    private CheckBox chkShowRedDiagsWithHeatmap;
    private GroupBox grpResults;
    private CheckBox chkShowRedScoreMaps;
    private CheckBox chkShowBlueDiags;
    private Button btnAdvancedOpen;
    private TextBox txtAdvancedFileNameBuffer;
    private Button btnAdvancedApply;
    private Button btnAdvancedBrowse;
    private Button btnAdvancedClose;
    /// <summary>
    /// Toggles between the two button layouts of the workspace group. Its ImageIndex (1 or 0) is
    /// the state that SetSettingsMode reads, so ImageIndex must not be changed for purely visual
    /// reasons.
    /// </summary>
    private Button btnAdvanced;
    /// <summary>
    /// Holds the two images for btnAdvanced: index 0 is keyed "collapse.png" and index 1 is keyed
    /// "expand.png".
    /// </summary>
    private ImageList mImageList;

    /// <summary>
    /// Every gate created by CreateGate. The list is kept so that InitializeFromSubject can
    /// re-point each gate to a new subject and Dispose can dispose each one.
    /// </summary>
    private List<ICogGate> mGates = new List<ICogGate> ();

    /// <summary>
    /// InitializeComponent must run first, because the later steps read and change the controls it
    /// creates. LocalizeStrings runs last and overwrites the designer's placeholder texts, as well
    /// as the btnAdvanced tooltip that InitializeSettingsTab set. With the initial image index of
    /// 1, both give the same key.
    /// </summary>
    public CogDLRuntimeEditV2 (): base (true)
    {
      InitializeComponent ();
      InitializeSettingsTab ();
      InitializeResultsControl ();
      LocalizeStrings ();
    }

    /// <summary>
    /// Hides the base Subject so callers get the tool type. The explicit cast yields null when no
    /// subject is set and throws InvalidCastException if the base holds another type.
    /// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new CogDLRuntimeTool Subject
    {
      get
      {
        return (CogDLRuntimeTool)base.GetSubject ();
      }
      set
      {
        base.SetSubject (value);
      }
    }

    /// <summary>
    /// Returns null when no tool is attached. Every caller in this class checks for null before
    /// use, so an editor with no subject ignores button clicks instead of failing.
    /// </summary>
    private CogDLRuntime RunParams
    {
      get
      {
        AssertSafe ();
        if (Subject == null)
          return null;
        return Subject.RunParams;
      }
    }

    /// <summary>
    /// Gates are created in the constructor with whatever Subject was then (usually null).
    /// Re-pointing each one here is what makes the FileName and State change handlers follow the
    /// tool currently being edited.
    /// </summary>
    protected override void InitializeFromSubject ()
    {
      base.InitializeFromSubject ();
      foreach (ICogGate gate in mGates)
        gate.Subject = Subject;
    }

    /// <summary>
    /// While the tool is in use, the controls that open, close or rename the workspace and change
    /// the stream are disabled. btnAdvanced stays enabled, so the layout can still be switched. The
    /// Graphics tab controls are marked AlwaysEnabled in InitializeComponent.
    /// </summary>
    protected override void SubjectInUseChanged ()
    {
      base.SubjectInUseChanged ();
      bool enable = !SubjectInUse;
      this.btnSimpleSelect.Enabled = enable;
      this.btnSimpleClose.Enabled = enable;
      this.btnAdvancedBrowse.Enabled = enable;
      this.btnAdvancedApply.Enabled = enable;
      this.txtAdvancedFileNameBuffer.Enabled = enable;
      this.btnAdvancedOpen.Enabled = enable;
      this.btnAdvancedClose.Enabled = enable;
      this.cboSelectedStreamName.Enabled = enable;
      this.txtSelectedStreamName.Enabled = enable;
    }

    /// <summary>
    /// Builds a detachable copy of the results editor with the current in-use and queuing settings.
    /// It is registered here and unregistered in OnFloatingResultsClosed, so the two calls stay
    /// paired.
    /// </summary>
    protected override Control CreateFloatingResultsControl ()
    {
      CogDLRuntimeResultsEditV2 floater = new CogDLRuntimeResultsEditV2 (SubjectInUse, EnableDelegateQueuing);
      RegisterComponent (floater);
      return floater;
    }

    /// <summary>
    /// Binds the floating results control to the same "Results" subcontrol path as the embedded one
    /// before the base class finishes opening it.
    /// </summary>
    protected override void OnFloatingResultsOpened (Control resultsControl)
    {
      RegisterSubcontrolPath ((CogEditControlBaseV2)resultsControl, "Results");
      base.OnFloatingResultsOpened (resultsControl);
    }

    /// <summary>
    /// Undoes the RegisterComponent from CreateFloatingResultsControl and the path from
    /// OnFloatingResultsOpened before the base handling. The casts assume the control is the
    /// CogDLRuntimeResultsEditV2 created above.
    /// </summary>
    protected override void OnFloatingResultsClosed (Control resultsControl)
    {
      UnregisterComponent ((ICogMultithreadedComponent)resultsControl);
      UnregisterSubcontrolPath ((CogEditControlBaseV2)resultsControl);
      base.OnFloatingResultsClosed (resultsControl);
    }

    protected override void OnHelpClick ()
    {
      ShowBrowsigatorHelp ("CogDLRuntimeEditV2", LocalizeString ("RkBrowsigatorCogDLRuntimeEditV2"), "VisionPro.Documentation.chm", "62DB8B24-ED2A-4ea8-9E57-0641D2A34202.htm");
    }

    /// <summary>
    /// Looks up a localized text by resource key from this assembly's resource key type. All
    /// visible texts and tooltips in this editor pass through here.
    /// </summary>
    private static string LocalizeString (string key)
    {
      return CogLocalizer.GetString (typeof(Cognex.VisionPro.DLRuntime.Controls.Resources.CogResourceKeys), key);
    }

    /// <summary>
    /// Sets a control's tooltip to the localized text for key, wrapped by CogHandy.WrapText with a
    /// width argument of 100 so long tips break into several lines.
    /// </summary>
    private void ToolTipSet (Control target, string key)
    {
      this.mToolTips.SetToolTip (target, CogHandy.WrapText (LocalizeString (key), 100));
    }

    /// <summary>
    /// Replaces the "~"-marked placeholder texts assigned in InitializeComponent with localized
    /// ones. The state label starts as the localized closed text until the first State change event
    /// updates it.
    /// </summary>
    private void LocalizeStrings ()
    {
      // Tabs
      this.tpgSettings.Text = LocalizeString ("RkSettingsTab");
      this.tpgGraphics.Text = LocalizeString ("RkGraphicsTab");
      this.tpgResult.Text = LocalizeString ("RkResultTab");

      // Settings tab
      //// Workspace group
      this.grpWorkspace.Text = LocalizeString ("RkWorkspace");
      this.lblFileName.Text = LocalizeString ("RkFileName");
      this.lblState.Text = LocalizeString ("RkState");
      this.lblStateValue.Text = LocalizeString ("RkStateClosed");
      this.btnSimpleSelect.Text = LocalizeString ("RkSimpleSelect");
      this.btnSimpleClose.Text = LocalizeString ("RkSimpleClose");
      this.btnAdvancedBrowse.Text = LocalizeString ("RkAdvancedBrowse");
      this.btnAdvancedApply.Text = LocalizeString ("RkAdvancedApply");
      this.btnAdvancedOpen.Text = LocalizeString ("RkAdvancedOpen");
      this.btnAdvancedClose.Text = LocalizeString ("RkAdvancedClose");
      //// Stream group
      this.grpStream.Text = LocalizeString ("RkStream");
      this.lblSelectedStreamName.Text = LocalizeString ("RkSelectedStreamName");

      // Graphics tab
      //// Results group
      this.grpResults.Text = LocalizeString ("RkResults");
      this.chkShowRedScoreMaps.Text = LocalizeString ("RkShowRedScoreMaps");
      //// Diagnostics group
      this.grpDiagnostics.Text = LocalizeString ("RkDiagnostics");
      this.lblShowInputImage.Text = LocalizeString ("RkShowInputImage");
      this.radShowInputImageWithoutCopy.Text = LocalizeString ("RkShowInputImageWithoutCopy");
      this.radShowInputImageWithCopy.Text = LocalizeString ("RkShowInputImageWithCopy");
      this.radShowInputImageNone.Text = LocalizeString ("RkShowInputImageNone");
      this.chkShowRedDiags.Text = LocalizeString ("RkShowRedDiags");
      this.chkShowRedDiagsWithHeatmap.Text = LocalizeString ("RkShowRedDiagsWithHeatmap");
      this.chkShowGreenDiags.Text = LocalizeString ("RkShowGreenDiags");
      this.chkShowBlueDiags.Text = LocalizeString ("RkShowBlueDiags");

      // Result tab
      this.lblResultTool.Text = LocalizeString ("RkTool");

      // Tool Tips
      //// Settings tab
      ////// Workspace group
      ToolTipSet (lblFileName, "RkTipFileName");
      ToolTipSet (txtFileName, "RkTipFileName");
      ToolTipSet (lblState, "RkTipState");
      ToolTipSet (lblStateValue, "RkTipState");
      ToolTipSet (btnAdvanced, "RkTipSwitchToAdvancedMode");
      ToolTipSet (btnSimpleSelect, "RkTipSimpleSelect");
      ToolTipSet (btnSimpleClose, "RkTipSimpleClose");
      ToolTipSet (btnAdvancedBrowse, "RkTipAdvancedBrowse");
      ToolTipSet (btnAdvancedApply, "RkTipAdvancedApply");
      ToolTipSet (btnAdvancedOpen, "RkTipAdvancedOpen");
      ToolTipSet (btnAdvancedClose, "RkTipAdvancedClose");
      ToolTipSet (txtAdvancedFileNameBuffer, "RkTipAdvancedFileNameBuffer");
      ////// Stream group
      ToolTipSet (lblSelectedStreamName, "RkTipSelectedStreamName");
      ToolTipSet (cboSelectedStreamName, "RkTipSelectedStreamName");
      ToolTipSet (txtSelectedStreamName, "RkTipSelectedStreamName");

      //// Graphics tab
      ////// Results group
      ToolTipSet (grpResults, "RkTipResults");
      ToolTipSet (chkShowRedScoreMaps, "RkTipShowRedScoreMaps");
      ////// Diagnostics group
      ToolTipSet (grpDiagnostics, "RkTipDiagnostics");
      ToolTipSet (lblShowInputImage, "RkTipShowInputImage");
      ToolTipSet (radShowInputImageWithoutCopy, "RkTipShowInputImageWithoutCopy");
      ToolTipSet (radShowInputImageWithCopy, "RkTipShowInputImageWithCopy");
      ToolTipSet (radShowInputImageNone, "RkTipShowInputImageNone");
      ToolTipSet (chkShowRedDiags, "RkTipShowRedDiags");
      ToolTipSet (chkShowRedDiagsWithHeatmap, "RkTipShowRedDiagsWithHeatmap");
      ToolTipSet (chkShowGreenDiags, "RkTipShowGreenDiags");
      ToolTipSet (chkShowBlueDiags, "RkTipShowBlueDiags");
    }

    /// <summary>
    /// Wraps a property path on the current Subject in a gate and remembers it in mGates. Callers
    /// attach Changed handlers to the returned gate.
    /// </summary>
    private ICogGate CreateGate (params string[] path)
    {
      AssertSafe ();
      ICogGate gate = new CogGate (this, Subject, path);
      mGates.Add (gate);
      return gate;
    }

    /// <summary>
    /// Mirrors RunParams.FileName into the read-only box. It then focuses the box and puts the
    /// caret after the last character, so a path too long for the box shows its end (the file name)
    /// rather than its start.
    /// </summary>
    private void OnFileNameChanged (object sender, CogChangedEventArgs e)
    {
      AssertSafe ();
      if (RunParams == null)
        return;
      txtFileName.Text = RunParams.FileName;
      txtFileName.Focus ();
      txtFileName.Select (txtFileName.Text.Length, 0);
    }

    /// <summary>
    /// Shows the runtime state and rebuilds the stream choices. Any value other than Open or
    /// Partial, including Closed, falls back to the closed text.
    /// </summary>
    private void OnStateChanged (object sender, CogChangedEventArgs e)
    {
      AssertSafe ();
      if (RunParams == null)
        return;
      string state = LocalizeString ("RkStateClosed");
      CogDLRuntimeStateConstants runParamsState = RunParams.State;
      switch (runParamsState)
      {
        case CogDLRuntimeStateConstants.Open:
        {
          state = LocalizeString ("RkStateOpen");
          break;
        }
        case CogDLRuntimeStateConstants.Partial:
        {
          state = LocalizeString ("RkStatePartial");
          break;
        }
        case CogDLRuntimeStateConstants.Closed:
        {
          state = LocalizeString ("RkStateClosed");
          break;
        }
        default:
        {
          state = LocalizeString ("RkStateClosed");
          break;
        }
      }
      lblStateValue.Text = state;
      // The list is emptied on every state change and refilled only when the state is Open.
      // Partial and Closed both leave no choices. For example, Open with streams "A" and "B" gives
      // two items. If clearing raises SelectedIndexChanged, the handler's negative-index check
      // ignores it.
      ComboBox.ObjectCollection items = cboSelectedStreamName.Items;
      items.Clear ();
      if (runParamsState == CogDLRuntimeStateConstants.Open)
      {
        foreach (CogDLRuntimeStream stream in RunParams.Streams)
          items.Add (stream.Name);
      }
    }

    /// <summary>
    /// With ImageIndex 1, only Select and Close are shown. With ImageIndex 0, Browse, Apply, Open
    /// and Close are shown instead, together with the file-name buffer. The tooltip names the
    /// layout that the next click switches to. Select and Browse share location (19,70), so exactly
    /// one of them is visible at a time.
    /// </summary>
    private void SetSettingsMode ()
    {
      bool advancedMode = btnAdvanced.ImageIndex == 1;
      bool simpleMode = !advancedMode;
      if (advancedMode)
        ToolTipSet (btnAdvanced, "RkTipSwitchToAdvancedMode");
      else
        ToolTipSet (btnAdvanced, "RkTipSwitchToSimpleMode");
      btnSimpleSelect.Visible = advancedMode;
      btnSimpleClose.Visible = advancedMode;
      btnAdvancedBrowse.Visible = simpleMode;
      btnAdvancedApply.Visible = simpleMode;
      txtAdvancedFileNameBuffer.Visible = simpleMode;
      btnAdvancedOpen.Visible = simpleMode;
      btnAdvancedClose.Visible = simpleMode;
    }

    /// <summary>
    /// Flips the image index between 1 and 0; any other value becomes 1. It then reapplies
    /// visibility from the new index.
    /// </summary>
    private void OnBtnAdvancedClick (object sender, EventArgs e)
    {
      if (this.btnAdvanced.ImageIndex == 1)
        btnAdvanced.ImageIndex = 0;
      else
        btnAdvanced.ImageIndex = 1;
      SetSettingsMode ();
    }

    /// <summary>
    /// Starts in the Select/Close layout, then subscribes to changes of RunParams.FileName and
    /// RunParams.State. The gate paths are strings resolved against the subject, so a renamed
    /// property would stop these updates without a compile error.
    /// </summary>
    private void InitializeSettingsTab ()
    {
      btnAdvanced.ImageIndex = 1;
      SetSettingsMode ();

      ICogGate gate;
      gate = CreateGate ("RunParams.FileName");
      gate.Changed += new CogChangedEventHandler (OnFileNameChanged);
      gate = CreateGate ("RunParams.State");
      gate.Changed += new CogChangedEventHandler (OnStateChanged);
    }

    /// <summary>
    /// Returns the chosen path, or null when the dialog is cancelled. Existence, path and name
    /// checks are turned off, so a typed path to a file that does not exist yet is returned as
    /// entered.
    /// </summary>
    private string FileNameBrowse ()
    {
      string fileName = null;
      using (OpenFileDialog ofd = new OpenFileDialog ())
      {
        ofd.Title = LocalizeString ("RkOpenDialogTitle");
        ofd.Filter = LocalizeString ("RkOpenDialogFilter");
        ofd.CheckFileExists = false;
        ofd.CheckPathExists = false;
        ofd.ValidateNames = false;
        if (ofd.ShowDialog () == DialogResult.OK)
          fileName = ofd.FileName;
      }
      return fileName;
    }

    /// <summary>
    /// Returns true only when the state after Open() is Open. A Partial result, a missing subject
    /// or a thrown exception all return false, and an exception is also shown in an error box. The
    /// wait cursor is restored when the using block ends.
    /// </summary>
    private bool ProcessFileOpen ()
    {
      AssertSafe ();
      if (RunParams == null)
        return false;
      bool opened = false;
      using (new CogWaitCursor ())
      {
        try
        {
          RunParams.Open ();
          opened = RunParams.State == CogDLRuntimeStateConstants.Open;
        }
        catch (Exception ex)
        {
          MessageBox.Show (ex.Message, LocalizeString ("RkOpenFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      return opened;
    }

    /// <summary>
    /// If the workspace lists any streams and the current selection is not among them, the first
    /// stream is selected. For example, streams ["A","B"] with selection "C" (or null) become "A".
    /// With no streams, the selection is left unchanged. Errors are shown rather than thrown.
    /// </summary>
    private void EnsureUsableSelectedStreamName ()
    {
      AssertSafe ();
      if (RunParams == null)
        return;
      try
      {
        List<string> streamNames = RunParams.Streams.StreamNames;
        if (streamNames.Count > 0 && !streamNames.Contains (RunParams.SelectedStreamName))
          RunParams.SelectedStreamName = streamNames[0];
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.Message, LocalizeString ("RkSelectedStreamNameError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Returns true when assigning FileName did not throw. The assignment alone does not open the
    /// workspace, which is why the Select path calls ProcessFileOpen next.
    /// </summary>
    private bool ProcessFileNameApply (string sFileName)
    {
      AssertSafe ();
      if (RunParams == null)
        return false;
      bool applied = false;
      try
      {
        RunParams.FileName = sFileName;
        applied = true;
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.Message, LocalizeString ("RkFileNameApplyFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return applied;
    }

    /// <summary>
    /// Runs browse, apply name, open and stream repair in sequence and stops at the first step that
    /// fails or is cancelled. The stream is adjusted only after the workspace actually reached the
    /// Open state.
    /// </summary>
    private void OnBtnSimpleSelectClick (object sender, EventArgs e)
    {
      AssertSafe ();
      string fileName = FileNameBrowse ();
      if (string.IsNullOrEmpty (fileName))
        return;
      if (!ProcessFileNameApply (fileName))
        return;
      if (!ProcessFileOpen ())
        return;
      EnsureUsableSelectedStreamName ();
    }

    /// <summary>
    /// Closes the workspace behind a wait cursor and shows any exception instead of propagating it.
    /// </summary>
    private void ProcessFileClose ()
    {
      AssertSafe ();
      if (RunParams == null)
        return;
      using (new CogWaitCursor ())
      {
        try
        {
          RunParams.Close ();
        }
        catch (Exception ex)
        {
          MessageBox.Show (ex.Message, LocalizeString ("RkCloseFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void OnBtnSimpleCloseClick (object sender, EventArgs e)
    {
      AssertSafe ();
      ProcessFileClose ();
    }

    /// <summary>
    /// Only fills the buffer box and moves the caret to its end. Nothing reaches RunParams until
    /// Apply is pressed.
    /// </summary>
    private void OnBtnAdvancedBrowseClick (object sender, EventArgs e)
    {
      AssertSafe ();
      string fileName = FileNameBrowse ();
      if (string.IsNullOrEmpty (fileName))
        return;
      txtAdvancedFileNameBuffer.Text = fileName;
      txtAdvancedFileNameBuffer.Focus ();
      txtAdvancedFileNameBuffer.Select (txtAdvancedFileNameBuffer.Text.Length, 0);
    }

    /// <summary>
    /// Applies whatever the buffer holds, including empty text, which the Select path never passes.
    /// The success flag is not used here.
    /// </summary>
    private void OnBtnAdvancedApplyClick (object sender, EventArgs e)
    {
      AssertSafe ();
      ProcessFileNameApply (txtAdvancedFileNameBuffer.Text);
    }

    /// <summary>
    /// Runs the stream repair after every open attempt, whatever the outcome, whereas the Select
    /// path runs it only after a successful open.
    /// </summary>
    private void OnBtnAdvancedOpenClick (object sender, EventArgs e)
    {
      AssertSafe ();
      ProcessFileOpen ();
      EnsureUsableSelectedStreamName ();
    }

    private void OnBtnAdvancedCloseClick (object sender, EventArgs e)
    {
      AssertSafe ();
      ProcessFileClose ();
    }

    /// <summary>
    /// Copies the picked name into RunParams.SelectedStreamName and then resets the selection to
    /// -1. The reset raises this handler again, and that call returns at the index check. The combo
    /// acts as a one-shot picker, while the text box shows the stored value.
    /// </summary>
    private void OnCboSelectedStreamNameSelectedIndexChanged (object sender, EventArgs e)
    {
      AssertSafe ();
      if (RunParams == null)
        return;
      int index = cboSelectedStreamName.SelectedIndex;
      if (index < 0)
        return;
      ComboBox.ObjectCollection items = cboSelectedStreamName.Items;
      if (index >= items.Count)
        return;
      string selected = items[index] as string;
      RunParams.SelectedStreamName = selected;
      cboSelectedStreamName.SelectedIndex = -1;
    }

    /// <summary>
    /// Hooks the embedded results editor into this control's component handling and subcontrol
    /// paths. It needs ctlResultsLocal from InitializeComponent.
    /// </summary>
    private void InitializeResultsControl ()
    {
      AssertSafe ();
      RegisterComponent (ctlResultsLocal);
      RegisterSubcontrolPath (ctlResultsLocal, "Results");
    }

    /// <summary>
    /// On explicit disposal, gates are disposed and the subject is cleared before the designer
    /// components and the base class are released.
    /// </summary>
    protected override void Dispose (bool disposing)
    {
      if (disposing)
      {
        foreach (ICogGate gate in mGates)
          gate.Dispose ();
        Subject = null;

        if (components != null)
          components.Dispose ();
      }
      base.Dispose (disposing);
    }

    /// <summary>
    /// Designer layout code. It also adjusts controls that the base class provides, such as the
    /// status bar, toolbar, tab control, Settings tab and split container.
    /// </summary>
    private void InitializeComponent ()
    {
      this.components = new Container ();
      ComponentResourceManager resources = new ComponentResourceManager (typeof(CogDLRuntimeEditV2));
      this.tpgGraphics = new TabPage ();
      this.grpResults = new GroupBox ();
      this.chkShowRedScoreMaps = new CheckBox ();
      this.grpDiagnostics = new GroupBox ();
      this.chkShowBlueDiags = new CheckBox ();
      this.chkShowGreenDiags = new CheckBox ();
      this.lblShowInputImage = new Label ();
      this.radShowInputImageNone = new RadioButton ();
      this.radShowInputImageWithoutCopy = new RadioButton ();
      this.radShowInputImageWithCopy = new RadioButton ();
      this.chkShowRedDiags = new CheckBox ();
      this.chkShowRedDiagsWithHeatmap = new CheckBox ();
      this.tpgResult = new TabPage ();
      this.ctlResultsLocal = new CogDLRuntimeResultsEditV2 ();
      this.cboResultTool = new ComboBox ();
      this.lblResultTool = new Label ();
      this.grpWorkspace = new GroupBox ();
      this.btnAdvanced = new Button ();
      // Constructed with the components container, so it is disposed together with it in Dispose.
      this.mImageList = new ImageList (this.components);
      this.txtAdvancedFileNameBuffer = new TextBox ();
      this.btnAdvancedApply = new Button ();
      this.btnAdvancedBrowse = new Button ();
      this.btnAdvancedClose = new Button ();
      this.btnAdvancedOpen = new Button ();
      this.btnSimpleSelect = new Button ();
      this.txtFileName = new TextBox ();
      this.btnSimpleClose = new Button ();
      this.lblStateValue = new Label ();
      this.lblState = new Label ();
      this.lblFileName = new Label ();
      this.grpStream = new GroupBox ();
      this.txtSelectedStreamName = new TextBox ();
      this.cboSelectedStreamName = new ComboBox ();
      this.lblSelectedStreamName = new Label ();
      ((ISupportInitialize)this.sbpIcon).BeginInit ();
      ((ISupportInitialize)this.sbpStatusCode).BeginInit ();
      ((ISupportInitialize)this.sbpStatusMessage).BeginInit ();
      ((ISupportInitialize)this.sbpProcessingTime).BeginInit ();
      ((ISupportInitialize)this.sbpTotalTime).BeginInit ();
      // Layout is suspended on each container changed below and resumed in the block at the end of
      // this method, so controls are not laid out repeatedly while being added.
      this.tabControl.SuspendLayout ();
      this.tpgSettings.SuspendLayout ();
      ((ISupportInitialize)this.mainSplitContainer).BeginInit ();
      this.mainSplitContainer.Panel1.SuspendLayout ();
      this.mainSplitContainer.Panel2.SuspendLayout ();
      this.mainSplitContainer.SuspendLayout ();
      this.tpgGraphics.SuspendLayout ();
      this.grpResults.SuspendLayout ();
      this.grpDiagnostics.SuspendLayout ();
      this.tpgResult.SuspendLayout ();
      this.grpWorkspace.SuspendLayout ();
      this.grpStream.SuspendLayout ();
      ((ISupportInitialize)this).BeginInit ();
      this.SuspendLayout ();
      //
      // sbrStatus
      //
      this.sbrStatus.Location = new Point (0, 416);
      // The heights fit together: toolbar 28 plus split container 388 is 416, where the status bar
      // starts, and 416 plus its 17 gives 433, the control height set at the end.
      this.sbrStatus.Size = new Size (748, 17);
      //
      // tbrButtons
      //
      this.tbrButtons.Size = new Size (748, 28);
      //
      // sbpStatusMessage
      //
      this.sbpStatusMessage.Width = 501;
      //
      // imlButtons
      //
      this.imlButtons.ImageStream = (ImageListStreamer)resources.GetObject ("imlButtons.ImageStream");
      // Images 0 through 13 get empty keys, so they are only reachable by index.
      this.imlButtons.Images.SetKeyName (0, "");
      this.imlButtons.Images.SetKeyName (1, "");
      this.imlButtons.Images.SetKeyName (2, "");
      this.imlButtons.Images.SetKeyName (3, "");
      this.imlButtons.Images.SetKeyName (4, "");
      this.imlButtons.Images.SetKeyName (5, "");
      this.imlButtons.Images.SetKeyName (6, "");
      this.imlButtons.Images.SetKeyName (7, "");
      this.imlButtons.Images.SetKeyName (8, "");
      this.imlButtons.Images.SetKeyName (9, "");
      this.imlButtons.Images.SetKeyName (10, "");
      this.imlButtons.Images.SetKeyName (11, "");
      this.imlButtons.Images.SetKeyName (12, "");
      this.imlButtons.Images.SetKeyName (13, "");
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
      ((StatusBarPanel)this.sbpProcessingTime).Text = "";
      //
      // sbpTotalTime
      //
      ((StatusBarPanel)this.sbpTotalTime).Text = "";
      //
      // mCogRecordsDisplay
      //
      ((Control)this.mCogRecordsDisplay).Size = new Size (255, 388);
      //
      // tabControl
      //
      this.tabControl.Controls.Add (this.tpgGraphics);
      this.tabControl.Controls.Add (this.tpgResult);
      this.tabControl.Size = new Size (489, 388);
      // Each SetChildIndex to 0 pushes the earlier ones back. Result goes to 0, then Graphics
      // takes 0 and pushes Result to 1, then Settings takes 0, which gives the tab order Settings,
      // Graphics, Result.
      this.tabControl.Controls.SetChildIndex (this.tpgResult, 0);
      this.tabControl.Controls.SetChildIndex (this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex (this.tpgSettings, 0);
      //
      // tpgSettings
      //
      this.tpgSettings.Controls.Add (this.grpStream);
      this.tpgSettings.Controls.Add (this.grpWorkspace);
      this.tpgSettings.Size = new Size (481, 362);
      this.tpgSettings.Text = "~Settings";
      //
      // lblControlState
      //
      this.lblControlState.Location = new Point (9, 356);
      //
      // mainSplitContainer
      //
      this.mainSplitContainer.Size = new Size (748, 388);
      //
      // tpgGraphics
      //
      this.tpgGraphics.BackColor = SystemColors.Control;
      this.tpgGraphics.Controls.Add (this.grpResults);
      this.tpgGraphics.Controls.Add (this.grpDiagnostics);
      this.tpgGraphics.Location = new Point (4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new Size (481, 325);
      this.tpgGraphics.TabIndex = 2;
      this.tpgGraphics.Text = "~Graphics";
      //
      // grpResults
      //
      this.grpResults.Controls.Add (this.chkShowRedScoreMaps);
      this.grpResults.Location = new Point (13, 17);
      this.grpResults.Name = "grpResults";
      this.grpResults.Size = new Size (454, 48);
      this.grpResults.TabIndex = 4;
      this.grpResults.TabStop = false;
      this.grpResults.Text = "~Results";
      //
      // chkShowRedScoreMaps
      //
      this.chkShowRedScoreMaps.AutoSize = true;
      this.chkShowRedScoreMaps.Location = new Point (12, 19);
      // This is the only Graphics control bound to LastRunRecordEnable. It uses mask 1, while the
      // diagnostics controls below are bound to LastRunRecordDiagEnable.
      this.mPropertyProvider.SetMask (this.chkShowRedScoreMaps, 1);
      this.mPropertyProvider.SetMaskEnabled (this.chkShowRedScoreMaps, true);
      this.chkShowRedScoreMaps.Name = "chkShowRedScoreMaps";
      this.mPropertyProvider.SetPath (this.chkShowRedScoreMaps, "LastRunRecordEnable");
      this.chkShowRedScoreMaps.Size = new Size (143, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.chkShowRedScoreMaps, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.chkShowRedScoreMaps.TabIndex = 4;
      this.chkShowRedScoreMaps.Text = "~Show Red Score Maps";
      this.chkShowRedScoreMaps.UseVisualStyleBackColor = true;
      //
      // grpDiagnostics
      //
      this.grpDiagnostics.Controls.Add (this.chkShowBlueDiags);
      this.grpDiagnostics.Controls.Add (this.chkShowGreenDiags);
      this.grpDiagnostics.Controls.Add (this.lblShowInputImage);
      this.grpDiagnostics.Controls.Add (this.radShowInputImageNone);
      this.grpDiagnostics.Controls.Add (this.radShowInputImageWithoutCopy);
      this.grpDiagnostics.Controls.Add (this.radShowInputImageWithCopy);
      this.grpDiagnostics.Controls.Add (this.chkShowRedDiags);
      this.grpDiagnostics.Controls.Add (this.chkShowRedDiagsWithHeatmap);
      this.grpDiagnostics.Location = new Point (13, 75);
      this.grpDiagnostics.Name = "grpDiagnostics";
      this.grpDiagnostics.Size = new Size (454, 110);
      this.grpDiagnostics.TabIndex = 3;
      this.grpDiagnostics.TabStop = false;
      // The diagnostics flags are stored in the tool, and the caption tells the user that the
      // displayed records change only after the tool runs again.
      this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
      //
      // chkShowBlueDiags
      //
      this.chkShowBlueDiags.AutoSize = true;
      this.mElectricProvider.SetElectric (this.chkShowBlueDiags, true);
      this.chkShowBlueDiags.Location = new Point (210, 80);
      // Mask 64 on LastRunRecordDiagEnable. The other diagnostic check boxes use 8, 16 and 32, and
      // the input-image radios use 1 and 4, so each control owns a bit of its own.
      this.mPropertyProvider.SetMask (this.chkShowBlueDiags, 64);
      this.mPropertyProvider.SetMaskEnabled (this.chkShowBlueDiags, true);
      this.chkShowBlueDiags.Name = "chkShowBlueDiags";
      this.mPropertyProvider.SetPath (this.chkShowBlueDiags, "LastRunRecordDiagEnable");
      this.chkShowBlueDiags.Size = new Size (114, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.chkShowBlueDiags, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.chkShowBlueDiags.TabIndex = 6;
      this.chkShowBlueDiags.Text = "~Show Blue Diags";
      this.chkShowBlueDiags.UseVisualStyleBackColor = true;
      //
      // chkShowGreenDiags
      //
      this.chkShowGreenDiags.AutoSize = true;
      this.mElectricProvider.SetElectric (this.chkShowGreenDiags, true);
      this.chkShowGreenDiags.Location = new Point (12, 80);
      // Mask 32 on the same LastRunRecordDiagEnable value as the other diagnostic controls.
      this.mPropertyProvider.SetMask (this.chkShowGreenDiags, 32);
      this.mPropertyProvider.SetMaskEnabled (this.chkShowGreenDiags, true);
      this.chkShowGreenDiags.Name = "chkShowGreenDiags";
      this.mPropertyProvider.SetPath (this.chkShowGreenDiags, "LastRunRecordDiagEnable");
      this.chkShowGreenDiags.Size = new Size (122, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.chkShowGreenDiags, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.chkShowGreenDiags.TabIndex = 5;
      this.chkShowGreenDiags.Text = "~Show Green Diags";
      this.chkShowGreenDiags.UseVisualStyleBackColor = true;
      //
      // lblShowInputImage
      //
      this.lblShowInputImage.AutoSize = true;
      this.lblShowInputImage.Location = new Point (7, 21);
      this.lblShowInputImage.Name = "lblShowInputImage";
      this.lblShowInputImage.Size = new Size (103, 13);
      this.lblShowInputImage.TabIndex = 0;
      this.lblShowInputImage.Text = "~Show Input Image:";
      //
      // radShowInputImageNone
      //
      this.radShowInputImageNone.AutoSize = true;
      // The clear mask 5 equals 1|4, the bits that the other two radios set, and no bits are set
      // here. For example, 9 (1|8) becomes 8 and 12 (4|8) also becomes 8, so the red, heatmap,
      // green and blue bits survive.
      this.mPropertyProvider.SetBitsToClearMask (this.radShowInputImageNone, 5);
      this.mElectricProvider.SetElectric (this.radShowInputImageNone, true);
      this.mElectricProvider.SetElectricIconHidden (this.radShowInputImageNone, true);
      this.radShowInputImageNone.Location = new Point (387, 21);
      this.radShowInputImageNone.Name = "radShowInputImageNone";
      this.mPropertyProvider.SetPath (this.radShowInputImageNone, "LastRunRecordDiagEnable");
      this.radShowInputImageNone.Size = new Size (58, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.radShowInputImageNone, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.radShowInputImageNone.TabIndex = 2;
      this.radShowInputImageNone.Text = "~None";
      this.radShowInputImageNone.UseVisualStyleBackColor = true;
      //
      // radShowInputImageWithoutCopy
      //
      this.radShowInputImageWithoutCopy.AutoSize = true;
      // "Without Copy" sets bit 1 and clears bit 4. Example: starting from 4, the value becomes 1,
      // and 4|8 becomes 9.
      this.mPropertyProvider.SetBitsToClearMask (this.radShowInputImageWithoutCopy, 4);
      this.mPropertyProvider.SetBitsToSetMask (this.radShowInputImageWithoutCopy, 1);
      this.mElectricProvider.SetElectric (this.radShowInputImageWithoutCopy, true);
      this.radShowInputImageWithoutCopy.Location = new Point (153, 21);
      this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
      this.mPropertyProvider.SetPath (this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
      this.radShowInputImageWithoutCopy.Size = new Size (96, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.radShowInputImageWithoutCopy, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.radShowInputImageWithoutCopy.TabIndex = 0;
      this.radShowInputImageWithoutCopy.Text = "~Without Copy";
      this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
      //
      // radShowInputImageWithCopy
      //
      this.radShowInputImageWithCopy.AutoSize = true;
      // Mirror of the Without Copy radio: clears bit 1 and sets bit 4. For example, 17 (1|16)
      // becomes 20 (4|16).
      this.mPropertyProvider.SetBitsToClearMask (this.radShowInputImageWithCopy, 1);
      this.mPropertyProvider.SetBitsToSetMask (this.radShowInputImageWithCopy, 4);
      this.mElectricProvider.SetElectric (this.radShowInputImageWithCopy, true);
      this.mElectricProvider.SetElectricIconHidden (this.radShowInputImageWithCopy, true);
      this.radShowInputImageWithCopy.Location = new Point (280, 21);
      this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
      this.mPropertyProvider.SetPath (this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
      this.radShowInputImageWithCopy.Size = new Size (81, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.radShowInputImageWithCopy, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.radShowInputImageWithCopy.TabIndex = 1;
      this.radShowInputImageWithCopy.Text = "~With Copy";
      this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
      //
      // chkShowRedDiags
      //
      this.chkShowRedDiags.AutoSize = true;
      this.mElectricProvider.SetElectric (this.chkShowRedDiags, true);
      this.chkShowRedDiags.Location = new Point (12, 57);
      // Mask 8 on LastRunRecordDiagEnable, independent of the input-image bits 1 and 4.
      this.mPropertyProvider.SetMask (this.chkShowRedDiags, 8);
      this.mPropertyProvider.SetMaskEnabled (this.chkShowRedDiags, true);
      this.chkShowRedDiags.Name = "chkShowRedDiags";
      this.mPropertyProvider.SetPath (this.chkShowRedDiags, "LastRunRecordDiagEnable");
      this.chkShowRedDiags.Size = new Size (113, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.chkShowRedDiags, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.chkShowRedDiags.TabIndex = 3;
      this.chkShowRedDiags.Text = "~Show Red Diags";
      this.chkShowRedDiags.UseVisualStyleBackColor = true;
      //
      // chkShowRedDiagsWithHeatmap
      //
      this.chkShowRedDiagsWithHeatmap.AutoSize = true;
      this.mElectricProvider.SetElectric (this.chkShowRedDiagsWithHeatmap, true);
      this.chkShowRedDiagsWithHeatmap.Location = new Point (210, 57);
      // Mask 16, a separate bit from the plain red diagnostics mask 8, so the two check boxes can
      // be on together.
      this.mPropertyProvider.SetMask (this.chkShowRedDiagsWithHeatmap, 16);
      this.mPropertyProvider.SetMaskEnabled (this.chkShowRedDiagsWithHeatmap, true);
      this.chkShowRedDiagsWithHeatmap.Name = "chkShowRedDiagsWithHeatmap";
      this.mPropertyProvider.SetPath (this.chkShowRedDiagsWithHeatmap, "LastRunRecordDiagEnable");
      this.chkShowRedDiagsWithHeatmap.Size = new Size (184, 17);
      this.mPropertyProvider.SetSubjectInUseMode (this.chkShowRedDiagsWithHeatmap, CogSubjectInUseModeConstants.AlwaysEnabled);
      this.chkShowRedDiagsWithHeatmap.TabIndex = 4;
      this.chkShowRedDiagsWithHeatmap.Text = "~Show Red Diags With Heatmap";
      this.chkShowRedDiagsWithHeatmap.UseVisualStyleBackColor = true;
      //
      // tpgResult
      //
      this.tpgResult.Controls.Add (this.ctlResultsLocal);
      this.tpgResult.Location = new Point (4, 22);
      this.tpgResult.Name = "tpgResult";
      this.tpgResult.Size = new Size (481, 325);
      this.tpgResult.TabIndex = 3;
      this.tpgResult.Text = "~Result";
      //
      // ctlResultsLocal
      //
      ((Control)this.ctlResultsLocal).Location = new Point (8, 13);
      ((Control)this.ctlResultsLocal).Name = "ctlResultsLocal";
      ((Control)this.ctlResultsLocal).Size = new Size (462, 318);
      ((Control)this.ctlResultsLocal).TabIndex = 0;
      //
      // cboResultTool
      //
      this.cboResultTool.BackColor = SystemColors.Control;
      this.cboResultTool.FormattingEnabled = true;
      this.cboResultTool.Location = new Point (85, 22);
      this.cboResultTool.Name = "cboResultTool";
      this.cboResultTool.Size = new Size (140, 21);
      this.cboResultTool.TabIndex = 4;
      //
      // lblResultTool
      //
      this.lblResultTool.AutoSize = true;
      this.lblResultTool.Font = new Font ("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblResultTool.Location = new Point (28, 23);
      this.lblResultTool.Name = "lblResultTool";
      this.lblResultTool.Size = new Size (38, 15);
      this.lblResultTool.TabIndex = 3;
      this.lblResultTool.Text = "Tool~";
      //
      // grpWorkspace
      //
      this.grpWorkspace.Controls.Add (this.btnAdvanced);
      this.grpWorkspace.Controls.Add (this.txtAdvancedFileNameBuffer);
      this.grpWorkspace.Controls.Add (this.btnAdvancedApply);
      this.grpWorkspace.Controls.Add (this.btnAdvancedBrowse);
      this.grpWorkspace.Controls.Add (this.btnAdvancedClose);
      this.grpWorkspace.Controls.Add (this.btnAdvancedOpen);
      this.grpWorkspace.Controls.Add (this.btnSimpleSelect);
      this.grpWorkspace.Controls.Add (this.txtFileName);
      this.grpWorkspace.Controls.Add (this.btnSimpleClose);
      this.grpWorkspace.Controls.Add (this.lblStateValue);
      this.grpWorkspace.Controls.Add (this.lblState);
      this.grpWorkspace.Controls.Add (this.lblFileName);
      this.grpWorkspace.Location = new Point (10, 15);
      this.grpWorkspace.Name = "grpWorkspace";
      this.grpWorkspace.Size = new Size (455, 133);
      this.grpWorkspace.TabIndex = 5;
      this.grpWorkspace.TabStop = false;
      this.grpWorkspace.Text = "~Workspace";
      //
      // btnAdvanced
      //
      this.btnAdvanced.ImageIndex = 1;
      this.btnAdvanced.ImageList = this.mImageList;
      this.btnAdvanced.Location = new Point (414, 22);
      this.btnAdvanced.Name = "btnAdvanced";
      this.btnAdvanced.Size = new Size (21, 21);
      this.btnAdvanced.TabIndex = 23;
      this.btnAdvanced.UseVisualStyleBackColor = true;
      this.btnAdvanced.Click += new EventHandler (this.OnBtnAdvancedClick);
      //
      // mImageList
      //
      this.mImageList.ImageStream = (ImageListStreamer)resources.GetObject ("mImageList.ImageStream");
      this.mImageList.TransparentColor = Color.Transparent;
      this.mImageList.Images.SetKeyName (0, "collapse.png");
      this.mImageList.Images.SetKeyName (1, "expand.png");
      //
      // txtAdvancedFileNameBuffer
      //
      this.txtAdvancedFileNameBuffer.BackColor = SystemColors.Window;
      this.txtAdvancedFileNameBuffer.Location = new Point (115, 71);
      this.txtAdvancedFileNameBuffer.Name = "txtAdvancedFileNameBuffer";
      this.txtAdvancedFileNameBuffer.Size = new Size (224, 20);
      this.txtAdvancedFileNameBuffer.TabIndex = 22;
      //
      // btnAdvancedApply
      //
      this.btnAdvancedApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnAdvancedApply.Location = new Point (345, 70);
      this.btnAdvancedApply.Name = "btnAdvancedApply";
      this.btnAdvancedApply.Size = new Size (90, 23);
      this.btnAdvancedApply.TabIndex = 21;
      this.btnAdvancedApply.Text = "~Apply";
      this.btnAdvancedApply.UseVisualStyleBackColor = true;
      this.btnAdvancedApply.Click += new EventHandler (this.OnBtnAdvancedApplyClick);
      //
      // btnAdvancedBrowse
      //
      this.btnAdvancedBrowse.Location = new Point (19, 70);
      this.btnAdvancedBrowse.Name = "btnAdvancedBrowse";
      this.btnAdvancedBrowse.Size = new Size (90, 23);
      this.btnAdvancedBrowse.TabIndex = 20;
      this.btnAdvancedBrowse.Text = "~Browse";
      this.btnAdvancedBrowse.UseVisualStyleBackColor = true;
      this.btnAdvancedBrowse.Click += new EventHandler (this.OnBtnAdvancedBrowseClick);
      //
      // btnAdvancedClose
      //
      this.btnAdvancedClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnAdvancedClose.Location = new Point (345, 104);
      this.btnAdvancedClose.Name = "btnAdvancedClose";
      this.btnAdvancedClose.Size = new Size (90, 23);
      this.btnAdvancedClose.TabIndex = 19;
      this.btnAdvancedClose.Text = "~Close";
      this.btnAdvancedClose.UseVisualStyleBackColor = true;
      this.btnAdvancedClose.Click += new EventHandler (this.OnBtnAdvancedCloseClick);
      //
      // btnAdvancedOpen
      //
      this.btnAdvancedOpen.Location = new Point (19, 104);
      this.btnAdvancedOpen.Name = "btnAdvancedOpen";
      this.btnAdvancedOpen.Size = new Size (90, 23);
      this.btnAdvancedOpen.TabIndex = 18;
      this.btnAdvancedOpen.Text = "~Open";
      this.btnAdvancedOpen.UseVisualStyleBackColor = true;
      this.btnAdvancedOpen.Click += new EventHandler (this.OnBtnAdvancedOpenClick);
      //
      // btnSimpleSelect
      //
      this.btnSimpleSelect.Location = new Point (19, 70);
      this.btnSimpleSelect.Name = "btnSimpleSelect";
      this.btnSimpleSelect.Size = new Size (125, 23);
      this.btnSimpleSelect.TabIndex = 17;
      this.btnSimpleSelect.Text = "~Select";
      this.btnSimpleSelect.UseVisualStyleBackColor = true;
      this.btnSimpleSelect.Click += new EventHandler (this.OnBtnSimpleSelectClick);
      //
      // txtFileName
      //
      this.txtFileName.BackColor = SystemColors.Control;
      // Read-only and borderless so it looks like a label, yet the text can still be selected and
      // copied, and the caret can be moved to show the end of a long path.
      this.txtFileName.BorderStyle = BorderStyle.None;
      this.txtFileName.Location = new Point (101, 22);
      this.txtFileName.Name = "txtFileName";
      this.txtFileName.ReadOnly = true;
      this.txtFileName.Size = new Size (276, 13);
      this.txtFileName.TabIndex = 16;
      //
      // btnSimpleClose
      //
      this.btnSimpleClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnSimpleClose.Location = new Point (310, 70);
      this.btnSimpleClose.Name = "btnSimpleClose";
      this.btnSimpleClose.Size = new Size (125, 23);
      this.btnSimpleClose.TabIndex = 15;
      this.btnSimpleClose.Text = "~Close";
      this.btnSimpleClose.UseVisualStyleBackColor = true;
      this.btnSimpleClose.Click += new EventHandler (this.OnBtnSimpleCloseClick);
      //
      // lblStateValue
      //
      this.lblStateValue.AutoSize = true;
      this.lblStateValue.Font = new Font ("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblStateValue.Location = new Point (98, 46);
      this.lblStateValue.Name = "lblStateValue";
      this.lblStateValue.Size = new Size (39, 13);
      this.lblStateValue.TabIndex = 13;
      // Placeholder only. LocalizeStrings replaces it, and OnStateChanged sets it from
      // RunParams.State afterwards.
      this.lblStateValue.Text = "Closed";
      //
      // lblState
      //
      this.lblState.AutoSize = true;
      this.lblState.Font = new Font ("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblState.Location = new Point (19, 46);
      this.lblState.Name = "lblState";
      this.lblState.Size = new Size (42, 13);
      this.lblState.TabIndex = 12;
      this.lblState.Text = "~State:";
      //
      // lblFileName
      //
      this.lblFileName.AutoSize = true;
      this.lblFileName.Font = new Font ("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblFileName.Location = new Point (19, 22);
      this.lblFileName.Name = "lblFileName";
      this.lblFileName.Size = new Size (64, 13);
      this.lblFileName.TabIndex = 6;
      this.lblFileName.Text = "~File Name:";
      //
      // grpStream
      //
      this.grpStream.Controls.Add (this.txtSelectedStreamName);
      this.grpStream.Controls.Add (this.cboSelectedStreamName);
      this.grpStream.Controls.Add (this.lblSelectedStreamName);
      this.grpStream.Location = new Point (10, 155);
      this.grpStream.Name = "grpStream";
      this.grpStream.Size = new Size (455, 53);
      this.grpStream.TabIndex = 6;
      this.grpStream.TabStop = false;
      this.grpStream.Text = "~Stream";
      //
      // txtSelectedStreamName
      //
      this.txtSelectedStreamName.Location = new Point (150, 18);
      this.txtSelectedStreamName.Name = "txtSelectedStreamName";
      // Bound directly to RunParams.SelectedStreamName, so typing here edits the stream name
      // without going through the combo handler.
      this.mPropertyProvider.SetPath (this.txtSelectedStreamName, "RunParams.SelectedStreamName");
      this.txtSelectedStreamName.Size = new Size (210, 20);
      this.txtSelectedStreamName.TabIndex = 7;
      //
      // cboSelectedStreamName
      //
      this.cboSelectedStreamName.FormattingEnabled = true;
      this.cboSelectedStreamName.Location = new Point (150, 18);
      this.cboSelectedStreamName.Name = "cboSelectedStreamName";
      this.cboSelectedStreamName.Size = new Size (227, 21);
      this.cboSelectedStreamName.TabIndex = 8;
      // The only handler on the combo. It writes the chosen stream to RunParams and clears the
      // selection.
      this.cboSelectedStreamName.SelectedIndexChanged += new EventHandler (this.OnCboSelectedStreamNameSelectedIndexChanged);
      //
      // lblSelectedStreamName
      //
      this.lblSelectedStreamName.AutoSize = true;
      this.lblSelectedStreamName.Font = new Font ("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblSelectedStreamName.Location = new Point (19, 22);
      this.lblSelectedStreamName.Name = "lblSelectedStreamName";
      this.lblSelectedStreamName.Size = new Size (120, 13);
      this.lblSelectedStreamName.TabIndex = 7;
      this.lblSelectedStreamName.Text = "~SelectedStreamName:";
      //
      // CogDLRuntimeEditV2
      //
      this.Name = "CogDLRuntimeEditV2";
      this.Size = new Size (748, 433);
      ((ISupportInitialize)this.sbpIcon).EndInit ();
      ((ISupportInitialize)this.sbpStatusCode).EndInit ();
      ((ISupportInitialize)this.sbpStatusMessage).EndInit ();
      ((ISupportInitialize)this.sbpProcessingTime).EndInit ();
      ((ISupportInitialize)this.sbpTotalTime).EndInit ();
      // Each container is resumed without an immediate layout. Groups with auto-sized children
      // then get an explicit PerformLayout, and the control itself gets one as the last call.
      this.tabControl.ResumeLayout (false);
      this.tpgSettings.ResumeLayout (false);
      this.mainSplitContainer.Panel1.ResumeLayout (false);
      this.mainSplitContainer.Panel2.ResumeLayout (false);
      ((ISupportInitialize)this.mainSplitContainer).EndInit ();
      this.mainSplitContainer.ResumeLayout (false);
      this.tpgGraphics.ResumeLayout (false);
      this.grpResults.ResumeLayout (false);
      this.grpResults.PerformLayout ();
      this.grpDiagnostics.ResumeLayout (false);
      this.grpDiagnostics.PerformLayout ();
      this.tpgResult.ResumeLayout (false);
      this.grpWorkspace.ResumeLayout (false);
      this.grpWorkspace.PerformLayout ();
      this.grpStream.ResumeLayout (false);
      this.grpStream.PerformLayout ();
      ((ISupportInitialize)this).EndInit ();
      this.ResumeLayout (false);
      this.PerformLayout ();
    }
  }
}
