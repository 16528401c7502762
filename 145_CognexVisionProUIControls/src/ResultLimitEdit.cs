/*
 * Edits a ResultLimitTool. A settings tab holds a channels grid, check boxes and buffer fields,
 * all bound through the property provider to paths under RunParams, plus two buttons that reset
 * statistics; a results tab shows the tool's results. A toolstrip button opens a separate form
 * holding a second channels control. Any change to the subject while it is in use goes through a
 * delegate queue instead of running at once. InitializeFromSubject and the RunParams state flag in
 * SubjectValuesChanged both refresh the cached RunParams state that decides whether the reset
 * buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MivaNix;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using EventArgs = System.EventArgs;
using MivaNix.ResultLimit;
using Cognex.VisionProUI.Controls.Controls;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;

using Gate=Cognex.VisionProUI.Controls.Implementation.Internal.Gate;

namespace Cognex.VisionProUI.Controls
{
  /// <summary>
  /// An editor for <see cref="MivaNix.ResultLimit.ResultLimitTool"/>.
  /// </summary>
  [ToolboxBitmap(typeof(ResultLimitEdit))]
  [ToolboxItem(true)]
  [Cognex.VisionProUI.Implementation.ToolToToolEditorMap(typeof(ResultLimitTool), typeof(ResultLimitEdit), typeof(Resources), ("ResultLimitEdit"), null)]
  public class ResultLimitEdit : ToolEditControlBase
  {
    // ToolStrip button for the floating Channels form
    private ToolStripButton tbbFloatingChannels;

    /// <summary>
    /// Helper class encapsulating the floating channels GUI. Consists of a form 
    /// with the channels control.
    /// </summary>
    private class FloatingChannelsForm : Form
    {
      /// <summary>
      /// Registered with the parent and given the "RunParams" subcontrol path in the constructor,
      /// and unregistered in Dispose, so it follows the parent's subject while this form exists.
      /// </summary>
      private readonly ResultLimitChannelsEdit mChannelsCtrl;

      private readonly ResultLimitEdit mParent;
      /// <summary>
      /// Assigned only in InitializeToolNameGate, which runs from the loop-safe queue when the
      /// subject was in use at construction, so until then this field is null.
      /// </summary>
      private Gate mToolNameWatcher;

      /// <summary>
      /// True only while CloseAsQueuedOperation is running, so that OnClosing lets that queued
      /// close through instead of cancelling and queuing it again.
      /// </summary>
      private bool mExecutingCloseAsQueuedOperation;

      /// <summary>
      /// Initializes a new instance of the <see cref="FloatingChannelsForm"/> class.
      /// </summary>
      public FloatingChannelsForm(ResultLimitEdit parent)
      {
        mParent = parent;

        // The new control starts with the parent's current in-use and queuing modes.
        mChannelsCtrl = new ResultLimitChannelsEdit(
          parent.SubjectInUse, parent.EnableDelegateQueuing);
        mChannelsCtrl.Dock = DockStyle.Fill;
        mParent.RegisterComponent(mChannelsCtrl);
        mParent.RegisterSubcontrolPath(mChannelsCtrl, "RunParams");

        // The client area starts at the channels control's own size; Dock Fill then keeps the
        // control matched to the form when it is resized.
        ClientSize = mChannelsCtrl.Size;

        Icon = Resources.Toolbox;

        InitializeTitlebar();

        Controls.Add(mChannelsCtrl);
      }

      /// <summary>
      /// When the subject is in use, the title shows the formatted "opening" text until the queued
      /// item creates the Name watcher and refreshes the title.
      /// </summary>
      private void InitializeTitlebar()
      {
        // Have to do this with an asynchronous grab if the tool is currently running.
        if (mParent.SubjectInUse)
        {
          Text = string.Format(Resources.RkOpeningPleaseWait, Resources.RkResultLimitEdit1003);
          mParent.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(() =>
            {
              InitializeToolNameGate();
              RefreshTitlebar();
            }, null));
        }
        else
        {
          InitializeToolNameGate();
          RefreshTitlebar();
        }
      }

      private void InitializeToolNameGate()
      {
        // The watcher follows the subject's "Name" property, and each change rewrites the title
        // bar.
        mToolNameWatcher = new Gate(mParent, mParent.Subject, "Name");
        mToolNameWatcher.Changed +=
          delegate
            {
              RefreshTitlebar();
            };

        // Subscribed here rather than in the constructor, so the handler that retargets the
        // watcher is attached only once a watcher exists; Dispose removes it.
        mParent.SubjectChanged += mParent_SubjectChanged;
      }

      /// <summary>
      /// Points the Name watcher at the parent's new subject, going through the loop-safe queue
      /// when the subject is in use.
      /// </summary>
      private void mParent_SubjectChanged(object sender, EventArgs e)
      {
        if (mParent.SubjectInUse)
        {
          mParent.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(() =>
                                                                                        {
                                                                                          mParent.AssertSafe();
                                                                                          mToolNameWatcher.Subject =
                                                                                            mParent.Subject;
                                                                                        }, null));
        }
        else
        {
          mToolNameWatcher.Subject = mParent.Subject;
        }
      }

      private void RefreshTitlebar()
      {
        // For example, a connected Name of "Limit1" is formatted into RkResultLimitEdit1030, while
        // a disconnected or empty name falls back to RkResultLimitEdit1003, the same string used
        // as the channels group caption.
        if (mToolNameWatcher.ValueProxy.IsConnected &&
          !string.IsNullOrEmpty(((string) mToolNameWatcher.ValueProxy.Value)))
          Text = string.Format(Resources.RkResultLimitEdit1030, mToolNameWatcher.ValueProxy.Value);
        else
          Text = Resources.RkResultLimitEdit1003;
      }

      protected override void OnClosing(CancelEventArgs e)
      {
        // The first close request made while the subject is in use is cancelled: the control box
        // is hidden, the title gets the "closing" prefix, and Close is queued; when that queued
        // Close runs, the flag lets it complete.
        if (mParent.SubjectInUse && !mExecutingCloseAsQueuedOperation)
        {
          // We don't want the user to close the form while the tool is running.
          ControlBox = false;
          Text = string.Format(Resources.RkClosingPleaseWait, Text);
          e.Cancel = true;
          ((IMultiThreadedComponent) mParent).LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(CloseAsQueuedOperation, null));
        }

        base.OnClosing(e);
      }

      private void CloseAsQueuedOperation()
      {
        // The try/finally clears the flag even if Close throws, so later close requests are still
        // checked.
        mExecutingCloseAsQueuedOperation = true;
        try
        {
          Close();
        }
        finally
        {
          mExecutingCloseAsQueuedOperation = false;
        }
      }

      /// <summary>
      /// Removes the registrations and the event subscription so the parent no longer calls into
      /// this form's control or handler.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          mParent.UnregisterComponent(mChannelsCtrl);
          mParent.UnregisterSubcontrolPath(mChannelsCtrl);
          mParent.SubjectChanged -= mParent_SubjectChanged;
          mToolNameWatcher.Dispose();
        }

        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Null whenever no floating channels window is open; a closed form cannot be shown again, so
    /// each open after a close creates a new one.
    /// </summary>
    private FloatingChannelsForm mFloatingChannelsForm;

    /// <summary>
    /// Initializes a new instance of <see cref="Cognex.VisionProUI.Controls.ResultLimitEdit"/>.
    /// <para>
    /// This constructor does nothing but initialize the newly instantiated 
    /// <see cref="Cognex.VisionProUI.Controls.ResultLimitEdit"/> component. To fully 
    /// initialize an instance of this class, you must set its <see cref="Cognex.VisionProUI.Controls.ResultLimitEdit.Subject"/>.
    /// </para>
    /// </summary>
    public ResultLimitEdit() : base(true)
    {
      InitializeComponent();
      InitializeToolStrip();
      InitializeChannelsControl();
      InitializeResultsControl();
      LocalizeStrings();
    }

    /// <summary>
    /// Only the button whose Tag is "FloatingChannels" is handled here; every other toolstrip
    /// button goes to the base handler.
    /// </summary>
    protected override void tbrButtons_ButtonClick(object sender, ToolStripItemClickedEventArgs e)
    {
      // forward which button was pressed to appropriate methods.
      if (((string) e.ClickedItem.Tag) == "FloatingChannels")
      {
        // ItemClicked is raised before CheckOnClick toggles the button, and Pressed is true for
        // every click, so whether the floating form exists tells whether to open or close it.
        if (mFloatingChannelsForm == null)
          OpenFloatingChannelsWindow();
        else
          CloseFloatingChannelsWindow();
      }
      else
      {
        base.tbrButtons_ButtonClick(sender, e);
      }
    }

    /// <summary>
    /// Reset-button enablement depends on SubjectInUse, so it is recomputed whenever that value
    /// changes.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      UpdateBtnResetRunningStatisticsEnablement();
      UpdateBtnResetBufferedStatisticsEnablement();
    }

    /// <summary>
    /// Enablement also depends on EnableDelegateQueuing, so it is recomputed here too.
    /// </summary>
    protected override void EnableDelegateQueuingChanged()
    {
      base.EnableDelegateQueuingChanged();
      UpdateBtnResetRunningStatisticsEnablement();
      UpdateBtnResetBufferedStatisticsEnablement();
    }

    private void UpdateBtnResetRunningStatisticsEnablement()
    {
      // Enabled when the subject is idle, or is in use with queuing on, and RunParams exists; for
      // example, in use with queuing off gives false whatever RunParams holds.
      btnResetRunningStatistics.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    }

    private void UpdateBtnResetBufferedStatisticsEnablement()
    {
      btnResetBufferedStatistics.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    }

    /// <summary>
    /// Open the floating window containing the Channels control.
    /// </summary>
    private void OpenFloatingChannelsWindow()
    {
      // An existing form is reused and only shown, so the FormClosed handler is attached once per
      // form.
      if (mFloatingChannelsForm == null)
      {
        mFloatingChannelsForm = new FloatingChannelsForm(this);
        mFloatingChannelsForm.FormClosed += mFloatingChannelsForm_FormClosed;
      }

      mFloatingChannelsForm.Show();
    }

    /// <summary>
    /// Close the floating window containing the Channels control.
    /// </summary>
    private void CloseFloatingChannelsWindow()
    {
      // If OnClosing defers the close because the subject is in use, the field is still cleared
      // here. When that form later raises FormClosed, its sender no longer matches the field, so
      // the field is left as it is.
      if (mFloatingChannelsForm != null)
      {
        mFloatingChannelsForm.Close();
        mFloatingChannelsForm = null;
      }
    }

    /// <summary>
    /// Comparing the sender keeps a late close from an older form from clearing the field for a
    /// newer one. The button's check state is then matched to whether a form remains, and the
    /// handler is detached from the closed form.
    /// </summary>
    private void mFloatingChannelsForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // nullify the form object so it can be recreated to hold a new edit control
      // when the window is reopened.
      // We do this because a form cannot be reopened after it is fully closed.
      if (sender == mFloatingChannelsForm)
        mFloatingChannelsForm = null;

      ((ToolStripButton) TbrButtons.Items["tbbFloatingChannels"]).Checked = mFloatingChannelsForm != null;
      
      ((Form) sender).FormClosed -= mFloatingChannelsForm_FormClosed;
    }


    /// <summary>
    /// Removes the unused buttons of the base class's ToolStrip control
    /// and adds the floating channels button.
    /// </summary>
    private void InitializeToolStrip()
    {
      // Remove the ToolbarButtons they aren't necessary for this tool.
      TbrButtons.Items.Remove(TbbElectric);
      TbrButtons.Items.Remove(TbbLocalDisplay);
      TbrButtons.Items.Remove(TbbFloatingDisplay);

      // ButtonClick matches this button by its Tag and FormClosed finds it by its Name; it is
      // inserted just before the floating-results button.
      tbbFloatingChannels = new ToolStripButton();
      tbbFloatingChannels.Image = Resources.Toolbox.ToBitmap();
      tbbFloatingChannels.Name = "tbbFloatingChannels";
      tbbFloatingChannels.CheckOnClick = true;
      tbbFloatingChannels.ToolTipText = Resources.RkResultLimitEdit1032;
      tbbFloatingChannels.Tag = "FloatingChannels";

      TbrButtons.Items.Insert(TbrButtons.Items.IndexOf(TbbFloatingResults), tbbFloatingChannels);
    }

    // State flag raised when the RunParams of the subject change.
    private const long SfRunParams = 128L;

    /// <summary>
    /// The base handler runs first, then the RunParams bit is tested with a bitwise AND, so other
    /// flags set alongside it do not hide it.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);
      if ((e.StateFlags & SfRunParams) != 0)
      {
        OnRunParamsChanged();
      }
    }

    /// <summary>
    /// Cached result of the last RunParams null check, read by both enablement methods; it changes
    /// only in OnRunParamsChanged.
    /// </summary>
    private bool mHasRunParams;

    /// <summary>
    /// Called from InitializeFromSubject and whenever the RunParams flag is raised, so the cached
    /// flag and both buttons follow the current subject.
    /// </summary>
    private void OnRunParamsChanged()
    {
      AssertSafe();

      mHasRunParams = RunParams != null;
      UpdateBtnResetBufferedStatisticsEnablement();
      UpdateBtnResetRunningStatisticsEnablement();
    }

    ////////////////////////////////////////////////////////////////////////////////
    // Proxy path initialization routines
    // These functions initialize the proxy objects used to connect properties
    // of the Subject tool to the various results controls and proxy objects.

    /// <summary>
    /// Initialize the Results Channels edit control.
    /// </summary>
    private void InitializeChannelsControl()
    {
      // The channels grid on the settings tab is bound under "RunParams", the same path the
      // floating form's control uses.
      RegisterComponent(grdChannels);
      RegisterSubcontrolPath(grdChannels, "RunParams");
    }

    /// <summary>
    /// Initialize the Results control.
    /// </summary>
    private void InitializeResultsControl()
    {
      RegisterComponent(ctlResults);
    }

    /// <summary>
    /// Gets the localized string for the given key from the resource assembly.
    /// </summary>
    private static string LocalizeString(string key)
    {
      // ResourceManager.GetString returns null for a key that is not in the resources.
      return Resources.ResourceManager.GetString(key);
    }

    /// <summary>
    /// Initialize localized strings for the controls with values from the resource assembly.
    /// </summary>
    private void LocalizeStrings()
    {
      // Runs after InitializeComponent in the constructor, so these resource strings replace the
      // "~" texts the designer assigned; each label shares its tooltip with the field beside it.
      TpgSettings.Text = Resources.RktabPageSettingsCogToolEditControlBase;
      tpgResults.Text = Resources.RkResultLimitEdit1002;
      grpChannels.Text = Resources.RkResultLimitEdit1003;
      chkIndividualResultsEnabled.Text = Resources.RkResultLimitEdit1009;
      chkRejectOnInvalidData.Text = Resources.RkResultLimitEdit1010;
      grpStatistics.Text = Resources.RkResultLimitEdit1004;
      lblBufferLength.Text = Resources.RkResultLimitEdit1007;
      lblNumBuffered.Text = Resources.RkResultLimitEdit1008;
      btnResetBufferedStatistics.Text = Resources.RkResultLimitEdit1006;
      btnResetRunningStatistics.Text = Resources.RkResultLimitEdit1005;

      mToolTips.SetToolTip(chkIndividualResultsEnabled, Resources.RkResultLimitEdit1047);
      mToolTips.SetToolTip(chkRejectOnInvalidData, Resources.RkResultLimitEdit1053);
      mToolTips.SetToolTip(lblBufferLength, Resources.RkResultLimitEdit1102);
      mToolTips.SetToolTip(numBufferLength, Resources.RkResultLimitEdit1102);
      mToolTips.SetToolTip(lblNumBuffered, Resources.RkResultLimitEdit1038);
      mToolTips.SetToolTip(txtNumBuffered, Resources.RkResultLimitEdit1038);
      mToolTips.SetToolTip(btnResetBufferedStatistics, Resources.RkResultLimitEdit1036);
      mToolTips.SetToolTip(btnResetRunningStatistics, Resources.RkResultLimitEdit1035);
    }
    /// <summary>
    /// Gets or sets the ResultLimitTool to configure.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ResultLimitTool Subject
    {
      get { return (ResultLimitTool) GetSubject(); }
      set { SetSubject(value); }
    }

    /// <summary>
    /// The subject reaches both the docked results control and any floating one, after the reset
    /// buttons have been updated for the new RunParams.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // always call first for floating results initialization order
      base.InitializeFromSubject();

      OnRunParamsChanged();

      ctlResults.SetSubjectAndInitialize(GetSubject());
      SetFloatingResultsSubject(GetSubject());
    }

    protected override Control CreateFloatingResultsControl()
    {
      // Registered here and unregistered in OnFloatingResultsClosed, so each floating results
      // control is registered only while it exists.
      var floatingResults = new ResultLimitResultsEdit(SubjectInUse, EnableDelegateQueuing);
      RegisterComponent(floatingResults);

      return floatingResults;
    }

    /// <summary>
    /// Hands the current subject to the floating results control.
    /// </summary>
    protected override void InitializeFloatingResults()
    {
      AssertSafe();
      SetFloatingResultsSubject(Subject);
    }

    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      // The control is unregistered before the base class handles the close.
      UnregisterComponent((IMultiThreadedComponent)resultsControl);
      base.OnFloatingResultsClosed(resultsControl);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // Event Handlers

    /// <summary>
    /// Displays the help file when help button is pressed.
    /// </summary>
    protected override void OnHelpClick()
    {
      ShowBrowsigatorHelp("ResultLimitEdit", Resources.RkBrowsigatorResultLimitEdit);
    }

    /// <summary>
    /// Resets the Buffered statistics
    /// </summary>
    private void btnResetBufferedStatistics_Click(object sender, EventArgs e)
    {
      // While the subject is in use the reset goes through DelegateQueue; otherwise it runs at
      // once on this thread.
      if (SubjectInUse)
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(ResetBufferedStatistics, null));
      else
        ResetBufferedStatistics();
    }

    /// <summary>
    /// Resets the Buffered statistics
    /// </summary>
    private void ResetBufferedStatistics()
    {
      AssertSafe();

      // Checked again at run time, because a queued reset can run after the subject or its
      // RunParams has been replaced by null.
      if (RunParams != null)
        RunParams.ResetBufferedValues();
    }

    /// <summary>
    /// Resets the Running statistics
    /// </summary>
    private void btnResetRunningStatistics_Click(object sender, EventArgs e)
    {
      if (SubjectInUse)
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(ResetRunningStatistics, null));
      else
        ResetRunningStatistics();
    }

    /// <summary>
    /// Resets the Running statistics
    /// </summary>
    private void ResetRunningStatistics()
    {
      AssertSafe();

      // Same run-time null check as the buffered reset.
      if (RunParams != null)
        RunParams.ResetRunningStatistics();
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Group box holding the channels grid.
    /// </summary>
    private GroupBox grpChannels;

    /// <summary>
    /// Group box holding the statistics settings.
    /// </summary>
    private GroupBox grpStatistics;

    /// <summary>
    /// Gets its registration and "RunParams" path from InitializeChannelsControl, not from the
    /// designer.
    /// </summary>
    private ResultLimitChannelsEdit grdChannels;
    private CheckBox chkRejectOnInvalidData;
    private CheckBox chkIndividualResultsEnabled;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel1;
    private TabPage tpgResults;
    private Label lblBufferLength;
    /// <summary>
    /// Bound by the designer to RunParams.NumBufferedValues.
    /// </summary>
    private TextBox txtNumBuffered;
    /// <summary>
    /// Bound to RunParams.ChannelBufferLength with a range of 1 to 65536; edits made while the
    /// subject is in use are queued.
    /// </summary>
    private Implementation.NumericUpDown numBufferLength;
    private Label lblNumBuffered;
    private Button btnResetRunningStatistics;
    private Button btnResetBufferedStatistics;
    private ResultLimitResultsEdit ctlResults;

    /// <summary>
    /// Null when there is no subject; otherwise the subject's own RunParams, which may itself be
    /// null.
    /// </summary>
    private ResultLimitOperator RunParams
    {
      get
      {
        if (Subject == null)
          return null;
        return Subject.RunParams;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container first, then lets the base class release the rest.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultLimitEdit));
      this.grpStatistics = new System.Windows.Forms.GroupBox();
      this.btnResetRunningStatistics = new System.Windows.Forms.Button();
      this.btnResetBufferedStatistics = new System.Windows.Forms.Button();
      this.txtNumBuffered = new System.Windows.Forms.TextBox();
      this.numBufferLength = new Implementation.NumericUpDown();
      this.lblNumBuffered = new System.Windows.Forms.Label();
      this.lblBufferLength = new System.Windows.Forms.Label();
      this.grpChannels = new System.Windows.Forms.GroupBox();
      this.grdChannels = new Cognex.VisionProUI.Controls.Implementation.Internal.ResultLimitChannelsEdit();
      this.chkRejectOnInvalidData = new CheckBox();
      this.chkIndividualResultsEnabled = new CheckBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tpgResults = new System.Windows.Forms.TabPage();
      this.ctlResults = new Cognex.VisionProUI.Controls.Implementation.Internal.ResultLimitResultsEdit();
      this.TabControl.SuspendLayout();
      this.TpgSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
      this.MainSplitContainer.Panel1.SuspendLayout();
      this.MainSplitContainer.Panel2.SuspendLayout();
      this.MainSplitContainer.SuspendLayout();
      this.grpStatistics.SuspendLayout();
      this.grpChannels.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tpgResults.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // SbrStatus
      // 
      this.SbrStatus.Location = new System.Drawing.Point(0, 404);
      this.SbrStatus.Size = new System.Drawing.Size(748, 17);
      // 
      // TbrButtons
      // 
      this.TbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // SbpStatusMessage
      // 
      this.SbpStatusMessage.Width = 501;
      // 
      // TbbLocalDisplay
      // 
      this.TbbLocalDisplay.Checked = false;
      // 
      // TbbSave
      // 
      this.TbbSave.Enabled = true;
      // 
      // TbbSaveAs
      // 
      this.TbbSaveAs.Enabled = true;
      // 
      // SbpProcessingTime
      // 
      this.SbpProcessingTime.Text = "";
      // 
      // SbpTotalTime
      // 
      this.SbpTotalTime.Text = "";
      // 
      // MRecordCollectionDisplay
      // 
      ((System.Windows.Forms.Control)(this.MRecordCollectionDisplay)).Dock = System.Windows.Forms.DockStyle.Right;
      this.MRecordCollectionDisplay.ShowRecordsDropDown = false;
      ((System.Windows.Forms.Control)(this.MRecordCollectionDisplay)).Visible = false;
      // 
      // TabControl
      // 
      this.TabControl.Controls.Add(this.tpgResults);
      this.TabControl.Size = new System.Drawing.Size(748, 376);
      this.TabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.TabControl.Controls.SetChildIndex(this.TpgSettings, 0);
      // 
      // TpgSettings
      // 
      this.TpgSettings.Controls.Add(this.tableLayoutPanel1);
      this.TpgSettings.Size = new System.Drawing.Size(740, 350);
      this.TpgSettings.Text = "~Settings";
      // 
      // LblControlState
      // 
      this.LblControlState.Location = new System.Drawing.Point(8, 356);
      // 
      // MainSplitContainer
      // 
      this.MainSplitContainer.Panel2Collapsed = true;
      this.MainSplitContainer.Size = new System.Drawing.Size(748, 376);
      // 
      // grpStatistics
      // 
      this.grpStatistics.Controls.Add(this.btnResetRunningStatistics);
      this.grpStatistics.Controls.Add(this.btnResetBufferedStatistics);
      this.grpStatistics.Controls.Add(this.txtNumBuffered);
      this.grpStatistics.Controls.Add(this.numBufferLength);
      this.grpStatistics.Controls.Add(this.lblNumBuffered);
      this.grpStatistics.Controls.Add(this.lblBufferLength);
      this.grpStatistics.Dock = System.Windows.Forms.DockStyle.Left;
      this.grpStatistics.Location = new System.Drawing.Point(3, 238);
      this.grpStatistics.MinimumSize = new System.Drawing.Size(480, 0);
      this.grpStatistics.Name = "grpStatistics";
      this.grpStatistics.Size = new System.Drawing.Size(480, 84);
      this.grpStatistics.TabIndex = 1;
      this.grpStatistics.TabStop = false;
      this.grpStatistics.Text = "~Statistics";
      // 
      // btnResetRunningStatistics
      // 
      this.btnResetRunningStatistics.Location = new System.Drawing.Point(257, 47);
      this.btnResetRunningStatistics.Name = "btnResetRunningStatistics";
      this.btnResetRunningStatistics.Size = new System.Drawing.Size(217, 27);
      this.btnResetRunningStatistics.TabIndex = 5;
      this.btnResetRunningStatistics.Text = "~Reset Running Statistics";
      this.btnResetRunningStatistics.UseVisualStyleBackColor = true;
      this.btnResetRunningStatistics.Click += new System.EventHandler(this.btnResetRunningStatistics_Click);
      // 
      // btnResetBufferedStatistics
      // 
      this.btnResetBufferedStatistics.Location = new System.Drawing.Point(257, 14);
      this.btnResetBufferedStatistics.Name = "btnResetBufferedStatistics";
      this.btnResetBufferedStatistics.Size = new System.Drawing.Size(217, 27);
      this.btnResetBufferedStatistics.TabIndex = 4;
      this.btnResetBufferedStatistics.Text = "~Reset Buffered Statistics";
      this.btnResetBufferedStatistics.UseVisualStyleBackColor = true;
      this.btnResetBufferedStatistics.Click += new System.EventHandler(this.btnResetBufferedStatistics_Click);
      // 
      // txtNumBuffered
      // 
      this.mPropertyProvider.SetPath(this.txtNumBuffered, "RunParams.NumBufferedValues");
      this.txtNumBuffered.Location = new System.Drawing.Point(137, 46);
      this.txtNumBuffered.Name = "txtNumBuffered";
      this.txtNumBuffered.Size = new System.Drawing.Size(75, 20);
      this.txtNumBuffered.TabIndex = 3;
      this.txtNumBuffered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // numBufferLength
      // 
      this.mPropertyProvider.SetPath(this.numBufferLength, "RunParams.ChannelBufferLength");
      this.numBufferLength.Location = new System.Drawing.Point(137, 19);
      this.numBufferLength.Maximum = 65536;
      this.numBufferLength.Minimum = 1;
      this.numBufferLength.Name = "numBufferLength";
      this.numBufferLength.Size = new System.Drawing.Size(75, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numBufferLength, Cognex.VisionProUI.Controls.SubjectInUseModeConstants.Queue);
      this.numBufferLength.TabIndex = 2;
      this.numBufferLength.Value = 1;
      // 
      // lblNumBuffered
      // 
      this.lblNumBuffered.AutoSize = true;
      this.lblNumBuffered.Location = new System.Drawing.Point(9, 46);
      this.lblNumBuffered.Name = "lblNumBuffered";
      this.lblNumBuffered.Size = new System.Drawing.Size(82, 13);
      this.lblNumBuffered.TabIndex = 1;
      this.lblNumBuffered.Text = "~Num Buffered:";
      // 
      // lblBufferLength
      // 
      this.lblBufferLength.AutoSize = true;
      this.lblBufferLength.Location = new System.Drawing.Point(9, 19);
      this.lblBufferLength.Name = "lblBufferLength";
      this.lblBufferLength.Size = new System.Drawing.Size(81, 13);
      this.lblBufferLength.TabIndex = 0;
      this.lblBufferLength.Text = "~Buffer Length:";
      // 
      // grpChannels
      // 
      this.grpChannels.Controls.Add(this.grdChannels);
      this.grpChannels.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grpChannels.Location = new System.Drawing.Point(3, 3);
      this.grpChannels.Name = "grpChannels";
      this.grpChannels.Padding = new System.Windows.Forms.Padding(9, 6, 9, 6);
      this.grpChannels.Size = new System.Drawing.Size(734, 200);
      this.grpChannels.TabIndex = 0;
      this.grpChannels.TabStop = false;
      this.grpChannels.Text = "~Channels";
      // 
      // grdChannels
      // 
      this.grdChannels.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdChannels.Location = new System.Drawing.Point(9, 19);
      this.grdChannels.Name = "grdChannels";
      this.grdChannels.Size = new System.Drawing.Size(716, 175);
      this.grdChannels.Subject = null;
      this.grdChannels.TabIndex = 0;
      // 
      // chkRejectOnInvalidData
      // 
      this.mPropertyProvider.SetPath(this.chkRejectOnInvalidData, "RunParams.RejectOnInvalidData");
      this.chkRejectOnInvalidData.Location = new System.Drawing.Point(15, 3);
      this.chkRejectOnInvalidData.Name = "chkRejectOnInvalidData";
      this.chkRejectOnInvalidData.Size = new System.Drawing.Size(308, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkRejectOnInvalidData, Cognex.VisionProUI.Controls.SubjectInUseModeConstants.Queue);
      this.chkRejectOnInvalidData.TabIndex = 3;
      this.chkRejectOnInvalidData.Text = "~Reject if Channels Not Updated";
      this.chkRejectOnInvalidData.UseVisualStyleBackColor = true;
      // 
      // chkIndividualResultsEnabled
      // 
      this.mPropertyProvider.SetPath(this.chkIndividualResultsEnabled, "RunParams.IndividualResultsEnabled");
      this.chkIndividualResultsEnabled.AutoSize = true;
      this.chkIndividualResultsEnabled.Location = new System.Drawing.Point(339, 3);
      this.chkIndividualResultsEnabled.Name = "chkIndividualResultsEnabled";
      this.chkIndividualResultsEnabled.Size = new System.Drawing.Size(158, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkIndividualResultsEnabled, Cognex.VisionProUI.Controls.SubjectInUseModeConstants.Queue);
      this.chkIndividualResultsEnabled.TabIndex = 2;
      this.chkIndividualResultsEnabled.Text = "~Individual Results Enabled";
      this.chkIndividualResultsEnabled.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.grpStatistics, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.grpChannels, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 25);
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(740, 350);
      this.tableLayoutPanel1.TabIndex = 4;
      // 
      // panel1
      // 
      this.panel1.AutoSize = true;
      this.panel1.Controls.Add(this.chkIndividualResultsEnabled);
      this.panel1.Controls.Add(this.chkRejectOnInvalidData);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(3, 209);
      this.panel1.MinimumSize = new System.Drawing.Size(0, 21);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(734, 23);
      this.panel1.TabIndex = 2;
      // 
      // tpgResults
      // 
      this.tpgResults.Controls.Add(this.ctlResults);
      this.tpgResults.Location = new System.Drawing.Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Padding = new System.Windows.Forms.Padding(3);
      this.tpgResults.Size = new System.Drawing.Size(481, 325);
      this.tpgResults.TabIndex = 2;
      this.tpgResults.Text = "~Results";
      // 
      // ctlResults
      // 
      this.ctlResults.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlResults.Location = new System.Drawing.Point(3, 3);
      this.ctlResults.Name = "ctlResults";
      this.ctlResults.Padding = new System.Windows.Forms.Padding(0, 0, 0, 25);
      this.ctlResults.Size = new System.Drawing.Size(475, 319);
      this.ctlResults.Subject = null;
      this.ctlResults.TabIndex = 0;
      // 
      // ResultLimitEdit
      // 
      this.LocalDisplayVisible = false;
      this.Name = "ResultLimitEdit";
      this.Size = new System.Drawing.Size(748, 421);
      this.TabControl.ResumeLayout(false);
      this.TpgSettings.ResumeLayout(false);
      this.MainSplitContainer.Panel1.ResumeLayout(false);
      this.MainSplitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
      this.MainSplitContainer.ResumeLayout(false);
      this.grpStatistics.ResumeLayout(false);
      this.grpStatistics.PerformLayout();
      this.grpChannels.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
