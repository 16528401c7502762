/*
 * Runs a firmware update on several sensors and shows each sensor's progress and status.
 * ShowDialog(explorer, sensors) builds one FirmwareUpdateTask per sensor, and all tasks share the
 * dialog's three mutexes. On Load, each task gets a bound grid row, and a background thread starts
 * the tasks with at most three active at a time. Every 300 ms the UI timer copies each task's
 * Progress and Status into its row and sums them into the total bar. Once every task is Done,
 * OnCompleted stops the timer, swaps Cancel for Close and reports the outcome; Cancel aborts
 * pending tasks first, then all tasks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer
{
  public class FirmwareUpdateDialog : Dialog, IHaveLayoutConstraints
  {
    #region Fields
    /// <summary>
    /// These three mutexes are handed to every task, so the tasks share them; the dialog owns them
    /// and closes them in Dispose.
    /// </summary>
    private readonly Mutex mBackupTaskLock = new Mutex();
    private readonly Mutex mFirmwareUpdateTaskLock = new Mutex();
    private readonly Mutex mRestoreTaskLock = new Mutex();
    /// <summary>
    /// Becomes true after the first confirmed Cancel has aborted the pending tasks, which sends any
    /// later click to the abort-all branch.
    /// </summary>
    private bool mCancelled;
    private FirmwareUpdateTask[] mTasks;
    private ISolmetorExplorer mExplorer;
    private readonly GridViewTextBoxColumn mNameColumn;
    private readonly GridViewProgressBarColumn mProgressColumn;
    private readonly GridViewTextBoxColumn mStatusColumn;
    /// <summary>
    /// Holds one item per task; each item raises PropertyChanged, so timer updates repaint the grid
    /// cells.
    /// </summary>
    private readonly BindingList<FirmwareUpdateStatus> statusBindingList = new BindingList<FirmwareUpdateStatus>();

    private IContainer components;
    private Cognex.InSight.Controls.UI.Button btnClose;
    private Cognex.InSight.Controls.UI.ProgressBar pbTotalProgress;
    private System.Windows.Forms.Timer tmrUpdateListItems;
    private Cognex.InSight.Controls.UI.Button btnCancel;
    private Cognex.InSight.Controls.UI.GridView gridStatus;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    #endregion Fields

    #region Initialization

    public FirmwareUpdateDialog()
    {
      InitializeComponent();

      mNameColumn = new GridViewTextBoxColumn("Name");
      mProgressColumn = new GridViewProgressBarColumn("Progress");
      mStatusColumn = new GridViewTextBoxColumn("Status");

      gridStatus.AutoGenerateColumns = false;
      gridStatus.Columns.Add(mNameColumn);
      gridStatus.Columns.Add(mProgressColumn);
      gridStatus.Columns.Add(mStatusColumn);
      // Columns are added by hand with AutoGenerateColumns off so the Progress column can use the
      // custom progress-bar cell; the field names must match FirmwareUpdateStatus properties.
      gridStatus.DataSource = statusBindingList;
      gridStatus.MasterTemplate.SelectLastAddedRow = false;
      gridStatus.CellFormatting += gridStatus_CellFormatting;

      gridStatus.MasterTemplate.AllowAutoSizeColumns = true;
      gridStatus.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareUpdateDialog));
      pbTotalProgress = new Cognex.InSight.Controls.UI.ProgressBar();
      btnClose = new Cognex.InSight.Controls.UI.Button();
      tmrUpdateListItems = new System.Windows.Forms.Timer(components);
      btnCancel = new Cognex.InSight.Controls.UI.Button();
      gridStatus = new Cognex.InSight.Controls.UI.GridView();
      tableLayoutPanel1 = new TableLayoutPanel();
      tableLayoutPanel2 = new TableLayoutPanel();
      ((ISupportInitialize)pbTotalProgress).BeginInit();
      ((ISupportInitialize)btnClose).BeginInit();
      ((ISupportInitialize)btnCancel).BeginInit();
      ((ISupportInitialize)gridStatus).BeginInit();
      ((ISupportInitialize)gridStatus.MasterTemplate).BeginInit();
      tableLayoutPanel1.SuspendLayout();
      tableLayoutPanel2.SuspendLayout();
      ((ISupportInitialize)this).BeginInit();
      SuspendLayout();

      // pbTotalProgress
      resources.ApplyResources(pbTotalProgress, "pbTotalProgress");
      pbTotalProgress.Name = "pbTotalProgress";
      pbTotalProgress.Value = 0;

      // btnClose
      resources.ApplyResources(btnClose, "btnClose");
      btnClose.Name = "btnClose";
      btnClose.RootElement.MinSize = new Size(74, 24);
      btnClose.RootElement.Padding = (Padding)resources.GetObject("btnClose.RootElement.Padding");
      btnClose.Click += btnClose_Click;

      // tmrUpdateListItems
      tmrUpdateListItems.Enabled = true;
      tmrUpdateListItems.Interval = 300;
      tmrUpdateListItems.Tick += timerUpdateListItems_Tick;

      // btnCancel
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.Name = "btnCancel";
      btnCancel.RootElement.MinSize = new Size(74, 24);
      btnCancel.RootElement.Padding = (Padding)resources.GetObject("btnCancel.RootElement.Padding");
      btnCancel.Click += btnCancel_Click;

      // gridStatus
      resources.ApplyResources(gridStatus, "gridStatus");
      gridStatus.MasterTemplate.AllowAddNewRow = false;
      gridStatus.MasterTemplate.AllowCellContextMenu = false;
      gridStatus.MasterTemplate.AllowColumnHeaderContextMenu = false;
      gridStatus.MasterTemplate.AllowColumnReorder = false;
      gridStatus.MasterTemplate.AllowDeleteRow = false;
      gridStatus.MasterTemplate.AllowEditRow = false;
      gridStatus.MasterTemplate.AllowMultiColumnSorting = false;
      gridStatus.MasterTemplate.AllowRowResize = false;
      gridStatus.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
      gridStatus.MasterTemplate.EnableSorting = false;
      gridStatus.MasterTemplate.ShowRowHeaderColumn = false;
      gridStatus.Name = "gridStatus";
      gridStatus.ReadOnly = true;
      gridStatus.ShowCellToolTips = false;
      gridStatus.ShowGroupPanel = false;
      gridStatus.ShowNoDataText = false;

      // tableLayoutPanel1
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(gridStatus, 0, 0);
      tableLayoutPanel1.Controls.Add(pbTotalProgress, 0, 1);
      tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 2);
      tableLayoutPanel1.Name = "tableLayoutPanel1";

      // tableLayoutPanel2
      resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
      tableLayoutPanel2.Controls.Add(btnCancel, 1, 0);
      tableLayoutPanel2.Controls.Add(btnClose, 2, 0);
      tableLayoutPanel2.Name = "tableLayoutPanel2";

      // FirmwareUpdateDialog
      resources.ApplyResources(this, "$this");
      ControlBox = false;
      Controls.Add(tableLayoutPanel1);
      Name = "FirmwareUpdateDialog";
      RootElement.ApplyShapeToControl = true;
      ShowInTaskbar = false;
      Load += FirmwareUpdateDialog_Load;
      HelpRequested += FirmwareUpdateDialog_HelpRequested;

      ((ISupportInitialize)pbTotalProgress).EndInit();
      ((ISupportInitialize)btnClose).EndInit();
      ((ISupportInitialize)btnCancel).EndInit();
      ((ISupportInitialize)gridStatus.MasterTemplate).EndInit();
      ((ISupportInitialize)gridStatus).EndInit();
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel2.ResumeLayout(false);
      tableLayoutPanel2.PerformLayout();
      ((ISupportInitialize)this).EndInit();
      ResumeLayout(false);
    }

    /// <summary>
    /// Must be used instead of the plain ShowDialog, because Load and the worker thread read
    /// mTasks. With an empty sensors array, the first timer tick finds every row Done and
    /// OnCompleted reports success and closes.
    /// </summary>
    public DialogResult ShowDialog(ISolmetorExplorer explorer, ISolmetorDevice[] sensors)
    {
      mExplorer = explorer;
      mTasks = new FirmwareUpdateTask[sensors.Length];

      for (int i = 0; i < sensors.Length; i++)
        mTasks[i] = new FirmwareUpdateTask(sensors[i], explorer, this, mBackupTaskLock, mFirmwareUpdateTaskLock, mRestoreTaskLock);

      // The explorer becomes the owner only if it implements IWin32Window; otherwise null is
      // passed.
      return ShowDialog(explorer as IWin32Window);
    }

    private void FirmwareUpdateDialog_Load(object sender, EventArgs e)
    {
      mNameColumn.HeaderText = Strings.Name();
      mProgressColumn.HeaderText = Strings.Progress();
      mStatusColumn.HeaderText = Strings.Status();

      foreach (GridViewDataColumn column in gridStatus.Columns)
        column.AllowSort = false;

      // Rows are added inside a deferred refresh, so the grid refreshes once rather than once per
      // added row.
      using (gridStatus.DeferRefresh())
      {
        for (int i = 0; i < mTasks.Length; i++)
        {
          FirmwareUpdateTask task = mTasks[i];
          FirmwareUpdateStatus fwUpdateStatus = new FirmwareUpdateStatus();
          fwUpdateStatus.Name = task.Sensor.Name;
          fwUpdateStatus.Progress = task.Progress;
          fwUpdateStatus.Status = task.Status;
          fwUpdateStatus.Task = task;
          statusBindingList.Add(fwUpdateStatus);
        }
      }

      mNameColumn.AutoSizeMode = BestFitColumnMode.AllCells;
      mProgressColumn.AutoSizeMode = BestFitColumnMode.AllCells;
      mStatusColumn.AutoSizeMode = BestFitColumnMode.None;

      gridStatus.BestFitColumns();

      pbTotalProgress.Minimum = 0;
      // Each task contributes 0–100, so for example three tasks give a maximum of 300.
      pbTotalProgress.Maximum = 100 * mTasks.Length;

      // The worker copies the UI culture so text produced off the UI thread matches it, and it is
      // a background thread so it does not keep the process alive.
      new Thread(Start)
      {
        CurrentCulture = Thread.CurrentThread.CurrentCulture,
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
        IsBackground = true
      }.Start();
    }

    /// <summary>
    /// Schedules tasks in array order across three slots. A slot is free when it is empty or its
    /// task is Done. After starting a task, it polls every 100 ms until the task leaves Starting.
    /// If no slot is free, it sleeps and rescans, and it stops waiting once the pending task
    /// reports Done.
    /// </summary>
    private void Start()
    {
      FirmwareUpdateTask[] threads = new FirmwareUpdateTask[3];

      for (int i = 0; i < mTasks.Length; i++)
      {
        bool started = false;
        do
        {
          for (int j = 0; j < threads.Length; j++)
          {
            if (threads[j] == null || threads[j].Done)
            {
              threads[j] = mTasks[i];
              threads[j].Start();
              while (mTasks[i].State == FirmwareUpdateState.Starting)
                Thread.Sleep(100);
              started = true;
              break;
            }
          }
          // Also runs after a successful start, so consecutive starts are at least 100 ms apart.
          Thread.Sleep(100);
        }
        while (!started && !mTasks[i].Done);
      }
    }

    #endregion Initialization

    #region Event Handlers

    /// <summary>
    /// Runs on the UI thread, so the bound items and the progress bar are updated without
    /// marshaling.
    /// </summary>
    private void timerUpdateListItems_Tick(object sender, EventArgs e)
    {
      int totalProgress = 0;
      bool allDone = true;

      foreach (FirmwareUpdateStatus status in statusBindingList)
      {
        FirmwareUpdateTask task = status.Task;
        // With no rows, allDone stays true and the dialog completes at once.
        allDone &= task.Done;

        int percent = task.Progress;
        string message = task.Status;

        status.Progress = percent;
        status.Status = message;

        totalProgress += percent;
      }

      // Example: two tasks at 40 and 100 give 140 out of a maximum of 200.
      pbTotalProgress.Value1 = totalProgress;

      // OnCompleted disables the timer, so completion is handled only once.
      if (allDone)
        OnCompleted();
    }

    /// <summary>
    /// The messages are chosen in priority order: aborted, then failed, then key required, then
    /// success. The key-required message also follows the aborted or failed message. Only the
    /// success case closes the dialog; otherwise the user closes it with the now-visible Close
    /// button.
    /// </summary>
    private void OnCompleted()
    {
      tmrUpdateListItems.Enabled = false;

      btnCancel.Visible = false;
      btnCancel.Enabled = false;

      btnClose.Visible = true;
      btnClose.Enabled = true;

      bool showFailMessage = false;
      bool showAbortMessage = false;
      bool showFupKeyRequiredMessage = false;

      for (int i = 0; i < mTasks.Length; i++)
      {
        switch (mTasks[i].State)
        {
          case FirmwareUpdateState.Aborted:
            showAbortMessage = true;
            break;

          case FirmwareUpdateState.FupKeyRequired:
            showFupKeyRequiredMessage = true;
            break;

          case FirmwareUpdateState.Error:
            showFailMessage = true;
            break;
        }
      }

      if (showAbortMessage)
      {
        SolmetorMessageBox.Show(this, Strings.FirmwareUpdateAbortedMessage(), Strings.FirmwareUpdateAbortedCaption(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);

        if (showFupKeyRequiredMessage)
          ProcessFupKeyRequired();
      }
      else if (showFailMessage)
      {
        // The failure text is formatted with the explorer's BackupDirectory option.
        object backupDir = mExplorer.GetExplorerOptions()["BackupDirectory"];
        SolmetorMessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, GlobalResources.GetString("err.7002"), backupDir), Strings.FirmwareUpdateFailedCaption(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
        if (showFupKeyRequiredMessage)
          ProcessFupKeyRequired();
      }
      else if (showFupKeyRequiredMessage)
      {
        ProcessFupKeyRequired();
      }
      else
      {
        SolmetorMessageBox.Show(this, Strings.FirmwareUpdateSucceededMessage(), Strings.FirmwareUpdateSucceededCaption(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
        Close();
      }
    }

    private void ProcessFupKeyRequired()
    {
      SolmetorMessageBox.Show(this, Strings.FirmwareUpdateKeyRequiredMessage(), Strings.FirmwareUpdateKeyRequiredCaption(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Cancel works in two stages. If nothing has been cancelled yet and some unfinished tasks are
    /// not running their update (see UpdateRunning), it confirms and aborts only those, leaves
    /// running updates alone and relabels the button. Otherwise it confirms aborting every
    /// unfinished task, running ones included, and then disables the button.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      int stoppableCount = 0;
      for (int i = mTasks.Length - 1; i >= 0; --i)
      {
        if (!mTasks[i].Done && !UpdateRunning(mTasks[i]))
          stoppableCount++;
      }
      if (!mCancelled && 0 != stoppableCount)
      {
        SolmetorDialogResult result = SolmetorMessageBox.Show(this, Strings.FirmwareUpdateCancelPendingMessage(), Strings.FirmwareUpdateCancelPendingCaption(),
          SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Exclamation);

        if (result == SolmetorDialogResult.Cancel)
          return;

        mCancelled = true;

        for (int i = mTasks.Length - 1; i >= 0; --i)
        {
          if (!mTasks[i].Done && !UpdateRunning(mTasks[i]))
            mTasks[i].Abort();
        }
        btnCancel.Text = Strings.FirmwareUpdate.AbortButton();
      }
      else
      {
        SolmetorDialogResult result = SolmetorMessageBox.Show(this, Strings.FirmwareUpdateAbortUpdateMessage(), Strings.FirmwareUpdateAbortUpdateCaption(),
          SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Exclamation);

        if (result == SolmetorDialogResult.Cancel)
          return;

        for (int i = 0; i < mTasks.Length; i++)
        {
          if (!mTasks[i].Done)
            mTasks[i].Abort();
        }

        btnCancel.Enabled = false;
      }
    }

    /// <summary>
    /// A task counts as running when it is past SettingsFileApplied in enum order, or is
    /// LoadingFirmware with progress above 0. A LoadingFirmware task at 0 % is therefore still
    /// stoppable by the first Cancel stage.
    /// </summary>
    private bool UpdateRunning(FirmwareUpdateTask task)
    {
      return !task.Done && ((task.State > FirmwareUpdateState.SettingsFileApplied) ||
        (task.State == FirmwareUpdateState.LoadingFirmware && (task.Progress > 0)));
    }

    private void gridStatus_CellFormatting(object sender, CellFormattingEventArgs e)
    {
      // Sets each cell's tooltip to its displayed text.
      e.CellElement.ToolTipText = e.CellElement.Text;
    }

    private void FirmwareUpdateDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      SolmetorHelpProvider.ShowHelp(hlpevent, Strings.FirmwareUpdateDialogHelpTopic());
    }

    #endregion Event Handlers

    #region Overrides

    /// <summary>
    /// Persists the grid's state under state version 1.
    /// </summary>
    protected override void ReadWriteState(DialogState state)
    {
      state.ExpectVersion(1);
      state.ReadWrite(gridStatus);
    }

    /// <summary>
    /// The dialog supplies its own Cancel/Close buttons, so the standard accept, cancel and
    /// OK/Cancel panel are excluded.
    /// </summary>
    protected override SpecificDialogOptions GetDialogOptions()
    {
      return new SpecificDialogOptions
      {
        ExcludeAcceptButton = true,
        ExcludeOkayCancelPanel = true,
        ExcludeCancelButton = true
      };
    }

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints
      {
        ButtonsShouldAutosize = true
      };
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();

        mBackupTaskLock.Close();
        mFirmwareUpdateTaskLock.Close();
        mRestoreTaskLock.Close();
      }

      base.Dispose(disposing);
    }

    #endregion Overrides

    #region class FirmwareUpdateStatus

    /// <summary>
    /// Bound row model whose Name, Progress and Status match the grid's field names; Task links the
    /// row back to the task that the timer polls.
    /// </summary>
    private class FirmwareUpdateStatus : INotifyPropertyChanged
    {
      #region Fields

      private string mName;
      private int mProgress;
      private string mStatus;

      #endregion Fields

      #region Events

      public event PropertyChangedEventHandler PropertyChanged;

      #endregion Events

      #region Properties

      public string Name
      {
        get { return mName; }
        set { mName = value; FirePropertyChanged("Name"); }
      }

      public int Progress
      {
        get { return mProgress; }
        set { mProgress = value; FirePropertyChanged("Progress"); }
      }

      public string Status
      {
        get { return mStatus; }
        set { mStatus = value; FirePropertyChanged("Status"); }
      }

      public FirmwareUpdateTask Task { get; set; }

      #endregion Properties

      #region Helper Methods

      private void FirePropertyChanged(string propertyName)
      {
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }

      #endregion Helper Methods
    }

    #endregion class FirmwareUpdateStatus

    #region GridView ProgressBar Column

    /// <summary>
    /// Data rows get the progress-bar cell, and other row types fall back to the base cell type.
    /// </summary>
    private class GridViewProgressBarColumn : GridViewDataColumn
    {
      public GridViewProgressBarColumn(string fieldName)
        : base(fieldName)
      {
      }

      public override Type GetCellType(GridViewRowInfo row)
      {
        if (row is GridViewDataRowInfo)
          return typeof(GridProgressBarCellElement);
        return base.GetCellType(row);
      }
    }

    /// <summary>
    /// Draws a RadProgressBarElement with range 0–100 inside the cell, with a 2-pixel margin.
    /// </summary>
    private class GridProgressBarCellElement : GridDataCellElement
    {
      private RadProgressBarElement radProgressBarElement;
      public GridProgressBarCellElement(GridViewColumn column, GridRowElement row)
        : base(column, row)
      {
      }

      protected override void CreateChildElements()
      {
        base.CreateChildElements();
        radProgressBarElement = new RadProgressBarElement();
        radProgressBarElement.Margin = new Padding(2);
        radProgressBarElement.Minimum = 0;
        radProgressBarElement.Maximum = 100;
        this.Children.Add(radProgressBarElement);
      }

      /// <summary>
      /// Clamps the cell's Value to 0–100, so 150 shows as 100 and -5 as 0. A null or DBNull value
      /// leaves the bar unchanged.
      /// </summary>
      protected override void SetContentCore(object value)
      {
        if (Value != null && Value != DBNull.Value)
          radProgressBarElement.Value1 = Math.Max(0, Math.Min((int)Value, 100));
      }

      /// <summary>
      /// Reports the plain data-cell type, so the theme styles this cell like the other data cells.
      /// </summary>
      protected override Type ThemeEffectiveType
      {
        get { return typeof(GridDataCellElement); }
      }

      /// <summary>
      /// The grid may reuse this element only for cells of this column in data rows.
      /// </summary>
      public override bool IsCompatible(GridViewColumn data, object context)
      {
        return data is GridViewProgressBarColumn && context is GridDataRowElement;
      }
    }

    #endregion GridView ProgressBar Column
  }
}
