/*
 * Edits a data analysis tool. The settings tab holds a channels grid, two option checkboxes and
 * buffer statistics controls, and the results tab holds a results control. A toggle toolbar button
 * opens the channels in a floating form. Embedded, floating and dialog-hosted controls are
 * registered with the base class so they follow the current subject. The reset buttons depend on a
 * cached flag that says whether the subject has RunParams. When the subject is in use, resets,
 * floating-form setup and floating-form closing are routed through delegate queues instead of
 * running directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro
{
  // CogDataAnalysisEditV2
  /// <summary>
  /// Edit control for the <see cref="CogDataAnalysisTool"/> object.
  /// </summary>
  /// <remarks>
  /// <para>
  /// Use the control's <see cref="ICogEditControl.Subject"/> property to
  /// specify the <see cref="CogDataAnalysisTool"/> to edit.
  /// </para>
  /// </remarks>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogDataAnalysisEditV2), "Bitmaps.CogDataAnalysisEditV2.bmp")]
  public class CogDataAnalysisEditV2 : CogToolEditControlBaseV2
  {
    /// <summary>
    /// Compared against a clicked button's Tag in tbrButtons_ButtonClick to pick out the floating
    /// channels toggle from the inherited buttons.
    /// </summary>
    private const string FloatingChannelsTag = "FloatingChannels";
    /// <summary>
    /// Key used to look the toggle up again in tbrButtons.Buttons, so its Pushed state can be
    /// synced when the floating form closes.
    /// </summary>
    private const string FloatingChannelsButtonName = "tbbFloatingChannels";
    /// <summary>
    /// Bit tested against CogChangedEventArgs.StateFlags in SubjectValuesChanged; when set, the
    /// RunParams cache and the reset buttons are refreshed.
    /// </summary>
    private const long SfRunParams = 32L;

    private ToolBarButton tbbFloatingChannels;
    /// <summary>
    /// Single floating channels form; null while no form is open.
    /// </summary>
    private CogFloatingChannelsForm mFloatingChannelsForm;
    /// <summary>
    /// Cached result of RunParams != null, written only by OnRunParamsChanged and read by both
    /// button-enablement methods.
    /// </summary>
    private bool mHasRunParams;
    private System.ComponentModel.IContainer components;
    private GroupBox grpChannels;
    private GroupBox grpStatistics;
    private CheckBox chkRejectOnInvalidData;
    private CheckBox chkIndividualResultsEnabled;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel1;
    private TabPage tpgResults;
    private Label lblBufferLength;
    private TextBox txtNumBuffered;
    private CogNumericUpDown numBufferLength;
    private Label lblNumBuffered;
    private Button btnResetRunningStatistics;
    private Button btnResetBufferedStatistics;
    private CogDataAnalysisResultsEdit ctlResults;
    private CogDataAnalysisChannelsEdit grdChannels;

    /// <summary>
    /// Constructs a <see cref="CogDataAnalysisEditV2"/> control.
    /// </summary>
    public CogDataAnalysisEditV2()
      : base(true)
    {
      // InitializeComponent must run first, because the calls after it use the designer-created
      // fields (grdChannels, ctlResults, labels, buttons) and the toolbar they modify.
      InitializeComponent();
      InitializeToolbar();
      InitializeChannelsControl();
      InitializeResultsControl();
      LocalizeStrings();
    }

    #region Toolbar implementation

    #region Toolbar event-handling

    protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
    {
      // Pushed already holds the toggle's new state when this runs, so pushed opens the form and
      // unpushed closes it; every other button goes to the base handler.
      if ((string)e.Button.Tag == FloatingChannelsTag)
      {
        if (e.Button.Pushed) OpenFloatingChannelsWindow();
        else CloseFloatingChannelsWindow();
      }
      else base.tbrButtons_ButtonClick(sender, e);
    }

    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      // In-use and queuing state both feed the enablement rule, so the reset buttons are
      // re-evaluated whenever either one changes.
      UpdateBtnResetRunningStatisticsEnablement();
      UpdateBtnResetBufferedStatisticsEnablement();
    }

    protected override void EnableDelegateQueuingChanged()
    {
      base.EnableDelegateQueuingChanged();
      UpdateBtnResetRunningStatisticsEnablement();
      UpdateBtnResetBufferedStatisticsEnablement();
    }

    private void UpdateBtnResetRunningStatisticsEnablement()
    {
      // Enabled only when RunParams exists and the reset can run, either directly (subject idle)
      // or via the queue; for example, in use with queuing off gives false.
      btnResetRunningStatistics.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    }
    
    private void UpdateBtnResetBufferedStatisticsEnablement()
    {
      btnResetBufferedStatistics.Enabled = (!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
    }

    private void OpenFloatingChannelsWindow()
    {
      // Reuses an existing form, so the FormClosed handler is attached only once per form
      // instance.
      if (mFloatingChannelsForm == null)
      {
        mFloatingChannelsForm = new CogFloatingChannelsForm(this);
        mFloatingChannelsForm.FormClosed += mFloatingChannelsForm_FormClosed;
      }

      mFloatingChannelsForm.Show();
    }

    private void CloseFloatingChannelsWindow()
    {
      if (mFloatingChannelsForm != null)
      {
        // With the subject in use, the form's OnClosing may defer the close; the reference is
        // still dropped here, and the later FormClosed just resyncs the toggle.
        mFloatingChannelsForm.Close();
        mFloatingChannelsForm = null;
      }
    }

    void mFloatingChannelsForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // An older form whose close was deferred can finish after a new one opens; the sender check
      // keeps that late event from clearing the reference to the current form.
      if (sender == mFloatingChannelsForm)
        mFloatingChannelsForm = null;

      // Syncs the toggle with whether a form is still open, then detaches from the closed form.
      this.tbrButtons.Buttons[FloatingChannelsButtonName].Pushed = (mFloatingChannelsForm != null);
      ((Form)sender).FormClosed -= mFloatingChannelsForm_FormClosed;
    }

    #endregion

    private void InitializeToolbar()
    {
      // The three display buttons are removed; the new toggle goes just before the floating
      // results button.
      tbrButtons.Buttons.Remove(tbbElectric);
      tbrButtons.Buttons.Remove(tbbLocalDisplay);
      tbrButtons.Buttons.Remove(tbbFloatingDisplay);

      tbbFloatingChannels = new ToolBarButton();
      // Image 11 is the entry keyed "Toolbox.ico" in InitializeComponent.
      tbbFloatingChannels.ImageIndex = 11;
      tbbFloatingChannels.Name = FloatingChannelsButtonName;
      tbbFloatingChannels.Style = ToolBarButtonStyle.ToggleButton;
      tbbFloatingChannels.ToolTipText = LocalizeString("RkDataAnalysisEdit1032");
      tbbFloatingChannels.Tag = FloatingChannelsTag;
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbFloatingChannels);
    }
    #endregion

    #region Event handling

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      if ((e.StateFlags & SfRunParams) != 0)
        OnRunParamsChanged();
    }

    private void OnRunParamsChanged()
    {
      AssertSafe();
      // Refreshes the cache before the two enablement updates that read it.
      mHasRunParams = RunParams != null;
      UpdateBtnResetBufferedStatisticsEnablement();
      UpdateBtnResetRunningStatisticsEnablement();
    }
    #endregion

    #region Panels

    private void InitializeChannelsControl()
    {
      // The grid is registered and mapped to the subject's RunParams path; the floating form
      // repeats this for its own grid.
      RegisterComponent(grdChannels);
      RegisterSubcontrolPath(grdChannels, "RunParams");
    }

    private void InitializeResultsControl()
    {
      RegisterComponent(ctlResults);
    }
    #endregion

    private static string LocalizeString(string key)
    {
      // Looks up localized text through CogLocalizer, using the control resource key type.
      return CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      // Replaces the "~" designer placeholder texts; labels and their input fields share one
      // tooltip key, so both show the same tip.
      this.tpgSettings.Text = LocalizeString("RktabPageSettingsCogToolEditControlBase");
      this.tpgResults.Text = LocalizeString("RkDataAnalysisEdit1002");
      this.grpChannels.Text = LocalizeString("RkDataAnalysisEdit1003");
      this.chkIndividualResultsEnabled.Text = LocalizeString("RkDataAnalysisEdit1009");
      this.chkRejectOnInvalidData.Text = LocalizeString("RkDataAnalysisEdit1010");
      this.grpStatistics.Text = LocalizeString("RkDataAnalysisEdit1004");
      this.lblBufferLength.Text = LocalizeString("RkDataAnalysisEdit1007");
      this.lblNumBuffered.Text = LocalizeString("RkDataAnalysisEdit1008");
      this.btnResetBufferedStatistics.Text = LocalizeString("RkDataAnalysisEdit1006");
      this.btnResetRunningStatistics.Text = LocalizeString("RkDataAnalysisEdit1005");
      mToolTips.SetToolTip(this.chkIndividualResultsEnabled, LocalizeString("RkDataAnalysisEdit1047"));
      mToolTips.SetToolTip(this.chkRejectOnInvalidData, LocalizeString("RkDataAnalysisEdit1053"));
      mToolTips.SetToolTip(this.lblBufferLength, LocalizeString("RkDataAnalysisEdit1102"));
      mToolTips.SetToolTip(this.numBufferLength, LocalizeString("RkDataAnalysisEdit1102"));
      mToolTips.SetToolTip(this.lblNumBuffered, LocalizeString("RkDataAnalysisEdit1038"));
      mToolTips.SetToolTip(this.txtNumBuffered, LocalizeString("RkDataAnalysisEdit1038"));
      mToolTips.SetToolTip(this.btnResetBufferedStatistics, LocalizeString("RkDataAnalysisEdit1036"));
      mToolTips.SetToolTip(this.btnResetRunningStatistics, LocalizeString("RkDataAnalysisEdit1035"));
    }

    #region Subject property
    /// <summary>
    /// The tool being edited by this control.
    /// </summary>
    /// <value>
    /// <para>
    /// The <see cref="ICogEditControl.Subject"/> must be a
    /// <see cref="CogDataAnalysisTool"/> object.
    /// </para>
    /// </value>
    /// <seealso cref="CogToolEditControlBase.Subject"/>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new CogDataAnalysisTool Subject
    {
      // The cast throws if the stored subject is not a CogDataAnalysisTool.
      get { return (CogDataAnalysisTool)GetSubject(); }
      set { SetSubject(value); }
    }
    #endregion
    #region Internal subject initialization functions

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      // The RunParams cache is refreshed first; then the subject is handed to the embedded results
      // control and to any floating results control.
      OnRunParamsChanged();
      ctlResults.SetSubjectAndInitialize(GetSubject());
      SetFloatingResultsSubject(GetSubject());
    }

    protected override Control CreateFloatingResultsControl()
    {
      // The floating results control is built with the current in-use and queuing state and
      // registered; OnFloatingResultsClosed undoes the registration.
      CogDataAnalysisResultsEdit floatingResults = new CogDataAnalysisResultsEdit(SubjectInUse, EnableDelegateQueuing);
      RegisterComponent(floatingResults);
      return floatingResults;
    }

    protected override void InitializeFloatingResults()
    {
      AssertSafe();
      SetFloatingResultsSubject(Subject);
    }

    protected override void OnFloatingResultsClosed(Control resultsControl)
    {
      UnregisterComponent((ICogMultithreadedComponent)resultsControl);
      base.OnFloatingResultsClosed(resultsControl);
    }

    #endregion
    #region Help

    protected override void OnHelpClick()
    {
      ShowBrowsigatorHelp("CogDataAnalysisEditV2",
              CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), "RkBrowsigatorCogDataAnalysisEditV2"),
              "ControlReference.chm", "Cognex.DataAnalysis.html");
    }
    #endregion

    #region Operator logic

    private void btnResetBufferedStatistics_Click(object sender, EventArgs e)
    {
      // While the subject is in use, the reset is queued rather than run on the UI thread
      // directly.
      if (SubjectInUse)
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(ResetBufferedStatistics), null));
      else
        ResetBufferedStatistics();
    }

    private void ResetBufferedStatistics()
    {
      AssertSafe();
      // RunParams is read again when the reset actually runs, because a queued item may run after
      // the subject or its RunParams has become null.
      if (RunParams != null)
        RunParams.ResetBufferedValues();
    }

    private void btnResetRunningStatistics_Click(object sender, EventArgs e)
    {
      if (SubjectInUse)
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(ResetRunningStatistics), null));
      else
        ResetRunningStatistics();
    }

    private void ResetRunningStatistics()
    {
      AssertSafe();
      if (RunParams != null)
        RunParams.ResetRunningStatistics();
    }
    #endregion

    #region Internal helpers

    private CogDataAnalysis RunParams
    {
      // Null when no subject is set.
      get { return Subject == null ? null : Subject.RunParams; }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      // Disposes designer-owned components before the base control tears down.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogDataAnalysisEditV2));
    this.grpStatistics = new System.Windows.Forms.GroupBox();
    this.btnResetRunningStatistics = new System.Windows.Forms.Button();
    this.btnResetBufferedStatistics = new System.Windows.Forms.Button();
    this.txtNumBuffered = new System.Windows.Forms.TextBox();
    this.numBufferLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.lblNumBuffered = new System.Windows.Forms.Label();
    this.lblBufferLength = new System.Windows.Forms.Label();
    this.grpChannels = new System.Windows.Forms.GroupBox();
    this.grdChannels = new Cognex.VisionPro.Implementation.Internal.CogDataAnalysisChannelsEdit();
    this.chkRejectOnInvalidData = new System.Windows.Forms.CheckBox();
    this.chkIndividualResultsEnabled = new System.Windows.Forms.CheckBox();
    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
    this.panel1 = new System.Windows.Forms.Panel();
    this.tpgResults = new System.Windows.Forms.TabPage();
    this.ctlResults = new Cognex.VisionPro.Implementation.Internal.CogDataAnalysisResultsEdit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
    this.tabControl.SuspendLayout();
    this.tpgSettings.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
    this.mainSplitContainer.Panel1.SuspendLayout();
    this.mainSplitContainer.Panel2.SuspendLayout();
    this.mainSplitContainer.SuspendLayout();
    this.grpStatistics.SuspendLayout();
    this.grpChannels.SuspendLayout();
    this.tableLayoutPanel1.SuspendLayout();
    this.panel1.SuspendLayout();
    this.tpgResults.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
    this.SuspendLayout();
    // 
    // sbrStatus
    // 
    this.sbrStatus.Location = new System.Drawing.Point(0, 404);
    this.sbrStatus.Size = new System.Drawing.Size(748, 17);
    // 
    // tbrButtons
    // 
    this.tbrButtons.Size = new System.Drawing.Size(748, 28);
    // 
    // sbpStatusMessage
    // 
    this.sbpStatusMessage.Width = 501;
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
    this.imlButtons.Images.SetKeyName(11, "Toolbox.ico");
    // 
    // tbbLocalDisplay
    // 
    this.tbbLocalDisplay.Pushed = false;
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
    this.mCogRecordsDisplay.Dock = System.Windows.Forms.DockStyle.Right;
    this.mCogRecordsDisplay.ShowRecordsDropDown = false;
    this.mCogRecordsDisplay.Visible = false;
    // 
    // tabControl
    // 
    this.tabControl.Controls.Add(this.tpgResults);
    this.tabControl.Size = new System.Drawing.Size(748, 376);
    this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
    this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
    // 
    // tpgSettings
    // 
    this.tpgSettings.Controls.Add(this.tableLayoutPanel1);
    this.tpgSettings.Size = new System.Drawing.Size(740, 350);
    this.tpgSettings.Text = "~Settings";
    // 
    // lblControlState
    // 
    this.lblControlState.Location = new System.Drawing.Point(8, 356);
    // 
    // mainSplitContainer
    // 
    this.mainSplitContainer.Panel2Collapsed = true;
    this.mainSplitContainer.Size = new System.Drawing.Size(748, 376);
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
    this.txtNumBuffered.Location = new System.Drawing.Point(137, 46);
    this.txtNumBuffered.Name = "txtNumBuffered";
    this.mPropertyProvider.SetPath(this.txtNumBuffered, "RunParams.NumBufferedValues");
    this.txtNumBuffered.Size = new System.Drawing.Size(75, 20);
    this.txtNumBuffered.TabIndex = 3;
    this.txtNumBuffered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // numBufferLength
    // 
    this.numBufferLength.Location = new System.Drawing.Point(137, 19);
    this.numBufferLength.Maximum = (double)new decimal(new int[] {
            65536,
            0,
            0,
            0});
    this.numBufferLength.Minimum = (double)new decimal(new int[] {
            1,
            0,
            0,
            0});
    this.numBufferLength.Name = "numBufferLength";
    this.mPropertyProvider.SetPath(this.numBufferLength, "RunParams.ChannelBufferLength");
    this.numBufferLength.Size = new System.Drawing.Size(75, 20);
    this.mPropertyProvider.SetSubjectInUseMode(this.numBufferLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
    this.numBufferLength.TabIndex = 2;
    this.numBufferLength.Value = (double)new decimal(new int[] {
            1,
            0,
            0,
            0});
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
    this.chkRejectOnInvalidData.Location = new System.Drawing.Point(15, 3);
    this.chkRejectOnInvalidData.Name = "chkRejectOnInvalidData";
    this.mPropertyProvider.SetPath(this.chkRejectOnInvalidData, "RunParams.RejectOnInvalidData");
    this.chkRejectOnInvalidData.Size = new System.Drawing.Size(308, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkRejectOnInvalidData, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
    this.chkRejectOnInvalidData.TabIndex = 3;
    this.chkRejectOnInvalidData.Text = "~Reject if Channels Not Updated";
    this.chkRejectOnInvalidData.UseVisualStyleBackColor = true;
    // 
    // chkIndividualResultsEnabled
    // 
    this.chkIndividualResultsEnabled.AutoSize = true;
    this.chkIndividualResultsEnabled.Location = new System.Drawing.Point(339, 3);
    this.chkIndividualResultsEnabled.Name = "chkIndividualResultsEnabled";
    this.mPropertyProvider.SetPath(this.chkIndividualResultsEnabled, "RunParams.IndividualResultsEnabled");
    this.chkIndividualResultsEnabled.Size = new System.Drawing.Size(158, 17);
    this.mPropertyProvider.SetSubjectInUseMode(this.chkIndividualResultsEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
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
    // LocalDisplayVisible
    //
    this.LocalDisplayVisible = false;
    // 
    // CogDataAnalysisEditV2
    // 
    this.Name = "CogDataAnalysisEditV2";
    this.Size = new System.Drawing.Size(748, 421);
    ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
    this.tabControl.ResumeLayout(false);
    this.tpgSettings.ResumeLayout(false);
    this.mainSplitContainer.Panel1.ResumeLayout(false);
    this.mainSplitContainer.Panel2.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
    this.mainSplitContainer.ResumeLayout(false);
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

    /// <summary>
    /// Control which hosts the channels in a floating window.
    /// </summary>
    private class CogFloatingChannelsForm : Form
    {
      /// <summary>
      /// Created and registered with the parent in the constructor, and unregistered in Dispose.
      /// </summary>
      private readonly CogDataAnalysisChannelsEdit mChannelsCtrl;
      private readonly CogDataAnalysisEditV2 mParent;
      /// <summary>
      /// Built either in InitializeTitlebar or later by a queued delegate, so it may stay unset
      /// until that item runs.
      /// </summary>
      private CogGate mToolNameWatcher;
      /// <summary>
      /// True only while CloseAsQueuedOperation runs, so OnClosing lets that one close through.
      /// </summary>
      private bool mExecutingCloseAsQueuedOperation;
      
      public CogFloatingChannelsForm(CogDataAnalysisEditV2 parent)
      {
        mParent = parent;
        // Takes the parent's in-use and queuing state, so edits follow the same queuing rules as
        // the embedded grid.
        mChannelsCtrl = new CogDataAnalysisChannelsEdit(parent.SubjectInUse, parent.EnableDelegateQueuing);
        mChannelsCtrl.Dock = DockStyle.Fill;
        mParent.RegisterComponent(mChannelsCtrl);
        mParent.RegisterSubcontrolPath(mChannelsCtrl, "RunParams");
        
        // The form is sized to the channels control's initial size.
        ClientSize = mChannelsCtrl.Size;
        Icon = Properties.Resources.Toolbox;
        InitializeTitlebar();
        Controls.Add(mChannelsCtrl);
      }

      // initialize the form title (and keep it updated) to show the tool name.
      private void InitializeTitlebar()
      {
        // While the subject is in use, a "please wait" title is shown and the gate setup is
        // queued; otherwise setup runs at once.
        if(mParent.SubjectInUse)
        {
          Text = string.Format(LocalizeString("RkOpeningPleaseWait"), LocalizeString("RkDataAnalysisEdit1003"));
          mParent.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(
            delegate
            {
              InitializeToolNameGate();
              RefreshTitlebar();
            }), null));
        }
        else
        {
          InitializeToolNameGate();
          RefreshTitlebar();
        }
      }

      private void InitializeToolNameGate()
      {
        // Watches the subject's "Name" so the title follows renames; the SubjectChanged hook
        // points the gate at a new subject.
        mToolNameWatcher = new CogGate(mParent, mParent.Subject, new string[] { "Name" });
        mToolNameWatcher.Changed += delegate { RefreshTitlebar(); };

        mParent.SubjectChanged += mParent_SubjectChanged;
      }

      private void mParent_SubjectChanged(object sender, EventArgs e)
      {
        // Retargets the gate through the loop-safe queue while the subject is in use, or directly
        // otherwise.
        if(mParent.SubjectInUse)
          mParent.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(
            delegate
            {
              mParent.AssertSafe();
              mToolNameWatcher.Subject = mParent.Subject;
            }), null));
        else
          mToolNameWatcher.Subject = mParent.Subject;
      }

      private void RefreshTitlebar()
      {
        // Uses the formatted name title only when the gate is connected and the name is non-empty;
        // otherwise shows the plain channels caption.
        if(mToolNameWatcher.ValueProxy.IsConnected && !string.IsNullOrEmpty((string)mToolNameWatcher.ValueProxy.Value))
          Text = string.Format(LocalizeString("RkDataAnalysisEdit1030"), mToolNameWatcher.ValueProxy.Value);
        else
          Text = LocalizeString("RkDataAnalysisEdit1003");
      }

      protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
      {
        // The first close request while in use is cancelled: the control box is hidden, the title
        // gets a closing notice, and a queued CloseAsQueuedOperation reruns Close with the flag
        // set so the second pass proceeds.
        if(mParent.SubjectInUse && !mExecutingCloseAsQueuedOperation)
        {
          ControlBox = false;
          Text = string.Format(LocalizeString("RkClosingPleaseWait"), Text);

          e.Cancel = true;
          ((ICogMultithreadedComponent)mParent).LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(CloseAsQueuedOperation), null));
        }

        base.OnClosing(e);
      }

      private void CloseAsQueuedOperation()
      {
        mExecutingCloseAsQueuedOperation = true;
        // The finally block clears the flag even if Close throws.
        try { Close(); } finally { mExecutingCloseAsQueuedOperation = false; }
      }

      protected override void Dispose(bool disposing)
      {
        if(disposing)
        {
          // Undoes the parent registrations and the SubjectChanged subscription, then releases the
          // name watcher.
          mParent.UnregisterComponent(mChannelsCtrl);
          mParent.UnregisterSubcontrolPath(mChannelsCtrl);
          mParent.SubjectChanged -= mParent_SubjectChanged;
          mToolNameWatcher.Dispose();
        }

        base.Dispose(disposing);
      }
    }
  }
}
